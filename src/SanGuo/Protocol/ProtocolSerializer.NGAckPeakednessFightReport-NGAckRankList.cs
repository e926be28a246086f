/*
 * Serializes and deserializes a group of acknowledgement message types as flat, untagged runs of
 * fixed-order values, with one Write/Read pair per type on the shared ProtocolSerializer partial
 * class. Each writer first checks that the object's runtime type is exactly the declared type. It
 * then emits scalar fields in a fixed sequence and each non-null list as a 16-bit count followed
 * by its elements, handing each element to the matching helper such as WriteIdCount or
 * WritePersonInfo. Each reader takes an existing instance or null, and when given null it creates
 * a new instance and passes it to ProtoReader.NoteObject. The reader then consumes the same fields
 * in the same order, calling the element reader with null for every list entry. No field tags
 * appear in the stream, so a writer and its reader must stay in exact step: adding, removing or
 * reordering a field on one side shifts every later value on the other.
 */
namespace SanGuo.Protocol
{
	using OneBuf;
	using OneBuf.Meta;
	using System.Collections.Generic;
	
	
	/// <summary>
	/// Represents a type-model and serializer for protocol buffer messages.
	/// </summary>
	public sealed partial class ProtocolSerializer : TypeModel
	{
		
		/// <summary>
		/// Writes atkuid and then defuid as 32-bit unsigned values, followed by the report bytes.
		/// When report is null, nothing follows the two ids. This field order is the order
		/// ReadNGAckPeakednessFightReport consumes.
		/// </summary>
		private static void WriteNGAckPeakednessFightReport(NGAckPeakednessFightReport obj, ProtoWriter dest)
		{
			// This is an exact type comparison, not an is-check, so a subclass instance goes to
			// ThrowUnexpectedSubtype before any byte is written. Every writer in this class opens
			// with the same guard for its own type.
			if (obj.GetType() != typeof(NGAckPeakednessFightReport))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPeakednessFightReport), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.atkuid, dest);
			ProtoWriter.WriteUInt32(obj.defuid, dest);
			// The report array reaches ProtoWriter.WriteBytes only when it is non-null; how the
			// array is framed is decided inside ProtoWriter.
			byte[] report = obj.report;
			if (report != null)
			{
				ProtoWriter.WriteBytes(report, dest);
			}
		}
		/// <summary>
		/// Fills obj when one is passed, otherwise builds a fresh NGAckPeakednessFightReport. The
		/// returned reference is the instance that received the values, so callers should use the
		/// return value rather than the argument they passed in.
		/// </summary>
		private static NGAckPeakednessFightReport ReadNGAckPeakednessFightReport(NGAckPeakednessFightReport obj, ProtoReader source)
		{
			// A newly constructed instance is passed to ProtoReader.NoteObject before any of its
			// fields are read, so NoteObject sees the object before its contents are filled in.
			if (obj == null)
			{
				NGAckPeakednessFightReport created = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckPeakednessFightReport created = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The two ids are read as 32-bit unsigned values in the same order the writer emitted
			// them. Swapping these reads would silently exchange the atkuid and defuid values.
			uint intValue = source.ReadUInt32();
			obj.atkuid = intValue;
			if (obj == null)
			{
				NGAckPeakednessFightReport created = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.defuid = intValue;
			if (obj == null)
			{
				NGAckPeakednessFightReport created = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byte[] report = obj.report;
			// AppendBytes receives the current report array, which is null on a freshly created
			// object. Its result replaces obj.report only when non-null, so a null result leaves
			// any existing array in place.
			report = ProtoReader.AppendBytes(report, source);
			if (report != null)
			{
				obj.report = report;
			}
			if (obj == null)
			{
				NGAckPeakednessFightReport created = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes four 32-bit unsigned fields in the order reporttype, remainsec, status, level,
		/// then the displayrwd list, with each entry encoded by WriteIdCount.
		/// </summary>
		private static void WriteNGAckPraiseCommentInfo(NGAckPraiseCommentInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPraiseCommentInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPraiseCommentInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.reporttype, dest);
			ProtoWriter.WriteUInt32(obj.remainsec, dest);
			ProtoWriter.WriteUInt32(obj.status, dest);
			ProtoWriter.WriteUInt32(obj.level, dest);
			List<IdCount> displayrwd = obj.displayrwd;
			if (displayrwd != null)
			{
				int count = displayrwd.Count;
				// The list length is narrowed to 16 bits and written before the elements. For
				// example, a displayrwd of 3 items writes the count 3 and then three IdCount
				// records back to back, which is the layout the reader's countdown loop expects.
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (IdCount item in displayrwd)
				{
					WriteIdCount(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads the four scalars in writer order, then the reward count, then that many IdCount
		/// records.
		/// </summary>
		private static NGAckPraiseCommentInfo ReadNGAckPraiseCommentInfo(NGAckPraiseCommentInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPraiseCommentInfo created = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckPraiseCommentInfo created = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint intValue = source.ReadUInt32();
			obj.reporttype = intValue;
			if (obj == null)
			{
				NGAckPraiseCommentInfo created = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.remainsec = intValue;
			if (obj == null)
			{
				NGAckPraiseCommentInfo created = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.status = intValue;
			if (obj == null)
			{
				NGAckPraiseCommentInfo created = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.level = intValue;
			if (obj == null)
			{
				NGAckPraiseCommentInfo created = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// An existing displayrwd list is added to rather than cleared, so reading into a
			// reused object puts the decoded entries after any that are already present.
			List<IdCount> displayrwd = obj.displayrwd;
			if (displayrwd == null)
			{
				displayrwd = new List<IdCount>();
			}
			// The loop counts down from the 16-bit count. A count of 0 reads no elements, while a
			// count of 2 calls ReadIdCount twice, each time with null, so every entry is a newly
			// built object.
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				displayrwd.Add(ReadIdCount(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPraiseCommentInfo created = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes only reporttype, a single 32-bit unsigned value.
		/// </summary>
		private static void WriteNGAckPraiseCommentReport(NGAckPraiseCommentReport obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPraiseCommentReport))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPraiseCommentReport), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.reporttype, dest);
		}
		/// <summary>
		/// Mirrors the writer with a single 32-bit read into reporttype.
		/// </summary>
		private static NGAckPraiseCommentReport ReadNGAckPraiseCommentReport(NGAckPraiseCommentReport obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPraiseCommentReport created = new NGAckPraiseCommentReport();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckPraiseCommentReport created = new NGAckPraiseCommentReport();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint reporttype = source.ReadUInt32();
			obj.reporttype = reporttype;
			if (obj == null)
			{
				NGAckPraiseCommentReport created = new NGAckPraiseCommentReport();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes reporttype and then the rwdlist entries, using the same count-then-IdCount layout
		/// as displayrwd.
		/// </summary>
		private static void WriteNGAckPraiseCommentReward(NGAckPraiseCommentReward obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPraiseCommentReward))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPraiseCommentReward), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.reporttype, dest);
			List<IdCount> rwdlist = obj.rwdlist;
			if (rwdlist != null)
			{
				int count = rwdlist.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (IdCount item in rwdlist)
				{
					WriteIdCount(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads reporttype, then the 16-bit count, then that many IdCount entries, which are added
		/// after any entries already in the list taken from obj.
		/// </summary>
		private static NGAckPraiseCommentReward ReadNGAckPraiseCommentReward(NGAckPraiseCommentReward obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPraiseCommentReward created = new NGAckPraiseCommentReward();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckPraiseCommentReward created = new NGAckPraiseCommentReward();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint reporttype = source.ReadUInt32();
			obj.reporttype = reporttype;
			if (obj == null)
			{
				NGAckPraiseCommentReward created = new NGAckPraiseCommentReward();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<IdCount> rwdlist = obj.rwdlist;
			if (rwdlist == null)
			{
				rwdlist = new List<IdCount>();
			}
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				rwdlist.Add(ReadIdCount(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPraiseCommentReward created = new NGAckPraiseCommentReward();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes state and openTime as 32-bit values, join and mode as single bytes, and loop as a
		/// 32-bit value. Because the widths are mixed, the reader must use ReadByte for exactly the
		/// two middle fields.
		/// </summary>
		private static void WriteNGAckProgress(NGAckProgress obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckProgress))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckProgress), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.state, dest);
			ProtoWriter.WriteUInt32(obj.openTime, dest);
			ProtoWriter.WriteByte(obj.join, dest);
			ProtoWriter.WriteByte(obj.mode, dest);
			ProtoWriter.WriteUInt32(obj.loop, dest);
		}
		private static NGAckProgress ReadNGAckProgress(NGAckProgress obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckProgress created = new NGAckProgress();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckProgress created = new NGAckProgress();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint intValue = source.ReadUInt32();
			obj.state = intValue;
			if (obj == null)
			{
				NGAckProgress created = new NGAckProgress();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.openTime = intValue;
			if (obj == null)
			{
				NGAckProgress created = new NGAckProgress();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// join and mode are each read with ReadByte to match the WriteByte calls in the
			// writer. Any other read width here would shift the position of loop and of everything
			// after it.
			byte byteValue = source.ReadByte();
			obj.join = byteValue;
			if (obj == null)
			{
				NGAckProgress created = new NGAckProgress();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			byteValue = source.ReadByte();
			obj.mode = byteValue;
			if (obj == null)
			{
				NGAckProgress created = new NGAckProgress();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.loop = intValue;
			if (obj == null)
			{
				NGAckProgress created = new NGAckProgress();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes the 64-bit version, then two lists of NGTLeagueSummary. activeList comes before
		/// newList, and each list gets its own 16-bit count followed by its entries.
		/// </summary>
		private static void WriteNGAckProLeagueList(NGAckProLeagueList obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckProLeagueList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckProLeagueList), obj.GetType());
			}
			ProtoWriter.WriteUInt64(obj.version, dest);
			List<NGTLeagueSummary> activeList = obj.activeList;
			if (activeList != null)
			{
				int count = activeList.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (NGTLeagueSummary item in activeList)
				{
					WriteNGTLeagueSummary(item, dest);
				}
			}
			List<NGTLeagueSummary> newList = obj.newList;
			if (newList != null)
			{
				int count = newList.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (NGTLeagueSummary item in newList)
				{
					WriteNGTLeagueSummary(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads version as a 64-bit value, then two count-prefixed runs of NGTLeagueSummary. The
		/// count variable is reused, so each run's count is read just before its own elements.
		/// </summary>
		private static NGAckProLeagueList ReadNGAckProLeagueList(NGAckProLeagueList obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckProLeagueList created = new NGAckProLeagueList();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckProLeagueList created = new NGAckProLeagueList();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			ulong version = source.ReadUInt64();
			obj.version = version;
			if (obj == null)
			{
				NGAckProLeagueList created = new NGAckProLeagueList();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// activeList entries are decoded first, matching the writer's order, and each entry
			// comes from ReadNGTLeagueSummary(null, source).
			List<NGTLeagueSummary> list = obj.activeList;
			if (list == null)
			{
				list = new List<NGTLeagueSummary>();
			}
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				list.Add(ReadNGTLeagueSummary(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckProLeagueList created = new NGAckProLeagueList();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			// The same local list variable now switches to newList, so entries from the second
			// count go to that field's list and not to activeList.
			list = obj.newList;
			if (list == null)
			{
				list = new List<NGTLeagueSummary>();
			}
			// The first loop left count at zero, so it is reloaded from the stream here; the
			// second run can be empty or longer than the first.
			count = source.ReadUInt16();
			while (count != 0)
			{
				list.Add(ReadNGTLeagueSummary(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckProLeagueList created = new NGAckProLeagueList();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		
		/// <summary>
		/// Writes module and count as 32-bit values before the PersonInfolist run. The scalar count
		/// field is a separate value from the 16-bit length written for the list, and nothing here
		/// ties the two together.
		/// </summary>
		private static void WriteNGAckPullModulePersons(NGAckPullModulePersons obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPullModulePersons))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPullModulePersons), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.module, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
			List<PersonInfo> personInfolist = obj.PersonInfolist;
			if (personInfolist != null)
			{
				int count = personInfolist.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (PersonInfo item in personInfolist)
				{
					WritePersonInfo(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads module and count, then the person list. The local ushort count is the list length
		/// taken from the stream and is distinct from obj.count.
		/// </summary>
		private static NGAckPullModulePersons ReadNGAckPullModulePersons(NGAckPullModulePersons obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPullModulePersons created = new NGAckPullModulePersons();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckPullModulePersons created = new NGAckPullModulePersons();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint intValue = source.ReadUInt32();
			obj.module = intValue;
			if (obj == null)
			{
				NGAckPullModulePersons created = new NGAckPullModulePersons();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.count = intValue;
			if (obj == null)
			{
				NGAckPullModulePersons created = new NGAckPullModulePersons();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<PersonInfo> personInfolist = obj.PersonInfolist;
			if (personInfolist == null)
			{
				personInfolist = new List<PersonInfo>();
			}
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				personInfolist.Add(ReadPersonInfo(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPullModulePersons created = new NGAckPullModulePersons();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// This message carries only the PersonInfolist run, so a null list writes nothing at all
		/// for it.
		/// </summary>
		private static void WriteNGAckPullOfflinePersons(NGAckPullOfflinePersons obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPullOfflinePersons))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPullOfflinePersons), obj.GetType());
			}
			List<PersonInfo> personInfolist = obj.PersonInfolist;
			if (personInfolist != null)
			{
				int count = personInfolist.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (PersonInfo item in personInfolist)
				{
					WritePersonInfo(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads one 16-bit count and then that many PersonInfo records through ReadPersonInfo,
		/// each started from null.
		/// </summary>
		private static NGAckPullOfflinePersons ReadNGAckPullOfflinePersons(NGAckPullOfflinePersons obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPullOfflinePersons created = new NGAckPullOfflinePersons();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckPullOfflinePersons created = new NGAckPullOfflinePersons();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<PersonInfo> personInfolist = obj.PersonInfolist;
			if (personInfolist == null)
			{
				personInfolist = new List<PersonInfo>();
			}
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				personInfolist.Add(ReadPersonInfo(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPullOfflinePersons created = new NGAckPullOfflinePersons();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes nine 32-bit unsigned fields in a fixed sequence, from pvebosslv through
		/// resetusedcount, followed by the SpotList run of TPVEBossSpot entries.
		/// </summary>
		private static void WriteNGAckPvebossBaseInfo(NGAckPvebossBaseInfo obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPvebossBaseInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPvebossBaseInfo), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.pvebosslv, dest);
			ProtoWriter.WriteUInt32(obj.savecount, dest);
			ProtoWriter.WriteUInt32(obj.bosscount, dest);
			ProtoWriter.WriteUInt32(obj.bossid, dest);
			ProtoWriter.WriteUInt32(obj.oribosshp, dest);
			ProtoWriter.WriteUInt32(obj.bosshp, dest);
			ProtoWriter.WriteUInt32(obj.damagerank, dest);
			ProtoWriter.WriteUInt32(obj.damage, dest);
			ProtoWriter.WriteUInt32(obj.resetusedcount, dest);
			List<TPVEBossSpot> spotList = obj.SpotList;
			if (spotList != null)
			{
				int count = spotList.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (TPVEBossSpot item in spotList)
				{
					WriteTPVEBossSpot(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads the nine 32-bit values into the same fields in the same sequence as the writer,
		/// then the SpotList entries through ReadTPVEBossSpot. A new scalar has to be inserted at
		/// the same position on both sides.
		/// </summary>
		private static NGAckPvebossBaseInfo ReadNGAckPvebossBaseInfo(NGAckPvebossBaseInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint intValue = source.ReadUInt32();
			obj.pvebosslv = intValue;
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.savecount = intValue;
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.bosscount = intValue;
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.bossid = intValue;
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.oribosshp = intValue;
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.bosshp = intValue;
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.damagerank = intValue;
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.damage = intValue;
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			intValue = source.ReadUInt32();
			obj.resetusedcount = intValue;
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<TPVEBossSpot> spotList = obj.SpotList;
			if (spotList == null)
			{
				spotList = new List<TPVEBossSpot>();
			}
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				spotList.Add(ReadTPVEBossSpot(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPvebossBaseInfo created = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		
		/// <summary>
		/// Writes two count-prefixed lists and no scalar fields: dropList as NGPVEDropItem records,
		/// then herosInfo as NGBattleHero records.
		/// </summary>
		private static void WriteNGAckPVESweepDrop(NGAckPVESweepDrop obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPVESweepDrop))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPVESweepDrop), obj.GetType());
			}
			List<NGPVEDropItem> dropList = obj.dropList;
			if (dropList != null)
			{
				int count = dropList.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (NGPVEDropItem item in dropList)
				{
					WriteNGPVEDropItem(item, dest);
				}
			}
			List<NGBattleHero> herosInfo = obj.herosInfo;
			if (herosInfo != null)
			{
				int count = herosInfo.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (NGBattleHero item in herosInfo)
				{
					WriteNGBattleHero(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads dropList and then herosInfo. The count variable is read again from the stream
		/// before the second loop, because the first loop leaves it at zero.
		/// </summary>
		private static NGAckPVESweepDrop ReadNGAckPVESweepDrop(NGAckPVESweepDrop obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPVESweepDrop created = new NGAckPVESweepDrop();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckPVESweepDrop created = new NGAckPVESweepDrop();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<NGPVEDropItem> dropList = obj.dropList;
			if (dropList == null)
			{
				dropList = new List<NGPVEDropItem>();
			}
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				dropList.Add(ReadNGPVEDropItem(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPVESweepDrop created = new NGAckPVESweepDrop();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<NGBattleHero> herosInfo = obj.herosInfo;
			if (herosInfo == null)
			{
				herosInfo = new List<NGBattleHero>();
			}
			count = source.ReadUInt16();
			while (count != 0)
			{
				herosInfo.Add(ReadNGBattleHero(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPVESweepDrop created = new NGAckPVESweepDrop();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes the ranks list as a 16-bit count followed by Race1Rank records.
		/// </summary>
		private static void WriteNGAckRace1Rank(NGAckRace1Rank obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckRace1Rank))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckRace1Rank), obj.GetType());
			}
			List<Race1Rank> ranks = obj.ranks;
			if (ranks != null)
			{
				int count = ranks.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (Race1Rank item in ranks)
				{
					WriteRace1Rank(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads a 16-bit count and decodes that many Race1Rank records, each a new object from
		/// ReadRace1Rank(null, source).
		/// </summary>
		private static NGAckRace1Rank ReadNGAckRace1Rank(NGAckRace1Rank obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckRace1Rank created = new NGAckRace1Rank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckRace1Rank created = new NGAckRace1Rank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<Race1Rank> ranks = obj.ranks;
			if (ranks == null)
			{
				ranks = new List<Race1Rank>();
			}
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				ranks.Add(ReadRace1Rank(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckRace1Rank created = new NGAckRace1Rank();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes index as a 32-bit value, then the items list as Race1Summary records.
		/// </summary>
		private static void WriteNGAckRace1Summary(NGAckRace1Summary obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckRace1Summary))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckRace1Summary), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.index, dest);
			List<Race1Summary> items = obj.items;
			if (items != null)
			{
				int count = items.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (Race1Summary item in items)
				{
					WriteRace1Summary(item, dest);
				}
			}
		}
		/// <summary>
		/// Reads index and then the Race1Summary entries, in the order the writer emitted them.
		/// </summary>
		private static NGAckRace1Summary ReadNGAckRace1Summary(NGAckRace1Summary obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckRace1Summary created = new NGAckRace1Summary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			if (obj == null)
			{
				NGAckRace1Summary created = new NGAckRace1Summary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			uint index = source.ReadUInt32();
			obj.index = index;
			if (obj == null)
			{
				NGAckRace1Summary created = new NGAckRace1Summary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			List<Race1Summary> items = obj.items;
			if (items == null)
			{
				items = new List<Race1Summary>();
			}
			ushort count = source.ReadUInt16();
			while (count != 0)
			{
				items.Add(ReadRace1Summary(null, source));
				count -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckRace1Summary created = new NGAckRace1Summary();
				ProtoReader.NoteObject(created, source);
				obj = created;
			}
			return obj;
		}
		
		/// <summary>
		/// Writes type as one byte, total and selfscore as 32-bit values, then the listdata run of
		/// TRankItem records through WriteTRankItem.
		/// </summary>
		private static void WriteNGAckRankList(NGAckRankList obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckRankList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckRankList), obj.GetType());
			}
			// type takes one byte on the wire, so any reader of this message must read a byte here
			// before the two 32-bit values.
			ProtoWriter.WriteByte(obj.type, dest);
			ProtoWriter.WriteUInt32(obj.total, dest);
			ProtoWriter.WriteUInt32(obj.selfscore, dest);
			List<TRankItem> listdata = obj.listdata;
			if (listdata != null)
			{
				int count = listdata.Count;
				ProtoWriter.WriteUInt16((ushort)count, dest);
				foreach (TRankItem item in listdata)
				{
					WriteTRankItem(item, dest);
				}
			}
		}
	}
}
