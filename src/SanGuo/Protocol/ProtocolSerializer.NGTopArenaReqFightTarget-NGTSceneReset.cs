using OneBuf;
using OneBuf.Meta;
namespace SanGuo.Protocol {
    using System.Collections.Generic;
    
    
    public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel {
        
        /// <summary>
        /// Reads the fields in exactly the order the writer emits them: target rank, target user
        /// id, upgrade flag, then the nested fight info. The stream has no field tags, so any
        /// change to this order must be made on both sides.
        /// </summary>
        private static NGTopArenaReqFightTarget ReadNGTopArenaReqFightTarget(NGTopArenaReqFightTarget a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTopArenaReqFightTarget __newInstance = new NGTopArenaReqFightTarget();
                // Registers the new instance with the reader before any field is read, so the
                // reader tracks it as the object being built.
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTopArenaReqFightTarget __newInstance = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            uint __x = b.ReadUInt32();
            a.dwTargetRank = __x;
            if ((object)a == null) {
                NGTopArenaReqFightTarget __newInstance = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadUInt32();
            a.dwTargetUserId = __x;
            if ((object)a == null) {
                NGTopArenaReqFightTarget __newInstance = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            byte __x0 = b.ReadByte();
            a.byUpgradeFight = __x0;
            if ((object)a == null) {
                NGTopArenaReqFightTarget __newInstance = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            // The existing nested object is handed in so it can be filled in place. The field is
            // replaced only when the nested reader returns a non-null result.
            TopArenaType tmp1 = ReadTopArenaType(a.stFightInfo, b);
            if (tmp1 != null) {
                a.stFightInfo = tmp1;
            }
            if ((object)a == null) {
                NGTopArenaReqFightTarget __newInstance = new NGTopArenaReqFightTarget();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Page number as four bytes, then zone id as one byte, so the message body is always 5
        /// bytes.
        /// </summary>
        private static void WriteNGTopArenaReqRank(NGTopArenaReqRank a, OneBuf.ProtoWriter b) {
            // The layout is fixed per exact type. A derived instance throws here rather than being
            // written with this layout and losing its extra fields.
            if ((((NGTopArenaReqRank)(a)).GetType() != typeof(NGTopArenaReqRank))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqRank), ((NGTopArenaReqRank)(a)).GetType());
            OneBuf.ProtoWriter.WriteUInt32(a.dwCurrentPage, b);
            OneBuf.ProtoWriter.WriteByte(a.byZoneId, b);
        }
        
        /// <summary>
        /// Mirrors the rank-request writer: a uint32 page followed by a single-byte zone id.
        /// </summary>
        private static NGTopArenaReqRank ReadNGTopArenaReqRank(NGTopArenaReqRank a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTopArenaReqRank __newInstance = new NGTopArenaReqRank();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTopArenaReqRank __newInstance = new NGTopArenaReqRank();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            uint __x = b.ReadUInt32();
            a.dwCurrentPage = __x;
            if ((object)a == null) {
                NGTopArenaReqRank __newInstance = new NGTopArenaReqRank();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            byte __x0 = b.ReadByte();
            a.byZoneId = __x0;
            if ((object)a == null) {
                NGTopArenaReqRank __newInstance = new NGTopArenaReqRank();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Writes a two-byte element count and then each team entry in list order.
        /// </summary>
        private static void WriteNGTopArenaReqSaveTeamInfo(NGTopArenaReqSaveTeamInfo a, OneBuf.ProtoWriter b) {
            if ((((NGTopArenaReqSaveTeamInfo)(a)).GetType() != typeof(NGTopArenaReqSaveTeamInfo))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqSaveTeamInfo), ((NGTopArenaReqSaveTeamInfo)(a)).GetType());
            List<TopArenaType> tmpVecTeamInfo = a.vecTeamInfo;
            if ((object)tmpVecTeamInfo != null) {
                List<TopArenaType> __sequenceField = tmpVecTeamInfo;
                int __sequenceCount = __sequenceField.Count;
                // The count is truncated to 16 bits, so a list must hold at most 65535 entries for
                // the count to match the elements that follow.
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(__sequenceCount)), b);
                // Elements follow immediately with no per-item length, so each entry must be
                // written in the layout its reader expects.
                foreach (TopArenaType __value in __sequenceField) {
                    WriteTopArenaType(__value, b);
                }
            }
        }
        
        private static NGTopArenaReqSaveTeamInfo ReadNGTopArenaReqSaveTeamInfo(NGTopArenaReqSaveTeamInfo a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTopArenaReqSaveTeamInfo __newInstance = new NGTopArenaReqSaveTeamInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTopArenaReqSaveTeamInfo __newInstance = new NGTopArenaReqSaveTeamInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            // Items read below are appended after anything the list already holds; it is not
            // cleared first.
            List<TopArenaType> tmp0 = a.vecTeamInfo;
            if ((object)tmp0 == null) {
                tmp0 = new List<TopArenaType>();
            }
            // A count of zero reads no elements and leaves the list untouched.
            ushort count = b.ReadUInt16();
            while ((count > 0)) {
                // A null target is passed for each element, so every entry becomes a freshly
                // created object.
                tmp0.Add(ReadTopArenaType(null, b));
                // The count is decremented as an unsigned 16-bit value; the loop condition stops
                // it at zero, so it never wraps.
                count = ((ushort)((count - 1)));
            }
            if ((object)a == null) {
                NGTopArenaReqSaveTeamInfo __newInstance = new NGTopArenaReqSaveTeamInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        private static void WriteNGTopArenaReqTarget(NGTopArenaReqTarget a, OneBuf.ProtoWriter b) {
            if ((((NGTopArenaReqTarget)(a)).GetType() != typeof(NGTopArenaReqTarget))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqTarget), ((NGTopArenaReqTarget)(a)).GetType());
            // This request is a single byte on the wire.
            OneBuf.ProtoWriter.WriteByte(a.byUpgradeFight, b);
        }
        
        private static NGTopArenaReqTarget ReadNGTopArenaReqTarget(NGTopArenaReqTarget a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTopArenaReqTarget __newInstance = new NGTopArenaReqTarget();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTopArenaReqTarget __newInstance = new NGTopArenaReqTarget();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            byte __x = b.ReadByte();
            a.byUpgradeFight = __x;
            if ((object)a == null) {
                NGTopArenaReqTarget __newInstance = new NGTopArenaReqTarget();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Each fight type is one byte, so the body is 2 + n bytes. For example, three types take 5
        /// bytes.
        /// </summary>
        private static void WriteNGTopArenaReqTeamInfo(NGTopArenaReqTeamInfo a, OneBuf.ProtoWriter b) {
            if ((((NGTopArenaReqTeamInfo)(a)).GetType() != typeof(NGTopArenaReqTeamInfo))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqTeamInfo), ((NGTopArenaReqTeamInfo)(a)).GetType());
            List<byte> tmpVecFightType = a.vecFightType;
            if ((object)tmpVecFightType != null) {
                List<byte> __sequenceField = tmpVecFightType;
                int __sequenceCount = __sequenceField.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(__sequenceCount)), b);
                foreach (byte __value in __sequenceField) {
                    OneBuf.ProtoWriter.WriteByte(__value, b);
                }
            }
        }
        
        private static NGTopArenaReqTeamInfo ReadNGTopArenaReqTeamInfo(NGTopArenaReqTeamInfo a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTopArenaReqTeamInfo __newInstance = new NGTopArenaReqTeamInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTopArenaReqTeamInfo __newInstance = new NGTopArenaReqTeamInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            List<byte> tmp0 = a.vecFightType;
            if ((object)tmp0 == null) {
                tmp0 = new List<byte>();
            }
            ushort count = b.ReadUInt16();
            while ((count > 0)) {
                // Elements are read as raw bytes in the order they were written.
                tmp0.Add(b.ReadByte());
                count = ((ushort)((count - 1)));
            }
            if ((object)a == null) {
                NGTopArenaReqTeamInfo __newInstance = new NGTopArenaReqTeamInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// A push list is a two-byte count followed by that many code-back items written back to
        /// back.
        /// </summary>
        private static void WriteNGTPushList(NGTPushList a, OneBuf.ProtoWriter b) {
            if ((((NGTPushList)(a)).GetType() != typeof(NGTPushList))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPushList), ((NGTPushList)(a)).GetType());
            List<NGTCodeBackItem> tmplist = a.list;
            if ((object)tmplist != null) {
                List<NGTCodeBackItem> __sequenceField = tmplist;
                int __sequenceCount = __sequenceField.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(__sequenceCount)), b);
                foreach (NGTCodeBackItem __value in __sequenceField) {
                    WriteNGTCodeBackItem(__value, b);
                }
            }
        }
        
        private static NGTPushList ReadNGTPushList(NGTPushList a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTPushList __newInstance = new NGTPushList();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTPushList __newInstance = new NGTPushList();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            List<NGTCodeBackItem> tmp0 = a.list;
            if ((object)tmp0 == null) {
                tmp0 = new List<NGTCodeBackItem>();
            }
            ushort count = b.ReadUInt16();
            while ((count > 0)) {
                // Each item is read into a new object because a null target is passed.
                tmp0.Add(ReadNGTCodeBackItem(null, b));
                count = ((ushort)((count - 1)));
            }
            if ((object)a == null) {
                NGTPushList __newInstance = new NGTPushList();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Drop entry: template id, then count, each four bytes, 8 bytes in total.
        /// </summary>
        private static void WriteNGTPVEDrop(NGTPVEDrop a, OneBuf.ProtoWriter b) {
            if ((((NGTPVEDrop)(a)).GetType() != typeof(NGTPVEDrop))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVEDrop), ((NGTPVEDrop)(a)).GetType());
            OneBuf.ProtoWriter.WriteUInt32(a.tid, b);
            OneBuf.ProtoWriter.WriteUInt32(a.count, b);
        }
        
        private static NGTPVEDrop ReadNGTPVEDrop(NGTPVEDrop a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTPVEDrop __newInstance = new NGTPVEDrop();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTPVEDrop __newInstance = new NGTPVEDrop();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            uint __x = b.ReadUInt32();
            a.tid = __x;
            if ((object)a == null) {
                NGTPVEDrop __newInstance = new NGTPVEDrop();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadUInt32();
            a.count = __x;
            if ((object)a == null) {
                NGTPVEDrop __newInstance = new NGTPVEDrop();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Three uint32 ids in line, chapter, scene order; 12 bytes in total.
        /// </summary>
        private static void WriteNGTPVENewRecord(NGTPVENewRecord a, OneBuf.ProtoWriter b) {
            if ((((NGTPVENewRecord)(a)).GetType() != typeof(NGTPVENewRecord))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVENewRecord), ((NGTPVENewRecord)(a)).GetType());
            OneBuf.ProtoWriter.WriteUInt32(a.lineID, b);
            OneBuf.ProtoWriter.WriteUInt32(a.chapterID, b);
            OneBuf.ProtoWriter.WriteUInt32(a.sceneID, b);
        }
        
        private static NGTPVENewRecord ReadNGTPVENewRecord(NGTPVENewRecord a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTPVENewRecord __newInstance = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTPVENewRecord __newInstance = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            uint __x = b.ReadUInt32();
            a.lineID = __x;
            if ((object)a == null) {
                NGTPVENewRecord __newInstance = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadUInt32();
            a.chapterID = __x;
            if ((object)a == null) {
                NGTPVENewRecord __newInstance = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadUInt32();
            a.sceneID = __x;
            if ((object)a == null) {
                NGTPVENewRecord __newInstance = new NGTPVENewRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// A record array is a two-byte count followed by that many extended records. Each record
        /// is 16 bytes, so 10 records take 2 + 160 = 162 bytes.
        /// </summary>
        private static void WriteNGTPVERecordArray(NGTPVERecordArray a, OneBuf.ProtoWriter b) {
            if ((((NGTPVERecordArray)(a)).GetType() != typeof(NGTPVERecordArray))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVERecordArray), ((NGTPVERecordArray)(a)).GetType());
            List<NGTPVERecordEx> tmprecords = a.records;
            if ((object)tmprecords != null) {
                List<NGTPVERecordEx> __sequenceField = tmprecords;
                int __sequenceCount = __sequenceField.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(__sequenceCount)), b);
                foreach (NGTPVERecordEx __value in __sequenceField) {
                    WriteNGTPVERecordEx(__value, b);
                }
            }
        }
        
        private static NGTPVERecordArray ReadNGTPVERecordArray(NGTPVERecordArray a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTPVERecordArray __newInstance = new NGTPVERecordArray();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTPVERecordArray __newInstance = new NGTPVERecordArray();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            List<NGTPVERecordEx> tmp0 = a.records;
            if ((object)tmp0 == null) {
                tmp0 = new List<NGTPVERecordEx>();
            }
            ushort count = b.ReadUInt16();
            while ((count > 0)) {
                tmp0.Add(ReadNGTPVERecordEx(null, b));
                count = ((ushort)((count - 1)));
            }
            if ((object)a == null) {
                NGTPVERecordArray __newInstance = new NGTPVERecordArray();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Difficulty comes first, followed by the same line, chapter and scene triple used by the
        /// new-record message.
        /// </summary>
        private static void WriteNGTPVERecordEx(NGTPVERecordEx a, OneBuf.ProtoWriter b) {
            if ((((NGTPVERecordEx)(a)).GetType() != typeof(NGTPVERecordEx))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVERecordEx), ((NGTPVERecordEx)(a)).GetType());
            OneBuf.ProtoWriter.WriteUInt32(a.difficulty, b);
            OneBuf.ProtoWriter.WriteUInt32(a.lineID, b);
            OneBuf.ProtoWriter.WriteUInt32(a.chapterID, b);
            OneBuf.ProtoWriter.WriteUInt32(a.sceneID, b);
        }
        
        /// <summary>
        /// Field order must match the writer: difficulty, line, chapter, scene.
        /// </summary>
        private static NGTPVERecordEx ReadNGTPVERecordEx(NGTPVERecordEx a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTPVERecordEx __newInstance = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTPVERecordEx __newInstance = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            uint __x = b.ReadUInt32();
            a.difficulty = __x;
            if ((object)a == null) {
                NGTPVERecordEx __newInstance = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadUInt32();
            a.lineID = __x;
            if ((object)a == null) {
                NGTPVERecordEx __newInstance = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadUInt32();
            a.chapterID = __x;
            if ((object)a == null) {
                NGTPVERecordEx __newInstance = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadUInt32();
            a.sceneID = __x;
            if ((object)a == null) {
                NGTPVERecordEx __newInstance = new NGTPVERecordEx();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Three independent lists, each with its own two-byte count, written in maps, chapters,
        /// scenes order. The reader consumes them in the same sequence.
        /// </summary>
        private static void WriteNGTPVERecordInfo(NGTPVERecordInfo a, OneBuf.ProtoWriter b) {
            if ((((NGTPVERecordInfo)(a)).GetType() != typeof(NGTPVERecordInfo))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTPVERecordInfo), ((NGTPVERecordInfo)(a)).GetType());
            List<uint> tmpmaps = a.maps;
            if ((object)tmpmaps != null) {
                List<uint> __sequenceField = tmpmaps;
                int __sequenceCount = __sequenceField.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(__sequenceCount)), b);
                foreach (uint __value in __sequenceField) {
                    OneBuf.ProtoWriter.WriteUInt32(__value, b);
                }
            }
            List<uint> tmpchapters = a.chapters;
            if ((object)tmpchapters != null) {
                List<uint> __sequenceField = tmpchapters;
                int __sequenceCount = __sequenceField.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(__sequenceCount)), b);
                foreach (uint __value in __sequenceField) {
                    OneBuf.ProtoWriter.WriteUInt32(__value, b);
                }
            }
            List<uint> tmpscenes = a.scenes;
            if ((object)tmpscenes != null) {
                List<uint> __sequenceField = tmpscenes;
                int __sequenceCount = __sequenceField.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(__sequenceCount)), b);
                foreach (uint __value in __sequenceField) {
                    OneBuf.ProtoWriter.WriteUInt32(__value, b);
                }
            }
        }
        
        private static NGTPVERecordInfo ReadNGTPVERecordInfo(NGTPVERecordInfo a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTPVERecordInfo __newInstance = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTPVERecordInfo __newInstance = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            // Each of the three lists is read with the same count-then-elements pattern, reusing
            // one local for the list and one for the count.
            List<uint> tmp0 = a.maps;
            if ((object)tmp0 == null) {
                tmp0 = new List<uint>();
            }
            ushort count = b.ReadUInt16();
            while ((count > 0)) {
                tmp0.Add(b.ReadUInt32());
                count = ((ushort)((count - 1)));
            }
            if ((object)a == null) {
                NGTPVERecordInfo __newInstance = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            // The chapter count is read only after every map element has been consumed, because
            // the lists sit back to back with no separators.
            tmp0 = a.chapters;
            if ((object)tmp0 == null) {
                tmp0 = new List<uint>();
            }
            count = b.ReadUInt16();
            while ((count > 0)) {
                tmp0.Add(b.ReadUInt32());
                count = ((ushort)((count - 1)));
            }
            if ((object)a == null) {
                NGTPVERecordInfo __newInstance = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            tmp0 = a.scenes;
            if ((object)tmp0 == null) {
                tmp0 = new List<uint>();
            }
            count = b.ReadUInt16();
            while ((count > 0)) {
                tmp0.Add(b.ReadUInt32());
                count = ((ushort)((count - 1)));
            }
            if ((object)a == null) {
                NGTPVERecordInfo __newInstance = new NGTPVERecordInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Fields use mixed widths: tid uint32, status byte, count uint32, type byte, 10 bytes in
        /// total. The reader must use the same width for each field.
        /// </summary>
        private static void WriteNGTRecruitHero(NGTRecruitHero a, OneBuf.ProtoWriter b) {
            if ((((NGTRecruitHero)(a)).GetType() != typeof(NGTRecruitHero))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTRecruitHero), ((NGTRecruitHero)(a)).GetType());
            OneBuf.ProtoWriter.WriteUInt32(a.tid, b);
            OneBuf.ProtoWriter.WriteByte(a.status, b);
            OneBuf.ProtoWriter.WriteUInt32(a.count, b);
            OneBuf.ProtoWriter.WriteByte(a.type, b);
        }
        
        private static NGTRecruitHero ReadNGTRecruitHero(NGTRecruitHero a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTRecruitHero __newInstance = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTRecruitHero __newInstance = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            uint __x = b.ReadUInt32();
            a.tid = __x;
            if ((object)a == null) {
                NGTRecruitHero __newInstance = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            // The status is one byte; reading it as four bytes would shift every later field.
            byte __x0 = b.ReadByte();
            a.status = __x0;
            if ((object)a == null) {
                NGTRecruitHero __newInstance = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadUInt32();
            a.count = __x;
            if ((object)a == null) {
                NGTRecruitHero __newInstance = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x0 = b.ReadByte();
            a.type = __x0;
            if ((object)a == null) {
                NGTRecruitHero __newInstance = new NGTRecruitHero();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Field order: show info, hero list, formation list, speed, employed hero, employed power.
        /// </summary>
        private static void WriteNGTRoleFormInfo(NGTRoleFormInfo a, OneBuf.ProtoWriter b) {
            if ((((NGTRoleFormInfo)(a)).GetType() != typeof(NGTRoleFormInfo))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTRoleFormInfo), ((NGTRoleFormInfo)(a)).GetType());
            RoleShowInfo tmpshowInfo = a.showInfo;
            // A null show info writes nothing in its place, so the next bytes on the wire are the
            // hero count.
            if ((object)tmpshowInfo != null) {
                WriteRoleShowInfo(tmpshowInfo, b);
            }
            List<HeroShowInfo> tmpheros = a.heros;
            if ((object)tmpheros != null) {
                List<HeroShowInfo> __sequenceField = tmpheros;
                int __sequenceCount = __sequenceField.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(__sequenceCount)), b);
                foreach (HeroShowInfo __value in __sequenceField) {
                    WriteHeroShowInfo(__value, b);
                }
            }
            List<uint> tmpform = a.form;
            if ((object)tmpform != null) {
                List<uint> __sequenceField = tmpform;
                int __sequenceCount = __sequenceField.Count;
                OneBuf.ProtoWriter.WriteUInt16(((ushort)(__sequenceCount)), b);
                foreach (uint __value in __sequenceField) {
                    OneBuf.ProtoWriter.WriteUInt32(__value, b);
                }
            }
            OneBuf.ProtoWriter.WriteUInt32(a.speed, b);
            HeroShowInfo tmpemploy = a.employ;
            // A null employed hero likewise writes nothing before employ_power.
            if ((object)tmpemploy != null) {
                WriteHeroShowInfo(tmpemploy, b);
            }
            OneBuf.ProtoWriter.WriteUInt32(a.employ_power, b);
        }
        
        private static NGTRoleFormInfo ReadNGTRoleFormInfo(NGTRoleFormInfo a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTRoleFormInfo __newInstance = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTRoleFormInfo __newInstance = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            // The existing show info is filled in place when present; the field is replaced only
            // by a non-null result.
            RoleShowInfo tmp0 = ReadRoleShowInfo(a.showInfo, b);
            if (tmp0 != null) {
                a.showInfo = tmp0;
            }
            if ((object)a == null) {
                NGTRoleFormInfo __newInstance = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            List<HeroShowInfo> tmp1 = a.heros;
            if ((object)tmp1 == null) {
                tmp1 = new List<HeroShowInfo>();
            }
            // The same count variable is reused for the formation list below once the hero loop
            // has brought it to zero.
            ushort count = b.ReadUInt16();
            while ((count > 0)) {
                tmp1.Add(ReadHeroShowInfo(null, b));
                count = ((ushort)((count - 1)));
            }
            if ((object)a == null) {
                NGTRoleFormInfo __newInstance = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            List<uint> tmp2 = a.form;
            if ((object)tmp2 == null) {
                tmp2 = new List<uint>();
            }
            count = b.ReadUInt16();
            while ((count > 0)) {
                tmp2.Add(b.ReadUInt32());
                count = ((ushort)((count - 1)));
            }
            if ((object)a == null) {
                NGTRoleFormInfo __newInstance = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            uint __x = b.ReadUInt32();
            a.speed = __x;
            if ((object)a == null) {
                NGTRoleFormInfo __newInstance = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            // The employed hero is read in the same position the writer places it, between speed
            // and employ_power.
            HeroShowInfo tmp3 = ReadHeroShowInfo(a.employ, b);
            if (tmp3 != null) {
                a.employ = tmp3;
            }
            if ((object)a == null) {
                NGTRoleFormInfo __newInstance = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadUInt32();
            a.employ_power = __x;
            if ((object)a == null) {
                NGTRoleFormInfo __newInstance = new NGTRoleFormInfo();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Skill slot position and level, one byte each.
        /// </summary>
        private static void WriteNGTRoleSkill(NGTRoleSkill a, OneBuf.ProtoWriter b) {
            if ((((NGTRoleSkill)(a)).GetType() != typeof(NGTRoleSkill))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTRoleSkill), ((NGTRoleSkill)(a)).GetType());
            OneBuf.ProtoWriter.WriteByte(a.pos, b);
            OneBuf.ProtoWriter.WriteByte(a.level, b);
        }
        
        private static NGTRoleSkill ReadNGTRoleSkill(NGTRoleSkill a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTRoleSkill __newInstance = new NGTRoleSkill();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTRoleSkill __newInstance = new NGTRoleSkill();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            byte __x = b.ReadByte();
            a.pos = __x;
            if ((object)a == null) {
                NGTRoleSkill __newInstance = new NGTRoleSkill();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            __x = b.ReadByte();
            a.level = __x;
            if ((object)a == null) {
                NGTRoleSkill __newInstance = new NGTRoleSkill();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Lottery record: position as a byte, type as uint32, count as uint16, 7 bytes in total.
        /// </summary>
        private static void WriteNGTRunalotteryRecord(NGTRunalotteryRecord a, OneBuf.ProtoWriter b) {
            if ((((NGTRunalotteryRecord)(a)).GetType() != typeof(NGTRunalotteryRecord))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTRunalotteryRecord), ((NGTRunalotteryRecord)(a)).GetType());
            OneBuf.ProtoWriter.WriteByte(a.pos, b);
            OneBuf.ProtoWriter.WriteUInt32(a.type, b);
            OneBuf.ProtoWriter.WriteUInt16(a.count, b);
        }
        
        private static NGTRunalotteryRecord ReadNGTRunalotteryRecord(NGTRunalotteryRecord a, OneBuf.ProtoReader b) {
            if ((object)a == null) {
                NGTRunalotteryRecord __newInstance = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            if ((object)a == null) {
                NGTRunalotteryRecord __newInstance = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            byte __x = b.ReadByte();
            a.pos = __x;
            if ((object)a == null) {
                NGTRunalotteryRecord __newInstance = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            uint __x0 = b.ReadUInt32();
            a.type = __x0;
            if ((object)a == null) {
                NGTRunalotteryRecord __newInstance = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            // The count is read as a 16-bit value to match the writer's WriteUInt16.
            ushort ___x = b.ReadUInt16();
            a.count = ___x;
            if ((object)a == null) {
                NGTRunalotteryRecord __newInstance = new NGTRunalotteryRecord();
                OneBuf.ProtoReader.NoteObject(__newInstance, b);
                a = __newInstance;
            }
            return a;
        }
        
        /// <summary>
        /// Scene id as uint32, then current fight count and current reset count as uint16 each, 8
        /// bytes in total.
        /// </summary>
        private static void WriteNGTSceneReset(NGTSceneReset a, OneBuf.ProtoWriter b) {
            if ((((NGTSceneReset)(a)).GetType() != typeof(NGTSceneReset))) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGTSceneReset), ((NGTSceneReset)(a)).GetType());
            OneBuf.ProtoWriter.WriteUInt32(a.sceneID, b);
            OneBuf.ProtoWriter.WriteUInt16(a.curFightCount, b);
            OneBuf.ProtoWriter.WriteUInt16(a.curResetCount, b);
        }
    }
}
