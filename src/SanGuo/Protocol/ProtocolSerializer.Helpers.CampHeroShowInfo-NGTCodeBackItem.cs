/*
 * Per-type readers and writers for the ProtocolSerializer TypeModel, from CampHeroShowInfo through
 * NGTCodeBackItem. Each Write method first rejects any object whose runtime type is not exactly
 * the declared class, then emits its fields with ProtoWriter in a fixed order, and the matching
 * Read method takes the same fields in the same order from a ProtoReader, so that order is the
 * wire contract. Lists go out as a ushort count followed by the items, nested types recurse into
 * the sibling methods, and null strings, lists or sub-objects are skipped on write. Readers fill a
 * passed-in object, or create one and hand it to ProtoReader.NoteObject before reading.
 */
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
			// GetType() is compared for equality, so an instance of a class derived from
			// CampHeroShowInfo is rejected instead of being written with the base layout; obj must
			// be non-null, because GetType() on null throws.
			if (obj.GetType() != typeof(CampHeroShowInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CampHeroShowInfo), obj.GetType());
			}
			// Seven uint fields in a fixed order; ReadCampHeroShowInfo reads them back in that
			// order, so adding or moving a field means changing both methods together.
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
			// When the caller passes null, as ReadNGTCampGrainCar does for each heros element, a
			// fresh object is built and given to NoteObject before any field is read.
			if (obj == null)
			{
				CampHeroShowInfo created = new CampHeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// obj was already set by the block above, so this check and the later repeated ones
			// find it non-null and skip their bodies.
			if (obj == null)
			{
				CampHeroShowInfo created = new CampHeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Each value is read into a local and then stored, so if a later read throws, the
			// fields read so far stay set on the object.
			uint iconId = source.ReadUInt32();
			obj.iconId = iconId;
			if (obj == null)
			{
				CampHeroShowInfo created = new CampHeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint level = source.ReadUInt32();
			obj.level = level;
			if (obj == null)
			{
				CampHeroShowInfo created = new CampHeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint star = source.ReadUInt32();
			obj.star = star;
			if (obj == null)
			{
				CampHeroShowInfo created = new CampHeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint evolveid = source.ReadUInt32();
			obj.evolveid = evolveid;
			if (obj == null)
			{
				CampHeroShowInfo created = new CampHeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint awakeLv = source.ReadUInt32();
			obj.awakeLv = awakeLv;
			if (obj == null)
			{
				CampHeroShowInfo created = new CampHeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint armsLv = source.ReadUInt32();
			obj.armsLv = armsLv;
			if (obj == null)
			{
				CampHeroShowInfo created = new CampHeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwFashionId = source.ReadUInt32();
			obj.dwFashionId = dwFashionId;
			if (obj == null)
			{
				CampHeroShowInfo created = new CampHeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// When the caller supplied an object, that same instance is returned, filled in place.
			return obj;
		}
		
		/// <summary>
		/// Writes CampNewBattleGhostData as teamid, in the order ReadCampNewBattleGhostData reads them.
		/// </summary>
		private static void WriteCampNewBattleGhostData(CampNewBattleGhostData obj, ProtoWriter dest)
		{
			// Past the type check, the only thing written is the single uint teamid.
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
			// As in every writer here, a subclass instance is refused before anything is written.
			if (obj.GetType() != typeof(EquipKV))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(EquipKV), obj.GetType());
			}
			// pos goes first, then the Equipment body inline, with no count or marker in front of
			// it.
			ProtoWriter.WriteUInt32(obj.pos, dest);
			Equipment equipment = obj.equipment;
			// When equipment is null nothing is written for it, and the output holds only pos.
			if (equipment != null)
			{
				WriteEquipment(equipment, dest);
			}
		}
		/// <summary>
		/// Reads pos and equipment in the order WriteEquipKV writes them.
		/// </summary>
		private static EquipKV ReadEquipKV(EquipKV obj, ProtoReader source)
		{
			// A null obj becomes a new EquipKV, noted with the reader before pos is read.
			if (obj == null)
			{
				EquipKV created = new EquipKV();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				EquipKV created = new EquipKV();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// pos is read first, mirroring WriteEquipKV.
			uint pos = source.ReadUInt32();
			obj.pos = pos;
			if (obj == null)
			{
				EquipKV created = new EquipKV();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The current obj.equipment is passed in, so a reused EquipKV has its Equipment filled
			// in place; if it is null, ReadEquipment creates one.
			Equipment equipment = ReadEquipment(obj.equipment, source);
			// ReadEquipment returns either the object it was given or one it created, never null,
			// so this assignment always runs.
			if (equipment != null)
			{
				obj.equipment = equipment;
			}
			if (obj == null)
			{
				EquipKV created = new EquipKV();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The returned EquipKV is the caller's instance when one was given, now holding the
			// read pos and equipment.
			return obj;
		}
		
		/// <summary>
		/// Writes Equipment as tid, level, quenches and stones, in the order ReadEquipment reads them.
		/// </summary>
		private static void WriteEquipment(Equipment obj, ProtoWriter dest)
		{
			// Exact-type check before any field is emitted.
			if (obj.GetType() != typeof(Equipment))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Equipment), obj.GetType());
			}
			// tid and level come first, then two lists, each a ushort count followed by its items.
			// For example, tid 5, level 3, two quenches and one stone go out as 5, 3, 2, quench,
			// quench, 1, stone.
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.level, dest);
			List<Quenches> quenches = obj.quenches;
			if (quenches != null)
			{
				int count = quenches.Count;
				// The count is cast to ushort, so the count field can express 0 to 65535 entries.
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (Quenches item in quenches)
				{
					// Each entry goes through WriteQuenches in list order, and ReadEquipment reads
					// it back with ReadQuenches.
					WriteQuenches(item, dest);
				}
			}
			List<uint> stones = obj.stones;
			if (stones != null)
			{
				int count = stones.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (uint item in stones)
				{
					// Stones are bare uints, so there is no per-item type check.
					ProtoWriter.WriteUInt32(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads tid, level, quenches and stones in the order WriteEquipment writes them.
		/// </summary>
		private static Equipment ReadEquipment(Equipment obj, ProtoReader source)
		{
			// A null obj is replaced by a new Equipment that is registered through NoteObject.
			if (obj == null)
			{
				Equipment created = new Equipment();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				Equipment created = new Equipment();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				Equipment created = new Equipment();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint level = source.ReadUInt32();
			obj.level = level;
			if (obj == null)
			{
				Equipment created = new Equipment();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// When obj.quenches is non-null, the new entries are appended after any already in the
			// list instead of replacing them.
			List<Quenches> quenches = obj.quenches;
			if (quenches == null)
			{
				quenches = new List<Quenches>();
			}
			// The loop counts the ushort down to zero, so a count of 0 reads no items and a count
			// of 3 reads exactly three.
			ushort quenchesCount = source.ReadUInt16();
			while (quenchesCount != 0)
			{
				// null is passed for each element, so every list entry is a distinct, newly read
				// object.
				quenches.Add(ReadQuenches(null, source));
				quenchesCount -= (ushort)1;
			}
			if (obj == null)
			{
				Equipment created = new Equipment();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Stones follow directly after the last quench with no separator, so the quench count
			// decides where the stones begin.
			List<uint> stones = obj.stones;
			if (stones == null)
			{
				stones = new List<uint>();
			}
			// Same countdown as for quenches: a stones count of 0 reads nothing further.
			ushort stonesCount = source.ReadUInt16();
			while (stonesCount != 0)
			{
				stones.Add(source.ReadUInt32());
				stonesCount -= (ushort)1;
			}
			if (obj == null)
			{
				Equipment created = new Equipment();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// obj is the caller's instance or the one made at the top, and its lists may now hold
			// more entries than before.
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
			// partID is written before tid; both are uint, so swapping these two lines would swap
			// the values on the other side without any error.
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
				EquipPartResInfo created = new EquipPartResInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				EquipPartResInfo created = new EquipPartResInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// partID is read first, matching WriteEquipPartResInfo.
			uint partID = source.ReadUInt32();
			obj.partID = partID;
			if (obj == null)
			{
				EquipPartResInfo created = new EquipPartResInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				EquipPartResInfo created = new EquipPartResInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The EquipPartResInfo is returned with both fields overwritten.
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
			// attackerId, then the attacker name string, then the defender pair, and finally win.
			ProtoWriter.WriteUInt32(obj.attackerId, dest);
			string attackerName = obj.attackerName;
			// A null attackerName writes nothing in its slot, while an empty string is still
			// written.
			if (attackerName != null)
			{
				ProtoWriter.WriteString(attackerName, dest);
			}
			ProtoWriter.WriteUInt32(obj.defenderId, dest);
			string defenderName = obj.defenderName;
			if (defenderName != null)
			{
				ProtoWriter.WriteString(defenderName, dest);
			}
			// win is sent as a single byte, not as a bool.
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
				FightRecord created = new FightRecord();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				FightRecord created = new FightRecord();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The first of the two id/name pairs: attackerId comes before attackerName.
			uint attackerId = source.ReadUInt32();
			obj.attackerId = attackerId;
			if (obj == null)
			{
				FightRecord created = new FightRecord();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The string replaces obj.attackerName only when ReadString returns non-null;
			// otherwise the field keeps its earlier value.
			string attackerName = source.ReadString();
			if (attackerName != null)
			{
				obj.attackerName = attackerName;
			}
			if (obj == null)
			{
				FightRecord created = new FightRecord();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint defenderId = source.ReadUInt32();
			obj.defenderId = defenderId;
			if (obj == null)
			{
				FightRecord created = new FightRecord();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			string defenderName = source.ReadString();
			if (defenderName != null)
			{
				obj.defenderName = defenderName;
			}
			if (obj == null)
			{
				FightRecord created = new FightRecord();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// win is read as a byte to match WriteByte, so any value from 0 to 255 is kept as it
			// is.
			byte win = source.ReadByte();
			obj.win = win;
			if (obj == null)
			{
				FightRecord created = new FightRecord();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// uid and formid come first, then the info list of HeroShowInfo, each entry written
			// with its narrower level and star fields.
			ProtoWriter.WriteUInt32(obj.uid, dest);
			ProtoWriter.WriteUInt32(obj.formid, dest);
			List<HeroShowInfo> info = obj.info;
			if (info != null)
			{
				int count = info.Count;
				// A ushort count goes ahead of the HeroShowInfo entries.
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (HeroShowInfo item in info)
				{
					WriteHeroShowInfo(item, dest);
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
				FormInfo created = new FormInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				FormInfo created = new FormInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint uid = source.ReadUInt32();
			obj.uid = uid;
			if (obj == null)
			{
				FormInfo created = new FormInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint formid = source.ReadUInt32();
			obj.formid = formid;
			if (obj == null)
			{
				FormInfo created = new FormInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Entries read below are added after any already in obj.info.
			List<HeroShowInfo> info = obj.info;
			if (info == null)
			{
				info = new List<HeroShowInfo>();
			}
			// For example, a count of 2 reads two HeroShowInfo bodies back to back, each holding
			// tid, level, star, evolveid, awakeLv, armsLv and dwFashionId.
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				// Each element comes from ReadHeroShowInfo with null, so it is a newly created
				// object.
				info.Add(ReadHeroShowInfo(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				FormInfo created = new FormInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// Three uints, atk, def and winCount, with nothing nested.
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
				GroupInfoFight created = new GroupInfoFight();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				GroupInfoFight created = new GroupInfoFight();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Read in the same order: atk, then def, then winCount.
			uint atk = source.ReadUInt32();
			obj.atk = atk;
			if (obj == null)
			{
				GroupInfoFight created = new GroupInfoFight();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint def = source.ReadUInt32();
			obj.def = def;
			if (obj == null)
			{
				GroupInfoFight created = new GroupInfoFight();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint winCount = source.ReadUInt32();
			obj.winCount = winCount;
			if (obj == null)
			{
				GroupInfoFight created = new GroupInfoFight();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// Nine uints and then win as a byte, ten fields in all; the attacker triple (uid,
			// form, power) comes before the defender triple.
			ProtoWriter.WriteUInt32(obj.id, dest);
			ProtoWriter.WriteUInt32(obj.groupid, dest);
			ProtoWriter.WriteUInt32(obj.groupsize, dest);
			ProtoWriter.WriteUInt32(obj.atkuid, dest);
			ProtoWriter.WriteUInt32(obj.atkform, dest);
			ProtoWriter.WriteUInt32(obj.atkpower, dest);
			ProtoWriter.WriteUInt32(obj.defuid, dest);
			ProtoWriter.WriteUInt32(obj.defform, dest);
			ProtoWriter.WriteUInt32(obj.defpower, dest);
			// win is the only byte-sized field and it is written last.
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
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The reads follow WriteGroupLog exactly: id, groupid, groupsize, then the attacker
			// and defender triples.
			uint id = source.ReadUInt32();
			obj.id = id;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint groupid = source.ReadUInt32();
			obj.groupid = groupid;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint groupsize = source.ReadUInt32();
			obj.groupsize = groupsize;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint atkuid = source.ReadUInt32();
			obj.atkuid = atkuid;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint atkform = source.ReadUInt32();
			obj.atkform = atkform;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint atkpower = source.ReadUInt32();
			obj.atkpower = atkpower;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint defuid = source.ReadUInt32();
			obj.defuid = defuid;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint defform = source.ReadUInt32();
			obj.defform = defform;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint defpower = source.ReadUInt32();
			obj.defpower = defpower;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// win is read last, as a byte.
			byte win = source.ReadByte();
			obj.win = win;
			if (obj == null)
			{
				GroupLog created = new GroupLog();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// All nine fields are uint and go out through WriteUInt32, with pos last.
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
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// hid is read first, and pos last, as WriteHeroHP writes them.
			uint hid = source.ReadUInt32();
			obj.hid = hid;
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint hp = source.ReadUInt32();
			obj.hp = hp;
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint maxhp = source.ReadUInt32();
			obj.maxhp = maxhp;
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint anger = source.ReadUInt32();
			obj.anger = anger;
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint level = source.ReadUInt32();
			obj.level = level;
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint evolveid = source.ReadUInt32();
			obj.evolveid = evolveid;
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint awakeLv = source.ReadUInt32();
			obj.awakeLv = awakeLv;
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint armsLv = source.ReadUInt32();
			obj.armsLv = armsLv;
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint pos = source.ReadUInt32();
			obj.pos = pos;
			if (obj == null)
			{
				HeroHP created = new HeroHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// Unlike CampHeroShowInfo, level is a ushort and star a byte here, so the two types do
			// not share a wire layout even though their fields are named alike.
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
				HeroShowInfo created = new HeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				HeroShowInfo created = new HeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				HeroShowInfo created = new HeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// level is read as a ushort; reading it as a uint would shift every field after it.
			ushort level = source.ReadUInt16();
			obj.level = level;
			if (obj == null)
			{
				HeroShowInfo created = new HeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// star is read as a single byte, matching WriteByte in the writer.
			byte star = source.ReadByte();
			obj.star = star;
			if (obj == null)
			{
				HeroShowInfo created = new HeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint evolveid = source.ReadUInt32();
			obj.evolveid = evolveid;
			if (obj == null)
			{
				HeroShowInfo created = new HeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint awakeLv = source.ReadUInt32();
			obj.awakeLv = awakeLv;
			if (obj == null)
			{
				HeroShowInfo created = new HeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint armsLv = source.ReadUInt32();
			obj.armsLv = armsLv;
			if (obj == null)
			{
				HeroShowInfo created = new HeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwFashionId = source.ReadUInt32();
			obj.dwFashionId = dwFashionId;
			if (obj == null)
			{
				HeroShowInfo created = new HeroShowInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// id before count; IdCount uses the same two-uint layout.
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
				IDCCampRes created = new IDCCampRes();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				IDCCampRes created = new IDCCampRes();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// id is read first, then count.
			uint id = source.ReadUInt32();
			obj.id = id;
			if (obj == null)
			{
				IDCCampRes created = new IDCCampRes();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint count = source.ReadUInt32();
			obj.count = count;
			if (obj == null)
			{
				IDCCampRes created = new IDCCampRes();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// The same two uints as IDCCampRes: id, then count.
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
				IdCount created = new IdCount();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				IdCount created = new IdCount();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The reader mirrors WriteIdCount: id, then count.
			uint id = source.ReadUInt32();
			obj.id = id;
			if (obj == null)
			{
				IdCount created = new IdCount();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint count = source.ReadUInt32();
			obj.count = count;
			if (obj == null)
			{
				IdCount created = new IdCount();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// hid, then Killtime, both uint.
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
			// mid and fightid come first, then the name string, then six uints.
			ProtoWriter.WriteUInt32(obj.mid, dest);
			ProtoWriter.WriteUInt32(obj.fightid, dest);
			// A null name writes nothing in this slot, while an empty string is still written.
			string name = obj.name;
			if (name != null)
			{
				ProtoWriter.WriteString(name, dest);
			}
			// Six uints follow the name, with lockuid and lockTime last.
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
			// A null obj becomes a new MonsterHP before any value is read.
			if (obj == null)
			{
				MonsterHP created = new MonsterHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				MonsterHP created = new MonsterHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Three uints, read in the order monsterID, hp, maxHp.
			uint monsterID = source.ReadUInt32();
			obj.monsterID = monsterID;
			if (obj == null)
			{
				MonsterHP created = new MonsterHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint hp = source.ReadUInt32();
			obj.hp = hp;
			if (obj == null)
			{
				MonsterHP created = new MonsterHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint maxHp = source.ReadUInt32();
			obj.maxHp = maxHp;
			if (obj == null)
			{
				MonsterHP created = new MonsterHP();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// Four uints: monsterID, uid, pic and lockTime.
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
				MonsterLock created = new MonsterLock();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				MonsterLock created = new MonsterLock();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The read order matches WriteMonsterLock, starting with monsterID.
			uint monsterID = source.ReadUInt32();
			obj.monsterID = monsterID;
			if (obj == null)
			{
				MonsterLock created = new MonsterLock();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint uid = source.ReadUInt32();
			obj.uid = uid;
			if (obj == null)
			{
				MonsterLock created = new MonsterLock();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint pic = source.ReadUInt32();
			obj.pic = pic;
			if (obj == null)
			{
				MonsterLock created = new MonsterLock();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint lockTime = source.ReadUInt32();
			obj.lockTime = lockTime;
			if (obj == null)
			{
				MonsterLock created = new MonsterLock();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// dwGiftId, then dwGiftLv, both uint.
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
				MSGGift created = new MSGGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				MSGGift created = new MSGGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The id is read before the level, as in WriteMSGGift.
			uint dwGiftId = source.ReadUInt32();
			obj.dwGiftId = dwGiftId;
			if (obj == null)
			{
				MSGGift created = new MSGGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwGiftLv = source.ReadUInt32();
			obj.dwGiftLv = dwGiftLv;
			if (obj == null)
			{
				MSGGift created = new MSGGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// The order follows the field declarations in NewCampResData, and a field added to
			// that class is carried only once it is also added here and in ReadNewCampResData.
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
				NewCampResData created = new NewCampResData();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NewCampResData created = new NewCampResData();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Five uints are read in declaration order, from id to speedtime.
			uint id = source.ReadUInt32();
			obj.id = id;
			if (obj == null)
			{
				NewCampResData created = new NewCampResData();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint leve = source.ReadUInt32();
			obj.leve = leve;
			if (obj == null)
			{
				NewCampResData created = new NewCampResData();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint harvesttime = source.ReadUInt32();
			obj.harvesttime = harvesttime;
			if (obj == null)
			{
				NewCampResData created = new NewCampResData();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint leveluptime = source.ReadUInt32();
			obj.leveluptime = leveluptime;
			if (obj == null)
			{
				NewCampResData created = new NewCampResData();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint speedtime = source.ReadUInt32();
			obj.speedtime = speedtime;
			if (obj == null)
			{
				NewCampResData created = new NewCampResData();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// Three uints, tid, level and exp, come before the leader flag.
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.exp, dest);
			// leader is written as a single byte.
			ProtoWriter.WriteByte(obj.leader, dest);
		}
		/// <summary>
		/// Reads tid, level, exp and leader in the order WriteNGBattleHero writes them.
		/// </summary>
		private static NGBattleHero ReadNGBattleHero(NGBattleHero obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGBattleHero created = new NGBattleHero();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGBattleHero created = new NGBattleHero();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				NGBattleHero created = new NGBattleHero();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint level = source.ReadUInt32();
			obj.level = level;
			if (obj == null)
			{
				NGBattleHero created = new NGBattleHero();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint exp = source.ReadUInt32();
			obj.exp = exp;
			if (obj == null)
			{
				NGBattleHero created = new NGBattleHero();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// leader is read as a byte, the last field.
			byte leader = source.ReadByte();
			obj.leader = leader;
			if (obj == null)
			{
				NGBattleHero created = new NGBattleHero();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// campId is a ushort, from 0 to 65535, while roleCount and score are uint.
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
				NGCampInfo created = new NGCampInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGCampInfo created = new NGCampInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// campId is read with ReadUInt16 to match the writer's width.
			ushort campId = source.ReadUInt16();
			obj.campId = campId;
			if (obj == null)
			{
				NGCampInfo created = new NGCampInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint roleCount = source.ReadUInt32();
			obj.roleCount = roleCount;
			if (obj == null)
			{
				NGCampInfo created = new NGCampInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint score = source.ReadUInt32();
			obj.score = score;
			if (obj == null)
			{
				NGCampInfo created = new NGCampInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// Two uints, then two NGTPVEDrop lists, drops before coinDrops, each with its own
			// ushort count. For example, one drop and no coin drops gives role_exp, hero_exp, 1,
			// tid, count, 0.
			ProtoWriter.WriteUInt32(obj.role_exp, dest);
			ProtoWriter.WriteUInt32(obj.hero_exp, dest);
			List<NGTPVEDrop> drops = obj.drops;
			if (drops != null)
			{
				int count = drops.Count;
				// The count is cast to ushort ahead of the drop entries.
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (NGTPVEDrop item in drops)
				{
					WriteNGTPVEDrop(item, dest);
				}
			}
			List<NGTPVEDrop> coinDrops = obj.coinDrops;
			if (coinDrops != null)
			{
				int count = coinDrops.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (NGTPVEDrop item in coinDrops)
				{
					WriteNGTPVEDrop(item, dest);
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
				NGPVEDropItem created = new NGPVEDropItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGPVEDropItem created = new NGPVEDropItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint role_exp = source.ReadUInt32();
			obj.role_exp = role_exp;
			if (obj == null)
			{
				NGPVEDropItem created = new NGPVEDropItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint hero_exp = source.ReadUInt32();
			obj.hero_exp = hero_exp;
			if (obj == null)
			{
				NGPVEDropItem created = new NGPVEDropItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// New drops are appended after any already in obj.drops.
			List<NGTPVEDrop> drops = obj.drops;
			if (drops == null)
			{
				drops = new List<NGTPVEDrop>();
			}
			// A count of 0 reads no drops and moves straight on to the coinDrops count.
			ushort dropsCount = source.ReadUInt16();
			while (dropsCount != 0)
			{
				drops.Add(ReadNGTPVEDrop(null, source));
				dropsCount -= (ushort)1;
			}
			if (obj == null)
			{
				NGPVEDropItem created = new NGPVEDropItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<NGTPVEDrop> coinDrops = obj.coinDrops;
			if (coinDrops == null)
			{
				coinDrops = new List<NGTPVEDrop>();
			}
			// coinDrops starts right after the last drop entry and is read the same way.
			ushort coinDropsCount = source.ReadUInt16();
			while (coinDropsCount != 0)
			{
				coinDrops.Add(ReadNGTPVEDrop(null, source));
				coinDropsCount -= (ushort)1;
			}
			if (obj == null)
			{
				NGPVEDropItem created = new NGPVEDropItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// Six ulong ids, wider than the uint fields elsewhere, written with WriteUInt64.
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
				NGReqSaveCamp created = new NGReqSaveCamp();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGReqSaveCamp created = new NGReqSaveCamp();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Each id is read as a 64-bit value, in order from id1 to id6.
			ulong id1 = source.ReadUInt64();
			obj.id1 = id1;
			if (obj == null)
			{
				NGReqSaveCamp created = new NGReqSaveCamp();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			ulong id2 = source.ReadUInt64();
			obj.id2 = id2;
			if (obj == null)
			{
				NGReqSaveCamp created = new NGReqSaveCamp();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			ulong id3 = source.ReadUInt64();
			obj.id3 = id3;
			if (obj == null)
			{
				NGReqSaveCamp created = new NGReqSaveCamp();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			ulong id4 = source.ReadUInt64();
			obj.id4 = id4;
			if (obj == null)
			{
				NGReqSaveCamp created = new NGReqSaveCamp();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			ulong id5 = source.ReadUInt64();
			obj.id5 = id5;
			if (obj == null)
			{
				NGReqSaveCamp created = new NGReqSaveCamp();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			ulong id6 = source.ReadUInt64();
			obj.id6 = id6;
			if (obj == null)
			{
				NGReqSaveCamp created = new NGReqSaveCamp();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// roleId is the only field.
			ProtoWriter.WriteUInt32(obj.roleId, dest);
		}
		/// <summary>
		/// Reads roleId in the order WriteNGTArenaRankUid writes them.
		/// </summary>
		private static NGTArenaRankUid ReadNGTArenaRankUid(NGTArenaRankUid obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGTArenaRankUid created = new NGTArenaRankUid();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTArenaRankUid created = new NGTArenaRankUid();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The single uint roleId is read and stored.
			uint roleId = source.ReadUInt32();
			obj.roleId = roleId;
			if (obj == null)
			{
				NGTArenaRankUid created = new NGTArenaRankUid();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// win is a bool here, written with WriteBoolean, unlike the byte win in FightRecord
			// and GroupLog.
			ProtoWriter.WriteBoolean(obj.win, dest);
			// attacker, then defender, each a full RoleFormInfo body; a null one writes nothing in
			// its place.
			RoleFormInfo attacker = obj.attacker;
			if (attacker != null)
			{
				WriteRoleFormInfo(attacker, dest);
			}
			RoleFormInfo defender = obj.defender;
			if (defender != null)
			{
				WriteRoleFormInfo(defender, dest);
			}
			// reportID and timeStamp close the record as ulongs.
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
				NGTArenaResult created = new NGTArenaResult();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTArenaResult created = new NGTArenaResult();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// win is read as a Boolean to match WriteBoolean.
			bool win = source.ReadBoolean();
			obj.win = win;
			if (obj == null)
			{
				NGTArenaResult created = new NGTArenaResult();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// ReadRoleFormInfo receives the existing attacker so it can be filled in place.
			RoleFormInfo attacker = ReadRoleFormInfo(obj.attacker, source);
			// The field is replaced only by a non-null result.
			if (attacker != null)
			{
				obj.attacker = attacker;
			}
			if (obj == null)
			{
				NGTArenaResult created = new NGTArenaResult();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			RoleFormInfo defender = ReadRoleFormInfo(obj.defender, source);
			if (defender != null)
			{
				obj.defender = defender;
			}
			if (obj == null)
			{
				NGTArenaResult created = new NGTArenaResult();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The two ulong fields come last, reportID first.
			ulong reportID = source.ReadUInt64();
			obj.reportID = reportID;
			if (obj == null)
			{
				NGTArenaResult created = new NGTArenaResult();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			ulong timeStamp = source.ReadUInt64();
			obj.timeStamp = timeStamp;
			if (obj == null)
			{
				NGTArenaResult created = new NGTArenaResult();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// The field widths are mixed: campId, carId and robbedCount are ushort, the other
			// numbers uint, and roleName a string after roleId.
			ProtoWriter.WriteUInt32(obj.roleId, dest);
			string roleName = obj.roleName;
			if (roleName != null)
			{
				ProtoWriter.WriteString(roleName, dest);
			}
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.battlePower, dest);
			// campId and carId are ushorts, written back to back.
			ProtoWriter.WriteUInt16(obj.campId, dest);
			ProtoWriter.WriteUInt16(obj.carId, dest);
			ProtoWriter.WriteUInt32(obj.timeOut, dest);
			ProtoWriter.WriteUInt16(obj.robbedCount, dest);
			// heros uses CampHeroShowInfo, whose level and star are uint, not the narrower
			// HeroShowInfo layout.
			List<CampHeroShowInfo> heros = obj.heros;
			if (heros != null)
			{
				int count = heros.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (CampHeroShowInfo item in heros)
				{
					WriteCampHeroShowInfo(item, dest);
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
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint roleId = source.ReadUInt32();
			obj.roleId = roleId;
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// A null string from the reader leaves obj.roleName as it was.
			string roleName = source.ReadString();
			if (roleName != null)
			{
				obj.roleName = roleName;
			}
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint level = source.ReadUInt32();
			obj.level = level;
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint battlePower = source.ReadUInt32();
			obj.battlePower = battlePower;
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// campId, carId and, after timeOut, robbedCount are read as ushort to match the
			// writer.
			ushort campId = source.ReadUInt16();
			obj.campId = campId;
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			ushort carId = source.ReadUInt16();
			obj.carId = carId;
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint timeOut = source.ReadUInt32();
			obj.timeOut = timeOut;
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// robbedCount is the last scalar before the hero list.
			ushort robbedCount = source.ReadUInt16();
			obj.robbedCount = robbedCount;
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<CampHeroShowInfo> heros = obj.heros;
			if (heros == null)
			{
				heros = new List<CampHeroShowInfo>();
			}
			// The ushort count sets how many CampHeroShowInfo bodies follow; 0 reads none.
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				// Each hero is read into a new object, because null is passed.
				heros.Add(ReadCampHeroShowInfo(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGTCampGrainCar created = new NGTCampGrainCar();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// NGTCampMineZoneState carries no fields, so only its type is checked.
		/// </summary>
		private static void WriteNGTCampMineZoneState(NGTCampMineZoneState obj, ProtoWriter dest)
		{
			// There are no fields, so the type check is the only work done.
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
			// Nothing is read from source, so the reader's position is unchanged.
			if (obj == null)
			{
				NGTCampMineZoneState created = new NGTCampMineZoneState();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTCampMineZoneState created = new NGTCampMineZoneState();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Returns the supplied or newly created instance, unchanged apart from creation.
			return obj;
		}
		
		/// <summary>
		/// NGTCampRobbedEvent carries no fields, so only its type is checked.
		/// </summary>
		private static void WriteNGTCampRobbedEvent(NGTCampRobbedEvent obj, ProtoWriter dest)
		{
			// As with NGTCampMineZoneState, only the exact type is checked.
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
			// A new instance is created and noted when obj is null; no bytes are consumed.
			if (obj == null)
			{
				NGTCampRobbedEvent created = new NGTCampRobbedEvent();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTCampRobbedEvent created = new NGTCampRobbedEvent();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// tid, then count; this is the element type of NGTPushList.list.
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
				NGTCodeBackItem created = new NGTCodeBackItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTCodeBackItem created = new NGTCodeBackItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// tid is read first, then count, mirroring WriteNGTCodeBackItem.
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				NGTCodeBackItem created = new NGTCodeBackItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint count = source.ReadUInt32();
			obj.count = count;
			if (obj == null)
			{
				NGTCodeBackItem created = new NGTCodeBackItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Returns the filled NGTCodeBackItem, which is the caller's instance when one was
			// given.
			return obj;
		}
	}
}
