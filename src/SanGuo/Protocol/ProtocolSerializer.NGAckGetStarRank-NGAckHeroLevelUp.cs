/*
 * Converts a set of acknowledgement messages to and from a sequential binary stream, with one
 * static Write and one static Read method per message type, all in a partial ProtocolSerializer
 * built on TypeModel. Each Write method first checks that it was given exactly the declared type.
 * It then emits the scalar fields in a fixed order, with no field tags, and writes each list as a
 * 16-bit count followed by its elements through that element type's own Write method. The matching
 * Read method consumes values in the same order, so writer and reader must list the same fields in
 * the same sequence or every later value is misread. Message types with no fields write and read
 * nothing beyond the type check and instance creation.
 */
using System.Collections.Generic;
using OneBuf;
using OneBuf.Meta;
using SanGuo.Protocol;
#pragma warning disable 1591, 0612
namespace SanGuo.Protocol {
        public sealed partial class ProtocolSerializer : TypeModel {
            /// <summary>
            /// Reads pageindex and then maxcount as 32-bit unsigned values, followed by a 16-bit
            /// count and that many TGetStarRank entries. A caller may pass an existing object to
            /// fill, or null to have one created, and the object that was filled is returned.
            /// </summary>
            private static NGAckGetStarRank ReadNGAckGetStarRank(NGAckGetStarRank obj, ProtoReader reader) {
                // Casting to object forces a plain reference comparison, so an overloaded == on
                // the message type cannot affect the check. A created instance is handed to
                // ProtoReader.NoteObject before any field is read, and that instance is then
                // filled and returned.
                if((object) obj == null) {
                    NGAckGetStarRank created = new NGAckGetStarRank();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGetStarRank created = new NGAckGetStarRank();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // The order of these reads is the wire order. Swapping the pageindex and maxcount
                // reads would silently exchange their values, because nothing in the stream labels
                // which field is which.
                uint value = reader.ReadUInt32();
                obj.pageindex = value;
                if((object) obj == null) {
                    NGAckGetStarRank created = new NGAckGetStarRank();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                value = reader.ReadUInt32();
                obj.maxcount = value;
                if((object) obj == null) {
                    NGAckGetStarRank created = new NGAckGetStarRank();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // When obj already carries a starrankList, decoded entries are added after
                // whatever it already holds rather than replacing it.
                List<TGetStarRank> items = obj.starrankList;
                if(items == null) {
                    items = new List<TGetStarRank>();
                }
                // The count is an unsigned 16-bit prefix, so it lies between 0 and 65535. For
                // example, a count of 2 runs the loop twice, with count going 2, 1, 0, and then
                // stops. A count of 0 reads nothing past the prefix.
                ushort count = reader.ReadUInt16();
                while(count > 0) {
                    // Passing null for the element makes ReadTGetStarRank create a new instance
                    // for every entry. Each entry must consume exactly its own bytes, or the next
                    // entry starts at the wrong position.
                    items.Add(ReadTGetStarRank(null, reader));
                    count--;
                }
                if((object) obj == null) {
                    NGAckGetStarRank created = new NGAckGetStarRank();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // When the caller supplied a non-null obj, this is that same instance, now updated
                // in place.
                return obj;
            }
            /// <summary>
            /// The obj argument must be non-null, because calling GetType on null throws
            /// NullReferenceException. The check compares exact types, so a subclass of
            /// NGAckGetStarReset is rejected through ThrowUnexpectedSubtype rather than written as
            /// its base. The message has no fields, so nothing is written after the check.
            /// </summary>
            private static void WriteNGAckGetStarReset(NGAckGetStarReset obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGetStarReset)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGetStarReset), obj.GetType());
                }
            }
            /// <summary>
            /// Consumes no bytes from the reader. It only makes sure an instance exists, creating
            /// one and passing it to NoteObject when obj is null, and then returns it.
            /// </summary>
            private static NGAckGetStarReset ReadNGAckGetStarReset(NGAckGetStarReset obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGetStarReset created = new NGAckGetStarReset();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGetStarReset created = new NGAckGetStarReset();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes two IdCount lists in a fixed order: vecCommonGiftList first, then
            /// vecVipGiftList. Each list is written as a 16-bit count followed by one WriteIdCount
            /// call per element. Like every Write here, it requires a non-null obj of exactly this
            /// type.
            /// </summary>
            private static void WriteNGAckGetStarSweet(NGAckGetStarSweet obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGetStarSweet)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGetStarSweet), obj.GetType());
                }
                // A null list causes nothing to be written for it, including its count prefix.
                IList<IdCount> commonGifts = obj.vecCommonGiftList;
                if(commonGifts != null) {
                    int count = commonGifts.Count;
                    // The count is written as a 16-bit unsigned value, matching the ReadUInt16
                    // used by ReadNGAckGetStarSweet.
                    ProtoWriter.WriteUInt16((ushort) count, writer);
                    // Elements go out in the list's enumeration order. The reader appends them in
                    // the order read, so that order is preserved.
                    foreach(IdCount item in commonGifts) {
                        WriteIdCount(item, writer);
                    }
                }
                IList<IdCount> vipGifts = obj.vecVipGiftList;
                if(vipGifts != null) {
                    int count = vipGifts.Count;
                    ProtoWriter.WriteUInt16((ushort) count, writer);
                    foreach(IdCount item in vipGifts) {
                        WriteIdCount(item, writer);
                    }
                }
            }
            /// <summary>
            /// Mirrors WriteNGAckGetStarSweet: a common-gift count and its entries, then a VIP-gift
            /// count and its entries. Each entry is decoded through ReadIdCount.
            /// </summary>
            private static NGAckGetStarSweet ReadNGAckGetStarSweet(NGAckGetStarSweet obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGetStarSweet created = new NGAckGetStarSweet();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGetStarSweet created = new NGAckGetStarSweet();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // This first count block belongs to vecCommonGiftList. Reading the VIP block first
                // would place each list's entries under the other field.
                List<IdCount> items = obj.vecCommonGiftList;
                if(items == null) {
                    items = new List<IdCount>();
                }
                // For example, a prefix of 3 makes three ReadIdCount calls before control moves on
                // to the second list.
                ushort count = reader.ReadUInt16();
                while(count > 0) {
                    items.Add(ReadIdCount(null, reader));
                    count--;
                }
                if((object) obj == null) {
                    NGAckGetStarSweet created = new NGAckGetStarSweet();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // The same local variables are reused for the second list. The VIP count is only
                // found at the right position if the loop above consumed exactly its entries.
                items = obj.vecVipGiftList;
                if(items == null) {
                    items = new List<IdCount>();
                }
                // The second count is read after every common entry, so a stream with 2 common and
                // 1 VIP entries is laid out as: count 2, entry, entry, count 1, entry.
                count = reader.ReadUInt16();
                while(count > 0) {
                    items.Add(ReadIdCount(null, reader));
                    count--;
                }
                if((object) obj == null) {
                    NGAckGetStarSweet created = new NGAckGetStarSweet();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes vecCampHistroyList as a 16-bit count followed by one WriteTTrialsCampHistory
            /// call per element. A null list writes nothing after the type check.
            /// </summary>
            private static void WriteNGAckGetTrialsCampHistoryList(NGAckGetTrialsCampHistoryList obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGetTrialsCampHistoryList)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGetTrialsCampHistoryList), obj.GetType());
                }
                IList<TTrialsCampHistory> items = obj.vecCampHistroyList;
                if(items != null) {
                    int count = items.Count;
                    ProtoWriter.WriteUInt16((ushort) count, writer);
                    foreach(TTrialsCampHistory item in items) {
                        WriteTTrialsCampHistory(item, writer);
                    }
                }
            }
            /// <summary>
            /// Reads a 16-bit count and then that many TTrialsCampHistory entries. Each entry is
            /// built fresh by ReadTTrialsCampHistory(null, reader).
            /// </summary>
            private static NGAckGetTrialsCampHistoryList ReadNGAckGetTrialsCampHistoryList(NGAckGetTrialsCampHistoryList obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGetTrialsCampHistoryList created = new NGAckGetTrialsCampHistoryList();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGetTrialsCampHistoryList created = new NGAckGetTrialsCampHistoryList();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // An existing vecCampHistroyList on a supplied obj keeps its current entries, and
                // any decoded ones come after them.
                List<TTrialsCampHistory> items = obj.vecCampHistroyList;
                if(items == null) {
                    items = new List<TTrialsCampHistory>();
                }
                // A count of 0 leaves the reader just past the prefix, with no entries decoded.
                ushort count = reader.ReadUInt16();
                while(count > 0) {
                    items.Add(ReadTTrialsCampHistory(null, reader));
                    count--;
                }
                if((object) obj == null) {
                    NGAckGetTrialsCampHistoryList created = new NGAckGetTrialsCampHistoryList();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes no fields. It only enforces that obj is non-null and exactly
            /// NGAckGetVipDayGiftAck.
            /// </summary>
            private static void WriteNGAckGetVipDayGiftAck(NGAckGetVipDayGiftAck obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGetVipDayGiftAck)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGetVipDayGiftAck), obj.GetType());
                }
            }
            /// <summary>
            /// Reads no fields and consumes nothing from the stream. It returns the supplied
            /// instance, or a new one registered through NoteObject when obj is null.
            /// </summary>
            private static NGAckGetVipDayGiftAck ReadNGAckGetVipDayGiftAck(NGAckGetVipDayGiftAck obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGetVipDayGiftAck created = new NGAckGetVipDayGiftAck();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGetVipDayGiftAck created = new NGAckGetVipDayGiftAck();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes no fields. It only enforces that obj is non-null and exactly
            /// NGAckGetVipGiftAck.
            /// </summary>
            private static void WriteNGAckGetVipGiftAck(NGAckGetVipGiftAck obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGetVipGiftAck)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGetVipGiftAck), obj.GetType());
                }
            }
            /// <summary>
            /// Reads no fields and consumes nothing from the stream. It returns the supplied or
            /// newly created instance.
            /// </summary>
            private static NGAckGetVipGiftAck ReadNGAckGetVipGiftAck(NGAckGetVipGiftAck obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGetVipGiftAck created = new NGAckGetVipGiftAck();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGetVipGiftAck created = new NGAckGetVipGiftAck();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes the daygift byte first and then the len list of NGTGift. The reader expects
            /// that order: one byte, a 16-bit count, then the entries.
            /// </summary>
            private static void WriteNGAckGetVitGiftListAck(NGAckGetVitGiftListAck obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGetVitGiftListAck)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGetVitGiftListAck), obj.GetType());
                }
                // daygift is written with WriteByte, so it is a single 0 to 255 value on the wire.
                ProtoWriter.WriteByte(obj.daygift, writer);
                // The list is held in the field named len. Its size comes from items.Count, not
                // from any separate field.
                IList<NGTGift> items = obj.len;
                if(items != null) {
                    int count = items.Count;
                    ProtoWriter.WriteUInt16((ushort) count, writer);
                    foreach(NGTGift item in items) {
                        WriteNGTGift(item, writer);
                    }
                }
            }
            /// <summary>
            /// Reads daygift as one byte, then a 16-bit count and that many NGTGift entries via
            /// ReadNGTGift.
            /// </summary>
            private static NGAckGetVitGiftListAck ReadNGAckGetVitGiftListAck(NGAckGetVitGiftListAck obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGetVitGiftListAck created = new NGAckGetVitGiftListAck();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGetVitGiftListAck created = new NGAckGetVitGiftListAck();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // This byte must be consumed before the count. Otherwise the count's first byte
                // would be taken as daygift and every following value would shift.
                byte value = reader.ReadByte();
                obj.daygift = value;
                if((object) obj == null) {
                    NGAckGetVitGiftListAck created = new NGAckGetVitGiftListAck();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                List<NGTGift> items = obj.len;
                if(items == null) {
                    items = new List<NGTGift>();
                }
                // For example, a count of 4 decodes four NGTGift entries in stream order.
                ushort count = reader.ReadUInt16();
                while(count > 0) {
                    items.Add(ReadNGTGift(null, reader));
                    count--;
                }
                if((object) obj == null) {
                    NGAckGetVitGiftListAck created = new NGAckGetVitGiftListAck();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes dwHeroID, then reason, both as 32-bit unsigned values, followed by the giftS
            /// list of MSGGift as a 16-bit count plus entries.
            /// </summary>
            private static void WriteNGAckGiftAutoLevelUp(NGAckGiftAutoLevelUp obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGiftAutoLevelUp)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGiftAutoLevelUp), obj.GetType());
                }
                ProtoWriter.WriteUInt32(obj.dwHeroID, writer);
                ProtoWriter.WriteUInt32(obj.reason, writer);
                // Each element is written with WriteMSGGift, so the element format is whatever
                // that method emits. ReadMSGGift must consume exactly the same bytes.
                IList<MSGGift> items = obj.giftS;
                if(items != null) {
                    int count = items.Count;
                    ProtoWriter.WriteUInt16((ushort) count, writer);
                    foreach(MSGGift item in items) {
                        WriteMSGGift(item, writer);
                    }
                }
            }
            /// <summary>
            /// Decodes dwHeroID, then reason, then the giftS list, in the same order
            /// WriteNGAckGiftAutoLevelUp emits them.
            /// </summary>
            private static NGAckGiftAutoLevelUp ReadNGAckGiftAutoLevelUp(NGAckGiftAutoLevelUp obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGiftAutoLevelUp created = new NGAckGiftAutoLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGiftAutoLevelUp created = new NGAckGiftAutoLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // The local value is reused for both 32-bit fields. Each read overwrites it before
                // it is stored, so no value carries over between fields.
                uint value = reader.ReadUInt32();
                obj.dwHeroID = value;
                if((object) obj == null) {
                    NGAckGiftAutoLevelUp created = new NGAckGiftAutoLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                value = reader.ReadUInt32();
                obj.reason = value;
                if((object) obj == null) {
                    NGAckGiftAutoLevelUp created = new NGAckGiftAutoLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                List<MSGGift> items = obj.giftS;
                if(items == null) {
                    items = new List<MSGGift>();
                }
                // For example, after the two 32-bit fields, a count of 1 decodes a single MSGGift.
                ushort count = reader.ReadUInt16();
                while(count > 0) {
                    items.Add(ReadMSGGift(null, reader));
                    count--;
                }
                if((object) obj == null) {
                    NGAckGiftAutoLevelUp created = new NGAckGiftAutoLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes four 32-bit unsigned fields in this order: dwHeroID, dwGiftId, dwGiftLv,
            /// times. There is no list, so the message is just these four values.
            /// </summary>
            private static void WriteNGAckGiftLevelUp(NGAckGiftLevelUp obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGiftLevelUp)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGiftLevelUp), obj.GetType());
                }
                ProtoWriter.WriteUInt32(obj.dwHeroID, writer);
                ProtoWriter.WriteUInt32(obj.dwGiftId, writer);
                ProtoWriter.WriteUInt32(obj.dwGiftLv, writer);
                ProtoWriter.WriteUInt32(obj.times, writer);
            }
            /// <summary>
            /// Reads the four 32-bit fields back in writer order. Swapping dwGiftId and dwGiftLv
            /// here would not fail, but would store each value in the other field.
            /// </summary>
            private static NGAckGiftLevelUp ReadNGAckGiftLevelUp(NGAckGiftLevelUp obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGiftLevelUp created = new NGAckGiftLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGiftLevelUp created = new NGAckGiftLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                uint value = reader.ReadUInt32();
                obj.dwHeroID = value;
                if((object) obj == null) {
                    NGAckGiftLevelUp created = new NGAckGiftLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                value = reader.ReadUInt32();
                obj.dwGiftId = value;
                if((object) obj == null) {
                    NGAckGiftLevelUp created = new NGAckGiftLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                value = reader.ReadUInt32();
                obj.dwGiftLv = value;
                if((object) obj == null) {
                    NGAckGiftLevelUp created = new NGAckGiftLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // times is the last field. After this read the reader sits at the first byte after
                // this message.
                value = reader.ReadUInt32();
                obj.times = value;
                if((object) obj == null) {
                    NGAckGiftLevelUp created = new NGAckGiftLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes Opactlist as a 16-bit count followed by one WriteTopActive call per entry.
            /// </summary>
            private static void WriteNGAckGMTActiveList(NGAckGMTActiveList obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGMTActiveList)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGMTActiveList), obj.GetType());
                }
                IList<TopActive> items = obj.Opactlist;
                if(items != null) {
                    int count = items.Count;
                    ProtoWriter.WriteUInt16((ushort) count, writer);
                    foreach(TopActive item in items) {
                        WriteTopActive(item, writer);
                    }
                }
            }
            /// <summary>
            /// Reads a 16-bit count and then that many TopActive entries, each created by
            /// ReadTopActive(null, reader).
            /// </summary>
            private static NGAckGMTActiveList ReadNGAckGMTActiveList(NGAckGMTActiveList obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGMTActiveList created = new NGAckGMTActiveList();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGMTActiveList created = new NGAckGMTActiveList();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                List<TopActive> items = obj.Opactlist;
                if(items == null) {
                    items = new List<TopActive>();
                }
                // For example, a count of 0 decodes no TopActive entries, and the message ends
                // right after the prefix.
                ushort count = reader.ReadUInt16();
                while(count > 0) {
                    items.Add(ReadTopActive(null, reader));
                    count--;
                }
                if((object) obj == null) {
                    NGAckGMTActiveList created = new NGAckGMTActiveList();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes the groups list as a 16-bit count followed by one WritePeakednessGroup call
            /// per entry.
            /// </summary>
            private static void WriteNGAckGroupInfo(NGAckGroupInfo obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckGroupInfo)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckGroupInfo), obj.GetType());
                }
                IList<PeakednessGroup> items = obj.groups;
                if(items != null) {
                    int count = items.Count;
                    ProtoWriter.WriteUInt16((ushort) count, writer);
                    foreach(PeakednessGroup item in items) {
                        WritePeakednessGroup(item, writer);
                    }
                }
            }
            /// <summary>
            /// Reads a 16-bit count and then that many PeakednessGroup entries, decoded with
            /// ReadPeakednessGroup.
            /// </summary>
            private static NGAckGroupInfo ReadNGAckGroupInfo(NGAckGroupInfo obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckGroupInfo created = new NGAckGroupInfo();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckGroupInfo created = new NGAckGroupInfo();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                List<PeakednessGroup> items = obj.groups;
                if(items == null) {
                    items = new List<PeakednessGroup>();
                }
                // The loop runs exactly count times, decrementing from the prefix value down to
                // zero.
                ushort count = reader.ReadUInt16();
                while(count > 0) {
                    items.Add(ReadPeakednessGroup(null, reader));
                    count--;
                }
                if((object) obj == null) {
                    NGAckGroupInfo created = new NGAckGroupInfo();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes award and store as single bytes, then dwOpenCountDown as a 32-bit unsigned
            /// value.
            /// </summary>
            private static void WriteNGAckHasAward(NGAckHasAward obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckHasAward)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHasAward), obj.GetType());
                }
                ProtoWriter.WriteByte(obj.award, writer);
                ProtoWriter.WriteByte(obj.store, writer);
                ProtoWriter.WriteUInt32(obj.dwOpenCountDown, writer);
            }
            /// <summary>
            /// Reads two bytes and then a 32-bit value, in the same order as WriteNGAckHasAward.
            /// </summary>
            private static NGAckHasAward ReadNGAckHasAward(NGAckHasAward obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckHasAward created = new NGAckHasAward();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckHasAward created = new NGAckHasAward();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // The flag local holds award first and is then reused for store. Each read
                // replaces it before it is assigned.
                byte flag = reader.ReadByte();
                obj.award = flag;
                if((object) obj == null) {
                    NGAckHasAward created = new NGAckHasAward();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                flag = reader.ReadByte();
                obj.store = flag;
                if((object) obj == null) {
                    NGAckHasAward created = new NGAckHasAward();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // dwOpenCountDown comes after both bytes. Reading it earlier would consume the
                // award and store bytes as part of the 32-bit value.
                uint value = reader.ReadUInt32();
                obj.dwOpenCountDown = value;
                if((object) obj == null) {
                    NGAckHasAward created = new NGAckHasAward();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes hid and then level, both as 32-bit unsigned values.
            /// </summary>
            private static void WriteNGAckHeroArmsLevelUp(NGAckHeroArmsLevelUp obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckHeroArmsLevelUp)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroArmsLevelUp), obj.GetType());
                }
                ProtoWriter.WriteUInt32(obj.hid, writer);
                ProtoWriter.WriteUInt32(obj.level, writer);
            }
            /// <summary>
            /// Reads hid and then level, in the order they were written.
            /// </summary>
            private static NGAckHeroArmsLevelUp ReadNGAckHeroArmsLevelUp(NGAckHeroArmsLevelUp obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckHeroArmsLevelUp created = new NGAckHeroArmsLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckHeroArmsLevelUp created = new NGAckHeroArmsLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                uint value = reader.ReadUInt32();
                obj.hid = value;
                if((object) obj == null) {
                    NGAckHeroArmsLevelUp created = new NGAckHeroArmsLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                value = reader.ReadUInt32();
                obj.level = value;
                if((object) obj == null) {
                    NGAckHeroArmsLevelUp created = new NGAckHeroArmsLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes hid and then skillid, both as 32-bit unsigned values.
            /// </summary>
            private static void WriteNGAckHeroArmsSkillSel(NGAckHeroArmsSkillSel obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckHeroArmsSkillSel)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroArmsSkillSel), obj.GetType());
                }
                ProtoWriter.WriteUInt32(obj.hid, writer);
                ProtoWriter.WriteUInt32(obj.skillid, writer);
            }
            /// <summary>
            /// Reads hid and then skillid. Both are 32-bit, so swapping these reads would not
            /// misalign the stream, but it would swap the stored values.
            /// </summary>
            private static NGAckHeroArmsSkillSel ReadNGAckHeroArmsSkillSel(NGAckHeroArmsSkillSel obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckHeroArmsSkillSel created = new NGAckHeroArmsSkillSel();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckHeroArmsSkillSel created = new NGAckHeroArmsSkillSel();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                uint value = reader.ReadUInt32();
                obj.hid = value;
                if((object) obj == null) {
                    NGAckHeroArmsSkillSel created = new NGAckHeroArmsSkillSel();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                value = reader.ReadUInt32();
                obj.skillid = value;
                if((object) obj == null) {
                    NGAckHeroArmsSkillSel created = new NGAckHeroArmsSkillSel();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes heroID and then awakeLv, both as 32-bit unsigned values.
            /// </summary>
            private static void WriteNGAckHeroAwake(NGAckHeroAwake obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckHeroAwake)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroAwake), obj.GetType());
                }
                ProtoWriter.WriteUInt32(obj.heroID, writer);
                ProtoWriter.WriteUInt32(obj.awakeLv, writer);
            }
            /// <summary>
            /// Reads heroID and then awakeLv, mirroring WriteNGAckHeroAwake.
            /// </summary>
            private static NGAckHeroAwake ReadNGAckHeroAwake(NGAckHeroAwake obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckHeroAwake created = new NGAckHeroAwake();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckHeroAwake created = new NGAckHeroAwake();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                uint value = reader.ReadUInt32();
                obj.heroID = value;
                if((object) obj == null) {
                    NGAckHeroAwake created = new NGAckHeroAwake();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                value = reader.ReadUInt32();
                obj.awakeLv = value;
                if((object) obj == null) {
                    NGAckHeroAwake created = new NGAckHeroAwake();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes uid as a 64-bit unsigned value, then grade as a 32-bit unsigned value.
            /// </summary>
            private static void WriteNGAckHeroBreakUp(NGAckHeroBreakUp obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckHeroBreakUp)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroBreakUp), obj.GetType());
                }
                ProtoWriter.WriteUInt64(obj.uid, writer);
                ProtoWriter.WriteUInt32(obj.grade, writer);
            }
            /// <summary>
            /// Reads the 64-bit uid and then the 32-bit grade.
            /// </summary>
            private static NGAckHeroBreakUp ReadNGAckHeroBreakUp(NGAckHeroBreakUp obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckHeroBreakUp created = new NGAckHeroBreakUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckHeroBreakUp created = new NGAckHeroBreakUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // uid must be read with ReadUInt64, to match WriteUInt64 in the writer. Reading it
                // as 32-bit would leave part of it to be misread as grade.
                ulong id = reader.ReadUInt64();
                obj.uid = id;
                if((object) obj == null) {
                    NGAckHeroBreakUp created = new NGAckHeroBreakUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                uint value = reader.ReadUInt32();
                obj.grade = value;
                if((object) obj == null) {
                    NGAckHeroBreakUp created = new NGAckHeroBreakUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes dwHeroID and then evolveid, both as 32-bit unsigned values.
            /// </summary>
            private static void WriteNGAckHeroEvolve(NGAckHeroEvolve obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckHeroEvolve)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroEvolve), obj.GetType());
                }
                ProtoWriter.WriteUInt32(obj.dwHeroID, writer);
                ProtoWriter.WriteUInt32(obj.evolveid, writer);
            }
            /// <summary>
            /// Reads dwHeroID and then evolveid, in the order WriteNGAckHeroEvolve writes them.
            /// </summary>
            private static NGAckHeroEvolve ReadNGAckHeroEvolve(NGAckHeroEvolve obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckHeroEvolve created = new NGAckHeroEvolve();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckHeroEvolve created = new NGAckHeroEvolve();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                uint value = reader.ReadUInt32();
                obj.dwHeroID = value;
                if((object) obj == null) {
                    NGAckHeroEvolve created = new NGAckHeroEvolve();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                value = reader.ReadUInt32();
                obj.evolveid = value;
                if((object) obj == null) {
                    NGAckHeroEvolve created = new NGAckHeroEvolve();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
            /// <summary>
            /// Writes uid as a 64-bit unsigned value, then level and exp as 32-bit unsigned values,
            /// in that order.
            /// </summary>
            private static void WriteNGAckHeroLevelUp(NGAckHeroLevelUp obj, ProtoWriter writer) {
                if(obj.GetType() != typeof(NGAckHeroLevelUp)) {
                    TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroLevelUp), obj.GetType());
                }
                ProtoWriter.WriteUInt64(obj.uid, writer);
                ProtoWriter.WriteUInt32(obj.level, writer);
                ProtoWriter.WriteUInt32(obj.exp, writer);
            }
            /// <summary>
            /// Reads uid, level and exp back in writer order, filling a supplied object or a newly
            /// created one.
            /// </summary>
            private static NGAckHeroLevelUp ReadNGAckHeroLevelUp(NGAckHeroLevelUp obj, ProtoReader reader) {
                if((object) obj == null) {
                    NGAckHeroLevelUp created = new NGAckHeroLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                if((object) obj == null) {
                    NGAckHeroLevelUp created = new NGAckHeroLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // The 64-bit read comes first, to match the WriteUInt64 that leads
                // WriteNGAckHeroLevelUp.
                ulong id = reader.ReadUInt64();
                obj.uid = id;
                if((object) obj == null) {
                    NGAckHeroLevelUp created = new NGAckHeroLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                uint value = reader.ReadUInt32();
                obj.level = value;
                if((object) obj == null) {
                    NGAckHeroLevelUp created = new NGAckHeroLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // exp is the last value in this message, so it must be read after level. Reading
                // them in the other order would swap the two values.
                value = reader.ReadUInt32();
                obj.exp = value;
                if((object) obj == null) {
                    NGAckHeroLevelUp created = new NGAckHeroLevelUp();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // Returns the filled instance. When the caller passed one in, this is that same
                // object.
                return obj;
            }
        }
    }
    #pragma warning restore 1591, 0612
