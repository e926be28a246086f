namespace SanGuo.Protocol
{
	using OneBuf;
	using OneBuf.Meta;
	using System.Collections.Generic;
	
	
	public sealed partial class ProtocolSerializer : TypeModel
	{
		/// <summary>
		/// Writes NGTCondition as lmin, lmax and battle_power, in the order ReadNGTCondition reads
		/// them.
		/// </summary>
		private static void WriteNGTCondition(NGTCondition obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTCondition))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTCondition), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.lmin, dest);
			ProtoWriter.WriteUInt32(obj.lmax, dest);
			ProtoWriter.WriteUInt32(obj.battle_power, dest);
		}
		/// <summary>
		/// Reads lmin, lmax and battle_power in the order WriteNGTCondition writes them.
		/// </summary>
		private static NGTCondition ReadNGTCondition(NGTCondition obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTCondition tmp1 = new NGTCondition();
				ProtoReader.NoteObject(tmp1, source);
				obj = tmp1;
			}
			if (obj == null)
			{
				NGTCondition tmp2 = new NGTCondition();
				ProtoReader.NoteObject(tmp2, source);
				obj = tmp2;
			}
			uint tmp3 = source.ReadUInt32();
			obj.lmin = tmp3;
			if (obj == null)
			{
				NGTCondition tmp4 = new NGTCondition();
				ProtoReader.NoteObject(tmp4, source);
				obj = tmp4;
			}
			uint tmp5 = source.ReadUInt32();
			obj.lmax = tmp5;
			if (obj == null)
			{
				NGTCondition tmp6 = new NGTCondition();
				ProtoReader.NoteObject(tmp6, source);
				obj = tmp6;
			}
			uint tmp7 = source.ReadUInt32();
			obj.battle_power = tmp7;
			if (obj == null)
			{
				NGTCondition tmp8 = new NGTCondition();
				ProtoReader.NoteObject(tmp8, source);
				obj = tmp8;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTDrop as tid and count, in the order ReadNGTDrop reads them.
		/// </summary>
		private static void WriteNGTDrop(NGTDrop obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTDrop))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTDrop), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
		}
		/// <summary>
		/// Reads tid and count in the order WriteNGTDrop writes them.
		/// </summary>
		private static NGTDrop ReadNGTDrop(NGTDrop obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTDrop tmp9 = new NGTDrop();
				ProtoReader.NoteObject(tmp9, source);
				obj = tmp9;
			}
			if (obj == null)
			{
				NGTDrop tmp10 = new NGTDrop();
				ProtoReader.NoteObject(tmp10, source);
				obj = tmp10;
			}
			uint tmp11 = source.ReadUInt32();
			obj.tid = tmp11;
			if (obj == null)
			{
				NGTDrop tmp12 = new NGTDrop();
				ProtoReader.NoteObject(tmp12, source);
				obj = tmp12;
			}
			uint tmp13 = source.ReadUInt32();
			obj.count = tmp13;
			if (obj == null)
			{
				NGTDrop tmp14 = new NGTDrop();
				ProtoReader.NoteObject(tmp14, source);
				obj = tmp14;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTExpShopItem as shopitemid and hadbuycount, in the order ReadNGTExpShopItem reads
		/// them.
		/// </summary>
		private static void WriteNGTExpShopItem(NGTExpShopItem obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTExpShopItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTExpShopItem), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.shopitemid, dest);
			ProtoWriter.WriteUInt32(obj.hadbuycount, dest);
		}
		/// <summary>
		/// Reads shopitemid and hadbuycount in the order WriteNGTExpShopItem writes them.
		/// </summary>
		private static NGTExpShopItem ReadNGTExpShopItem(NGTExpShopItem obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTExpShopItem tmp15 = new NGTExpShopItem();
				ProtoReader.NoteObject(tmp15, source);
				obj = tmp15;
			}
			if (obj == null)
			{
				NGTExpShopItem tmp16 = new NGTExpShopItem();
				ProtoReader.NoteObject(tmp16, source);
				obj = tmp16;
			}
			uint tmp17 = source.ReadUInt32();
			obj.shopitemid = tmp17;
			if (obj == null)
			{
				NGTExpShopItem tmp18 = new NGTExpShopItem();
				ProtoReader.NoteObject(tmp18, source);
				obj = tmp18;
			}
			uint tmp19 = source.ReadUInt32();
			obj.hadbuycount = tmp19;
			if (obj == null)
			{
				NGTExpShopItem tmp20 = new NGTExpShopItem();
				ProtoReader.NoteObject(tmp20, source);
				obj = tmp20;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTGift as level and status, in the order ReadNGTGift reads them.
		/// </summary>
		private static void WriteNGTGift(NGTGift obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTGift))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTGift), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteByte(obj.status, dest);
		}
		/// <summary>
		/// Reads level and status in the order WriteNGTGift writes them.
		/// </summary>
		private static NGTGift ReadNGTGift(NGTGift obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTGift tmp21 = new NGTGift();
				ProtoReader.NoteObject(tmp21, source);
				obj = tmp21;
			}
			if (obj == null)
			{
				NGTGift tmp22 = new NGTGift();
				ProtoReader.NoteObject(tmp22, source);
				obj = tmp22;
			}
			uint tmp23 = source.ReadUInt32();
			obj.level = tmp23;
			if (obj == null)
			{
				NGTGift tmp24 = new NGTGift();
				ProtoReader.NoteObject(tmp24, source);
				obj = tmp24;
			}
			byte tmp25 = source.ReadByte();
			obj.status = tmp25;
			if (obj == null)
			{
				NGTGift tmp26 = new NGTGift();
				ProtoReader.NoteObject(tmp26, source);
				obj = tmp26;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTLeagueFlag as shape, in the order ReadNGTLeagueFlag reads them.
		/// </summary>
		private static void WriteNGTLeagueFlag(NGTLeagueFlag obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTLeagueFlag))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTLeagueFlag), obj.GetType());
			}
			ProtoWriter.WriteByte(obj.shape, dest);
		}
		
		/// <summary>
		/// Writes NGTLeagueFlagInfo as shape, in the order ReadNGTLeagueFlagInfo reads them.
		/// </summary>
		private static void WriteNGTLeagueFlagInfo(NGTLeagueFlagInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTLeagueFlagInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTLeagueFlagInfo), obj.GetType());
			}
			ProtoWriter.WriteByte(obj.shape, dest);
		}
		/// <summary>
		/// Reads shape in the order WriteNGTLeagueFlagInfo writes them.
		/// </summary>
		private static NGTLeagueFlagInfo ReadNGTLeagueFlagInfo(NGTLeagueFlagInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTLeagueFlagInfo tmp27 = new NGTLeagueFlagInfo();
				ProtoReader.NoteObject(tmp27, source);
				obj = tmp27;
			}
			if (obj == null)
			{
				NGTLeagueFlagInfo tmp28 = new NGTLeagueFlagInfo();
				ProtoReader.NoteObject(tmp28, source);
				obj = tmp28;
			}
			byte tmp29 = source.ReadByte();
			obj.shape = tmp29;
			if (obj == null)
			{
				NGTLeagueFlagInfo tmp30 = new NGTLeagueFlagInfo();
				ProtoReader.NoteObject(tmp30, source);
				obj = tmp30;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTLeagueSummary as id, name, level, count, max_count, power, rank, leaderName,
		/// autoAgree, condition and leagueFlag, in the order ReadNGTLeagueSummary reads them.
		/// </summary>
		private static void WriteNGTLeagueSummary(NGTLeagueSummary obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTLeagueSummary))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTLeagueSummary), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.id, dest);
			string tmp31 = obj.name;
			if (tmp31 != null)
			{
				ProtoWriter.WriteString(tmp31, dest);
			}
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt16(obj.count, dest);
			ProtoWriter.WriteUInt16(obj.max_count, dest);
			ProtoWriter.WriteUInt32(obj.power, dest);
			ProtoWriter.WriteUInt32(obj.rank, dest);
			string tmp32 = obj.leaderName;
			if (tmp32 != null)
			{
				ProtoWriter.WriteString(tmp32, dest);
			}
			ProtoWriter.WriteUInt32(obj.autoAgree, dest);
			NGTCondition tmp33 = obj.condition;
			if (tmp33 != null)
			{
				WriteNGTCondition(tmp33, dest);
			}
			NGTLeagueFlagInfo tmp34 = obj.leagueFlag;
			if (tmp34 != null)
			{
				WriteNGTLeagueFlagInfo(tmp34, dest);
			}
		}
		/// <summary>
		/// Reads id, name, level, count, max_count, power, rank, leaderName, autoAgree, condition and
		/// leagueFlag in the order WriteNGTLeagueSummary writes them.
		/// </summary>
		private static NGTLeagueSummary ReadNGTLeagueSummary(NGTLeagueSummary obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTLeagueSummary tmp35 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp35, source);
				obj = tmp35;
			}
			if (obj == null)
			{
				NGTLeagueSummary tmp36 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp36, source);
				obj = tmp36;
			}
			uint tmp37 = source.ReadUInt32();
			obj.id = tmp37;
			if (obj == null)
			{
				NGTLeagueSummary tmp38 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp38, source);
				obj = tmp38;
			}
			string tmp39 = source.ReadString();
			if (tmp39 != null)
			{
				obj.name = tmp39;
			}
			if (obj == null)
			{
				NGTLeagueSummary tmp40 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp40, source);
				obj = tmp40;
			}
			uint tmp41 = source.ReadUInt32();
			obj.level = tmp41;
			if (obj == null)
			{
				NGTLeagueSummary tmp42 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp42, source);
				obj = tmp42;
			}
			ushort tmp43 = source.ReadUInt16();
			obj.count = tmp43;
			if (obj == null)
			{
				NGTLeagueSummary tmp44 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp44, source);
				obj = tmp44;
			}
			ushort tmp45 = source.ReadUInt16();
			obj.max_count = tmp45;
			if (obj == null)
			{
				NGTLeagueSummary tmp46 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp46, source);
				obj = tmp46;
			}
			uint tmp47 = source.ReadUInt32();
			obj.power = tmp47;
			if (obj == null)
			{
				NGTLeagueSummary tmp48 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp48, source);
				obj = tmp48;
			}
			uint tmp49 = source.ReadUInt32();
			obj.rank = tmp49;
			if (obj == null)
			{
				NGTLeagueSummary tmp50 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp50, source);
				obj = tmp50;
			}
			string tmp51 = source.ReadString();
			if (tmp51 != null)
			{
				obj.leaderName = tmp51;
			}
			if (obj == null)
			{
				NGTLeagueSummary tmp52 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp52, source);
				obj = tmp52;
			}
			uint tmp53 = source.ReadUInt32();
			obj.autoAgree = tmp53;
			if (obj == null)
			{
				NGTLeagueSummary tmp54 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp54, source);
				obj = tmp54;
			}
			NGTCondition tmp55 = ReadNGTCondition(obj.condition, source);
			if (tmp55 != null)
			{
				obj.condition = tmp55;
			}
			if (obj == null)
			{
				NGTLeagueSummary tmp56 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp56, source);
				obj = tmp56;
			}
			NGTLeagueFlagInfo tmp57 = ReadNGTLeagueFlagInfo(obj.leagueFlag, source);
			if (tmp57 != null)
			{
				obj.leagueFlag = tmp57;
			}
			if (obj == null)
			{
				NGTLeagueSummary tmp58 = new NGTLeagueSummary();
				ProtoReader.NoteObject(tmp58, source);
				obj = tmp58;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTMailAttach as tid and count, in the order ReadNGTMailAttach reads them.
		/// </summary>
		private static void WriteNGTMailAttach(NGTMailAttach obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTMailAttach))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTMailAttach), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
		}
		/// <summary>
		/// Reads tid and count in the order WriteNGTMailAttach writes them.
		/// </summary>
		private static NGTMailAttach ReadNGTMailAttach(NGTMailAttach obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTMailAttach tmp59 = new NGTMailAttach();
				ProtoReader.NoteObject(tmp59, source);
				obj = tmp59;
			}
			if (obj == null)
			{
				NGTMailAttach tmp60 = new NGTMailAttach();
				ProtoReader.NoteObject(tmp60, source);
				obj = tmp60;
			}
			uint tmp61 = source.ReadUInt32();
			obj.tid = tmp61;
			if (obj == null)
			{
				NGTMailAttach tmp62 = new NGTMailAttach();
				ProtoReader.NoteObject(tmp62, source);
				obj = tmp62;
			}
			uint tmp63 = source.ReadUInt32();
			obj.count = tmp63;
			if (obj == null)
			{
				NGTMailAttach tmp64 = new NGTMailAttach();
				ProtoReader.NoteObject(tmp64, source);
				obj = tmp64;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTMailEntity as id, type, tag, time, info, attachs and status, in the order
		/// ReadNGTMailEntity reads them.
		/// </summary>
		private static void WriteNGTMailEntity(NGTMailEntity obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTMailEntity))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTMailEntity), obj.GetType());
			}
			ProtoWriter.WriteUInt64(obj.id, dest);
			ProtoWriter.WriteUInt32(obj.type, dest);
			ProtoWriter.WriteUInt32(obj.tag, dest);
			ProtoWriter.WriteUInt64(obj.time, dest);
			byte[] tmp65 = obj.info;
			if (tmp65 != null)
			{
				ProtoWriter.WriteBytes(tmp65, dest);
			}
			List<NGTMailAttach> tmp66 = obj.attachs;
			if (tmp66 != null)
			{
				List<NGTMailAttach> tmp67 = tmp66;
				int tmp68 = tmp67.Count;
				ProtoWriter.WriteUInt16((ushort)tmp68, dest);
				foreach (NGTMailAttach tmp69 in tmp67)
				{
					WriteNGTMailAttach(tmp69, dest);
				}
			}
			ProtoWriter.WriteUInt32(obj.status, dest);
		}
		
		/// <summary>
		/// Writes NGTTaskItem as taskID, subType, count and status, in the order ReadNGTTaskItem reads
		/// them.
		/// </summary>
		private static void WriteNGTTaskItem(NGTTaskItem obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGTTaskItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTTaskItem), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.taskID, dest);
			ProtoWriter.WriteUInt32(obj.subType, dest);
			ProtoWriter.WriteUInt16(obj.count, dest);
			ProtoWriter.WriteByte(obj.status, dest);
		}
		/// <summary>
		/// Reads taskID, subType, count and status in the order WriteNGTTaskItem writes them.
		/// </summary>
		private static NGTTaskItem ReadNGTTaskItem(NGTTaskItem obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTTaskItem tmp70 = new NGTTaskItem();
				ProtoReader.NoteObject(tmp70, source);
				obj = tmp70;
			}
			if (obj == null)
			{
				NGTTaskItem tmp71 = new NGTTaskItem();
				ProtoReader.NoteObject(tmp71, source);
				obj = tmp71;
			}
			uint tmp72 = source.ReadUInt32();
			obj.taskID = tmp72;
			if (obj == null)
			{
				NGTTaskItem tmp73 = new NGTTaskItem();
				ProtoReader.NoteObject(tmp73, source);
				obj = tmp73;
			}
			uint tmp74 = source.ReadUInt32();
			obj.subType = tmp74;
			if (obj == null)
			{
				NGTTaskItem tmp75 = new NGTTaskItem();
				ProtoReader.NoteObject(tmp75, source);
				obj = tmp75;
			}
			ushort tmp76 = source.ReadUInt16();
			obj.count = tmp76;
			if (obj == null)
			{
				NGTTaskItem tmp77 = new NGTTaskItem();
				ProtoReader.NoteObject(tmp77, source);
				obj = tmp77;
			}
			byte tmp78 = source.ReadByte();
			obj.status = tmp78;
			if (obj == null)
			{
				NGTTaskItem tmp79 = new NGTTaskItem();
				ProtoReader.NoteObject(tmp79, source);
				obj = tmp79;
			}
			return obj;
		}
		
		/// <summary>
		/// Reads byCityId, byCityStep, dwUserNum, dwDefendLegueId, byHasDefendAward, byInnerCity,
		/// wLeagueName, dwGateMaxHp and dwGateCurrenHp in the order WriteSTCityInfo writes them.
		/// </summary>
		private static STCityInfo ReadSTCityInfo(STCityInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				STCityInfo tmp80 = new STCityInfo();
				ProtoReader.NoteObject(tmp80, source);
				obj = tmp80;
			}
			if (obj == null)
			{
				STCityInfo tmp81 = new STCityInfo();
				ProtoReader.NoteObject(tmp81, source);
				obj = tmp81;
			}
			byte tmp82 = source.ReadByte();
			obj.byCityId = tmp82;
			if (obj == null)
			{
				STCityInfo tmp83 = new STCityInfo();
				ProtoReader.NoteObject(tmp83, source);
				obj = tmp83;
			}
			byte tmp84 = source.ReadByte();
			obj.byCityStep = tmp84;
			if (obj == null)
			{
				STCityInfo tmp85 = new STCityInfo();
				ProtoReader.NoteObject(tmp85, source);
				obj = tmp85;
			}
			uint tmp86 = source.ReadUInt32();
			obj.dwUserNum = tmp86;
			if (obj == null)
			{
				STCityInfo tmp87 = new STCityInfo();
				ProtoReader.NoteObject(tmp87, source);
				obj = tmp87;
			}
			uint tmp88 = source.ReadUInt32();
			obj.dwDefendLegueId = tmp88;
			if (obj == null)
			{
				STCityInfo tmp89 = new STCityInfo();
				ProtoReader.NoteObject(tmp89, source);
				obj = tmp89;
			}
			byte tmp90 = source.ReadByte();
			obj.byHasDefendAward = tmp90;
			if (obj == null)
			{
				STCityInfo tmp91 = new STCityInfo();
				ProtoReader.NoteObject(tmp91, source);
				obj = tmp91;
			}
			byte tmp92 = source.ReadByte();
			obj.byInnerCity = tmp92;
			if (obj == null)
			{
				STCityInfo tmp93 = new STCityInfo();
				ProtoReader.NoteObject(tmp93, source);
				obj = tmp93;
			}
			string tmp94 = source.ReadString();
			if (tmp94 != null)
			{
				obj.wLeagueName = tmp94;
			}
			if (obj == null)
			{
				STCityInfo tmp95 = new STCityInfo();
				ProtoReader.NoteObject(tmp95, source);
				obj = tmp95;
			}
			uint tmp96 = source.ReadUInt32();
			obj.dwGateMaxHp = tmp96;
			if (obj == null)
			{
				STCityInfo tmp97 = new STCityInfo();
				ProtoReader.NoteObject(tmp97, source);
				obj = tmp97;
			}
			uint tmp98 = source.ReadUInt32();
			obj.dwGateCurrenHp = tmp98;
			if (obj == null)
			{
				STCityInfo tmp99 = new STCityInfo();
				ProtoReader.NoteObject(tmp99, source);
				obj = tmp99;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes StEquipIdCount as dwId and dwCount, in the order ReadStEquipIdCount reads them.
		/// </summary>
		private static void WriteStEquipIdCount(StEquipIdCount obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(StEquipIdCount))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(StEquipIdCount), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.dwId, dest);
			ProtoWriter.WriteUInt32(obj.dwCount, dest);
		}
		/// <summary>
		/// Reads dwId and dwCount in the order WriteStEquipIdCount writes them.
		/// </summary>
		private static StEquipIdCount ReadStEquipIdCount(StEquipIdCount obj, ProtoReader source)
		{
			if (obj == null)
			{
				StEquipIdCount tmp100 = new StEquipIdCount();
				ProtoReader.NoteObject(tmp100, source);
				obj = tmp100;
			}
			if (obj == null)
			{
				StEquipIdCount tmp101 = new StEquipIdCount();
				ProtoReader.NoteObject(tmp101, source);
				obj = tmp101;
			}
			uint tmp102 = source.ReadUInt32();
			obj.dwId = tmp102;
			if (obj == null)
			{
				StEquipIdCount tmp103 = new StEquipIdCount();
				ProtoReader.NoteObject(tmp103, source);
				obj = tmp103;
			}
			uint tmp104 = source.ReadUInt32();
			obj.dwCount = tmp104;
			if (obj == null)
			{
				StEquipIdCount tmp105 = new StEquipIdCount();
				ProtoReader.NoteObject(tmp105, source);
				obj = tmp105;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes STLeagueRank as dwLeagueId, wLeagueName, dwScore and wRank, in the order
		/// ReadSTLeagueRank reads them.
		/// </summary>
		private static void WriteSTLeagueRank(STLeagueRank obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(STLeagueRank))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(STLeagueRank), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.dwLeagueId, dest);
			string tmp106 = obj.wLeagueName;
			if (tmp106 != null)
			{
				ProtoWriter.WriteString(tmp106, dest);
			}
			ProtoWriter.WriteUInt32(obj.dwScore, dest);
			ProtoWriter.WriteUInt32(obj.wRank, dest);
		}
		/// <summary>
		/// Reads dwLeagueId, wLeagueName, dwScore and wRank in the order WriteSTLeagueRank writes them.
		/// </summary>
		private static STLeagueRank ReadSTLeagueRank(STLeagueRank obj, ProtoReader source)
		{
			if (obj == null)
			{
				STLeagueRank tmp107 = new STLeagueRank();
				ProtoReader.NoteObject(tmp107, source);
				obj = tmp107;
			}
			if (obj == null)
			{
				STLeagueRank tmp108 = new STLeagueRank();
				ProtoReader.NoteObject(tmp108, source);
				obj = tmp108;
			}
			uint tmp109 = source.ReadUInt32();
			obj.dwLeagueId = tmp109;
			if (obj == null)
			{
				STLeagueRank tmp110 = new STLeagueRank();
				ProtoReader.NoteObject(tmp110, source);
				obj = tmp110;
			}
			string tmp111 = source.ReadString();
			if (tmp111 != null)
			{
				obj.wLeagueName = tmp111;
			}
			if (obj == null)
			{
				STLeagueRank tmp112 = new STLeagueRank();
				ProtoReader.NoteObject(tmp112, source);
				obj = tmp112;
			}
			uint tmp113 = source.ReadUInt32();
			obj.dwScore = tmp113;
			if (obj == null)
			{
				STLeagueRank tmp114 = new STLeagueRank();
				ProtoReader.NoteObject(tmp114, source);
				obj = tmp114;
			}
			uint tmp115 = source.ReadUInt32();
			obj.wRank = tmp115;
			if (obj == null)
			{
				STLeagueRank tmp116 = new STLeagueRank();
				ProtoReader.NoteObject(tmp116, source);
				obj = tmp116;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes STLFUserInfo as dwUserId, dwCopyId, dwPower, dwCurrentHp and dwMaxHp, in the order
		/// ReadSTLFUserInfo reads them.
		/// </summary>
		private static void WriteSTLFUserInfo(STLFUserInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(STLFUserInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(STLFUserInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.dwUserId, dest);
			ProtoWriter.WriteUInt32(obj.dwCopyId, dest);
			ProtoWriter.WriteUInt32(obj.dwPower, dest);
			ProtoWriter.WriteUInt32(obj.dwCurrentHp, dest);
			ProtoWriter.WriteUInt32(obj.dwMaxHp, dest);
		}
		
		/// <summary>
		/// Writes STStrongPointInfo as byPointID, dwDefendLegueId, wLeague and dwDefendNum, in the
		/// order ReadSTStrongPointInfo reads them.
		/// </summary>
		private static void WriteSTStrongPointInfo(STStrongPointInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(STStrongPointInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(STStrongPointInfo), obj.GetType());
			}
			ProtoWriter.WriteByte(obj.byPointID, dest);
			ProtoWriter.WriteUInt32(obj.dwDefendLegueId, dest);
			string tmp117 = obj.wLeague;
			if (tmp117 != null)
			{
				ProtoWriter.WriteString(tmp117, dest);
			}
			ProtoWriter.WriteUInt32(obj.dwDefendNum, dest);
		}
		/// <summary>
		/// Reads byPointID, dwDefendLegueId, wLeague and dwDefendNum in the order
		/// WriteSTStrongPointInfo writes them.
		/// </summary>
		private static STStrongPointInfo ReadSTStrongPointInfo(STStrongPointInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				STStrongPointInfo tmp118 = new STStrongPointInfo();
				ProtoReader.NoteObject(tmp118, source);
				obj = tmp118;
			}
			if (obj == null)
			{
				STStrongPointInfo tmp119 = new STStrongPointInfo();
				ProtoReader.NoteObject(tmp119, source);
				obj = tmp119;
			}
			byte tmp120 = source.ReadByte();
			obj.byPointID = tmp120;
			if (obj == null)
			{
				STStrongPointInfo tmp121 = new STStrongPointInfo();
				ProtoReader.NoteObject(tmp121, source);
				obj = tmp121;
			}
			uint tmp122 = source.ReadUInt32();
			obj.dwDefendLegueId = tmp122;
			if (obj == null)
			{
				STStrongPointInfo tmp123 = new STStrongPointInfo();
				ProtoReader.NoteObject(tmp123, source);
				obj = tmp123;
			}
			string tmp124 = source.ReadString();
			if (tmp124 != null)
			{
				obj.wLeague = tmp124;
			}
			if (obj == null)
			{
				STStrongPointInfo tmp125 = new STStrongPointInfo();
				ProtoReader.NoteObject(tmp125, source);
				obj = tmp125;
			}
			uint tmp126 = source.ReadUInt32();
			obj.dwDefendNum = tmp126;
			if (obj == null)
			{
				STStrongPointInfo tmp127 = new STStrongPointInfo();
				ProtoReader.NoteObject(tmp127, source);
				obj = tmp127;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TBackGift as ID and status, in the order ReadTBackGift reads them.
		/// </summary>
		private static void WriteTBackGift(TBackGift obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TBackGift))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TBackGift), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.ID, dest);
			ProtoWriter.WriteUInt32(obj.status, dest);
		}
		/// <summary>
		/// Reads ID and status in the order WriteTBackGift writes them.
		/// </summary>
		private static TBackGift ReadTBackGift(TBackGift obj, ProtoReader source)
		{
			if (obj == null)
			{
				TBackGift tmp128 = new TBackGift();
				ProtoReader.NoteObject(tmp128, source);
				obj = tmp128;
			}
			if (obj == null)
			{
				TBackGift tmp129 = new TBackGift();
				ProtoReader.NoteObject(tmp129, source);
				obj = tmp129;
			}
			uint tmp130 = source.ReadUInt32();
			obj.ID = tmp130;
			if (obj == null)
			{
				TBackGift tmp131 = new TBackGift();
				ProtoReader.NoteObject(tmp131, source);
				obj = tmp131;
			}
			uint tmp132 = source.ReadUInt32();
			obj.status = tmp132;
			if (obj == null)
			{
				TBackGift tmp133 = new TBackGift();
				ProtoReader.NoteObject(tmp133, source);
				obj = tmp133;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TChargeStatus as tid and left, in the order ReadTChargeStatus reads them.
		/// </summary>
		private static void WriteTChargeStatus(TChargeStatus obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TChargeStatus))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TChargeStatus), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.left, dest);
		}
		/// <summary>
		/// Reads tid and left in the order WriteTChargeStatus writes them.
		/// </summary>
		private static TChargeStatus ReadTChargeStatus(TChargeStatus obj, ProtoReader source)
		{
			if (obj == null)
			{
				TChargeStatus tmp134 = new TChargeStatus();
				ProtoReader.NoteObject(tmp134, source);
				obj = tmp134;
			}
			if (obj == null)
			{
				TChargeStatus tmp135 = new TChargeStatus();
				ProtoReader.NoteObject(tmp135, source);
				obj = tmp135;
			}
			uint tmp136 = source.ReadUInt32();
			obj.tid = tmp136;
			if (obj == null)
			{
				TChargeStatus tmp137 = new TChargeStatus();
				ProtoReader.NoteObject(tmp137, source);
				obj = tmp137;
			}
			uint tmp138 = source.ReadUInt32();
			obj.left = tmp138;
			if (obj == null)
			{
				TChargeStatus tmp139 = new TChargeStatus();
				ProtoReader.NoteObject(tmp139, source);
				obj = tmp139;
			}
			return obj;
		}
		
		/// <summary>
		/// Reads uid, rank and score in the order WriteTGetStarRank writes them.
		/// </summary>
		private static TGetStarRank ReadTGetStarRank(TGetStarRank obj, ProtoReader source)
		{
			if (obj == null)
			{
				TGetStarRank tmp140 = new TGetStarRank();
				ProtoReader.NoteObject(tmp140, source);
				obj = tmp140;
			}
			if (obj == null)
			{
				TGetStarRank tmp141 = new TGetStarRank();
				ProtoReader.NoteObject(tmp141, source);
				obj = tmp141;
			}
			uint tmp142 = source.ReadUInt32();
			obj.uid = tmp142;
			if (obj == null)
			{
				TGetStarRank tmp143 = new TGetStarRank();
				ProtoReader.NoteObject(tmp143, source);
				obj = tmp143;
			}
			uint tmp144 = source.ReadUInt32();
			obj.rank = tmp144;
			if (obj == null)
			{
				TGetStarRank tmp145 = new TGetStarRank();
				ProtoReader.NoteObject(tmp145, source);
				obj = tmp145;
			}
			uint tmp146 = source.ReadUInt32();
			obj.score = tmp146;
			if (obj == null)
			{
				TGetStarRank tmp147 = new TGetStarRank();
				ProtoReader.NoteObject(tmp147, source);
				obj = tmp147;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes THeroCard as uuid, tid, level, exp, star, evolveid, pos, state, is_leader, awakeLv,
		/// armsSkill, armslevel, quenchCount, talentLv, talentExp, dwFashionId, equips, gifts, fetters
		/// and umapSkillLevel, in the order ReadTHeroCard reads them.
		/// </summary>
		private static void WriteTHeroCard(THeroCard obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(THeroCard))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(THeroCard), obj.GetType());
			}
			ProtoWriter.WriteUInt64(obj.uuid, dest);
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteByte(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.exp, dest);
			ProtoWriter.WriteUInt32(obj.star, dest);
			ProtoWriter.WriteUInt32(obj.evolveid, dest);
			ProtoWriter.WriteByte(obj.pos, dest);
			ProtoWriter.WriteBoolean(obj.state, dest);
			ProtoWriter.WriteByte(obj.is_leader, dest);
			ProtoWriter.WriteUInt32(obj.awakeLv, dest);
			ProtoWriter.WriteUInt32(obj.armsSkill, dest);
			ProtoWriter.WriteUInt32(obj.armslevel, dest);
			ProtoWriter.WriteUInt32(obj.quenchCount, dest);
			ProtoWriter.WriteUInt32(obj.talentLv, dest);
			ProtoWriter.WriteUInt32(obj.talentExp, dest);
			ProtoWriter.WriteUInt32(obj.dwFashionId, dest);
			List<EquipKV> tmp148 = obj.equips;
			if (tmp148 != null)
			{
				List<EquipKV> tmp149 = tmp148;
				int tmp150 = tmp149.Count;
				ProtoWriter.WriteUInt16((ushort)tmp150, dest);
				foreach (EquipKV tmp151 in tmp149)
				{
					WriteEquipKV(tmp151, dest);
				}
			}
			List<IDCCampRes> tmp152 = obj.gifts;
			if (tmp152 != null)
			{
				List<IDCCampRes> tmp153 = tmp152;
				int tmp154 = tmp153.Count;
				ProtoWriter.WriteUInt16((ushort)tmp154, dest);
				foreach (IDCCampRes tmp155 in tmp153)
				{
					WriteIDCCampRes(tmp155, dest);
				}
			}
			List<IDCCampRes> tmp156 = obj.fetters;
			if (tmp156 != null)
			{
				List<IDCCampRes> tmp157 = tmp156;
				int tmp158 = tmp157.Count;
				ProtoWriter.WriteUInt16((ushort)tmp158, dest);
				foreach (IDCCampRes tmp159 in tmp157)
				{
					WriteIDCCampRes(tmp159, dest);
				}
			}
			List<IdCount> tmp160 = obj.umapSkillLevel;
			if (tmp160 != null)
			{
				List<IdCount> tmp161 = tmp160;
				int tmp162 = tmp161.Count;
				ProtoWriter.WriteUInt16((ushort)tmp162, dest);
				foreach (IdCount tmp163 in tmp161)
				{
					WriteIdCount(tmp163, dest);
				}
			}
		}
		/// <summary>
		/// Reads uuid, tid, level, exp, star, evolveid, pos, state, is_leader, awakeLv, armsSkill,
		/// armslevel, quenchCount, talentLv, talentExp, dwFashionId, equips, gifts, fetters and
		/// umapSkillLevel in the order WriteTHeroCard writes them.
		/// </summary>
		private static THeroCard ReadTHeroCard(THeroCard obj, ProtoReader source)
		{
			if (obj == null)
			{
				THeroCard tmp164 = new THeroCard();
				ProtoReader.NoteObject(tmp164, source);
				obj = tmp164;
			}
			if (obj == null)
			{
				THeroCard tmp165 = new THeroCard();
				ProtoReader.NoteObject(tmp165, source);
				obj = tmp165;
			}
			ulong tmp166 = source.ReadUInt64();
			obj.uuid = tmp166;
			if (obj == null)
			{
				THeroCard tmp167 = new THeroCard();
				ProtoReader.NoteObject(tmp167, source);
				obj = tmp167;
			}
			uint tmp168 = source.ReadUInt32();
			obj.tid = tmp168;
			if (obj == null)
			{
				THeroCard tmp169 = new THeroCard();
				ProtoReader.NoteObject(tmp169, source);
				obj = tmp169;
			}
			byte tmp170 = source.ReadByte();
			obj.level = tmp170;
			if (obj == null)
			{
				THeroCard tmp171 = new THeroCard();
				ProtoReader.NoteObject(tmp171, source);
				obj = tmp171;
			}
			uint tmp172 = source.ReadUInt32();
			obj.exp = tmp172;
			if (obj == null)
			{
				THeroCard tmp173 = new THeroCard();
				ProtoReader.NoteObject(tmp173, source);
				obj = tmp173;
			}
			uint tmp174 = source.ReadUInt32();
			obj.star = tmp174;
			if (obj == null)
			{
				THeroCard tmp175 = new THeroCard();
				ProtoReader.NoteObject(tmp175, source);
				obj = tmp175;
			}
			uint tmp176 = source.ReadUInt32();
			obj.evolveid = tmp176;
			if (obj == null)
			{
				THeroCard tmp177 = new THeroCard();
				ProtoReader.NoteObject(tmp177, source);
				obj = tmp177;
			}
			byte tmp178 = source.ReadByte();
			obj.pos = tmp178;
			if (obj == null)
			{
				THeroCard tmp179 = new THeroCard();
				ProtoReader.NoteObject(tmp179, source);
				obj = tmp179;
			}
			bool tmp180 = source.ReadBoolean();
			obj.state = tmp180;
			if (obj == null)
			{
				THeroCard tmp181 = new THeroCard();
				ProtoReader.NoteObject(tmp181, source);
				obj = tmp181;
			}
			byte tmp182 = source.ReadByte();
			obj.is_leader = tmp182;
			if (obj == null)
			{
				THeroCard tmp183 = new THeroCard();
				ProtoReader.NoteObject(tmp183, source);
				obj = tmp183;
			}
			uint tmp184 = source.ReadUInt32();
			obj.awakeLv = tmp184;
			if (obj == null)
			{
				THeroCard tmp185 = new THeroCard();
				ProtoReader.NoteObject(tmp185, source);
				obj = tmp185;
			}
			uint tmp186 = source.ReadUInt32();
			obj.armsSkill = tmp186;
			if (obj == null)
			{
				THeroCard tmp187 = new THeroCard();
				ProtoReader.NoteObject(tmp187, source);
				obj = tmp187;
			}
			uint tmp188 = source.ReadUInt32();
			obj.armslevel = tmp188;
			if (obj == null)
			{
				THeroCard tmp189 = new THeroCard();
				ProtoReader.NoteObject(tmp189, source);
				obj = tmp189;
			}
			uint tmp190 = source.ReadUInt32();
			obj.quenchCount = tmp190;
			if (obj == null)
			{
				THeroCard tmp191 = new THeroCard();
				ProtoReader.NoteObject(tmp191, source);
				obj = tmp191;
			}
			uint tmp192 = source.ReadUInt32();
			obj.talentLv = tmp192;
			if (obj == null)
			{
				THeroCard tmp193 = new THeroCard();
				ProtoReader.NoteObject(tmp193, source);
				obj = tmp193;
			}
			uint tmp194 = source.ReadUInt32();
			obj.talentExp = tmp194;
			if (obj == null)
			{
				THeroCard tmp195 = new THeroCard();
				ProtoReader.NoteObject(tmp195, source);
				obj = tmp195;
			}
			uint tmp196 = source.ReadUInt32();
			obj.dwFashionId = tmp196;
			if (obj == null)
			{
				THeroCard tmp197 = new THeroCard();
				ProtoReader.NoteObject(tmp197, source);
				obj = tmp197;
			}
			List<EquipKV> tmp198 = obj.equips;
			if (tmp198 == null)
			{
				tmp198 = new List<EquipKV>();
			}
			ushort tmp199 = source.ReadUInt16();
			while (tmp199 != 0)
			{
				tmp198.Add(ReadEquipKV(null, source));
				tmp199 -= (ushort)1;
			}
			if (obj == null)
			{
				THeroCard tmp200 = new THeroCard();
				ProtoReader.NoteObject(tmp200, source);
				obj = tmp200;
			}
			List<IDCCampRes> tmp201 = obj.gifts;
			if (tmp201 == null)
			{
				tmp201 = new List<IDCCampRes>();
			}
			ushort tmp202 = source.ReadUInt16();
			while (tmp202 != 0)
			{
				tmp201.Add(ReadIDCCampRes(null, source));
				tmp202 -= (ushort)1;
			}
			if (obj == null)
			{
				THeroCard tmp203 = new THeroCard();
				ProtoReader.NoteObject(tmp203, source);
				obj = tmp203;
			}
			List<IDCCampRes> tmp204 = obj.fetters;
			if (tmp204 == null)
			{
				tmp204 = new List<IDCCampRes>();
			}
			ushort tmp205 = source.ReadUInt16();
			while (tmp205 != 0)
			{
				tmp204.Add(ReadIDCCampRes(null, source));
				tmp205 -= (ushort)1;
			}
			if (obj == null)
			{
				THeroCard tmp206 = new THeroCard();
				ProtoReader.NoteObject(tmp206, source);
				obj = tmp206;
			}
			List<IdCount> tmp207 = obj.umapSkillLevel;
			if (tmp207 == null)
			{
				tmp207 = new List<IdCount>();
			}
			ushort tmp208 = source.ReadUInt16();
			while (tmp208 != 0)
			{
				tmp207.Add(ReadIdCount(null, source));
				tmp208 -= (ushort)1;
			}
			if (obj == null)
			{
				THeroCard tmp209 = new THeroCard();
				ProtoReader.NoteObject(tmp209, source);
				obj = tmp209;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TopArenaType as byFightType and vecTeams, in the order ReadTopArenaType reads them.
		/// </summary>
		private static void WriteTopArenaType(TopArenaType obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TopArenaType))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TopArenaType), obj.GetType());
			}
			ProtoWriter.WriteByte(obj.byFightType, dest);
			List<TopArenaOneTeam> tmp210 = obj.vecTeams;
			if (tmp210 != null)
			{
				List<TopArenaOneTeam> tmp211 = tmp210;
				int tmp212 = tmp211.Count;
				ProtoWriter.WriteUInt16((ushort)tmp212, dest);
				foreach (TopArenaOneTeam tmp213 in tmp211)
				{
					WriteTopArenaOneTeam(tmp213, dest);
				}
			}
		}
		/// <summary>
		/// Reads byFightType and vecTeams in the order WriteTopArenaType writes them.
		/// </summary>
		private static TopArenaType ReadTopArenaType(TopArenaType obj, ProtoReader source)
		{
			if (obj == null)
			{
				TopArenaType tmp214 = new TopArenaType();
				ProtoReader.NoteObject(tmp214, source);
				obj = tmp214;
			}
			if (obj == null)
			{
				TopArenaType tmp215 = new TopArenaType();
				ProtoReader.NoteObject(tmp215, source);
				obj = tmp215;
			}
			byte tmp216 = source.ReadByte();
			obj.byFightType = tmp216;
			if (obj == null)
			{
				TopArenaType tmp217 = new TopArenaType();
				ProtoReader.NoteObject(tmp217, source);
				obj = tmp217;
			}
			List<TopArenaOneTeam> tmp218 = obj.vecTeams;
			if (tmp218 == null)
			{
				tmp218 = new List<TopArenaOneTeam>();
			}
			ushort tmp219 = source.ReadUInt16();
			while (tmp219 != 0)
			{
				tmp218.Add(ReadTopArenaOneTeam(null, source));
				tmp219 -= (ushort)1;
			}
			if (obj == null)
			{
				TopArenaType tmp220 = new TopArenaType();
				ProtoReader.NoteObject(tmp220, source);
				obj = tmp220;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TPackItem as tid and count, in the order ReadTPackItem reads them.
		/// </summary>
		private static void WriteTPackItem(TPackItem obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TPackItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TPackItem), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
		}
		/// <summary>
		/// Reads tid and count in the order WriteTPackItem writes them.
		/// </summary>
		private static TPackItem ReadTPackItem(TPackItem obj, ProtoReader source)
		{
			if (obj == null)
			{
				TPackItem tmp221 = new TPackItem();
				ProtoReader.NoteObject(tmp221, source);
				obj = tmp221;
			}
			if (obj == null)
			{
				TPackItem tmp222 = new TPackItem();
				ProtoReader.NoteObject(tmp222, source);
				obj = tmp222;
			}
			uint tmp223 = source.ReadUInt32();
			obj.tid = tmp223;
			if (obj == null)
			{
				TPackItem tmp224 = new TPackItem();
				ProtoReader.NoteObject(tmp224, source);
				obj = tmp224;
			}
			uint tmp225 = source.ReadUInt32();
			obj.count = tmp225;
			if (obj == null)
			{
				TPackItem tmp226 = new TPackItem();
				ProtoReader.NoteObject(tmp226, source);
				obj = tmp226;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TPaySumDaySta as days, status and rewardlist, in the order ReadTPaySumDaySta reads
		/// them.
		/// </summary>
		private static void WriteTPaySumDaySta(TPaySumDaySta obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TPaySumDaySta))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TPaySumDaySta), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.days, dest);
			ProtoWriter.WriteUInt32(obj.status, dest);
			List<MemberCount> tmp227 = obj.rewardlist;
			if (tmp227 != null)
			{
				List<MemberCount> tmp228 = tmp227;
				int tmp229 = tmp228.Count;
				ProtoWriter.WriteUInt16((ushort)tmp229, dest);
				foreach (MemberCount tmp230 in tmp228)
				{
					WriteMemberCount(tmp230, dest);
				}
			}
		}
		/// <summary>
		/// Reads days, status and rewardlist in the order WriteTPaySumDaySta writes them.
		/// </summary>
		private static TPaySumDaySta ReadTPaySumDaySta(TPaySumDaySta obj, ProtoReader source)
		{
			if (obj == null)
			{
				TPaySumDaySta tmp231 = new TPaySumDaySta();
				ProtoReader.NoteObject(tmp231, source);
				obj = tmp231;
			}
			if (obj == null)
			{
				TPaySumDaySta tmp232 = new TPaySumDaySta();
				ProtoReader.NoteObject(tmp232, source);
				obj = tmp232;
			}
			uint tmp233 = source.ReadUInt32();
			obj.days = tmp233;
			if (obj == null)
			{
				TPaySumDaySta tmp234 = new TPaySumDaySta();
				ProtoReader.NoteObject(tmp234, source);
				obj = tmp234;
			}
			uint tmp235 = source.ReadUInt32();
			obj.status = tmp235;
			if (obj == null)
			{
				TPaySumDaySta tmp236 = new TPaySumDaySta();
				ProtoReader.NoteObject(tmp236, source);
				obj = tmp236;
			}
			List<MemberCount> tmp237 = obj.rewardlist;
			if (tmp237 == null)
			{
				tmp237 = new List<MemberCount>();
			}
			ushort tmp238 = source.ReadUInt16();
			while (tmp238 != 0)
			{
				tmp237.Add(ReadMemberCount(null, source));
				tmp238 -= (ushort)1;
			}
			if (obj == null)
			{
				TPaySumDaySta tmp239 = new TPaySumDaySta();
				ProtoReader.NoteObject(tmp239, source);
				obj = tmp239;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TPVEBossSpot as spotid and stars, in the order ReadTPVEBossSpot reads them.
		/// </summary>
		private static void WriteTPVEBossSpot(TPVEBossSpot obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TPVEBossSpot))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TPVEBossSpot), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.spotid, dest);
			ProtoWriter.WriteUInt32(obj.stars, dest);
		}
		/// <summary>
		/// Reads spotid and stars in the order WriteTPVEBossSpot writes them.
		/// </summary>
		private static TPVEBossSpot ReadTPVEBossSpot(TPVEBossSpot obj, ProtoReader source)
		{
			if (obj == null)
			{
				TPVEBossSpot tmp240 = new TPVEBossSpot();
				ProtoReader.NoteObject(tmp240, source);
				obj = tmp240;
			}
			if (obj == null)
			{
				TPVEBossSpot tmp241 = new TPVEBossSpot();
				ProtoReader.NoteObject(tmp241, source);
				obj = tmp241;
			}
			uint tmp242 = source.ReadUInt32();
			obj.spotid = tmp242;
			if (obj == null)
			{
				TPVEBossSpot tmp243 = new TPVEBossSpot();
				ProtoReader.NoteObject(tmp243, source);
				obj = tmp243;
			}
			uint tmp244 = source.ReadUInt32();
			obj.stars = tmp244;
			if (obj == null)
			{
				TPVEBossSpot tmp245 = new TPVEBossSpot();
				ProtoReader.NoteObject(tmp245, source);
				obj = tmp245;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TRankItem as rank, uid, score and ud, in the order ReadTRankItem reads them.
		/// </summary>
		private static void WriteTRankItem(TRankItem obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TRankItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TRankItem), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.rank, dest);
			ProtoWriter.WriteUInt32(obj.uid, dest);
			ProtoWriter.WriteUInt32(obj.score, dest);
			ProtoWriter.WriteUInt32(obj.ud, dest);
		}
		/// <summary>
		/// Reads rank, uid, score and ud in the order WriteTRankItem writes them.
		/// </summary>
		private static TRankItem ReadTRankItem(TRankItem obj, ProtoReader source)
		{
			if (obj == null)
			{
				TRankItem tmp246 = new TRankItem();
				ProtoReader.NoteObject(tmp246, source);
				obj = tmp246;
			}
			if (obj == null)
			{
				TRankItem tmp247 = new TRankItem();
				ProtoReader.NoteObject(tmp247, source);
				obj = tmp247;
			}
			uint tmp248 = source.ReadUInt32();
			obj.rank = tmp248;
			if (obj == null)
			{
				TRankItem tmp249 = new TRankItem();
				ProtoReader.NoteObject(tmp249, source);
				obj = tmp249;
			}
			uint tmp250 = source.ReadUInt32();
			obj.uid = tmp250;
			if (obj == null)
			{
				TRankItem tmp251 = new TRankItem();
				ProtoReader.NoteObject(tmp251, source);
				obj = tmp251;
			}
			uint tmp252 = source.ReadUInt32();
			obj.score = tmp252;
			if (obj == null)
			{
				TRankItem tmp253 = new TRankItem();
				ProtoReader.NoteObject(tmp253, source);
				obj = tmp253;
			}
			uint tmp254 = source.ReadUInt32();
			obj.ud = tmp254;
			if (obj == null)
			{
				TRankItem tmp255 = new TRankItem();
				ProtoReader.NoteObject(tmp255, source);
				obj = tmp255;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TRelicsBase as relicsid, grade, state and relicsSubList, in the order ReadTRelicsBase
		/// reads them.
		/// </summary>
		private static void WriteTRelicsBase(TRelicsBase obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TRelicsBase))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TRelicsBase), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.relicsid, dest);
			ProtoWriter.WriteUInt32(obj.grade, dest);
			ProtoWriter.WriteUInt32(obj.state, dest);
			List<TRelicsSub> tmp256 = obj.relicsSubList;
			if (tmp256 != null)
			{
				List<TRelicsSub> tmp257 = tmp256;
				int tmp258 = tmp257.Count;
				ProtoWriter.WriteUInt16((ushort)tmp258, dest);
				foreach (TRelicsSub tmp259 in tmp257)
				{
					WriteTRelicsSub(tmp259, dest);
				}
			}
		}
		/// <summary>
		/// Reads relicsid, grade, state and relicsSubList in the order WriteTRelicsBase writes them.
		/// </summary>
		private static TRelicsBase ReadTRelicsBase(TRelicsBase obj, ProtoReader source)
		{
			if (obj == null)
			{
				TRelicsBase tmp260 = new TRelicsBase();
				ProtoReader.NoteObject(tmp260, source);
				obj = tmp260;
			}
			if (obj == null)
			{
				TRelicsBase tmp261 = new TRelicsBase();
				ProtoReader.NoteObject(tmp261, source);
				obj = tmp261;
			}
			uint tmp262 = source.ReadUInt32();
			obj.relicsid = tmp262;
			if (obj == null)
			{
				TRelicsBase tmp263 = new TRelicsBase();
				ProtoReader.NoteObject(tmp263, source);
				obj = tmp263;
			}
			uint tmp264 = source.ReadUInt32();
			obj.grade = tmp264;
			if (obj == null)
			{
				TRelicsBase tmp265 = new TRelicsBase();
				ProtoReader.NoteObject(tmp265, source);
				obj = tmp265;
			}
			uint tmp266 = source.ReadUInt32();
			obj.state = tmp266;
			if (obj == null)
			{
				TRelicsBase tmp267 = new TRelicsBase();
				ProtoReader.NoteObject(tmp267, source);
				obj = tmp267;
			}
			List<TRelicsSub> tmp268 = obj.relicsSubList;
			if (tmp268 == null)
			{
				tmp268 = new List<TRelicsSub>();
			}
			ushort tmp269 = source.ReadUInt16();
			while (tmp269 != 0)
			{
				tmp268.Add(ReadTRelicsSub(null, source));
				tmp269 -= (ushort)1;
			}
			if (obj == null)
			{
				TRelicsBase tmp270 = new TRelicsBase();
				ProtoReader.NoteObject(tmp270, source);
				obj = tmp270;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TRelicsSub as relicsSlotID, level and curexp, in the order ReadTRelicsSub reads them.
		/// </summary>
		private static void WriteTRelicsSub(TRelicsSub obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TRelicsSub))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TRelicsSub), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.relicsSlotID, dest);
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.curexp, dest);
		}
		/// <summary>
		/// Reads relicsSlotID, level and curexp in the order WriteTRelicsSub writes them.
		/// </summary>
		private static TRelicsSub ReadTRelicsSub(TRelicsSub obj, ProtoReader source)
		{
			if (obj == null)
			{
				TRelicsSub tmp271 = new TRelicsSub();
				ProtoReader.NoteObject(tmp271, source);
				obj = tmp271;
			}
			if (obj == null)
			{
				TRelicsSub tmp272 = new TRelicsSub();
				ProtoReader.NoteObject(tmp272, source);
				obj = tmp272;
			}
			uint tmp273 = source.ReadUInt32();
			obj.relicsSlotID = tmp273;
			if (obj == null)
			{
				TRelicsSub tmp274 = new TRelicsSub();
				ProtoReader.NoteObject(tmp274, source);
				obj = tmp274;
			}
			uint tmp275 = source.ReadUInt32();
			obj.level = tmp275;
			if (obj == null)
			{
				TRelicsSub tmp276 = new TRelicsSub();
				ProtoReader.NoteObject(tmp276, source);
				obj = tmp276;
			}
			uint tmp277 = source.ReadUInt32();
			obj.curexp = tmp277;
			if (obj == null)
			{
				TRelicsSub tmp278 = new TRelicsSub();
				ProtoReader.NoteObject(tmp278, source);
				obj = tmp278;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TSpecialShopping as unItemID and nBuyCount, in the order ReadTSpecialShopping reads
		/// them.
		/// </summary>
		private static void WriteTSpecialShopping(TSpecialShopping obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TSpecialShopping))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TSpecialShopping), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.unItemID, dest);
			ProtoWriter.WriteUInt32(obj.nBuyCount, dest);
		}
		
		/// <summary>
		/// Writes TTrialsAttr as unHeroTid, nLevel, npos, nCurHp, nOriHp, nAnger, nevolvoid, awakeLv
		/// and armsLv, in the order ReadTTrialsAttr reads them.
		/// </summary>
		private static void WriteTTrialsAttr(TTrialsAttr obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TTrialsAttr))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TTrialsAttr), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.unHeroTid, dest);
			ProtoWriter.WriteUInt16(obj.nLevel, dest);
			ProtoWriter.WriteByte(obj.npos, dest);
			ProtoWriter.WriteUInt32(obj.nCurHp, dest);
			ProtoWriter.WriteUInt32(obj.nOriHp, dest);
			ProtoWriter.WriteUInt32(obj.nAnger, dest);
			ProtoWriter.WriteUInt32(obj.nevolvoid, dest);
			ProtoWriter.WriteUInt32(obj.awakeLv, dest);
			ProtoWriter.WriteUInt32(obj.armsLv, dest);
		}
		/// <summary>
		/// Reads unHeroTid, nLevel, npos, nCurHp, nOriHp, nAnger, nevolvoid, awakeLv and armsLv in the
		/// order WriteTTrialsAttr writes them.
		/// </summary>
		private static TTrialsAttr ReadTTrialsAttr(TTrialsAttr obj, ProtoReader source)
		{
			if (obj == null)
			{
				TTrialsAttr tmp279 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp279, source);
				obj = tmp279;
			}
			if (obj == null)
			{
				TTrialsAttr tmp280 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp280, source);
				obj = tmp280;
			}
			uint tmp281 = source.ReadUInt32();
			obj.unHeroTid = tmp281;
			if (obj == null)
			{
				TTrialsAttr tmp282 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp282, source);
				obj = tmp282;
			}
			ushort tmp283 = source.ReadUInt16();
			obj.nLevel = tmp283;
			if (obj == null)
			{
				TTrialsAttr tmp284 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp284, source);
				obj = tmp284;
			}
			byte tmp285 = source.ReadByte();
			obj.npos = tmp285;
			if (obj == null)
			{
				TTrialsAttr tmp286 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp286, source);
				obj = tmp286;
			}
			uint tmp287 = source.ReadUInt32();
			obj.nCurHp = tmp287;
			if (obj == null)
			{
				TTrialsAttr tmp288 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp288, source);
				obj = tmp288;
			}
			uint tmp289 = source.ReadUInt32();
			obj.nOriHp = tmp289;
			if (obj == null)
			{
				TTrialsAttr tmp290 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp290, source);
				obj = tmp290;
			}
			uint tmp291 = source.ReadUInt32();
			obj.nAnger = tmp291;
			if (obj == null)
			{
				TTrialsAttr tmp292 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp292, source);
				obj = tmp292;
			}
			uint tmp293 = source.ReadUInt32();
			obj.nevolvoid = tmp293;
			if (obj == null)
			{
				TTrialsAttr tmp294 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp294, source);
				obj = tmp294;
			}
			uint tmp295 = source.ReadUInt32();
			obj.awakeLv = tmp295;
			if (obj == null)
			{
				TTrialsAttr tmp296 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp296, source);
				obj = tmp296;
			}
			uint tmp297 = source.ReadUInt32();
			obj.armsLv = tmp297;
			if (obj == null)
			{
				TTrialsAttr tmp298 = new TTrialsAttr();
				ProtoReader.NoteObject(tmp298, source);
				obj = tmp298;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TTrialsCampHistory as unHeroID, unCurHP and unAnger, in the order
		/// ReadTTrialsCampHistory reads them.
		/// </summary>
		private static void WriteTTrialsCampHistory(TTrialsCampHistory obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(TTrialsCampHistory))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TTrialsCampHistory), obj.GetType());
			}
			ProtoWriter.WriteUInt64(obj.unHeroID, dest);
			ProtoWriter.WriteUInt32(obj.unCurHP, dest);
			ProtoWriter.WriteUInt32(obj.unAnger, dest);
		}
		/// <summary>
		/// Reads unHeroID, unCurHP and unAnger in the order WriteTTrialsCampHistory writes them.
		/// </summary>
		private static TTrialsCampHistory ReadTTrialsCampHistory(TTrialsCampHistory obj, ProtoReader source)
		{
			if (obj == null)
			{
				TTrialsCampHistory tmp299 = new TTrialsCampHistory();
				ProtoReader.NoteObject(tmp299, source);
				obj = tmp299;
			}
			if (obj == null)
			{
				TTrialsCampHistory tmp300 = new TTrialsCampHistory();
				ProtoReader.NoteObject(tmp300, source);
				obj = tmp300;
			}
			ulong tmp301 = source.ReadUInt64();
			obj.unHeroID = tmp301;
			if (obj == null)
			{
				TTrialsCampHistory tmp302 = new TTrialsCampHistory();
				ProtoReader.NoteObject(tmp302, source);
				obj = tmp302;
			}
			uint tmp303 = source.ReadUInt32();
			obj.unCurHP = tmp303;
			if (obj == null)
			{
				TTrialsCampHistory tmp304 = new TTrialsCampHistory();
				ProtoReader.NoteObject(tmp304, source);
				obj = tmp304;
			}
			uint tmp305 = source.ReadUInt32();
			obj.unAnger = tmp305;
			if (obj == null)
			{
				TTrialsCampHistory tmp306 = new TTrialsCampHistory();
				ProtoReader.NoteObject(tmp306, source);
				obj = tmp306;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes UserBattleInfo as roleId and heros, in the order ReadUserBattleInfo reads them.
		/// </summary>
		private static void WriteUserBattleInfo(UserBattleInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(UserBattleInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(UserBattleInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.roleId, dest);
			List<HeroShowInfo> tmp307 = obj.heros;
			if (tmp307 != null)
			{
				List<HeroShowInfo> tmp308 = tmp307;
				int tmp309 = tmp308.Count;
				ProtoWriter.WriteUInt16((ushort)tmp309, dest);
				foreach (HeroShowInfo tmp310 in tmp308)
				{
					WriteHeroShowInfo(tmp310, dest);
				}
			}
		}
		/// <summary>
		/// Reads roleId and heros in the order WriteUserBattleInfo writes them.
		/// </summary>
		private static UserBattleInfo ReadUserBattleInfo(UserBattleInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				UserBattleInfo tmp311 = new UserBattleInfo();
				ProtoReader.NoteObject(tmp311, source);
				obj = tmp311;
			}
			if (obj == null)
			{
				UserBattleInfo tmp312 = new UserBattleInfo();
				ProtoReader.NoteObject(tmp312, source);
				obj = tmp312;
			}
			uint tmp313 = source.ReadUInt32();
			obj.roleId = tmp313;
			if (obj == null)
			{
				UserBattleInfo tmp314 = new UserBattleInfo();
				ProtoReader.NoteObject(tmp314, source);
				obj = tmp314;
			}
			List<HeroShowInfo> tmp315 = obj.heros;
			if (tmp315 == null)
			{
				tmp315 = new List<HeroShowInfo>();
			}
			ushort tmp316 = source.ReadUInt16();
			while (tmp316 != 0)
			{
				tmp315.Add(ReadHeroShowInfo(null, source));
				tmp316 -= (ushort)1;
			}
			if (obj == null)
			{
				UserBattleInfo tmp317 = new UserBattleInfo();
				ProtoReader.NoteObject(tmp317, source);
				obj = tmp317;
			}
			return obj;
		}
	}
}
