/*
 * Holds the binary write and read routines for a run of message types. Each Write method first
 * checks that the object is exactly the declared type, then emits its fields in a fixed order
 * through ProtoWriter. Each Read method takes the same fields back from a ProtoReader in the same
 * order. No field tags or lengths are written around a message, so the stream is purely
 * positional: a reader stays in step only if every field is read with the same width and in the
 * same sequence it was written. Lists travel as a 16-bit count followed by that many items, each
 * handed to the item type's own Write or Read method in the wider partial class. Read methods fill
 * a given instance, or create one when passed null and pass it to ProtoReader.NoteObject before
 * any field is read.
 */
using System;
using System.Collections.Generic;
using OneBuf;
using OneBuf.Meta;
namespace SanGuo.Protocol {
    public sealed partial class ProtocolSerializer : TypeModel {
        
        
        /// <summary>
        /// Rebuilds an NGAckTrialsItemDetail from the reader by taking twelve values in a fixed
        /// order: user id, level, zone, zone rank, VIP level, battle power, picture id, umMount,
        /// camp title, name, speed, and finally the CampHeroTIDList entries. Any writer for this
        /// type must emit the same widths in the same order, because nothing in the stream marks
        /// where one field ends.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckTrialsItemDetail ReadNGAckTrialsItemDetail(global::SanGuo.Protocol.NGAckTrialsItemDetail obj, global::OneBuf.ProtoReader reader) {
            // When the caller supplies no instance, a new one is made and passed to
            // ProtoReader.NoteObject before any field is read, so the reader knows about the
            // object being filled from this point on.
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The user id is read as an unsigned 64-bit value; the widths that follow differ per
            // field and must match the writer exactly.
            ulong longValue = reader.ReadUInt64();
            obj.unUserID = longValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The one ushort local is reused for nLevel and then nZone, just as intValue is reused
            // for every 32-bit field below; each field gets its value at the moment it is read, so
            // the reuse carries nothing over.
            ushort shortValue = reader.ReadUInt16();
            obj.nLevel = shortValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            shortValue = reader.ReadUInt16();
            obj.nZone = shortValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The zone rank is read as a 32-bit value even though level and zone above are 16-bit,
            // so the widths cannot be inferred from neighbouring fields.
            uint intValue = reader.ReadUInt32();
            obj.unZoneRank = intValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The VIP level is a single byte, the only one-byte field in this message.
            byte byteValue = reader.ReadByte();
            obj.nVipLevel = byteValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.unBattlePower = intValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.unPicID = intValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.umMount = intValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.unCampTitle = intValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // A null string from the reader leaves szName at whatever the instance already held,
            // so a passed-in object keeps its old name in that case rather than being set to null.
            string text = reader.ReadString();
            if ((text != null)) {
                obj.szName = text;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.nspeed = intValue;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The entries are appended to the list already held by CampHeroTIDList, so reading
            // into a reused instance adds to its existing entries instead of replacing them. When
            // the field is null, a fresh local list is used so the items can still be consumed and
            // the reader stays positioned after them.
            List<global::SanGuo.Protocol.TTrialsAttr> list = obj.CampHeroTIDList;
            if ((list == null)) {
                list = new List<global::SanGuo.Protocol.TTrialsAttr>();
            }
            // The list length is read as an unsigned 16-bit count, giving a range of 0 to 65535
            // entries; a count of zero skips the loop and reads nothing more.
            ushort count = reader.ReadUInt16();
            // The count works as a down-counter. For example, a count of 3 reads three TTrialsAttr
            // items, each through ReadTTrialsAttr with a null target so every item is a new
            // object, and the counter steps 3, 2, 1, 0.
            for (;(count > 0);) {
                list.Add(ReadTTrialsAttr(null, reader));
                // The decrement is done in uint and narrowed back to ushort inside checked
                // arithmetic. Because the loop only runs while count is above zero, the result is
                // never negative and the narrowing cannot overflow.
                count = checked(((ushort)((uint)count - ((uint)1))));
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsItemDetail created = new global::SanGuo.Protocol.NGAckTrialsItemDetail();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The list is the last field, so the reader ends positioned just after the final
            // TTrialsAttr item.
            return obj;
        }
        
        /// <summary>
        /// Writes an NGAckTrialsReliveHero as its single heroID value. obj must not be null,
        /// because GetType is called on it before anything else.
        /// </summary>
        private static void WriteNGAckTrialsReliveHero(global::SanGuo.Protocol.NGAckTrialsReliveHero obj, global::OneBuf.ProtoWriter writer) {
            // Only the exact declared type is accepted. A derived type is passed to
            // TypeModel.ThrowUnexpectedSubtype, because writing only the base fields would lose
            // the subtype's data.
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckTrialsReliveHero))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckTrialsReliveHero), type);
            }
            // heroID is written as an unsigned 32-bit value, the same width
            // ReadNGAckTrialsReliveHero reads back.
            ProtoWriter.WriteUInt32(obj.heroID, writer);
        }
        
        /// <summary>
        /// Reads the single heroID field into the given or newly created NGAckTrialsReliveHero; it
        /// consumes exactly the one 32-bit value the writer emitted.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckTrialsReliveHero ReadNGAckTrialsReliveHero(global::SanGuo.Protocol.NGAckTrialsReliveHero obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsReliveHero created = new global::SanGuo.Protocol.NGAckTrialsReliveHero();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsReliveHero created = new global::SanGuo.Protocol.NGAckTrialsReliveHero();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // heroID is the only field, so after this read the reader sits at whatever follows
            // this message in the stream.
            uint heroId = reader.ReadUInt32();
            obj.heroID = heroId;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsReliveHero created = new global::SanGuo.Protocol.NGAckTrialsReliveHero();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// NGAckTrialsRest has no fields on the wire: after the exact-type check, nothing is
        /// written, so the message adds no bytes of its own to the stream.
        /// </summary>
        private static void WriteNGAckTrialsRest(global::SanGuo.Protocol.NGAckTrialsRest obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckTrialsRest))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckTrialsRest), type);
            }
        }
        
        /// <summary>
        /// Because the writer emits nothing for NGAckTrialsRest, reading it consumes nothing and
        /// only supplies an instance, creating and registering one when obj is null.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckTrialsRest ReadNGAckTrialsRest(global::SanGuo.Protocol.NGAckTrialsRest obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsRest created = new global::SanGuo.Protocol.NGAckTrialsRest();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsRest created = new global::SanGuo.Protocol.NGAckTrialsRest();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// NGAckTrialsSetCamp has no fields on the wire; the method only rejects derived types and
        /// writes nothing.
        /// </summary>
        private static void WriteNGAckTrialsSetCamp(global::SanGuo.Protocol.NGAckTrialsSetCamp obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckTrialsSetCamp))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckTrialsSetCamp), type);
            }
        }
        
        /// <summary>
        /// Reads no data for NGAckTrialsSetCamp, matching the empty writer; the result is the
        /// passed instance unchanged or a new registered one.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckTrialsSetCamp ReadNGAckTrialsSetCamp(global::SanGuo.Protocol.NGAckTrialsSetCamp obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsSetCamp created = new global::SanGuo.Protocol.NGAckTrialsSetCamp();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsSetCamp created = new global::SanGuo.Protocol.NGAckTrialsSetCamp();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes an NGAckTrialsStoreData as the 64-bit user id followed by the vecAttr list in
        /// count-then-items form.
        /// </summary>
        private static void WriteNGAckTrialsStoreData(global::SanGuo.Protocol.NGAckTrialsStoreData obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckTrialsStoreData))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckTrialsStoreData), type);
            }
            // The user id goes first and is always written, whatever the state of the list.
            ProtoWriter.WriteUInt64(obj.unUserID, writer);
            List<global::SanGuo.Protocol.TTrialsAttr> field = obj.vecAttr;
            // A null vecAttr writes neither a count nor any items, so the message ends after the
            // user id; an empty list instead writes a zero count.
            if ((field == null)) {
                return;
            }
            int count = field.Count;
            // The int Count is narrowed to ushort because ReadNGAckTrialsStoreData takes the count
            // back as a 16-bit value.
            ProtoWriter.WriteUInt16(((ushort)(count)), writer);
            foreach (global::SanGuo.Protocol.TTrialsAttr item in field) {
                WriteTTrialsAttr(item, writer);
            }
        }
        
        /// <summary>
        /// Reads the user id and then the vecAttr entries, in the same order
        /// WriteNGAckTrialsStoreData writes them.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckTrialsStoreData ReadNGAckTrialsStoreData(global::SanGuo.Protocol.NGAckTrialsStoreData obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsStoreData created = new global::SanGuo.Protocol.NGAckTrialsStoreData();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsStoreData created = new global::SanGuo.Protocol.NGAckTrialsStoreData();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The user id is read as 64 bits, matching WriteUInt64 in the writer.
            ulong userId = reader.ReadUInt64();
            obj.unUserID = userId;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsStoreData created = new global::SanGuo.Protocol.NGAckTrialsStoreData();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Entries are appended to the list already on vecAttr when there is one. Otherwise a
            // local list takes them so the count and items are still consumed from the stream.
            List<global::SanGuo.Protocol.TTrialsAttr> list = obj.vecAttr;
            if ((list == null)) {
                list = new List<global::SanGuo.Protocol.TTrialsAttr>();
            }
            // Example: a stored count of 2 makes the loop call ReadTTrialsAttr twice with a null
            // target and then stop with the counter at 0.
            ushort count = reader.ReadUInt16();
            for (;(count > 0);) {
                list.Add(ReadTTrialsAttr(null, reader));
                count = checked(((ushort)((uint)count - ((uint)1))));
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsStoreData created = new global::SanGuo.Protocol.NGAckTrialsStoreData();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckTrialsSweet as its rewardList alone, as a 16-bit count followed by one
        /// IdCount per entry.
        /// </summary>
        private static void WriteNGAckTrialsSweet(global::SanGuo.Protocol.NGAckTrialsSweet obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckTrialsSweet))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckTrialsSweet), type);
            }
            // A null rewardList writes nothing at all for this message, while an empty list writes
            // just a zero count.
            List<global::SanGuo.Protocol.IdCount> field = obj.rewardList;
            if ((field == null)) {
                return;
            }
            int count = field.Count;
            ProtoWriter.WriteUInt16(((ushort)(count)), writer);
            foreach (global::SanGuo.Protocol.IdCount item in field) {
                WriteIdCount(item, writer);
            }
        }
        
        /// <summary>
        /// Reads the rewardList entries back as a 16-bit count followed by that many IdCount items.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckTrialsSweet ReadNGAckTrialsSweet(global::SanGuo.Protocol.NGAckTrialsSweet obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsSweet created = new global::SanGuo.Protocol.NGAckTrialsSweet();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsSweet created = new global::SanGuo.Protocol.NGAckTrialsSweet();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Items are added to the instance's existing rewardList when there is one, so reading
            // into a reused object appends rather than replaces.
            List<global::SanGuo.Protocol.IdCount> list = obj.rewardList;
            if ((list == null)) {
                list = new List<global::SanGuo.Protocol.IdCount>();
            }
            // Each IdCount is read through ReadIdCount with a null target, so every entry is a new
            // object. The checked decrement stays in range because the loop only runs while the
            // count is positive.
            ushort count = reader.ReadUInt16();
            for (;(count > 0);) {
                list.Add(ReadIdCount(null, reader));
                count = checked(((ushort)((uint)count - ((uint)1))));
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckTrialsSweet created = new global::SanGuo.Protocol.NGAckTrialsSweet();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUnMount as a single 32-bit tid after rejecting any derived type.
        /// </summary>
        private static void WriteNGAckUnMount(global::SanGuo.Protocol.NGAckUnMount obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUnMount))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUnMount), type);
            }
            ProtoWriter.WriteUInt32(obj.tid, writer);
        }
        
        /// <summary>
        /// Reads the single 32-bit tid into the given or newly created NGAckUnMount.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckUnMount ReadNGAckUnMount(global::SanGuo.Protocol.NGAckUnMount obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUnMount created = new global::SanGuo.Protocol.NGAckUnMount();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUnMount created = new global::SanGuo.Protocol.NGAckUnMount();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // tid is the only field, so this one read consumes the whole message.
            uint tid = reader.ReadUInt32();
            obj.tid = tid;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUnMount created = new global::SanGuo.Protocol.NGAckUnMount();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUpgradeGrade as one byte, byGrade, so its value is limited to 0 through 255
        /// on the wire.
        /// </summary>
        private static void WriteNGAckUpgradeGrade(global::SanGuo.Protocol.NGAckUpgradeGrade obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUpgradeGrade))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUpgradeGrade), type);
            }
            ProtoWriter.WriteByte(obj.byGrade, writer);
        }
        
        /// <summary>
        /// Reads the single byGrade byte written by WriteNGAckUpgradeGrade.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckUpgradeGrade ReadNGAckUpgradeGrade(global::SanGuo.Protocol.NGAckUpgradeGrade obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpgradeGrade created = new global::SanGuo.Protocol.NGAckUpgradeGrade();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpgradeGrade created = new global::SanGuo.Protocol.NGAckUpgradeGrade();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            byte grade = reader.ReadByte();
            obj.byGrade = grade;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpgradeGrade created = new global::SanGuo.Protocol.NGAckUpgradeGrade();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUpgradeStar as one byte, byStar, after the exact-type check.
        /// </summary>
        private static void WriteNGAckUpgradeStar(global::SanGuo.Protocol.NGAckUpgradeStar obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUpgradeStar))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUpgradeStar), type);
            }
            ProtoWriter.WriteByte(obj.byStar, writer);
        }
        
        /// <summary>
        /// Reads the single byStar byte back into the given or newly created NGAckUpgradeStar.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckUpgradeStar ReadNGAckUpgradeStar(global::SanGuo.Protocol.NGAckUpgradeStar obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpgradeStar created = new global::SanGuo.Protocol.NGAckUpgradeStar();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpgradeStar created = new global::SanGuo.Protocol.NGAckUpgradeStar();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            byte star = reader.ReadByte();
            obj.byStar = star;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpgradeStar created = new global::SanGuo.Protocol.NGAckUpgradeStar();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUpLeagueFlag as one byte for nOpType followed by a 32-bit nlevel; the reader
        /// must take the byte first.
        /// </summary>
        private static void WriteNGAckUpLeagueFlag(global::SanGuo.Protocol.NGAckUpLeagueFlag obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUpLeagueFlag))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUpLeagueFlag), type);
            }
            ProtoWriter.WriteByte(obj.nOpType, writer);
            ProtoWriter.WriteUInt32(obj.nlevel, writer);
        }
        
        /// <summary>
        /// Reads nOpType and then nlevel, in the same byte-then-uint32 order the writer uses.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckUpLeagueFlag ReadNGAckUpLeagueFlag(global::SanGuo.Protocol.NGAckUpLeagueFlag obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpLeagueFlag created = new global::SanGuo.Protocol.NGAckUpLeagueFlag();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpLeagueFlag created = new global::SanGuo.Protocol.NGAckUpLeagueFlag();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // nOpType is a single byte, so reading it as any wider type would shift nlevel and
            // everything after it.
            byte opType = reader.ReadByte();
            obj.nOpType = opType;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpLeagueFlag created = new global::SanGuo.Protocol.NGAckUpLeagueFlag();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // nlevel is read as 32 bits, the last value in this message.
            uint level = reader.ReadUInt32();
            obj.nlevel = level;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpLeagueFlag created = new global::SanGuo.Protocol.NGAckUpLeagueFlag();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUpMount as the byPostion byte followed by the 32-bit dwItemId.
        /// </summary>
        private static void WriteNGAckUpMount(global::SanGuo.Protocol.NGAckUpMount obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUpMount))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUpMount), type);
            }
            ProtoWriter.WriteByte(obj.byPostion, writer);
            ProtoWriter.WriteUInt32(obj.dwItemId, writer);
        }
        
        /// <summary>
        /// Reads byPostion and then dwItemId, mirroring WriteNGAckUpMount field for field.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckUpMount ReadNGAckUpMount(global::SanGuo.Protocol.NGAckUpMount obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpMount created = new global::SanGuo.Protocol.NGAckUpMount();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpMount created = new global::SanGuo.Protocol.NGAckUpMount();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The position is a single byte and comes before the item id on the wire.
            byte position = reader.ReadByte();
            obj.byPostion = position;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpMount created = new global::SanGuo.Protocol.NGAckUpMount();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // dwItemId is the final 32-bit value of the message.
            uint itemId = reader.ReadUInt32();
            obj.dwItemId = itemId;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpMount created = new global::SanGuo.Protocol.NGAckUpMount();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUpMountEquip as the single 32-bit new_tid.
        /// </summary>
        private static void WriteNGAckUpMountEquip(global::SanGuo.Protocol.NGAckUpMountEquip obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUpMountEquip))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUpMountEquip), type);
            }
            ProtoWriter.WriteUInt32(obj.new_tid, writer);
        }
        
        /// <summary>
        /// Reads the one 32-bit new_tid into the given or newly created NGAckUpMountEquip.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckUpMountEquip ReadNGAckUpMountEquip(global::SanGuo.Protocol.NGAckUpMountEquip obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpMountEquip created = new global::SanGuo.Protocol.NGAckUpMountEquip();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpMountEquip created = new global::SanGuo.Protocol.NGAckUpMountEquip();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            uint newTid = reader.ReadUInt32();
            obj.new_tid = newTid;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUpMountEquip created = new global::SanGuo.Protocol.NGAckUpMountEquip();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUseItem as two NGTDrop lists in turn, itemDrops then coinDrops, each as a
        /// 16-bit count followed by its entries.
        /// </summary>
        private static void WriteNGAckUseItem(global::SanGuo.Protocol.NGAckUseItem obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUseItem))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUseItem), type);
            }
            List<global::SanGuo.Protocol.NGTDrop> itemDrops = obj.itemDrops;
            // When itemDrops is null, its count and entries are both left out and the method moves
            // straight on to coinDrops; when it is empty, a zero count is written.
            if ((itemDrops != null)) {
                int itemCount = itemDrops.Count;
                ProtoWriter.WriteUInt16(((ushort)(itemCount)), writer);
                foreach (global::SanGuo.Protocol.NGTDrop drop in itemDrops) {
                    WriteNGTDrop(drop, writer);
                }
            }
            // coinDrops is the last field, so a null list just ends the message early with nothing
            // written for it.
            List<global::SanGuo.Protocol.NGTDrop> coinDrops = obj.coinDrops;
            if ((coinDrops == null)) {
                return;
            }
            int coinCount = coinDrops.Count;
            ProtoWriter.WriteUInt16(((ushort)(coinCount)), writer);
            foreach (global::SanGuo.Protocol.NGTDrop drop in coinDrops) {
                WriteNGTDrop(drop, writer);
            }
        }
        
        /// <summary>
        /// Reads the itemDrops entries and then the coinDrops entries, each preceded by its own
        /// 16-bit count, in the order WriteNGAckUseItem emits them.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckUseItem ReadNGAckUseItem(global::SanGuo.Protocol.NGAckUseItem obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUseItem created = new global::SanGuo.Protocol.NGAckUseItem();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUseItem created = new global::SanGuo.Protocol.NGAckUseItem();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Entries go onto the instance's existing itemDrops list when present. Otherwise a
            // local list takes them so the item count and entries are still consumed before the
            // coin count is read.
            List<global::SanGuo.Protocol.NGTDrop> itemDrops = obj.itemDrops;
            if ((itemDrops == null)) {
                itemDrops = new List<global::SanGuo.Protocol.NGTDrop>();
            }
            // Example: counts of 2 and 1 on the wire read two NGTDrop items into the first list
            // and then one into the second, each through ReadNGTDrop with a null target.
            ushort itemCount = reader.ReadUInt16();
            for (;(itemCount > 0);) {
                itemDrops.Add(ReadNGTDrop(null, reader));
                itemCount = checked(((ushort)((uint)itemCount - ((uint)1))));
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUseItem created = new global::SanGuo.Protocol.NGAckUseItem();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            List<global::SanGuo.Protocol.NGTDrop> coinDrops = obj.coinDrops;
            if ((coinDrops == null)) {
                coinDrops = new List<global::SanGuo.Protocol.NGTDrop>();
            }
            // The second count is read only after every item of the first list has been consumed,
            // because the two lists sit back to back with nothing between them.
            ushort coinCount = reader.ReadUInt16();
            for (;(coinCount > 0);) {
                coinDrops.Add(ReadNGTDrop(null, reader));
                coinCount = checked(((ushort)((uint)coinCount - ((uint)1))));
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUseItem created = new global::SanGuo.Protocol.NGAckUseItem();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUserDead as two 32-bit values (dwCountDown, dwBuyAliveNum), the byBeAttack
        /// byte and then the strAttackName string.
        /// </summary>
        private static void WriteNGAckUserDead(global::SanGuo.Protocol.NGAckUserDead obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUserDead))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUserDead), type);
            }
            ProtoWriter.WriteUInt32(obj.dwCountDown, writer);
            ProtoWriter.WriteUInt32(obj.dwBuyAliveNum, writer);
            ProtoWriter.WriteByte(obj.byBeAttack, writer);
            // A null strAttackName is left out entirely; because it is the last field, the message
            // then ends after byBeAttack.
            string attackName = obj.strAttackName;
            if ((attackName == null)) {
                return;
            }
            ProtoWriter.WriteString(attackName, writer);
        }
        
        /// <summary>
        /// Reads dwCountDown, dwBuyAliveNum, byBeAttack and strAttackName in that order, matching
        /// the widths WriteNGAckUserDead uses.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckUserDead ReadNGAckUserDead(global::SanGuo.Protocol.NGAckUserDead obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserDead created = new global::SanGuo.Protocol.NGAckUserDead();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserDead created = new global::SanGuo.Protocol.NGAckUserDead();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Both counters are read as 32-bit values before the single-byte flag.
            uint countDown = reader.ReadUInt32();
            obj.dwCountDown = countDown;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserDead created = new global::SanGuo.Protocol.NGAckUserDead();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            uint buyAliveNum = reader.ReadUInt32();
            obj.dwBuyAliveNum = buyAliveNum;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserDead created = new global::SanGuo.Protocol.NGAckUserDead();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            byte beAttack = reader.ReadByte();
            obj.byBeAttack = beAttack;
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserDead created = new global::SanGuo.Protocol.NGAckUserDead();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // A null string from the reader leaves strAttackName as it was on the instance instead
            // of clearing it.
            string attackName = reader.ReadString();
            if ((attackName != null)) {
                obj.strAttackName = attackName;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserDead created = new global::SanGuo.Protocol.NGAckUserDead();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUserGroupLog as four lists in a fixed order, race1logs, race2logs, race1form
        /// and race2form, each as a 16-bit count and its entries.
        /// </summary>
        private static void WriteNGAckUserGroupLog(global::SanGuo.Protocol.NGAckUserGroupLog obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUserGroupLog))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUserGroupLog), type);
            }
            List<global::SanGuo.Protocol.GroupLog> race1Logs = obj.race1logs;
            // A null race1logs is skipped without writing a count, and writing carries on with the
            // next list; an empty list writes a zero count.
            if ((race1Logs != null)) {
                int race1LogCount = race1Logs.Count;
                ProtoWriter.WriteUInt16(((ushort)(race1LogCount)), writer);
                foreach (global::SanGuo.Protocol.GroupLog log in race1Logs) {
                    WriteGroupLog(log, writer);
                }
            }
            // race2logs follows the same rule: written as count plus GroupLog entries when
            // present, and left out entirely when null.
            List<global::SanGuo.Protocol.GroupLog> race2Logs = obj.race2logs;
            if ((race2Logs != null)) {
                int race2LogCount = race2Logs.Count;
                ProtoWriter.WriteUInt16(((ushort)(race2LogCount)), writer);
                foreach (global::SanGuo.Protocol.GroupLog log in race2Logs) {
                    WriteGroupLog(log, writer);
                }
            }
            // The form lists use WriteFormInfo for each entry but otherwise follow the same
            // count-then-items layout as the log lists.
            List<global::SanGuo.Protocol.FormInfo> race1Forms = obj.race1form;
            if ((race1Forms != null)) {
                int race1FormCount = race1Forms.Count;
                ProtoWriter.WriteUInt16(((ushort)(race1FormCount)), writer);
                foreach (global::SanGuo.Protocol.FormInfo form in race1Forms) {
                    WriteFormInfo(form, writer);
                }
            }
            List<global::SanGuo.Protocol.FormInfo> race2Forms = obj.race2form;
            // race2form is the last list, so a null value simply returns and nothing follows it.
            if ((race2Forms == null)) {
                return;
            }
            int race2FormCount = race2Forms.Count;
            ProtoWriter.WriteUInt16(((ushort)(race2FormCount)), writer);
            foreach (global::SanGuo.Protocol.FormInfo form in race2Forms) {
                WriteFormInfo(form, writer);
            }
        }
        
        /// <summary>
        /// Reads the four lists back in the writer's order, race1logs, race2logs, race1form and
        /// race2form, each as a 16-bit count followed by that many entries.
        /// </summary>
        private static global::SanGuo.Protocol.NGAckUserGroupLog ReadNGAckUserGroupLog(global::SanGuo.Protocol.NGAckUserGroupLog obj, global::OneBuf.ProtoReader reader) {
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserGroupLog created = new global::SanGuo.Protocol.NGAckUserGroupLog();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserGroupLog created = new global::SanGuo.Protocol.NGAckUserGroupLog();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Entries are appended to race1logs when the instance already holds a list. Otherwise
            // a local list takes them so the count and entries are still consumed.
            List<global::SanGuo.Protocol.GroupLog> race1Logs = obj.race1logs;
            if ((race1Logs == null)) {
                race1Logs = new List<global::SanGuo.Protocol.GroupLog>();
            }
            // Example: a count of 4 reads four GroupLog items through ReadGroupLog with a null
            // target, and the reader is then positioned at the race2logs count.
            ushort race1LogCount = reader.ReadUInt16();
            for (;(race1LogCount > 0);) {
                race1Logs.Add(ReadGroupLog(null, reader));
                race1LogCount = checked(((ushort)((uint)race1LogCount - ((uint)1))));
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserGroupLog created = new global::SanGuo.Protocol.NGAckUserGroupLog();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            List<global::SanGuo.Protocol.GroupLog> race2Logs = obj.race2logs;
            if ((race2Logs == null)) {
                race2Logs = new List<global::SanGuo.Protocol.GroupLog>();
            }
            // The race2logs count is read right after the last race1logs entry, so both lists must
            // use the same GroupLog layout in reader and writer.
            ushort race2LogCount = reader.ReadUInt16();
            for (;(race2LogCount > 0);) {
                race2Logs.Add(ReadGroupLog(null, reader));
                race2LogCount = checked(((ushort)((uint)race2LogCount - ((uint)1))));
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserGroupLog created = new global::SanGuo.Protocol.NGAckUserGroupLog();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            List<global::SanGuo.Protocol.FormInfo> race1Forms = obj.race1form;
            if ((race1Forms == null)) {
                race1Forms = new List<global::SanGuo.Protocol.FormInfo>();
            }
            // The two form lists follow, read through ReadFormInfo with the same count-then-items
            // layout.
            ushort race1FormCount = reader.ReadUInt16();
            for (;(race1FormCount > 0);) {
                race1Forms.Add(ReadFormInfo(null, reader));
                race1FormCount = checked(((ushort)((uint)race1FormCount - ((uint)1))));
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserGroupLog created = new global::SanGuo.Protocol.NGAckUserGroupLog();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            List<global::SanGuo.Protocol.FormInfo> race2Forms = obj.race2form;
            if ((race2Forms == null)) {
                race2Forms = new List<global::SanGuo.Protocol.FormInfo>();
            }
            // race2form is the last list; after its entries the whole message has been consumed.
            ushort race2FormCount = reader.ReadUInt16();
            for (;(race2FormCount > 0);) {
                race2Forms.Add(ReadFormInfo(null, reader));
                race2FormCount = checked(((ushort)((uint)race2FormCount - ((uint)1))));
            }
            if ((obj == null)) {
                global::SanGuo.Protocol.NGAckUserGroupLog created = new global::SanGuo.Protocol.NGAckUserGroupLog();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes NGAckUserList as seven single-byte values, a 32-bit dwCopyNeedMoeny and then the
        /// wUserList entries as a 16-bit count followed by one STLFUserInfo per entry.
        /// </summary>
        private static void WriteNGAckUserList(global::SanGuo.Protocol.NGAckUserList obj, global::OneBuf.ProtoWriter writer) {
            global::System.Type type = obj.GetType();
            if ((type != typeof(global::SanGuo.Protocol.NGAckUserList))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckUserList), type);
            }
            // The seven bytes go out in this exact order (city id, strong point, step,
            // attack-or-defend, max page, page, byCanStand); a reader must take them back one byte
            // each in the same order.
            ProtoWriter.WriteByte(obj.byCityId, writer);
            ProtoWriter.WriteByte(obj.byStrongPoint, writer);
            ProtoWriter.WriteByte(obj.byStep, writer);
            ProtoWriter.WriteByte(obj.byAttackOrDefend, writer);
            ProtoWriter.WriteByte(obj.byMaxPage, writer);
            ProtoWriter.WriteByte(obj.byPage, writer);
            ProtoWriter.WriteByte(obj.byCanStand, writer);
            // dwCopyNeedMoeny is the only 32-bit field and sits between the byte fields and the
            // list.
            ProtoWriter.WriteUInt32(obj.dwCopyNeedMoeny, writer);
            // A null wUserList ends the message after dwCopyNeedMoeny with no count, while an
            // empty list writes a zero count.
            List<global::SanGuo.Protocol.STLFUserInfo> field = obj.wUserList;
            if ((field == null)) {
                return;
            }
            int count = field.Count;
            // The count is narrowed from int to ushort to give the 16-bit count used by the list
            // layout elsewhere in this class, and each entry is then written through
            // WriteSTLFUserInfo.
            ProtoWriter.WriteUInt16(((ushort)(count)), writer);
            foreach (global::SanGuo.Protocol.STLFUserInfo item in field) {
                WriteSTLFUserInfo(item, writer);
            }
        }
    }
}
