/*
 * Encodes and decodes a group of reply messages for the game protocol, each as one Write/Read pair
 * on the shared ProtocolSerializer type model. No field number is passed with any value, so a
 * field is known only by where it sits in the stream. Each Write method first rejects anything
 * that is not exactly the declared type. It then writes scalars at fixed widths (byte, UInt16 or
 * UInt32), lists as a 16-bit count followed by their elements, and nested messages through those
 * messages' own Write helpers. Each Read method walks the same fields in the same order. If no
 * target object is passed, it creates one and registers it with the reader through NoteObject. A
 * change to the field order or a field's width in one method of a pair must be made in the other
 * as well.
 */
using System;
using System.Collections.Generic;
using OneBuf;

namespace SanGuo.Protocol
{
    public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes the level gift record in this order: type, endtoday, endtoday1, nowday, paynum,
        /// then the lgrecord and lgrecord1 lists. ReadNGAckActLevelGiftRecord reads the fields back
        /// in exactly this order.
        /// </summary>
        static void WriteNGAckActLevelGiftRecord(NGAckActLevelGiftRecord obj, ProtoWriter writer)
        {
            // The stream carries no type marker, so only an exact NGAckActLevelGiftRecord is
            // accepted here. An instance of a derived type goes to ThrowUnexpectedSubtype, which
            // receives both the expected type and the actual type.
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckActLevelGiftRecord)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckActLevelGiftRecord), obj.GetType());
            // The field is a byte, so exactly one byte reaches the stream.
            OneBuf.ProtoWriter.WriteByte(obj.type, writer);
            // These four 32-bit values follow the type byte in a fixed order: endtoday, endtoday1,
            // nowday, paynum. The reader assigns them back positionally, so swapping two lines
            // here would silently swap the fields on the other side.
            OneBuf.ProtoWriter.WriteUInt32(obj.endtoday, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.endtoday1, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.nowday, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.paynum, writer);
            {
                // Each list is wrapped in its own block, so the locals val and count can be
                // declared again for the next list.
                global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> val = obj.lgrecord;
                if (val != null)
                {
                    int count = val.Count;
                    // The element count goes out as a 16-bit value ahead of the elements, and the
                    // reader loops exactly that many times. For example, three levelgift entries
                    // produce a count of 3 followed by three consecutive levelgift encodings.
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        // Elements are written in list order, one after another, with no
                        // separator. Each element's boundary is defined only by what
                        // Writelevelgift emits.
                        foreach (global::SanGuo.Protocol.levelgift eachElement in val)
                        {
                            Writelevelgift(eachElement, writer);
                        }
                    }
                }
            }
            {
                // The second list uses the same count-then-elements layout and always follows
                // lgrecord. The reader treats the first counted run as lgrecord and the second as
                // lgrecord1.
                global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> val = obj.lgrecord1;
                if (val != null)
                {
                    int count = val.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.levelgift eachElement in val)
                        {
                            Writelevelgift(eachElement, writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the record from the stream in the same order that WriteNGAckActLevelGiftRecord
        /// uses. When obj is null, a new instance is created and registered with the reader before
        /// any field is read.
        /// </summary>
        static NGAckActLevelGiftRecord ReadNGAckActLevelGiftRecord(NGAckActLevelGiftRecord obj, ProtoReader reader)
        {
            if (obj == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            if (obj == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                // Reads a single byte for type, matching the WriteByte call that leads the writer.
                byte val = reader.ReadByte();
                obj.type = val;
            }
            if (obj == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                // endtoday, endtoday1, nowday and paynum are read as four 32-bit values, in the
                // same order the writer emitted them.
                uint val = reader.ReadUInt32();
                obj.endtoday = val;
            }
            if (obj == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.endtoday1 = val;
            }
            if (obj == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.nowday = val;
            }
            if (obj == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.paynum = val;
            }
            if (obj == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                // Starts from the list already on obj. Any elements it holds stay in front, and
                // the decoded ones are appended after them.
                global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> val = obj.lgrecord;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift>();
                }
                // The 16-bit count bounds the loop, so it can run at most 65535 times. A count of
                // 0 skips the loop and adds nothing.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    // Passing null makes Readlevelgift create a new element for every entry
                    // instead of reusing an existing one.
                    val.Add(Readlevelgift(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                // lgrecord1 is read only after lgrecord has consumed its full counted run. This
                // follows the order of the two lists in the writer.
                global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> val = obj.lgrecord1;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift>();
                }
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    val.Add(Readlevelgift(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            // Returns either the instance the caller passed in, filled in place, or the one
            // created at the start of the method.
            return obj;
        }

        /// <summary>
        /// Writes the apply list as a single counted run of 32-bit values. A list holding 7 and 9,
        /// for example, becomes count 2, then 7, then 9.
        /// </summary>
        static void WriteNGAckApplyList(NGAckApplyList obj, ProtoWriter writer)
        {
            // Accepts only an exact NGAckApplyList, because nothing in the stream records which
            // type was written.
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckApplyList)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckApplyList), obj.GetType());
            {
                global::System.Collections.Generic.List<uint> val = obj.applyList;
                if (val != null)
                {
                    int count = val.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (uint eachElement in val)
                        {
                            // Each entry is a plain 32-bit value written inline, with nothing else
                            // around it.
                            OneBuf.ProtoWriter.WriteUInt32(eachElement, writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills applyList from the stream by reading the 16-bit count and then that many 32-bit
        /// values, matching WriteNGAckApplyList.
        /// </summary>
        static NGAckApplyList ReadNGAckApplyList(NGAckApplyList obj, ProtoReader reader)
        {
            if (obj == null)
            {
                NGAckApplyList newObject = new NGAckApplyList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            if (obj == null)
            {
                NGAckApplyList newObject = new NGAckApplyList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<uint> val = obj.applyList;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<uint>();
                }
                // The count read here is the 16-bit value the writer placed before the entries.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    // Entries are appended in stream order, so the original list order is kept.
                    val.Add(reader.ReadUInt32());
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckApplyList newObject = new NGAckApplyList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            return obj;
        }

        /// <summary>
        /// Writes the arena battle reply: the nested result first, then the counted list of raw
        /// report byte arrays.
        /// </summary>
        static void WriteNGAckArenaBattle(NGAckArenaBattle obj, ProtoWriter writer)
        {
            // Accepts only an exact NGAckArenaBattle. A derived instance throws instead of being
            // written as the base type.
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckArenaBattle)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckArenaBattle), obj.GetType());
            {
                global::SanGuo.Protocol.NGTArenaResult val = obj.result;
                if (val != null)
                {
                    // The nested result is written inline by WriteNGTArenaResult, and this method
                    // adds no length around it. The reader must therefore consume exactly what
                    // that helper produced before it reaches the report count.
                    WriteNGTArenaResult(val, writer);
                }
            }
            {
                // Each report is an opaque byte array. The serializer does not look inside it; it
                // only counts the arrays and passes them on.
                global::System.Collections.Generic.List<byte[]> val = obj.reports;
                if (val != null)
                {
                    int count = val.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (byte[] eachElement in val)
                        {
                            // Each report goes through WriteBytes. ReadNGAckArenaBattle reads it
                            // back with AppendBytes, one call per element.
                            OneBuf.ProtoWriter.WriteBytes(eachElement, writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the arena battle reply. The nested result is read into the existing obj.result,
        /// if there is one, before the report count.
        /// </summary>
        static NGAckArenaBattle ReadNGAckArenaBattle(NGAckArenaBattle obj, ProtoReader reader)
        {
            if (obj == null)
            {
                NGAckArenaBattle newObject = new NGAckArenaBattle();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            if (obj == null)
            {
                NGAckArenaBattle newObject = new NGAckArenaBattle();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                // Passes the current obj.result so the nested reader can fill an existing instance.
                // If no instance exists, it creates one.
                global::SanGuo.Protocol.NGTArenaResult val = ReadNGTArenaResult(obj.result, reader);
                // obj.result is replaced only when the nested reader returns an instance. On a
                // null return, whatever obj.result held is left in place.
                if (val != null)
                {
                    obj.result = val;
                }
            }
            if (obj == null)
            {
                NGAckArenaBattle newObject = new NGAckArenaBattle();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                // Reports are added to the existing obj.reports list, after any entries it already
                // holds.
                global::System.Collections.Generic.List<byte[]> val = obj.reports;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<byte[]>();
                }
                // This 16-bit count is the number of byte arrays that follow, and the loop reads
                // exactly that many.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    // AppendBytes starts from a null buffer, so each report gets its own new array
                    // rather than being merged into an earlier one.
                    val.Add(ProtoReader.AppendBytes(((byte[])(null)), reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckArenaBattle newObject = new NGAckArenaBattle();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            return obj;
        }

        /// <summary>
        /// Writes the version number, then a counted run of NGTArenaResult entries, each encoded by
        /// WriteNGTArenaResult.
        /// </summary>
        static void WriteNGAckArenaResult(NGAckArenaResult obj, ProtoWriter writer)
        {
            // Accepts only an exact NGAckArenaResult. Derived instances go to
            // ThrowUnexpectedSubtype.
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckArenaResult)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckArenaResult), obj.GetType());
            // version comes first, so on the read side it is known before any arena result is
            // decoded.
            OneBuf.ProtoWriter.WriteUInt32(obj.version, writer);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTArenaResult> val = obj.arenaResults;
                if (val != null)
                {
                    int count = val.Count;
                    // The number of arena results goes out as 16 bits, before the first result.
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.NGTArenaResult eachElement in val)
                        {
                            WriteNGTArenaResult(eachElement, writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads version and then the counted arena results, in the order WriteNGAckArenaResult
        /// wrote them, onto obj or onto a new instance.
        /// </summary>
        static NGAckArenaResult ReadNGAckArenaResult(NGAckArenaResult obj, ProtoReader reader)
        {
            if (obj == null)
            {
                NGAckArenaResult newObject = new NGAckArenaResult();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            if (obj == null)
            {
                NGAckArenaResult newObject = new NGAckArenaResult();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                // version is stored as soon as it is read, before the result list is decoded.
                obj.version = val;
            }
            if (obj == null)
            {
                NGAckArenaResult newObject = new NGAckArenaResult();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTArenaResult> val = obj.arenaResults;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTArenaResult>();
                }
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    // Each result is read with a null target, so ReadNGTArenaResult creates a
                    // separate instance for every entry.
                    val.Add(ReadNGTArenaResult(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckArenaResult newObject = new NGAckArenaResult();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            return obj;
        }

        /// <summary>
        /// Writes the seven-task reply in this order: level, left_time, today, TaskList, taskBoxs,
        /// qianJinState, curYuanBao, totalYuanBao, qianJinRewards. Scalars and counted lists are
        /// mixed, so each list's count appears in the middle of the stream.
        /// </summary>
        static void WriteNGAckASevenTaskList(NGAckASevenTaskList obj, ProtoWriter writer)
        {
            // Accepts only an exact NGAckASevenTaskList, because no type marker is written.
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckASevenTaskList)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckASevenTaskList), obj.GetType());
            OneBuf.ProtoWriter.WriteUInt32(obj.level, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.left_time, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.today, writer);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTTaskItem> val = obj.TaskList;
                if (val != null)
                {
                    int count = val.Count;
                    // TaskList is counted in 16 bits, and its entries are written by
                    // WriteNGTTaskItem.
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.NGTTaskItem eachElement in val)
                        {
                            WriteNGTTaskItem(eachElement, writer);
                        }
                    }
                }
            }
            {
                // taskBoxs and qianJinRewards are both IdCount lists with identical layouts. They
                // are told apart only by position: taskBoxs comes before qianJinState and the two
                // 32-bit values, and qianJinRewards comes after them.
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = obj.taskBoxs;
                if (val != null)
                {
                    int count = val.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.IdCount eachElement in val)
                        {
                            WriteIdCount(eachElement, writer);
                        }
                    }
                }
            }
            {
                global::System.Byte val = obj.qianJinState;
                // qianJinState is a single byte, sitting between the taskBoxs run and curYuanBao.
                OneBuf.ProtoWriter.WriteByte(val, writer);
            }
            // curYuanBao and totalYuanBao are two 32-bit values. The reader takes them in this
            // same order.
            OneBuf.ProtoWriter.WriteUInt32(obj.curYuanBao, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.totalYuanBao, writer);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = obj.qianJinRewards;
                if (val != null)
                {
                    int count = val.Count;
                    // The qianJinRewards count is the last count in the message, and its entries
                    // end the encoding.
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.IdCount eachElement in val)
                        {
                            WriteIdCount(eachElement, writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the seven-task reply field by field, in the exact order
        /// WriteNGAckASevenTaskList used. Each counted list is followed by the next field without
        /// any delimiter.
        /// </summary>
        static NGAckASevenTaskList ReadNGAckASevenTaskList(NGAckASevenTaskList obj, ProtoReader reader)
        {
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.level = val;
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.left_time = val;
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.today = val;
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTTaskItem> val = obj.TaskList;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTTaskItem>();
                }
                // TaskList entries are read one NGTTaskItem at a time, each into a new instance,
                // until the 16-bit count reaches zero.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadNGTTaskItem(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = obj.taskBoxs;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount>();
                }
                // This is the taskBoxs count. It sits directly after the last TaskList entry.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadIdCount(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                // Reads the one-byte qianJinState that the writer placed after taskBoxs.
                byte val = reader.ReadByte();
                obj.qianJinState = val;
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.curYuanBao = val;
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.totalYuanBao = val;
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = obj.qianJinRewards;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount>();
                }
                // The last count in the message is for qianJinRewards, and its IdCount entries
                // finish the read.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadIdCount(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            return obj;
        }

        /// <summary>
        /// Writes the reward reply: the 32-bit count field, then rewards as a counted IdCount run.
        /// </summary>
        static void WriteNGAckASevenTaskReward(NGAckASevenTaskReward obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckASevenTaskReward)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckASevenTaskReward), obj.GetType());
            // obj.count is a separate message field, not the length of rewards, and both are
            // written. For example, count 5 with two rewards produces 5, then the 16-bit length 2,
            // then the two IdCount encodings.
            OneBuf.ProtoWriter.WriteUInt32(obj.count, writer);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = obj.rewards;
                if (val != null)
                {
                    int count = val.Count;
                    // This local count is the list length. It is a different value from obj.count
                    // written just above.
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.IdCount eachElement in val)
                        {
                            WriteIdCount(eachElement, writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads obj.count as a 32-bit field first, then the 16-bit length of rewards.
        /// </summary>
        static NGAckASevenTaskReward ReadNGAckASevenTaskReward(NGAckASevenTaskReward obj, ProtoReader reader)
        {
            if (obj == null)
            {
                NGAckASevenTaskReward newObject = new NGAckASevenTaskReward();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            if (obj == null)
            {
                NGAckASevenTaskReward newObject = new NGAckASevenTaskReward();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.count = val;
            }
            if (obj == null)
            {
                NGAckASevenTaskReward newObject = new NGAckASevenTaskReward();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = obj.rewards;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount>();
                }
                // The local ushort named count holds the rewards length. obj.count was already
                // filled from the 32-bit field read just before.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadIdCount(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckASevenTaskReward newObject = new NGAckASevenTaskReward();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            return obj;
        }

        /// <summary>
        /// Writes three 32-bit values (actlevel, totalcharge, endingtime), then three TBackGift
        /// lists in the fixed order bglistlogin, bglistgift, bglistchrge.
        /// </summary>
        static void WriteNGAckBackGift(NGAckBackGift obj, ProtoWriter writer)
        {
            // Accepts only an exact NGAckBackGift. Derived instances go to ThrowUnexpectedSubtype.
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckBackGift)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckBackGift), obj.GetType());
            OneBuf.ProtoWriter.WriteUInt32(obj.actlevel, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.totalcharge, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.endingtime, writer);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = obj.bglistlogin;
                if (val != null)
                {
                    int count = val.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.TBackGift eachElement in val)
                        {
                            WriteTBackGift(eachElement, writer);
                        }
                    }
                }
            }
            {
                // bglistgift uses the same layout as the other two lists. Only its place between
                // bglistlogin and bglistchrge tells the reader which list it is.
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = obj.bglistgift;
                if (val != null)
                {
                    int count = val.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.TBackGift eachElement in val)
                        {
                            WriteTBackGift(eachElement, writer);
                        }
                    }
                }
            }
            {
                // bglistchrge is the third and last counted run in the message.
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = obj.bglistchrge;
                if (val != null)
                {
                    int count = val.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.TBackGift eachElement in val)
                        {
                            WriteTBackGift(eachElement, writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the three scalars and then the three TBackGift lists, in the order
        /// WriteNGAckBackGift wrote them.
        /// </summary>
        static NGAckBackGift ReadNGAckBackGift(NGAckBackGift obj, ProtoReader reader)
        {
            if (obj == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            if (obj == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.actlevel = val;
            }
            if (obj == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.totalcharge = val;
            }
            if (obj == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.endingtime = val;
            }
            if (obj == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = obj.bglistlogin;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift>();
                }
                // Each of the three lists has its own 16-bit count, read right before its
                // elements. A count of 0 adds nothing and moves straight on to the next list.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    // Every TBackGift is read with a null target, so a new element is created for
                    // each entry.
                    val.Add(ReadTBackGift(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = obj.bglistgift;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift>();
                }
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadTBackGift(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = obj.bglistchrge;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift>();
                }
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadTBackGift(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            return obj;
        }

        /// <summary>
        /// Writes the bag as a single counted run of TPackItem entries.
        /// </summary>
        static void WriteNGAckBagList(NGAckBagList obj, ProtoWriter writer)
        {
            // Accepts only an exact NGAckBagList, because no type marker is written.
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckBagList)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckBagList), obj.GetType());
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TPackItem> val = obj.items;
                if (val != null)
                {
                    int count = val.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (global::SanGuo.Protocol.TPackItem eachElement in val)
                        {
                            // Each item is encoded by WriteTPackItem, one after another in list
                            // order.
                            WriteTPackItem(eachElement, writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the bag list. New items are appended to obj.items after any it already holds.
        /// </summary>
        static NGAckBagList ReadNGAckBagList(NGAckBagList obj, ProtoReader reader)
        {
            if (obj == null)
            {
                NGAckBagList newObject = new NGAckBagList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            if (obj == null)
            {
                NGAckBagList newObject = new NGAckBagList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TPackItem> val = obj.items;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.TPackItem>();
                }
                // The number of items to read comes from this 16-bit value, so a single message
                // holds at most 65535 items.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    // Items are read with a null target, so each stream entry becomes a new
                    // TPackItem.
                    val.Add(ReadTPackItem(null, reader));
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckBagList newObject = new NGAckBagList();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            return obj;
        }

        /// <summary>
        /// Writes four 32-bit values (roomId, passedboss, passedcount, awardtime), the roomstate
        /// byte, the heroused list of 32-bit values, then advanceCount and friendtimes.
        /// </summary>
        static void WriteNGAckBasicInfo(NGAckBasicInfo obj, ProtoWriter writer)
        {
            // Accepts only an exact NGAckBasicInfo. A derived instance throws.
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckBasicInfo)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckBasicInfo), obj.GetType());
            OneBuf.ProtoWriter.WriteUInt32(obj.roomId, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.passedboss, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.passedcount, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.awardtime, writer);
            // The value is a byte, so exactly one byte is written. The reader reads
            // one byte here.
            OneBuf.ProtoWriter.WriteByte(obj.roomstate, writer);
            {
                global::System.Collections.Generic.List<uint> val = obj.heroused;
                if (val != null)
                {
                    int count = val.Count;
                    // The heroused count sits between roomstate and the hero values. A reader that
                    // skipped the roomstate byte would take the wrong bytes as this count.
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), writer);
                    {
                        foreach (uint eachElement in val)
                        {
                            // Each used hero value is a plain 32-bit value, with no wrapper around
                            // it.
                            OneBuf.ProtoWriter.WriteUInt32(eachElement, writer);
                        }
                    }
                }
            }
            // advanceCount and friendtimes come after the heroused entries, so they can be read
            // only once the whole counted run has been consumed.
            OneBuf.ProtoWriter.WriteUInt32(obj.advanceCount, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.friendtimes, writer);
        }

        /// <summary>
        /// Reads the basic info in the order WriteNGAckBasicInfo used, including the single
        /// roomstate byte placed between the scalars and heroused.
        /// </summary>
        static NGAckBasicInfo ReadNGAckBasicInfo(NGAckBasicInfo obj, ProtoReader reader)
        {
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.roomId = val;
            }
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.passedboss = val;
            }
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.passedcount = val;
            }
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.awardtime = val;
            }
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                // roomstate is read as one byte, after the four 32-bit values and before the
                // heroused count.
                byte val = reader.ReadByte();
                obj.roomstate = val;
            }
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                global::System.Collections.Generic.List<uint> val = obj.heroused;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<uint>();
                }
                // The heroused count tells how many 32-bit values follow, and they are appended
                // after any entries the list already holds.
                ushort count = reader.ReadUInt16();
                while (count > 0)
                {
                    val.Add(reader.ReadUInt32());
                    --count;
                }
            }
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                // The last two 32-bit values in the message are read only after heroused is
                // finished.
                uint val = reader.ReadUInt32();
                obj.advanceCount = val;
            }
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            {
                uint val = reader.ReadUInt32();
                obj.friendtimes = val;
            }
            if (obj == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, reader);
                obj = newObject;
            }
            return obj;
        }

        /// <summary>
        /// Writes the league lobby info: a run of 32-bit and 16-bit scalars, the leaderName string,
        /// three more 32-bit values, the name and broad strings, and finally the nested condition
        /// and leagueFlag messages.
        /// </summary>
        static void WriteNGAckBattleLeagueLobbyInfo(NGAckBattleLeagueLobbyInfo obj, ProtoWriter writer)
        {
            // Accepts only an exact NGAckBattleLeagueLobbyInfo, because the stream records no
            // type.
            if (obj.GetType() != typeof(global::SanGuo.Protocol.NGAckBattleLeagueLobbyInfo)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckBattleLeagueLobbyInfo), obj.GetType());
            // id, rank, level, exp and autoAgree go out as 32-bit values, in this order, before
            // the two 16-bit counts.
            OneBuf.ProtoWriter.WriteUInt32(obj.id, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.rank, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.level, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.exp, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.autoAgree, writer);
            // memberCount and maxCount are 16-bit fields and take two bytes each.
            OneBuf.ProtoWriter.WriteUInt16(obj.memberCount, writer);
            OneBuf.ProtoWriter.WriteUInt16(obj.maxCount, writer);
            // money and leaderID follow the two 16-bit values. leaderName comes right after
            // leaderID.
            OneBuf.ProtoWriter.WriteUInt32(obj.money, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.leaderID, writer);
            {
                System.String val = obj.leaderName;
                if (val != null)
                {
                    // leaderName is written by WriteString only when it is non-null.
                    OneBuf.ProtoWriter.WriteString(val, writer);
                }
            }
            // ctime, gongExp and oposition are written between leaderName and the name string.
            OneBuf.ProtoWriter.WriteUInt32(obj.ctime, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.gongExp, writer);
            OneBuf.ProtoWriter.WriteUInt32(obj.oposition, writer);
            {
                System.String val = obj.name;
                if (val != null)
                {
                    // name and broad are written one after the other, each only when it is
                    // non-null.
                    OneBuf.ProtoWriter.WriteString(val, writer);
                }
            }
            {
                System.String val = obj.broad;
                if (val != null)
                {
                    OneBuf.ProtoWriter.WriteString(val, writer);
                }
            }
            {
                global::SanGuo.Protocol.NGTCondition val = obj.condition;
                if (val != null)
                {
                    // The condition is encoded inline by WriteNGTCondition, with no length added
                    // by this method.
                    WriteNGTCondition(val, writer);
                }
            }
            {
                global::SanGuo.Protocol.NGTLeagueFlagInfo val = obj.leagueFlag;
                if (val != null)
                {
                    // The league flag is the last item this method writes, encoded by
                    // WriteNGTLeagueFlagInfo.
                    WriteNGTLeagueFlagInfo(val, writer);
                }
            }
        }
    }
}
