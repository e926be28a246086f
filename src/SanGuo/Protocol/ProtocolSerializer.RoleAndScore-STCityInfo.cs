/*
 * Converts a set of protocol message types to and from a binary stream as fixed sequences of
 * fields, with one Write and one Read method per type. There are no field tags, so each reader
 * must consume fields in exactly the order, and at exactly the width, that its writer emits them.
 * Lists go out as a 16-bit count followed by that many items. Nested messages are written and read
 * by calling the matching Write or Read method, which advances the same ProtoWriter or
 * ProtoReader. A reader fills the instance it is given, or a new one when it is given null, and
 * returns it.
 */
namespace SanGuo.Protocol
{
    public sealed partial class ProtocolSerializer : global::OneBuf.Meta.TypeModel
    {
        /// <summary>
        /// Reads roleId and then score, both as 32-bit unsigned values, into the given RoleAndScore
        /// and returns it. Because the stream carries no tags, swapping these two reads would
        /// silently exchange the values.
        /// </summary>
        private static SanGuo.Protocol.RoleAndScore ReadRoleAndScore(SanGuo.Protocol.RoleAndScore instance, global::OneBuf.ProtoReader source) {
            // When the caller passes null, a new RoleAndScore is created and handed to
            // ProtoReader.NoteObject before any field is read. A non-null instance is filled in
            // place and then returned, so its existing scalar fields are overwritten.
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleAndScore();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleAndScore(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint roleId = source.ReadUInt32();
            instance.roleId = (roleId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleAndScore();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint score = source.ReadUInt32();
            instance.score = (score);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleAndScore();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes a RoleFormInfo as four parts in this order: the role show info, the heros list,
        /// the form list, and speed. ReadRoleFormInfo consumes them in the same order.
        /// </summary>
        private static void WriteRoleFormInfo(SanGuo.Protocol.RoleFormInfo instance, global::OneBuf.ProtoWriter destination) {
            // Only the exact RoleFormInfo type is accepted, and a subclass instance makes
            // ThrowUnexpectedSubtype throw. Calling GetType on a null instance fails before
            // anything is written.
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.RoleFormInfo)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleFormInfo), ((object)instance).GetType());
            SanGuo.Protocol.RoleShowInfo showInfo = instance.showInfo ?? new SanGuo.Protocol.RoleShowInfo();
            // When showInfo is null, an empty RoleShowInfo is written in its place, so the reader
            // always finds a show info before the heros count.
            if (!((showInfo == null)))
            {
                // The nested show info is written inline, with no length or marker, at the
                // position where the reader calls ReadRoleShowInfo.
                WriteRoleShowInfo(showInfo, destination);
            }
            // A null heros list writes nothing here. An empty list writes a count of 0 and no
            // items.
            global::System.Collections.Generic.List<SanGuo.Protocol.CampHeroShowInfo> heros = instance.heros;
            if ((heros != null))
            {
                int count = heros.Count;
                // The count is narrowed to 16 bits. In an unchecked context, a list of 70000 items
                // writes 4464 (70000 − 65536), while the foreach below still writes all 70000
                // items.
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)count, destination);
                foreach (SanGuo.Protocol.CampHeroShowInfo item in heros)
                {
                    WriteCampHeroShowInfo(item, destination);
                }
            }
            // The form list follows the heros items directly: its 16-bit count, then each entry as
            // a 32-bit unsigned value.
            global::System.Collections.Generic.List<uint> form = instance.form;
            if ((form != null))
            {
                int count = form.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)count, destination);
                foreach (uint item in form)
                {
                    global::OneBuf.ProtoWriter.WriteUInt32(item, destination);
                }
            }
            // speed is the last field of the record, after both lists.
            global::OneBuf.ProtoWriter.WriteUInt32(instance.speed, destination);
        }
        /// <summary>
        /// Reads a RoleFormInfo in the writer's order: show info, heros, form, speed. It fills the
        /// given instance or a new one, and returns it.
        /// </summary>
        private static SanGuo.Protocol.RoleFormInfo ReadRoleFormInfo(SanGuo.Protocol.RoleFormInfo instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfo(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // The existing showInfo, which may be null, is passed down so that ReadRoleShowInfo
            // overwrites its fields in place. When it is null, ReadRoleShowInfo creates a fresh
            // object, which is then stored on the instance.
            SanGuo.Protocol.RoleShowInfo oldShowInfo = instance.showInfo;
            SanGuo.Protocol.RoleShowInfo showInfo = ReadRoleShowInfo(oldShowInfo, source);
            if (!(object.ReferenceEquals(showInfo, null)))
            {
                instance.showInfo = (showInfo);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // An existing heros list is reused rather than replaced, so decoded items are appended
            // to it. An instance that already holds 2 heroes ends with 5 after a count of 3 is
            // read. A new list is created only when the field is null.
            global::System.Collections.Generic.List<SanGuo.Protocol.CampHeroShowInfo> heros = instance.heros;
            if (heros == null)
            {
                heros = new global::System.Collections.Generic.List<SanGuo.Protocol.CampHeroShowInfo>();
                instance.heros = heros;
            }
            // The count is a 16-bit value, and the loop reads exactly that many CampHeroShowInfo
            // records. A count of 0 reads nothing. Each element is read with a null instance, so
            // every element is a new object.
            var herosCount = source.ReadUInt16();
            while(herosCount != 0)
            {
                heros.Add(ReadCampHeroShowInfo(null, source));
                herosCount--;
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // The form list follows the same rule as heros: it is kept and appended to when
            // present, and created when null.
            global::System.Collections.Generic.List<uint> form = instance.form;
            if (form == null)
            {
                form = new global::System.Collections.Generic.List<uint>();
                instance.form = form;
            }
            // For a form count of 3, the next three 32-bit values become form entries, and the
            // fourth value read is speed.
            var formCount = source.ReadUInt16();
            while(formCount != 0)
            {
                form.Add(source.ReadUInt32());
                formCount--;
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // speed is read only after both lists have been fully consumed, which is why the
            // counts must be exact.
            uint speed = source.ReadUInt32();
            instance.speed = (speed);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes a RoleFormInfoWithPowerStar in this order: dwFormId, the heros list of
        /// HeroShowInfo, the form list, dwFormPower, and dwFormSpeed. Unlike RoleFormInfo, it has
        /// no nested show info, and it carries two trailing 32-bit numbers instead of one.
        /// </summary>
        private static void WriteRoleFormInfoWithPowerStar(SanGuo.Protocol.RoleFormInfoWithPowerStar instance, global::OneBuf.ProtoWriter destination) {
            // Only the exact runtime type passes this check, and any subclass throws through
            // ThrowUnexpectedSubtype.
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.RoleFormInfoWithPowerStar)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleFormInfoWithPowerStar), ((object)instance).GetType());
            uint dwFormId = instance.dwFormId;
            global::OneBuf.ProtoWriter.WriteUInt32(dwFormId, destination);
            // A null heros list writes neither a count nor any items. An empty list writes a count
            // of 0.
            global::System.Collections.Generic.List<SanGuo.Protocol.HeroShowInfo> heros = instance.heros;
            if ((heros != null))
            {
                int count = heros.Count;
                // The 16-bit narrowing applies here too: counts above 65535 wrap in an unchecked
                // context.
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)count, destination);
                foreach (SanGuo.Protocol.HeroShowInfo item in heros)
                {
                    WriteHeroShowInfo(item, destination);
                }
            }
            // The form entries are written as a 16-bit count followed by one 32-bit value per
            // entry.
            global::System.Collections.Generic.List<uint> form = instance.form;
            if ((form != null))
            {
                int count = form.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)count, destination);
                foreach (uint item in form)
                {
                    global::OneBuf.ProtoWriter.WriteUInt32(item, destination);
                }
            }
            // Power is written before speed, and the reader assigns the values in that same order.
            uint dwFormPower = instance.dwFormPower;
            global::OneBuf.ProtoWriter.WriteUInt32(dwFormPower, destination);
            uint dwFormSpeed = instance.dwFormSpeed;
            global::OneBuf.ProtoWriter.WriteUInt32(dwFormSpeed, destination);
        }
        /// <summary>
        /// Reads a RoleFormInfoWithPowerStar field by field in the writer's order and returns the
        /// filled instance, creating one when null is passed.
        /// </summary>
        private static SanGuo.Protocol.RoleFormInfoWithPowerStar ReadRoleFormInfoWithPowerStar(SanGuo.Protocol.RoleFormInfoWithPowerStar instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfoWithPowerStar(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint dwFormId = source.ReadUInt32();
            instance.dwFormId = (dwFormId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // An existing heros list receives the decoded items appended after whatever it already
            // holds. A list is created only when the field is null.
            global::System.Collections.Generic.List<SanGuo.Protocol.HeroShowInfo> heros = instance.heros;
            if (heros == null)
            {
                heros = new global::System.Collections.Generic.List<SanGuo.Protocol.HeroShowInfo>();
                instance.heros = heros;
            }
            // The loop reads exactly herosCount HeroShowInfo records, each into a new object. A
            // count of 0 leaves the list unchanged.
            var herosCount = source.ReadUInt16();
            while(herosCount != 0)
            {
                heros.Add(ReadHeroShowInfo(null, source));
                herosCount--;
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // form is reused and appended to, or created when it is null.
            global::System.Collections.Generic.List<uint> form = instance.form;
            if (form == null)
            {
                form = new global::System.Collections.Generic.List<uint>();
                instance.form = form;
            }
            var formCount = source.ReadUInt16();
            while(formCount != 0)
            {
                form.Add(source.ReadUInt32());
                formCount--;
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // The two trailing values are read as power first and speed second. Reversing these
            // reads would swap them without any error.
            uint dwFormPower = source.ReadUInt32();
            instance.dwFormPower = (dwFormPower);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint dwFormSpeed = source.ReadUInt32();
            instance.dwFormSpeed = (dwFormSpeed);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormInfoWithPowerStar();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes a RoleFormReqForms as dwUserId followed by the vecForms list, which is a 16-bit
        /// count and then one 32-bit value per entry.
        /// </summary>
        private static void WriteRoleFormReqForms(SanGuo.Protocol.RoleFormReqForms instance, global::OneBuf.ProtoWriter destination) {
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.RoleFormReqForms)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleFormReqForms), ((object)instance).GetType());
            uint dwUserId = instance.dwUserId;
            global::OneBuf.ProtoWriter.WriteUInt32(dwUserId, destination);
            global::System.Collections.Generic.List<uint> vecForms = instance.vecForms;
            // A null vecForms writes only dwUserId. An empty list adds a count of 0.
            if ((vecForms != null))
            {
                int count = vecForms.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)count, destination);
                foreach (uint item in vecForms)
                {
                    global::OneBuf.ProtoWriter.WriteUInt32(item, destination);
                }
            }
        }
        /// <summary>
        /// Reads dwUserId and then the vecForms list into the given or newly created
        /// RoleFormReqForms, and returns it.
        /// </summary>
        private static SanGuo.Protocol.RoleFormReqForms ReadRoleFormReqForms(SanGuo.Protocol.RoleFormReqForms instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormReqForms();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormReqForms(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint dwUserId = source.ReadUInt32();
            instance.dwUserId = (dwUserId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormReqForms();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // Decoded form ids are appended to any list the instance already holds, and a new list
            // is created when the field is null.
            global::System.Collections.Generic.List<uint> vecForms = instance.vecForms;
            if (vecForms == null)
            {
                vecForms = new global::System.Collections.Generic.List<uint>();
                instance.vecForms = vecForms;
            }
            // For a count of 3, exactly three 32-bit values are read and added. A count of 0 adds
            // nothing.
            var count = source.ReadUInt16();
            while(count != 0)
            {
                vecForms.Add(source.ReadUInt32());
                count--;
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleFormReqForms();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes the 14 fields of a RoleShowInfo in fixed order: roleId, roleName, four 16-bit
        /// values, five 32-bit values, leagueName, and two single bytes. ReadRoleShowInfo reads the
        /// fields back at the same widths.
        /// </summary>
        private static void WriteRoleShowInfo(SanGuo.Protocol.RoleShowInfo instance, global::OneBuf.ProtoWriter destination) {
            // Only an exact RoleShowInfo passes, so a subclass throws through
            // ThrowUnexpectedSubtype.
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.RoleShowInfo)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleShowInfo), ((object)instance).GetType());
            uint roleId = instance.roleId;
            global::OneBuf.ProtoWriter.WriteUInt32(roleId, destination);
            // When roleName is null, an empty string is written in its place.
            string roleName = instance.roleName ?? string.Empty;
            if ((roleName != null))
            {
                global::OneBuf.ProtoWriter.WriteString(roleName, destination);
            }
            // level, vipLevel, campId and campTitle are each written as 16 bits, and the reader
            // must use ReadUInt16 for all four.
            ushort level = instance.level;
            global::OneBuf.ProtoWriter.WriteUInt16(level, destination);
            ushort vipLevel = instance.vipLevel;
            global::OneBuf.ProtoWriter.WriteUInt16(vipLevel, destination);
            ushort campId = instance.campId;
            global::OneBuf.ProtoWriter.WriteUInt16(campId, destination);
            ushort campTitle = instance.campTitle;
            global::OneBuf.ProtoWriter.WriteUInt16(campTitle, destination);
            // arenaZoneId, arenaZoneRank, avatarId, mainFormPower and leagueId follow as five
            // 32-bit unsigned values, in this order.
            uint arenaZoneId = instance.arenaZoneId;
            global::OneBuf.ProtoWriter.WriteUInt32(arenaZoneId, destination);
            uint arenaZoneRank = instance.arenaZoneRank;
            global::OneBuf.ProtoWriter.WriteUInt32(arenaZoneRank, destination);
            uint avatarId = instance.avatarId;
            global::OneBuf.ProtoWriter.WriteUInt32(avatarId, destination);
            uint mainFormPower = instance.mainFormPower;
            global::OneBuf.ProtoWriter.WriteUInt32(mainFormPower, destination);
            uint leagueId = instance.leagueId;
            global::OneBuf.ProtoWriter.WriteUInt32(leagueId, destination);
            // leagueName follows the same rule as roleName: a null name is written as an empty
            // string.
            string leagueName = instance.leagueName ?? string.Empty;
            if ((leagueName != null))
            {
                global::OneBuf.ProtoWriter.WriteString(leagueName, destination);
            }
            // leagueTitle and leagueFlag close the record as one byte each.
            byte leagueTitle = instance.leagueTitle;
            global::OneBuf.ProtoWriter.WriteByte(leagueTitle, destination);
            byte leagueFlag = instance.leagueFlag;
            global::OneBuf.ProtoWriter.WriteByte(leagueFlag, destination);
        }
        /// <summary>
        /// Reads the 14 RoleShowInfo fields in the writer's order and widths into the given
        /// instance, or into a new one when given null. RoleFormInfo and ShowInfoWithFormsList call
        /// it with their current showInfo, so it can overwrite an existing object.
        /// </summary>
        private static SanGuo.Protocol.RoleShowInfo ReadRoleShowInfo(SanGuo.Protocol.RoleShowInfo instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // roleId is the first value read, and the name string comes right after it.
            uint roleId = source.ReadUInt32();
            instance.roleId = (roleId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // When ReadString yields null, the instance keeps its previous roleName. Otherwise the
            // decoded string replaces it.
            string roleName = source.ReadString();
            if (!(object.ReferenceEquals(roleName, null)))
            {
                instance.roleName = (roleName);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // Each of these four fields is read at 16 bits to match WriteUInt16. Reading any of
            // them at a different width would shift every later field, including both strings.
            ushort level = source.ReadUInt16();
            instance.level = (level);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            ushort vipLevel = source.ReadUInt16();
            instance.vipLevel = (vipLevel);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            ushort campId = source.ReadUInt16();
            instance.campId = (campId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            ushort campTitle = source.ReadUInt16();
            instance.campTitle = (campTitle);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // The five 32-bit values are assigned in the same sequence as they are written, from
            // arenaZoneId through leagueId.
            uint arenaZoneId = source.ReadUInt32();
            instance.arenaZoneId = (arenaZoneId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint arenaZoneRank = source.ReadUInt32();
            instance.arenaZoneRank = (arenaZoneRank);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint avatarId = source.ReadUInt32();
            instance.avatarId = (avatarId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint mainFormPower = source.ReadUInt32();
            instance.mainFormPower = (mainFormPower);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint leagueId = source.ReadUInt32();
            instance.leagueId = (leagueId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // As with roleName, a null result from ReadString leaves the existing leagueName
            // unchanged.
            string leagueName = source.ReadString();
            if (!(object.ReferenceEquals(leagueName, null)))
            {
                instance.leagueName = (leagueName);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // The two trailing bytes are read last, leagueTitle before leagueFlag.
            byte leagueTitle = source.ReadByte();
            instance.leagueTitle = (leagueTitle);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            byte leagueFlag = source.ReadByte();
            instance.leagueFlag = (leagueFlag);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleShowInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes a RoleTitle as roleId at 32 bits followed by titleId at 16 bits.
        /// </summary>
        private static void WriteRoleTitle(SanGuo.Protocol.RoleTitle instance, global::OneBuf.ProtoWriter destination) {
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.RoleTitle)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoleTitle), ((object)instance).GetType());
            uint roleId = instance.roleId;
            global::OneBuf.ProtoWriter.WriteUInt32(roleId, destination);
            ushort titleId = instance.titleId;
            global::OneBuf.ProtoWriter.WriteUInt16(titleId, destination);
        }
        /// <summary>
        /// Reads roleId as a 32-bit value and titleId as a 16-bit value, matching WriteRoleTitle,
        /// and returns the instance.
        /// </summary>
        private static SanGuo.Protocol.RoleTitle ReadRoleTitle(SanGuo.Protocol.RoleTitle instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleTitle();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleTitle(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint roleId = source.ReadUInt32();
            instance.roleId = (roleId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleTitle();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // titleId is read at 16 bits because the writer emits it with WriteUInt16.
            ushort titleId = source.ReadUInt16();
            instance.titleId = (titleId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoleTitle();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes a RoomItem as two 32-bit unsigned values, roomId and then timestamp.
        /// </summary>
        private static void WriteRoomItem(SanGuo.Protocol.RoomItem instance, global::OneBuf.ProtoWriter destination) {
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.RoomItem)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoomItem), ((object)instance).GetType());
            uint roomId = instance.roomId;
            global::OneBuf.ProtoWriter.WriteUInt32(roomId, destination);
            uint timestamp = instance.timestamp;
            global::OneBuf.ProtoWriter.WriteUInt32(timestamp, destination);
        }
        /// <summary>
        /// Reads roomId and then timestamp into the given or new RoomItem and returns it.
        /// </summary>
        private static SanGuo.Protocol.RoomItem ReadRoomItem(SanGuo.Protocol.RoomItem instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomItem();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomItem(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint roomId = source.ReadUInt32();
            instance.roomId = (roomId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomItem();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint timestamp = source.ReadUInt32();
            instance.timestamp = (timestamp);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomItem();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes a RoomSummary in this order: five 32-bit values (roomId, bossid, limitlv, leader,
        /// timeStamp), the Leadername string, the members list, and advanceID.
        /// </summary>
        private static void WriteRoomSummary(SanGuo.Protocol.RoomSummary instance, global::OneBuf.ProtoWriter destination) {
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.RoomSummary)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.RoomSummary), ((object)instance).GetType());
            uint roomId = instance.roomId;
            global::OneBuf.ProtoWriter.WriteUInt32(roomId, destination);
            uint bossid = instance.bossid;
            global::OneBuf.ProtoWriter.WriteUInt32(bossid, destination);
            uint limitlv = instance.limitlv;
            global::OneBuf.ProtoWriter.WriteUInt32(limitlv, destination);
            uint leader = instance.leader;
            global::OneBuf.ProtoWriter.WriteUInt32(leader, destination);
            uint timeStamp = instance.timeStamp;
            global::OneBuf.ProtoWriter.WriteUInt32(timeStamp, destination);
            // Unlike the names in RoleShowInfo, a null Leadername is not replaced with an empty
            // string, so no string is written in that case.
            string leadername = instance.Leadername;
            if ((leadername != null))
            {
                global::OneBuf.ProtoWriter.WriteString(leadername, destination);
            }
            // A null members list writes nothing. Otherwise a 16-bit count is written, followed by
            // each MemberSummary through WriteMemberSummary.
            global::System.Collections.Generic.List<SanGuo.Protocol.MemberSummary> members = instance.members;
            if ((members != null))
            {
                int count = members.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)count, destination);
                foreach (SanGuo.Protocol.MemberSummary item in members)
                {
                    WriteMemberSummary(item, destination);
                }
            }
            // advanceID comes after the whole members list, so it can be read only once every
            // member has been consumed.
            uint advanceID = instance.advanceID;
            global::OneBuf.ProtoWriter.WriteUInt32(advanceID, destination);
        }
        /// <summary>
        /// Reads a RoomSummary in the writer's order: five 32-bit values, the leader name, the
        /// members list, and advanceID. It returns the given or newly created instance.
        /// </summary>
        private static SanGuo.Protocol.RoomSummary ReadRoomSummary(SanGuo.Protocol.RoomSummary instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint roomId = source.ReadUInt32();
            instance.roomId = (roomId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint bossid = source.ReadUInt32();
            instance.bossid = (bossid);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint limitlv = source.ReadUInt32();
            instance.limitlv = (limitlv);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint leader = source.ReadUInt32();
            instance.leader = (leader);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint timeStamp = source.ReadUInt32();
            instance.timeStamp = (timeStamp);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // A null string from ReadString leaves the existing Leadername in place. Otherwise it
            // is stored through the Leadername member.
            string leadername = source.ReadString();
            if (!(object.ReferenceEquals(leadername, null)))
            {
                instance.Leadername = (leadername);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // Members are appended to any list the instance already holds, and a new list is
            // created only when the field is null.
            global::System.Collections.Generic.List<SanGuo.Protocol.MemberSummary> members = instance.members;
            if (members == null)
            {
                members = new global::System.Collections.Generic.List<SanGuo.Protocol.MemberSummary>();
                instance.members = members;
            }
            // The loop reads exactly count MemberSummary records, each into a new object. With a
            // count of 2, the third record read after the count is advanceID.
            var count = source.ReadUInt16();
            while(count != 0)
            {
                members.Add(ReadMemberSummary(null, source));
                count--;
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint advanceID = source.ReadUInt32();
            instance.advanceID = (advanceID);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.RoomSummary();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes an SFashionHas as dwFashionId at 32 bits, byForeverFlag as one byte, and
        /// dwTimeRemain at 32 bits.
        /// </summary>
        private static void WriteSFashionHas(SanGuo.Protocol.SFashionHas instance, global::OneBuf.ProtoWriter destination) {
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.SFashionHas)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.SFashionHas), ((object)instance).GetType());
            uint dwFashionId = instance.dwFashionId;
            global::OneBuf.ProtoWriter.WriteUInt32(dwFashionId, destination);
            byte byForeverFlag = instance.byForeverFlag;
            global::OneBuf.ProtoWriter.WriteByte(byForeverFlag, destination);
            uint dwTimeRemain = instance.dwTimeRemain;
            global::OneBuf.ProtoWriter.WriteUInt32(dwTimeRemain, destination);
        }
        /// <summary>
        /// Reads the three SFashionHas fields at the same widths the writer uses (32-bit, byte,
        /// 32-bit) and returns the instance.
        /// </summary>
        private static SanGuo.Protocol.SFashionHas ReadSFashionHas(SanGuo.Protocol.SFashionHas instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.SFashionHas();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.SFashionHas(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint dwFashionId = source.ReadUInt32();
            instance.dwFashionId = (dwFashionId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.SFashionHas();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // The single-byte flag sits between the two 32-bit fields, so it must be read with
            // ReadByte to keep dwTimeRemain aligned.
            byte byForeverFlag = source.ReadByte();
            instance.byForeverFlag = (byForeverFlag);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.SFashionHas();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint dwTimeRemain = source.ReadUInt32();
            instance.dwTimeRemain = (dwTimeRemain);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.SFashionHas();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes an sHeroFashionInfo as four scalars (dwPrimaryKey, dwFashionHeroId, the
        /// byForeverFlag byte, dwTimeRemain), followed by two IDCCampRes lists, vecCost and
        /// vecItemCost. Each list has its own count, and both lists are written through
        /// WriteIDCCampRes.
        /// </summary>
        private static void WritesHeroFashionInfo(SanGuo.Protocol.sHeroFashionInfo instance, global::OneBuf.ProtoWriter destination) {
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.sHeroFashionInfo)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.sHeroFashionInfo), ((object)instance).GetType());
            uint dwPrimaryKey = instance.dwPrimaryKey;
            global::OneBuf.ProtoWriter.WriteUInt32(dwPrimaryKey, destination);
            uint dwFashionHeroId = instance.dwFashionHeroId;
            global::OneBuf.ProtoWriter.WriteUInt32(dwFashionHeroId, destination);
            byte byForeverFlag = instance.byForeverFlag;
            global::OneBuf.ProtoWriter.WriteByte(byForeverFlag, destination);
            uint dwTimeRemain = instance.dwTimeRemain;
            global::OneBuf.ProtoWriter.WriteUInt32(dwTimeRemain, destination);
            // A null vecCost writes nothing. An empty one writes a count of 0.
            global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> vecCost = instance.vecCost;
            if ((vecCost != null))
            {
                int count = vecCost.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)count, destination);
                foreach (SanGuo.Protocol.IDCCampRes item in vecCost)
                {
                    WriteIDCCampRes(item, destination);
                }
            }
            // The second list carries its own count. With vecCost holding 2 items and vecItemCost
            // empty, the output is a count of 2, two IDCCampRes records, and then a count of 0.
            global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> vecItemCost = instance.vecItemCost;
            if ((vecItemCost != null))
            {
                int count = vecItemCost.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)count, destination);
                foreach (SanGuo.Protocol.IDCCampRes item in vecItemCost)
                {
                    WriteIDCCampRes(item, destination);
                }
            }
        }
        /// <summary>
        /// Reads the four scalars and then both IDCCampRes lists in the writer's order, and returns
        /// the given or new sHeroFashionInfo.
        /// </summary>
        private static SanGuo.Protocol.sHeroFashionInfo ReadsHeroFashionInfo(SanGuo.Protocol.sHeroFashionInfo instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.sHeroFashionInfo(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint dwPrimaryKey = source.ReadUInt32();
            instance.dwPrimaryKey = (dwPrimaryKey);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint dwFashionHeroId = source.ReadUInt32();
            instance.dwFashionHeroId = (dwFashionHeroId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            byte byForeverFlag = source.ReadByte();
            instance.byForeverFlag = (byForeverFlag);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint dwTimeRemain = source.ReadUInt32();
            instance.dwTimeRemain = (dwTimeRemain);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // vecCost is appended to when already present, or created when null.
            global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> vecCost = instance.vecCost;
            if (vecCost == null)
            {
                vecCost = new global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes>();
                instance.vecCost = vecCost;
            }
            // Each list is read with its own counter, so the first count covers only the vecCost
            // records and the next 16-bit value read is the vecItemCost count.
            var vecCostCount = source.ReadUInt16();
            while(vecCostCount != 0)
            {
                vecCost.Add(ReadIDCCampRes(null, source));
                vecCostCount--;
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // vecItemCost follows the same reuse-or-create rule as vecCost.
            global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes> vecItemCost = instance.vecItemCost;
            if (vecItemCost == null)
            {
                vecItemCost = new global::System.Collections.Generic.List<SanGuo.Protocol.IDCCampRes>();
                instance.vecItemCost = vecItemCost;
            }
            var vecItemCostCount = source.ReadUInt16();
            while(vecItemCostCount != 0)
            {
                vecItemCost.Add(ReadIDCCampRes(null, source));
                vecItemCostCount--;
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.sHeroFashionInfo();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes a ShowInfoWithFormsList as dwUserId, then the nested RoleShowInfo, then the
        /// vecFormDetial list of RoleFormInfoWithPowerStar records.
        /// </summary>
        private static void WriteShowInfoWithFormsList(SanGuo.Protocol.ShowInfoWithFormsList instance, global::OneBuf.ProtoWriter destination) {
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.ShowInfoWithFormsList)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.ShowInfoWithFormsList), ((object)instance).GetType());
            uint dwUserId = instance.dwUserId;
            global::OneBuf.ProtoWriter.WriteUInt32(dwUserId, destination);
            // Unlike WriteRoleFormInfo, which writes an empty RoleShowInfo in place of null, this
            // method writes nothing for a null showInfo.
            SanGuo.Protocol.RoleShowInfo showInfo = instance.showInfo;
            if (!(object.ReferenceEquals(showInfo, null)))
            {
                WriteRoleShowInfo(showInfo, destination);
            }
            // A null vecFormDetial writes nothing. Otherwise a 16-bit count is written, followed
            // by each form record.
            global::System.Collections.Generic.List<SanGuo.Protocol.RoleFormInfoWithPowerStar> vecFormDetial = instance.vecFormDetial;
            if ((vecFormDetial != null))
            {
                int count = vecFormDetial.Count;
                global::OneBuf.ProtoWriter.WriteUInt16((ushort)count, destination);
                foreach (SanGuo.Protocol.RoleFormInfoWithPowerStar item in vecFormDetial)
                {
                    // Every element goes through the exact-type check in
                    // WriteRoleFormInfoWithPowerStar, so a subclass element throws partway through
                    // the list.
                    WriteRoleFormInfoWithPowerStar(item, destination);
                }
            }
        }
        /// <summary>
        /// Reads dwUserId, the nested show info and the vecFormDetial list in the writer's order,
        /// and returns the given or new ShowInfoWithFormsList.
        /// </summary>
        private static SanGuo.Protocol.ShowInfoWithFormsList ReadShowInfoWithFormsList(SanGuo.Protocol.ShowInfoWithFormsList instance, global::OneBuf.ProtoReader source) {
            if (instance == null)
            {
                var created = new SanGuo.Protocol.ShowInfoWithFormsList();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.ShowInfoWithFormsList(); global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            uint dwUserId = source.ReadUInt32();
            instance.dwUserId = (dwUserId);
            if (instance == null)
            {
                var created = new SanGuo.Protocol.ShowInfoWithFormsList();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // The current showInfo is passed so that ReadRoleShowInfo overwrites it in place, or
            // creates one when it is null.
            SanGuo.Protocol.RoleShowInfo oldShowInfo = instance.showInfo;
            SanGuo.Protocol.RoleShowInfo showInfo = ReadRoleShowInfo(oldShowInfo, source);
            if (!(object.ReferenceEquals(showInfo, null)))
            {
                instance.showInfo = (showInfo);
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.ShowInfoWithFormsList();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            // Form records are appended to an existing list, and a new list is created when the
            // field is null.
            global::System.Collections.Generic.List<SanGuo.Protocol.RoleFormInfoWithPowerStar> vecFormDetial = instance.vecFormDetial;
            if (vecFormDetial == null)
            {
                vecFormDetial = new global::System.Collections.Generic.List<SanGuo.Protocol.RoleFormInfoWithPowerStar>();
                instance.vecFormDetial = vecFormDetial;
            }
            // The loop reads exactly count RoleFormInfoWithPowerStar records, each into a new
            // object. Each record contains its own nested heros and form counts.
            var count = source.ReadUInt16();
            while(count != 0)
            {
                vecFormDetial.Add(ReadRoleFormInfoWithPowerStar(null, source));
                count--;
            }
            if (instance == null)
            {
                var created = new SanGuo.Protocol.ShowInfoWithFormsList();
                global::OneBuf.ProtoReader.NoteObject(created, source);
                instance = (created);
            }
            return instance;
        }
        /// <summary>
        /// Writes an STCityInfo in this order: byCityId and byCityStep as single bytes, dwUserNum
        /// and dwDefendLegueId at 32 bits, byHasDefendAward and byInnerCity as single bytes, the
        /// wLeagueName string, and dwGateMaxHp and dwGateCurrenHp at 32 bits.
        /// </summary>
        private static void WriteSTCityInfo(SanGuo.Protocol.STCityInfo instance, global::OneBuf.ProtoWriter destination) {
            // Only an exact STCityInfo passes, so a subclass throws through
            // ThrowUnexpectedSubtype.
            if (((object)instance).GetType() != typeof(SanGuo.Protocol.STCityInfo)) global::OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Protocol.STCityInfo), ((object)instance).GetType());
            byte byCityId = instance.byCityId;
            global::OneBuf.ProtoWriter.WriteByte(byCityId, destination);
            byte byCityStep = instance.byCityStep;
            global::OneBuf.ProtoWriter.WriteByte(byCityStep, destination);
            uint dwUserNum = instance.dwUserNum;
            global::OneBuf.ProtoWriter.WriteUInt32(dwUserNum, destination);
            uint dwDefendLegueId = instance.dwDefendLegueId;
            global::OneBuf.ProtoWriter.WriteUInt32(dwDefendLegueId, destination);
            byte byHasDefendAward = instance.byHasDefendAward;
            global::OneBuf.ProtoWriter.WriteByte(byHasDefendAward, destination);
            byte byInnerCity = instance.byInnerCity;
            global::OneBuf.ProtoWriter.WriteByte(byInnerCity, destination);
            // A null wLeagueName is not replaced with an empty string, so no string is written in
            // that case.
            string wLeagueName = instance.wLeagueName;
            if ((wLeagueName != null))
            {
                global::OneBuf.ProtoWriter.WriteString(wLeagueName, destination);
            }
            // The maximum gate value is written before the current one, and a reader must take
            // them in that order.
            uint dwGateMaxHp = instance.dwGateMaxHp;
            global::OneBuf.ProtoWriter.WriteUInt32(dwGateMaxHp, destination);
            uint dwGateCurrenHp = instance.dwGateCurrenHp;
            global::OneBuf.ProtoWriter.WriteUInt32(dwGateCurrenHp, destination);
        }
    }
}
