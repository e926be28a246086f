namespace SanGuo.Protocol
{
    public sealed partial class ProtocolSerializer : global::OneBuf.Meta.TypeModel
    {
        /// <summary>
        /// Reads a RoleAndScore as two 32-bit values, roleId then score. This order must match the
        /// order the writer uses, because the stream carries no field tags.
        /// </summary>
        private static SanGuo.Protocol.RoleAndScore ReadRoleAndScore(SanGuo.Protocol.RoleAndScore instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                // A missing target is created here and registered with the reader through
                // NoteObject before any field is read.
                var tmp = new SanGuo.Protocol.RoleAndScore();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleAndScore(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // roleId comes first on the wire. Swapping this read with the score read would
            // silently exchange the two values.
            uint tmp4 = sourceB.ReadUInt32();
            instanceA.roleId = (tmp4);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleAndScore();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp8 = sourceB.ReadUInt32();
            instanceA.score = (tmp8);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleAndScore();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // The same instance is returned whether the caller supplied it or it was created
            // above.
            return instanceA;
        }
        /// <summary>
        /// Writes a RoleFormInfo in this order: showInfo, heros, form, speed. ReadRoleFormInfo
        /// consumes the fields in exactly this order, so any reordering or insertion must be made
        /// in both methods.
        /// </summary>
        private static void WriteRoleFormInfo(SanGuo.Protocol.RoleFormInfo instanceA, global::OneBuf.ProtoWriter destinationB) {
            // Only the exact RoleFormInfo type is accepted. Any subclass throws here, before
            // anything is written, so a rejected object leaves no partial output.
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.RoleFormInfo)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleFormInfo), ((object)instanceA).GetType());
            // The nested show info is written inline with no length or presence marker of its own.
            SanGuo.Protocol.RoleShowInfo sourceVar4 = instanceA.showInfo ?? new SanGuo.Protocol.RoleShowInfo();
            // When showInfo is null, an empty RoleShowInfo is written in its place, so the reader
            // always finds a show info before the heros count.
            if (!((sourceVar4 == null)))
            {
                WriteRoleShowInfo(sourceVar4, destinationB);
            }
            // Each list is written as a 16-bit element count followed by the elements in list
            // order.
            global::System.Collections.Generic.List<SanGuo.Protocol.CampHeroShowInfo> sourceVar8 = instanceA.heros;
            if ((sourceVar8 != null))
            {
                global::System.Collections.Generic.List<SanGuo.Protocol.CampHeroShowInfo> list6 = sourceVar8;
                // The count is cast to ushort, so the prefix can hold values from 0 to 65535.
                int tmp9 = list6.Count;
                // For example, a list of three heroes writes the count 3 and then three
                // CampHeroShowInfo records.
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)tmp9, destinationB);
                // Elements are written in enumeration order. The reader appends them in the same
                // order, so list order survives a round trip.
                foreach (SanGuo.Protocol.CampHeroShowInfo item in list6)
                {
                    WriteCampHeroShowInfo(item, destinationB);
                }
            }
            // form holds plain 32-bit values, each written directly after the 16-bit count.
            global::System.Collections.Generic.List<uint> sourceVar16 = instanceA.form;
            // When form is null, neither a count nor any elements are written.
            if ((sourceVar16 != null))
            {
                global::System.Collections.Generic.List<uint> list15 = sourceVar16;
                int tmp18 = list15.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)tmp18, destinationB);
                foreach (uint item in list15)
                {
                    global::OneBuf.ProtoWriter.WriteUInt32(item, destinationB);
                }
            }
            // speed is always written and closes the record.
            global::OneBuf.ProtoWriter.WriteUInt32(instanceA.speed, destinationB);
        }
        /// <summary>
        /// Reads a RoleFormInfo in the order the writer emits it: showInfo, heros, form, speed.
        /// </summary>
        private static SanGuo.Protocol.RoleFormInfo ReadRoleFormInfo(SanGuo.Protocol.RoleFormInfo instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                // A fresh instance is created and noted with the reader when the caller passes
                // none.
                var tmp = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfo(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // The existing showInfo, if any, is passed down, so the nested reader fills that
            // object instead of allocating a new one.
            SanGuo.Protocol.RoleShowInfo sourceVar7 = instanceA.showInfo;
            // A nested RoleShowInfo is always read at this point, whatever the stream holds.
            SanGuo.Protocol.RoleShowInfo tmp8 = ReadRoleShowInfo(sourceVar7, sourceB);
            // The field is assigned only when the nested read returns an object, so a null result
            // keeps the previous value.
            if (!(object.ReferenceEquals(tmp8, null)))
            {
                instanceA.showInfo = (tmp8);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // When the instance already has a heros list, decoded elements are appended after its
            // current contents and the list is not cleared first.
            global::System.Collections.Generic.List<SanGuo.Protocol.CampHeroShowInfo> tmp19 = instanceA.heros;
            if (tmp19 == null)
            {
                tmp19 = new global::System.Collections.Generic.List<SanGuo.Protocol.CampHeroShowInfo>();
                instanceA.heros = tmp19;
            }
            // The 16-bit count read here decides how many elements follow. A count of 0 reads
            // nothing further for this list.
            var hoistedTag = sourceB.ReadUInt16();
            // The loop runs exactly count times. For example, a count of 2 reads two
            // CampHeroShowInfo records and then moves on to the form list.
            while(hoistedTag != 0)
            {
                // Each element is read with a null target, so every entry is a new object.
                tmp19.Add(ReadCampHeroShowInfo(null, sourceB));
                hoistedTag--;
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // form is filled the same way as heros: any existing entries stay and new values are
            // appended.
            global::System.Collections.Generic.List<uint> tmp24 = instanceA.form;
            if (tmp24 == null)
            {
                tmp24 = new global::System.Collections.Generic.List<uint>();
                instanceA.form = tmp24;
            }
            // The count is unsigned 16-bit, so a single list read never loops more than 65535
            // times.
            var hoistedTag27 = sourceB.ReadUInt16();
            while(hoistedTag27 != 0)
            {
                // Each element is one 32-bit value, read in the order it was written.
                tmp24.Add(sourceB.ReadUInt32());
                hoistedTag27--;
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // speed is read last, matching its position at the end of WriteRoleFormInfo.
            uint tmp29 = sourceB.ReadUInt32();
            instanceA.speed = (tmp29);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes a RoleFormInfoWithPowerStar in this order: dwFormId, heros, form, dwFormPower,
        /// dwFormSpeed. ReadRoleFormInfoWithPowerStar relies on exactly this order.
        /// </summary>
        private static void WriteRoleFormInfoWithPowerStar(SanGuo.Protocol.RoleFormInfoWithPowerStar instanceA, global::OneBuf.ProtoWriter destinationB) {
            // Subclasses are rejected before any bytes are written.
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.RoleFormInfoWithPowerStar)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleFormInfoWithPowerStar), ((object)instanceA).GetType());
            // The form id leads the record so that it precedes both lists.
            uint sourceVar4 = instanceA.dwFormId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar4, destinationB);
            // heros here are HeroShowInfo records, not the CampHeroShowInfo records used by
            // RoleFormInfo. The two record types are not interchangeable on the wire.
            global::System.Collections.Generic.List<SanGuo.Protocol.HeroShowInfo> sourceVar10 = instanceA.heros;
            if ((sourceVar10 != null))
            {
                global::System.Collections.Generic.List<SanGuo.Protocol.HeroShowInfo> list9 = sourceVar10;
                int tmp12 = list9.Count;
                // The 16-bit count prefix comes before the hero records.
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)tmp12, destinationB);
                foreach (SanGuo.Protocol.HeroShowInfo item in list9)
                {
                    WriteHeroShowInfo(item, destinationB);
                }
            }
            // The form list uses the same layout as in RoleFormInfo: a 16-bit count and then
            // 32-bit values.
            global::System.Collections.Generic.List<uint> sourceVar19 = instanceA.form;
            if ((sourceVar19 != null))
            {
                global::System.Collections.Generic.List<uint> list18 = sourceVar19;
                int tmp21 = list18.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)tmp21, destinationB);
                foreach (uint item in list18)
                {
                    global::OneBuf.ProtoWriter.WriteUInt32(item, destinationB);
                }
            }
            // Power and speed trail both lists, so a reader has to get past both counts before it
            // reaches them.
            uint sourceVar25 = instanceA.dwFormPower;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar25, destinationB);
            uint sourceVar26 = instanceA.dwFormSpeed;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar26, destinationB);
        }
        /// <summary>
        /// Reads a RoleFormInfoWithPowerStar in writer order. Each list count is consumed right
        /// before its elements.
        /// </summary>
        private static SanGuo.Protocol.RoleFormInfoWithPowerStar ReadRoleFormInfoWithPowerStar(SanGuo.Protocol.RoleFormInfoWithPowerStar instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfoWithPowerStar(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // dwFormId is the first value in the record.
            uint tmp5 = sourceB.ReadUInt32();
            instanceA.dwFormId = (tmp5);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // Decoded heroes are appended to any list the instance already holds.
            global::System.Collections.Generic.List<SanGuo.Protocol.HeroShowInfo> tmp9 = instanceA.heros;
            if (tmp9 == null)
            {
                tmp9 = new global::System.Collections.Generic.List<SanGuo.Protocol.HeroShowInfo>();
                instanceA.heros = tmp9;
            }
            // A count of 0 leaves the hero list untouched and goes straight on to the form count.
            var hoistedTag12 = sourceB.ReadUInt16();
            while(hoistedTag12 != 0)
            {
                // HeroShowInfo elements are always read into new objects.
                tmp9.Add(ReadHeroShowInfo(null, sourceB));
                hoistedTag12--;
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // form entries are appended in stream order after any existing entries.
            global::System.Collections.Generic.List<uint> tmp14 = instanceA.form;
            if (tmp14 == null)
            {
                tmp14 = new global::System.Collections.Generic.List<uint>();
                instanceA.form = tmp14;
            }
            var hoistedTag17 = sourceB.ReadUInt16();
            while(hoistedTag17 != 0)
            {
                tmp14.Add(sourceB.ReadUInt32());
                hoistedTag17--;
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // Power is read before speed. Reversing these two reads would swap the values without
            // raising any error.
            uint tmp20 = sourceB.ReadUInt32();
            instanceA.dwFormPower = (tmp20);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp24 = sourceB.ReadUInt32();
            instanceA.dwFormSpeed = (tmp24);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes a RoleFormReqForms as the user id, then a 16-bit count and that many 32-bit form
        /// ids.
        /// </summary>
        private static void WriteRoleFormReqForms(SanGuo.Protocol.RoleFormReqForms instanceA, global::OneBuf.ProtoWriter destinationB) {
            // Only the exact type is accepted, and any other type throws before output begins.
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.RoleFormReqForms)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleFormReqForms), ((object)instanceA).GetType());
            uint sourceVar4 = instanceA.dwUserId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar4, destinationB);
            // When vecForms is null, the record ends right after dwUserId.
            global::System.Collections.Generic.List<uint> sourceVar10 = instanceA.vecForms;
            if ((sourceVar10 != null))
            {
                global::System.Collections.Generic.List<uint> list9 = sourceVar10;
                // For example, three form ids produce the count 3 followed by the three ids in
                // list order.
                int tmp12 = list9.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)tmp12, destinationB);
                foreach (uint item in list9)
                {
                    global::OneBuf.ProtoWriter.WriteUInt32(item, destinationB);
                }
            }
        }
        /// <summary>
        /// Reads a RoleFormReqForms as dwUserId, then a counted list of 32-bit form ids.
        /// </summary>
        private static SanGuo.Protocol.RoleFormReqForms ReadRoleFormReqForms(SanGuo.Protocol.RoleFormReqForms instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormReqForms();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormReqForms(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp5 = sourceB.ReadUInt32();
            instanceA.dwUserId = (tmp5);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormReqForms();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // Form ids are appended to any vecForms list already present on the instance.
            global::System.Collections.Generic.List<uint> tmp9 = instanceA.vecForms;
            if (tmp9 == null)
            {
                tmp9 = new global::System.Collections.Generic.List<uint>();
                instanceA.vecForms = tmp9;
            }
            // The 16-bit count limits this list to at most 65535 ids per read.
            var hoistedTag12 = sourceB.ReadUInt16();
            while(hoistedTag12 != 0)
            {
                tmp9.Add(sourceB.ReadUInt32());
                hoistedTag12--;
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleFormReqForms();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes a RoleShowInfo as a fixed sequence: roleId, roleName, level, vipLevel, campId,
        /// campTitle, arenaZoneId, arenaZoneRank, avatarId, mainFormPower, leagueId, leagueName,
        /// leagueTitle, leagueFlag. ReadRoleShowInfo mirrors this sequence one field at a time.
        /// </summary>
        private static void WriteRoleShowInfo(SanGuo.Protocol.RoleShowInfo instanceA, global::OneBuf.ProtoWriter destinationB) {
            // Subclasses of RoleShowInfo throw here rather than being written as the base type.
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.RoleShowInfo)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleShowInfo), ((object)instanceA).GetType());
            uint sourceVar4 = instanceA.roleId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar4, destinationB);
            // When roleName is null, an empty string is written in its place.
            string sourceVar9 = instanceA.roleName ?? string.Empty;
            if ((sourceVar9 != null))
            {
                global::OneBuf.ProtoWriter.WriteString(sourceVar9, destinationB);
            }
            // level, vipLevel, campId and campTitle are each written as 16-bit values, so their
            // range is 0 to 65535.
            ushort sourceVar10 = instanceA.level;
            global::OneBuf.ProtoWriter.WriteUInt16(sourceVar10, destinationB);
            ushort sourceVar11 = instanceA.vipLevel;
            global::OneBuf.ProtoWriter.WriteUInt16(sourceVar11, destinationB);
            ushort sourceVar15 = instanceA.campId;
            global::OneBuf.ProtoWriter.WriteUInt16(sourceVar15, destinationB);
            ushort sourceVar17 = instanceA.campTitle;
            global::OneBuf.ProtoWriter.WriteUInt16(sourceVar17, destinationB);
            // The arena, avatar, power and league ids are 32-bit values.
            uint sourceVar22 = instanceA.arenaZoneId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar22, destinationB);
            uint sourceVar23 = instanceA.arenaZoneRank;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar23, destinationB);
            uint sourceVar24 = instanceA.avatarId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar24, destinationB);
            uint instanceVar26 = instanceA.mainFormPower;
            global::OneBuf.ProtoWriter.WriteUInt32(instanceVar26, destinationB);
            uint sourceVar30 = instanceA.leagueId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar30, destinationB);
            // leagueName follows the same rule as roleName: a null name is written as an empty
            // string.
            string sourceVar35 = instanceA.leagueName ?? string.Empty;
            if ((sourceVar35 != null))
            {
                global::OneBuf.ProtoWriter.WriteString(sourceVar35, destinationB);
            }
            // leagueTitle and leagueFlag are single bytes, so each holds 0 to 255, and they close
            // the record.
            byte sourceVar36 = instanceA.leagueTitle;
            global::OneBuf.ProtoWriter.WriteByte(sourceVar36, destinationB);
            byte sourceVar38 = instanceA.leagueFlag;
            global::OneBuf.ProtoWriter.WriteByte(sourceVar38, destinationB);
        }
        /// <summary>
        /// Reads a RoleShowInfo in the same field order the writer uses. A caller may pass an
        /// existing instance to fill it in place.
        /// </summary>
        private static SanGuo.Protocol.RoleShowInfo ReadRoleShowInfo(SanGuo.Protocol.RoleShowInfo instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp5 = sourceB.ReadUInt32();
            instanceA.roleId = (tmp5);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // A string is always read at this position.
            string tmp10 = sourceB.ReadString();
            // The name is assigned only when the read returns a string, so a null result keeps any
            // name already on the instance.
            if (!(object.ReferenceEquals(tmp10, null)))
            {
                instanceA.roleName = (tmp10);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // The four 16-bit fields are read back to back in writer order: level, vipLevel,
            // campId, campTitle.
            ushort tmp13 = sourceB.ReadUInt16();
            instanceA.level = (tmp13);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            ushort tmp15 = sourceB.ReadUInt16();
            instanceA.vipLevel = (tmp15);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            ushort tmp18 = sourceB.ReadUInt16();
            instanceA.campId = (tmp18);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            ushort tmp21 = sourceB.ReadUInt16();
            instanceA.campTitle = (tmp21);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // The 32-bit block runs from arenaZoneId through leagueId, in the same order as the
            // writer.
            uint tmp24 = sourceB.ReadUInt32();
            instanceA.arenaZoneId = (tmp24);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp27 = sourceB.ReadUInt32();
            instanceA.arenaZoneRank = (tmp27);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp30 = sourceB.ReadUInt32();
            instanceA.avatarId = (tmp30);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp33 = sourceB.ReadUInt32();
            instanceA.mainFormPower = (tmp33);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp35 = sourceB.ReadUInt32();
            instanceA.leagueId = (tmp35);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // leagueName is read between leagueId and leagueTitle. A null result leaves the
            // existing league name in place.
            string tmp40 = sourceB.ReadString();
            if (!(object.ReferenceEquals(tmp40, null)))
            {
                instanceA.leagueName = (tmp40);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // The two trailing single bytes are read last: title, then flag.
            byte tmp43 = sourceB.ReadByte();
            instanceA.leagueTitle = (tmp43);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            byte tmp45 = sourceB.ReadByte();
            instanceA.leagueFlag = (tmp45);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes a RoleTitle as a 32-bit role id followed by a 16-bit title id.
        /// </summary>
        private static void WriteRoleTitle(SanGuo.Protocol.RoleTitle instanceA, global::OneBuf.ProtoWriter destinationB) {
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.RoleTitle)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleTitle), ((object)instanceA).GetType());
            uint sourceVar4 = instanceA.roleId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar4, destinationB);
            ushort sourceVar9 = instanceA.titleId;
            global::OneBuf.ProtoWriter.WriteUInt16(sourceVar9, destinationB);
        }
        /// <summary>
        /// Reads roleId and then titleId. The widths must stay 32 and 16 bits to match the writer.
        /// </summary>
        private static SanGuo.Protocol.RoleTitle ReadRoleTitle(SanGuo.Protocol.RoleTitle instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleTitle();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleTitle(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp5 = sourceB.ReadUInt32();
            instanceA.roleId = (tmp5);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleTitle();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            ushort tmp8 = sourceB.ReadUInt16();
            instanceA.titleId = (tmp8);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoleTitle();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes a RoomItem as two 32-bit values, roomId and then timestamp.
        /// </summary>
        private static void WriteRoomItem(SanGuo.Protocol.RoomItem instanceA, global::OneBuf.ProtoWriter destinationB) {
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.RoomItem)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoomItem), ((object)instanceA).GetType());
            uint sourceVar4 = instanceA.roomId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar4, destinationB);
            uint instanceVar8 = instanceA.timestamp;
            global::OneBuf.ProtoWriter.WriteUInt32(instanceVar8, destinationB);
        }
        /// <summary>
        /// Reads roomId and then timestamp, mirroring WriteRoomItem.
        /// </summary>
        private static SanGuo.Protocol.RoomItem ReadRoomItem(SanGuo.Protocol.RoomItem instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomItem();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomItem(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp5 = sourceB.ReadUInt32();
            instanceA.roomId = (tmp5);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomItem();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp8 = sourceB.ReadUInt32();
            instanceA.timestamp = (tmp8);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomItem();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes a RoomSummary in this order: roomId, bossid, limitlv, leader, timeStamp,
        /// Leadername, members, advanceID. ReadRoomSummary follows the same order.
        /// </summary>
        private static void WriteRoomSummary(SanGuo.Protocol.RoomSummary instanceA, global::OneBuf.ProtoWriter destinationB) {
            // Only the exact RoomSummary type is written, and subclasses throw.
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.RoomSummary)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoomSummary), ((object)instanceA).GetType());
            uint sourceVar4 = instanceA.roomId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar4, destinationB);
            uint sourceVar8 = instanceA.bossid;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar8, destinationB);
            uint instanceVar11 = instanceA.limitlv;
            global::OneBuf.ProtoWriter.WriteUInt32(instanceVar11, destinationB);
            uint instanceVar15 = instanceA.leader;
            global::OneBuf.ProtoWriter.WriteUInt32(instanceVar15, destinationB);
            uint instanceVar19 = instanceA.timeStamp;
            global::OneBuf.ProtoWriter.WriteUInt32(instanceVar19, destinationB);
            // When Leadername is null, it is omitted entirely, and the members count comes right
            // after timeStamp.
            string instanceVar23 = instanceA.Leadername;
            if ((instanceVar23 != null))
            {
                global::OneBuf.ProtoWriter.WriteString(instanceVar23, destinationB);
            }
            // members is written as a 16-bit count followed by MemberSummary records.
            global::System.Collections.Generic.List<SanGuo.Protocol.MemberSummary> sourceVar30 = instanceA.members;
            if ((sourceVar30 != null))
            {
                global::System.Collections.Generic.List<SanGuo.Protocol.MemberSummary> list29 = sourceVar30;
                int tmp32 = list29.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)tmp32, destinationB);
                foreach (SanGuo.Protocol.MemberSummary item in list29)
                {
                    WriteMemberSummary(item, destinationB);
                }
            }
            // advanceID comes after the member list, so its position in the stream depends on how
            // many members precede it.
            uint instanceVar39 = instanceA.advanceID;
            global::OneBuf.ProtoWriter.WriteUInt32(instanceVar39, destinationB);
        }
        /// <summary>
        /// Reads a RoomSummary in the order WriteRoomSummary emits the fields.
        /// </summary>
        private static SanGuo.Protocol.RoomSummary ReadRoomSummary(SanGuo.Protocol.RoomSummary instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp5 = sourceB.ReadUInt32();
            instanceA.roomId = (tmp5);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp8 = sourceB.ReadUInt32();
            instanceA.bossid = (tmp8);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp11 = sourceB.ReadUInt32();
            instanceA.limitlv = (tmp11);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp14 = sourceB.ReadUInt32();
            instanceA.leader = (tmp14);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp17 = sourceB.ReadUInt32();
            instanceA.timeStamp = (tmp17);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // A leader name is always read here. It is stored only when the read returns a string.
            string tmp19 = sourceB.ReadString();
            if (!(object.ReferenceEquals(tmp19, null)))
            {
                instanceA.Leadername = (tmp19);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // Member records are appended to any list the instance already has.
            global::System.Collections.Generic.List<SanGuo.Protocol.MemberSummary> tmp24 = instanceA.members;
            if (tmp24 == null)
            {
                tmp24 = new global::System.Collections.Generic.List<SanGuo.Protocol.MemberSummary>();
                instanceA.members = tmp24;
            }
            // A member count of 0 goes straight on to advanceID.
            var hoistedTag27 = sourceB.ReadUInt16();
            while(hoistedTag27 != 0)
            {
                // Each member is read into a new MemberSummary object.
                tmp24.Add(ReadMemberSummary(null, sourceB));
                hoistedTag27--;
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // advanceID is read last, matching the writer.
            uint tmp29 = sourceB.ReadUInt32();
            instanceA.advanceID = (tmp29);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes an SFashionHas in this order: dwFashionId (32-bit), byForeverFlag (one byte),
        /// dwTimeRemain (32-bit).
        /// </summary>
        private static void WriteSFashionHas(SanGuo.Protocol.SFashionHas instanceA, global::OneBuf.ProtoWriter destinationB) {
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.SFashionHas)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.SFashionHas), ((object)instanceA).GetType());
            uint sourceVar4 = instanceA.dwFashionId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar4, destinationB);
            byte instanceVar17 = instanceA.byForeverFlag;
            global::OneBuf.ProtoWriter.WriteByte(instanceVar17, destinationB);
            uint instanceVar18 = instanceA.dwTimeRemain;
            global::OneBuf.ProtoWriter.WriteUInt32(instanceVar18, destinationB);
        }
        /// <summary>
        /// Reads the fashion id, the forever flag and the remaining time in writer order.
        /// </summary>
        private static SanGuo.Protocol.SFashionHas ReadSFashionHas(SanGuo.Protocol.SFashionHas instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.SFashionHas();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.SFashionHas(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp5 = sourceB.ReadUInt32();
            instanceA.dwFashionId = (tmp5);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.SFashionHas();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // The flag is a single byte between two 32-bit values, so reading it with any other
            // width would shift dwTimeRemain.
            byte tmp8 = sourceB.ReadByte();
            instanceA.byForeverFlag = (tmp8);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.SFashionHas();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp10 = sourceB.ReadUInt32();
            instanceA.dwTimeRemain = (tmp10);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.SFashionHas();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes an sHeroFashionInfo in this order: dwPrimaryKey, dwFashionHeroId, byForeverFlag,
        /// dwTimeRemain, vecCost, vecItemCost.
        /// </summary>
        private static void WritesHeroFashionInfo(SanGuo.Protocol.sHeroFashionInfo instanceA, global::OneBuf.ProtoWriter destinationB) {
            // Any subtype throws before output begins.
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.sHeroFashionInfo)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.sHeroFashionInfo), ((object)instanceA).GetType());
            uint sourceVar4 = instanceA.dwPrimaryKey;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar4, destinationB);
            uint sourceVar6 = instanceA.dwFashionHeroId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar6, destinationB);
            byte instanceVar26 = instanceA.byForeverFlag;
            global::OneBuf.ProtoWriter.WriteByte(instanceVar26, destinationB);
            uint instanceVar47 = instanceA.dwTimeRemain;
            global::OneBuf.ProtoWriter.WriteUInt32(instanceVar47, destinationB);
            // vecCost and vecItemCost both carry IDCCampRes records, each list behind its own
            // 16-bit count. vecCost always comes first.
            global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> sourceVar54 = instanceA.vecCost;
            if ((sourceVar54 != null))
            {
                global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> list53 = sourceVar54;
                int tmp56 = list53.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)tmp56, destinationB);
                foreach (SanGuo.Protocol.IDCCampRes item in list53)
                {
                    WriteIDCCampRes(item, destinationB);
                }
            }
            // When vecItemCost is null, the record ends after vecCost.
            global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> sourceVar65 = instanceA.vecItemCost;
            if ((sourceVar65 != null))
            {
                global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> list64 = sourceVar65;
                int tmp67 = list64.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)tmp67, destinationB);
                foreach (SanGuo.Protocol.IDCCampRes item in list64)
                {
                    WriteIDCCampRes(item, destinationB);
                }
            }
        }
        /// <summary>
        /// Reads an sHeroFashionInfo in writer order, with the two cost lists last.
        /// </summary>
        private static SanGuo.Protocol.sHeroFashionInfo ReadsHeroFashionInfo(SanGuo.Protocol.sHeroFashionInfo instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.sHeroFashionInfo(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp5 = sourceB.ReadUInt32();
            instanceA.dwPrimaryKey = (tmp5);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp8 = sourceB.ReadUInt32();
            instanceA.dwFashionHeroId = (tmp8);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // The forever flag is one byte and sits between the hero id and the remaining time.
            byte tmp20 = sourceB.ReadByte();
            instanceA.byForeverFlag = (tmp20);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp22 = sourceB.ReadUInt32();
            instanceA.dwTimeRemain = (tmp22);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // Cost entries are appended to any list already on the instance.
            global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> tmp35 = instanceA.vecCost;
            if (tmp35 == null)
            {
                tmp35 = new global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes>();
                instanceA.vecCost = tmp35;
            }
            // The first count belongs to vecCost. The second, read below, belongs to vecItemCost.
            var hoistedTag38 = sourceB.ReadUInt16();
            while(hoistedTag38 != 0)
            {
                tmp35.Add(ReadIDCCampRes(null, sourceB));
                hoistedTag38--;
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> tmp40 = instanceA.vecItemCost;
            if (tmp40 == null)
            {
                tmp40 = new global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes>();
                instanceA.vecItemCost = tmp40;
            }
            // vecItemCost is read only after every vecCost element has been consumed.
            var hoistedTag43 = sourceB.ReadUInt16();
            while(hoistedTag43 != 0)
            {
                tmp40.Add(ReadIDCCampRes(null, sourceB));
                hoistedTag43--;
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes a ShowInfoWithFormsList in this order: dwUserId, the inline show info, then a
        /// counted list of RoleFormInfoWithPowerStar records.
        /// </summary>
        private static void WriteShowInfoWithFormsList(SanGuo.Protocol.ShowInfoWithFormsList instanceA, global::OneBuf.ProtoWriter destinationB) {
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.ShowInfoWithFormsList)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.ShowInfoWithFormsList), ((object)instanceA).GetType());
            uint sourceVar4 = instanceA.dwUserId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar4, destinationB);
            SanGuo.Protocol.RoleShowInfo sourceVar9 = instanceA.showInfo;
            // When showInfo is null, nothing is written for it, and the form list count follows
            // the user id.
            if (!(object.ReferenceEquals(sourceVar9, null)))
            {
                WriteRoleShowInfo(sourceVar9, destinationB);
            }
            // Each form detail is written as a full RoleFormInfoWithPowerStar record, including
            // that record's own inner lists.
            global::System.Collections.Generic.List<SanGuo.Protocol.RoleFormInfoWithPowerStar> sourceVar15 = instanceA.vecFormDetial;
            if ((sourceVar15 != null))
            {
                global::System.Collections.Generic.List<SanGuo.Protocol.RoleFormInfoWithPowerStar> list14 = sourceVar15;
                int tmp17 = list14.Count;
                // The outer count covers whole form records, not heroes or form ids. For example,
                // a count of 2 means two complete records, each carrying its own counted lists.
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)tmp17, destinationB);
                foreach (SanGuo.Protocol.RoleFormInfoWithPowerStar item in list14)
                {
                    WriteRoleFormInfoWithPowerStar(item, destinationB);
                }
            }
        }
        /// <summary>
        /// Reads a ShowInfoWithFormsList in writer order: user id, show info, then the counted form
        /// records.
        /// </summary>
        private static SanGuo.Protocol.ShowInfoWithFormsList ReadShowInfoWithFormsList(SanGuo.Protocol.ShowInfoWithFormsList instanceA, global::OneBuf.ProtoReader sourceB) {
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.ShowInfoWithFormsList();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.ShowInfoWithFormsList(); global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            uint tmp5 = sourceB.ReadUInt32();
            instanceA.dwUserId = (tmp5);
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.ShowInfoWithFormsList();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // Any existing showInfo is reused as the target of the nested read.
            SanGuo.Protocol.RoleShowInfo sourceVar13 = instanceA.showInfo;
            SanGuo.Protocol.RoleShowInfo tmp14 = ReadRoleShowInfo(sourceVar13, sourceB);
            if (!(object.ReferenceEquals(tmp14, null)))
            {
                instanceA.showInfo = (tmp14);
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.ShowInfoWithFormsList();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            // Form records are appended to any vecFormDetial list already present.
            global::System.Collections.Generic.List<SanGuo.Protocol.RoleFormInfoWithPowerStar> tmp22 = instanceA.vecFormDetial;
            if (tmp22 == null)
            {
                tmp22 = new global::System.Collections.Generic.List<SanGuo.Protocol.RoleFormInfoWithPowerStar>();
                instanceA.vecFormDetial = tmp22;
            }
            var hoistedTag25 = sourceB.ReadUInt16();
            while(hoistedTag25 != 0)
            {
                // Each form record is read into a new object, and its inner lists are filled
                // during that read.
                tmp22.Add(ReadRoleFormInfoWithPowerStar(null, sourceB));
                hoistedTag25--;
            }
            if (instanceA == null)
            {
                var tmp = new SanGuo.Protocol.ShowInfoWithFormsList();
                global::OneBuf.ProtoReader.NoteObject(tmp, sourceB);
                instanceA = (tmp);
            }
            return instanceA;
        }
        /// <summary>
        /// Writes an STCityInfo in this order: byCityId, byCityStep, dwUserNum, dwDefendLegueId,
        /// byHasDefendAward, byInnerCity, wLeagueName, dwGateMaxHp, dwGateCurrenHp. A reader must
        /// consume the fields in the same order and with the same widths.
        /// </summary>
        private static void WriteSTCityInfo(SanGuo.Protocol.STCityInfo instanceA, global::OneBuf.ProtoWriter destinationB) {
            // Only the exact STCityInfo type is accepted.
            if (((object)instanceA).GetType() != typeof(SanGuo.Protocol.STCityInfo)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.STCityInfo), ((object)instanceA).GetType());
            // The city id and step are single bytes, so each holds 0 to 255.
            byte sourceVar4 = instanceA.byCityId;
            global::OneBuf.ProtoWriter.WriteByte(sourceVar4, destinationB);
            byte instanceVar8 = instanceA.byCityStep;
            global::OneBuf.ProtoWriter.WriteByte(instanceVar8, destinationB);
            uint sourceVar16 = instanceA.dwUserNum;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar16, destinationB);
            uint sourceVar17 = instanceA.dwDefendLegueId;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar17, destinationB);
            // byHasDefendAward and byInnerCity are single bytes written between the 32-bit league
            // id and the league name.
            byte instanceVar27 = instanceA.byHasDefendAward;
            global::OneBuf.ProtoWriter.WriteByte(instanceVar27, destinationB);
            byte sourceVar30 = instanceA.byInnerCity;
            global::OneBuf.ProtoWriter.WriteByte(sourceVar30, destinationB);
            // When wLeagueName is null, it is skipped, and the gate values follow byInnerCity
            // directly.
            string instanceVar34 = instanceA.wLeagueName;
            if ((instanceVar34 != null))
            {
                global::OneBuf.ProtoWriter.WriteString(instanceVar34, destinationB);
            }
            // Both gate hit-point values are 32-bit, maximum first and then current.
            uint sourceVar36 = instanceA.dwGateMaxHp;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar36, destinationB);
            uint sourceVar37 = instanceA.dwGateCurrenHp;
            global::OneBuf.ProtoWriter.WriteUInt32(sourceVar37, destinationB);
        }
    }
}
