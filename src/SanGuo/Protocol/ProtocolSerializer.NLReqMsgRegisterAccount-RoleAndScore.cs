/*
 * Converts a set of game protocol messages to and from a flat binary stream through OneBuf's
 * ProtoWriter and ProtoReader, with one static Write and usually one matching Read routine per
 * message type. Each Write method first rejects any object whose runtime type differs from the
 * declared type, then emits the fields one after another with no field tags. The matching Read
 * method must therefore consume the same fields in the same order and with the same widths. Read
 * methods accept an existing instance to fill, or null, in which case they create one and register
 * it with NoteObject before reading any field. Nested messages and list elements are handed to
 * sibling routines such as WriteIdCount, ReadFightRecord and WriteGroupInfoFight, and each list is
 * preceded by a 16-bit element count.
 */
using OneBuf;
using OneBuf.Meta;
using System.Collections.Generic;

#pragma warning disable CS1591

namespace SanGuo.Protocol {
    public sealed partial class ProtocolSerializer : TypeModel {

        /// <summary>
        /// Reads five consecutive byte-array fields into value, or into a new instance: strAccount,
        /// strPassword, strInviteNumber, strGuestUniqueID and strGuestPassword. Each AppendBytes
        /// call receives the field's current array, and its result replaces the field only when it
        /// is non-null, so a null result leaves the earlier contents in place.
        /// </summary>
        private static NLReqMsgRegisterAccount ReadNLReqMsgRegisterAccount(NLReqMsgRegisterAccount value, ProtoReader reader) {
            // A null argument means the caller has no instance to fill. Every Read method in this
            // file creates the object and passes it to NoteObject before touching the stream, and
            // keeps that order.
            if(((object)value == null)) {
                NLReqMsgRegisterAccount created;
                created = new NLReqMsgRegisterAccount();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            byte[] bytes;
            // The stream carries no tags, so these five reads must stay in this sequence. Swapping
            // two of them would, for example, store the password bytes in strAccount.
            bytes = ProtoReader.AppendBytes(value.strAccount, reader);
            if(((object)bytes != null)) {
                value.strAccount = bytes;
            }
            bytes = ProtoReader.AppendBytes(value.strPassword, reader);
            if(((object)bytes != null)) {
                value.strPassword = bytes;
            }
            bytes = ProtoReader.AppendBytes(value.strInviteNumber, reader);
            if(((object)bytes != null)) {
                value.strInviteNumber = bytes;
            }
            bytes = ProtoReader.AppendBytes(value.strGuestUniqueID, reader);
            if(((object)bytes != null)) {
                value.strGuestUniqueID = bytes;
            }
            bytes = ProtoReader.AppendBytes(value.strGuestPassword, reader);
            if(((object)bytes != null)) {
                value.strGuestPassword = bytes;
            }
            return value;
        }
        /// <summary>
        /// Writes three values in a fixed order: unUserID as a uint32, unDitchID as a single byte,
        /// and unDitchUserID as a uint32. ReadNLServerRecordDitchInfo reads them back with the same
        /// widths, so changing a width on only one side would shift every later value.
        /// </summary>
        private static void WriteNLServerRecordDitchInfo(NLServerRecordDitchInfo value, ProtoWriter writer) {
            // Because the comparison checks for an exact type match, an instance of a derived
            // class throws through ThrowUnexpectedSubtype. It is not written using only the
            // base-class fields.
            if(((object)value).GetType() != typeof(NLServerRecordDitchInfo)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(NLServerRecordDitchInfo), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.unUserID, writer);
            ProtoWriter.WriteByte(value.unDitchID, writer);
            ProtoWriter.WriteUInt32(value.unDitchUserID, writer);
        }
        private static NLServerRecordDitchInfo ReadNLServerRecordDitchInfo(NLServerRecordDitchInfo value, ProtoReader reader) {
            if(((object)value == null)) {
                NLServerRecordDitchInfo created;
                created = new NLServerRecordDitchInfo();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            // The single number variable is reused for both uint32 fields, and the byte field gets
            // its own local because ReadByte returns a byte.
            uint number;
            number = reader.ReadUInt32();
            value.unUserID = number;
            byte byteValue;
            byteValue = reader.ReadByte();
            value.unDitchID = byteValue;
            number = reader.ReadUInt32();
            value.unDitchUserID = number;
            return value;
        }
        /// <summary>
        /// Emits the nested FightRecord first, then score and streakNum as uint32 values.
        /// ReadNtyCampFightRecord expects the same three parts in the same order.
        /// </summary>
        private static void WriteNtyCampFightRecord(NtyCampFightRecord value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(NtyCampFightRecord)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(NtyCampFightRecord), ((object)value).GetType());
            }
            FightRecord records;
            records = value.records;
            // When records is null, nothing is emitted for it and the writer goes straight on to
            // score. Otherwise WriteFightRecord writes the nested fields inline, with nothing
            // written ahead of them here.
            if(((object)records == null)) {
            }
            else {
                WriteFightRecord(records, writer);
            }
            ProtoWriter.WriteUInt32(value.score, writer);
            ProtoWriter.WriteUInt32(value.streakNum, writer);
        }
        private static NtyCampFightRecord ReadNtyCampFightRecord(NtyCampFightRecord value, ProtoReader reader) {
            if(((object)value == null)) {
                NtyCampFightRecord created;
                created = new NtyCampFightRecord();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            FightRecord records;
            // The existing records object is passed in, so ReadFightRecord can fill it in place
            // or, when it is null, create a new one. The result is stored only when non-null.
            records = ReadFightRecord(value.records, reader);
            if(((object)records != null)) {
                value.records = records;
            }
            uint number;
            number = reader.ReadUInt32();
            value.score = number;
            number = reader.ReadUInt32();
            value.streakNum = number;
            return value;
        }
        /// <summary>
        /// This message has a single field, status, written as one byte, so its range is 0 to 255.
        /// </summary>
        private static void WriteNtyCampNewBattleTaskOver(NtyCampNewBattleTaskOver value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(NtyCampNewBattleTaskOver)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(NtyCampNewBattleTaskOver), ((object)value).GetType());
            }
            ProtoWriter.WriteByte(value.status, writer);
        }
        private static NtyCampNewBattleTaskOver ReadNtyCampNewBattleTaskOver(NtyCampNewBattleTaskOver value, ProtoReader reader) {
            if(((object)value == null)) {
                NtyCampNewBattleTaskOver created;
                created = new NtyCampNewBattleTaskOver();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            byte byteValue;
            byteValue = reader.ReadByte();
            value.status = byteValue;
            return value;
        }
        /// <summary>
        /// Writes four uint32 values in the order zoneId, rank, diamond, promotionDiamond. The
        /// reader assigns them in that same order, so reordering either side would, for example,
        /// put the diamond amount into rank.
        /// </summary>
        private static void WriteNtyTopRankReward(NtyTopRankReward value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(NtyTopRankReward)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(NtyTopRankReward), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.zoneId, writer);
            ProtoWriter.WriteUInt32(value.rank, writer);
            ProtoWriter.WriteUInt32(value.diamond, writer);
            ProtoWriter.WriteUInt32(value.promotionDiamond, writer);
        }
        private static NtyTopRankReward ReadNtyTopRankReward(NtyTopRankReward value, ProtoReader reader) {
            if(((object)value == null)) {
                NtyTopRankReward created;
                created = new NtyTopRankReward();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.zoneId = number;
            number = reader.ReadUInt32();
            value.rank = number;
            number = reader.ReadUInt32();
            value.diamond = number;
            number = reader.ReadUInt32();
            value.promotionDiamond = number;
            return value;
        }
        /// <summary>
        /// Writes three uint32 values in the order id, lv, heroId. Readofficelist reads them back
        /// in the same order.
        /// </summary>
        private static void Writeofficelist(officelist value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(officelist)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(officelist), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.id, writer);
            ProtoWriter.WriteUInt32(value.lv, writer);
            ProtoWriter.WriteUInt32(value.heroId, writer);
        }
        private static officelist Readofficelist(officelist value, ProtoReader reader) {
            if(((object)value == null)) {
                officelist created;
                created = new officelist();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.id = number;
            number = reader.ReadUInt32();
            value.lv = number;
            number = reader.ReadUInt32();
            value.heroId = number;
            return value;
        }
        /// <summary>
        /// Writes id and sum as uint32 values, then the ItemReward list as a ushort count followed
        /// by one IdCount record per element.
        /// </summary>
        private static void WritePaySum(PaySum value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(PaySum)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(PaySum), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.id, writer);
            ProtoWriter.WriteUInt32(value.sum, writer);
            List<IdCount> itemReward;
            itemReward = value.ItemReward;
            if(((object)itemReward == null)) {
            }
            else {
                int count;
                count = itemReward.Count;
                // The unchecked cast keeps only the low 16 bits of the count, so the list must
                // hold at most 65535 items. For example, 70000 would be written as 4464 while the
                // loop below still writes all 70000 records.
                ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                IdCount[] items;
                // ToArray takes a snapshot, so the loop walks a copy. The number of records
                // written equals the count above as long as the list is not changed between
                // reading Count and making the copy.
                items = itemReward.ToArray();
                for(int index = 0; index < (items.Length); index++){
                    WriteIdCount(items[index], writer);
                }
            }
        }
        private static PaySum ReadPaySum(PaySum value, ProtoReader reader) {
            if(((object)value == null)) {
                PaySum created;
                created = new PaySum();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.id = number;
            number = reader.ReadUInt32();
            value.sum = number;
            // When ItemReward is null, a fresh local list is created to receive the decoded items.
            // Otherwise the decoded items are appended after any items the list already holds.
            List<IdCount> itemReward;
            itemReward = value.ItemReward;
            if(((object)itemReward == null)) {
                itemReward = new List<IdCount>();
            }
            ushort count;
            // The count is read as a ushort to match the writer. A count of 0 reads no elements,
            // and a count of 2 calls ReadIdCount exactly twice.
            count = reader.ReadUInt16();
            while(count > 0) {
                // Passing null makes ReadIdCount create a new IdCount for each element, rather
                // than overwriting one shared object.
                itemReward.Add(ReadIdCount(null, reader));
                // Subtracting from a ushort yields an int, so the result is cast back. The loop
                // stops once the counter reaches 0.
                count = (ushort)(count - 1);
            }
            return value;
        }
        /// <summary>
        /// Writes groupid as a uint32, then the members list as a ushort count plus one uint32 per
        /// member, then the groups list as a ushort count plus one GroupInfoFight record per
        /// element.
        /// </summary>
        private static void WritePeakednessGroup(PeakednessGroup value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(PeakednessGroup)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(PeakednessGroup), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.groupid, writer);
            List<uint> members;
            members = value.members;
            // A single count variable is shared by both lists. It is assigned only inside the
            // non-null branches, just before each use.
            int count;
            if(((object)members == null)) {
            }
            else {
                count = members.Count;
                ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                // Members are written straight from the list without a snapshot. If the list is
                // changed during this loop, List<T> enumeration throws InvalidOperationException.
                foreach(uint member in members) {
                    ProtoWriter.WriteUInt32(member, writer);
                }
            }
            List<GroupInfoFight> groups;
            groups = value.groups;
            if(((object)groups == null)) {
            }
            else {
                count = groups.Count;
                ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                GroupInfoFight[] groupArray;
                // The groups list, unlike members, is copied with ToArray before the nested writes
                // run.
                groupArray = groups.ToArray();
                for(int index = 0; index < (groupArray.Length); index++){
                    WriteGroupInfoFight(groupArray[index], writer);
                }
            }
        }
        private static PeakednessGroup ReadPeakednessGroup(PeakednessGroup value, ProtoReader reader) {
            if(((object)value == null)) {
                PeakednessGroup created;
                created = new PeakednessGroup();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.groupid = number;
            List<uint> members;
            members = value.members;
            if(((object)members == null)) {
                // A null members list is replaced by a local empty list, which then receives the
                // decoded uint32 values.
                members = new List<uint>();
            }
            ushort count;
            // Each list has its own count in the stream. This first count covers only the members,
            // for example 3 followed by three uint32 values.
            count = reader.ReadUInt16();
            while(count > 0) {
                members.Add(reader.ReadUInt32());
                count = (ushort)(count - 1);
            }
            List<GroupInfoFight> groups;
            groups = value.groups;
            if(((object)groups == null)) {
                groups = new List<GroupInfoFight>();
            }
            // The same count variable is reused for the second list. This is only correct because
            // the members loop has already brought it down to 0.
            count = reader.ReadUInt16();
            while(count > 0) {
                // Each group element is read into a newly created GroupInfoFight by passing null.
                groups.Add(ReadGroupInfoFight(null, reader));
                count = (ushort)(count - 1);
            }
            return value;
        }
        /// <summary>
        /// Writes uid, then name as a string, then modelid and viplv as uint32 values, in the order
        /// ReadPersonInfo reads them.
        /// </summary>
        private static void WritePersonInfo(PersonInfo value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(PersonInfo)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(PersonInfo), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.uid, writer);
            string name;
            name = value.name;
            // A null name emits nothing, and the writer moves directly to modelid.
            if(((object)name == null)) {
            }
            else {
                ProtoWriter.WriteString(name, writer);
            }
            ProtoWriter.WriteUInt32(value.modelid, writer);
            ProtoWriter.WriteUInt32(value.viplv, writer);
        }
        private static PersonInfo ReadPersonInfo(PersonInfo value, ProtoReader reader) {
            if(((object)value == null)) {
                PersonInfo created;
                created = new PersonInfo();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.uid = number;
            string name;
            // When ReadString returns null, the existing name is kept, and reading continues with
            // modelid.
            name = reader.ReadString();
            if(((object)name != null)) {
                value.name = name;
            }
            number = reader.ReadUInt32();
            value.modelid = number;
            number = reader.ReadUInt32();
            value.viplv = number;
            return value;
        }
        /// <summary>
        /// Writes slot as a uint32, followed by the nested IdCount record.
        /// </summary>
        private static void WritePIDCOUNT(PIDCOUNT value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(PIDCOUNT)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(PIDCOUNT), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.slot, writer);
            IdCount idCount;
            idCount = value.ic;
            // When ic is null, only the slot value is written.
            if(((object)idCount == null)) {
            }
            else {
                WriteIdCount(idCount, writer);
            }
        }
        private static PIDCOUNT ReadPIDCOUNT(PIDCOUNT value, ProtoReader reader) {
            if(((object)value == null)) {
                PIDCOUNT created;
                created = new PIDCOUNT();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.slot = number;
            IdCount idCount;
            // The current ic object is handed to ReadIdCount to be filled or created, and the
            // result is stored only when non-null.
            idCount = ReadIdCount(value.ic, reader);
            if(((object)idCount != null)) {
                value.ic = idCount;
            }
            return value;
        }
        /// <summary>
        /// Writes four uint32 values (dwID, dwCount, dwGotCount, dwMaxCount), then the wTitle
        /// string, then the PkgIdCount list as a ushort count followed by IdCount records.
        /// </summary>
        private static void WritePkgLimitCharge(PkgLimitCharge value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(PkgLimitCharge)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(PkgLimitCharge), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.dwID, writer);
            ProtoWriter.WriteUInt32(value.dwCount, writer);
            ProtoWriter.WriteUInt32(value.dwGotCount, writer);
            ProtoWriter.WriteUInt32(value.dwMaxCount, writer);
            string title;
            title = value.wTitle;
            // A null title writes nothing, and the writer moves straight on to the list.
            if(((object)title == null)) {
            }
            else {
                ProtoWriter.WriteString(title, writer);
            }
            List<IdCount> pkgIdCount;
            pkgIdCount = value.PkgIdCount;
            if(((object)pkgIdCount == null)) {
            }
            else {
                int count;
                count = pkgIdCount.Count;
                // The list length must stay within 0 to 65535, because only a ushort count is
                // written.
                ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                IdCount[] items;
                // The loop runs over a ToArray snapshot, following the same pattern as the other
                // IdCount lists in this file.
                items = pkgIdCount.ToArray();
                for(int index = 0; index < (items.Length); index++){
                    WriteIdCount(items[index], writer);
                }
            }
        }
        private static PkgLimitCharge ReadPkgLimitCharge(PkgLimitCharge value, ProtoReader reader) {
            if(((object)value == null)) {
                PkgLimitCharge created;
                created = new PkgLimitCharge();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.dwID = number;
            number = reader.ReadUInt32();
            value.dwCount = number;
            number = reader.ReadUInt32();
            value.dwGotCount = number;
            number = reader.ReadUInt32();
            value.dwMaxCount = number;
            string title;
            // A null title from the reader leaves the previous wTitle untouched.
            title = reader.ReadString();
            if(((object)title != null)) {
                value.wTitle = title;
            }
            List<IdCount> pkgIdCount;
            pkgIdCount = value.PkgIdCount;
            // When PkgIdCount is null, the decoded items are collected in a fresh local list.
            if(((object)pkgIdCount == null)) {
                pkgIdCount = new List<IdCount>();
            }
            ushort count;
            // For example, a count of 0 ends the read immediately after the title, and a count of
            // 5 reads five IdCount records.
            count = reader.ReadUInt16();
            while(count > 0) {
                pkgIdCount.Add(ReadIdCount(null, reader));
                count = (ushort)(count - 1);
            }
            return value;
        }
        /// <summary>
        /// Writes propID and percent, both as uint32 values. The percent field is unsigned, so it
        /// cannot carry a negative value.
        /// </summary>
        private static void WriteQuenches(Quenches value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(Quenches)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Quenches), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.propID, writer);
            ProtoWriter.WriteUInt32(value.percent, writer);
        }
        /// <summary>
        /// Reads the two uint32 values in the order they were written: propID first, then percent.
        /// </summary>
        private static Quenches ReadQuenches(Quenches value, ProtoReader reader) {
            if(((object)value == null)) {
                Quenches created;
                created = new Quenches();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.propID = number;
            number = reader.ReadUInt32();
            value.percent = number;
            return value;
        }
        /// <summary>
        /// Writes uid and wincount as two uint32 values.
        /// </summary>
        private static void WriteRace1Rank(Race1Rank value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(Race1Rank)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Race1Rank), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.uid, writer);
            ProtoWriter.WriteUInt32(value.wincount, writer);
        }
        /// <summary>
        /// Reads uid and then wincount into value, or into a new instance when value is null.
        /// </summary>
        private static Race1Rank ReadRace1Rank(Race1Rank value, ProtoReader reader) {
            if(((object)value == null)) {
                Race1Rank created;
                created = new Race1Rank();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.uid = number;
            number = reader.ReadUInt32();
            value.wincount = number;
            return value;
        }
        /// <summary>
        /// Writes the atk and def strings, then win as a single byte.
        /// </summary>
        private static void WriteRace1Summary(Race1Summary value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(Race1Summary)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Race1Summary), ((object)value).GetType());
            }
            string attacker;
            attacker = value.atk;
            // Each null string is skipped individually, so a null atk still lets def and win be
            // written.
            if(((object)attacker == null)) {
            }
            else {
                ProtoWriter.WriteString(attacker, writer);
            }
            string defender;
            defender = value.def;
            if(((object)defender == null)) {
            }
            else {
                ProtoWriter.WriteString(defender, writer);
            }
            ProtoWriter.WriteByte(value.win, writer);
        }
        private static Race1Summary ReadRace1Summary(Race1Summary value, ProtoReader reader) {
            if(((object)value == null)) {
                Race1Summary created;
                created = new Race1Summary();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            string text;
            // The text variable is reused for both strings. A null result keeps the previous atk
            // value, and the read still goes on to def.
            text = reader.ReadString();
            if(((object)text != null)) {
                value.atk = text;
            }
            text = reader.ReadString();
            if(((object)text != null)) {
                value.def = text;
            }
            byte byteValue;
            byteValue = reader.ReadByte();
            // The win byte is read after both strings, matching the order in which the writer
            // emitted it.
            value.win = byteValue;
            return value;
        }
        /// <summary>
        /// Writes unRecruitCount as a uint32, status as a byte, then itemarray as a ushort count
        /// followed by IdCount records.
        /// </summary>
        private static void WriteRecruitData(RecruitData value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(RecruitData)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(RecruitData), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.unRecruitCount, writer);
            ProtoWriter.WriteByte(value.status, writer);
            List<IdCount> itemArray;
            itemArray = value.itemarray;
            if(((object)itemArray == null)) {
            }
            else {
                int count;
                count = itemArray.Count;
                // The cast keeps only the low 16 bits, so itemarray must hold no more than 65535
                // entries.
                ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                IdCount[] items;
                items = itemArray.ToArray();
                for(int index = 0; index < (items.Length); index++){
                    WriteIdCount(items[index], writer);
                }
            }
        }
        private static RecruitData ReadRecruitData(RecruitData value, ProtoReader reader) {
            if(((object)value == null)) {
                RecruitData created;
                created = new RecruitData();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.unRecruitCount = number;
            byte byteValue;
            byteValue = reader.ReadByte();
            value.status = byteValue;
            List<IdCount> itemArray;
            itemArray = value.itemarray;
            // When itemarray is null, a local list is created to receive the decoded entries.
            if(((object)itemArray == null)) {
                itemArray = new List<IdCount>();
            }
            ushort count;
            // The count is read after the status byte. For example, a count of 1 reads a single
            // IdCount.
            count = reader.ReadUInt16();
            while(count > 0) {
                itemArray.Add(ReadIdCount(null, reader));
                count = (ushort)(count - 1);
            }
            return value;
        }
        /// <summary>
        /// Writes fragmentID and count as two uint32 values, in the order
        /// ReadReqAckChangeFragConvert reads them.
        /// </summary>
        private static void WriteReqAckChangeFragConvert(ReqAckChangeFragConvert value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(ReqAckChangeFragConvert)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(ReqAckChangeFragConvert), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.fragmentID, writer);
            ProtoWriter.WriteUInt32(value.count, writer);
        }
        /// <summary>
        /// Reads fragmentID and then count into value, or into a new instance when value is null.
        /// </summary>
        private static ReqAckChangeFragConvert ReadReqAckChangeFragConvert(ReqAckChangeFragConvert value, ProtoReader reader) {
            if(((object)value == null)) {
                ReqAckChangeFragConvert created;
                created = new ReqAckChangeFragConvert();
                ProtoReader.NoteObject(((object)created), reader);
                value = created;
            }
            uint number;
            number = reader.ReadUInt32();
            value.fragmentID = number;
            number = reader.ReadUInt32();
            value.count = number;
            return value;
        }
        /// <summary>
        /// Writes roleId and then score, each as a uint32.
        /// </summary>
        private static void WriteRoleAndScore(RoleAndScore value, ProtoWriter writer) {
            if(((object)value).GetType() != typeof(RoleAndScore)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(RoleAndScore), ((object)value).GetType());
            }
            ProtoWriter.WriteUInt32(value.roleId, writer);
            ProtoWriter.WriteUInt32(value.score, writer);
        }
    }
}
