/*
 * Converts a set of camp-related acknowledgement messages to and from a flat binary stream through
 * the OneBuf writer and reader, as part of a partial TypeModel subclass. Each Write method first
 * rejects any object whose runtime type is not exactly the expected class, then emits that
 * object's fields in a fixed order with fixed numeric widths; no field numbers are written or
 * checked here. The matching Read method consumes the same fields in the same order and at the
 * same widths, so a change to one side must be mirrored on the other or every later field is
 * misread. Lists go out as a 16-bit element count followed by each element, and nested message
 * types are handed to their own Write and Read methods such as WriteUserBattleInfo and
 * ReadNGTCampGrainCar. Read methods accept an existing instance to fill, or null, in which case
 * they create one and register it with the reader through NoteObject before reading any field.
 */
namespace SanGuo.Protocol {
    public sealed partial class ProtocolSerializer : global::OneBuf.Meta.TypeModel {

        /// <summary>
        /// Writes score and winNum as 32-bit values, then the nested target through
        /// WriteUserBattleInfo when target is non-null.
        /// </summary>
        private static void WriteNGAckCampFightSelect(NGAckCampFightSelect obj, global::OneBuf.ProtoWriter dest) {
            // Compares the exact runtime type, so an instance of a derived class throws through
            // ThrowUnexpectedSubtype instead of being written with this class's field layout.
            if(((object)(obj.GetType())) != typeof(NGAckCampFightSelect))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampFightSelect), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(obj.score, dest);
            global::OneBuf.ProtoWriter.WriteUInt32(obj.winNum, dest);
            // target is read into a local once, so the null test and the write both use the same
            // reference.
            global::SanGuo.Protocol.UserBattleInfo target = obj.target;
            if (target != null)
                WriteUserBattleInfo(target, dest);
        }
        /// <summary>
        /// Reads score and winNum as 32-bit values, then the nested target through
        /// ReadUserBattleInfo, in the order WriteNGAckCampFightSelect writes them.
        /// </summary>
        private static NGAckCampFightSelect ReadNGAckCampFightSelect(NGAckCampFightSelect obj, global::OneBuf.ProtoReader source) {
            // With a null argument, a new instance is created and registered with the reader
            // through NoteObject before any field is read into it.
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelect(), source);
            // obj is non-null after the first check and is never set back to null in this method,
            // so this and the later identical checks do not create a second instance.
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelect(), source);
            // One uint local holds each 32-bit field in turn before it is stored on obj.
            uint intValue;
            intValue = source.ReadUInt32();
            obj.score = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelect(), source);
            intValue = source.ReadUInt32();
            obj.winNum = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelect(), source);
            // The current obj.target is passed in, so ReadUserBattleInfo receives any existing
            // instance rather than always starting from null.
            global::SanGuo.Protocol.UserBattleInfo target = ReadUserBattleInfo(obj.target, source);
            // A null result leaves the previous obj.target in place instead of clearing it.
            if (target != null)
                obj.target = target;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelect(), source);
            return obj;
        }

        /// <summary>
        /// Writes remainFightCount first, then score and winNum as 32-bit values, in the order
        /// ReadNGAckCampFightSelf expects.
        /// </summary>
        private static void WriteNGAckCampFightSelf(NGAckCampFightSelf obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampFightSelf))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampFightSelf), obj.GetType());
            // remainFightCount is a 16-bit field and takes two bytes.
            global::OneBuf.ProtoWriter.WriteUInt16(obj.remainFightCount, dest);
            // score and winNum follow the 16-bit field directly, so their position in the stream
            // depends on remainFightCount keeping its width.
            global::OneBuf.ProtoWriter.WriteUInt32(obj.score, dest);
            global::OneBuf.ProtoWriter.WriteUInt32(obj.winNum, dest);
        }
        /// <summary>
        /// Reads remainFightCount as 16 bits, then score and winNum as 32 bits, mirroring
        /// WriteNGAckCampFightSelf.
        /// </summary>
        private static NGAckCampFightSelf ReadNGAckCampFightSelf(NGAckCampFightSelf obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelf(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelf(), source);
            ushort remainFightCount;
            // Reading this field at any width other than 16 bits would shift where score and
            // winNum start.
            remainFightCount = source.ReadUInt16();
            obj.remainFightCount = remainFightCount;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelf(), source);
            // intValue is reused for both 32-bit fields that follow.
            uint intValue;
            intValue = source.ReadUInt32();
            obj.score = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelf(), source);
            intValue = source.ReadUInt32();
            obj.winNum = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightSelf(), source);
            return obj;
        }

        /// <summary>
        /// Writes the win flag as one byte, score and winNum as 32-bit values, then the reports
        /// list of byte arrays.
        /// </summary>
        private static void WriteNGAckCampFightTarget(NGAckCampFightTarget obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampFightTarget))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampFightTarget), obj.GetType());
            // win is a byte field and takes a single byte.
            global::OneBuf.ProtoWriter.WriteByte(obj.win, dest);
            global::OneBuf.ProtoWriter.WriteUInt32(obj.score, dest);
            global::OneBuf.ProtoWriter.WriteUInt32(obj.winNum, dest);
            // reports is a list of raw byte arrays; when it is null, nothing at all is written for
            // it, not even a count.
            global::System.Collections.Generic.List<System.Byte[]> reports = obj.reports;
            if (reports != null) {
                global::System.Byte[] item;
                var enumerator =reports.GetEnumerator();
                // The element count is taken once before the loop and drives it, rather than the
                // enumerator's MoveNext result.
                int count= reports.Count;
                // The count is cast to ushort, which keeps only the low 16 bits; for example, 3
                // reports write a prefix of 3, while 65,537 would be written as 1.
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), dest);
                // Each pass advances the enumerator once and decrements count, so the number of
                // elements written always matches the prefix written just above.
                while (count > 0){
                    enumerator.MoveNext();
                    item= enumerator.Current;
                    count--;

                    // Each array goes through WriteBytes, and ReadNGAckCampFightTarget reads it
                    // back with AppendBytes.
                    global::OneBuf.ProtoWriter.WriteBytes(item, dest);
                }
            }
        }
        /// <summary>
        /// Reads win as one byte, score and winNum as 32 bits, then a 16-bit count followed by that
        /// many byte arrays, mirroring WriteNGAckCampFightTarget.
        /// </summary>
        private static NGAckCampFightTarget ReadNGAckCampFightTarget(NGAckCampFightTarget obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightTarget(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightTarget(), source);
            byte win;
            // win occupies a single byte, so score begins right after it in the stream.
            win = source.ReadByte();
            obj.win = win;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightTarget(), source);
            uint intValue;
            intValue = source.ReadUInt32();
            obj.score = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightTarget(), source);
            intValue = source.ReadUInt32();
            obj.winNum = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightTarget(), source);
            // Elements are added to the existing obj.reports when it is set; otherwise a fresh
            // list is created here.
            global::System.Collections.Generic.List<global::System.Byte[]> reports = obj.reports;
            if (reports == null) reports = new global::System.Collections.Generic.List<System.Byte[]>();
            ushort count;
            // The 16-bit prefix gives the number of arrays that follow; a prefix of 0 skips the
            // loop and adds nothing.
            count = source.ReadUInt16();
            // Counts down from the prefix, so a prefix of 2 reads exactly two arrays and then
            // stops.
            while (count != 0) {
                // Passing null to AppendBytes has it return a new array for each element rather
                // than writing into an earlier one.
                reports.Add(global::OneBuf.ProtoReader.AppendBytes(null, source));
                 count--;
            }
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampFightTarget(), source);
            return obj;
        }

        /// <summary>
        /// Writes carId as a 16-bit value, the only field of this message.
        /// </summary>
        private static void WriteNGAckCampGrainGet(NGAckCampGrainGet obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampGrainGet))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainGet), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt16(obj.carId, dest);
        }
        /// <summary>
        /// Reads the single 16-bit carId, mirroring WriteNGAckCampGrainGet.
        /// </summary>
        private static NGAckCampGrainGet ReadNGAckCampGrainGet(NGAckCampGrainGet obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainGet(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainGet(), source);
            ushort carId;
            carId = source.ReadUInt16();
            obj.carId = carId;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainGet(), source);
            return obj;
        }

        /// <summary>
        /// Writes transCount and robCount as 16-bit values, refleshCount, status and version as
        /// 32-bit values, refresh as one byte, scounts as 32 bits, then the cars list.
        /// </summary>
        private static void WriteNGAckCampGrainInfo(NGAckCampGrainInfo obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampGrainInfo))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainInfo), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt16(obj.transCount, dest);
            global::OneBuf.ProtoWriter.WriteUInt16(obj.robCount, dest);
            global::OneBuf.ProtoWriter.WriteUInt32(obj.refleshCount, dest);
            global::OneBuf.ProtoWriter.WriteUInt32(obj.status, dest);
            global::OneBuf.ProtoWriter.WriteUInt32(obj.version, dest);
            // The single refresh byte sits between version and scounts, so reading it at another
            // width would misplace scounts and every car that follows.
            global::OneBuf.ProtoWriter.WriteByte(obj.refresh, dest);
            global::OneBuf.ProtoWriter.WriteUInt32(obj.scounts, dest);
            // When cars is null, neither a count nor any car is written.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampGrainCar> cars = obj.cars;
            if (cars != null) {
                global::SanGuo.Protocol.NGTCampGrainCar item;
                var enumerator =cars.GetEnumerator();
                // As in the other list writers, the count is fixed before the loop and cast to
                // ushort when written.
                int count= cars.Count;
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), dest);
                while (count > 0){
                    enumerator.MoveNext();
                    item= enumerator.Current;
                    count--;

                    // Each car is serialized by WriteNGTCampGrainCar, so its internal layout is
                    // decided there.
                    WriteNGTCampGrainCar(item, dest);
                }
            }
        }
        /// <summary>
        /// Reads the same fields in the order WriteNGAckCampGrainInfo writes them: two 16-bit
        /// counts, three 32-bit values, one byte, one 32-bit value, then the cars list.
        /// </summary>
        private static NGAckCampGrainInfo ReadNGAckCampGrainInfo(NGAckCampGrainInfo obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            // shortValue is reused for transCount and robCount, and intValue below for the 32-bit
            // fields.
            ushort shortValue;
            shortValue = source.ReadUInt16();
            obj.transCount = shortValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            shortValue = source.ReadUInt16();
            obj.robCount = shortValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            uint intValue;
            intValue = source.ReadUInt32();
            obj.refleshCount = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            intValue = source.ReadUInt32();
            obj.status = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            intValue = source.ReadUInt32();
            obj.version = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            byte refresh;
            // refresh is read as one byte at the same point where the writer emits it, between
            // version and scounts.
            refresh = source.ReadByte();
            obj.refresh = refresh;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            intValue = source.ReadUInt32();
            obj.scounts = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            // Cars are added to the existing obj.cars when set, otherwise to a new list created
            // here.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampGrainCar> cars = obj.cars;
            if (cars == null) cars = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampGrainCar>();
            ushort count;
            // A count of 0 leaves the loop unexecuted and adds no cars.
            count = source.ReadUInt16();
            while (count != 0) {
                // Passing null to ReadNGTCampGrainCar makes it create a new car for every element.
                cars.Add(ReadNGTCampGrainCar(null, source));
                 count--;
            }
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainInfo(), source);
            return obj;
        }

        /// <summary>
        /// Writes roleId as 32 bits and result as one byte, then the reports list in the same
        /// count-prefixed form used by WriteNGAckCampFightTarget.
        /// </summary>
        private static void WriteNGAckCampGrainRob(NGAckCampGrainRob obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampGrainRob))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainRob), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(obj.roleId, dest);
            global::OneBuf.ProtoWriter.WriteByte(obj.result, dest);
            global::System.Collections.Generic.List<System.Byte[]> reports = obj.reports;
            if (reports != null) {
                global::System.Byte[] item;
                var enumerator =reports.GetEnumerator();
                // The count is captured before the loop and written as a 16-bit prefix, so the
                // loop writes exactly that many arrays.
                int count= reports.Count;
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), dest);
                while (count > 0){
                    enumerator.MoveNext();
                    item= enumerator.Current;
                    count--;

                    global::OneBuf.ProtoWriter.WriteBytes(item, dest);
                }
            }
        }
        /// <summary>
        /// Reads roleId as 32 bits, result as one byte, then a 16-bit count of byte arrays,
        /// mirroring WriteNGAckCampGrainRob.
        /// </summary>
        private static NGAckCampGrainRob ReadNGAckCampGrainRob(NGAckCampGrainRob obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainRob(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainRob(), source);
            uint roleId;
            roleId = source.ReadUInt32();
            obj.roleId = roleId;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainRob(), source);
            byte result;
            // result is a single byte, directly followed by the 16-bit list count.
            result = source.ReadByte();
            obj.result = result;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainRob(), source);
            // Arrays are added to the existing obj.reports when set, otherwise to a new list.
            global::System.Collections.Generic.List<global::System.Byte[]> reports = obj.reports;
            if (reports == null) reports = new global::System.Collections.Generic.List<System.Byte[]>();
            ushort count;
            // Each remaining prefix unit reads one more array; a prefix of 0 reads none.
            count = source.ReadUInt16();
            while (count != 0) {
                reports.Add(global::OneBuf.ProtoReader.AppendBytes(null, source));
                 count--;
            }
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainRob(), source);
            return obj;
        }

        /// <summary>
        /// Writes version as 32 bits, robbedCount as 16 bits, remainCount as 32 bits, then the
        /// robEvents list.
        /// </summary>
        private static void WriteNGAckCampGrainSelfCar(NGAckCampGrainSelfCar obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampGrainSelfCar))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainSelfCar), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(obj.version, dest);
            // robbedCount is 16 bits wide while its neighbours are 32 bits, and the reader must
            // match that exact mix.
            global::OneBuf.ProtoWriter.WriteUInt16(obj.robbedCount, dest);
            global::OneBuf.ProtoWriter.WriteUInt32(obj.remainCount, dest);
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampRobbedEvent> robEvents = obj.robEvents;
            if (robEvents != null) {
                global::SanGuo.Protocol.NGTCampRobbedEvent item;
                var enumerator =robEvents.GetEnumerator();
                // The count is taken once, written as a ushort prefix, and then counted down to
                // write each event.
                int count= robEvents.Count;
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), dest);
                while (count > 0){
                    enumerator.MoveNext();
                    item= enumerator.Current;
                    count--;

                    // Each event's own layout is produced by WriteNGTCampRobbedEvent.
                    WriteNGTCampRobbedEvent(item, dest);
                }
            }
        }
        /// <summary>
        /// Reads version, robbedCount, remainCount and the robEvents list at the same widths and
        /// order as WriteNGAckCampGrainSelfCar.
        /// </summary>
        private static NGAckCampGrainSelfCar ReadNGAckCampGrainSelfCar(NGAckCampGrainSelfCar obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainSelfCar(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainSelfCar(), source);
            uint intValue;
            intValue = source.ReadUInt32();
            obj.version = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainSelfCar(), source);
            ushort robbedCount;
            // robbedCount is read as 16 bits between two 32-bit fields.
            robbedCount = source.ReadUInt16();
            obj.robbedCount = robbedCount;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainSelfCar(), source);
            intValue = source.ReadUInt32();
            obj.remainCount = intValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainSelfCar(), source);
            // Events are added to the existing obj.robEvents when set, otherwise to a new list.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampRobbedEvent> robEvents = obj.robEvents;
            if (robEvents == null) robEvents = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampRobbedEvent>();
            ushort count;
            // The 16-bit prefix sets how many events follow; 0 means none.
            count = source.ReadUInt16();
            while (count != 0) {
                // Each event is read into a new instance created by ReadNGTCampRobbedEvent from
                // its null argument.
                robEvents.Add(ReadNGTCampRobbedEvent(null, source));
                 count--;
            }
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainSelfCar(), source);
            return obj;
        }

        /// <summary>
        /// Writes carId as a single 16-bit value, the same layout as WriteNGAckCampGrainGet.
        /// </summary>
        private static void WriteNGAckCampGrainStart(NGAckCampGrainStart obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampGrainStart))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainStart), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt16(obj.carId, dest);
        }
        /// <summary>
        /// Reads the single 16-bit carId, mirroring WriteNGAckCampGrainStart.
        /// </summary>
        private static NGAckCampGrainStart ReadNGAckCampGrainStart(NGAckCampGrainStart obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainStart(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainStart(), source);
            ushort carId;
            carId = source.ReadUInt16();
            obj.carId = carId;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampGrainStart(), source);
            return obj;
        }

        /// <summary>
        /// Writes actId and selfRank as 16-bit values, then the campInfos list, each element
        /// through WriteNGCampInfo.
        /// </summary>
        private static void WriteNGAckCampInfo(NGAckCampInfo obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampInfo))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampInfo), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt16(obj.actId, dest);
            global::OneBuf.ProtoWriter.WriteUInt16(obj.selfRank, dest);
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGCampInfo> campInfos = obj.campInfos;
            if (campInfos != null) {
                global::SanGuo.Protocol.NGCampInfo item;
                var enumerator =campInfos.GetEnumerator();
                // The count is fixed before the loop and cast to ushort for the prefix, matching
                // the other list writers.
                int count= campInfos.Count;
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), dest);
                while (count > 0){
                    enumerator.MoveNext();
                    item= enumerator.Current;
                    count--;

                    WriteNGCampInfo(item, dest);
                }
            }
        }
        /// <summary>
        /// Reads actId and selfRank as 16 bits, then a 16-bit count of camp entries, mirroring
        /// WriteNGAckCampInfo.
        /// </summary>
        private static NGAckCampInfo ReadNGAckCampInfo(NGAckCampInfo obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampInfo(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampInfo(), source);
            // shortValue holds actId and then selfRank in turn.
            ushort shortValue;
            shortValue = source.ReadUInt16();
            obj.actId = shortValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampInfo(), source);
            shortValue = source.ReadUInt16();
            obj.selfRank = shortValue;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampInfo(), source);
            // Entries are added to the existing obj.campInfos when set, otherwise to a new list.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGCampInfo> campInfos = obj.campInfos;
            if (campInfos == null) campInfos = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGCampInfo>();
            ushort count;
            count = source.ReadUInt16();
            while (count != 0) {
                // Each entry is read into a new instance because ReadNGCampInfo receives null.
                campInfos.Add(ReadNGCampInfo(null, source));
                 count--;
            }
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampInfo(), source);
            return obj;
        }

        /// <summary>
        /// Writes campId as a single 16-bit value.
        /// </summary>
        private static void WriteNGAckCampJoin(NGAckCampJoin obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampJoin))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampJoin), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt16(obj.campId, dest);
        }
        /// <summary>
        /// Reads the single 16-bit campId, mirroring WriteNGAckCampJoin.
        /// </summary>
        private static NGAckCampJoin ReadNGAckCampJoin(NGAckCampJoin obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampJoin(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampJoin(), source);
            ushort campId;
            campId = source.ReadUInt16();
            obj.campId = campId;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampJoin(), source);
            return obj;
        }

        /// <summary>
        /// Writes zoneId as a 32-bit value, unlike the 16-bit identifiers in the join and grain
        /// messages above.
        /// </summary>
        private static void WriteNGAckCampMineJoin(NGAckCampMineJoin obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampMineJoin))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampMineJoin), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(obj.zoneId, dest);
        }
        /// <summary>
        /// Reads the single 32-bit zoneId, mirroring WriteNGAckCampMineJoin.
        /// </summary>
        private static NGAckCampMineJoin ReadNGAckCampMineJoin(NGAckCampMineJoin obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineJoin(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineJoin(), source);
            uint zoneId;
            zoneId = source.ReadUInt32();
            obj.zoneId = zoneId;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineJoin(), source);
            return obj;
        }

        /// <summary>
        /// Writes mineId as 32 bits, win as one byte, the report bytes when present, and duTime as
        /// 64 bits last.
        /// </summary>
        private static void WriteNGAckCampMineRob(NGAckCampMineRob obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampMineRob))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampMineRob), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(obj.mineId, dest);
            global::OneBuf.ProtoWriter.WriteByte(obj.win, dest);
            // report is a single byte array rather than a list, so no count prefix is written for
            // it.
            global::System.Byte[] report = obj.report;
            // Nothing is written for report when it is null, and duTime then follows win directly.
            if (report != null)
                global::OneBuf.ProtoWriter.WriteBytes(report, dest);
            // duTime is the only 64-bit field in this group and comes last in the message.
            global::OneBuf.ProtoWriter.WriteUInt64(obj.duTime, dest);
        }
        /// <summary>
        /// Reads mineId, win, report and duTime in the order WriteNGAckCampMineRob writes them.
        /// </summary>
        private static NGAckCampMineRob ReadNGAckCampMineRob(NGAckCampMineRob obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineRob(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineRob(), source);
            uint mineId;
            mineId = source.ReadUInt32();
            obj.mineId = mineId;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineRob(), source);
            byte win;
            win = source.ReadByte();
            obj.win = win;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineRob(), source);
            // The current obj.report is handed to AppendBytes rather than null, unlike the list
            // readers, which always pass null.
            global::System.Byte[] oldReport = obj.report;
            global::System.Byte[] report = global::OneBuf.ProtoReader.AppendBytes(oldReport, source);
            // A null result from AppendBytes leaves the previous obj.report unchanged.
            if (report != null)
                obj.report = report;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineRob(), source);
            ulong duTime;
            // duTime is read as 64 bits, matching the writer's WriteUInt64.
            duTime = source.ReadUInt64();
            obj.duTime = duTime;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineRob(), source);
            return obj;
        }

        /// <summary>
        /// Writes only the states list: a 16-bit count followed by each entry through
        /// WriteNGTCampMineZoneState.
        /// </summary>
        private static void WriteNGAckCampMineZoneState(NGAckCampMineZoneState obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampMineZoneState))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampMineZoneState), obj.GetType());
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampMineZoneState> states = obj.states;
            if (states != null) {
                global::SanGuo.Protocol.NGTCampMineZoneState item;
                var enumerator =states.GetEnumerator();
                // The count is captured before the loop and cast to ushort, so the prefix and the
                // number of entries written agree.
                int count= states.Count;
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), dest);
                while (count > 0){
                    enumerator.MoveNext();
                    item= enumerator.Current;
                    count--;

                    WriteNGTCampMineZoneState(item, dest);
                }
            }
        }
        /// <summary>
        /// Reads a 16-bit count and then that many zone states, mirroring
        /// WriteNGAckCampMineZoneState.
        /// </summary>
        private static NGAckCampMineZoneState ReadNGAckCampMineZoneState(NGAckCampMineZoneState obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineZoneState(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineZoneState(), source);
            // States are added to the existing obj.states when set, otherwise to a new list.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampMineZoneState> states = obj.states;
            if (states == null) states = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampMineZoneState>();
            ushort count;
            count = source.ReadUInt16();
            while (count != 0) {
                // Each state is read into a new instance created from the null argument.
                states.Add(ReadNGTCampMineZoneState(null, source));
                 count--;
            }
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampMineZoneState(), source);
            return obj;
        }

        /// <summary>
        /// Writes teamid as a single 32-bit value.
        /// </summary>
        private static void WriteNGAckCampNewBattleDeleteGhost(NGAckCampNewBattleDeleteGhost obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampNewBattleDeleteGhost))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampNewBattleDeleteGhost), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(obj.teamid, dest);
        }
        /// <summary>
        /// Reads the single 32-bit teamid, mirroring WriteNGAckCampNewBattleDeleteGhost.
        /// </summary>
        private static NGAckCampNewBattleDeleteGhost ReadNGAckCampNewBattleDeleteGhost(NGAckCampNewBattleDeleteGhost obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampNewBattleDeleteGhost(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampNewBattleDeleteGhost(), source);
            uint teamid;
            teamid = source.ReadUInt32();
            obj.teamid = teamid;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampNewBattleDeleteGhost(), source);
            return obj;
        }

        /// <summary>
        /// Writes formid as a single 32-bit value.
        /// </summary>
        private static void WriteNGAckCampNewBattleFullHp(NGAckCampNewBattleFullHp obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampNewBattleFullHp))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampNewBattleFullHp), obj.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(obj.formid, dest);
        }
        /// <summary>
        /// Reads the single 32-bit formid, mirroring WriteNGAckCampNewBattleFullHp.
        /// </summary>
        private static NGAckCampNewBattleFullHp ReadNGAckCampNewBattleFullHp(NGAckCampNewBattleFullHp obj, global::OneBuf.ProtoReader source) {
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampNewBattleFullHp(), source);
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampNewBattleFullHp(), source);
            uint formid;
            formid = source.ReadUInt32();
            obj.formid = formid;
            if (obj == null)
                global::OneBuf.ProtoReader.NoteObject(obj = new NGAckCampNewBattleFullHp(), source);
            return obj;
        }

        /// <summary>
        /// Writes only the GhostList list: a 16-bit count followed by each entry through
        /// WriteCampNewBattleGhostData.
        /// </summary>
        private static void WriteNGAckCampNewBattleGhostInfo(NGAckCampNewBattleGhostInfo obj, global::OneBuf.ProtoWriter dest) {
            if(((object)(obj.GetType())) != typeof(NGAckCampNewBattleGhostInfo))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampNewBattleGhostInfo), obj.GetType());
            // The field is GhostList with a capital G, unlike the lower-case list fields of the
            // other messages.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.CampNewBattleGhostData> ghostList = obj.GhostList;
            if (ghostList != null) {
                global::SanGuo.Protocol.CampNewBattleGhostData item;
                var enumerator =ghostList.GetEnumerator();
                int count= ghostList.Count;
                // As in the other list writers, the count is cast to ushort and written before the
                // elements; a null list writes nothing.
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), dest);
                while (count > 0){
                    enumerator.MoveNext();
                    item= enumerator.Current;
                    count--;

                    // Each ghost entry's layout is decided by WriteCampNewBattleGhostData.
                    WriteCampNewBattleGhostData(item, dest);
                }
            }
        }
    }
}
