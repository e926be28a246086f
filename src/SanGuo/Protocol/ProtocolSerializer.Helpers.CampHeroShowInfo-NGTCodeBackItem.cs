namespace SanGuo.Protocol
{
	using OneBuf;
	using OneBuf.Meta;
	using System.Collections.Generic;
	
	
	public sealed partial class ProtocolSerializer : TypeModel
	{
		/// <summary>
		/// Writes CampHeroShowInfo as iconId, level, star, evolveid, awakeLv, armsLv and dwFashionId,
		/// in the order ReadCampHeroShowInfo reads them.
		/// </summary>
		private static void WriteCampHeroShowInfo(CampHeroShowInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(CampHeroShowInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CampHeroShowInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.iconId, dest);
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.star, dest);
			ProtoWriter.WriteUInt32(obj.evolveid, dest);
			ProtoWriter.WriteUInt32(obj.awakeLv, dest);
			ProtoWriter.WriteUInt32(obj.armsLv, dest);
			ProtoWriter.WriteUInt32(obj.dwFashionId, dest);
		}
		/// <summary>
		/// Reads iconId, level, star, evolveid, awakeLv, armsLv and dwFashionId in the order
		/// WriteCampHeroShowInfo writes them.
		/// </summary>
		private static CampHeroShowInfo ReadCampHeroShowInfo(CampHeroShowInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				CampHeroShowInfo tmp1 = new CampHeroShowInfo();
				ProtoReader.NoteObject(tmp1, source);
				obj = tmp1;
			}
			if (obj == null)
			{
				CampHeroShowInfo tmp2 = new CampHeroShowInfo();
				ProtoReader.NoteObject(tmp2, source);
				obj = tmp2;
			}
			uint tmp3 = source.ReadUInt32();
			obj.iconId = tmp3;
			if (obj == null)
			{
				CampHeroShowInfo tmp4 = new CampHeroShowInfo();
				ProtoReader.NoteObject(tmp4, source);
				obj = tmp4;
			}
			uint tmp5 = source.ReadUInt32();
			obj.level = tmp5;
			if (obj == null)
			{
				CampHeroShowInfo tmp6 = new CampHeroShowInfo();
				ProtoReader.NoteObject(tmp6, source);
				obj = tmp6;
			}
			uint tmp7 = source.ReadUInt32();
			obj.star = tmp7;
			if (obj == null)
			{
				CampHeroShowInfo tmp8 = new CampHeroShowInfo();
				ProtoReader.NoteObject(tmp8, source);
				obj = tmp8;
			}
			uint tmp9 = source.ReadUInt32();
			obj.evolveid = tmp9;
			if (obj == null)
			{
				CampHeroShowInfo tmp10 = new CampHeroShowInfo();
				ProtoReader.NoteObject(tmp10, source);
				obj = tmp10;
			}
			uint tmp11 = source.ReadUInt32();
			obj.awakeLv = tmp11;
			if (obj == null)
			{
				CampHeroShowInfo tmp12 = new CampHeroShowInfo();
				ProtoReader.NoteObject(tmp12, source);
				obj = tmp12;
			}
			uint tmp13 = source.ReadUInt32();
			obj.armsLv = tmp13;
			if (obj == null)
			{
				CampHeroShowInfo tmp14 = new CampHeroShowInfo();
				ProtoReader.NoteObject(tmp14, source);
				obj = tmp14;
			}
			uint tmp15 = source.ReadUInt32();
			obj.dwFashionId = tmp15;
			if (obj == null)
			{
				CampHeroShowInfo tmp16 = new CampHeroShowInfo();
				ProtoReader.NoteObject(tmp16, source);
				obj = tmp16;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes CampNewBattleGhostData as teamid, in the order ReadCampNewBattleGhostData reads them.
		/// </summary>
		private static void WriteCampNewBattleGhostData(CampNewBattleGhostData obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(CampNewBattleGhostData))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CampNewBattleGhostData), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.teamid, dest);
		}
		
		/// <summary>
		/// Writes EquipKV as pos and equipment, in the order ReadEquipKV reads them.
		/// </summary>
		private static void WriteEquipKV(EquipKV obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(EquipKV))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(EquipKV), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.pos, dest);
			Equipment tmp17 = obj.equipment;
			if (tmp17 != null)
			{
				WriteEquipment(tmp17, dest);
			}
		}
		/// <summary>
		/// Reads pos and equipment in the order WriteEquipKV writes them.
		/// </summary>
		private static EquipKV ReadEquipKV(EquipKV obj, ProtoReader source)
		{
			if (obj == null)
			{
				EquipKV tmp18 = new EquipKV();
				ProtoReader.NoteObject(tmp18, source);
				obj = tmp18;
			}
			if (obj == null)
			{
				EquipKV tmp19 = new EquipKV();
				ProtoReader.NoteObject(tmp19, source);
				obj = tmp19;
			}
			uint tmp20 = source.ReadUInt32();
			obj.pos = tmp20;
			if (obj == null)
			{
				EquipKV tmp21 = new EquipKV();
				ProtoReader.NoteObject(tmp21, source);
				obj = tmp21;
			}
			Equipment tmp22 = ReadEquipment(obj.equipment, source);
			if (tmp22 != null)
			{
				obj.equipment = tmp22;
			}
			if (obj == null)
			{
				EquipKV tmp23 = new EquipKV();
				ProtoReader.NoteObject(tmp23, source);
				obj = tmp23;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes Equipment as tid, level, quenches and stones, in the order ReadEquipment reads them.
		/// </summary>
		private static void WriteEquipment(Equipment obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Equipment))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Equipment), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.level, dest);
			List<Quenches> tmp24 = obj.quenches;
			if (tmp24 != null)
			{
				List<Quenches> tmp25 = tmp24;
				int tmp26 = tmp25.Count;
				ProtoWriter.WriteUInt16((ushort)tmp26, dest);
				foreach (Quenches tmp27 in tmp25)
				{
					WriteQuenches(tmp27, dest);
				}
			}
			List<uint> tmp28 = obj.stones;
			if (tmp28 != null)
			{
				List<uint> tmp29 = tmp28;
				int tmp30 = tmp29.Count;
				ProtoWriter.WriteUInt16((ushort)tmp30, dest);
				foreach (uint tmp31 in tmp29)
				{
					ProtoWriter.WriteUInt32(tmp31, dest);
				}
			}
		}
		/// <summary>
		/// Reads tid, level, quenches and stones in the order WriteEquipment writes them.
		/// </summary>
		private static Equipment ReadEquipment(Equipment obj, ProtoReader source)
		{
			if (obj == null)
			{
				Equipment tmp32 = new Equipment();
				ProtoReader.NoteObject(tmp32, source);
				obj = tmp32;
			}
			if (obj == null)
			{
				Equipment tmp33 = new Equipment();
				ProtoReader.NoteObject(tmp33, source);
				obj = tmp33;
			}
			uint tmp34 = source.ReadUInt32();
			obj.tid = tmp34;
			if (obj == null)
			{
				Equipment tmp35 = new Equipment();
				ProtoReader.NoteObject(tmp35, source);
				obj = tmp35;
			}
			uint tmp36 = source.ReadUInt32();
			obj.level = tmp36;
			if (obj == null)
			{
				Equipment tmp37 = new Equipment();
				ProtoReader.NoteObject(tmp37, source);
				obj = tmp37;
			}
			List<Quenches> tmp38 = obj.quenches;
			if (tmp38 == null)
			{
				tmp38 = new List<Quenches>();
			}
			ushort tmp39 = source.ReadUInt16();
			while (tmp39 != 0)
			{
				tmp38.Add(ReadQuenches(null, source));
				tmp39 -= (ushort)1;
			}
			if (obj == null)
			{
				Equipment tmp40 = new Equipment();
				ProtoReader.NoteObject(tmp40, source);
				obj = tmp40;
			}
			List<uint> tmp41 = obj.stones;
			if (tmp41 == null)
			{
				tmp41 = new List<uint>();
			}
			ushort tmp42 = source.ReadUInt16();
			while (tmp42 != 0)
			{
				tmp41.Add(source.ReadUInt32());
				tmp42 -= (ushort)1;
			}
			if (obj == null)
			{
				Equipment tmp43 = new Equipment();
				ProtoReader.NoteObject(tmp43, source);
				obj = tmp43;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes EquipPartResInfo as partID and tid, in the order ReadEquipPartResInfo reads them.
		/// </summary>
		private static void WriteEquipPartResInfo(EquipPartResInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(EquipPartResInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(EquipPartResInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.partID, dest);
			ProtoWriter.WriteUInt32(obj.tid, dest);
		}
		/// <summary>
		/// Reads partID and tid in the order WriteEquipPartResInfo writes them.
		/// </summary>
		private static EquipPartResInfo ReadEquipPartResInfo(EquipPartResInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				EquipPartResInfo tmp44 = new EquipPartResInfo();
				ProtoReader.NoteObject(tmp44, source);
				obj = tmp44;
			}
			if (obj == null)
			{
				EquipPartResInfo tmp45 = new EquipPartResInfo();
				ProtoReader.NoteObject(tmp45, source);
				obj = tmp45;
			}
			uint tmp46 = source.ReadUInt32();
			obj.partID = tmp46;
			if (obj == null)
			{
				EquipPartResInfo tmp47 = new EquipPartResInfo();
				ProtoReader.NoteObject(tmp47, source);
				obj = tmp47;
			}
			uint tmp48 = source.ReadUInt32();
			obj.tid = tmp48;
			if (obj == null)
			{
				EquipPartResInfo tmp49 = new EquipPartResInfo();
				ProtoReader.NoteObject(tmp49, source);
				obj = tmp49;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes FightRecord as attackerId, attackerName, defenderId, defenderName and win, in the
		/// order ReadFightRecord reads them.
		/// </summary>
		private static void WriteFightRecord(FightRecord obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(FightRecord))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(FightRecord), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.attackerId, dest);
			string tmp50 = obj.attackerName;
			if (tmp50 != null)
			{
				ProtoWriter.WriteString(tmp50, dest);
			}
			ProtoWriter.WriteUInt32(obj.defenderId, dest);
			string tmp51 = obj.defenderName;
			if (tmp51 != null)
			{
				ProtoWriter.WriteString(tmp51, dest);
			}
			ProtoWriter.WriteByte(obj.win, dest);
		}
		/// <summary>
		/// Reads attackerId, attackerName, defenderId, defenderName and win in the order
		/// WriteFightRecord writes them.
		/// </summary>
		private static FightRecord ReadFightRecord(FightRecord obj, ProtoReader source)
		{
			if (obj == null)
			{
				FightRecord tmp52 = new FightRecord();
				ProtoReader.NoteObject(tmp52, source);
				obj = tmp52;
			}
			if (obj == null)
			{
				FightRecord tmp53 = new FightRecord();
				ProtoReader.NoteObject(tmp53, source);
				obj = tmp53;
			}
			uint tmp54 = source.ReadUInt32();
			obj.attackerId = tmp54;
			if (obj == null)
			{
				FightRecord tmp55 = new FightRecord();
				ProtoReader.NoteObject(tmp55, source);
				obj = tmp55;
			}
			string tmp56 = source.ReadString();
			if (tmp56 != null)
			{
				obj.attackerName = tmp56;
			}
			if (obj == null)
			{
				FightRecord tmp57 = new FightRecord();
				ProtoReader.NoteObject(tmp57, source);
				obj = tmp57;
			}
			uint tmp58 = source.ReadUInt32();
			obj.defenderId = tmp58;
			if (obj == null)
			{
				FightRecord tmp59 = new FightRecord();
				ProtoReader.NoteObject(tmp59, source);
				obj = tmp59;
			}
			string tmp60 = source.ReadString();
			if (tmp60 != null)
			{
				obj.defenderName = tmp60;
			}
			if (obj == null)
			{
				FightRecord tmp61 = new FightRecord();
				ProtoReader.NoteObject(tmp61, source);
				obj = tmp61;
			}
			byte tmp62 = source.ReadByte();
			obj.win = tmp62;
			if (obj == null)
			{
				FightRecord tmp63 = new FightRecord();
				ProtoReader.NoteObject(tmp63, source);
				obj = tmp63;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes FormInfo as uid, formid and info, in the order ReadFormInfo reads them.
		/// </summary>
		private static void WriteFormInfo(FormInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(FormInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(FormInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.uid, dest);
			ProtoWriter.WriteUInt32(obj.formid, dest);
			List<HeroShowInfo> tmp64 = obj.info;
			if (tmp64 != null)
			{
				List<HeroShowInfo> tmp65 = tmp64;
				int tmp66 = tmp65.Count;
				ProtoWriter.WriteUInt16((ushort)tmp66, dest);
				foreach (HeroShowInfo tmp67 in tmp65)
				{
					WriteHeroShowInfo(tmp67, dest);
				}
			}
		}
		/// <summary>
		/// Reads uid, formid and info in the order WriteFormInfo writes them.
		/// </summary>
		private static FormInfo ReadFormInfo(FormInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				FormInfo tmp68 = new FormInfo();
				ProtoReader.NoteObject(tmp68, source);
				obj = tmp68;
			}
			if (obj == null)
			{
				FormInfo tmp69 = new FormInfo();
				ProtoReader.NoteObject(tmp69, source);
				obj = tmp69;
			}
			uint tmp70 = source.ReadUInt32();
			obj.uid = tmp70;
			if (obj == null)
			{
				FormInfo tmp71 = new FormInfo();
				ProtoReader.NoteObject(tmp71, source);
				obj = tmp71;
			}
			uint tmp72 = source.ReadUInt32();
			obj.formid = tmp72;
			if (obj == null)
			{
				FormInfo tmp73 = new FormInfo();
				ProtoReader.NoteObject(tmp73, source);
				obj = tmp73;
			}
			List<HeroShowInfo> tmp74 = obj.info;
			if (tmp74 == null)
			{
				tmp74 = new List<HeroShowInfo>();
			}
			ushort tmp75 = source.ReadUInt16();
			while (tmp75 != 0)
			{
				tmp74.Add(ReadHeroShowInfo(null, source));
				tmp75 -= (ushort)1;
			}
			if (obj == null)
			{
				FormInfo tmp76 = new FormInfo();
				ProtoReader.NoteObject(tmp76, source);
				obj = tmp76;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes GroupInfoFight as atk, def and winCount, in the order ReadGroupInfoFight reads them.
		/// </summary>
		private static void WriteGroupInfoFight(GroupInfoFight obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GroupInfoFight))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GroupInfoFight), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.atk, dest);
			ProtoWriter.WriteUInt32(obj.def, dest);
			ProtoWriter.WriteUInt32(obj.winCount, dest);
		}
		/// <summary>
		/// Reads atk, def and winCount in the order WriteGroupInfoFight writes them.
		/// </summary>
		private static GroupInfoFight ReadGroupInfoFight(GroupInfoFight obj, ProtoReader source)
		{
			if (obj == null)
			{
				GroupInfoFight tmp77 = new GroupInfoFight();
				ProtoReader.NoteObject(tmp77, source);
				obj = tmp77;
			}
			if (obj == null)
			{
				GroupInfoFight tmp78 = new GroupInfoFight();
				ProtoReader.NoteObject(tmp78, source);
				obj = tmp78;
			}
			uint tmp79 = source.ReadUInt32();
			obj.atk = tmp79;
			if (obj == null)
			{
				GroupInfoFight tmp80 = new GroupInfoFight();
				ProtoReader.NoteObject(tmp80, source);
				obj = tmp80;
			}
			uint tmp81 = source.ReadUInt32();
			obj.def = tmp81;
			if (obj == null)
			{
				GroupInfoFight tmp82 = new GroupInfoFight();
				ProtoReader.NoteObject(tmp82, source);
				obj = tmp82;
			}
			uint tmp83 = source.ReadUInt32();
			obj.winCount = tmp83;
			if (obj == null)
			{
				GroupInfoFight tmp84 = new GroupInfoFight();
				ProtoReader.NoteObject(tmp84, source);
				obj = tmp84;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes GroupLog as id, groupid, groupsize, atkuid, atkform, atkpower, defuid, defform,
		/// defpower and win, in the order ReadGroupLog reads them.
		/// </summary>
		private static void WriteGroupLog(GroupLog obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GroupLog))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GroupLog), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.id, dest);
			ProtoWriter.WriteUInt32(obj.groupid, dest);
			ProtoWriter.WriteUInt32(obj.groupsize, dest);
			ProtoWriter.WriteUInt32(obj.atkuid, dest);
			ProtoWriter.WriteUInt32(obj.atkform, dest);
			ProtoWriter.WriteUInt32(obj.atkpower, dest);
			ProtoWriter.WriteUInt32(obj.defuid, dest);
			ProtoWriter.WriteUInt32(obj.defform, dest);
			ProtoWriter.WriteUInt32(obj.defpower, dest);
			ProtoWriter.WriteByte(obj.win, dest);
		}
		/// <summary>
		/// Reads id, groupid, groupsize, atkuid, atkform, atkpower, defuid, defform, defpower and win
		/// in the order WriteGroupLog writes them.
		/// </summary>
		private static GroupLog ReadGroupLog(GroupLog obj, ProtoReader source)
		{
			if (obj == null)
			{
				GroupLog tmp85 = new GroupLog();
				ProtoReader.NoteObject(tmp85, source);
				obj = tmp85;
			}
			if (obj == null)
			{
				GroupLog tmp86 = new GroupLog();
				ProtoReader.NoteObject(tmp86, source);
				obj = tmp86;
			}
			uint tmp87 = source.ReadUInt32();
			obj.id = tmp87;
			if (obj == null)
			{
				GroupLog tmp88 = new GroupLog();
				ProtoReader.NoteObject(tmp88, source);
				obj = tmp88;
			}
			uint tmp89 = source.ReadUInt32();
			obj.groupid = tmp89;
			if (obj == null)
			{
				GroupLog tmp90 = new GroupLog();
				ProtoReader.NoteObject(tmp90, source);
				obj = tmp90;
			}
			uint tmp91 = source.ReadUInt32();
			obj.groupsize = tmp91;
			if (obj == null)
			{
				GroupLog tmp92 = new GroupLog();
				ProtoReader.NoteObject(tmp92, source);
				obj = tmp92;
			}
			uint tmp93 = source.ReadUInt32();
			obj.atkuid = tmp93;
			if (obj == null)
			{
				GroupLog tmp94 = new GroupLog();
				ProtoReader.NoteObject(tmp94, source);
				obj = tmp94;
			}
			uint tmp95 = source.ReadUInt32();
			obj.atkform = tmp95;
			if (obj == null)
			{
				GroupLog tmp96 = new GroupLog();
				ProtoReader.NoteObject(tmp96, source);
				obj = tmp96;
			}
			uint tmp97 = source.ReadUInt32();
			obj.atkpower = tmp97;
			if (obj == null)
			{
				GroupLog tmp98 = new GroupLog();
				ProtoReader.NoteObject(tmp98, source);
				obj = tmp98;
			}
			uint tmp99 = source.ReadUInt32();
			obj.defuid = tmp99;
			if (obj == null)
			{
				GroupLog tmp100 = new GroupLog();
				ProtoReader.NoteObject(tmp100, source);
				obj = tmp100;
			}
			uint tmp101 = source.ReadUInt32();
			obj.defform = tmp101;
			if (obj == null)
			{
				GroupLog tmp102 = new GroupLog();
				ProtoReader.NoteObject(tmp102, source);
				obj = tmp102;
			}
			uint tmp103 = source.ReadUInt32();
			obj.defpower = tmp103;
			if (obj == null)
			{
				GroupLog tmp104 = new GroupLog();
				ProtoReader.NoteObject(tmp104, source);
				obj = tmp104;
			}
			byte tmp105 = source.ReadByte();
			obj.win = tmp105;
			if (obj == null)
			{
				GroupLog tmp106 = new GroupLog();
				ProtoReader.NoteObject(tmp106, source);
				obj = tmp106;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes HeroHP as hid, hp, maxhp, anger, level, evolveid, awakeLv, armsLv and pos, in the
		/// order ReadHeroHP reads them.
		/// </summary>
		private static void WriteHeroHP(HeroHP obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(HeroHP))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(HeroHP), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.hid, dest);
			ProtoWriter.WriteUInt32(obj.hp, dest);
			ProtoWriter.WriteUInt32(obj.maxhp, dest);
			ProtoWriter.WriteUInt32(obj.anger, dest);
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.evolveid, dest);
			ProtoWriter.WriteUInt32(obj.awakeLv, dest);
			ProtoWriter.WriteUInt32(obj.armsLv, dest);
			ProtoWriter.WriteUInt32(obj.pos, dest);
		}
		/// <summary>
		/// Reads hid, hp, maxhp, anger, level, evolveid, awakeLv, armsLv and pos in the order
		/// WriteHeroHP writes them.
		/// </summary>
		private static HeroHP ReadHeroHP(HeroHP obj, ProtoReader source)
		{
			if (obj == null)
			{
				HeroHP tmp107 = new HeroHP();
				ProtoReader.NoteObject(tmp107, source);
				obj = tmp107;
			}
			if (obj == null)
			{
				HeroHP tmp108 = new HeroHP();
				ProtoReader.NoteObject(tmp108, source);
				obj = tmp108;
			}
			uint tmp109 = source.ReadUInt32();
			obj.hid = tmp109;
			if (obj == null)
			{
				HeroHP tmp110 = new HeroHP();
				ProtoReader.NoteObject(tmp110, source);
				obj = tmp110;
			}
			uint tmp111 = source.ReadUInt32();
			obj.hp = tmp111;
			if (obj == null)
			{
				HeroHP tmp112 = new HeroHP();
				ProtoReader.NoteObject(tmp112, source);
				obj = tmp112;
			}
			uint tmp113 = source.ReadUInt32();
			obj.maxhp = tmp113;
			if (obj == null)
			{
				HeroHP tmp114 = new HeroHP();
				ProtoReader.NoteObject(tmp114, source);
				obj = tmp114;
			}
			uint tmp115 = source.ReadUInt32();
			obj.anger = tmp115;
			if (obj == null)
			{
				HeroHP tmp116 = new HeroHP();
				ProtoReader.NoteObject(tmp116, source);
				obj = tmp116;
			}
			uint tmp117 = source.ReadUInt32();
			obj.level = tmp117;
			if (obj == null)
			{
				HeroHP tmp118 = new HeroHP();
				ProtoReader.NoteObject(tmp118, source);
				obj = tmp118;
			}
			uint tmp119 = source.ReadUInt32();
			obj.evolveid = tmp119;
			if (obj == null)
			{
				HeroHP tmp120 = new HeroHP();
				ProtoReader.NoteObject(tmp120, source);
				obj = tmp120;
			}
			uint tmp121 = source.ReadUInt32();
			obj.awakeLv = tmp121;
			if (obj == null)
			{
				HeroHP tmp122 = new HeroHP();
				ProtoReader.NoteObject(tmp122, source);
				obj = tmp122;
			}
			uint tmp123 = source.ReadUInt32();
			obj.armsLv = tmp123;
			if (obj == null)
			{
				HeroHP tmp124 = new HeroHP();
				ProtoReader.NoteObject(tmp124, source);
				obj = tmp124;
			}
			uint tmp125 = source.ReadUInt32();
			obj.pos = tmp125;
			if (obj == null)
			{
				HeroHP tmp126 = new HeroHP();
				ProtoReader.NoteObject(tmp126, source);
				obj = tmp126;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes HeroShowInfo as tid, level, star, evolveid, awakeLv, armsLv and dwFashionId, in the
		/// order ReadHeroShowInfo reads them.
		/// </summary>
		private static void WriteHeroShowInfo(HeroShowInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(HeroShowInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(HeroShowInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt16(obj.level, dest);
			ProtoWriter.WriteByte(obj.star, dest);
			ProtoWriter.WriteUInt32(obj.evolveid, dest);
			ProtoWriter.WriteUInt32(obj.awakeLv, dest);
			ProtoWriter.WriteUInt32(obj.armsLv, dest);
			ProtoWriter.WriteUInt32(obj.dwFashionId, dest);
		}
		/// <summary>
		/// Reads tid, level, star, evolveid, awakeLv, armsLv and dwFashionId in the order
		/// WriteHeroShowInfo writes them.
		/// </summary>
		private static HeroShowInfo ReadHeroShowInfo(HeroShowInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				HeroShowInfo tmp127 = new HeroShowInfo();
				ProtoReader.NoteObject(tmp127, source);
				obj = tmp127;
			}
			if (obj == null)
			{
				HeroShowInfo tmp128 = new HeroShowInfo();
				ProtoReader.NoteObject(tmp128, source);
				obj = tmp128;
			}
			uint tmp129 = source.ReadUInt32();
			obj.tid = tmp129;
			if (obj == null)
			{
				HeroShowInfo tmp130 = new HeroShowInfo();
				ProtoReader.NoteObject(tmp130, source);
				obj = tmp130;
			}
			ushort tmp131 = source.ReadUInt16();
			obj.level = tmp131;
			if (obj == null)
			{
				HeroShowInfo tmp132 = new HeroShowInfo();
				ProtoReader.NoteObject(tmp132, source);
				obj = tmp132;
			}
			byte tmp133 = source.ReadByte();
			obj.star = tmp133;
			if (obj == null)
			{
				HeroShowInfo tmp134 = new HeroShowInfo();
				ProtoReader.NoteObject(tmp134, source);
				obj = tmp134;
			}
			uint tmp135 = source.ReadUInt32();
			obj.evolveid = tmp135;
			if (obj == null)
			{
				HeroShowInfo tmp136 = new HeroShowInfo();
				ProtoReader.NoteObject(tmp136, source);
				obj = tmp136;
			}
			uint tmp137 = source.ReadUInt32();
			obj.awakeLv = tmp137;
			if (obj == null)
			{
				HeroShowInfo tmp138 = new HeroShowInfo();
				ProtoReader.NoteObject(tmp138, source);
				obj = tmp138;
			}
			uint tmp139 = source.ReadUInt32();
			obj.armsLv = tmp139;
			if (obj == null)
			{
				HeroShowInfo tmp140 = new HeroShowInfo();
				ProtoReader.NoteObject(tmp140, source);
				obj = tmp140;
			}
			uint tmp141 = source.ReadUInt32();
			obj.dwFashionId = tmp141;
			if (obj == null)
			{
				HeroShowInfo tmp142 = new HeroShowInfo();
				ProtoReader.NoteObject(tmp142, source);
				obj = tmp142;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes IDCCampRes as id and count, in the order ReadIDCCampRes reads them.
		/// </summary>
		private static void WriteIDCCampRes(IDCCampRes obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(IDCCampRes))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(IDCCampRes), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.id, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
		}
		/// <summary>
		/// Reads id and count in the order WriteIDCCampRes writes them.
		/// </summary>
		private static IDCCampRes ReadIDCCampRes(IDCCampRes obj, ProtoReader source)
		{
			if (obj == null)
			{
				IDCCampRes tmp143 = new IDCCampRes();
				ProtoReader.NoteObject(tmp143, source);
				obj = tmp143;
			}
			if (obj == null)
			{
				IDCCampRes tmp144 = new IDCCampRes();
				ProtoReader.NoteObject(tmp144, source);
				obj = tmp144;
			}
			uint tmp145 = source.ReadUInt32();
			obj.id = tmp145;
			if (obj == null)
			{
				IDCCampRes tmp146 = new IDCCampRes();
				ProtoReader.NoteObject(tmp146, source);
				obj = tmp146;
			}
			uint tmp147 = source.ReadUInt32();
			obj.count = tmp147;
			if (obj == null)
			{
				IDCCampRes tmp148 = new IDCCampRes();
				ProtoReader.NoteObject(tmp148, source);
				obj = tmp148;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes IdCount as id and count, in the order ReadIdCount reads them.
		/// </summary>
		private static void WriteIdCount(IdCount obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(IdCount))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(IdCount), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.id, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
		}
		/// <summary>
		/// Reads id and count in the order WriteIdCount writes them.
		/// </summary>
		private static IdCount ReadIdCount(IdCount obj, ProtoReader source)
		{
			if (obj == null)
			{
				IdCount tmp149 = new IdCount();
				ProtoReader.NoteObject(tmp149, source);
				obj = tmp149;
			}
			if (obj == null)
			{
				IdCount tmp150 = new IdCount();
				ProtoReader.NoteObject(tmp150, source);
				obj = tmp150;
			}
			uint tmp151 = source.ReadUInt32();
			obj.id = tmp151;
			if (obj == null)
			{
				IdCount tmp152 = new IdCount();
				ProtoReader.NoteObject(tmp152, source);
				obj = tmp152;
			}
			uint tmp153 = source.ReadUInt32();
			obj.count = tmp153;
			if (obj == null)
			{
				IdCount tmp154 = new IdCount();
				ProtoReader.NoteObject(tmp154, source);
				obj = tmp154;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes InvadeHeroKill as hid and Killtime, in the order ReadInvadeHeroKill reads them.
		/// </summary>
		private static void WriteInvadeHeroKill(InvadeHeroKill obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(InvadeHeroKill))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(InvadeHeroKill), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.hid, dest);
			ProtoWriter.WriteUInt32(obj.Killtime, dest);
		}
		
		/// <summary>
		/// Writes InvadeMonster as mid, fightid, name, level, pic, maxhp, hp, lockuid and lockTime, in
		/// the order ReadInvadeMonster reads them.
		/// </summary>
		private static void WriteInvadeMonster(InvadeMonster obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(InvadeMonster))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(InvadeMonster), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.mid, dest);
			ProtoWriter.WriteUInt32(obj.fightid, dest);
			string tmp155 = obj.name;
			if (tmp155 != null)
			{
				ProtoWriter.WriteString(tmp155, dest);
			}
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.pic, dest);
			ProtoWriter.WriteUInt32(obj.maxhp, dest);
			ProtoWriter.WriteUInt32(obj.hp, dest);
			ProtoWriter.WriteUInt32(obj.lockuid, dest);
			ProtoWriter.WriteUInt32(obj.lockTime, dest);
		}
		
		/// <summary>
		/// Reads monsterID, hp and maxHp in the order WriteMonsterHP writes them.
		/// </summary>
		private static MonsterHP ReadMonsterHP(MonsterHP obj, ProtoReader source)
		{
			if (obj == null)
			{
				MonsterHP tmp156 = new MonsterHP();
				ProtoReader.NoteObject(tmp156, source);
				obj = tmp156;
			}
			if (obj == null)
			{
				MonsterHP tmp157 = new MonsterHP();
				ProtoReader.NoteObject(tmp157, source);
				obj = tmp157;
			}
			uint tmp158 = source.ReadUInt32();
			obj.monsterID = tmp158;
			if (obj == null)
			{
				MonsterHP tmp159 = new MonsterHP();
				ProtoReader.NoteObject(tmp159, source);
				obj = tmp159;
			}
			uint tmp160 = source.ReadUInt32();
			obj.hp = tmp160;
			if (obj == null)
			{
				MonsterHP tmp161 = new MonsterHP();
				ProtoReader.NoteObject(tmp161, source);
				obj = tmp161;
			}
			uint tmp162 = source.ReadUInt32();
			obj.maxHp = tmp162;
			if (obj == null)
			{
				MonsterHP tmp163 = new MonsterHP();
				ProtoReader.NoteObject(tmp163, source);
				obj = tmp163;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes MonsterLock as monsterID, uid, pic and lockTime, in the order ReadMonsterLock reads
		/// them.
		/// </summary>
		private static void WriteMonsterLock(MonsterLock obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(MonsterLock))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(MonsterLock), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.monsterID, dest);
			ProtoWriter.WriteUInt32(obj.uid, dest);
			ProtoWriter.WriteUInt32(obj.pic, dest);
			ProtoWriter.WriteUInt32(obj.lockTime, dest);
		}
		/// <summary>
		/// Reads monsterID, uid, pic and lockTime in the order WriteMonsterLock writes them.
		/// </summary>
		private static MonsterLock ReadMonsterLock(MonsterLock obj, ProtoReader source)
		{
			if (obj == null)
			{
				MonsterLock tmp164 = new MonsterLock();
				ProtoReader.NoteObject(tmp164, source);
				obj = tmp164;
			}
			if (obj == null)
			{
				MonsterLock tmp165 = new MonsterLock();
				ProtoReader.NoteObject(tmp165, source);
				obj = tmp165;
			}
			uint tmp166 = source.ReadUInt32();
			obj.monsterID = tmp166;
			if (obj == null)
			{
				MonsterLock tmp167 = new MonsterLock();
				ProtoReader.NoteObject(tmp167, source);
				obj = tmp167;
			}
			uint tmp168 = source.ReadUInt32();
			obj.uid = tmp168;
			if (obj == null)
			{
				MonsterLock tmp169 = new MonsterLock();
				ProtoReader.NoteObject(tmp169, source);
				obj = tmp169;
			}
			uint tmp170 = source.ReadUInt32();
			obj.pic = tmp170;
			if (obj == null)
			{
				MonsterLock tmp171 = new MonsterLock();
				ProtoReader.NoteObject(tmp171, source);
				obj = tmp171;
			}
			uint tmp172 = source.ReadUInt32();
			obj.lockTime = tmp172;
			if (obj == null)
			{
				MonsterLock tmp173 = new MonsterLock();
				ProtoReader.NoteObject(tmp173, source);
				obj = tmp173;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes MSGGift as dwGiftId and dwGiftLv, in the order ReadMSGGift reads them.
		/// </summary>
		private static void WriteMSGGift(MSGGift obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(MSGGift))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(MSGGift), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.dwGiftId, dest);
			ProtoWriter.WriteUInt32(obj.dwGiftLv, dest);
		}
		/// <summary>
		/// Reads dwGiftId and dwGiftLv in the order WriteMSGGift writes them.
		/// </summary>
		private static MSGGift ReadMSGGift(MSGGift obj, ProtoReader source)
		{
			if (obj == null)
			{
				MSGGift tmp174 = new MSGGift();
				ProtoReader.NoteObject(tmp174, source);
				obj = tmp174;
			}
			if (obj == null)
			{
				MSGGift tmp175 = new MSGGift();
				ProtoReader.NoteObject(tmp175, source);
				obj = tmp175;
			}
			uint tmp176 = source.ReadUInt32();
			obj.dwGiftId = tmp176;
			if (obj == null)
			{
				MSGGift tmp177 = new MSGGift();
				ProtoReader.NoteObject(tmp177, source);
				obj = tmp177;
			}
			uint tmp178 = source.ReadUInt32();
			obj.dwGiftLv = tmp178;
			if (obj == null)
			{
				MSGGift tmp179 = new MSGGift();
				ProtoReader.NoteObject(tmp179, source);
				obj = tmp179;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NewCampResData as id, leve, harvesttime, leveluptime and speedtime, in the order
		/// ReadNewCampResData reads them.
		/// </summary>
		private static void WriteNewCampResData(NewCampResData obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NewCampResData))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NewCampResData), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.id, dest);
			ProtoWriter.WriteUInt32(obj.leve, dest);
			ProtoWriter.WriteUInt32(obj.harvesttime, dest);
			ProtoWriter.WriteUInt32(obj.leveluptime, dest);
			ProtoWriter.WriteUInt32(obj.speedtime, dest);
		}
		/// <summary>
		/// Reads id, leve, harvesttime, leveluptime and speedtime in the order WriteNewCampResData
		/// writes them.
		/// </summary>
		private static NewCampResData ReadNewCampResData(NewCampResData obj, ProtoReader source)
		{
			if (obj == null)
			{
				NewCampResData tmp180 = new NewCampResData();
				ProtoReader.NoteObject(tmp180, source);
				obj = tmp180;
			}
			if (obj == null)
			{
				NewCampResData tmp181 = new NewCampResData();
				ProtoReader.NoteObject(tmp181, source);
				obj = tmp181;
			}
			uint tmp182 = source.ReadUInt32();
			obj.id = tmp182;
			if (obj == null)
			{
				NewCampResData tmp183 = new NewCampResData();
				ProtoReader.NoteObject(tmp183, source);
				obj = tmp183;
			}
			uint tmp184 = source.ReadUInt32();
			obj.leve = tmp184;
			if (obj == null)
			{
				NewCampResData tmp185 = new NewCampResData();
				ProtoReader.NoteObject(tmp185, source);
				obj = tmp185;
			}
			uint tmp186 = source.ReadUInt32();
			obj.harvesttime = tmp186;
			if (obj == null)
			{
				NewCampResData tmp187 = new NewCampResData();
				ProtoReader.NoteObject(tmp187, source);
				obj = tmp187;
			}
			uint tmp188 = source.ReadUInt32();
			obj.leveluptime = tmp188;
			if (obj == null)
			{
				NewCampResData tmp189 = new NewCampResData();
				ProtoReader.NoteObject(tmp189, source);
				obj = tmp189;
			}
			uint tmp190 = source.ReadUInt32();
			obj.speedtime = tmp190;
			if (obj == null)
			{
				NewCampResData tmp191 = new NewCampResData();
				ProtoReader.NoteObject(tmp191, source);
				obj = tmp191;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGBattleHero as tid, level, exp and leader, in the order ReadNGBattleHero reads them.
		/// </summary>
		private static void WriteNGBattleHero(NGBattleHero obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGBattleHero))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGBattleHero), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.exp, dest);
			ProtoWriter.WriteByte(obj.leader, dest);
		}
		/// <summary>
		/// Reads tid, level, exp and leader in the order WriteNGBattleHero writes them.
		/// </summary>
		private static NGBattleHero ReadNGBattleHero(NGBattleHero obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGBattleHero tmp192 = new NGBattleHero();
				ProtoReader.NoteObject(tmp192, source);
				obj = tmp192;
			}
			if (obj == null)
			{
				NGBattleHero tmp193 = new NGBattleHero();
				ProtoReader.NoteObject(tmp193, source);
				obj = tmp193;
			}
			uint tmp194 = source.ReadUInt32();
			obj.tid = tmp194;
			if (obj == null)
			{
				NGBattleHero tmp195 = new NGBattleHero();
				ProtoReader.NoteObject(tmp195, source);
				obj = tmp195;
			}
			uint tmp196 = source.ReadUInt32();
			obj.level = tmp196;
			if (obj == null)
			{
				NGBattleHero tmp197 = new NGBattleHero();
				ProtoReader.NoteObject(tmp197, source);
				obj = tmp197;
			}
			uint tmp198 = source.ReadUInt32();
			obj.exp = tmp198;
			if (obj == null)
			{
				NGBattleHero tmp199 = new NGBattleHero();
				ProtoReader.NoteObject(tmp199, source);
				obj = tmp199;
			}
			byte tmp200 = source.ReadByte();
			obj.leader = tmp200;
			if (obj == null)
			{
				NGBattleHero tmp201 = new NGBattleHero();
				ProtoReader.NoteObject(tmp201, source);
				obj = tmp201;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGCampInfo as campId, roleCount and score, in the order ReadNGCampInfo reads them.
		/// </summary>
		private static void WriteNGCampInfo(NGCampInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGCampInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGCampInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt16(obj.campId, dest);
			ProtoWriter.WriteUInt32(obj.roleCount, dest);
			ProtoWriter.WriteUInt32(obj.score, dest);
		}
		/// <summary>
		/// Reads campId, roleCount and score in the order WriteNGCampInfo writes them.
		/// </summary>
		private static NGCampInfo ReadNGCampInfo(NGCampInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGCampInfo tmp202 = new NGCampInfo();
				ProtoReader.NoteObject(tmp202, source);
				obj = tmp202;
			}
			if (obj == null)
			{
				NGCampInfo tmp203 = new NGCampInfo();
				ProtoReader.NoteObject(tmp203, source);
				obj = tmp203;
			}
			ushort tmp204 = source.ReadUInt16();
			obj.campId = tmp204;
			if (obj == null)
			{
				NGCampInfo tmp205 = new NGCampInfo();
				ProtoReader.NoteObject(tmp205, source);
				obj = tmp205;
			}
			uint tmp206 = source.ReadUInt32();
			obj.roleCount = tmp206;
			if (obj == null)
			{
				NGCampInfo tmp207 = new NGCampInfo();
				ProtoReader.NoteObject(tmp207, source);
				obj = tmp207;
			}
			uint tmp208 = source.ReadUInt32();
			obj.score = tmp208;
			if (obj == null)
			{
				NGCampInfo tmp209 = new NGCampInfo();
				ProtoReader.NoteObject(tmp209, source);
				obj = tmp209;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGPVEDropItem as role_exp, hero_exp, drops and coinDrops, in the order
		/// ReadNGPVEDropItem reads them.
		/// </summary>
		private static void WriteNGPVEDropItem(NGPVEDropItem obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGPVEDropItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGPVEDropItem), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.role_exp, dest);
			ProtoWriter.WriteUInt32(obj.hero_exp, dest);
			List<NGTPVEDrop> tmp210 = obj.drops;
			if (tmp210 != null)
			{
				List<NGTPVEDrop> tmp211 = tmp210;
				int tmp212 = tmp211.Count;
				ProtoWriter.WriteUInt16((ushort)tmp212, dest);
				foreach (NGTPVEDrop tmp213 in tmp211)
				{
					WriteNGTPVEDrop(tmp213, dest);
				}
			}
			List<NGTPVEDrop> tmp214 = obj.coinDrops;
			if (tmp214 != null)
			{
				List<NGTPVEDrop> tmp215 = tmp214;
				int tmp216 = tmp215.Count;
				ProtoWriter.WriteUInt16((ushort)tmp216, dest);
				foreach (NGTPVEDrop tmp217 in tmp215)
				{
					WriteNGTPVEDrop(tmp217, dest);
				}
			}
		}
		/// <summary>
		/// Reads role_exp, hero_exp, drops and coinDrops in the order WriteNGPVEDropItem writes them.
		/// </summary>
		private static NGPVEDropItem ReadNGPVEDropItem(NGPVEDropItem obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGPVEDropItem tmp218 = new NGPVEDropItem();
				ProtoReader.NoteObject(tmp218, source);
				obj = tmp218;
			}
			if (obj == null)
			{
				NGPVEDropItem tmp219 = new NGPVEDropItem();
				ProtoReader.NoteObject(tmp219, source);
				obj = tmp219;
			}
			uint tmp220 = source.ReadUInt32();
			obj.role_exp = tmp220;
			if (obj == null)
			{
				NGPVEDropItem tmp221 = new NGPVEDropItem();
				ProtoReader.NoteObject(tmp221, source);
				obj = tmp221;
			}
			uint tmp222 = source.ReadUInt32();
			obj.hero_exp = tmp222;
			if (obj == null)
			{
				NGPVEDropItem tmp223 = new NGPVEDropItem();
				ProtoReader.NoteObject(tmp223, source);
				obj = tmp223;
			}
			List<NGTPVEDrop> tmp224 = obj.drops;
			if (tmp224 == null)
			{
				tmp224 = new List<NGTPVEDrop>();
			}
			ushort tmp225 = source.ReadUInt16();
			while (tmp225 != 0)
			{
				tmp224.Add(ReadNGTPVEDrop(null, source));
				tmp225 -= (ushort)1;
			}
			if (obj == null)
			{
				NGPVEDropItem tmp226 = new NGPVEDropItem();
				ProtoReader.NoteObject(tmp226, source);
				obj = tmp226;
			}
			List<NGTPVEDrop> tmp227 = obj.coinDrops;
			if (tmp227 == null)
			{
				tmp227 = new List<NGTPVEDrop>();
			}
			ushort tmp228 = source.ReadUInt16();
			while (tmp228 != 0)
			{
				tmp227.Add(ReadNGTPVEDrop(null, source));
				tmp228 -= (ushort)1;
			}
			if (obj == null)
			{
				NGPVEDropItem tmp229 = new NGPVEDropItem();
				ProtoReader.NoteObject(tmp229, source);
				obj = tmp229;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGReqSaveCamp as id1, id2, id3, id4, id5 and id6, in the order ReadNGReqSaveCamp
		/// reads them.
		/// </summary>
		private static void WriteNGReqSaveCamp(NGReqSaveCamp obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGReqSaveCamp))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGReqSaveCamp), obj.GetType());
			}
			ProtoWriter.WriteUInt64(obj.id1, dest);
			ProtoWriter.WriteUInt64(obj.id2, dest);
			ProtoWriter.WriteUInt64(obj.id3, dest);
			ProtoWriter.WriteUInt64(obj.id4, dest);
			ProtoWriter.WriteUInt64(obj.id5, dest);
			ProtoWriter.WriteUInt64(obj.id6, dest);
		}
		/// <summary>
		/// Reads id1, id2, id3, id4, id5 and id6 in the order WriteNGReqSaveCamp writes them.
		/// </summary>
		private static NGReqSaveCamp ReadNGReqSaveCamp(NGReqSaveCamp obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGReqSaveCamp tmp230 = new NGReqSaveCamp();
				ProtoReader.NoteObject(tmp230, source);
				obj = tmp230;
			}
			if (obj == null)
			{
				NGReqSaveCamp tmp231 = new NGReqSaveCamp();
				ProtoReader.NoteObject(tmp231, source);
				obj = tmp231;
			}
			ulong tmp232 = source.ReadUInt64();
			obj.id1 = tmp232;
			if (obj == null)
			{
				NGReqSaveCamp tmp233 = new NGReqSaveCamp();
				ProtoReader.NoteObject(tmp233, source);
				obj = tmp233;
			}
			ulong tmp234 = source.ReadUInt64();
			obj.id2 = tmp234;
			if (obj == null)
			{
				NGReqSaveCamp tmp235 = new NGReqSaveCamp();
				ProtoReader.NoteObject(tmp235, source);
				obj = tmp235;
			}
			ulong tmp236 = source.ReadUInt64();
			obj.id3 = tmp236;
			if (obj == null)
			{
				NGReqSaveCamp tmp237 = new NGReqSaveCamp();
				ProtoReader.NoteObject(tmp237, source);
				obj = tmp237;
			}
			ulong tmp238 = source.ReadUInt64();
			obj.id4 = tmp238;
			if (obj == null)
			{
				NGReqSaveCamp tmp239 = new NGReqSaveCamp();
				ProtoReader.NoteObject(tmp239, source);
				obj = tmp239;
			}
			ulong tmp240 = source.ReadUInt64();
			obj.id5 = tmp240;
			if (obj == null)
			{
				NGReqSaveCamp tmp241 = new NGReqSaveCamp();
				ProtoReader.NoteObject(tmp241, source);
				obj = tmp241;
			}
			ulong tmp242 = source.ReadUInt64();
			obj.id6 = tmp242;
			if (obj == null)
			{
				NGReqSaveCamp tmp243 = new NGReqSaveCamp();
				ProtoReader.NoteObject(tmp243, source);
				obj = tmp243;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTArenaRankUid as roleId, in the order ReadNGTArenaRankUid reads them.
		/// </summary>
		private static void WriteNGTArenaRankUid(NGTArenaRankUid obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTArenaRankUid))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTArenaRankUid), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.roleId, dest);
		}
		/// <summary>
		/// Reads roleId in the order WriteNGTArenaRankUid writes them.
		/// </summary>
		private static NGTArenaRankUid ReadNGTArenaRankUid(NGTArenaRankUid obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTArenaRankUid tmp244 = new NGTArenaRankUid();
				ProtoReader.NoteObject(tmp244, source);
				obj = tmp244;
			}
			if (obj == null)
			{
				NGTArenaRankUid tmp245 = new NGTArenaRankUid();
				ProtoReader.NoteObject(tmp245, source);
				obj = tmp245;
			}
			uint tmp246 = source.ReadUInt32();
			obj.roleId = tmp246;
			if (obj == null)
			{
				NGTArenaRankUid tmp247 = new NGTArenaRankUid();
				ProtoReader.NoteObject(tmp247, source);
				obj = tmp247;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTArenaResult as win, attacker, defender, reportID and timeStamp, in the order
		/// ReadNGTArenaResult reads them.
		/// </summary>
		private static void WriteNGTArenaResult(NGTArenaResult obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTArenaResult))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTArenaResult), obj.GetType());
			}
			ProtoWriter.WriteBoolean(obj.win, dest);
			RoleFormInfo tmp248 = obj.attacker;
			if (tmp248 != null)
			{
				WriteRoleFormInfo(tmp248, dest);
			}
			RoleFormInfo tmp249 = obj.defender;
			if (tmp249 != null)
			{
				WriteRoleFormInfo(tmp249, dest);
			}
			ProtoWriter.WriteUInt64(obj.reportID, dest);
			ProtoWriter.WriteUInt64(obj.timeStamp, dest);
		}
		/// <summary>
		/// Reads win, attacker, defender, reportID and timeStamp in the order WriteNGTArenaResult
		/// writes them.
		/// </summary>
		private static NGTArenaResult ReadNGTArenaResult(NGTArenaResult obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTArenaResult tmp250 = new NGTArenaResult();
				ProtoReader.NoteObject(tmp250, source);
				obj = tmp250;
			}
			if (obj == null)
			{
				NGTArenaResult tmp251 = new NGTArenaResult();
				ProtoReader.NoteObject(tmp251, source);
				obj = tmp251;
			}
			bool tmp252 = source.ReadBoolean();
			obj.win = tmp252;
			if (obj == null)
			{
				NGTArenaResult tmp253 = new NGTArenaResult();
				ProtoReader.NoteObject(tmp253, source);
				obj = tmp253;
			}
			RoleFormInfo tmp254 = ReadRoleFormInfo(obj.attacker, source);
			if (tmp254 != null)
			{
				obj.attacker = tmp254;
			}
			if (obj == null)
			{
				NGTArenaResult tmp255 = new NGTArenaResult();
				ProtoReader.NoteObject(tmp255, source);
				obj = tmp255;
			}
			RoleFormInfo tmp256 = ReadRoleFormInfo(obj.defender, source);
			if (tmp256 != null)
			{
				obj.defender = tmp256;
			}
			if (obj == null)
			{
				NGTArenaResult tmp257 = new NGTArenaResult();
				ProtoReader.NoteObject(tmp257, source);
				obj = tmp257;
			}
			ulong tmp258 = source.ReadUInt64();
			obj.reportID = tmp258;
			if (obj == null)
			{
				NGTArenaResult tmp259 = new NGTArenaResult();
				ProtoReader.NoteObject(tmp259, source);
				obj = tmp259;
			}
			ulong tmp260 = source.ReadUInt64();
			obj.timeStamp = tmp260;
			if (obj == null)
			{
				NGTArenaResult tmp261 = new NGTArenaResult();
				ProtoReader.NoteObject(tmp261, source);
				obj = tmp261;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTCampGrainCar as roleId, roleName, level, battlePower, campId, carId, timeOut,
		/// robbedCount and heros, in the order ReadNGTCampGrainCar reads them.
		/// </summary>
		private static void WriteNGTCampGrainCar(NGTCampGrainCar obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTCampGrainCar))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTCampGrainCar), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.roleId, dest);
			string tmp262 = obj.roleName;
			if (tmp262 != null)
			{
				ProtoWriter.WriteString(tmp262, dest);
			}
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.battlePower, dest);
			ProtoWriter.WriteUInt16(obj.campId, dest);
			ProtoWriter.WriteUInt16(obj.carId, dest);
			ProtoWriter.WriteUInt32(obj.timeOut, dest);
			ProtoWriter.WriteUInt16(obj.robbedCount, dest);
			List<CampHeroShowInfo> tmp263 = obj.heros;
			if (tmp263 != null)
			{
				List<CampHeroShowInfo> tmp264 = tmp263;
				int tmp265 = tmp264.Count;
				ProtoWriter.WriteUInt16((ushort)tmp265, dest);
				foreach (CampHeroShowInfo tmp266 in tmp264)
				{
					WriteCampHeroShowInfo(tmp266, dest);
				}
			}
		}
		/// <summary>
		/// Reads roleId, roleName, level, battlePower, campId, carId, timeOut, robbedCount and heros in
		/// the order WriteNGTCampGrainCar writes them.
		/// </summary>
		private static NGTCampGrainCar ReadNGTCampGrainCar(NGTCampGrainCar obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTCampGrainCar tmp267 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp267, source);
				obj = tmp267;
			}
			if (obj == null)
			{
				NGTCampGrainCar tmp268 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp268, source);
				obj = tmp268;
			}
			uint tmp269 = source.ReadUInt32();
			obj.roleId = tmp269;
			if (obj == null)
			{
				NGTCampGrainCar tmp270 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp270, source);
				obj = tmp270;
			}
			string tmp271 = source.ReadString();
			if (tmp271 != null)
			{
				obj.roleName = tmp271;
			}
			if (obj == null)
			{
				NGTCampGrainCar tmp272 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp272, source);
				obj = tmp272;
			}
			uint tmp273 = source.ReadUInt32();
			obj.level = tmp273;
			if (obj == null)
			{
				NGTCampGrainCar tmp274 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp274, source);
				obj = tmp274;
			}
			uint tmp275 = source.ReadUInt32();
			obj.battlePower = tmp275;
			if (obj == null)
			{
				NGTCampGrainCar tmp276 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp276, source);
				obj = tmp276;
			}
			ushort tmp277 = source.ReadUInt16();
			obj.campId = tmp277;
			if (obj == null)
			{
				NGTCampGrainCar tmp278 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp278, source);
				obj = tmp278;
			}
			ushort tmp279 = source.ReadUInt16();
			obj.carId = tmp279;
			if (obj == null)
			{
				NGTCampGrainCar tmp280 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp280, source);
				obj = tmp280;
			}
			uint tmp281 = source.ReadUInt32();
			obj.timeOut = tmp281;
			if (obj == null)
			{
				NGTCampGrainCar tmp282 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp282, source);
				obj = tmp282;
			}
			ushort tmp283 = source.ReadUInt16();
			obj.robbedCount = tmp283;
			if (obj == null)
			{
				NGTCampGrainCar tmp284 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp284, source);
				obj = tmp284;
			}
			List<CampHeroShowInfo> tmp285 = obj.heros;
			if (tmp285 == null)
			{
				tmp285 = new List<CampHeroShowInfo>();
			}
			ushort tmp286 = source.ReadUInt16();
			while (tmp286 != 0)
			{
				tmp285.Add(ReadCampHeroShowInfo(null, source));
				tmp286 -= (ushort)1;
			}
			if (obj == null)
			{
				NGTCampGrainCar tmp287 = new NGTCampGrainCar();
				ProtoReader.NoteObject(tmp287, source);
				obj = tmp287;
			}
			return obj;
		}
		
		/// <summary>
		/// NGTCampMineZoneState carries no fields, so only its type is checked.
		/// </summary>
		private static void WriteNGTCampMineZoneState(NGTCampMineZoneState obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTCampMineZoneState))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTCampMineZoneState), obj.GetType());
			}
		}
		/// <summary>
		/// NGTCampMineZoneState carries no fields, so nothing is read.
		/// </summary>
		private static NGTCampMineZoneState ReadNGTCampMineZoneState(NGTCampMineZoneState obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTCampMineZoneState tmp288 = new NGTCampMineZoneState();
				ProtoReader.NoteObject(tmp288, source);
				obj = tmp288;
			}
			if (obj == null)
			{
				NGTCampMineZoneState tmp289 = new NGTCampMineZoneState();
				ProtoReader.NoteObject(tmp289, source);
				obj = tmp289;
			}
			return obj;
		}
		
		/// <summary>
		/// NGTCampRobbedEvent carries no fields, so only its type is checked.
		/// </summary>
		private static void WriteNGTCampRobbedEvent(NGTCampRobbedEvent obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTCampRobbedEvent))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTCampRobbedEvent), obj.GetType());
			}
		}
		/// <summary>
		/// NGTCampRobbedEvent carries no fields, so nothing is read.
		/// </summary>
		private static NGTCampRobbedEvent ReadNGTCampRobbedEvent(NGTCampRobbedEvent obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTCampRobbedEvent tmp290 = new NGTCampRobbedEvent();
				ProtoReader.NoteObject(tmp290, source);
				obj = tmp290;
			}
			if (obj == null)
			{
				NGTCampRobbedEvent tmp291 = new NGTCampRobbedEvent();
				ProtoReader.NoteObject(tmp291, source);
				obj = tmp291;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTCodeBackItem as tid and count, in the order ReadNGTCodeBackItem reads them.
		/// </summary>
		private static void WriteNGTCodeBackItem(NGTCodeBackItem obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTCodeBackItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTCodeBackItem), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
		}
		/// <summary>
		/// Reads tid and count in the order WriteNGTCodeBackItem writes them.
		/// </summary>
		private static NGTCodeBackItem ReadNGTCodeBackItem(NGTCodeBackItem obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTCodeBackItem tmp292 = new NGTCodeBackItem();
				ProtoReader.NoteObject(tmp292, source);
				obj = tmp292;
			}
			if (obj == null)
			{
				NGTCodeBackItem tmp293 = new NGTCodeBackItem();
				ProtoReader.NoteObject(tmp293, source);
				obj = tmp293;
			}
			uint tmp294 = source.ReadUInt32();
			obj.tid = tmp294;
			if (obj == null)
			{
				NGTCodeBackItem tmp295 = new NGTCodeBackItem();
				ProtoReader.NoteObject(tmp295, source);
				obj = tmp295;
			}
			uint tmp296 = source.ReadUInt32();
			obj.count = tmp296;
			if (obj == null)
			{
				NGTCodeBackItem tmp297 = new NGTCodeBackItem();
				ProtoReader.NoteObject(tmp297, source);
				obj = tmp297;
			}
			return obj;
		}
	}
}
