namespace SanGuo.Protocol {
    public sealed partial class ProtocolSerializer : global::OneBuf.Meta.TypeModel {

        /// <summary>
        /// Writes a camp-fight selection reply as score, then winNum, then the target's battle
        /// info. The reader expects exactly this order with no tags, so any reordering here must
        /// also be made in the reader.
        /// </summary>
        private static void WriteNGAckCampFightSelect(NGAckCampFightSelect obj17, global::OneBuf.ProtoWriter dest18) {
            // Only the exact type is accepted. A derived instance would carry fields this fixed
            // layout cannot express, so it throws instead of silently dropping them.
            if(((object)(obj17.GetType())) != typeof(NGAckCampFightSelect))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampFightSelect), obj17.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj17.score)), dest18);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj17.winNum)), dest18);
            // The nested battle info has no presence marker. When it is null nothing is written
            // for it, and the bytes that follow begin right after winNum.
            global::SanGuo.Protocol.UserBattleInfo __target2_19 = obj17.target;
            if (__target2_19 != null)
                WriteUserBattleInfo(__target2_19, dest18);
        }
        /// <summary>
        /// Reads fields in the same order as the writer: two 32-bit values, then the nested battle
        /// info. When the caller passes null, a new instance is created and registered with the
        /// reader before any field is read.
        /// </summary>
        private static NGAckCampFightSelect ReadNGAckCampFightSelect(NGAckCampFightSelect obj21, global::OneBuf.ProtoReader source22) {
            // NoteObject registers the new instance with the reader as soon as it exists, so later
            // lookups in the same stream resolve to this object.
            if (obj21 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelect)(obj21 = new NGAckCampFightSelect()), source22);
            if (obj21 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelect)(obj21 = new NGAckCampFightSelect()), source22);
            uint val24;
            val24 = source22.ReadUInt32();
            obj21.score = ((global::System.UInt32)(val24));
            if (obj21 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelect)(obj21 = new NGAckCampFightSelect()), source22);
            val24 = source22.ReadUInt32();
            obj21.winNum = ((global::System.UInt32)(val24));
            if (obj21 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelect)(obj21 = new NGAckCampFightSelect()), source22);
            // The existing target is passed in so the nested reader can fill it in place. It is
            // replaced only when a non-null result comes back, so a null result keeps whatever was
            // already there.
            global::SanGuo.Protocol.UserBattleInfo _data20 = ReadUserBattleInfo(obj21.target, source22);
            if (_data20 != null)
                obj21.target = _data20;
            if (obj21 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelect)(obj21 = new NGAckCampFightSelect()), source22);
            return obj21;
        }

        /// <summary>
        /// Own-side camp-fight status. remainFightCount takes 2 bytes and score and winNum take 4
        /// bytes each, so the body is always 10 bytes.
        /// </summary>
        private static void WriteNGAckCampFightSelf(NGAckCampFightSelf obj25, global::OneBuf.ProtoWriter dest26) {
            if(((object)(obj25.GetType())) != typeof(NGAckCampFightSelf))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampFightSelf), obj25.GetType());
            // Casting to ushort keeps only the low 16 bits. For example, 65536 is written as 0 and
            // 65537 as 1.
            global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(obj25.remainFightCount)), dest26);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj25.score)), dest26);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj25.winNum)), dest26);
        }
        /// <summary>
        /// Mirrors the writer's layout of 2 + 4 + 4 bytes, in that order.
        /// </summary>
        private static NGAckCampFightSelf ReadNGAckCampFightSelf(NGAckCampFightSelf obj29, global::OneBuf.ProtoReader source30) {
            if (obj29 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelf)(obj29 = new NGAckCampFightSelf()), source30);
            if (obj29 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelf)(obj29 = new NGAckCampFightSelf()), source30);
            // A separate 16-bit temporary is needed because the first field is narrower than the
            // two fields that follow.
            ushort val32;
            val32 = source30.ReadUInt16();
            obj29.remainFightCount = ((global::System.UInt16)(val32));
            if (obj29 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelf)(obj29 = new NGAckCampFightSelf()), source30);
            uint val31;
            val31 = source30.ReadUInt32();
            obj29.score = ((global::System.UInt32)(val31));
            if (obj29 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelf)(obj29 = new NGAckCampFightSelf()), source30);
            val31 = source30.ReadUInt32();
            obj29.winNum = ((global::System.UInt32)(val31));
            if (obj29 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightSelf)(obj29 = new NGAckCampFightSelf()), source30);
            return obj29;
        }

        /// <summary>
        /// Result of a fight against a target. It holds a one-byte win flag, two 32-bit counters,
        /// and then a list of raw report blobs, each written as a byte array.
        /// </summary>
        private static void WriteNGAckCampFightTarget(NGAckCampFightTarget obj34, global::OneBuf.ProtoWriter dest35) {
            if(((object)(obj34.GetType())) != typeof(NGAckCampFightTarget))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampFightTarget), obj34.GetType());
            // Only the low 8 bits of win are written. Any value above 255 wraps around, so 256
            // becomes 0.
            global::OneBuf.ProtoWriter.WriteByte(((byte)(obj34.win)), dest35);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj34.score)), dest35);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj34.winNum)), dest35);
            global::System.Collections.Generic.List<System.Byte[]> __target36_38 = obj34.reports;
            if (__target36_38 != null) {global::System.Collections.Generic.List<System.Byte[]> __target45_39 =__target36_38;
                global::System.Byte[] __value40;
                var __enumerator48 =((global::System.Collections.Generic.List<System.Byte[]>.Enumerator)( __target45_39.GetEnumerator()));
                // The count is read once, before iterating, and is used both as the prefix and as
                // the loop bound. This keeps the number of written items equal to the prefix.
                int __len49= ((global::System.Collections.Generic.List<System.Byte[]>)(__target45_39)).Count;
                // The length prefix is 16 bits. A list of 70000 reports would get the prefix 4464
                // (70000 - 65536), while all 70000 items would still be written after it.
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(__len49)), dest35);
                // The loop counts down the captured length instead of checking the result of
                // MoveNext. The list must therefore not change while it is being written.
                while (__len49 > 0){
                    __enumerator48.MoveNext();
                    __value40= ((global::System.Byte[])(__enumerator48.Current));
                    __len49--;

                    // Each blob is written by WriteBytes, which frames it with its own length, so
                    // the reader can split consecutive reports apart.
                    global::OneBuf.ProtoWriter.WriteBytes(__value40, dest35);
                }
            }
        }
        /// <summary>
        /// Reads win, score and winNum, then a 16-bit count followed by that many byte blobs.
        /// </summary>
        private static NGAckCampFightTarget ReadNGAckCampFightTarget(NGAckCampFightTarget obj43, global::OneBuf.ProtoReader source44) {
            if (obj43 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightTarget)(obj43 = new NGAckCampFightTarget()), source44);
            if (obj43 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightTarget)(obj43 = new NGAckCampFightTarget()), source44);
            byte val46;
            val46 = source44.ReadByte();
            obj43.win = ((global::System.Byte)(val46));
            if (obj43 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightTarget)(obj43 = new NGAckCampFightTarget()), source44);
            uint val47;
            val47 = source44.ReadUInt32();
            obj43.score = ((global::System.UInt32)(val47));
            if (obj43 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightTarget)(obj43 = new NGAckCampFightTarget()), source44);
            val47 = source44.ReadUInt32();
            obj43.winNum = ((global::System.UInt32)(val47));
            if (obj43 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightTarget)(obj43 = new NGAckCampFightTarget()), source44);
            // Starts from the existing list when there is one, so reading into a reused object
            // appends to the reports it already holds instead of replacing them.
            global::System.Collections.Generic.List<global::System.Byte[]> builder42 = obj43.reports;
            if (builder42 == null) builder42 = new global::System.Collections.Generic.List<System.Byte[]>();
            ushort val50;
            // A count of 0 means the list is empty. In that case no blob bytes follow and the loop
            // body never runs.
            val50 = source44.ReadUInt16();
            while (val50 != 0) {
                // Passing null to AppendBytes makes each report a fresh array instead of extending
                // an earlier one.
                builder42.Add(((global::System.Byte[])(global::OneBuf.ProtoReader.AppendBytes(null, source44))));
                 val50--;
            }
            if (obj43 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampFightTarget)(obj43 = new NGAckCampFightTarget()), source44);
            return obj43;
        }

        /// <summary>
        /// Acknowledges a grain-cart pickup. The body is only the 16-bit cart id.
        /// </summary>
        private static void WriteNGAckCampGrainGet(NGAckCampGrainGet obj50, global::OneBuf.ProtoWriter dest51) {
            if(((object)(obj50.GetType())) != typeof(NGAckCampGrainGet))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainGet), obj50.GetType());
            // carId is written in 16 bits, so only values up to 65535 survive the round trip.
            global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(obj50.carId)), dest51);
        }
        /// <summary>
        /// Reads back the single 16-bit cart id.
        /// </summary>
        private static NGAckCampGrainGet ReadNGAckCampGrainGet(NGAckCampGrainGet obj53, global::OneBuf.ProtoReader source54) {
            if (obj53 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainGet)(obj53 = new NGAckCampGrainGet()), source54);
            if (obj53 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainGet)(obj53 = new NGAckCampGrainGet()), source54);
            ushort val55;
            val55 = source54.ReadUInt16();
            obj53.carId = ((global::System.UInt16)(val55));
            if (obj53 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainGet)(obj53 = new NGAckCampGrainGet()), source54);
            return obj53;
        }

        /// <summary>
        /// Grain escort overview. It holds two 16-bit counters, three 32-bit values, a one-byte
        /// refresh flag, another 32-bit value, and then a count-prefixed list of carts. The fixed
        /// part is 2+2+4+4+4+1+4 = 21 bytes.
        /// </summary>
        private static void WriteNGAckCampGrainInfo(NGAckCampGrainInfo obj57, global::OneBuf.ProtoWriter dest58) {
            if(((object)(obj57.GetType())) != typeof(NGAckCampGrainInfo))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainInfo), obj57.GetType());
            global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(obj57.transCount)), dest58);
            global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(obj57.robCount)), dest58);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj57.refleshCount)), dest58);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj57.status)), dest58);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj57.version)), dest58);
            // refresh is a single byte placed between two 32-bit fields. Changing its width would
            // shift every field after it, including the cart list.
            global::OneBuf.ProtoWriter.WriteByte(((byte)(obj57.refresh)), dest58);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj57.scounts)), dest58);
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampGrainCar> __target59_61 = obj57.cars;
            if (__target59_61 != null) {global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampGrainCar> __target70_62 =__target59_61;
                global::SanGuo.Protocol.NGTCampGrainCar __value63;
                var __enumerator71 =((global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampGrainCar>.Enumerator)( __target70_62.GetEnumerator()));
                int __len72= ((global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampGrainCar>)(__target70_62)).Count;
                // Cart count uses the same 16-bit prefix, so counts above 65535 keep only their
                // low 16 bits.
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(__len72)), dest58);
                while (__len72 > 0){
                    __enumerator71.MoveNext();
                    __value63= ((global::SanGuo.Protocol.NGTCampGrainCar)(__enumerator71.Current));
                    __len72--;

                    // Each cart is written with its own fixed layout, with no per-item length. The
                    // reader must consume exactly the bytes WriteNGTCampGrainCar produces.
                    WriteNGTCampGrainCar(__value63, dest58);
                }
            }
        }
        /// <summary>
        /// Reads the 21 fixed bytes in the writer's order and then the cart list.
        /// </summary>
        private static NGAckCampGrainInfo ReadNGAckCampGrainInfo(NGAckCampGrainInfo obj66, global::OneBuf.ProtoReader source67) {
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            ushort val69;
            val69 = source67.ReadUInt16();
            obj66.transCount = ((global::System.UInt16)(val69));
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            val69 = source67.ReadUInt16();
            obj66.robCount = ((global::System.UInt16)(val69));
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            // One 32-bit temporary is reused for refleshCount, status, version and scounts. The
            // byte-sized refresh uses its own temporary.
            uint val73;
            val73 = source67.ReadUInt32();
            obj66.refleshCount = ((global::System.UInt32)(val73));
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            val73 = source67.ReadUInt32();
            obj66.status = ((global::System.UInt32)(val73));
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            val73 = source67.ReadUInt32();
            obj66.version = ((global::System.UInt32)(val73));
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            byte val74;
            val74 = source67.ReadByte();
            obj66.refresh = ((global::System.Byte)(val74));
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            val73 = source67.ReadUInt32();
            obj66.scounts = ((global::System.UInt32)(val73));
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            // Existing carts are kept and the newly read carts are appended after them.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampGrainCar> builder64 = obj66.cars;
            if (builder64 == null) builder64 = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampGrainCar>();
            ushort val75;
            val75 = source67.ReadUInt16();
            while (val75 != 0) {
                // Each cart is read into a new instance, because null is passed as the target.
                builder64.Add(ReadNGTCampGrainCar(null, source67));
                 val75--;
            }
            if (obj66 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainInfo)(obj66 = new NGAckCampGrainInfo()), source67);
            return obj66;
        }

        /// <summary>
        /// Result of raiding a grain cart. It holds the 32-bit role id, a one-byte result, and then
        /// the report blobs in the same list format as fight reports.
        /// </summary>
        private static void WriteNGAckCampGrainRob(NGAckCampGrainRob obj78, global::OneBuf.ProtoWriter dest79) {
            if(((object)(obj78.GetType())) != typeof(NGAckCampGrainRob))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainRob), obj78.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj78.roleId)), dest79);
            global::OneBuf.ProtoWriter.WriteByte(((byte)(obj78.result)), dest79);
            global::System.Collections.Generic.List<System.Byte[]> __target80_82 = obj78.reports;
            if (__target80_82 != null) {global::System.Collections.Generic.List<System.Byte[]> __target89_83 =__target80_82;
                global::System.Byte[] __value84;
                var __enumerator92 =((global::System.Collections.Generic.List<System.Byte[]>.Enumerator)( __target89_83.GetEnumerator()));
                int __len93= ((global::System.Collections.Generic.List<System.Byte[]>)(__target89_83)).Count;
                // The 16-bit prefix has the same truncation as other lists: only Count modulo
                // 65536 is written.
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(__len93)), dest79);
                while (__len93 > 0){
                    __enumerator92.MoveNext();
                    __value84= ((global::System.Byte[])(__enumerator92.Current));
                    __len93--;

                    global::OneBuf.ProtoWriter.WriteBytes(__value84, dest79);
                }
            }
        }
        /// <summary>
        /// Reads roleId, result, and then the count-prefixed report blobs.
        /// </summary>
        private static NGAckCampGrainRob ReadNGAckCampGrainRob(NGAckCampGrainRob obj87, global::OneBuf.ProtoReader source88) {
            if (obj87 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainRob)(obj87 = new NGAckCampGrainRob()), source88);
            if (obj87 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainRob)(obj87 = new NGAckCampGrainRob()), source88);
            uint val90;
            val90 = source88.ReadUInt32();
            obj87.roleId = ((global::System.UInt32)(val90));
            if (obj87 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainRob)(obj87 = new NGAckCampGrainRob()), source88);
            byte val91;
            val91 = source88.ReadByte();
            obj87.result = ((global::System.Byte)(val91));
            if (obj87 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainRob)(obj87 = new NGAckCampGrainRob()), source88);
            // The reports list is appended to, not cleared, when the object already has one.
            global::System.Collections.Generic.List<global::System.Byte[]> builder85 = obj87.reports;
            if (builder85 == null) builder85 = new global::System.Collections.Generic.List<System.Byte[]>();
            ushort val94;
            val94 = source88.ReadUInt16();
            while (val94 != 0) {
                builder85.Add(((global::System.Byte[])(global::OneBuf.ProtoReader.AppendBytes(null, source88))));
                 val94--;
            }
            if (obj87 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainRob)(obj87 = new NGAckCampGrainRob()), source88);
            return obj87;
        }

        /// <summary>
        /// State of the player's own cart. It holds the 32-bit version, a 16-bit robbedCount, a
        /// 32-bit remainCount, and then a list of rob events.
        /// </summary>
        private static void WriteNGAckCampGrainSelfCar(NGAckCampGrainSelfCar obj97, global::OneBuf.ProtoWriter dest98) {
            if(((object)(obj97.GetType())) != typeof(NGAckCampGrainSelfCar))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainSelfCar), obj97.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj97.version)), dest98);
            // robbedCount is 16 bits on the wire even though the neighbouring counters are 32
            // bits. Values over 65535 keep only their low bits.
            global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(obj97.robbedCount)), dest98);
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj97.remainCount)), dest98);
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampRobbedEvent> __target99_101 = obj97.robEvents;
            if (__target99_101 != null) {global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampRobbedEvent> __target108_102 =__target99_101;
                global::SanGuo.Protocol.NGTCampRobbedEvent __value103;
                var __enumerator111 =((global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampRobbedEvent>.Enumerator)( __target108_102.GetEnumerator()));
                int __len112= ((global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampRobbedEvent>)(__target108_102)).Count;
                // The event list prefix is 16 bits and is written before any event.
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(__len112)), dest98);
                while (__len112 > 0){
                    __enumerator111.MoveNext();
                    __value103= ((global::SanGuo.Protocol.NGTCampRobbedEvent)(__enumerator111.Current));
                    __len112--;

                    WriteNGTCampRobbedEvent(__value103, dest98);
                }
            }
        }
        /// <summary>
        /// Reads version, robbedCount and remainCount in that order. The 32-bit temporary is reused
        /// for both 32-bit fields.
        /// </summary>
        private static NGAckCampGrainSelfCar ReadNGAckCampGrainSelfCar(NGAckCampGrainSelfCar obj106, global::OneBuf.ProtoReader source107) {
            if (obj106 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainSelfCar)(obj106 = new NGAckCampGrainSelfCar()), source107);
            if (obj106 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainSelfCar)(obj106 = new NGAckCampGrainSelfCar()), source107);
            uint val109;
            val109 = source107.ReadUInt32();
            obj106.version = ((global::System.UInt32)(val109));
            if (obj106 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainSelfCar)(obj106 = new NGAckCampGrainSelfCar()), source107);
            ushort val110;
            val110 = source107.ReadUInt16();
            obj106.robbedCount = ((global::System.UInt16)(val110));
            if (obj106 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainSelfCar)(obj106 = new NGAckCampGrainSelfCar()), source107);
            val109 = source107.ReadUInt32();
            obj106.remainCount = ((global::System.UInt32)(val109));
            if (obj106 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainSelfCar)(obj106 = new NGAckCampGrainSelfCar()), source107);
            // New events are appended after any already held by a reused object.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampRobbedEvent> builder104 = obj106.robEvents;
            if (builder104 == null) builder104 = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampRobbedEvent>();
            ushort val113;
            val113 = source107.ReadUInt16();
            while (val113 != 0) {
                builder104.Add(ReadNGTCampRobbedEvent(null, source107));
                 val113--;
            }
            if (obj106 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainSelfCar)(obj106 = new NGAckCampGrainSelfCar()), source107);
            return obj106;
        }

        /// <summary>
        /// Acknowledges the start of an escort with the 16-bit cart id. Its layout is identical to
        /// the pickup reply.
        /// </summary>
        private static void WriteNGAckCampGrainStart(NGAckCampGrainStart obj117, global::OneBuf.ProtoWriter dest118) {
            if(((object)(obj117.GetType())) != typeof(NGAckCampGrainStart))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampGrainStart), obj117.GetType());
            global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(obj117.carId)), dest118);
        }
        /// <summary>
        /// Reads the single 16-bit cart id.
        /// </summary>
        private static NGAckCampGrainStart ReadNGAckCampGrainStart(NGAckCampGrainStart obj120, global::OneBuf.ProtoReader source121) {
            if (obj120 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainStart)(obj120 = new NGAckCampGrainStart()), source121);
            if (obj120 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainStart)(obj120 = new NGAckCampGrainStart()), source121);
            ushort val122;
            val122 = source121.ReadUInt16();
            obj120.carId = ((global::System.UInt16)(val122));
            if (obj120 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampGrainStart)(obj120 = new NGAckCampGrainStart()), source121);
            return obj120;
        }

        /// <summary>
        /// Camp overview. It holds the activity id and the player's own rank, both 16 bits,
        /// followed by a list of per-camp entries.
        /// </summary>
        private static void WriteNGAckCampInfo(NGAckCampInfo obj124, global::OneBuf.ProtoWriter dest125) {
            if(((object)(obj124.GetType())) != typeof(NGAckCampInfo))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampInfo), obj124.GetType());
            global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(obj124.actId)), dest125);
            // selfRank is 16 bits, so a rank of 65536 or more would wrap around.
            global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(obj124.selfRank)), dest125);
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGCampInfo> __target126_128 = obj124.campInfos;
            if (__target126_128 != null) {global::System.Collections.Generic.List<global::SanGuo.Protocol.NGCampInfo> __target135_129 =__target126_128;
                global::SanGuo.Protocol.NGCampInfo __value130;
                var __enumerator138 =((global::System.Collections.Generic.List<global::SanGuo.Protocol.NGCampInfo>.Enumerator)( __target135_129.GetEnumerator()));
                int __len139= ((global::System.Collections.Generic.List<global::SanGuo.Protocol.NGCampInfo>)(__target135_129)).Count;
                // The number of camp entries is written as a 16-bit count before the entries
                // themselves.
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(__len139)), dest125);
                while (__len139 > 0){
                    __enumerator138.MoveNext();
                    __value130= ((global::SanGuo.Protocol.NGCampInfo)(__enumerator138.Current));
                    __len139--;

                    WriteNGCampInfo(__value130, dest125);
                }
            }
        }
        /// <summary>
        /// Reads actId and selfRank, then the camp entries. The same 16-bit temporary serves both
        /// scalar fields.
        /// </summary>
        private static NGAckCampInfo ReadNGAckCampInfo(NGAckCampInfo obj133, global::OneBuf.ProtoReader source134) {
            if (obj133 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampInfo)(obj133 = new NGAckCampInfo()), source134);
            if (obj133 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampInfo)(obj133 = new NGAckCampInfo()), source134);
            ushort val136;
            val136 = source134.ReadUInt16();
            obj133.actId = ((global::System.UInt16)(val136));
            if (obj133 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampInfo)(obj133 = new NGAckCampInfo()), source134);
            val136 = source134.ReadUInt16();
            obj133.selfRank = ((global::System.UInt16)(val136));
            if (obj133 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampInfo)(obj133 = new NGAckCampInfo()), source134);
            // Entries read from the stream are added after any entries already in the list.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGCampInfo> builder131 = obj133.campInfos;
            if (builder131 == null) builder131 = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGCampInfo>();
            ushort val139;
            val139 = source134.ReadUInt16();
            while (val139 != 0) {
                builder131.Add(ReadNGCampInfo(null, source134));
                 val139--;
            }
            if (obj133 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampInfo)(obj133 = new NGAckCampInfo()), source134);
            return obj133;
        }

        /// <summary>
        /// Reply to joining a camp. The body is only the 16-bit campId.
        /// </summary>
        private static void WriteNGAckCampJoin(NGAckCampJoin obj141, global::OneBuf.ProtoWriter dest142) {
            if(((object)(obj141.GetType())) != typeof(NGAckCampJoin))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampJoin), obj141.GetType());
            global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(obj141.campId)), dest142);
        }
        /// <summary>
        /// Reads back the 16-bit campId.
        /// </summary>
        private static NGAckCampJoin ReadNGAckCampJoin(NGAckCampJoin obj144, global::OneBuf.ProtoReader source145) {
            if (obj144 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampJoin)(obj144 = new NGAckCampJoin()), source145);
            if (obj144 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampJoin)(obj144 = new NGAckCampJoin()), source145);
            ushort val146;
            val146 = source145.ReadUInt16();
            obj144.campId = ((global::System.UInt16)(val146));
            if (obj144 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampJoin)(obj144 = new NGAckCampJoin()), source145);
            return obj144;
        }

        /// <summary>
        /// Reply to joining a mine zone. The zone id uses 32 bits, unlike campId, which uses 16.
        /// </summary>
        private static void WriteNGAckCampMineJoin(NGAckCampMineJoin obj148, global::OneBuf.ProtoWriter dest149) {
            if(((object)(obj148.GetType())) != typeof(NGAckCampMineJoin))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampMineJoin), obj148.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj148.zoneId)), dest149);
        }
        /// <summary>
        /// Reads the 32-bit zoneId.
        /// </summary>
        private static NGAckCampMineJoin ReadNGAckCampMineJoin(NGAckCampMineJoin obj151, global::OneBuf.ProtoReader source152) {
            if (obj151 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineJoin)(obj151 = new NGAckCampMineJoin()), source152);
            if (obj151 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineJoin)(obj151 = new NGAckCampMineJoin()), source152);
            uint val153;
            val153 = source152.ReadUInt32();
            obj151.zoneId = ((global::System.UInt32)(val153));
            if (obj151 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineJoin)(obj151 = new NGAckCampMineJoin()), source152);
            return obj151;
        }

        /// <summary>
        /// Mine raid result. It holds the 32-bit mineId, a one-byte win flag, a single
        /// length-framed report, and a 64-bit duTime, in that order.
        /// </summary>
        private static void WriteNGAckCampMineRob(NGAckCampMineRob obj155, global::OneBuf.ProtoWriter dest156) {
            if(((object)(obj155.GetType())) != typeof(NGAckCampMineRob))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampMineRob), obj155.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj155.mineId)), dest156);
            global::OneBuf.ProtoWriter.WriteByte(((byte)(obj155.win)), dest156);
            // A null report writes nothing at all, not even a zero length.
            global::System.Byte[] __target157 = obj155.report;
            if (__target157 != null)
                global::OneBuf.ProtoWriter.WriteBytes(__target157, dest156);
            // duTime is written last and takes 8 bytes.
            global::OneBuf.ProtoWriter.WriteUInt64(((ulong)(obj155.duTime)), dest156);
        }
        /// <summary>
        /// Reads mineId, win, the report and duTime in the writer's order.
        /// </summary>
        private static NGAckCampMineRob ReadNGAckCampMineRob(NGAckCampMineRob obj159, global::OneBuf.ProtoReader source160) {
            if (obj159 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineRob)(obj159 = new NGAckCampMineRob()), source160);
            if (obj159 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineRob)(obj159 = new NGAckCampMineRob()), source160);
            uint val161;
            val161 = source160.ReadUInt32();
            obj159.mineId = ((global::System.UInt32)(val161));
            if (obj159 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineRob)(obj159 = new NGAckCampMineRob()), source160);
            byte val162;
            val162 = source160.ReadByte();
            obj159.win = ((global::System.Byte)(val162));
            if (obj159 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineRob)(obj159 = new NGAckCampMineRob()), source160);
            // The existing report array is handed to AppendBytes, so the new bytes extend it
            // instead of starting a fresh array. The field is only reassigned when AppendBytes
            // returns a non-null array.
            global::System.Byte[] __tmp163 = obj159.report;
            global::System.Byte[] __tmp164 = global::OneBuf.ProtoReader.AppendBytes(__tmp163, source160);
            if (__tmp164 != null)
                obj159.report = __tmp164;
            if (obj159 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineRob)(obj159 = new NGAckCampMineRob()), source160);
            // The 64-bit read comes after the variable-length report, so the report's framing must
            // be consumed fully for duTime to be read from the right position.
            ulong val165;
            val165 = source160.ReadUInt64();
            obj159.duTime = ((global::System.UInt64)(val165));
            if (obj159 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineRob)(obj159 = new NGAckCampMineRob()), source160);
            return obj159;
        }

        /// <summary>
        /// Mine zone states. The body is only a 16-bit count followed by that many zone-state
        /// entries.
        /// </summary>
        private static void WriteNGAckCampMineZoneState(NGAckCampMineZoneState obj168, global::OneBuf.ProtoWriter dest169) {
            if(((object)(obj168.GetType())) != typeof(NGAckCampMineZoneState))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampMineZoneState), obj168.GetType());
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampMineZoneState> __target170_172 = obj168.states;
            if (__target170_172 != null) {global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampMineZoneState> __target179_173 =__target170_172;
                global::SanGuo.Protocol.NGTCampMineZoneState __value174;
                var __enumerator182 =((global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampMineZoneState>.Enumerator)( __target179_173.GetEnumerator()));
                int __len183= ((global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampMineZoneState>)(__target179_173)).Count;
                // The 16-bit prefix keeps only the low 16 bits of Count.
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(__len183)), dest169);
                while (__len183 > 0){
                    __enumerator182.MoveNext();
                    __value174= ((global::SanGuo.Protocol.NGTCampMineZoneState)(__enumerator182.Current));
                    __len183--;

                    WriteNGTCampMineZoneState(__value174, dest169);
                }
            }
        }
        /// <summary>
        /// Reads the count and then each zone state into a new instance.
        /// </summary>
        private static NGAckCampMineZoneState ReadNGAckCampMineZoneState(NGAckCampMineZoneState obj177, global::OneBuf.ProtoReader source178) {
            if (obj177 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineZoneState)(obj177 = new NGAckCampMineZoneState()), source178);
            if (obj177 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineZoneState)(obj177 = new NGAckCampMineZoneState()), source178);
            // Zone states are appended after any that a reused object already holds.
            global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampMineZoneState> builder175 = obj177.states;
            if (builder175 == null) builder175 = new global::System.Collections.Generic.List<global::SanGuo.Protocol.NGTCampMineZoneState>();
            ushort val183;
            val183 = source178.ReadUInt16();
            while (val183 != 0) {
                builder175.Add(ReadNGTCampMineZoneState(null, source178));
                 val183--;
            }
            if (obj177 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampMineZoneState)(obj177 = new NGAckCampMineZoneState()), source178);
            return obj177;
        }

        /// <summary>
        /// Acknowledges deletion of a ghost team. The body is only the 32-bit teamid.
        /// </summary>
        private static void WriteNGAckCampNewBattleDeleteGhost(NGAckCampNewBattleDeleteGhost obj191, global::OneBuf.ProtoWriter dest192) {
            if(((object)(obj191.GetType())) != typeof(NGAckCampNewBattleDeleteGhost))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampNewBattleDeleteGhost), obj191.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj191.teamid)), dest192);
        }
        /// <summary>
        /// Reads the 32-bit teamid.
        /// </summary>
        private static NGAckCampNewBattleDeleteGhost ReadNGAckCampNewBattleDeleteGhost(NGAckCampNewBattleDeleteGhost obj194, global::OneBuf.ProtoReader source195) {
            if (obj194 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampNewBattleDeleteGhost)(obj194 = new NGAckCampNewBattleDeleteGhost()), source195);
            if (obj194 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampNewBattleDeleteGhost)(obj194 = new NGAckCampNewBattleDeleteGhost()), source195);
            uint val196;
            val196 = source195.ReadUInt32();
            obj194.teamid = ((global::System.UInt32)(val196));
            if (obj194 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampNewBattleDeleteGhost)(obj194 = new NGAckCampNewBattleDeleteGhost()), source195);
            return obj194;
        }

        /// <summary>
        /// Acknowledges a full-HP restore for a formation. The body is only the 32-bit formid.
        /// </summary>
        private static void WriteNGAckCampNewBattleFullHp(NGAckCampNewBattleFullHp obj198, global::OneBuf.ProtoWriter dest199) {
            if(((object)(obj198.GetType())) != typeof(NGAckCampNewBattleFullHp))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampNewBattleFullHp), obj198.GetType());
            global::OneBuf.ProtoWriter.WriteUInt32(((uint)(obj198.formid)), dest199);
        }
        /// <summary>
        /// Reads the 32-bit formid.
        /// </summary>
        private static NGAckCampNewBattleFullHp ReadNGAckCampNewBattleFullHp(NGAckCampNewBattleFullHp obj201, global::OneBuf.ProtoReader source202) {
            if (obj201 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampNewBattleFullHp)(obj201 = new NGAckCampNewBattleFullHp()), source202);
            if (obj201 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampNewBattleFullHp)(obj201 = new NGAckCampNewBattleFullHp()), source202);
            uint val203;
            val203 = source202.ReadUInt32();
            obj201.formid = ((global::System.UInt32)(val203));
            if (obj201 == null)
                global::OneBuf.ProtoReader.NoteObject((NGAckCampNewBattleFullHp)(obj201 = new NGAckCampNewBattleFullHp()), source202);
            return obj201;
        }

        /// <summary>
        /// Ghost team list. It is a 16-bit count followed by that many ghost entries, each in its
        /// own fixed layout.
        /// </summary>
        private static void WriteNGAckCampNewBattleGhostInfo(NGAckCampNewBattleGhostInfo obj205, global::OneBuf.ProtoWriter dest206) {
            if(((object)(obj205.GetType())) != typeof(NGAckCampNewBattleGhostInfo))
                global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckCampNewBattleGhostInfo), obj205.GetType());
            global::System.Collections.Generic.List<global::SanGuo.Protocol.CampNewBattleGhostData> __target207_209 = obj205.GhostList;
            if (__target207_209 != null) {global::System.Collections.Generic.List<global::SanGuo.Protocol.CampNewBattleGhostData> __target216_210 =__target207_209;
                global::SanGuo.Protocol.CampNewBattleGhostData __value211;
                var __enumerator219 =((global::System.Collections.Generic.List<global::SanGuo.Protocol.CampNewBattleGhostData>.Enumerator)( __target216_210.GetEnumerator()));
                int __len220= ((global::System.Collections.Generic.List<global::SanGuo.Protocol.CampNewBattleGhostData>)(__target216_210)).Count;
                // The count is written before any entry, and only its low 16 bits are kept.
                global::OneBuf.ProtoWriter.WriteUInt16(((ushort)(__len220)), dest206);
                while (__len220 > 0){
                    __enumerator219.MoveNext();
                    __value211= ((global::SanGuo.Protocol.CampNewBattleGhostData)(__enumerator219.Current));
                    __len220--;

                    WriteCampNewBattleGhostData(__value211, dest206);
                }
            }
        }
    }
}
