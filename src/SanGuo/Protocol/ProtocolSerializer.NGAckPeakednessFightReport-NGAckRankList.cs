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
		/// Writes NGAckPeakednessFightReport as attacker id, defender id, then the raw report
		/// bytes, in exactly the order ReadNGAckPeakednessFightReport consumes them.
		/// </summary>
		private static void WriteNGAckPeakednessFightReport(NGAckPeakednessFightReport obj, ProtoWriter dest)
		{
			// Only the exact type is accepted. The wire format carries no type tag, so a derived
			// instance would lose its extra fields and is rejected instead.
			if (obj.GetType() != typeof(NGAckPeakednessFightReport))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPeakednessFightReport), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.atkuid, dest);
			ProtoWriter.WriteUInt32(obj.defuid, dest);
			byte[] tmp3 = obj.report;
			// A null report writes nothing at all, so the message then ends after the two ids.
			if (tmp3 != null)
			{
				ProtoWriter.WriteBytes(tmp3, dest);
			}
		}
		/// <summary>
		/// Reads fields in the same order the writer emits them. When obj is null, a fresh instance
		/// is created and registered with the reader before any field is filled.
		/// </summary>
		private static NGAckPeakednessFightReport ReadNGAckPeakednessFightReport(NGAckPeakednessFightReport obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPeakednessFightReport tmp4 = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(tmp4, source);
				obj = tmp4;
			}
			if (obj == null)
			{
				NGAckPeakednessFightReport tmp5 = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(tmp5, source);
				obj = tmp5;
			}
			uint tmp6 = source.ReadUInt32();
			obj.atkuid = tmp6;
			if (obj == null)
			{
				NGAckPeakednessFightReport tmp7 = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(tmp7, source);
				obj = tmp7;
			}
			tmp6 = source.ReadUInt32();
			obj.defuid = tmp6;
			if (obj == null)
			{
				NGAckPeakednessFightReport tmp8 = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(tmp8, source);
				obj = tmp8;
			}
			byte[] tmp9 = obj.report;
			// AppendBytes adds the incoming bytes to any array already on obj, so a reused object
			// grows its report rather than replacing it.
			tmp9 = ProtoReader.AppendBytes(tmp9, source);
			// The field is only overwritten when the reader returns an array, so an existing
			// report survives a null result.
			if (tmp9 != null)
			{
				obj.report = tmp9;
			}
			if (obj == null)
			{
				NGAckPeakednessFightReport tmp10 = new NGAckPeakednessFightReport();
				ProtoReader.NoteObject(tmp10, source);
				obj = tmp10;
			}
			return obj;
		}
		
		/// <summary>
		/// Layout is four 32-bit values followed by a 16-bit count and that many IdCount entries.
		/// Adding, removing or reordering a field here needs the same change in
		/// ReadNGAckPraiseCommentInfo.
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
			List<IdCount> tmp5 = obj.displayrwd;
			// A null list writes neither count nor entries. An empty list writes a count of 0.
			if (tmp5 != null)
			{
				List<IdCount> tmp6 = tmp5;
				int tmp7 = tmp6.Count;
				// The cast keeps only the low 16 bits of the count. For example, 65,537 entries
				// send a count of 1 while all 65,537 entries are still written.
				ProtoWriter.WriteUInt16((ushort)tmp7, dest);
				foreach (IdCount tmp8 in tmp6)
				{
					WriteIdCount(tmp8, dest);
				}
			}
		}
		/// <summary>
		/// Field order must mirror WriteNGAckPraiseCommentInfo, because nothing on the wire marks
		/// where one field ends.
		/// </summary>
		private static NGAckPraiseCommentInfo ReadNGAckPraiseCommentInfo(NGAckPraiseCommentInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPraiseCommentInfo tmp11 = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(tmp11, source);
				obj = tmp11;
			}
			if (obj == null)
			{
				NGAckPraiseCommentInfo tmp12 = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(tmp12, source);
				obj = tmp12;
			}
			uint tmp13 = source.ReadUInt32();
			obj.reporttype = tmp13;
			if (obj == null)
			{
				NGAckPraiseCommentInfo tmp14 = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(tmp14, source);
				obj = tmp14;
			}
			tmp13 = source.ReadUInt32();
			obj.remainsec = tmp13;
			if (obj == null)
			{
				NGAckPraiseCommentInfo tmp15 = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(tmp15, source);
				obj = tmp15;
			}
			tmp13 = source.ReadUInt32();
			obj.status = tmp13;
			if (obj == null)
			{
				NGAckPraiseCommentInfo tmp16 = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(tmp16, source);
				obj = tmp16;
			}
			tmp13 = source.ReadUInt32();
			obj.level = tmp13;
			if (obj == null)
			{
				NGAckPraiseCommentInfo tmp17 = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(tmp17, source);
				obj = tmp17;
			}
			List<IdCount> tmp18 = obj.displayrwd;
			if (tmp18 == null)
			{
				tmp18 = new List<IdCount>();
			}
			// The count is unsigned 16-bit, so at most 65,535 entries follow. A count of 0 reads
			// no entries.
			ushort tmp19 = source.ReadUInt16();
			while (tmp19 != 0)
			{
				// Each entry is read into a new IdCount, because null asks ReadIdCount to allocate
				// one.
				tmp18.Add(ReadIdCount(null, source));
				tmp19 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPraiseCommentInfo tmp20 = new NGAckPraiseCommentInfo();
				ProtoReader.NoteObject(tmp20, source);
				obj = tmp20;
			}
			return obj;
		}
		
		/// <summary>
		/// The message is a single 32-bit report type.
		/// </summary>
		private static void WriteNGAckPraiseCommentReport(NGAckPraiseCommentReport obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPraiseCommentReport))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPraiseCommentReport), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.reporttype, dest);
		}
		private static NGAckPraiseCommentReport ReadNGAckPraiseCommentReport(NGAckPraiseCommentReport obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPraiseCommentReport tmp21 = new NGAckPraiseCommentReport();
				ProtoReader.NoteObject(tmp21, source);
				obj = tmp21;
			}
			if (obj == null)
			{
				NGAckPraiseCommentReport tmp22 = new NGAckPraiseCommentReport();
				ProtoReader.NoteObject(tmp22, source);
				obj = tmp22;
			}
			uint tmp23 = source.ReadUInt32();
			obj.reporttype = tmp23;
			if (obj == null)
			{
				NGAckPraiseCommentReport tmp24 = new NGAckPraiseCommentReport();
				ProtoReader.NoteObject(tmp24, source);
				obj = tmp24;
			}
			return obj;
		}
		
		/// <summary>
		/// Layout is the report type followed by a count-prefixed IdCount list, matching
		/// ReadNGAckPraiseCommentReward.
		/// </summary>
		private static void WriteNGAckPraiseCommentReward(NGAckPraiseCommentReward obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPraiseCommentReward))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPraiseCommentReward), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.reporttype, dest);
			List<IdCount> tmp5 = obj.rwdlist;
			// A null reward list writes no count, while an empty one writes 0.
			if (tmp5 != null)
			{
				List<IdCount> tmp6 = tmp5;
				int tmp7 = tmp6.Count;
				// Counts above 65,535 wrap, because only 16 bits are sent.
				ProtoWriter.WriteUInt16((ushort)tmp7, dest);
				foreach (IdCount tmp8 in tmp6)
				{
					WriteIdCount(tmp8, dest);
				}
			}
		}
		private static NGAckPraiseCommentReward ReadNGAckPraiseCommentReward(NGAckPraiseCommentReward obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPraiseCommentReward tmp25 = new NGAckPraiseCommentReward();
				ProtoReader.NoteObject(tmp25, source);
				obj = tmp25;
			}
			if (obj == null)
			{
				NGAckPraiseCommentReward tmp26 = new NGAckPraiseCommentReward();
				ProtoReader.NoteObject(tmp26, source);
				obj = tmp26;
			}
			uint tmp27 = source.ReadUInt32();
			obj.reporttype = tmp27;
			if (obj == null)
			{
				NGAckPraiseCommentReward tmp28 = new NGAckPraiseCommentReward();
				ProtoReader.NoteObject(tmp28, source);
				obj = tmp28;
			}
			List<IdCount> tmp29 = obj.rwdlist;
			if (tmp29 == null)
			{
				tmp29 = new List<IdCount>();
			}
			// Reads exactly as many IdCount entries as the 16-bit prefix states.
			ushort tmp30 = source.ReadUInt16();
			while (tmp30 != 0)
			{
				tmp29.Add(ReadIdCount(null, source));
				tmp30 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPraiseCommentReward tmp31 = new NGAckPraiseCommentReward();
				ProtoReader.NoteObject(tmp31, source);
				obj = tmp31;
			}
			return obj;
		}
		
		/// <summary>
		/// Layout is state and openTime as 32-bit values, join and mode as single bytes, then loop
		/// as a 32-bit value. The mixed widths mean the reader must use the same sizes in the same
		/// order.
		/// </summary>
		private static void WriteNGAckProgress(NGAckProgress obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckProgress))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckProgress), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.state, dest);
			ProtoWriter.WriteUInt32(obj.openTime, dest);
			// join and mode take one byte each on the wire, so their values are limited to 0
			// through 255.
			ProtoWriter.WriteByte(obj.join, dest);
			ProtoWriter.WriteByte(obj.mode, dest);
			ProtoWriter.WriteUInt32(obj.loop, dest);
		}
		/// <summary>
		/// Mirrors WriteNGAckProgress, with two ReadByte calls between the 32-bit fields.
		/// </summary>
		private static NGAckProgress ReadNGAckProgress(NGAckProgress obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckProgress tmp32 = new NGAckProgress();
				ProtoReader.NoteObject(tmp32, source);
				obj = tmp32;
			}
			if (obj == null)
			{
				NGAckProgress tmp33 = new NGAckProgress();
				ProtoReader.NoteObject(tmp33, source);
				obj = tmp33;
			}
			uint tmp34 = source.ReadUInt32();
			obj.state = tmp34;
			if (obj == null)
			{
				NGAckProgress tmp35 = new NGAckProgress();
				ProtoReader.NoteObject(tmp35, source);
				obj = tmp35;
			}
			tmp34 = source.ReadUInt32();
			obj.openTime = tmp34;
			if (obj == null)
			{
				NGAckProgress tmp36 = new NGAckProgress();
				ProtoReader.NoteObject(tmp36, source);
				obj = tmp36;
			}
			byte tmp37 = source.ReadByte();
			obj.join = tmp37;
			if (obj == null)
			{
				NGAckProgress tmp38 = new NGAckProgress();
				ProtoReader.NoteObject(tmp38, source);
				obj = tmp38;
			}
			tmp37 = source.ReadByte();
			obj.mode = tmp37;
			if (obj == null)
			{
				NGAckProgress tmp39 = new NGAckProgress();
				ProtoReader.NoteObject(tmp39, source);
				obj = tmp39;
			}
			tmp34 = source.ReadUInt32();
			obj.loop = tmp34;
			if (obj == null)
			{
				NGAckProgress tmp40 = new NGAckProgress();
				ProtoReader.NoteObject(tmp40, source);
				obj = tmp40;
			}
			return obj;
		}
		
		/// <summary>
		/// Layout is a 64-bit version, then two count-prefixed NGTLeagueSummary lists, active first
		/// and new second. Swapping the two blocks would swap the lists on the reading side.
		/// </summary>
		private static void WriteNGAckProLeagueList(NGAckProLeagueList obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckProLeagueList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckProLeagueList), obj.GetType());
			}
			ProtoWriter.WriteUInt64(obj.version, dest);
			List<NGTLeagueSummary> tmp5 = obj.activeList;
			// A null activeList writes no count, so the newList count would come straight after
			// the version.
			if (tmp5 != null)
			{
				List<NGTLeagueSummary> tmp6 = tmp5;
				int tmp7 = tmp6.Count;
				// Only the low 16 bits of the count are sent, for example 70,000 entries become a
				// prefix of 4,464.
				ProtoWriter.WriteUInt16((ushort)tmp7, dest);
				foreach (NGTLeagueSummary tmp8 in tmp6)
				{
					WriteNGTLeagueSummary(tmp8, dest);
				}
			}
			List<NGTLeagueSummary> tmp9 = obj.newList;
			if (tmp9 != null)
			{
				List<NGTLeagueSummary> tmp10 = tmp9;
				int tmp11 = tmp10.Count;
				ProtoWriter.WriteUInt16((ushort)tmp11, dest);
				foreach (NGTLeagueSummary tmp12 in tmp10)
				{
					WriteNGTLeagueSummary(tmp12, dest);
				}
			}
		}
		/// <summary>
		/// Reads the version, then the active list, then the new list, each list preceded by its
		/// own 16-bit count.
		/// </summary>
		private static NGAckProLeagueList ReadNGAckProLeagueList(NGAckProLeagueList obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckProLeagueList tmp46 = new NGAckProLeagueList();
				ProtoReader.NoteObject(tmp46, source);
				obj = tmp46;
			}
			if (obj == null)
			{
				NGAckProLeagueList tmp47 = new NGAckProLeagueList();
				ProtoReader.NoteObject(tmp47, source);
				obj = tmp47;
			}
			ulong tmp48 = source.ReadUInt64();
			obj.version = tmp48;
			if (obj == null)
			{
				NGAckProLeagueList tmp49 = new NGAckProLeagueList();
				ProtoReader.NoteObject(tmp49, source);
				obj = tmp49;
			}
			List<NGTLeagueSummary> tmp50 = obj.activeList;
			if (tmp50 == null)
			{
				tmp50 = new List<NGTLeagueSummary>();
			}
			ushort tmp51 = source.ReadUInt16();
			while (tmp51 != 0)
			{
				tmp50.Add(ReadNGTLeagueSummary(null, source));
				tmp51 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckProLeagueList tmp52 = new NGAckProLeagueList();
				ProtoReader.NoteObject(tmp52, source);
				obj = tmp52;
			}
			// The same local variables are reused for the second list, which is read only after
			// the first list's entries are fully consumed.
			tmp50 = obj.newList;
			if (tmp50 == null)
			{
				tmp50 = new List<NGTLeagueSummary>();
			}
			tmp51 = source.ReadUInt16();
			while (tmp51 != 0)
			{
				tmp50.Add(ReadNGTLeagueSummary(null, source));
				tmp51 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckProLeagueList tmp53 = new NGAckProLeagueList();
				ProtoReader.NoteObject(tmp53, source);
				obj = tmp53;
			}
			return obj;
		}
		
		
		/// <summary>
		/// Layout is module and count as 32-bit values, then a 16-bit-prefixed PersonInfo list. The
		/// 32-bit count field is sent separately from the list length and is not derived from it
		/// here.
		/// </summary>
		private static void WriteNGAckPullModulePersons(NGAckPullModulePersons obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPullModulePersons))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPullModulePersons), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.module, dest);
			ProtoWriter.WriteUInt32(obj.count, dest);
			List<PersonInfo> tmp7 = obj.PersonInfolist;
			if (tmp7 != null)
			{
				List<PersonInfo> tmp8 = tmp7;
				int tmp9 = tmp8.Count;
				// The list length goes as an unsigned 16-bit prefix, so it wraps past 65,535.
				ProtoWriter.WriteUInt16((ushort)tmp9, dest);
				foreach (PersonInfo tmp10 in tmp8)
				{
					WritePersonInfo(tmp10, dest);
				}
			}
		}
		/// <summary>
		/// Field order matches WriteNGAckPullModulePersons: module, count, then the list entries.
		/// </summary>
		private static NGAckPullModulePersons ReadNGAckPullModulePersons(NGAckPullModulePersons obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPullModulePersons tmp54 = new NGAckPullModulePersons();
				ProtoReader.NoteObject(tmp54, source);
				obj = tmp54;
			}
			if (obj == null)
			{
				NGAckPullModulePersons tmp55 = new NGAckPullModulePersons();
				ProtoReader.NoteObject(tmp55, source);
				obj = tmp55;
			}
			uint tmp56 = source.ReadUInt32();
			obj.module = tmp56;
			if (obj == null)
			{
				NGAckPullModulePersons tmp57 = new NGAckPullModulePersons();
				ProtoReader.NoteObject(tmp57, source);
				obj = tmp57;
			}
			tmp56 = source.ReadUInt32();
			obj.count = tmp56;
			if (obj == null)
			{
				NGAckPullModulePersons tmp58 = new NGAckPullModulePersons();
				ProtoReader.NoteObject(tmp58, source);
				obj = tmp58;
			}
			List<PersonInfo> tmp59 = obj.PersonInfolist;
			if (tmp59 == null)
			{
				tmp59 = new List<PersonInfo>();
			}
			ushort tmp60 = source.ReadUInt16();
			while (tmp60 != 0)
			{
				tmp59.Add(ReadPersonInfo(null, source));
				tmp60 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPullModulePersons tmp61 = new NGAckPullModulePersons();
				ProtoReader.NoteObject(tmp61, source);
				obj = tmp61;
			}
			return obj;
		}
		
		/// <summary>
		/// The message is only a 16-bit count followed by PersonInfo entries. A null list writes
		/// zero bytes.
		/// </summary>
		private static void WriteNGAckPullOfflinePersons(NGAckPullOfflinePersons obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPullOfflinePersons))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPullOfflinePersons), obj.GetType());
			}
			List<PersonInfo> tmp5 = obj.PersonInfolist;
			if (tmp5 != null)
			{
				List<PersonInfo> tmp6 = tmp5;
				int tmp7 = tmp6.Count;
				ProtoWriter.WriteUInt16((ushort)tmp7, dest);
				foreach (PersonInfo tmp8 in tmp6)
				{
					WritePersonInfo(tmp8, dest);
				}
			}
		}
		/// <summary>
		/// Reads one 16-bit count and then that many PersonInfo entries.
		/// </summary>
		private static NGAckPullOfflinePersons ReadNGAckPullOfflinePersons(NGAckPullOfflinePersons obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPullOfflinePersons tmp62 = new NGAckPullOfflinePersons();
				ProtoReader.NoteObject(tmp62, source);
				obj = tmp62;
			}
			if (obj == null)
			{
				NGAckPullOfflinePersons tmp63 = new NGAckPullOfflinePersons();
				ProtoReader.NoteObject(tmp63, source);
				obj = tmp63;
			}
			List<PersonInfo> tmp64 = obj.PersonInfolist;
			if (tmp64 == null)
			{
				tmp64 = new List<PersonInfo>();
			}
			ushort tmp65 = source.ReadUInt16();
			while (tmp65 != 0)
			{
				tmp64.Add(ReadPersonInfo(null, source));
				tmp65 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPullOfflinePersons tmp66 = new NGAckPullOfflinePersons();
				ProtoReader.NoteObject(tmp66, source);
				obj = tmp66;
			}
			return obj;
		}
		
		/// <summary>
		/// Layout is nine 32-bit values in fixed order, pvebosslv through resetusedcount, then a
		/// 16-bit-prefixed TPVEBossSpot list. Any change in order here must be repeated in
		/// ReadNGAckPvebossBaseInfo.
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
			// oribosshp and bosshp are both unsigned 32-bit, so neither can carry a negative
			// value.
			ProtoWriter.WriteUInt32(obj.oribosshp, dest);
			ProtoWriter.WriteUInt32(obj.bosshp, dest);
			ProtoWriter.WriteUInt32(obj.damagerank, dest);
			ProtoWriter.WriteUInt32(obj.damage, dest);
			ProtoWriter.WriteUInt32(obj.resetusedcount, dest);
			List<TPVEBossSpot> tmp13 = obj.SpotList;
			if (tmp13 != null)
			{
				List<TPVEBossSpot> tmp14 = tmp13;
				int tmp15 = tmp14.Count;
				// The spot count is truncated to 16 bits, so 65,536 spots would send a prefix of
				// 0.
				ProtoWriter.WriteUInt16((ushort)tmp15, dest);
				foreach (TPVEBossSpot tmp16 in tmp14)
				{
					WriteTPVEBossSpot(tmp16, dest);
				}
			}
		}
		/// <summary>
		/// Reads the nine 32-bit fields in writer order, then the spot list.
		/// </summary>
		private static NGAckPvebossBaseInfo ReadNGAckPvebossBaseInfo(NGAckPvebossBaseInfo obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp67 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp67, source);
				obj = tmp67;
			}
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp68 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp68, source);
				obj = tmp68;
			}
			uint tmp69 = source.ReadUInt32();
			obj.pvebosslv = tmp69;
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp70 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp70, source);
				obj = tmp70;
			}
			tmp69 = source.ReadUInt32();
			obj.savecount = tmp69;
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp71 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp71, source);
				obj = tmp71;
			}
			tmp69 = source.ReadUInt32();
			obj.bosscount = tmp69;
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp72 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp72, source);
				obj = tmp72;
			}
			tmp69 = source.ReadUInt32();
			obj.bossid = tmp69;
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp73 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp73, source);
				obj = tmp73;
			}
			tmp69 = source.ReadUInt32();
			obj.oribosshp = tmp69;
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp74 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp74, source);
				obj = tmp74;
			}
			tmp69 = source.ReadUInt32();
			obj.bosshp = tmp69;
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp75 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp75, source);
				obj = tmp75;
			}
			tmp69 = source.ReadUInt32();
			obj.damagerank = tmp69;
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp76 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp76, source);
				obj = tmp76;
			}
			tmp69 = source.ReadUInt32();
			obj.damage = tmp69;
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp77 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp77, source);
				obj = tmp77;
			}
			tmp69 = source.ReadUInt32();
			obj.resetusedcount = tmp69;
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp78 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp78, source);
				obj = tmp78;
			}
			List<TPVEBossSpot> tmp79 = obj.SpotList;
			if (tmp79 == null)
			{
				tmp79 = new List<TPVEBossSpot>();
			}
			ushort tmp80 = source.ReadUInt16();
			while (tmp80 != 0)
			{
				tmp79.Add(ReadTPVEBossSpot(null, source));
				tmp80 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPvebossBaseInfo tmp81 = new NGAckPvebossBaseInfo();
				ProtoReader.NoteObject(tmp81, source);
				obj = tmp81;
			}
			return obj;
		}
		
		
		/// <summary>
		/// Layout is two count-prefixed lists, drops first and heroes second, with no other fields.
		/// </summary>
		private static void WriteNGAckPVESweepDrop(NGAckPVESweepDrop obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckPVESweepDrop))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckPVESweepDrop), obj.GetType());
			}
			List<NGPVEDropItem> tmp8 = obj.dropList;
			// When dropList is null, no count is written, and the hero count becomes the first
			// value on the wire.
			if (tmp8 != null)
			{
				List<NGPVEDropItem> tmp9 = tmp8;
				int tmp10 = tmp9.Count;
				ProtoWriter.WriteUInt16((ushort)tmp10, dest);
				foreach (NGPVEDropItem tmp11 in tmp9)
				{
					WriteNGPVEDropItem(tmp11, dest);
				}
			}
			List<NGBattleHero> tmp12 = obj.herosInfo;
			if (tmp12 != null)
			{
				List<NGBattleHero> tmp13 = tmp12;
				int tmp14 = tmp13.Count;
				ProtoWriter.WriteUInt16((ushort)tmp14, dest);
				foreach (NGBattleHero tmp15 in tmp13)
				{
					WriteNGBattleHero(tmp15, dest);
				}
			}
		}
		/// <summary>
		/// Reads the drop list, then the hero list, each with its own 16-bit count.
		/// </summary>
		private static NGAckPVESweepDrop ReadNGAckPVESweepDrop(NGAckPVESweepDrop obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckPVESweepDrop tmp82 = new NGAckPVESweepDrop();
				ProtoReader.NoteObject(tmp82, source);
				obj = tmp82;
			}
			if (obj == null)
			{
				NGAckPVESweepDrop tmp83 = new NGAckPVESweepDrop();
				ProtoReader.NoteObject(tmp83, source);
				obj = tmp83;
			}
			List<NGPVEDropItem> tmp84 = obj.dropList;
			if (tmp84 == null)
			{
				tmp84 = new List<NGPVEDropItem>();
			}
			ushort tmp85 = source.ReadUInt16();
			while (tmp85 != 0)
			{
				tmp84.Add(ReadNGPVEDropItem(null, source));
				tmp85 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPVESweepDrop tmp86 = new NGAckPVESweepDrop();
				ProtoReader.NoteObject(tmp86, source);
				obj = tmp86;
			}
			List<NGBattleHero> tmp87 = obj.herosInfo;
			if (tmp87 == null)
			{
				tmp87 = new List<NGBattleHero>();
			}
			// The count variable is reused for the hero list, after the drop loop has brought it
			// down to 0.
			tmp85 = source.ReadUInt16();
			while (tmp85 != 0)
			{
				tmp87.Add(ReadNGBattleHero(null, source));
				tmp85 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckPVESweepDrop tmp88 = new NGAckPVESweepDrop();
				ProtoReader.NoteObject(tmp88, source);
				obj = tmp88;
			}
			return obj;
		}
		
		/// <summary>
		/// The message is a single 16-bit-prefixed list of Race1Rank entries.
		/// </summary>
		private static void WriteNGAckRace1Rank(NGAckRace1Rank obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckRace1Rank))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckRace1Rank), obj.GetType());
			}
			List<Race1Rank> tmp5 = obj.ranks;
			if (tmp5 != null)
			{
				List<Race1Rank> tmp6 = tmp5;
				int tmp7 = tmp6.Count;
				ProtoWriter.WriteUInt16((ushort)tmp7, dest);
				foreach (Race1Rank tmp8 in tmp6)
				{
					WriteRace1Rank(tmp8, dest);
				}
			}
		}
		/// <summary>
		/// Reads the count, then that many Race1Rank entries, each into a new instance.
		/// </summary>
		private static NGAckRace1Rank ReadNGAckRace1Rank(NGAckRace1Rank obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckRace1Rank tmp89 = new NGAckRace1Rank();
				ProtoReader.NoteObject(tmp89, source);
				obj = tmp89;
			}
			if (obj == null)
			{
				NGAckRace1Rank tmp90 = new NGAckRace1Rank();
				ProtoReader.NoteObject(tmp90, source);
				obj = tmp90;
			}
			List<Race1Rank> tmp91 = obj.ranks;
			if (tmp91 == null)
			{
				tmp91 = new List<Race1Rank>();
			}
			ushort tmp92 = source.ReadUInt16();
			while (tmp92 != 0)
			{
				tmp91.Add(ReadRace1Rank(null, source));
				tmp92 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckRace1Rank tmp93 = new NGAckRace1Rank();
				ProtoReader.NoteObject(tmp93, source);
				obj = tmp93;
			}
			return obj;
		}
		
		/// <summary>
		/// Layout is a 32-bit index followed by a 16-bit-prefixed Race1Summary list.
		/// </summary>
		private static void WriteNGAckRace1Summary(NGAckRace1Summary obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckRace1Summary))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckRace1Summary), obj.GetType());
			}
			ProtoWriter.WriteUInt32(obj.index, dest);
			List<Race1Summary> tmp6 = obj.items;
			if (tmp6 != null)
			{
				List<Race1Summary> tmp7 = tmp6;
				int tmp8 = tmp7.Count;
				ProtoWriter.WriteUInt16((ushort)tmp8, dest);
				foreach (Race1Summary tmp9 in tmp7)
				{
					WriteRace1Summary(tmp9, dest);
				}
			}
		}
		/// <summary>
		/// Reads the index, then the count, then the summaries, in the writer's order.
		/// </summary>
		private static NGAckRace1Summary ReadNGAckRace1Summary(NGAckRace1Summary obj, ProtoReader source)
		{
			if (obj == null)
			{
				NGAckRace1Summary tmp94 = new NGAckRace1Summary();
				ProtoReader.NoteObject(tmp94, source);
				obj = tmp94;
			}
			if (obj == null)
			{
				NGAckRace1Summary tmp95 = new NGAckRace1Summary();
				ProtoReader.NoteObject(tmp95, source);
				obj = tmp95;
			}
			uint tmp96 = source.ReadUInt32();
			obj.index = tmp96;
			if (obj == null)
			{
				NGAckRace1Summary tmp97 = new NGAckRace1Summary();
				ProtoReader.NoteObject(tmp97, source);
				obj = tmp97;
			}
			List<Race1Summary> tmp98 = obj.items;
			if (tmp98 == null)
			{
				tmp98 = new List<Race1Summary>();
			}
			ushort tmp99 = source.ReadUInt16();
			while (tmp99 != 0)
			{
				tmp98.Add(ReadRace1Summary(null, source));
				tmp99 -= (ushort)1;
			}
			if (obj == null)
			{
				NGAckRace1Summary tmp100 = new NGAckRace1Summary();
				ProtoReader.NoteObject(tmp100, source);
				obj = tmp100;
			}
			return obj;
		}
		
		/// <summary>
		/// Layout is type as one byte, total and selfscore as 32-bit values, then a 16-bit-prefixed
		/// TRankItem list.
		/// </summary>
		private static void WriteNGAckRankList(NGAckRankList obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(NGAckRankList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NGAckRankList), obj.GetType());
			}
			// type is written as one byte, so only 0 through 255 fit.
			ProtoWriter.WriteByte(obj.type, dest);
			ProtoWriter.WriteUInt32(obj.total, dest);
			ProtoWriter.WriteUInt32(obj.selfscore, dest);
			List<TRankItem> tmp7 = obj.listdata;
			if (tmp7 != null)
			{
				List<TRankItem> tmp8 = tmp7;
				int tmp9 = tmp8.Count;
				// The item count wraps past 65,535 because only 16 bits are written.
				ProtoWriter.WriteUInt16((ushort)tmp9, dest);
				foreach (TRankItem tmp10 in tmp8)
				{
					WriteTRankItem(tmp10, dest);
				}
			}
		}
	}
}
