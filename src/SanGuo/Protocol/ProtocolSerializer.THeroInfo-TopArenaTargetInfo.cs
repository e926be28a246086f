/*
 * Converts game protocol records to and from a ProtoWriter/ProtoReader stream, with one private
 * static Write and Read pair per record type inside the partial ProtocolSerializer type model.
 * Each Write method first rejects any instance whose runtime type is not exactly the declared
 * type. It then emits the fields in a fixed order, passing no field numbers, so the matching Read
 * method must consume the same fields in the same order with the same widths. Read methods either
 * fill the instance they are given or create one, hand it to ProtoReader.NoteObject and fill that.
 * Lists carry a 16-bit element count followed by IdCount elements, and TopArenaOneTeam nests an
 * NGReqSaveCamp through its own Write and Read pair.
 */
using System.Collections.Generic;
using OneBuf;
using OneBuf.Meta;

namespace SanGuo.Protocol
{
    public sealed partial class ProtocolSerializer : TypeModel
    {
        /// <summary>
        /// Writes the five hero fields in the same order ReadTHeroInfo reads them. Level is the
        /// only 16-bit field, so its WriteUInt16 must stay paired with ReadUInt16 on the read side.
        /// </summary>
        private static void WriteTHeroInfo(THeroInfo actual, ProtoWriter dest)
        {
            // Accepts only the exact THeroInfo type: a derived instance goes to
            // ThrowUnexpectedSubtype. A null argument fails at GetType() before anything is
            // written, so callers must pass a non-null record.
            if(actual.GetType() != typeof(THeroInfo)) ThrowUnexpectedSubtype(typeof(THeroInfo), actual.GetType());
            ProtoWriter.WriteUInt32(actual.tid, dest);
            ProtoWriter.WriteUInt16(actual.level, dest);
            ProtoWriter.WriteUInt32(actual.evolveid, dest);
            ProtoWriter.WriteUInt32(actual.awakeLv, dest);
            ProtoWriter.WriteUInt32(actual.armsLv, dest);
        }
        /// <summary>
        /// Fills the given instance in place, or a new one when value is null, and returns it. The
        /// fields are taken positionally, so this method must follow WriteTHeroInfo line for line.
        /// </summary>
        private static THeroInfo ReadTHeroInfo(THeroInfo value, ProtoReader source)
        {
            // A null argument means there is no object to fill, so a fresh THeroInfo is created
            // and handed to ProtoReader.NoteObject before any field is read into it.
            if(value == null) { THeroInfo newObj = new THeroInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { THeroInfo newObj = new THeroInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
// Reads in write order: tid, level, evolveid, awakeLv, armsLv. Swapping any two reads here or in
// WriteTHeroInfo would shift every later field into the wrong member.
value.tid = source.ReadUInt32();

if(value == null) { THeroInfo newObj = new THeroInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.level = source.ReadUInt16();

if(value == null) { THeroInfo newObj = new THeroInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.evolveid = source.ReadUInt32();

if(value == null) { THeroInfo newObj = new THeroInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.awakeLv = source.ReadUInt32();

if(value == null) { THeroInfo newObj = new THeroInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.armsLv = source.ReadUInt32();

            if(value == null) { THeroInfo newObj = new THeroInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            // When the caller passed an instance, that same object comes back with its fields
            // overwritten. Otherwise the object created above is returned.
            return value;
        }
        /// <summary>
        /// Writes the league PvE state as five fields. Their widths vary (32-bit, 8-bit, 32-bit,
        /// 32-bit, 16-bit), and ReadTLeaguePve must match each one.
        /// </summary>
        private static void WriteTLeaguePve(TLeaguePve actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TLeaguePve)) ThrowUnexpectedSubtype(typeof(TLeaguePve), actual.GetType());
            ProtoWriter.WriteUInt32(actual.unPveID, dest);
            // nState is written as a single byte, so it must be paired with ReadByte when it is
            // read back.
            ProtoWriter.WriteByte(actual.nState, dest);
            ProtoWriter.WriteUInt32(actual.unTimeSeconds, dest);
            ProtoWriter.WriteUInt32(actual.progress, dest);
            ProtoWriter.WriteUInt16(actual.remainfightnum, dest);
        }
        /// <summary>
        /// Rebuilds a TLeaguePve from the five values that WriteTLeaguePve emits, in the same
        /// sequence.
        /// </summary>
        private static TLeaguePve ReadTLeaguePve(TLeaguePve value, ProtoReader source)
        {
            // A new object is created and noted with the reader only when the caller supplies
            // none.
            if(value == null) { TLeaguePve newObj = new TLeaguePve(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { TLeaguePve newObj = new TLeaguePve(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.unPveID = source.ReadUInt32();

if(value == null) { TLeaguePve newObj = new TLeaguePve(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.nState = source.ReadByte();

if(value == null) { TLeaguePve newObj = new TLeaguePve(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.unTimeSeconds = source.ReadUInt32();

if(value == null) { TLeaguePve newObj = new TLeaguePve(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.progress = source.ReadUInt32();

if(value == null) { TLeaguePve newObj = new TLeaguePve(); ProtoReader.NoteObject(newObj, source); value = newObj; }
// remainfightnum is the last and only 16-bit field of this record, paired with WriteUInt16 in the
// writer.
value.remainfightnum = source.ReadUInt16();

            if(value == null) { TLeaguePve newObj = new TLeaguePve(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes the rank, then the award list as a 16-bit count followed by that many IdCount
        /// records.
        /// </summary>
        private static void WriteTLegendRankAward(TLegendRankAward actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TLegendRankAward)) ThrowUnexpectedSubtype(typeof(TLegendRankAward), actual.GetType());
            ProtoWriter.WriteUInt32(actual.rank, dest);
            List<IdCount> award = actual.award;
            // A null award list is written as a count of 0, so the reader turns it into an empty
            // list rather than null.
            if(award != null)
            {
                int count = award.Count;
                // The list must hold at most 65535 entries, because the cast keeps only the low 16
                // bits. For example, 70000 entries would give a count of 4464, while the loop
                // still writes all 70000 records.
                ProtoWriter.WriteUInt16((ushort) count, dest);
                // Each element is written through WriteIdCount, directly after the count, with no
                // separator between elements.
                foreach(IdCount vIdCount in award)
                    WriteIdCount(vIdCount, dest);
            }
            else
                ProtoWriter.WriteUInt16((ushort) 0, dest);
        }
        /// <summary>
        /// Reads the rank, then the counted award list, mirroring WriteTLegendRankAward.
        /// </summary>
        private static TLegendRankAward ReadTLegendRankAward(TLegendRankAward value, ProtoReader source)
        {
            if(value == null) { TLegendRankAward newObj = new TLegendRankAward(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            if(value == null) { TLegendRankAward newObj = new TLegendRankAward(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            value.rank = source.ReadUInt32();
            if(value == null) { TLegendRankAward newObj = new TLegendRankAward(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            {
                // An award list already present on the passed instance is reused and appended to,
                // not cleared. Reading into a filled object therefore adds to its old entries.
                List<IdCount> list = value.award ?? new List<IdCount>();
                value.award = list;
                // Reads the count. With items = 3, the post-decrement test runs the loop body
                // three times, for 3, 2 and 1. With 0 the loop never runs, and award is left as an
                // empty list.
                ushort items = source.ReadUInt16();
                while(items-- > 0)
                    list.Add(ReadIdCount(null, source));
            }
            if(value == null) { TLegendRankAward newObj = new TLegendRankAward(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes four 32-bit recruit fields in the order heroid, changed, count, type.
        /// </summary>
        private static void WriteTLegendRecruit(TLegendRecruit actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TLegendRecruit)) ThrowUnexpectedSubtype(typeof(TLegendRecruit), actual.GetType());
            ProtoWriter.WriteUInt32(actual.heroid, dest);
            ProtoWriter.WriteUInt32(actual.changed, dest);
            ProtoWriter.WriteUInt32(actual.count, dest);
            ProtoWriter.WriteUInt32(actual.type, dest);
        }
        /// <summary>
        /// Reads the four fields written by WriteTLegendRecruit, in that same order, into the given
        /// or a new instance.
        /// </summary>
        private static TLegendRecruit ReadTLegendRecruit(TLegendRecruit value, ProtoReader source)
        {
            // Creates and notes a TLegendRecruit only when no instance was passed in.
            if(value == null) { TLegendRecruit newObj = new TLegendRecruit(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { TLegendRecruit newObj = new TLegendRecruit(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.heroid = source.ReadUInt32();

if(value == null) { TLegendRecruit newObj = new TLegendRecruit(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.changed = source.ReadUInt32();

if(value == null) { TLegendRecruit newObj = new TLegendRecruit(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.count = source.ReadUInt32();

if(value == null) { TLegendRecruit newObj = new TLegendRecruit(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.type = source.ReadUInt32();

            if(value == null) { TLegendRecruit newObj = new TLegendRecruit(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes boxid, status and fragtimes, then the rewards list as a 16-bit count plus IdCount
        /// records.
        /// </summary>
        private static void WriteTLegendRecruitBox(TLegendRecruitBox actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TLegendRecruitBox)) ThrowUnexpectedSubtype(typeof(TLegendRecruitBox), actual.GetType());
            ProtoWriter.WriteUInt32(actual.boxid, dest);
            ProtoWriter.WriteUInt32(actual.status, dest);
            ProtoWriter.WriteUInt32(actual.fragtimes, dest);
            List<IdCount> rewards = actual.rewards;
            if(rewards != null)
            {
                // The same 65535 limit applies as for award lists, since the count is cut to 16
                // bits.
                int count = rewards.Count;
                ProtoWriter.WriteUInt16((ushort) count, dest);
                foreach(IdCount vIdCount in rewards)
                    WriteIdCount(vIdCount, dest);
            }
        }
        /// <summary>
        /// Reads the three 32-bit fields and then a counted rewards list, following
        /// WriteTLegendRecruitBox.
        /// </summary>
        private static TLegendRecruitBox ReadTLegendRecruitBox(TLegendRecruitBox value, ProtoReader source)
        {
            if(value == null) { TLegendRecruitBox newObj = new TLegendRecruitBox(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            if(value == null) { TLegendRecruitBox newObj = new TLegendRecruitBox(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            value.boxid = source.ReadUInt32();
            if(value == null) { TLegendRecruitBox newObj = new TLegendRecruitBox(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            value.status = source.ReadUInt32();
            if(value == null) { TLegendRecruitBox newObj = new TLegendRecruitBox(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            value.fragtimes = source.ReadUInt32();
            if(value == null) { TLegendRecruitBox newObj = new TLegendRecruitBox(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            {
                // Existing rewards on a reused instance are kept, and the new entries are appended
                // after them.
                List<IdCount> list = value.rewards ?? new List<IdCount>();
                value.rewards = list;
                // The 16-bit count decides how many IdCount records follow. A count of 0 leaves an
                // empty list assigned.
                ushort items = source.ReadUInt16();
                while(items-- > 0)
                    list.Add(ReadIdCount(null, source));
            }
            if(value == null) { TLegendRecruitBox newObj = new TLegendRecruitBox(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes six 32-bit spot fields (uid, spotid, stars, level, picid, camptitleid), then the
        /// name string last.
        /// </summary>
        private static void WriteTLPVESPOTRecord(TLPVESPOTRecord actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TLPVESPOTRecord)) ThrowUnexpectedSubtype(typeof(TLPVESPOTRecord), actual.GetType());
            ProtoWriter.WriteUInt32(actual.uid, dest);
            ProtoWriter.WriteUInt32(actual.spotid, dest);
            ProtoWriter.WriteUInt32(actual.stars, dest);
            ProtoWriter.WriteUInt32(actual.level, dest);
            ProtoWriter.WriteUInt32(actual.picid, dest);
            ProtoWriter.WriteUInt32(actual.camptitleid, dest);
            string name = actual.name;
            if(name != null)
            {
                ProtoWriter.WriteString(name, dest);
            }
        }
        /// <summary>
        /// Reads the six integers and then the name, in the order WriteTLPVESPOTRecord uses.
        /// </summary>
        private static TLPVESPOTRecord ReadTLPVESPOTRecord(TLPVESPOTRecord value, ProtoReader source)
        {
            if(value == null) { TLPVESPOTRecord newObj = new TLPVESPOTRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { TLPVESPOTRecord newObj = new TLPVESPOTRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.uid = source.ReadUInt32();

if(value == null) { TLPVESPOTRecord newObj = new TLPVESPOTRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.spotid = source.ReadUInt32();

if(value == null) { TLPVESPOTRecord newObj = new TLPVESPOTRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.stars = source.ReadUInt32();

if(value == null) { TLPVESPOTRecord newObj = new TLPVESPOTRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.level = source.ReadUInt32();

if(value == null) { TLPVESPOTRecord newObj = new TLPVESPOTRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.picid = source.ReadUInt32();

if(value == null) { TLPVESPOTRecord newObj = new TLPVESPOTRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.camptitleid = source.ReadUInt32();
if(value == null) { TLPVESPOTRecord newObj = new TLPVESPOTRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            string name = source.ReadString();
            // The name is assigned only when ReadString returns non-null. When it returns null, a
            // reused instance keeps its previous name.
            if(name != null) value.name = name;

            if(value == null) { TLPVESPOTRecord newObj = new TLPVESPOTRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes the two 32-bit fields of an online reward record: unTimeSecondsGear, then
        /// unStatus.
        /// </summary>
        private static void WriteTOnlineRewardRecord(TOnlineRewardRecord actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TOnlineRewardRecord)) ThrowUnexpectedSubtype(typeof(TOnlineRewardRecord), actual.GetType());
            ProtoWriter.WriteUInt32(actual.unTimeSecondsGear, dest);
            ProtoWriter.WriteUInt32(actual.unStatus, dest);
        }
        /// <summary>
        /// Reads unTimeSecondsGear and then unStatus into the given or a newly created record.
        /// </summary>
        private static TOnlineRewardRecord ReadTOnlineRewardRecord(TOnlineRewardRecord value, ProtoReader source)
        {
            if(value == null) { TOnlineRewardRecord newObj = new TOnlineRewardRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { TOnlineRewardRecord newObj = new TOnlineRewardRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.unTimeSecondsGear = source.ReadUInt32();

if(value == null) { TOnlineRewardRecord newObj = new TOnlineRewardRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.unStatus = source.ReadUInt32();

            if(value == null) { TOnlineRewardRecord newObj = new TOnlineRewardRecord(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes four 32-bit times and ids, two strings, two single bytes, then three 32-bit
        /// values. ReadTopActive must mirror this mixed layout exactly.
        /// </summary>
        private static void WriteTopActive(TopActive actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TopActive)) ThrowUnexpectedSubtype(typeof(TopActive), actual.GetType());
            ProtoWriter.WriteUInt32(actual.activeID, dest);
            ProtoWriter.WriteUInt32(actual.state, dest);
            ProtoWriter.WriteUInt32(actual.startTime, dest);
            ProtoWriter.WriteUInt32(actual.endTime, dest);
            // strenName and strdes sit between endTime and passday, so any change to their
            // handling shifts every field after them.
            string strenName = actual.strenName;
            if(strenName != null)
            {
                ProtoWriter.WriteString(strenName, dest);
            }
            string strdes = actual.strdes;
            if(strdes != null)
            {
                ProtoWriter.WriteString(strdes, dest);
            }
            // passday and timetag are single bytes here and are read back with ReadByte.
            ProtoWriter.WriteByte(actual.passday, dest);
            ProtoWriter.WriteByte(actual.timetag, dest);
            ProtoWriter.WriteUInt32(actual.timesec, dest);
            ProtoWriter.WriteUInt32(actual.openhour, dest);
            ProtoWriter.WriteUInt32(actual.closehour, dest);
        }
        /// <summary>
        /// Reads the eleven TopActive fields in the order WriteTopActive writes them.
        /// </summary>
        private static TopActive ReadTopActive(TopActive value, ProtoReader source)
        {
            if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.activeID = source.ReadUInt32();

if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.state = source.ReadUInt32();

if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.startTime = source.ReadUInt32();

if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.endTime = source.ReadUInt32();
if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            string strenName = source.ReadString();
            // Like other strings in this file, strenName is overwritten only by a non-null result,
            // and the same holds for strdes below.
            if(strenName != null) value.strenName = strenName;
if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            string strdes = source.ReadString();
            if(strdes != null) value.strdes = strdes;

if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.passday = source.ReadByte();

if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.timetag = source.ReadByte();

if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.timesec = source.ReadUInt32();

if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.openhour = source.ReadUInt32();

if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
// closehour is the last field. Nothing after it belongs to this record, so the next read in the
// stream starts the following value.
value.closehour = source.ReadUInt32();

            if(value == null) { TopActive newObj = new TopActive(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes a fight log entry: a 64-bit index, two 32-bit values, three single-byte flags and
        /// a 32-bit rank.
        /// </summary>
        private static void WriteTopArenaFightLog(TopArenaFightLog actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TopArenaFightLog)) ThrowUnexpectedSubtype(typeof(TopArenaFightLog), actual.GetType());
            // dwIndex is the only 64-bit field in this file, paired with ReadUInt64 in
            // ReadTopArenaFightLog.
            ProtoWriter.WriteUInt64(actual.dwIndex, dest);
            ProtoWriter.WriteUInt32(actual.dwTime, dest);
            // strUserId is written as a 32-bit integer, not as a string, and is read back with
            // ReadUInt32.
            ProtoWriter.WriteUInt32(actual.strUserId, dest);
            ProtoWriter.WriteByte(actual.byBeAttack, dest);
            ProtoWriter.WriteByte(actual.byWin, dest);
            ProtoWriter.WriteByte(actual.byUpgradeFlag, dest);
            ProtoWriter.WriteUInt32(actual.dwRank, dest);
        }
        /// <summary>
        /// Reads the seven fight log fields in write order. The three byte flags must stay between
        /// strUserId and dwRank.
        /// </summary>
        private static TopArenaFightLog ReadTopArenaFightLog(TopArenaFightLog value, ProtoReader source)
        {
            if(value == null) { TopArenaFightLog newObj = new TopArenaFightLog(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { TopArenaFightLog newObj = new TopArenaFightLog(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwIndex = source.ReadUInt64();

if(value == null) { TopArenaFightLog newObj = new TopArenaFightLog(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwTime = source.ReadUInt32();

if(value == null) { TopArenaFightLog newObj = new TopArenaFightLog(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.strUserId = source.ReadUInt32();

if(value == null) { TopArenaFightLog newObj = new TopArenaFightLog(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.byBeAttack = source.ReadByte();

if(value == null) { TopArenaFightLog newObj = new TopArenaFightLog(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.byWin = source.ReadByte();

if(value == null) { TopArenaFightLog newObj = new TopArenaFightLog(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.byUpgradeFlag = source.ReadByte();

if(value == null) { TopArenaFightLog newObj = new TopArenaFightLog(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwRank = source.ReadUInt32();

            if(value == null) { TopArenaFightLog newObj = new TopArenaFightLog(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes the team's form id, a one-byte gift id and the team power, then the nested
        /// NGReqSaveCamp.
        /// </summary>
        private static void WriteTopArenaOneTeam(TopArenaOneTeam actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TopArenaOneTeam)) ThrowUnexpectedSubtype(typeof(TopArenaOneTeam), actual.GetType());
            ProtoWriter.WriteUInt32(actual.dwFormId, dest);
            ProtoWriter.WriteByte(actual.byGiftId, dest);
            ProtoWriter.WriteUInt32(actual.dwTeamPower, dest);
            // The nested team is written only through WriteNGReqSaveCamp, so its layout is defined
            // there and not in this method.
            NGReqSaveCamp vecTeamHero = actual.vecTeamHero;
            if(vecTeamHero != null)
            {
                WriteNGReqSaveCamp(vecTeamHero, dest);
            }
        }
        /// <summary>
        /// Reads the three scalar fields, then hands the nested camp data to ReadNGReqSaveCamp.
        /// </summary>
        private static TopArenaOneTeam ReadTopArenaOneTeam(TopArenaOneTeam value, ProtoReader source)
        {
            if(value == null) { TopArenaOneTeam newObj = new TopArenaOneTeam(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { TopArenaOneTeam newObj = new TopArenaOneTeam(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwFormId = source.ReadUInt32();

if(value == null) { TopArenaOneTeam newObj = new TopArenaOneTeam(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.byGiftId = source.ReadByte();

if(value == null) { TopArenaOneTeam newObj = new TopArenaOneTeam(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwTeamPower = source.ReadUInt32();
if(value == null) { TopArenaOneTeam newObj = new TopArenaOneTeam(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            // The existing vecTeamHero is passed as the target, so ReadNGReqSaveCamp may fill it
            // in place. A non-null result is stored back into value.vecTeamHero.
            NGReqSaveCamp vecTeamHero = ReadNGReqSaveCamp(value.vecTeamHero,source);
            if(vecTeamHero != null) value.vecTeamHero = vecTeamHero;

            if(value == null) { TopArenaOneTeam newObj = new TopArenaOneTeam(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes dwUserId and dwRank as 32-bit values, then strSelfNotify last.
        /// </summary>
        private static void WriteTopArenaRankInfo(TopArenaRankInfo actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TopArenaRankInfo)) ThrowUnexpectedSubtype(typeof(TopArenaRankInfo), actual.GetType());
            ProtoWriter.WriteUInt32(actual.dwUserId, dest);
            ProtoWriter.WriteUInt32(actual.dwRank, dest);
            string strSelfNotify = actual.strSelfNotify;
            if(strSelfNotify != null)
            {
                ProtoWriter.WriteString(strSelfNotify, dest);
            }
        }
        /// <summary>
        /// Reads the user id, the rank and then the notify string, matching WriteTopArenaRankInfo.
        /// </summary>
        private static TopArenaRankInfo ReadTopArenaRankInfo(TopArenaRankInfo value, ProtoReader source)
        {
            if(value == null) { TopArenaRankInfo newObj = new TopArenaRankInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { TopArenaRankInfo newObj = new TopArenaRankInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwUserId = source.ReadUInt32();

if(value == null) { TopArenaRankInfo newObj = new TopArenaRankInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwRank = source.ReadUInt32();
if(value == null) { TopArenaRankInfo newObj = new TopArenaRankInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            string strSelfNotify = source.ReadString();
            // strSelfNotify replaces the current value only when the reader yields non-null text.
            if(strSelfNotify != null) value.strSelfNotify = strSelfNotify;

            if(value == null) { TopArenaRankInfo newObj = new TopArenaRankInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// This record has a single field, so its whole body is the strSelfNotify string.
        /// </summary>
        private static void WriteTopArenaReqSaveSelfNotify(TopArenaReqSaveSelfNotify actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TopArenaReqSaveSelfNotify)) ThrowUnexpectedSubtype(typeof(TopArenaReqSaveSelfNotify), actual.GetType());
            string strSelfNotify = actual.strSelfNotify;
            if(strSelfNotify != null)
            {
                ProtoWriter.WriteString(strSelfNotify, dest);
            }
        }
        /// <summary>
        /// Reads the single string field into the given or a new TopArenaReqSaveSelfNotify.
        /// </summary>
        private static TopArenaReqSaveSelfNotify ReadTopArenaReqSaveSelfNotify(TopArenaReqSaveSelfNotify value, ProtoReader source)
        {
            if(value == null) { TopArenaReqSaveSelfNotify newObj = new TopArenaReqSaveSelfNotify(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            if(value == null) { TopArenaReqSaveSelfNotify newObj = new TopArenaReqSaveSelfNotify(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            string strSelfNotify = source.ReadString();
            if(strSelfNotify != null) value.strSelfNotify = strSelfNotify;

            if(value == null) { TopArenaReqSaveSelfNotify newObj = new TopArenaReqSaveSelfNotify(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            return value;
        }
        /// <summary>
        /// Writes dwUserId, then strSelfNotify, then three 32-bit values. The string sits second,
        /// unlike in TopArenaRankInfo, where it comes last.
        /// </summary>
        private static void WriteTopArenaTargetInfo(TopArenaTargetInfo actual, ProtoWriter dest)
        {
            if(actual.GetType() != typeof(TopArenaTargetInfo)) ThrowUnexpectedSubtype(typeof(TopArenaTargetInfo), actual.GetType());
            ProtoWriter.WriteUInt32(actual.dwUserId, dest);
            // Because the string is second here, every change to it moves dwPower, dwRank and
            // dwVictoryNum in the stream.
            string strSelfNotify = actual.strSelfNotify;
            if(strSelfNotify != null)
            {
                ProtoWriter.WriteString(strSelfNotify, dest);
            }
            ProtoWriter.WriteUInt32(actual.dwPower, dest);
            ProtoWriter.WriteUInt32(actual.dwRank, dest);
            ProtoWriter.WriteUInt32(actual.dwVictoryNum, dest);
        }
        /// <summary>
        /// Reads the user id, the notify string, then power, rank and victory count, in the order
        /// WriteTopArenaTargetInfo writes them.
        /// </summary>
        private static TopArenaTargetInfo ReadTopArenaTargetInfo(TopArenaTargetInfo value, ProtoReader source)
        {
            if(value == null) { TopArenaTargetInfo newObj = new TopArenaTargetInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }

if(value == null) { TopArenaTargetInfo newObj = new TopArenaTargetInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwUserId = source.ReadUInt32();
if(value == null) { TopArenaTargetInfo newObj = new TopArenaTargetInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            string strSelfNotify = source.ReadString();
            // A null from ReadString leaves strSelfNotify as it was on a reused instance.
            if(strSelfNotify != null) value.strSelfNotify = strSelfNotify;

if(value == null) { TopArenaTargetInfo newObj = new TopArenaTargetInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwPower = source.ReadUInt32();

if(value == null) { TopArenaTargetInfo newObj = new TopArenaTargetInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
value.dwRank = source.ReadUInt32();

if(value == null) { TopArenaTargetInfo newObj = new TopArenaTargetInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
// dwVictoryNum is the final field of this record.
value.dwVictoryNum = source.ReadUInt32();

            if(value == null) { TopArenaTargetInfo newObj = new TopArenaTargetInfo(); ProtoReader.NoteObject(newObj, source); value = newObj; }
            // Returns the filled instance, which is the caller's object when one was passed in.
            return value;
        }
    }
}
