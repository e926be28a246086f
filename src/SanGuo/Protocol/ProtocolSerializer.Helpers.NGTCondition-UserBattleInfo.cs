/*
 * Converts a set of game protocol records (league summaries, mail, hero cards, ranks, trials data,
 * shop and gift entries) to and from a positional binary stream. Each WriteX method checks that
 * the object is exactly its declared type and then emits the fields one after another in a fixed
 * order. The matching ReadX method takes an optional existing instance, creates one when it is
 * null, and reads the same fields in the same order with no per-field dispatch. Nested records and
 * lists call the other WriteX and ReadX methods, and each list is preceded by a 16-bit element
 * count. Each pair must stay in lockstep: a changed width or order on one side shifts every later
 * value.
 */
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
			// The comparison is exact, so a subclass of NGTCondition goes to
			// ThrowUnexpectedSubtype instead of being written with only its base fields;
			// ReadNGTCondition only ever builds a plain NGTCondition. A null obj fails here at
			// GetType, which is why WriteNGTLeagueSummary checks its condition for null before
			// calling.
			if (obj.GetType() != typeof(NGTCondition))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTCondition), obj.GetType());
			}
			// The reader matches values by position only. Swapping two of these lines would make
			// lmin and lmax trade values on the other side without any error.
			ProtoWriter.WriteUInt32(obj.lmin, dest);
			ProtoWriter.WriteUInt32(obj.lmax, dest);
			ProtoWriter.WriteUInt32(obj.battle_power, dest);
		}
		/// <summary>
		/// Reads lmin, lmax and battle_power in the order WriteNGTCondition writes them.
		/// </summary>
		private static NGTCondition ReadNGTCondition(NGTCondition obj, ProtoReader source)
		{
			// A null obj happens when a caller such as ReadNGTLeagueSummary has no condition yet.
			// A fresh instance is created and passed to NoteObject before any field is read. A
			// non-null obj is filled in place and the same reference is returned.
			if (obj == null)
			{
				NGTCondition created = new NGTCondition();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTCondition created = new NGTCondition();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Each read value replaces whatever the passed-in object held, so after this call all
			// three fields reflect the stream and none of the old values survive.
			uint lmin = source.ReadUInt32();
			obj.lmin = lmin;
			if (obj == null)
			{
				NGTCondition created = new NGTCondition();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint lmax = source.ReadUInt32();
			obj.lmax = lmax;
			if (obj == null)
			{
				NGTCondition created = new NGTCondition();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint battle_power = source.ReadUInt32();
			obj.battle_power = battle_power;
			if (obj == null)
			{
				NGTCondition created = new NGTCondition();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The caller gets back either its own instance, now updated, or the one created at the
			// top.
			return obj;
		}
		
		/// <summary>
		/// Writes NGTDrop as tid and count, in the order ReadNGTDrop reads them.
		/// </summary>
		private static void WriteNGTDrop(NGTDrop obj, ProtoWriter dest)
		{
			// Only an object whose runtime type is exactly NGTDrop passes this check, and a null
			// obj fails at GetType before it.
			if (obj.GetType() != typeof(NGTDrop))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTDrop), obj.GetType());
			}
			// Both values are uint. ReadNGTDrop uses ReadUInt32 twice at the same positions, so
			// tid is read first and count second.
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
		}
		/// <summary>
		/// Reads tid and count in the order WriteNGTDrop writes them.
		/// </summary>
		private static NGTDrop ReadNGTDrop(NGTDrop obj, ProtoReader source)
		{
			// When the caller passes null, a new NGTDrop is created and noted with the reader
			// before any value is consumed. Otherwise the caller's object is overwritten field by
			// field.
			if (obj == null)
			{
				NGTDrop created = new NGTDrop();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTDrop created = new NGTDrop();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Reads happen in stream order, so tid must come before count here exactly as
			// WriteNGTDrop writes them.
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				NGTDrop created = new NGTDrop();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint count = source.ReadUInt32();
			obj.count = count;
			if (obj == null)
			{
				NGTDrop created = new NGTDrop();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTExpShopItem as shopitemid and hadbuycount, in the order ReadNGTExpShopItem reads
		/// them.
		/// </summary>
		private static void WriteNGTExpShopItem(NGTExpShopItem obj, ProtoWriter dest)
		{
			// This check covers the shop entry record: anything other than an exact NGTExpShopItem
			// goes to ThrowUnexpectedSubtype.
			if (obj.GetType() != typeof(NGTExpShopItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTExpShopItem), obj.GetType());
			}
			// Two uint values and nothing else, so an NGTExpShopItem has the same shape on the
			// stream as NGTDrop. Only the calling context tells them apart.
			ProtoWriter.WriteUInt32(obj.shopitemid, dest);
			ProtoWriter.WriteUInt32(obj.hadbuycount, dest);
		}
		/// <summary>
		/// Reads shopitemid and hadbuycount in the order WriteNGTExpShopItem writes them.
		/// </summary>
		private static NGTExpShopItem ReadNGTExpShopItem(NGTExpShopItem obj, ProtoReader source)
		{
			// With no instance supplied, a new one is created and noted before reading. With an
			// instance supplied, its shopitemid and hadbuycount are overwritten.
			if (obj == null)
			{
				NGTExpShopItem created = new NGTExpShopItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTExpShopItem created = new NGTExpShopItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The first uint on the stream becomes shopitemid and the second becomes hadbuycount.
			// The order is fixed and is not checked.
			uint shopitemid = source.ReadUInt32();
			obj.shopitemid = shopitemid;
			if (obj == null)
			{
				NGTExpShopItem created = new NGTExpShopItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint hadbuycount = source.ReadUInt32();
			obj.hadbuycount = hadbuycount;
			if (obj == null)
			{
				NGTExpShopItem created = new NGTExpShopItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTGift as level and status, in the order ReadNGTGift reads them.
		/// </summary>
		private static void WriteNGTGift(NGTGift obj, ProtoWriter dest)
		{
			// Exact-type check: a derived gift type would need its own serializer, and null fails
			// at GetType.
			if (obj.GetType() != typeof(NGTGift))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTGift), obj.GetType());
			}
			// The two fields have different widths: level is a uint but status goes out as a
			// single byte. ReadNGTGift has to use ReadByte for status, or every value after it in
			// an enclosing message shifts.
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteByte(obj.status, dest);
		}
		/// <summary>
		/// Reads level and status in the order WriteNGTGift writes them.
		/// </summary>
		private static NGTGift ReadNGTGift(NGTGift obj, ProtoReader source)
		{
			// A null obj yields a new NGTGift that is noted with the reader first. A supplied obj
			// is reused and returned.
			if (obj == null)
			{
				NGTGift created = new NGTGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTGift created = new NGTGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint level = source.ReadUInt32();
			obj.level = level;
			if (obj == null)
			{
				NGTGift created = new NGTGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// This read must be ReadByte to match WriteByte in WriteNGTGift. A wider read would
			// consume bytes that belong to the next record.
			byte status = source.ReadByte();
			obj.status = status;
			if (obj == null)
			{
				NGTGift created = new NGTGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTLeagueFlag as shape, in the order ReadNGTLeagueFlag reads them.
		/// </summary>
		private static void WriteNGTLeagueFlag(NGTLeagueFlag obj, ProtoWriter dest)
		{
			// The check uses exact type equality. NGTLeagueFlag and NGTLeagueFlagInfo are separate
			// types, so passing one to the other's writer will not compile.
			if (obj.GetType() != typeof(NGTLeagueFlag))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTLeagueFlag), obj.GetType());
			}
			// The whole record is one byte. Any value of shape from 0 to 255 is written unchanged.
			ProtoWriter.WriteByte(obj.shape, dest);
		}
		
		/// <summary>
		/// Writes NGTLeagueFlagInfo as shape, in the order ReadNGTLeagueFlagInfo reads them.
		/// </summary>
		private static void WriteNGTLeagueFlagInfo(NGTLeagueFlagInfo obj, ProtoWriter dest)
		{
			// This writer is the one WriteNGTLeagueSummary uses for its leagueFlag. A subtype or a
			// null value fails at this check.
			if (obj.GetType() != typeof(NGTLeagueFlagInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTLeagueFlagInfo), obj.GetType());
			}
			// Only one byte is written for this record, the same layout as WriteNGTLeagueFlag.
			ProtoWriter.WriteByte(obj.shape, dest);
		}
		/// <summary>
		/// Reads shape in the order WriteNGTLeagueFlagInfo writes them.
		/// </summary>
		private static NGTLeagueFlagInfo ReadNGTLeagueFlagInfo(NGTLeagueFlagInfo obj, ProtoReader source)
		{
			// ReadNGTLeagueSummary passes its current leagueFlag here, so an existing flag object
			// is updated in place. A null one is replaced by a new instance noted with the reader.
			if (obj == null)
			{
				NGTLeagueFlagInfo created = new NGTLeagueFlagInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTLeagueFlagInfo created = new NGTLeagueFlagInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// One byte is consumed, matching the single WriteByte in WriteNGTLeagueFlagInfo.
			byte shape = source.ReadByte();
			obj.shape = shape;
			if (obj == null)
			{
				NGTLeagueFlagInfo created = new NGTLeagueFlagInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTLeagueSummary as id, name, level, count, max_count, power, rank, leaderName,
		/// autoAgree, condition and leagueFlag, in the order ReadNGTLeagueSummary reads them.
		/// </summary>
		private static void WriteNGTLeagueSummary(NGTLeagueSummary obj, ProtoWriter dest)
		{
			// The summary is checked for exact type before any of its eleven values are written,
			// so a rejected object leaves nothing of itself on the stream.
			if (obj.GetType() != typeof(NGTLeagueSummary))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTLeagueSummary), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.id, dest);
			// A null name writes nothing for this slot, not even an empty marker, and the next
			// value written is level.
			string name = obj.name;
			if (name != null)
			{
				ProtoWriter.WriteString(name, dest);
			}
			ProtoWriter.WriteUInt32(obj.level, dest);
			// count and max_count are 16-bit unsigned, so each is limited to 0 through 65535 by
			// its type. They must be read back with ReadUInt16.
			ProtoWriter.WriteUInt16(obj.count, dest);
			ProtoWriter.WriteUInt16(obj.max_count, dest);
			ProtoWriter.WriteUInt32(obj.power, dest);
			ProtoWriter.WriteUInt32(obj.rank, dest);
			// leaderName follows the same rule as name: when it is null, nothing is emitted before
			// autoAgree.
			string leaderName = obj.leaderName;
			if (leaderName != null)
			{
				ProtoWriter.WriteString(leaderName, dest);
			}
			ProtoWriter.WriteUInt32(obj.autoAgree, dest);
			// The nested condition is written inline through WriteNGTCondition with no length or
			// presence marker, as three uint values. A null condition contributes nothing to the
			// stream.
			NGTCondition condition = obj.condition;
			if (condition != null)
			{
				WriteNGTCondition(condition, dest);
			}
			// leagueFlag is the last value and is written inline as one byte through
			// WriteNGTLeagueFlagInfo. It is skipped when null.
			NGTLeagueFlagInfo leagueFlag = obj.leagueFlag;
			if (leagueFlag != null)
			{
				WriteNGTLeagueFlagInfo(leagueFlag, dest);
			}
		}
		/// <summary>
		/// Reads id, name, level, count, max_count, power, rank, leaderName, autoAgree, condition and
		/// leagueFlag in the order WriteNGTLeagueSummary writes them.
		/// </summary>
		private static NGTLeagueSummary ReadNGTLeagueSummary(NGTLeagueSummary obj, ProtoReader source)
		{
			// When the caller supplies an existing summary, every scalar field below is
			// overwritten and both nested objects are refilled in place. When it supplies null, a
			// new summary is created and noted.
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint id = source.ReadUInt32();
			obj.id = id;
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// A null result from ReadString leaves obj.name as it was: the type's default on a
			// fresh object, or the previous name on a reused one.
			string name = source.ReadString();
			if (name != null)
			{
				obj.name = name;
			}
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint level = source.ReadUInt32();
			obj.level = level;
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// count is read as a ushort to match WriteUInt16 in WriteNGTLeagueSummary. max_count
			// follows with the same width.
			ushort count = source.ReadUInt16();
			obj.count = count;
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			ushort max_count = source.ReadUInt16();
			obj.max_count = max_count;
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint power = source.ReadUInt32();
			obj.power = power;
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint rank = source.ReadUInt32();
			obj.rank = rank;
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// leaderName follows the same null rule as name: only a non-null string replaces the
			// current value.
			string leaderName = source.ReadString();
			if (leaderName != null)
			{
				obj.leaderName = leaderName;
			}
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint autoAgree = source.ReadUInt32();
			obj.autoAgree = autoAgree;
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The current obj.condition is passed in, so an existing condition object is filled in
			// place instead of being replaced. The reference ReadNGTCondition returns is then
			// stored back.
			NGTCondition condition = ReadNGTCondition(obj.condition, source);
			if (condition != null)
			{
				obj.condition = condition;
			}
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// leagueFlag is read the same way as condition: the existing object is reused when
			// present, and the returned one is assigned.
			NGTLeagueFlagInfo leagueFlag = ReadNGTLeagueFlagInfo(obj.leagueFlag, source);
			if (leagueFlag != null)
			{
				obj.leagueFlag = leagueFlag;
			}
			if (obj == null)
			{
				NGTLeagueSummary created = new NGTLeagueSummary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTMailAttach as tid and count, in the order ReadNGTMailAttach reads them.
		/// </summary>
		private static void WriteNGTMailAttach(NGTMailAttach obj, ProtoWriter dest)
		{
			// Rejects anything that is not exactly NGTMailAttach. Because WriteNGTMailEntity calls
			// this for every list entry, a null entry in attachs also fails here at GetType.
			if (obj.GetType() != typeof(NGTMailAttach))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTMailAttach), obj.GetType());
			}
			// tid then count, both uint. This is the same layout as NGTDrop and TPackItem.
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
		}
		/// <summary>
		/// Reads tid and count in the order WriteNGTMailAttach writes them.
		/// </summary>
		private static NGTMailAttach ReadNGTMailAttach(NGTMailAttach obj, ProtoReader source)
		{
			// ReadNGTMailAttach can be given an existing attachment to overwrite, or null to get a
			// new noted instance.
			if (obj == null)
			{
				NGTMailAttach created = new NGTMailAttach();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTMailAttach created = new NGTMailAttach();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The values are read in the fixed order tid, count, and each one replaces the value
			// in obj.
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				NGTMailAttach created = new NGTMailAttach();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint count = source.ReadUInt32();
			obj.count = count;
			if (obj == null)
			{
				NGTMailAttach created = new NGTMailAttach();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes NGTMailEntity as id, type, tag, time, info, attachs and status, in the order
		/// ReadNGTMailEntity reads them.
		/// </summary>
		private static void WriteNGTMailEntity(NGTMailEntity obj, ProtoWriter dest)
		{
			// The mail record is checked before any of its fields are written.
			if (obj.GetType() != typeof(NGTMailEntity))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTMailEntity), obj.GetType());
			}
			// id and time are 64-bit values written with WriteUInt64, while type, tag and status
			// are 32-bit. A reader must keep those widths at the same positions.
			ProtoWriter.WriteUInt64(obj.id, dest);
			ProtoWriter.WriteUInt32(obj.type, dest);
			ProtoWriter.WriteUInt32(obj.tag, dest);
			ProtoWriter.WriteUInt64(obj.time, dest);
			// A null info array writes nothing. Otherwise the bytes go out through WriteBytes.
			byte[] info = obj.info;
			if (info != null)
			{
				ProtoWriter.WriteBytes(info, dest);
			}
			// A null attachs list writes neither a count nor any items. A non-null list writes a
			// 16-bit count and then each attachment in list order.
			List<NGTMailAttach> attachs = obj.attachs;
			if (attachs != null)
			{
				int count = attachs.Count;
				// The cast keeps only the low 16 bits of the count. For 70000 attachments the
				// prefix is 70000 − 65536 = 4464, but all 70000 entries still follow.
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (NGTMailAttach item in attachs)
				{
					WriteNGTMailAttach(item, dest);
				}
			}
			// status is written after the attachment list, so its position depends on how many
			// attachments came before it.
			ProtoWriter.WriteUInt32(obj.status, dest);
		}
		
		/// <summary>
		/// Writes NGTTaskItem as taskID, subType, count and status, in the order ReadNGTTaskItem reads
		/// them.
		/// </summary>
		private static void WriteNGTTaskItem(NGTTaskItem obj, ProtoWriter dest)
		{
			// The task record is checked for its exact type first; a null task fails at GetType.
			if (obj.GetType() != typeof(NGTTaskItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGTTaskItem), obj.GetType());
			}
			// The four values have different widths: taskID and subType are uint, count is ushort
			// and status is byte. ReadNGTTaskItem must use the same widths in the same order.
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
			// A fresh NGTTaskItem is created and noted only when none is supplied. A supplied one
			// is updated and returned.
			if (obj == null)
			{
				NGTTaskItem created = new NGTTaskItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGTTaskItem created = new NGTTaskItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint taskID = source.ReadUInt32();
			obj.taskID = taskID;
			if (obj == null)
			{
				NGTTaskItem created = new NGTTaskItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint subType = source.ReadUInt32();
			obj.subType = subType;
			if (obj == null)
			{
				NGTTaskItem created = new NGTTaskItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// count is 16-bit here, matching WriteUInt16. Reading it as uint would shift status
			// and everything after it.
			ushort count = source.ReadUInt16();
			obj.count = count;
			if (obj == null)
			{
				NGTTaskItem created = new NGTTaskItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte status = source.ReadByte();
			obj.status = status;
			if (obj == null)
			{
				NGTTaskItem created = new NGTTaskItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Reads byCityId, byCityStep, dwUserNum, dwDefendLegueId, byHasDefendAward, byInnerCity,
		/// wLeagueName, dwGateMaxHp and dwGateCurrenHp in the order WriteSTCityInfo writes them.
		/// </summary>
		private static STCityInfo ReadSTCityInfo(STCityInfo obj, ProtoReader source)
		{
			// City info is read into the supplied object, or into a new one noted with the reader
			// when null is passed.
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The layout starts with two single-byte fields, byCityId and byCityStep, before the
			// first uint.
			byte byCityId = source.ReadByte();
			obj.byCityId = byCityId;
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte byCityStep = source.ReadByte();
			obj.byCityStep = byCityStep;
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwUserNum = source.ReadUInt32();
			obj.dwUserNum = dwUserNum;
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwDefendLegueId = source.ReadUInt32();
			obj.dwDefendLegueId = dwDefendLegueId;
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// byHasDefendAward and byInnerCity are each one byte and are read back to back.
			byte byHasDefendAward = source.ReadByte();
			obj.byHasDefendAward = byHasDefendAward;
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte byInnerCity = source.ReadByte();
			obj.byInnerCity = byInnerCity;
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// wLeagueName is taken only when ReadString returns non-null. Otherwise the object
			// keeps its current name.
			string wLeagueName = source.ReadString();
			if (wLeagueName != null)
			{
				obj.wLeagueName = wLeagueName;
			}
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The two gate values, dwGateMaxHp and dwGateCurrenHp, close the record as uint values
			// read in that order.
			uint dwGateMaxHp = source.ReadUInt32();
			obj.dwGateMaxHp = dwGateMaxHp;
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwGateCurrenHp = source.ReadUInt32();
			obj.dwGateCurrenHp = dwGateCurrenHp;
			if (obj == null)
			{
				STCityInfo created = new STCityInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes StEquipIdCount as dwId and dwCount, in the order ReadStEquipIdCount reads them.
		/// </summary>
		private static void WriteStEquipIdCount(StEquipIdCount obj, ProtoWriter dest)
		{
			// An exact StEquipIdCount is required, and null fails at GetType.
			if (obj.GetType() != typeof(StEquipIdCount))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(StEquipIdCount), obj.GetType());
			}
			// dwId and dwCount are two uint values, read back in the same order by
			// ReadStEquipIdCount.
			ProtoWriter.WriteUInt32(obj.dwId, dest);
			ProtoWriter.WriteUInt32(obj.dwCount, dest);
		}
		/// <summary>
		/// Reads dwId and dwCount in the order WriteStEquipIdCount writes them.
		/// </summary>
		private static StEquipIdCount ReadStEquipIdCount(StEquipIdCount obj, ProtoReader source)
		{
			// When no instance is passed, a new StEquipIdCount is created and noted before any
			// value is read.
			if (obj == null)
			{
				StEquipIdCount created = new StEquipIdCount();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				StEquipIdCount created = new StEquipIdCount();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwId = source.ReadUInt32();
			obj.dwId = dwId;
			if (obj == null)
			{
				StEquipIdCount created = new StEquipIdCount();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwCount = source.ReadUInt32();
			obj.dwCount = dwCount;
			if (obj == null)
			{
				StEquipIdCount created = new StEquipIdCount();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes STLeagueRank as dwLeagueId, wLeagueName, dwScore and wRank, in the order
		/// ReadSTLeagueRank reads them.
		/// </summary>
		private static void WriteSTLeagueRank(STLeagueRank obj, ProtoWriter dest)
		{
			// The rank entry must be exactly STLeagueRank for the write to go ahead.
			if (obj.GetType() != typeof(STLeagueRank))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(STLeagueRank), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.dwLeagueId, dest);
			// A null wLeagueName is skipped entirely, so dwScore follows dwLeagueId directly on
			// the stream.
			string wLeagueName = obj.wLeagueName;
			if (wLeagueName != null)
			{
				ProtoWriter.WriteString(wLeagueName, dest);
			}
			ProtoWriter.WriteUInt32(obj.dwScore, dest);
			// wRank is written as a full uint, and ReadSTLeagueRank reads it with ReadUInt32.
			ProtoWriter.WriteUInt32(obj.wRank, dest);
		}
		/// <summary>
		/// Reads dwLeagueId, wLeagueName, dwScore and wRank in the order WriteSTLeagueRank writes them.
		/// </summary>
		private static STLeagueRank ReadSTLeagueRank(STLeagueRank obj, ProtoReader source)
		{
			// Reads into the supplied rank entry, or into a newly created and noted one when none
			// is given.
			if (obj == null)
			{
				STLeagueRank created = new STLeagueRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				STLeagueRank created = new STLeagueRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwLeagueId = source.ReadUInt32();
			obj.dwLeagueId = dwLeagueId;
			if (obj == null)
			{
				STLeagueRank created = new STLeagueRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The league name replaces the existing one only when ReadString gives a non-null
			// string.
			string wLeagueName = source.ReadString();
			if (wLeagueName != null)
			{
				obj.wLeagueName = wLeagueName;
			}
			if (obj == null)
			{
				STLeagueRank created = new STLeagueRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwScore = source.ReadUInt32();
			obj.dwScore = dwScore;
			if (obj == null)
			{
				STLeagueRank created = new STLeagueRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint wRank = source.ReadUInt32();
			obj.wRank = wRank;
			if (obj == null)
			{
				STLeagueRank created = new STLeagueRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes STLFUserInfo as dwUserId, dwCopyId, dwPower, dwCurrentHp and dwMaxHp, in the order
		/// ReadSTLFUserInfo reads them.
		/// </summary>
		private static void WriteSTLFUserInfo(STLFUserInfo obj, ProtoWriter dest)
		{
			// Exact-type check for the user info record; a subtype goes to ThrowUnexpectedSubtype.
			if (obj.GetType() != typeof(STLFUserInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(STLFUserInfo), obj.GetType());
			}
			// All five values are uint, written in the order user id, copy id, power, current hp,
			// max hp.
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
			// Strong point info is checked for its exact type before writing.
			if (obj.GetType() != typeof(STStrongPointInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(STStrongPointInfo), obj.GetType());
			}
			// byPointID is a single byte, followed by the uint dwDefendLegueId.
			ProtoWriter.WriteByte(obj.byPointID, dest);
			ProtoWriter.WriteUInt32(obj.dwDefendLegueId, dest);
			// A null wLeague writes nothing, and the next value written is dwDefendNum.
			string wLeague = obj.wLeague;
			if (wLeague != null)
			{
				ProtoWriter.WriteString(wLeague, dest);
			}
			ProtoWriter.WriteUInt32(obj.dwDefendNum, dest);
		}
		/// <summary>
		/// Reads byPointID, dwDefendLegueId, wLeague and dwDefendNum in the order
		/// WriteSTStrongPointInfo writes them.
		/// </summary>
		private static STStrongPointInfo ReadSTStrongPointInfo(STStrongPointInfo obj, ProtoReader source)
		{
			// A null obj is replaced by a new instance noted with the reader. A supplied one is
			// overwritten field by field.
			if (obj == null)
			{
				STStrongPointInfo created = new STStrongPointInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				STStrongPointInfo created = new STStrongPointInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte byPointID = source.ReadByte();
			obj.byPointID = byPointID;
			if (obj == null)
			{
				STStrongPointInfo created = new STStrongPointInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwDefendLegueId = source.ReadUInt32();
			obj.dwDefendLegueId = dwDefendLegueId;
			if (obj == null)
			{
				STStrongPointInfo created = new STStrongPointInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Only a non-null string from ReadString replaces wLeague.
			string wLeague = source.ReadString();
			if (wLeague != null)
			{
				obj.wLeague = wLeague;
			}
			if (obj == null)
			{
				STStrongPointInfo created = new STStrongPointInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwDefendNum = source.ReadUInt32();
			obj.dwDefendNum = dwDefendNum;
			if (obj == null)
			{
				STStrongPointInfo created = new STStrongPointInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TBackGift as ID and status, in the order ReadTBackGift reads them.
		/// </summary>
		private static void WriteTBackGift(TBackGift obj, ProtoWriter dest)
		{
			// Exact-type check; a null gift fails at GetType.
			if (obj.GetType() != typeof(TBackGift))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TBackGift), obj.GetType());
			}
			// Two uint values, ID then status.
			ProtoWriter.WriteUInt32(obj.ID, dest);
			ProtoWriter.WriteUInt32(obj.status, dest);
		}
		/// <summary>
		/// Reads ID and status in the order WriteTBackGift writes them.
		/// </summary>
		private static TBackGift ReadTBackGift(TBackGift obj, ProtoReader source)
		{
			// A new TBackGift is created and noted when null is passed, so the method returns a
			// usable object either way.
			if (obj == null)
			{
				TBackGift created = new TBackGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TBackGift created = new TBackGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The first uint goes into ID and the second into status.
			uint id = source.ReadUInt32();
			obj.ID = id;
			if (obj == null)
			{
				TBackGift created = new TBackGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint status = source.ReadUInt32();
			obj.status = status;
			if (obj == null)
			{
				TBackGift created = new TBackGift();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TChargeStatus as tid and left, in the order ReadTChargeStatus reads them.
		/// </summary>
		private static void WriteTChargeStatus(TChargeStatus obj, ProtoWriter dest)
		{
			// The charge status entry must be exactly TChargeStatus.
			if (obj.GetType() != typeof(TChargeStatus))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TChargeStatus), obj.GetType());
			}
			// tid then left, both uint, read back in the same order by ReadTChargeStatus.
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.left, dest);
		}
		/// <summary>
		/// Reads tid and left in the order WriteTChargeStatus writes them.
		/// </summary>
		private static TChargeStatus ReadTChargeStatus(TChargeStatus obj, ProtoReader source)
		{
			// Reuses the caller's instance when given one, and otherwise creates and notes a new
			// one before reading.
			if (obj == null)
			{
				TChargeStatus created = new TChargeStatus();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TChargeStatus created = new TChargeStatus();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				TChargeStatus created = new TChargeStatus();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint left = source.ReadUInt32();
			obj.left = left;
			if (obj == null)
			{
				TChargeStatus created = new TChargeStatus();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Reads uid, rank and score in the order WriteTGetStarRank writes them.
		/// </summary>
		private static TGetStarRank ReadTGetStarRank(TGetStarRank obj, ProtoReader source)
		{
			// The star rank entry is read into the supplied object, or into a newly created one
			// when null is passed.
			if (obj == null)
			{
				TGetStarRank created = new TGetStarRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TGetStarRank created = new TGetStarRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Three uint values in the fixed order uid, rank, score; each one overwrites the field
			// in obj.
			uint uid = source.ReadUInt32();
			obj.uid = uid;
			if (obj == null)
			{
				TGetStarRank created = new TGetStarRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint rank = source.ReadUInt32();
			obj.rank = rank;
			if (obj == null)
			{
				TGetStarRank created = new TGetStarRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint score = source.ReadUInt32();
			obj.score = score;
			if (obj == null)
			{
				TGetStarRank created = new TGetStarRank();
				ProtoReader.NoteObject(created, source);
				obj = created;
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
			// The hero card is checked for its exact type before any of its twenty values are
			// written.
			if (obj.GetType() != typeof(THeroCard))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(THeroCard), obj.GetType());
			}
			// uuid is the only 64-bit value in the record. level, pos and is_leader are single
			// bytes, and state is a boolean.
			ProtoWriter.WriteUInt64(obj.uuid, dest);
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteByte(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.exp, dest);
			ProtoWriter.WriteUInt32(obj.star, dest);
			ProtoWriter.WriteUInt32(obj.evolveid, dest);
			ProtoWriter.WriteByte(obj.pos, dest);
			// state is written with WriteBoolean and must be read with ReadBoolean at the same
			// position. It sits between the byte values pos and is_leader.
			ProtoWriter.WriteBoolean(obj.state, dest);
			ProtoWriter.WriteByte(obj.is_leader, dest);
			ProtoWriter.WriteUInt32(obj.awakeLv, dest);
			ProtoWriter.WriteUInt32(obj.armsSkill, dest);
			ProtoWriter.WriteUInt32(obj.armslevel, dest);
			ProtoWriter.WriteUInt32(obj.quenchCount, dest);
			ProtoWriter.WriteUInt32(obj.talentLv, dest);
			ProtoWriter.WriteUInt32(obj.talentExp, dest);
			ProtoWriter.WriteUInt32(obj.dwFashionId, dest);
			// Four lists follow, in the order equips, gifts, fetters, umapSkillLevel. Each has its
			// own 16-bit count prefix, and a null list writes neither count nor items.
			List<EquipKV> equips = obj.equips;
			if (equips != null)
			{
				int count = equips.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (EquipKV item in equips)
				{
					WriteEquipKV(item, dest);
				}
			}
			// gifts and fetters both hold IDCCampRes and use the same element writer. Only their
			// order on the stream distinguishes them.
			List<IDCCampRes> gifts = obj.gifts;
			if (gifts != null)
			{
				int count = gifts.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (IDCCampRes item in gifts)
				{
					WriteIDCCampRes(item, dest);
				}
			}
			List<IDCCampRes> fetters = obj.fetters;
			if (fetters != null)
			{
				int count = fetters.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (IDCCampRes item in fetters)
				{
					WriteIDCCampRes(item, dest);
				}
			}
			// umapSkillLevel entries go through WriteIdCount. As with the other lists, a count
			// above 65535 keeps only its low 16 bits in the prefix.
			List<IdCount> umapSkillLevel = obj.umapSkillLevel;
			if (umapSkillLevel != null)
			{
				int count = umapSkillLevel.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (IdCount item in umapSkillLevel)
				{
					WriteIdCount(item, dest);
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
			// A supplied hero card has its scalar fields overwritten and its lists appended to. A
			// null obj gives a fresh card noted with the reader.
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// uuid is read with ReadUInt64, matching the 64-bit WriteUInt64 in WriteTHeroCard.
			ulong uuid = source.ReadUInt64();
			obj.uuid = uuid;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte level = source.ReadByte();
			obj.level = level;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint exp = source.ReadUInt32();
			obj.exp = exp;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint star = source.ReadUInt32();
			obj.star = star;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint evolveid = source.ReadUInt32();
			obj.evolveid = evolveid;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte pos = source.ReadByte();
			obj.pos = pos;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The boolean state is read between the byte fields pos and is_leader, in the same
			// position where WriteTHeroCard writes it.
			bool state = source.ReadBoolean();
			obj.state = state;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte is_leader = source.ReadByte();
			obj.is_leader = is_leader;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint awakeLv = source.ReadUInt32();
			obj.awakeLv = awakeLv;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint armsSkill = source.ReadUInt32();
			obj.armsSkill = armsSkill;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint armslevel = source.ReadUInt32();
			obj.armslevel = armslevel;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint quenchCount = source.ReadUInt32();
			obj.quenchCount = quenchCount;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint talentLv = source.ReadUInt32();
			obj.talentLv = talentLv;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint talentExp = source.ReadUInt32();
			obj.talentExp = talentExp;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint dwFashionId = source.ReadUInt32();
			obj.dwFashionId = dwFashionId;
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// When obj.equips already holds entries, new ones are appended after them and the list
			// is not cleared. Reading twice into the same card doubles the equipment entries.
			List<EquipKV> equips = obj.equips;
			if (equips == null)
			{
				equips = new List<EquipKV>();
			}
			// The 16-bit prefix decides how many EquipKV records follow. A prefix of 2 makes the
			// loop run twice, and a prefix of 0 reads nothing beyond the prefix.
			ushort equipsCount = source.ReadUInt16();
			while (equipsCount != 0)
			{
				// Each element is read with a null target, so ReadEquipKV builds a new instance
				// for every entry instead of reusing an earlier one.
				equips.Add(ReadEquipKV(null, source));
				equipsCount -= (ushort)1;
			}
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// gifts are read after all equips because the stream holds them in that order. A wrong
			// equips count would misalign every later list.
			List<IDCCampRes> gifts = obj.gifts;
			if (gifts == null)
			{
				gifts = new List<IDCCampRes>();
			}
			ushort giftsCount = source.ReadUInt16();
			while (giftsCount != 0)
			{
				gifts.Add(ReadIDCCampRes(null, source));
				giftsCount -= (ushort)1;
			}
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// fetters use the same element reader as gifts. Their count prefix is read only after
			// the last gift has been consumed.
			List<IDCCampRes> fetters = obj.fetters;
			if (fetters == null)
			{
				fetters = new List<IDCCampRes>();
			}
			ushort fettersCount = source.ReadUInt16();
			while (fettersCount != 0)
			{
				fetters.Add(ReadIDCCampRes(null, source));
				fettersCount -= (ushort)1;
			}
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// umapSkillLevel is the last list. Its entries come from ReadIdCount, and each one is
			// appended to the existing list.
			List<IdCount> umapSkillLevel = obj.umapSkillLevel;
			if (umapSkillLevel == null)
			{
				umapSkillLevel = new List<IdCount>();
			}
			ushort umapSkillLevelCount = source.ReadUInt16();
			while (umapSkillLevelCount != 0)
			{
				umapSkillLevel.Add(ReadIdCount(null, source));
				umapSkillLevelCount -= (ushort)1;
			}
			if (obj == null)
			{
				THeroCard created = new THeroCard();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TopArenaType as byFightType and vecTeams, in the order ReadTopArenaType reads them.
		/// </summary>
		private static void WriteTopArenaType(TopArenaType obj, ProtoWriter dest)
		{
			// The arena type record is checked for its exact type before writing.
			if (obj.GetType() != typeof(TopArenaType))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TopArenaType), obj.GetType());
			}
			// byFightType is one byte, followed by the counted list of teams. When vecTeams is
			// null, no count is written.
			ProtoWriter.WriteByte(obj.byFightType, dest);
			List<TopArenaOneTeam> vecTeams = obj.vecTeams;
			if (vecTeams != null)
			{
				int count = vecTeams.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (TopArenaOneTeam item in vecTeams)
				{
					WriteTopArenaOneTeam(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads byFightType and vecTeams in the order WriteTopArenaType writes them.
		/// </summary>
		private static TopArenaType ReadTopArenaType(TopArenaType obj, ProtoReader source)
		{
			// The supplied TopArenaType is reused, or a new one is created and noted when null is
			// passed.
			if (obj == null)
			{
				TopArenaType created = new TopArenaType();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TopArenaType created = new TopArenaType();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte byFightType = source.ReadByte();
			obj.byFightType = byFightType;
			if (obj == null)
			{
				TopArenaType created = new TopArenaType();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Teams read from the stream are appended to whatever vecTeams already holds.
			List<TopArenaOneTeam> vecTeams = obj.vecTeams;
			if (vecTeams == null)
			{
				vecTeams = new List<TopArenaOneTeam>();
			}
			// The 16-bit prefix gives the number of TopArenaOneTeam records. For example, a prefix
			// of 3 makes three ReadTopArenaOneTeam calls, each with a null target.
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				vecTeams.Add(ReadTopArenaOneTeam(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				TopArenaType created = new TopArenaType();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TPackItem as tid and count, in the order ReadTPackItem reads them.
		/// </summary>
		private static void WriteTPackItem(TPackItem obj, ProtoWriter dest)
		{
			// Exact-type check for the pack item; a null item fails at GetType.
			if (obj.GetType() != typeof(TPackItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TPackItem), obj.GetType());
			}
			// tid then count, both uint.
			ProtoWriter.WriteUInt32(obj.tid, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
		}
		/// <summary>
		/// Reads tid and count in the order WriteTPackItem writes them.
		/// </summary>
		private static TPackItem ReadTPackItem(TPackItem obj, ProtoReader source)
		{
			// Returns the caller's TPackItem after overwriting it, or a newly created and noted
			// one.
			if (obj == null)
			{
				TPackItem created = new TPackItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TPackItem created = new TPackItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint tid = source.ReadUInt32();
			obj.tid = tid;
			if (obj == null)
			{
				TPackItem created = new TPackItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint count = source.ReadUInt32();
			obj.count = count;
			if (obj == null)
			{
				TPackItem created = new TPackItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TPaySumDaySta as days, status and rewardlist, in the order ReadTPaySumDaySta reads
		/// them.
		/// </summary>
		private static void WriteTPaySumDaySta(TPaySumDaySta obj, ProtoWriter dest)
		{
			// The daily pay summary is checked for its exact type before writing.
			if (obj.GetType() != typeof(TPaySumDaySta))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TPaySumDaySta), obj.GetType());
			}
			// days and status are uint and come before the reward list, whose 16-bit count follows
			// them.
			ProtoWriter.WriteUInt32(obj.days, dest);
			ProtoWriter.WriteUInt32(obj.status, dest);
			// A null rewardlist writes no count. Otherwise each MemberCount is written through
			// WriteMemberCount in list order.
			List<MemberCount> rewardlist = obj.rewardlist;
			if (rewardlist != null)
			{
				int count = rewardlist.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (MemberCount item in rewardlist)
				{
					WriteMemberCount(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads days, status and rewardlist in the order WriteTPaySumDaySta writes them.
		/// </summary>
		private static TPaySumDaySta ReadTPaySumDaySta(TPaySumDaySta obj, ProtoReader source)
		{
			// Reads into the supplied object, or into a new noted one when null is passed.
			if (obj == null)
			{
				TPaySumDaySta created = new TPaySumDaySta();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TPaySumDaySta created = new TPaySumDaySta();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint days = source.ReadUInt32();
			obj.days = days;
			if (obj == null)
			{
				TPaySumDaySta created = new TPaySumDaySta();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint status = source.ReadUInt32();
			obj.status = status;
			if (obj == null)
			{
				TPaySumDaySta created = new TPaySumDaySta();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Rewards read from the stream are appended to any that obj.rewardlist already holds.
			List<MemberCount> rewardlist = obj.rewardlist;
			if (rewardlist == null)
			{
				rewardlist = new List<MemberCount>();
			}
			// The prefix sets how many MemberCount records are read. Each one is built fresh by
			// ReadMemberCount with a null target.
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				rewardlist.Add(ReadMemberCount(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				TPaySumDaySta created = new TPaySumDaySta();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TPVEBossSpot as spotid and stars, in the order ReadTPVEBossSpot reads them.
		/// </summary>
		private static void WriteTPVEBossSpot(TPVEBossSpot obj, ProtoWriter dest)
		{
			// The boss spot entry must be exactly TPVEBossSpot.
			if (obj.GetType() != typeof(TPVEBossSpot))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TPVEBossSpot), obj.GetType());
			}
			// spotid then stars, both uint.
			ProtoWriter.WriteUInt32(obj.spotid, dest);
			ProtoWriter.WriteUInt32(obj.stars, dest);
		}
		/// <summary>
		/// Reads spotid and stars in the order WriteTPVEBossSpot writes them.
		/// </summary>
		private static TPVEBossSpot ReadTPVEBossSpot(TPVEBossSpot obj, ProtoReader source)
		{
			// Creates and notes a TPVEBossSpot when none is supplied; otherwise it overwrites the
			// given one.
			if (obj == null)
			{
				TPVEBossSpot created = new TPVEBossSpot();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TPVEBossSpot created = new TPVEBossSpot();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint spotid = source.ReadUInt32();
			obj.spotid = spotid;
			if (obj == null)
			{
				TPVEBossSpot created = new TPVEBossSpot();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint stars = source.ReadUInt32();
			obj.stars = stars;
			if (obj == null)
			{
				TPVEBossSpot created = new TPVEBossSpot();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TRankItem as rank, uid, score and ud, in the order ReadTRankItem reads them.
		/// </summary>
		private static void WriteTRankItem(TRankItem obj, ProtoWriter dest)
		{
			// The rank item is checked for its exact type before writing.
			if (obj.GetType() != typeof(TRankItem))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TRankItem), obj.GetType());
			}
			// Four uint values are written, with rank first. ReadTRankItem reads them back as
			// rank, uid, score, ud.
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
			// Reuses the supplied TRankItem, or creates and notes one when null is passed.
			if (obj == null)
			{
				TRankItem created = new TRankItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TRankItem created = new TRankItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint rank = source.ReadUInt32();
			obj.rank = rank;
			if (obj == null)
			{
				TRankItem created = new TRankItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint uid = source.ReadUInt32();
			obj.uid = uid;
			if (obj == null)
			{
				TRankItem created = new TRankItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint score = source.ReadUInt32();
			obj.score = score;
			if (obj == null)
			{
				TRankItem created = new TRankItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// ud is the last of the four uint values. Reading fewer values would leave the stream
			// positioned inside this record.
			uint ud = source.ReadUInt32();
			obj.ud = ud;
			if (obj == null)
			{
				TRankItem created = new TRankItem();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TRelicsBase as relicsid, grade, state and relicsSubList, in the order ReadTRelicsBase
		/// reads them.
		/// </summary>
		private static void WriteTRelicsBase(TRelicsBase obj, ProtoWriter dest)
		{
			// The relics record is checked for its exact type before writing.
			if (obj.GetType() != typeof(TRelicsBase))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TRelicsBase), obj.GetType());
			}
			// relicsid, grade and state are uint, and they are followed by the counted list of
			// slots.
			ProtoWriter.WriteUInt32(obj.relicsid, dest);
			ProtoWriter.WriteUInt32(obj.grade, dest);
			ProtoWriter.WriteUInt32(obj.state, dest);
			// Each slot is written through WriteTRelicsSub as three uint values. A null list
			// writes no count.
			List<TRelicsSub> relicsSubList = obj.relicsSubList;
			if (relicsSubList != null)
			{
				int count = relicsSubList.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (TRelicsSub item in relicsSubList)
				{
					WriteTRelicsSub(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads relicsid, grade, state and relicsSubList in the order WriteTRelicsBase writes them.
		/// </summary>
		private static TRelicsBase ReadTRelicsBase(TRelicsBase obj, ProtoReader source)
		{
			// The supplied relics object is overwritten, or a new one is created and noted.
			if (obj == null)
			{
				TRelicsBase created = new TRelicsBase();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TRelicsBase created = new TRelicsBase();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint relicsid = source.ReadUInt32();
			obj.relicsid = relicsid;
			if (obj == null)
			{
				TRelicsBase created = new TRelicsBase();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint grade = source.ReadUInt32();
			obj.grade = grade;
			if (obj == null)
			{
				TRelicsBase created = new TRelicsBase();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint state = source.ReadUInt32();
			obj.state = state;
			if (obj == null)
			{
				TRelicsBase created = new TRelicsBase();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Slots from the stream are appended to the existing relicsSubList without clearing
			// it.
			List<TRelicsSub> relicsSubList = obj.relicsSubList;
			if (relicsSubList == null)
			{
				relicsSubList = new List<TRelicsSub>();
			}
			// The 16-bit prefix decides how many slots are read, and each slot comes from
			// ReadTRelicsSub with a null target.
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				relicsSubList.Add(ReadTRelicsSub(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				TRelicsBase created = new TRelicsBase();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TRelicsSub as relicsSlotID, level and curexp, in the order ReadTRelicsSub reads them.
		/// </summary>
		private static void WriteTRelicsSub(TRelicsSub obj, ProtoWriter dest)
		{
			// The slot must be exactly TRelicsSub. A null slot inside a relics list fails here at
			// GetType.
			if (obj.GetType() != typeof(TRelicsSub))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TRelicsSub), obj.GetType());
			}
			// relicsSlotID, level and curexp, all uint, are written in the order ReadTRelicsSub
			// reads them.
			ProtoWriter.WriteUInt32(obj.relicsSlotID, dest);
			ProtoWriter.WriteUInt32(obj.level, dest);
			ProtoWriter.WriteUInt32(obj.curexp, dest);
		}
		/// <summary>
		/// Reads relicsSlotID, level and curexp in the order WriteTRelicsSub writes them.
		/// </summary>
		private static TRelicsSub ReadTRelicsSub(TRelicsSub obj, ProtoReader source)
		{
			// ReadTRelicsBase always passes null here, so within a list each slot is a newly
			// created and noted instance.
			if (obj == null)
			{
				TRelicsSub created = new TRelicsSub();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TRelicsSub created = new TRelicsSub();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint relicsSlotID = source.ReadUInt32();
			obj.relicsSlotID = relicsSlotID;
			if (obj == null)
			{
				TRelicsSub created = new TRelicsSub();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint level = source.ReadUInt32();
			obj.level = level;
			if (obj == null)
			{
				TRelicsSub created = new TRelicsSub();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint curexp = source.ReadUInt32();
			obj.curexp = curexp;
			if (obj == null)
			{
				TRelicsSub created = new TRelicsSub();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TSpecialShopping as unItemID and nBuyCount, in the order ReadTSpecialShopping reads
		/// them.
		/// </summary>
		private static void WriteTSpecialShopping(TSpecialShopping obj, ProtoWriter dest)
		{
			// The special shop entry must be exactly TSpecialShopping.
			if (obj.GetType() != typeof(TSpecialShopping))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TSpecialShopping), obj.GetType());
			}
			// unItemID then nBuyCount, both uint.
			ProtoWriter.WriteUInt32(obj.unItemID, dest);
			ProtoWriter.WriteUInt32(obj.nBuyCount, dest);
		}
		
		/// <summary>
		/// Writes TTrialsAttr as unHeroTid, nLevel, npos, nCurHp, nOriHp, nAnger, nevolvoid, awakeLv
		/// and armsLv, in the order ReadTTrialsAttr reads them.
		/// </summary>
		private static void WriteTTrialsAttr(TTrialsAttr obj, ProtoWriter dest)
		{
			// The trials attribute record is checked for its exact type before writing.
			if (obj.GetType() != typeof(TTrialsAttr))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TTrialsAttr), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.unHeroTid, dest);
			// nLevel is 16-bit and npos is one byte. Every other value in this record is a uint,
			// so these two widths decide where the later values start.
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
			// Reads into the supplied TTrialsAttr, or into a new instance noted with the reader.
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint unHeroTid = source.ReadUInt32();
			obj.unHeroTid = unHeroTid;
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// ReadUInt16 matches the WriteUInt16 used for nLevel, and npos follows as a single
			// byte.
			ushort nLevel = source.ReadUInt16();
			obj.nLevel = nLevel;
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte npos = source.ReadByte();
			obj.npos = npos;
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint nCurHp = source.ReadUInt32();
			obj.nCurHp = nCurHp;
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint nOriHp = source.ReadUInt32();
			obj.nOriHp = nOriHp;
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint nAnger = source.ReadUInt32();
			obj.nAnger = nAnger;
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint nevolvoid = source.ReadUInt32();
			obj.nevolvoid = nevolvoid;
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint awakeLv = source.ReadUInt32();
			obj.awakeLv = awakeLv;
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint armsLv = source.ReadUInt32();
			obj.armsLv = armsLv;
			if (obj == null)
			{
				TTrialsAttr created = new TTrialsAttr();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes TTrialsCampHistory as unHeroID, unCurHP and unAnger, in the order
		/// ReadTTrialsCampHistory reads them.
		/// </summary>
		private static void WriteTTrialsCampHistory(TTrialsCampHistory obj, ProtoWriter dest)
		{
			// The camp history entry must be exactly TTrialsCampHistory.
			if (obj.GetType() != typeof(TTrialsCampHistory))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TTrialsCampHistory), obj.GetType());
			}
			// unHeroID is 64-bit, and unCurHP and unAnger are uint.
			ProtoWriter.WriteUInt64(obj.unHeroID, dest);
			ProtoWriter.WriteUInt32(obj.unCurHP, dest);
			ProtoWriter.WriteUInt32(obj.unAnger, dest);
		}
		/// <summary>
		/// Reads unHeroID, unCurHP and unAnger in the order WriteTTrialsCampHistory writes them.
		/// </summary>
		private static TTrialsCampHistory ReadTTrialsCampHistory(TTrialsCampHistory obj, ProtoReader source)
		{
			// A null obj gives a new noted instance; otherwise the supplied one is overwritten.
			if (obj == null)
			{
				TTrialsCampHistory created = new TTrialsCampHistory();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				TTrialsCampHistory created = new TTrialsCampHistory();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The 64-bit read must stay first to match WriteUInt64 in WriteTTrialsCampHistory.
			ulong unHeroID = source.ReadUInt64();
			obj.unHeroID = unHeroID;
			if (obj == null)
			{
				TTrialsCampHistory created = new TTrialsCampHistory();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint unCurHP = source.ReadUInt32();
			obj.unCurHP = unCurHP;
			if (obj == null)
			{
				TTrialsCampHistory created = new TTrialsCampHistory();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint unAnger = source.ReadUInt32();
			obj.unAnger = unAnger;
			if (obj == null)
			{
				TTrialsCampHistory created = new TTrialsCampHistory();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes UserBattleInfo as roleId and heros, in the order ReadUserBattleInfo reads them.
		/// </summary>
		private static void WriteUserBattleInfo(UserBattleInfo obj, ProtoWriter dest)
		{
			// The battle info record is checked for its exact type before writing.
			if (obj.GetType() != typeof(UserBattleInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(UserBattleInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.roleId, dest);
			// roleId is followed by a 16-bit count and then each HeroShowInfo. A null heros list
			// writes neither the count nor any entries.
			List<HeroShowInfo> heros = obj.heros;
			if (heros != null)
			{
				int count = heros.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (HeroShowInfo item in heros)
				{
					WriteHeroShowInfo(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads roleId and heros in the order WriteUserBattleInfo writes them.
		/// </summary>
		private static UserBattleInfo ReadUserBattleInfo(UserBattleInfo obj, ProtoReader source)
		{
			// A supplied UserBattleInfo has roleId overwritten and heroes appended. Passing null
			// gives a new noted instance.
			if (obj == null)
			{
				UserBattleInfo created = new UserBattleInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				UserBattleInfo created = new UserBattleInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint roleId = source.ReadUInt32();
			obj.roleId = roleId;
			if (obj == null)
			{
				UserBattleInfo created = new UserBattleInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// Heroes read here are added after any entries already in obj.heros.
			List<HeroShowInfo> heros = obj.heros;
			if (heros == null)
			{
				heros = new List<HeroShowInfo>();
			}
			// The prefix gives the number of HeroShowInfo records. For example, 5 makes five
			// ReadHeroShowInfo calls, each with a null target.
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				heros.Add(ReadHeroShowInfo(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				UserBattleInfo created = new UserBattleInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
	}
}
