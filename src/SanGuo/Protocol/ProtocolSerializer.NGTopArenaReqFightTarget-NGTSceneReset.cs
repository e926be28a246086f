/*
 * Serializes and deserializes a set of message types as untagged fields in a fixed order, using a
 * OneBuf writer and reader. Each Write method accepts only an object of exactly its declared type
 * and then writes the fields one after another. The matching Read method consumes the same fields
 * in the same order, so any change to one side must be mirrored on the other. Lists are framed as
 * a 16-bit count followed by their elements, and nested messages are handed to their own
 * Read/Write methods in this partial class, as WriteNGTPVERecordArray does with
 * WriteNGTPVERecordEx for each record. When a Read method is passed null it creates a new instance
 * and registers it with the reader through NoteObject; otherwise it fills in the caller's
 * instance.
 */
using OneBuf;
using OneBuf.Meta;
namespace SanGuo.Protocol {
    using System.Collections.Generic;
    
    
    public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel {
        
        /// <summary>
        /// Rebuilds a fight-target request from four consecutive values: rank, user id, an upgrade
        /// flag byte and a nested TopArenaType. Nothing in the stream marks a field, so their order
        /// is the only thing tying each value to its field.
        /// </summary>
        private static NGTopArenaReqFightTarget ReadNGTopArenaReqFightTarget(NGTopArenaReqFightTarget obj, OneBuf.ProtoReader reader) {
            // A null argument means the caller has no instance to fill. A new one is created and
            // passed to NoteObject before any field is read, so the reader has the object on
            // record while its fields are being filled.
            if ((object)obj == null) {
                NGTopArenaReqFightTarget created = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTopArenaReqFightTarget created = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The first 32-bit value is the target rank and the second is the target user id.
            // Swapping these two reads would silently exchange the fields, because both have the
            // same width.
            uint intValue = reader.ReadUInt32();
            obj.dwTargetRank = intValue;
            if ((object)obj == null) {
                NGTopArenaReqFightTarget created = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.dwTargetUserId = intValue;
            if ((object)obj == null) {
                NGTopArenaReqFightTarget created = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Reads a single byte for the upgrade flag, matching the byte-wide byUpgradeFight
            // written by the request types that carry it.
            byte byUpgradeFight = reader.ReadByte();
            obj.byUpgradeFight = byUpgradeFight;
            if ((object)obj == null) {
                NGTopArenaReqFightTarget created = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The existing stFightInfo is handed to ReadTopArenaType so it can be filled in place.
            // The field is only replaced when a non-null result comes back, so a null return keeps
            // whatever was already there.
            TopArenaType stFightInfo = ReadTopArenaType(obj.stFightInfo, reader);
            if (stFightInfo != null) {
                obj.stFightInfo = stFightInfo;
            }
            if ((object)obj == null) {
                NGTopArenaReqFightTarget created = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Returns the instance that was filled, which is the caller's own object when one was
            // supplied.
            return obj;
        }
        
        /// <summary>
        /// Writes a rank-page request as a 32-bit page number followed by a one-byte zone id. obj
        /// must not be null, because GetType is called on it first.
        /// </summary>
        private static void WriteNGTopArenaReqRank(NGTopArenaReqRank obj, OneBuf.ProtoWriter writer) {
            // Throws for any subclass, so only the exact NGTopArenaReqRank type is written. Extra
            // fields declared on a subclass could not be expressed in this fixed layout.
            if ((obj.GetType() != typeof(NGTopArenaReqRank))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqRank), obj.GetType());
            // The page is written before the zone, and ReadNGTopArenaReqRank relies on that order.
            OneBuf.ProtoWriter.WriteUInt32(obj.dwCurrentPage, writer);
            OneBuf.ProtoWriter.WriteByte(obj.byZoneId, writer);
        }
        
        /// <summary>
        /// Reads back the two fields written by WriteNGTopArenaReqRank, first the 32-bit page and
        /// then the zone byte.
        /// </summary>
        private static NGTopArenaReqRank ReadNGTopArenaReqRank(NGTopArenaReqRank obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTopArenaReqRank created = new NGTopArenaReqRank();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTopArenaReqRank created = new NGTopArenaReqRank();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The page is read as an unsigned 32-bit value, so any value from 0 up to
            // uint.MaxValue round-trips unchanged.
            uint dwCurrentPage = reader.ReadUInt32();
            obj.dwCurrentPage = dwCurrentPage;
            if ((object)obj == null) {
                NGTopArenaReqRank created = new NGTopArenaReqRank();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            byte byZoneId = reader.ReadByte();
            obj.byZoneId = byZoneId;
            if ((object)obj == null) {
                NGTopArenaReqRank created = new NGTopArenaReqRank();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a team-save request as a counted list of TopArenaType entries, each serialized by
        /// WriteTopArenaType.
        /// </summary>
        private static void WriteNGTopArenaReqSaveTeamInfo(NGTopArenaReqSaveTeamInfo obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTopArenaReqSaveTeamInfo))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqSaveTeamInfo), obj.GetType());
            // When vecTeamInfo is null, neither the count nor any item is written, and the method
            // emits nothing.
            List<TopArenaType> vecTeamInfo = obj.vecTeamInfo;
            if ((object)vecTeamInfo != null) {
                int count = vecTeamInfo.Count;
                // The 16-bit count goes before the items so that the reader knows how many
                // TopArenaType records to consume. For a list of 2 teams, the output is the count
                // 2 followed by two TopArenaType records.
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                foreach (TopArenaType item in vecTeamInfo) {
                    WriteTopArenaType(item, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads the count-prefixed TopArenaType list that WriteNGTopArenaReqSaveTeamInfo produces.
        /// </summary>
        private static NGTopArenaReqSaveTeamInfo ReadNGTopArenaReqSaveTeamInfo(NGTopArenaReqSaveTeamInfo obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTopArenaReqSaveTeamInfo created = new NGTopArenaReqSaveTeamInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTopArenaReqSaveTeamInfo created = new NGTopArenaReqSaveTeamInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Items are appended to the list already on obj when there is one, so any entries it
            // already holds remain in front of the decoded ones.
            List<TopArenaType> vecTeamInfo = obj.vecTeamInfo;
            if ((object)vecTeamInfo == null) {
                vecTeamInfo = new List<TopArenaType>();
            }
            // The count is read unconditionally, since every message of this layout starts with
            // its list length.
            ushort count = reader.ReadUInt16();
            // The loop runs exactly count times. A count of 3 reads three records, decrementing
            // 3→2→1→0, and a count of 0 reads nothing.
            while ((count > 0)) {
                // null is passed for each element, so every item is a fresh TopArenaType and is
                // registered with the reader by ReadTopArenaType.
                vecTeamInfo.Add(ReadTopArenaType(null, reader));
                count = ((ushort)((count - 1)));
            }
            if ((object)obj == null) {
                NGTopArenaReqSaveTeamInfo created = new NGTopArenaReqSaveTeamInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a target request that carries only the one-byte upgrade flag.
        /// </summary>
        private static void WriteNGTopArenaReqTarget(NGTopArenaReqTarget obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTopArenaReqTarget))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqTarget), obj.GetType());
            OneBuf.ProtoWriter.WriteByte(obj.byUpgradeFight, writer);
        }
        
        /// <summary>
        /// Reads the single flag byte written by WriteNGTopArenaReqTarget, creating the instance
        /// first when the caller passes null.
        /// </summary>
        private static NGTopArenaReqTarget ReadNGTopArenaReqTarget(NGTopArenaReqTarget obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTopArenaReqTarget created = new NGTopArenaReqTarget();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTopArenaReqTarget created = new NGTopArenaReqTarget();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            byte byUpgradeFight = reader.ReadByte();
            obj.byUpgradeFight = byUpgradeFight;
            if ((object)obj == null) {
                NGTopArenaReqTarget created = new NGTopArenaReqTarget();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a list of fight-type bytes, prefixed by a 16-bit count and then one byte per
        /// entry.
        /// </summary>
        private static void WriteNGTopArenaReqTeamInfo(NGTopArenaReqTeamInfo obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTopArenaReqTeamInfo))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqTeamInfo), obj.GetType());
            // When the list is null, no count and no bytes are written.
            List<byte> vecFightType = obj.vecFightType;
            if ((object)vecFightType != null) {
                int count = vecFightType.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                // Each element is written as a raw byte. A list of [1, 4] therefore comes out as
                // the count 2 followed by the bytes 1 and 4.
                foreach (byte item in vecFightType) {
                    OneBuf.ProtoWriter.WriteByte(item, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads the count-prefixed byte list written by WriteNGTopArenaReqTeamInfo.
        /// </summary>
        private static NGTopArenaReqTeamInfo ReadNGTopArenaReqTeamInfo(NGTopArenaReqTeamInfo obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTopArenaReqTeamInfo created = new NGTopArenaReqTeamInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTopArenaReqTeamInfo created = new NGTopArenaReqTeamInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Decoded bytes are added to the existing vecFightType list when one is present, after
            // any entries it already contains.
            List<byte> vecFightType = obj.vecFightType;
            if ((object)vecFightType == null) {
                vecFightType = new List<byte>();
            }
            // Exactly count bytes are consumed after the 16-bit length. For example, a count of 2
            // reads two single bytes.
            ushort count = reader.ReadUInt16();
            while ((count > 0)) {
                vecFightType.Add(reader.ReadByte());
                count = ((ushort)((count - 1)));
            }
            if ((object)obj == null) {
                NGTopArenaReqTeamInfo created = new NGTopArenaReqTeamInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a push list of NGTCodeBackItem entries as a 16-bit count followed by each item in
        /// list order.
        /// </summary>
        private static void WriteNGTPushList(NGTPushList obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTPushList))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPushList), obj.GetType());
            // When the list is null, nothing at all is written for this message.
            List<NGTCodeBackItem> list = obj.list;
            if ((object)list != null) {
                int count = list.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                foreach (NGTCodeBackItem item in list) {
                    // Each item is delegated to WriteNGTCodeBackItem, which applies its own
                    // exact-type check to every element.
                    WriteNGTCodeBackItem(item, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads the count-prefixed NGTCodeBackItem list produced by WriteNGTPushList.
        /// </summary>
        private static NGTPushList ReadNGTPushList(NGTPushList obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTPushList created = new NGTPushList();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTPushList created = new NGTPushList();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // New items are appended after whatever the existing list on obj already holds.
            List<NGTCodeBackItem> list = obj.list;
            if ((object)list == null) {
                list = new List<NGTCodeBackItem>();
            }
            ushort count = reader.ReadUInt16();
            while ((count > 0)) {
                // Passing null makes ReadNGTCodeBackItem build a new item for each position
                // instead of reusing one.
                list.Add(ReadNGTCodeBackItem(null, reader));
                count = ((ushort)((count - 1)));
            }
            if ((object)obj == null) {
                NGTPushList created = new NGTPushList();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a PVE drop as two 32-bit values, tid first and then count.
        /// </summary>
        private static void WriteNGTPVEDrop(NGTPVEDrop obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTPVEDrop))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVEDrop), obj.GetType());
            // tid goes before count, and ReadNGTPVEDrop assigns the values back in that same
            // order.
            OneBuf.ProtoWriter.WriteUInt32(obj.tid, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.count, writer);
        }
        
        /// <summary>
        /// Reads the two 32-bit drop fields written by WriteNGTPVEDrop.
        /// </summary>
        private static NGTPVEDrop ReadNGTPVEDrop(NGTPVEDrop obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTPVEDrop created = new NGTPVEDrop();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTPVEDrop created = new NGTPVEDrop();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // intValue is a scratch variable that is reused for each 32-bit field. Each value is
            // stored on obj before the next read overwrites it.
            uint intValue = reader.ReadUInt32();
            obj.tid = intValue;
            if ((object)obj == null) {
                NGTPVEDrop created = new NGTPVEDrop();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.count = intValue;
            if ((object)obj == null) {
                NGTPVEDrop created = new NGTPVEDrop();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a new PVE record as three 32-bit ids in the order line, chapter, scene.
        /// </summary>
        private static void WriteNGTPVENewRecord(NGTPVENewRecord obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTPVENewRecord))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVENewRecord), obj.GetType());
            // The line/chapter/scene order has to match the assignments made in
            // ReadNGTPVENewRecord, because all three values are the same width.
            OneBuf.ProtoWriter.WriteUInt32(obj.lineID, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.chapterID, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.sceneID, writer);
        }
        
        /// <summary>
        /// Reads the three 32-bit ids that WriteNGTPVENewRecord writes.
        /// </summary>
        private static NGTPVENewRecord ReadNGTPVENewRecord(NGTPVENewRecord obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTPVENewRecord created = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTPVENewRecord created = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The first value goes to lineID, the second to chapterID and the third to sceneID,
            // mirroring the write order.
            uint intValue = reader.ReadUInt32();
            obj.lineID = intValue;
            if ((object)obj == null) {
                NGTPVENewRecord created = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.chapterID = intValue;
            if ((object)obj == null) {
                NGTPVENewRecord created = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.sceneID = intValue;
            if ((object)obj == null) {
                NGTPVENewRecord created = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a record array as a 16-bit count followed by one NGTPVERecordEx per element.
        /// </summary>
        private static void WriteNGTPVERecordArray(NGTPVERecordArray obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTPVERecordArray))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVERecordArray), obj.GetType());
            // When records is null, the count and elements are both omitted.
            List<NGTPVERecordEx> records = obj.records;
            if ((object)records != null) {
                int count = records.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                foreach (NGTPVERecordEx item in records) {
                    // Each element is written through WriteNGTPVERecordEx, which puts out four
                    // 32-bit fields per record.
                    WriteNGTPVERecordEx(item, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads the count-prefixed NGTPVERecordEx list produced by WriteNGTPVERecordArray.
        /// </summary>
        private static NGTPVERecordArray ReadNGTPVERecordArray(NGTPVERecordArray obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTPVERecordArray created = new NGTPVERecordArray();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTPVERecordArray created = new NGTPVERecordArray();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            List<NGTPVERecordEx> records = obj.records;
            if ((object)records == null) {
                records = new List<NGTPVERecordEx>();
            }
            ushort count = reader.ReadUInt16();
            while ((count > 0)) {
                // Each record is decoded into a fresh instance by ReadNGTPVERecordEx and appended
                // after any existing entries.
                records.Add(ReadNGTPVERecordEx(null, reader));
                count = ((ushort)((count - 1)));
            }
            if ((object)obj == null) {
                NGTPVERecordArray created = new NGTPVERecordArray();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes an extended PVE record as four 32-bit values: difficulty, line, chapter, scene.
        /// </summary>
        private static void WriteNGTPVERecordEx(NGTPVERecordEx obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTPVERecordEx))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVERecordEx), obj.GetType());
            // Difficulty comes first here, so the line/chapter/scene triple is shifted by one
            // value compared with WriteNGTPVENewRecord. The two layouts cannot be read with each
            // other's method.
            OneBuf.ProtoWriter.WriteUInt32(obj.difficulty, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.lineID, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.chapterID, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.sceneID, writer);
        }
        
        /// <summary>
        /// Reads the four 32-bit fields written by WriteNGTPVERecordEx, in the same order.
        /// </summary>
        private static NGTPVERecordEx ReadNGTPVERecordEx(NGTPVERecordEx obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTPVERecordEx created = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTPVERecordEx created = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The shared intValue carries each field from the reader to obj in turn: difficulty,
            // lineID, chapterID, then sceneID.
            uint intValue = reader.ReadUInt32();
            obj.difficulty = intValue;
            if ((object)obj == null) {
                NGTPVERecordEx created = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.lineID = intValue;
            if ((object)obj == null) {
                NGTPVERecordEx created = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.chapterID = intValue;
            if ((object)obj == null) {
                NGTPVERecordEx created = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.sceneID = intValue;
            if ((object)obj == null) {
                NGTPVERecordEx created = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes three independent uint lists one after another: maps, then chapters, then scenes.
        /// Each list gets its own 16-bit count followed by its 32-bit items.
        /// </summary>
        private static void WriteNGTPVERecordInfo(NGTPVERecordInfo obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTPVERecordInfo))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVERecordInfo), obj.GetType());
            // A null list is skipped entirely, with no count and no items written for it.
            List<uint> maps = obj.maps;
            if ((object)maps != null) {
                int count = maps.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                // The items are 32-bit values. For maps = [7, 9], the output is the count 2
                // followed by the 32-bit values 7 and 9.
                foreach (uint item in maps) {
                    OneBuf.ProtoWriter.WriteUInt32(item, writer);
                }
            }
            // The chapters list is written directly after the last map item, with nothing
            // separating the two lists.
            List<uint> chapters = obj.chapters;
            if ((object)chapters != null) {
                int count = chapters.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                foreach (uint item in chapters) {
                    OneBuf.ProtoWriter.WriteUInt32(item, writer);
                }
            }
            // The scenes list is written last, so the reader handles it after the other two lists.
            List<uint> scenes = obj.scenes;
            if ((object)scenes != null) {
                int count = scenes.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                foreach (uint item in scenes) {
                    OneBuf.ProtoWriter.WriteUInt32(item, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads the three count-prefixed uint lists in the order WriteNGTPVERecordInfo writes
        /// them: maps, chapters, scenes.
        /// </summary>
        private static NGTPVERecordInfo ReadNGTPVERecordInfo(NGTPVERecordInfo obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTPVERecordInfo created = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTPVERecordInfo created = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Values are appended to the existing maps list when one is present.
            List<uint> list = obj.maps;
            if ((object)list == null) {
                list = new List<uint>();
            }
            // Reads the maps count and then exactly that many 32-bit values before moving on to
            // the chapters list.
            ushort count = reader.ReadUInt16();
            while ((count > 0)) {
                list.Add(reader.ReadUInt32());
                count = ((ushort)((count - 1)));
            }
            if ((object)obj == null) {
                NGTPVERecordInfo created = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The list variable is reused for chapters, and its count is read right after the last
            // map value.
            list = obj.chapters;
            if ((object)list == null) {
                list = new List<uint>();
            }
            count = reader.ReadUInt16();
            while ((count > 0)) {
                list.Add(reader.ReadUInt32());
                count = ((ushort)((count - 1)));
            }
            if ((object)obj == null) {
                NGTPVERecordInfo created = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The same variable is reused for scenes, the third and last count-prefixed list in
            // the stream.
            list = obj.scenes;
            if ((object)list == null) {
                list = new List<uint>();
            }
            count = reader.ReadUInt16();
            while ((count > 0)) {
                list.Add(reader.ReadUInt32());
                count = ((ushort)((count - 1)));
            }
            if ((object)obj == null) {
                NGTPVERecordInfo created = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a recruited hero as tid (32-bit), status (byte), count (32-bit) and type (byte),
        /// in that order.
        /// </summary>
        private static void WriteNGTRecruitHero(NGTRecruitHero obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTRecruitHero))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTRecruitHero), obj.GetType());
            // The widths alternate 32-bit, byte, 32-bit, byte. Reordering two fields of different
            // widths would shift every value that follows it in the stream.
            OneBuf.ProtoWriter.WriteUInt32(obj.tid, writer);
            OneBuf.ProtoWriter.WriteByte(obj.status, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.count, writer);
            OneBuf.ProtoWriter.WriteByte(obj.type, writer);
        }
        
        /// <summary>
        /// Reads the four fields written by WriteNGTRecruitHero, keeping both their order and their
        /// widths.
        /// </summary>
        private static NGTRecruitHero ReadNGTRecruitHero(NGTRecruitHero obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTRecruitHero created = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTRecruitHero created = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            uint intValue = reader.ReadUInt32();
            obj.tid = intValue;
            if ((object)obj == null) {
                NGTRecruitHero created = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // byteValue holds each one-byte field in turn, first status and later type, while
            // intValue carries tid and count.
            byte byteValue = reader.ReadByte();
            obj.status = byteValue;
            if ((object)obj == null) {
                NGTRecruitHero created = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            intValue = reader.ReadUInt32();
            obj.count = intValue;
            if ((object)obj == null) {
                NGTRecruitHero created = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            byteValue = reader.ReadByte();
            obj.type = byteValue;
            if ((object)obj == null) {
                NGTRecruitHero created = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a role formation: the optional showInfo, the heros list, the form id list, speed,
        /// the optional employ hero, and employ_power.
        /// </summary>
        private static void WriteNGTRoleFormInfo(NGTRoleFormInfo obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTRoleFormInfo))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTRoleFormInfo), obj.GetType());
            // When showInfo is null, its data is skipped and writing continues straight on to the
            // heros list.
            RoleShowInfo showInfo = obj.showInfo;
            if ((object)showInfo != null) {
                WriteRoleShowInfo(showInfo, writer);
            }
            List<HeroShowInfo> heros = obj.heros;
            // The heros list is a 16-bit count followed by one HeroShowInfo record per element,
            // each written by WriteHeroShowInfo.
            if ((object)heros != null) {
                int count = heros.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                foreach (HeroShowInfo item in heros) {
                    WriteHeroShowInfo(item, writer);
                }
            }
            // The form list follows the heros list as a second count-prefixed list, with each
            // entry written as a 32-bit value.
            List<uint> form = obj.form;
            if ((object)form != null) {
                int count = form.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                foreach (uint item in form) {
                    OneBuf.ProtoWriter.WriteUInt32(item, writer);
                }
            }
            // speed is a plain 32-bit value written between the form list and the employ hero.
            OneBuf.ProtoWriter.WriteUInt32(obj.speed, writer);
            // When the employ hero is null it is skipped, and employ_power is written straight
            // after speed.
            HeroShowInfo employ = obj.employ;
            if ((object)employ != null) {
                WriteHeroShowInfo(employ, writer);
            }
            // employ_power is the last field written for a role formation.
            OneBuf.ProtoWriter.WriteUInt32(obj.employ_power, writer);
        }
        
        /// <summary>
        /// Reads a role formation in the order WriteNGTRoleFormInfo writes it.
        /// </summary>
        private static NGTRoleFormInfo ReadNGTRoleFormInfo(NGTRoleFormInfo obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTRoleFormInfo created = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTRoleFormInfo created = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The existing showInfo is passed in so that ReadRoleShowInfo can fill it in place.
            // The field is only assigned when a non-null result comes back.
            RoleShowInfo showInfo = ReadRoleShowInfo(obj.showInfo, reader);
            if (showInfo != null) {
                obj.showInfo = showInfo;
            }
            if ((object)obj == null) {
                NGTRoleFormInfo created = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Decoded heroes are appended after any already in obj.heros, and each one is a fresh
            // instance because null is passed for it.
            List<HeroShowInfo> heros = obj.heros;
            if ((object)heros == null) {
                heros = new List<HeroShowInfo>();
            }
            // Reads exactly count HeroShowInfo records. A count of 5 runs the loop five times
            // before the form list is read.
            ushort count = reader.ReadUInt16();
            while ((count > 0)) {
                heros.Add(ReadHeroShowInfo(null, reader));
                count = ((ushort)((count - 1)));
            }
            if ((object)obj == null) {
                NGTRoleFormInfo created = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The form list is read right after the last hero, as a second 16-bit count followed
            // by 32-bit values.
            List<uint> form = obj.form;
            if ((object)form == null) {
                form = new List<uint>();
            }
            count = reader.ReadUInt16();
            while ((count > 0)) {
                form.Add(reader.ReadUInt32());
                count = ((ushort)((count - 1)));
            }
            if ((object)obj == null) {
                NGTRoleFormInfo created = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The 32-bit speed value comes after the form list and before the employ hero.
            uint intValue = reader.ReadUInt32();
            obj.speed = intValue;
            if ((object)obj == null) {
                NGTRoleFormInfo created = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // The existing employ hero is filled in place and is only replaced when a non-null
            // result is returned.
            HeroShowInfo employ = ReadHeroShowInfo(obj.employ, reader);
            if (employ != null) {
                obj.employ = employ;
            }
            if ((object)obj == null) {
                NGTRoleFormInfo created = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // employ_power is the last value consumed, matching the last value written.
            intValue = reader.ReadUInt32();
            obj.employ_power = intValue;
            if ((object)obj == null) {
                NGTRoleFormInfo created = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a role skill as two bytes, pos and then level.
        /// </summary>
        private static void WriteNGTRoleSkill(NGTRoleSkill obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTRoleSkill))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTRoleSkill), obj.GetType());
            OneBuf.ProtoWriter.WriteByte(obj.pos, writer);
            OneBuf.ProtoWriter.WriteByte(obj.level, writer);
        }
        
        /// <summary>
        /// Reads the pos and level bytes in the order WriteNGTRoleSkill writes them.
        /// </summary>
        private static NGTRoleSkill ReadNGTRoleSkill(NGTRoleSkill obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTRoleSkill created = new NGTRoleSkill();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTRoleSkill created = new NGTRoleSkill();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // byteValue is reused for both fields. pos is read first and level second.
            byte byteValue = reader.ReadByte();
            obj.pos = byteValue;
            if ((object)obj == null) {
                NGTRoleSkill created = new NGTRoleSkill();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            byteValue = reader.ReadByte();
            obj.level = byteValue;
            if ((object)obj == null) {
                NGTRoleSkill created = new NGTRoleSkill();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a lottery record as pos (byte), type (32-bit) and count (16-bit).
        /// </summary>
        private static void WriteNGTRunalotteryRecord(NGTRunalotteryRecord obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTRunalotteryRecord))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTRunalotteryRecord), obj.GetType());
            OneBuf.ProtoWriter.WriteByte(obj.pos, writer);
            // type is written as a 32-bit value between the single-byte pos and the 16-bit count.
            OneBuf.ProtoWriter.WriteUInt32(obj.type, writer);
            // count is a ushort, so it is written with the 16-bit writer and covers 0 to 65535.
            OneBuf.ProtoWriter.WriteUInt16(obj.count, writer);
        }
        
        /// <summary>
        /// Reads the byte, 32-bit and 16-bit fields in the order and widths that
        /// WriteNGTRunalotteryRecord uses.
        /// </summary>
        private static NGTRunalotteryRecord ReadNGTRunalotteryRecord(NGTRunalotteryRecord obj, OneBuf.ProtoReader reader) {
            if ((object)obj == null) {
                NGTRunalotteryRecord created = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            if ((object)obj == null) {
                NGTRunalotteryRecord created = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            byte pos = reader.ReadByte();
            obj.pos = pos;
            if ((object)obj == null) {
                NGTRunalotteryRecord created = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // type is read as a 32-bit value and assigned before the 16-bit count that follows it.
            uint type = reader.ReadUInt32();
            obj.type = type;
            if ((object)obj == null) {
                NGTRunalotteryRecord created = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Reads the 16-bit count, the last field of the record.
            ushort count = reader.ReadUInt16();
            obj.count = count;
            if ((object)obj == null) {
                NGTRunalotteryRecord created = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a scene reset as sceneID (32-bit) followed by curFightCount and curResetCount,
        /// both 16-bit.
        /// </summary>
        private static void WriteNGTSceneReset(NGTSceneReset obj, OneBuf.ProtoWriter writer) {
            if ((obj.GetType() != typeof(NGTSceneReset))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTSceneReset), obj.GetType());
            // sceneID comes first and is followed by the fight count and then the reset count.
            // Both counts are ushort values written with the 16-bit writer.
            OneBuf.ProtoWriter.WriteUInt32(obj.sceneID, writer);
            OneBuf.ProtoWriter.WriteUInt16(obj.curFightCount, writer);
            OneBuf.ProtoWriter.WriteUInt16(obj.curResetCount, writer);
        }
    }
}
