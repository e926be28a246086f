using System;
using System.Collections.Generic;
using OneBuf;

namespace SanGuo.Protocol
{
    public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes the fields in a fixed order with no tags: type, endtoday, endtoday1, nowday,
        /// paynum, then the lists lgrecord and lgrecord1. ReadNGAckActLevelGiftRecord reads them
        /// back in exactly this order, so adding, removing or reordering a field here means
        /// changing the reader the same way.
        /// </summary>
        static void WriteNGAckActLevelGiftRecord(NGAckActLevelGiftRecord a, ProtoWriter b)
        {
            // Only the exact type is accepted. A subclass would carry fields this fixed layout
            // cannot hold, so it throws instead of writing a partial record.
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckActLevelGiftRecord)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckActLevelGiftRecord), a.GetType());
            // The field is cast to a byte, so only its low 8 bits reach the stream. For example,
            // 300 goes out as 44.
            OneBuf.ProtoWriter.WriteByte(((byte)(a.type)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.endtoday)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.endtoday1)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.nowday)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.paynum)), b);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> val = a.lgrecord;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> elems = val;
                    // The list count is the only length marker. The reader takes exactly this many
                    // levelgift records before it moves on to lgrecord1.
                    int count = elems.Count;
                    // The cast keeps only the low 16 bits of the count, so a list must hold at
                    // most 65535 elements. For example, 65537 elements would be written with a
                    // count of 1 followed by all 65537 records.
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.levelgift eachElement in elems)
                        {
                            Writelevelgift(eachElement, b);
                        }
                    }
                }
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> val = a.lgrecord1;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.levelgift eachElement in elems)
                        {
                            Writelevelgift(eachElement, b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the record from the stream in the same order that WriteNGAckActLevelGiftRecord
        /// uses. When a is null, a new instance is created and registered with the reader before
        /// any field is read.
        /// </summary>
        static NGAckActLevelGiftRecord ReadNGAckActLevelGiftRecord(NGAckActLevelGiftRecord a, ProtoReader b)
        {
            if (a == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                // Registers the new object with the reader before its fields are filled in.
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            if (a == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                // One byte is read here to match the single-byte type field on the write side.
                // Reading a wider value would shift every field after it.
                byte val = b.ReadByte();
                a.type = val;
            }
            if (a == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.endtoday = val;
            }
            if (a == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.endtoday1 = val;
            }
            if (a == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.nowday = val;
            }
            if (a == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.paynum = val;
            }
            if (a == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> val = a.lgrecord;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift>();
                }
                // The 16-bit count that precedes the list. A count of zero adds nothing, and the
                // list stays as it was or stays empty.
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    // Each element gets a fresh object, because null is passed in as the target.
                    // Existing entries in the list are never reused or overwritten, only appended
                    // to.
                    val.Add(Readlevelgift(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift> val = a.lgrecord1;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.levelgift>();
                }
                // The second list is read only after the first one has been fully consumed. Its
                // count comes straight after the last levelgift of lgrecord.
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(Readlevelgift(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckActLevelGiftRecord newObject = new NGAckActLevelGiftRecord();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            return a;
        }

        /// <summary>
        /// The layout is only a 16-bit count followed by that many 32-bit ids.
        /// </summary>
        static void WriteNGAckApplyList(NGAckApplyList a, ProtoWriter b)
        {
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckApplyList)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckApplyList), a.GetType());
            {
                global::System.Collections.Generic.List<uint> val = a.applyList;
                if (val != null)
                {
                    global::System.Collections.Generic.List<uint> elems = val;
                    int count = elems.Count;
                    // The count must fit in 16 bits. For example, 3 ids take 2 + 3×4 = 14 bytes.
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (uint eachElement in elems)
                        {
                            OneBuf.ProtoWriter.WriteUInt32(((uint)(eachElement)), b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads back the count and the ids that WriteNGAckApplyList wrote. The new ids are added
        /// after any already present in applyList.
        /// </summary>
        static NGAckApplyList ReadNGAckApplyList(NGAckApplyList a, ProtoReader b)
        {
            if (a == null)
            {
                NGAckApplyList newObject = new NGAckApplyList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            if (a == null)
            {
                NGAckApplyList newObject = new NGAckApplyList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<uint> val = a.applyList;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<uint>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(b.ReadUInt32());
                    --count;
                }
            }
            if (a == null)
            {
                NGAckApplyList newObject = new NGAckApplyList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            return a;
        }

        /// <summary>
        /// The nested result comes first and the report list second. The reader depends on this
        /// order.
        /// </summary>
        static void WriteNGAckArenaBattle(NGAckArenaBattle a, ProtoWriter b)
        {
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckArenaBattle)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckArenaBattle), a.GetType());
            {
                global::SanGuo.Protocol.NGTArenaResult val = a.result;
                if (val != null)
                {
                    // The nested result is written with its own fixed layout and has no length
                    // prefix. The reader must know its full shape to find where the report list
                    // starts.
                    WriteNGTArenaResult(val, b);
                }
            }
            {
                global::System.Collections.Generic.List<byte[]> val = a.reports;
                if (val != null)
                {
                    global::System.Collections.Generic.List<byte[]> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (byte[] eachElement in elems)
                        {
                            // Each report is written as a byte array. ProtoReader.AppendBytes on
                            // the read side has to see the same framing for the elements to line
                            // up.
                            OneBuf.ProtoWriter.WriteBytes(((byte[])(eachElement)), b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the arena battle reply. The nested result is read into the existing a.result,
        /// if there is one, before the report count.
        /// </summary>
        static NGAckArenaBattle ReadNGAckArenaBattle(NGAckArenaBattle a, ProtoReader b)
        {
            if (a == null)
            {
                NGAckArenaBattle newObject = new NGAckArenaBattle();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            if (a == null)
            {
                NGAckArenaBattle newObject = new NGAckArenaBattle();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                // Passes the current a.result so the nested reader can fill an existing instance.
                // If no instance exists, it creates one.
                global::SanGuo.Protocol.NGTArenaResult val = ReadNGTArenaResult(a.result, b);
                if (val != null)
                {
                    // Assigns the result only when the nested reader returns an object, so an
                    // existing non-null result is never replaced by null.
                    a.result = val;
                }
            }
            if (a == null)
            {
                NGAckArenaBattle newObject = new NGAckArenaBattle();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<byte[]> val = a.reports;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<byte[]>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    // Passing null makes AppendBytes return a new array for every report. Reports
                    // never share a buffer.
                    val.Add(ProtoReader.AppendBytes(((byte[])(null)), b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckArenaBattle newObject = new NGAckArenaBattle();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            return a;
        }

        /// <summary>
        /// The version field comes first, then the count and the list of arena results.
        /// </summary>
        static void WriteNGAckArenaResult(NGAckArenaResult a, ProtoWriter b)
        {
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckArenaResult)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckArenaResult), a.GetType());
            // The version is written as 32 bits. The reader takes it as uint, so its value range
            // is 0 to 4294967295.
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.version)), b);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTArenaResult> val = a.arenaResults;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTArenaResult> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.NGTArenaResult eachElement in elems)
                        {
                            WriteNGTArenaResult(eachElement, b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads version and then arenaResults. Each result is a new instance added after any
        /// existing entries.
        /// </summary>
        static NGAckArenaResult ReadNGAckArenaResult(NGAckArenaResult a, ProtoReader b)
        {
            if (a == null)
            {
                NGAckArenaResult newObject = new NGAckArenaResult();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            if (a == null)
            {
                NGAckArenaResult newObject = new NGAckArenaResult();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.version = val;
            }
            if (a == null)
            {
                NGAckArenaResult newObject = new NGAckArenaResult();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTArenaResult> val = a.arenaResults;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTArenaResult>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadNGTArenaResult(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckArenaResult newObject = new NGAckArenaResult();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            return a;
        }

        /// <summary>
        /// The field order is level, left_time, today, TaskList, taskBoxs, qianJinState,
        /// curYuanBao, totalYuanBao, qianJinRewards. The byte-sized qianJinState sits between two
        /// lists and two 32-bit fields, so its width matters for every field after it.
        /// </summary>
        static void WriteNGAckASevenTaskList(NGAckASevenTaskList a, ProtoWriter b)
        {
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckASevenTaskList)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckASevenTaskList), a.GetType());
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.level)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.left_time)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.today)), b);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTTaskItem> val = a.TaskList;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTTaskItem> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.NGTTaskItem eachElement in elems)
                        {
                            WriteNGTTaskItem(eachElement, b);
                        }
                    }
                }
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = a.taskBoxs;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.IdCount eachElement in elems)
                        {
                            WriteIdCount(eachElement, b);
                        }
                    }
                }
            }
            {
                global::System.Byte val = a.qianJinState;
                // Exactly one byte is written. The reader reads a single byte at the same
                // position.
                OneBuf.ProtoWriter.WriteByte(((byte)(val)), b);
            }
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.curYuanBao)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.totalYuanBao)), b);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = a.qianJinRewards;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.IdCount eachElement in elems)
                        {
                            WriteIdCount(eachElement, b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads back the seven-day task list in the write order. The three lists are each read
        /// with their own 16-bit count.
        /// </summary>
        static NGAckASevenTaskList ReadNGAckASevenTaskList(NGAckASevenTaskList a, ProtoReader b)
        {
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.level = val;
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.left_time = val;
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.today = val;
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTTaskItem> val = a.TaskList;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTTaskItem>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadNGTTaskItem(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = a.taskBoxs;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadIdCount(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                // One byte matches the write side. Every later field depends on this being read at
                // the right width.
                byte val = b.ReadByte();
                a.qianJinState = val;
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.curYuanBao = val;
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.totalYuanBao = val;
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = a.qianJinRewards;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadIdCount(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckASevenTaskList newObject = new NGAckASevenTaskList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            return a;
        }

        /// <summary>
        /// The reward count is 32 bits and is written before the list. The list itself has a
        /// separate 16-bit element count.
        /// </summary>
        static void WriteNGAckASevenTaskReward(NGAckASevenTaskReward a, ProtoWriter b)
        {
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckASevenTaskReward)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckASevenTaskReward), a.GetType());
            // This count is a field of the message and is independent of how many entries rewards
            // holds. The two values are written separately.
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.count)), b);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = a.rewards;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.IdCount eachElement in elems)
                        {
                            WriteIdCount(eachElement, b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a.count as a 32-bit field first, then the 16-bit length of rewards.
        /// </summary>
        static NGAckASevenTaskReward ReadNGAckASevenTaskReward(NGAckASevenTaskReward a, ProtoReader b)
        {
            if (a == null)
            {
                NGAckASevenTaskReward newObject = new NGAckASevenTaskReward();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            if (a == null)
            {
                NGAckASevenTaskReward newObject = new NGAckASevenTaskReward();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.count = val;
            }
            if (a == null)
            {
                NGAckASevenTaskReward newObject = new NGAckASevenTaskReward();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount> val = a.rewards;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.IdCount>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadIdCount(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckASevenTaskReward newObject = new NGAckASevenTaskReward();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            return a;
        }

        /// <summary>
        /// The three 32-bit fields come first, then three TBackGift lists in the order bglistlogin,
        /// bglistgift, bglistchrge. Each list has its own 16-bit count.
        /// </summary>
        static void WriteNGAckBackGift(NGAckBackGift a, ProtoWriter b)
        {
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckBackGift)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckBackGift), a.GetType());
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.actlevel)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.totalcharge)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.endingtime)), b);
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = a.bglistlogin;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.TBackGift eachElement in elems)
                        {
                            WriteTBackGift(eachElement, b);
                        }
                    }
                }
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = a.bglistgift;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.TBackGift eachElement in elems)
                        {
                            WriteTBackGift(eachElement, b);
                        }
                    }
                }
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = a.bglistchrge;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.TBackGift eachElement in elems)
                        {
                            WriteTBackGift(eachElement, b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the three scalars and then the three TBackGift lists in write order. A count that
        /// does not match the writer would shift every list after it.
        /// </summary>
        static NGAckBackGift ReadNGAckBackGift(NGAckBackGift a, ProtoReader b)
        {
            if (a == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            if (a == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.actlevel = val;
            }
            if (a == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.totalcharge = val;
            }
            if (a == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.endingtime = val;
            }
            if (a == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = a.bglistlogin;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadTBackGift(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = a.bglistgift;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadTBackGift(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift> val = a.bglistchrge;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.TBackGift>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadTBackGift(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckBackGift newObject = new NGAckBackGift();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            return a;
        }

        /// <summary>
        /// The layout is a single list of bag items with a 16-bit count. For example, a count of 0
        /// means the message holds only the two count bytes.
        /// </summary>
        static void WriteNGAckBagList(NGAckBagList a, ProtoWriter b)
        {
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckBagList)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckBagList), a.GetType());
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TPackItem> val = a.items;
                if (val != null)
                {
                    global::System.Collections.Generic.List<global::SanGuo.Protocol.TPackItem> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (global::SanGuo.Protocol.TPackItem eachElement in elems)
                        {
                            WriteTPackItem(eachElement, b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the bag list. New items are appended to a.items after any it already holds.
        /// </summary>
        static NGAckBagList ReadNGAckBagList(NGAckBagList a, ProtoReader b)
        {
            if (a == null)
            {
                NGAckBagList newObject = new NGAckBagList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            if (a == null)
            {
                NGAckBagList newObject = new NGAckBagList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<global::SanGuo.Protocol.TPackItem> val = a.items;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<global::SanGuo.Protocol.TPackItem>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    val.Add(ReadTPackItem(null, b));
                    --count;
                }
            }
            if (a == null)
            {
                NGAckBagList newObject = new NGAckBagList();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            return a;
        }

        /// <summary>
        /// The order is four 32-bit fields, a one-byte roomstate, a 16-bit count with heroused ids,
        /// then advanceCount and friendtimes.
        /// </summary>
        static void WriteNGAckBasicInfo(NGAckBasicInfo a, ProtoWriter b)
        {
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckBasicInfo)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckBasicInfo), a.GetType());
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.roomId)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.passedboss)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.passedcount)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.awardtime)), b);
            // The value is cast to a byte, so only its low 8 bits are written. The reader reads
            // one byte here.
            OneBuf.ProtoWriter.WriteByte(((byte)(a.roomstate)), b);
            {
                global::System.Collections.Generic.List<uint> val = a.heroused;
                if (val != null)
                {
                    global::System.Collections.Generic.List<uint> elems = val;
                    int count = elems.Count;
                    OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), b);
                    {
                        foreach (uint eachElement in elems)
                        {
                            OneBuf.ProtoWriter.WriteUInt32(((uint)(eachElement)), b);
                        }
                    }
                }
            }
            // These two fields come after the variable-length heroused list. Their position
            // therefore depends on the heroused count being read correctly.
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.advanceCount)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.friendtimes)), b);
        }

        /// <summary>
        /// Reads the basic info in write order. The one-byte roomstate and the heroused list have
        /// to match the writer for the last two fields to land correctly.
        /// </summary>
        static NGAckBasicInfo ReadNGAckBasicInfo(NGAckBasicInfo a, ProtoReader b)
        {
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.roomId = val;
            }
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.passedboss = val;
            }
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.passedcount = val;
            }
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.awardtime = val;
            }
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                byte val = b.ReadByte();
                a.roomstate = val;
            }
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                global::System.Collections.Generic.List<uint> val = a.heroused;
                if (val == null)
                {
                    val = new global::System.Collections.Generic.List<uint>();
                }
                ushort count = b.ReadUInt16();
                while (count > 0)
                {
                    // Each hero id is read as 32 bits, matching the write side. For example, a
                    // count of 2 consumes 8 bytes here.
                    val.Add(b.ReadUInt32());
                    --count;
                }
            }
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.advanceCount = val;
            }
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            {
                uint val = b.ReadUInt32();
                a.friendtimes = val;
            }
            if (a == null)
            {
                NGAckBasicInfo newObject = new NGAckBasicInfo();
                OneBuf.ProtoReader.NoteObject(newObject, b);
                a = newObject;
            }
            return a;
        }

        /// <summary>
        /// The order is nine scalars (memberCount and maxCount are 16 bits, the others are 32),
        /// leaderName, three 32-bit fields, name, broad, and then the nested condition and
        /// leagueFlag.
        /// </summary>
        static void WriteNGAckBattleLeagueLobbyInfo(NGAckBattleLeagueLobbyInfo a, ProtoWriter b)
        {
            if (a.GetType() != typeof(global::SanGuo.Protocol.NGAckBattleLeagueLobbyInfo)) OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SanGuo.Protocol.NGAckBattleLeagueLobbyInfo), a.GetType());
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.id)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.rank)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.level)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.exp)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.autoAgree)), b);
            // memberCount and maxCount are cast to 16 bits, so values above 65535 keep only their
            // low bits. For example, 65536 is written as 0.
            OneBuf.ProtoWriter.WriteUInt16(((ushort)(a.memberCount)), b);
            OneBuf.ProtoWriter.WriteUInt16(((ushort)(a.maxCount)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.money)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.leaderID)), b);
            {
                System.String val = a.leaderName;
                if (val != null)
                {
                    // Strings are written through ProtoWriter.WriteString and sit between
                    // fixed-width fields. A reader has to take the same string framing here to
                    // find ctime.
                    OneBuf.ProtoWriter.WriteString(((string)(val)), b);
                }
            }
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.ctime)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.gongExp)), b);
            OneBuf.ProtoWriter.WriteUInt32(((uint)(a.oposition)), b);
            {
                System.String val = a.name;
                if (val != null)
                {
                    OneBuf.ProtoWriter.WriteString(((string)(val)), b);
                }
            }
            {
                System.String val = a.broad;
                if (val != null)
                {
                    OneBuf.ProtoWriter.WriteString(((string)(val)), b);
                }
            }
            {
                global::SanGuo.Protocol.NGTCondition val = a.condition;
                if (val != null)
                {
                    // The nested condition and the league flag are the last two items. Each one is
                    // written with its own fixed layout.
                    WriteNGTCondition(val, b);
                }
            }
            {
                global::SanGuo.Protocol.NGTLeagueFlagInfo val = a.leagueFlag;
                if (val != null)
                {
                    WriteNGTLeagueFlagInfo(val, b);
                }
            }
        }
    }
}
