/*
 * Defines one protobuf-net message, RoleBase: a row of four required fields, an int ID and the
 * strings Key, Value and Des. Alongside it sit the EnumKeys numbering of ROLEBASE_ settings and
 * the RoleBaseType aliases over three of those numbers. The properties only read and write their
 * backing fields, with no checks. Serialization goes by the ProtoMember tags 1 to 4, so a writer
 * and a reader must agree on those tag numbers and wire formats, not on property names. Fields
 * with unknown tags met while reading are kept in an extension object through IExtensible, so they
 * are written out again on the next serialize instead of being lost. EnumKeys and RoleBaseType
 * share underlying int values, so a cast between them keeps the number.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// Serializable marks the type for .NET runtime serialization of its fields. ProtoContract with
    /// Name RoleBase sets the message name protobuf-net uses, for example when it produces a
    /// schema. The wire bytes carry only tag numbers, so renaming the class or its properties does
    /// not change serialized data.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RoleBase")]
    public class RoleBase : IExtensible
    {
        /// <summary>
        /// Backing field for tag 1. It starts at 0, and because the member is marked required,
        /// protobuf-net writes it even when it holds that default instead of leaving the field out.
        /// </summary>
        private int _ID;
        /// <summary>
        /// Backing field for tag 2. It is null until it is set or filled by deserialization.
        /// </summary>
        private string _Key;
        /// <summary>
        /// Backing field for tag 3, held as text whatever the setting means. A caller that wants a
        /// number or a list out of it has to parse this string itself.
        /// </summary>
        private string _Value;
        /// <summary>
        /// Backing field for tag 4. Like Key and Value, it is null on a freshly constructed
        /// instance.
        /// </summary>
        private string _Des;
        /// <summary>
        /// Holds the fields whose tags this class does not declare. It stays null until an
        /// extension object is asked for with createIfMissing true, so an instance read from data
        /// with only tags 1 to 4 never allocates one.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Tag 1 is written as a varint in two's complement. An ID from 0 to 127 takes one byte and
        /// 128 to 16383 takes two, but any negative ID is sign-extended to 64 bits and always takes
        /// ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name=@"ID", DataFormat=DataFormat.TwosComplement)]
        public int ID
        {
            get { return this._ID; }
            // No range check: any int, negative or zero included, is stored as given.
            set { this._ID = value; }
        }

        /// <summary>
        /// Tag 2 is written length-delimited as UTF-8: the key byte, a varint byte count, then the
        /// bytes. For example, "AB" becomes 0x12 0x02 0x41 0x42, where 0x12 is field 2 shifted left
        /// three bits plus wire type 2.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name=@"Key", DataFormat=DataFormat.Default)]
        public string Key
        {
            get { return this._Key; }
            // The setter accepts any string, and it does not tell an empty string apart from null.
            set { this._Key = value; }
        }

        /// <summary>
        /// Tag 3 uses the same length-delimited UTF-8 form as Key. Reordering the properties
        /// changes nothing on the wire, but changing the 3 would make existing data land in a
        /// different member.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name=@"Value", DataFormat=DataFormat.Default)]
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        /// <summary>
        /// Tag 4 is the last declared tag. A field with tag 5 or higher in incoming data has no
        /// member here, so it goes into the extension object.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name=@"Des", DataFormat=DataFormat.Default)]
        public string Des
        {
            get { return this._Des; }
            // Stored as given, like the other setters, so the four fields can be filled in any
            // order before serializing.
            set { this._Des = value; }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IExtensible reference, not as a public method on RoleBase. protobuf-net reaches it
        /// through that interface when it reads or writes unknown fields.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can create the extension object and store
            // it in this instance when createIfMissing is true. With false and no object yet,
            // nothing is allocated.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// ProtoContract lets protobuf-net treat this nested enum as a protobuf enum, mapping each
        /// member through its ProtoEnum Value. No member has the number 0, so default(EnumKeys),
        /// the value an unassigned enum field holds, matches none of the keys.
        /// </summary>
        [ProtoContract(Name=@"EnumKeys")]
        public enum EnumKeys
        {
            /// <summary>
            /// Keys 1 to 8 come in INI/MAX pairs, with the initial value on the odd number and the
            /// cap on the next even one: gold 1/2, coin 3/4, gong 5/6, honour 7/8.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_INIGOLD", Value=1)]
            ROLEBASE_INIGOLD = 1,
            [ProtoEnum(Name=@"ROLEBASE_MAXGOLD", Value=2)]
            ROLEBASE_MAXGOLD = 2,
            [ProtoEnum(Name=@"ROLEBASE_INICOIN", Value=3)]
            ROLEBASE_INICOIN = 3,
            [ProtoEnum(Name=@"ROLEBASE_MAXCOIN", Value=4)]
            ROLEBASE_MAXCOIN = 4,
            [ProtoEnum(Name=@"ROLEBASE_INIGONG", Value=5)]
            ROLEBASE_INIGONG = 5,
            [ProtoEnum(Name=@"ROLEBASE_MAXGONG", Value=6)]
            ROLEBASE_MAXGONG = 6,
            [ProtoEnum(Name=@"ROLEBASE_INIHONOUR", Value=7)]
            ROLEBASE_INIHONOUR = 7,
            [ProtoEnum(Name=@"ROLEBASE_MAXHONOUR", Value=8)]
            ROLEBASE_MAXHONOUR = 8,
            /// <summary>
            /// The pairing shifts here. Experience 9 has no MAX partner, so from 10 on the INI key
            /// takes the even number and MAX the odd one: role level 10/11, jade 12/13, spirit
            /// 14/15.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_INIROLEEXPERIENCE", Value=9)]
            ROLEBASE_INIROLEEXPERIENCE = 9,
            [ProtoEnum(Name=@"ROLEBASE_INIROLELEVEL", Value=10)]
            ROLEBASE_INIROLELEVEL = 10,
            [ProtoEnum(Name=@"ROLEBASE_MAXROLELEVEL", Value=11)]
            ROLEBASE_MAXROLELEVEL = 11,
            [ProtoEnum(Name=@"ROLEBASE_INIJADE", Value=12)]
            ROLEBASE_INIJADE = 12,
            [ProtoEnum(Name=@"ROLEBASE_MAXJADE", Value=13)]
            ROLEBASE_MAXJADE = 13,
            [ProtoEnum(Name=@"ROLEBASE_INISPIRIT", Value=14)]
            ROLEBASE_INISPIRIT = 14,
            [ProtoEnum(Name=@"ROLEBASE_MAXSPIRIT", Value=15)]
            ROLEBASE_MAXSPIRIT = 15,
            /// <summary>
            /// The attribute writes 16 in decimal and the member writes 0x10 in hex; both are 16.
            /// The ProtoEnum Value and the member value must be kept equal so the number on the
            /// wire is the same as the C# value.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_RECOVERSPIRITGAP", Value=16)]
            ROLEBASE_RECOVERSPIRITGAP = 0x10,
            /// <summary>
            /// The four spirit-recovery keys 16 to 19 (GAP, VALUE, TIMING, TVALUE) have stamina
            /// counterparts in the same order ten numbers higher, at 26 to 29.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_RECOVERSPIRITVALUE", Value=0x11)]
            ROLEBASE_RECOVERSPIRITVALUE = 0x11,
            [ProtoEnum(Name=@"ROLEBASE_RECOVERSPIRITTIMING", Value=0x12)]
            ROLEBASE_RECOVERSPIRITTIMING = 0x12,
            [ProtoEnum(Name=@"ROLEBASE_RECOVERSPIRITTVALUE", Value=0x13)]
            ROLEBASE_RECOVERSPIRITTVALUE = 0x13,
            /// <summary>
            /// Midday and night each have a pair, with the time key on the even number and its
            /// VALUE key on the next: 20/21 and 22/23. The matching AS keys are much later, at 139
            /// and 140.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_GETSPIRITMIDDAY", Value=20)]
            ROLEBASE_GETSPIRITMIDDAY = 20,
            [ProtoEnum(Name=@"ROLEBASE_GETSPIRITMIDDAYVALUE", Value=0x15)]
            ROLEBASE_GETSPIRITMIDDAYVALUE = 0x15,
            [ProtoEnum(Name=@"ROLEBASE_GETSPIRITNIGHT", Value=0x16)]
            ROLEBASE_GETSPIRITNIGHT = 0x16,
            [ProtoEnum(Name=@"ROLEBASE_GETSPIRITNIGHTVALUE", Value=0x17)]
            ROLEBASE_GETSPIRITNIGHTVALUE = 0x17,
            /// <summary>
            /// Stamina follows the INI-then-MAX order of 24/25, then its recovery keys run 26 to
            /// 29. NEWMAXSTAMINA at 148 is a separate member; 25 still exists beside it.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_INISTAMINA", Value=0x18)]
            ROLEBASE_INISTAMINA = 0x18,
            [ProtoEnum(Name=@"ROLEBASE_MAXSTAMINA", Value=0x19)]
            ROLEBASE_MAXSTAMINA = 0x19,
            [ProtoEnum(Name=@"ROLEBASE_RECOVERSTAMINAGAP", Value=0x1a)]
            ROLEBASE_RECOVERSTAMINAGAP = 0x1a,
            [ProtoEnum(Name=@"ROLEBASE_RECOVERSTAMINAVALUE", Value=0x1b)]
            ROLEBASE_RECOVERSTAMINAVALUE = 0x1b,
            [ProtoEnum(Name=@"ROLEBASE_RECOVERSTAMINATIMING", Value=0x1c)]
            ROLEBASE_RECOVERSTAMINATIMING = 0x1c,
            [ProtoEnum(Name=@"ROLEBASE_RECOVERSTAMINATVALUE", Value=0x1d)]
            ROLEBASE_RECOVERSTAMINATVALUE = 0x1d,
            /// <summary>
            /// Hero list 30 and item list 31 are adjacent INI keys with no MAX partners.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_INIHEROLIST", Value=30)]
            ROLEBASE_INIHEROLIST = 30,
            [ProtoEnum(Name=@"ROLEBASE_INIITEMLIST", Value=0x1f)]
            ROLEBASE_INIITEMLIST = 0x1f,
            /// <summary>
            /// Gendered keys come in pairs, with the male key first and one number lower: MAN/WOMAN
            /// 32/33, SKILLRESETMAN/SKILLRESETWOMAN 37/38, MALEROLEID/FAMALEROLEID 41/42, and
            /// PLOTCAMPMALE/PLOTCAMPFEMALE 96/97.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_MAN", Value=0x20)]
            ROLEBASE_MAN = 0x20,
            [ProtoEnum(Name=@"ROLEBASE_WOMAN", Value=0x21)]
            ROLEBASE_WOMAN = 0x21,
            [ProtoEnum(Name=@"ROLEBASE_SKILLS", Value=0x22)]
            ROLEBASE_SKILLS = 0x22,
            [ProtoEnum(Name=@"ROLEBASE_SKILLRESETLEVEL", Value=0x23)]
            ROLEBASE_SKILLRESETLEVEL = 0x23,
            [ProtoEnum(Name=@"ROLEBASE_SKILLRESETCOST", Value=0x24)]
            ROLEBASE_SKILLRESETCOST = 0x24,
            [ProtoEnum(Name=@"ROLEBASE_SKILLRESETMAN", Value=0x25)]
            ROLEBASE_SKILLRESETMAN = 0x25,
            [ProtoEnum(Name=@"ROLEBASE_SKILLRESETWOMAN", Value=0x26)]
            ROLEBASE_SKILLRESETWOMAN = 0x26,
            [ProtoEnum(Name=@"ROLEBASE_CHANGEGIFTLV", Value=0x27)]
            ROLEBASE_CHANGEGIFTLV = 0x27,
            [ProtoEnum(Name=@"ROLEBASE_SWEEPRUNE", Value=40)]
            ROLEBASE_SWEEPRUNE = 40,
            [ProtoEnum(Name=@"ROLEBASE_MALEROLEID", Value=0x29)]
            ROLEBASE_MALEROLEID = 0x29,
            [ProtoEnum(Name=@"ROLEBASE_FAMALEROLEID", Value=0x2a)]
            ROLEBASE_FAMALEROLEID = 0x2a,
            /// <summary>
            /// Declaration order is not numeric order here. UNLOCKSKILL 44 and UPDATESKILL 45 come
            /// before SHOPREFRESHCD 43, the one place in the enum where this happens. Casts and
            /// protobuf-net go by each member's value, not its position, so lookups by number are
            /// unaffected.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_UNLOCKSKILL", Value=0x2c)]
            ROLEBASE_UNLOCKSKILL = 0x2c,
            [ProtoEnum(Name=@"ROLEBASE_UPDATESKILL", Value=0x2d)]
            ROLEBASE_UPDATESKILL = 0x2d,
            [ProtoEnum(Name=@"ROLEBASE_SHOPREFRESHCD", Value=0x2b)]
            ROLEBASE_SHOPREFRESHCD = 0x2b,
            [ProtoEnum(Name=@"ROLEBASE_SHOPREFRESH", Value=0x2e)]
            ROLEBASE_SHOPREFRESH = 0x2e,
            [ProtoEnum(Name=@"ROLEBASE_REFRESHCOST", Value=0x2f)]
            ROLEBASE_REFRESHCOST = 0x2f,
            [ProtoEnum(Name=@"ROLEBASE_LINEOPENLEVEL", Value=0x30)]
            ROLEBASE_LINEOPENLEVEL = 0x30,
            [ProtoEnum(Name=@"ROLEBASE_FIGHTINGGRADE", Value=0x31)]
            ROLEBASE_FIGHTINGGRADE = 0x31,
            /// <summary>
            /// Hex and decimal literals are mixed through the block for round numbers (40, 50, 60,
            /// 70, 80, 90, 100) with no change in meaning. Here 50 follows 0x31 (49) and precedes
            /// 0x33 (51).
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_OPENLIMIT", Value=50)]
            ROLEBASE_OPENLIMIT = 50,
            [ProtoEnum(Name=@"ROLEBASE_RESURRECTIONNUM", Value=0x33)]
            ROLEBASE_RESURRECTIONNUM = 0x33,
            [ProtoEnum(Name=@"ROLEBASE_RESETTIME", Value=0x34)]
            ROLEBASE_RESETTIME = 0x34,
            [ProtoEnum(Name=@"ROLEBASE_RESETTIMES", Value=0x35)]
            ROLEBASE_RESETTIMES = 0x35,
            [ProtoEnum(Name=@"ROLEBASE_CHALLENGESTAMINA", Value=0x36)]
            ROLEBASE_CHALLENGESTAMINA = 0x36,
            [ProtoEnum(Name=@"ROLEBASE_CHALLENGEGOLD", Value=0x37)]
            ROLEBASE_CHALLENGEGOLD = 0x37,
            [ProtoEnum(Name=@"ROLEBASE_CHALLENGEFIGHTNUM", Value=0x38)]
            ROLEBASE_CHALLENGEFIGHTNUM = 0x38,
            [ProtoEnum(Name=@"ROLEBASE_FIGHTSCENE", Value=0x39)]
            ROLEBASE_FIGHTSCENE = 0x39,
            [ProtoEnum(Name=@"ROLEBASE_PVESPIRITEXPEND", Value=0x3a)]
            ROLEBASE_PVESPIRITEXPEND = 0x3a,
            [ProtoEnum(Name=@"ROLEBASE_RESURRECTIONGOLD", Value=0x3b)]
            ROLEBASE_RESURRECTIONGOLD = 0x3b,
            /// <summary>
            /// 60 follows 0x3b (59) and precedes 0x3d (61), so the run stays unbroken across the
            /// change of base.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_MOUNTSOPENLEVEL", Value=60)]
            ROLEBASE_MOUNTSOPENLEVEL = 60,
            [ProtoEnum(Name=@"ROLEBASE_DEFAULTMOUNTS", Value=0x3d)]
            ROLEBASE_DEFAULTMOUNTS = 0x3d,
            [ProtoEnum(Name=@"ROLEBASE_EXPRATE", Value=0x3e)]
            ROLEBASE_EXPRATE = 0x3e,
            [ProtoEnum(Name=@"ROLEBASE_GUOGONGITEMID", Value=0x3f)]
            ROLEBASE_GUOGONGITEMID = 0x3f,
            [ProtoEnum(Name=@"ROLEBASE_FEEDITEMID", Value=0x40)]
            ROLEBASE_FEEDITEMID = 0x40,
            [ProtoEnum(Name=@"ROLEBASE_TRAILMATCHINGNUM", Value=0x41)]
            ROLEBASE_TRAILMATCHINGNUM = 0x41,
            [ProtoEnum(Name=@"ROLEBASE_TRIALSCENE", Value=0x42)]
            ROLEBASE_TRIALSCENE = 0x42,
            [ProtoEnum(Name=@"ROLEBASE_TRIALSCENEID", Value=0x43)]
            ROLEBASE_TRIALSCENEID = 0x43,
            [ProtoEnum(Name=@"ROLEBASE_TRIALFIGHTSCENEID", Value=0x44)]
            ROLEBASE_TRIALFIGHTSCENEID = 0x44,
            [ProtoEnum(Name=@"ROLEBASE_FIRSTTASKID", Value=0x45)]
            ROLEBASE_FIRSTTASKID = 0x45,
            [ProtoEnum(Name=@"ROLEBASE_HEROOPENLV", Value=70)]
            ROLEBASE_HEROOPENLV = 70,
            [ProtoEnum(Name=@"ROLEBASE_BAGOPENLV", Value=0x47)]
            ROLEBASE_BAGOPENLV = 0x47,
            [ProtoEnum(Name=@"ROLEBASE_SKILLTREEOPENLV", Value=0x48)]
            ROLEBASE_SKILLTREEOPENLV = 0x48,
            [ProtoEnum(Name=@"ROLEBASE_EQUIPOPENLV", Value=0x49)]
            ROLEBASE_EQUIPOPENLV = 0x49,
            [ProtoEnum(Name=@"ROLEBASE_EMBATTLEOPENLV", Value=0x4a)]
            ROLEBASE_EMBATTLEOPENLV = 0x4a,
            [ProtoEnum(Name=@"ROLEBASE_APITEMID", Value=0x4b)]
            ROLEBASE_APITEMID = 0x4b,
            [ProtoEnum(Name=@"ROLEBASE_STAMINAITEMID", Value=0x4c)]
            ROLEBASE_STAMINAITEMID = 0x4c,
            [ProtoEnum(Name=@"ROLEBASE_APONCEBUYNUM", Value=0x4d)]
            ROLEBASE_APONCEBUYNUM = 0x4d,
            [ProtoEnum(Name=@"ROLEBASE_STAMINAONCEBUYNUM", Value=0x4e)]
            ROLEBASE_STAMINAONCEBUYNUM = 0x4e,
            [ProtoEnum(Name=@"ROLEBASE_MAXFIGHTROUND", Value=0x4f)]
            ROLEBASE_MAXFIGHTROUND = 0x4f,
            /// <summary>
            /// ROLEPOSITION1 80, ROLEPOSITION2 81 and ROLEINIPOSITION 82 are consecutive, with the
            /// initial position after the two positions it can name.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_ROLEPOSITION1", Value=80)]
            ROLEBASE_ROLEPOSITION1 = 80,
            [ProtoEnum(Name=@"ROLEBASE_ROLEPOSITION2", Value=0x51)]
            ROLEBASE_ROLEPOSITION2 = 0x51,
            [ProtoEnum(Name=@"ROLEBASE_ROLEINIPOSITION", Value=0x52)]
            ROLEBASE_ROLEINIPOSITION = 0x52,
            [ProtoEnum(Name=@"ROLEBASE_WINWORDS", Value=0x53)]
            ROLEBASE_WINWORDS = 0x53,
            [ProtoEnum(Name=@"ROLEBASE_HORSEOPENLV", Value=0x54)]
            ROLEBASE_HORSEOPENLV = 0x54,
            [ProtoEnum(Name=@"ROLEBASE_DAILYTASKINIOPEN", Value=0x55)]
            ROLEBASE_DAILYTASKINIOPEN = 0x55,
            [ProtoEnum(Name=@"ROLEBASE_FIRSTRECRUITHERO", Value=0x56)]
            ROLEBASE_FIRSTRECRUITHERO = 0x56,
            /// <summary>
            /// The trail matching keys are 65 (TRAILMATCHINGNUM) and then 87 to 90: LEVEL,
            /// DOWNLEVEL, UPLEVEL, EVERYLEVELNUM. They are not one contiguous range, so a check for
            /// 87 to 90 alone misses 65.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_TRAILMATCHINGLEVEL", Value=0x57)]
            ROLEBASE_TRAILMATCHINGLEVEL = 0x57,
            [ProtoEnum(Name=@"ROLEBASE_TRAILMATCHINGDOWNLEVEL", Value=0x58)]
            ROLEBASE_TRAILMATCHINGDOWNLEVEL = 0x58,
            [ProtoEnum(Name=@"ROLEBASE_TRAILMATCHINGUPLEVEL", Value=0x59)]
            ROLEBASE_TRAILMATCHINGUPLEVEL = 0x59,
            [ProtoEnum(Name=@"ROLEBASE_TRAILMATCHINGEVERYLEVELNUM", Value=90)]
            ROLEBASE_TRAILMATCHINGEVERYLEVELNUM = 90,
            [ProtoEnum(Name=@"ROLEBASE_FIRSTTENTHRECRUITHERO", Value=0x5b)]
            ROLEBASE_FIRSTTENTHRECRUITHERO = 0x5b,
            [ProtoEnum(Name=@"ROLEBASE_LOSEREWARD", Value=0x5c)]
            ROLEBASE_LOSEREWARD = 0x5c,
            [ProtoEnum(Name=@"ROLEBASE_PLOTLIST", Value=0x5d)]
            ROLEBASE_PLOTLIST = 0x5d,
            [ProtoEnum(Name=@"ROLEBASE_PLOTMOUNTS", Value=0x5e)]
            ROLEBASE_PLOTMOUNTS = 0x5e,
            [ProtoEnum(Name=@"ROLEBASE_PLOTMOUNTSFE", Value=0x5f)]
            ROLEBASE_PLOTMOUNTSFE = 0x5f,
            [ProtoEnum(Name=@"ROLEBASE_PLOTCAMPMALE", Value=0x60)]
            ROLEBASE_PLOTCAMPMALE = 0x60,
            [ProtoEnum(Name=@"ROLEBASE_PLOTCAMPFEMALE", Value=0x61)]
            ROLEBASE_PLOTCAMPFEMALE = 0x61,
            [ProtoEnum(Name=@"ROLEBASE_MOUNTSCRITNUM", Value=0x62)]
            ROLEBASE_MOUNTSCRITNUM = 0x62,
            [ProtoEnum(Name=@"ROLEBASE_SWEEPOPENLV", Value=0x63)]
            ROLEBASE_SWEEPOPENLV = 0x63,
            [ProtoEnum(Name=@"ROLEBASE_NOFIGHTHINTLV", Value=100)]
            ROLEBASE_NOFIGHTHINTLV = 100,
            [ProtoEnum(Name=@"ROLEBASE_DEFAULTMOUNTSSKIN", Value=0x65)]
            ROLEBASE_DEFAULTMOUNTSSKIN = 0x65,
            [ProtoEnum(Name=@"ROLEBASE_SWEEPSTARSLIMIT", Value=0x66)]
            ROLEBASE_SWEEPSTARSLIMIT = 0x66,
            [ProtoEnum(Name=@"ROLEBASE_PLOTPASSSTARS", Value=0x67)]
            ROLEBASE_PLOTPASSSTARS = 0x67,
            [ProtoEnum(Name=@"ROLEBASE_SHOPRESETTIME", Value=0x68)]
            ROLEBASE_SHOPRESETTIME = 0x68,
            [ProtoEnum(Name=@"ROLEBASE_SHOPRESETDEGREE", Value=0x69)]
            ROLEBASE_SHOPRESETDEGREE = 0x69,
            /// <summary>
            /// Soul breaks the earlier pattern too: INISOUL takes the even 106 and MAXSOUL the odd
            /// 107.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_INISOUL", Value=106)]
            ROLEBASE_INISOUL = 106,
            [ProtoEnum(Name=@"ROLEBASE_MAXSOUL", Value=0x6b)]
            ROLEBASE_MAXSOUL = 0x6b,
            [ProtoEnum(Name=@"ROLEBASE_EMAILPRESERVEMAXNUM", Value=0x6c)]
            ROLEBASE_EMAILPRESERVEMAXNUM = 0x6c,
            [ProtoEnum(Name=@"ROLEBASE_DIAMONDITEMID", Value=0x6d)]
            ROLEBASE_DIAMONDITEMID = 0x6d,
            [ProtoEnum(Name=@"ROLEBASE_EXPLOITITEMID", Value=0x6e)]
            ROLEBASE_EXPLOITITEMID = 0x6e,
            /// <summary>
            /// The scene sound and BGM keys run without a gap from 111 (ACTIVITYFIGHTSCENESOUND) to
            /// 125 (LIANGSOUND). CHOOSEBGM 127, GUILDBATTLESOUND 144 and CAMPBATTLESOUND 223 lie
            /// outside that run.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_ACTIVITYFIGHTSCENESOUND", Value=0x6f)]
            ROLEBASE_ACTIVITYFIGHTSCENESOUND = 0x6f,
            [ProtoEnum(Name=@"ROLEBASE_CAMPMINESCENESOUND", Value=0x70)]
            ROLEBASE_CAMPMINESCENESOUND = 0x70,
            [ProtoEnum(Name=@"ROLEBASE_CAMPGRAINSCENESOUND", Value=0x71)]
            ROLEBASE_CAMPGRAINSCENESOUND = 0x71,
            [ProtoEnum(Name=@"ROLEBASE_CAMPWARSCENESOUND", Value=0x72)]
            ROLEBASE_CAMPWARSCENESOUND = 0x72,
            [ProtoEnum(Name=@"ROLEBASE_ARENAWARSCENESOUND", Value=0x73)]
            ROLEBASE_ARENAWARSCENESOUND = 0x73,
            [ProtoEnum(Name=@"ROLEBASE_FIGHTSCENESOUND", Value=0x74)]
            ROLEBASE_FIGHTSCENESOUND = 0x74,
            [ProtoEnum(Name=@"ROLEBASE_BOSSSCENESOUND", Value=0x75)]
            ROLEBASE_BOSSSCENESOUND = 0x75,
            [ProtoEnum(Name=@"ROLEBASE_CHALLENGESCENESOUND", Value=0x76)]
            ROLEBASE_CHALLENGESCENESOUND = 0x76,
            [ProtoEnum(Name=@"ROLEBASE_TRIALFIGHTSCENESOUND", Value=0x77)]
            ROLEBASE_TRIALFIGHTSCENESOUND = 0x77,
            [ProtoEnum(Name=@"ROLEBASE_MAINSCENESOUND", Value=120)]
            ROLEBASE_MAINSCENESOUND = 120,
            [ProtoEnum(Name=@"ROLEBASE_TRIALSCENESOUNDSOUND", Value=0x79)]
            ROLEBASE_TRIALSCENESOUNDSOUND = 0x79,
            [ProtoEnum(Name=@"ROLEBASE_KUANGBGM", Value=0x7a)]
            ROLEBASE_KUANGBGM = 0x7a,
            [ProtoEnum(Name=@"ROLEBASE_LIANGBGM", Value=0x7b)]
            ROLEBASE_LIANGBGM = 0x7b,
            [ProtoEnum(Name=@"ROLEBASE_KUANGSOUND", Value=0x7c)]
            ROLEBASE_KUANGSOUND = 0x7c,
            [ProtoEnum(Name=@"ROLEBASE_LIANGSOUND", Value=0x7d)]
            ROLEBASE_LIANGSOUND = 0x7d,
            [ProtoEnum(Name=@"ROLEBASE_DAILYTASKUNLOCKLV", Value=0x7e)]
            ROLEBASE_DAILYTASKUNLOCKLV = 0x7e,
            [ProtoEnum(Name=@"ROLEBASE_CHOOSEBGM", Value=0x7f)]
            ROLEBASE_CHOOSEBGM = 0x7f,
            /// <summary>
            /// From 128 on, numbers are written in decimal only. 128 is the first value that does
            /// not fit in one varint byte: as an enum field on the wire it takes two bytes, 0x80
            /// 0x01, where 127 and below take one.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_FIGHTSPEED", Value = 128)]
            ROLEBASE_FIGHTSPEED = 128,
            [ProtoEnum(Name = @"ROLEBASE_REFRESHSIGNTIME", Value = 129)]
            ROLEBASE_REFRESHSIGNTIME = 129,
            [ProtoEnum(Name = @"ROLEBASE_PAYRENEWDAY", Value = 130)]
            ROLEBASE_PAYRENEWDAY = 130,
            [ProtoEnum(Name = @"ROLEBASE_MOUNTCARDID", Value = 131)]
            ROLEBASE_MOUNTCARDID = 131,
            [ProtoEnum(Name = @"ROLEBASE_LIFTTIMECARDID", Value = 132)]
            ROLEBASE_LIFTTIMECARDID = 132,
            [ProtoEnum(Name = @"ROLEBASE_FIRSTPAYAWARD", Value = 133)]
            ROLEBASE_FIRSTPAYAWARD = 133,
            [ProtoEnum(Name = @"ROLEBASE_DAILYPAYPAYAWARD", Value = 134)]
            ROLEBASE_DAILYPAYPAYAWARD = 134,
            [ProtoEnum(Name = @"ROLEBASE_APBUYREFRESHTIME", Value = 135)]
            ROLEBASE_APBUYREFRESHTIME = 135,
            [ProtoEnum(Name = @"ROLEBASE_STAMINABUYREFRESHTIME", Value = 136)]
            ROLEBASE_STAMINABUYREFRESHTIME = 136,
            [ProtoEnum(Name = @"ROLEBASE_PVEEXTERMINATORREFRESHTIME", Value = 137)]
            ROLEBASE_PVEEXTERMINATORREFRESHTIME = 137,
            [ProtoEnum(Name = @"ROLEBASE_DAILYTASKREFRESH", Value = 138)]
            ROLEBASE_DAILYTASKREFRESH = 138,
            /// <summary>
            /// These two pair with GETSPIRITMIDDAY 20 and GETSPIRITNIGHT 22, and keep the same
            /// midday-then-night order.
            /// </summary>
            [ProtoEnum(Name=@"ROLEBASE_GETSPIRITMIDDAYAS", Value=139)]
            ROLEBASE_GETSPIRITMIDDAYAS = 139,
            [ProtoEnum(Name=@"ROLEBASE_GETSPIRITNIGHTAS", Value=140)]
            ROLEBASE_GETSPIRITNIGHTAS = 140,
            [ProtoEnum(Name=@"ROLEBASE_BBQSHOWTIME", Value=141)]
            ROLEBASE_BBQSHOWTIME = 141,
            [ProtoEnum(Name=@"ROLEBASE_BBQSTOPTIME", Value=142)]
            ROLEBASE_BBQSTOPTIME = 142,
            [ProtoEnum(Name = @"ROLEBASE_MYSTICSHOPREFRESHTIME", Value = 143)]
            ROLEBASE_MYSTICSHOPREFRESHTIME = 143,
            [ProtoEnum(Name = @"ROLEBASE_GUILDBATTLESOUND", Value = 144)]
            ROLEBASE_GUILDBATTLESOUND = 144,
            /// <summary>
            /// 145 and 146 are the numbers RoleBaseType.FightSpeedLV and RoleBaseType.VipSpeedBase
            /// are built from. Renumbering either member changes the alias with it, because the
            /// alias takes its value from this member.
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_FIGHTSPEEDLV", Value = 145)]
            ROLEBASE_FIGHTSPEEDLV = 145,
            [ProtoEnum(Name = @"ROLEBASE_FIGHTSPEEDVIP", Value = 146)]
            ROLEBASE_FIGHTSPEEDVIP = 146,
            [ProtoEnum(Name = @"ROLEBASE_ELITESCENELINE", Value = 147)]
            ROLEBASE_ELITESCENELINE = 147,
            [ProtoEnum(Name = @"ROLEBASE_NEWMAXSTAMINA", Value = 148)]
            ROLEBASE_NEWMAXSTAMINA = 148,
            [ProtoEnum(Name = @"ROLEBASE_OPENCLASS", Value = 149)]
            ROLEBASE_OPENCLASS = 149,
            [ProtoEnum(Name = @"ROLEBASE_PURCHASECOST", Value = 150)]
            ROLEBASE_PURCHASECOST = 150,
            [ProtoEnum(Name = @"ROLEBASE_ITEMRECYCLETABSUNLOCKLV", Value = 151)]
            ROLEBASE_ITEMRECYCLETABSUNLOCKLV = 151,
            [ProtoEnum(Name = @"ROLEBASE_TOWERAUTOFIGHTRESETTIME", Value = 152)]
            ROLEBASE_TOWERAUTOFIGHTRESETTIME = 152,
            [ProtoEnum(Name = @"ROLEBASE_TOWERUNLOCKLEVEL", Value = 153)]
            ROLEBASE_TOWERUNLOCKLEVEL = 153,
            [ProtoEnum(Name = @"ROLEBASE_TOWERMOREGETVIPLEVEL", Value = 154)]
            ROLEBASE_TOWERMOREGETVIPLEVEL = 154,
            [ProtoEnum(Name = @"ROLEBASE_TOWERTOPFLOOR", Value = 155)]
            ROLEBASE_TOWERTOPFLOOR = 155,
            /// <summary>
            /// After 156 the numbering jumps to 161, so 157 to 160 have no member. Casting one of
            /// those ints to EnumKeys gives a value that Enum.IsDefined reports as undefined and
            /// that ToString prints as the bare number. Counting the members 1 to 156 and 161 to
            /// 244 gives 240.
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_MYSTICSHOPREFRESHITEMID", Value = 156)]
            ROLEBASE_MYSTICSHOPREFRESHITEMID = 156,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTUNLOCKLEVEL", Value = 161)]
            ROLEBASE_ARTIFACTUNLOCKLEVEL = 161,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTSTARUNLOCKLEVEL", Value = 162)]
            ROLEBASE_ARTIFACTSTARUNLOCKLEVEL = 162,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTWASHUNLOCKLEVEL", Value = 163)]
            ROLEBASE_ARTIFACTWASHUNLOCKLEVEL = 163,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTINHERITUNLOCKLEVEL", Value = 164)]
            ROLEBASE_ARTIFACTINHERITUNLOCKLEVEL = 164,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTUPGRADEUNLOCKLEVEL", Value = 165)]
            ROLEBASE_ARTIFACTUPGRADEUNLOCKLEVEL = 165,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTINHERITPRICE", Value = 166)]
            ROLEBASE_ARTIFACTINHERITPRICE = 166,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTSTRENGTHENBLESSMAX", Value = 167)]
            ROLEBASE_ARTIFACTSTRENGTHENBLESSMAX = 167,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTSTRENGTHENBLESS", Value = 168)]
            ROLEBASE_ARTIFACTSTRENGTHENBLESS = 168,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTSTARBLESSMAX", Value = 169)]
            ROLEBASE_ARTIFACTSTARBLESSMAX = 169,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTSTARBLESS", Value = 170)]
            ROLEBASE_ARTIFACTSTARBLESS = 170,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMAXPACK", Value = 171)]
            ROLEBASE_ARTIFACTMAXPACK = 171,
            /// <summary>
            /// The gold treasure keys 172 to 179 and the money treasure keys 180 to 188 line up
            /// with an offset of 8 for the first six: NORMALLOOT 172 to 180 through TENCOST 177 to
            /// 185. After that they differ. Gold alone has TENCOSTITEM 178, so LUCK is 179 for gold
            /// but 186 for money. Money alone has ONCETIMESMAX 187 and TENTIMESMAX 188.
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTGOLDTREASURENORMALLOOT", Value = 172)]
            ROLEBASE_ARTIFACTGOLDTREASURENORMALLOOT = 172,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTGOLDTREASURESPECIALLOOT", Value = 173)]
            ROLEBASE_ARTIFACTGOLDTREASURESPECIALLOOT = 173,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTGOLDTREASURESUPERGETTIME", Value = 174)]
            ROLEBASE_ARTIFACTGOLDTREASURESUPERGETTIME = 174,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTGOLDTREASUREONCECOST", Value = 175)]
            ROLEBASE_ARTIFACTGOLDTREASUREONCECOST = 175,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTGOLDTREASURECD", Value = 176)]
            ROLEBASE_ARTIFACTGOLDTREASURECD = 176,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTGOLDTREASURETENCOST", Value = 177)]
            ROLEBASE_ARTIFACTGOLDTREASURETENCOST = 177,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTGOLDTREASURETENCOSTITEM", Value = 178)]
            ROLEBASE_ARTIFACTGOLDTREASURETENCOSTITEM = 178,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTGOLDTREASURELUCK", Value = 179)]
            ROLEBASE_ARTIFACTGOLDTREASURELUCK = 179,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMONEYTREASURENORMALLOOT", Value = 180)]
            ROLEBASE_ARTIFACTMONEYTREASURENORMALLOOT = 180,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMONEYTREASURESPECIALLOOT", Value = 181)]
            ROLEBASE_ARTIFACTMONEYTREASURESPECIALLOOT = 181,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMONEYTREASURESUPERGETTIME", Value = 182)]
            ROLEBASE_ARTIFACTMONEYTREASURESUPERGETTIME = 182,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMONEYTREASUREONCECOST", Value = 183)]
            ROLEBASE_ARTIFACTMONEYTREASUREONCECOST = 183,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMONEYTREASURECD", Value = 184)]
            ROLEBASE_ARTIFACTMONEYTREASURECD = 184,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMONEYTREASURETENCOST", Value = 185)]
            ROLEBASE_ARTIFACTMONEYTREASURETENCOST = 185,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMONEYTREASURELUCK", Value = 186)]
            ROLEBASE_ARTIFACTMONEYTREASURELUCK = 186,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMONEYTREASUREONCETIMESMAX", Value = 187)]
            ROLEBASE_ARTIFACTMONEYTREASUREONCETIMESMAX = 187,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMONEYTREASURETENTIMESMAX", Value = 188)]
            ROLEBASE_ARTIFACTMONEYTREASURETENTIMESMAX = 188,
            /// <summary>
            /// WASHTIMES 189 is also an artifact key but sits after the treasure blocks, apart from
            /// ARTIFACTWASHUNLOCKLEVEL 163. Further artifact keys follow at 194 to 197, 219, 222
            /// and 226.
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTWASHTIMES", Value = 189)]
            ROLEBASE_ARTIFACTWASHTIMES = 189,
            [ProtoEnum(Name = @"ROLEBASE_SEVENDAYOPENLV", Value = 190)]
            ROLEBASE_SEVENDAYOPENLV = 190,
            [ProtoEnum(Name = @"ROLEBASE_SEVENDAYTIME", Value = 191)]
            ROLEBASE_SEVENDAYTIME = 191,
            [ProtoEnum(Name = @"ROLEBASE_BACKREWARDOPENLV", Value = 192)]
            ROLEBASE_BACKREWARDOPENLV = 192,
            [ProtoEnum(Name = @"ROLEBASE_STARCOST", Value = 193)]
            ROLEBASE_STARCOST = 193,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTFIRSTDRAWITEM", Value = 194)]
            ROLEBASE_ARTIFACTFIRSTDRAWITEM = 194,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTNORMALALARMSTAR", Value = 195)]
            ROLEBASE_ARTIFACTNORMALALARMSTAR = 195,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTPROPERTYSHOW", Value = 196)]
            ROLEBASE_ARTIFACTPROPERTYSHOW = 196,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTMAXCOLOR", Value = 197)]
            ROLEBASE_ARTIFACTMAXCOLOR = 197,
            [ProtoEnum(Name = @"ROLEBASE_INITIALHERO", Value = 198)]
            ROLEBASE_INITIALHERO = 198,
            [ProtoEnum(Name = @"ROLEBASE_SHOWPROP", Value = 199)]
            ROLEBASE_SHOWPROP = 199,
            [ProtoEnum(Name = @"ROLEBASE_CHAPTERBOXGEAR", Value = 200)]
            ROLEBASE_CHAPTERBOXGEAR = 200,
            /// <summary>
            /// The friend keys run 201 to 209 and then continue past INITIALHEADHERO 210 with
            /// FRIENDRECOMMENDLEVEL 211 and FRIENDHELPTIMESONECD 215. A range check of 201 to 209
            /// would miss those two.
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_FRIENDINVITEMAXTIME", Value = 201)]
            ROLEBASE_FRIENDINVITEMAXTIME = 201,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDINVITEMAXNUM", Value = 202)]
            ROLEBASE_FRIENDINVITEMAXNUM = 202,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDMAXNUM", Value = 203)]
            ROLEBASE_FRIENDMAXNUM = 203,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDHELPREWARDMAXTIMES", Value = 204)]
            ROLEBASE_FRIENDHELPREWARDMAXTIMES = 204,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDHELPRESETTIME", Value = 205)]
            ROLEBASE_FRIENDHELPRESETTIME = 205,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDUNLOCKLEVEL", Value = 206)]
            ROLEBASE_FRIENDUNLOCKLEVEL = 206,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDRECOMMENDNUM", Value = 207)]
            ROLEBASE_FRIENDRECOMMENDNUM = 207,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDRECOMMENDREFRESHPRICE", Value = 208)]
            ROLEBASE_FRIENDRECOMMENDREFRESHPRICE = 208,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDRECOMMENDREFRESHRESETTIME", Value = 209)]
            ROLEBASE_FRIENDRECOMMENDREFRESHRESETTIME = 209,
            [ProtoEnum(Name = @"ROLEBASE_INITIALHEADHERO", Value = 210)]
            ROLEBASE_INITIALHEADHERO = 210,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDRECOMMENDLEVEL", Value = 211)]
            ROLEBASE_FRIENDRECOMMENDLEVEL = 211,
            /// <summary>
            /// ANGERATTACK, ANGERKILL and ANGERKILLSHOW take the three consecutive numbers 212, 213
            /// and 214.
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_ANGERATTACK", Value = 212)]
            ROLEBASE_ANGERATTACK = 212,
            [ProtoEnum(Name = @"ROLEBASE_ANGERKILL", Value = 213)]
            ROLEBASE_ANGERKILL = 213,
            [ProtoEnum(Name = @"ROLEBASE_ANGERKILLSHOW", Value = 214)]
            ROLEBASE_ANGERKILLSHOW = 214,
            [ProtoEnum(Name = @"ROLEBASE_FRIENDHELPTIMESONECD", Value = 215)]
            ROLEBASE_FRIENDHELPTIMESONECD = 215,
            [ProtoEnum(Name = @"ROLEBASE_COINBOUGHTPRICE", Value = 216)]
            ROLEBASE_COINBOUGHTPRICE = 216,
            [ProtoEnum(Name = @"ROLEBASE_COINBOUGHTRESETTIME", Value = 217)]
            ROLEBASE_COINBOUGHTRESETTIME = 217,
            [ProtoEnum(Name = @"ROLEBASE_SIGNREWARD", Value = 218)]
            ROLEBASE_SIGNREWARD = 218,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTPROMPTOPENLEVEL", Value = 219)]
            ROLEBASE_ARTIFACTPROMPTOPENLEVEL = 219,
            [ProtoEnum(Name = @"ROLEBASE_ACTIVEREWARDTIME", Value = 220)]
            ROLEBASE_ACTIVEREWARDTIME = 220,
            [ProtoEnum(Name = @"ROLEBASE_ROBOTEVOLUTIONLV", Value = 221)]
            ROLEBASE_ROBOTEVOLUTIONLV = 221,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTONEDRAWITEM", Value = 222)]
            ROLEBASE_ARTIFACTONEDRAWITEM = 222,
            [ProtoEnum(Name = @"ROLEBASE_CAMPBATTLESOUND", Value = 223)]
            ROLEBASE_CAMPBATTLESOUND = 223,
            [ProtoEnum(Name = @"ROLEBASE_SEASONCARDLIMIT", Value = 224)]
            ROLEBASE_SEASONCARDLIMIT = 224,
            [ProtoEnum(Name = @"ROLEBASE_POWERSHOWLEVEL", Value = 225)]
            ROLEBASE_POWERSHOWLEVEL = 225,
            [ProtoEnum(Name = @"ROLEBASE_ARTIFACTUPGRADEMAXNUM", Value = 226)]
            ROLEBASE_ARTIFACTUPGRADEMAXNUM = 226,
            [ProtoEnum(Name = @"ROLEBASE_DAILYTASKPROMPTOPENLEVEL", Value = 227)]
            ROLEBASE_DAILYTASKPROMPTOPENLEVEL = 227,
            [ProtoEnum(Name = @"ROLEBASE_CITYSHOWPLAYERMINLEVEL", Value = 228)]
            ROLEBASE_CITYSHOWPLAYERMINLEVEL = 228,
            [ProtoEnum(Name = @"ROLEBASE_OBTAINOPENLEVEL", Value = 229)]
            ROLEBASE_OBTAINOPENLEVEL = 229,
            [ProtoEnum(Name = @"ROLEBASE_WITHDRAWTROOPSOPENLEVEL", Value = 230)]
            ROLEBASE_WITHDRAWTROOPSOPENLEVEL = 230,
            [ProtoEnum(Name = @"ROLEBASE_FORMATIONPROMPT", Value = 231)]
            ROLEBASE_FORMATIONPROMPT = 231,
            [ProtoEnum(Name = @"ROLEBASE_HEROSOULSTART", Value = 232)]
            ROLEBASE_HEROSOULSTART = 232,
            /// <summary>
            /// DAILYSECONDPAYAWARD 233 and DAILYSECONDPAYPRICE 234 are separate from the first and
            /// daily pay keys at 133 and 134, one hundred numbers earlier.
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_DAILYSECONDPAYAWARD", Value = 233)]
            ROLEBASE_DAILYSECONDPAYAWARD = 233,
            [ProtoEnum(Name = @"ROLEBASE_DAILYSECONDPAYPRICE", Value = 234)]
            ROLEBASE_DAILYSECONDPAYPRICE = 234,
            [ProtoEnum(Name = @"ROLEBASE_BARBARIANBACKGROUND", Value = 235)]
            ROLEBASE_BARBARIANBACKGROUND = 235,
            [ProtoEnum(Name = @"ROLEBASE_BARBARIANMAPBACKGROUND", Value = 236)]
            ROLEBASE_BARBARIANMAPBACKGROUND = 236,
            [ProtoEnum(Name = @"ROLEBASE_HERORECYCLEPRICE", Value = 237)]
            ROLEBASE_HERORECYCLEPRICE = 237,
            [ProtoEnum(Name = @"ROLEBASE_ARMUNLOCKLEVEL", Value = 238)]
            ROLEBASE_ARMUNLOCKLEVEL = 238,
            [ProtoEnum(Name = @"ROLEBASE_RETIREUNLOCKLEVEL", Value = 239)]
            ROLEBASE_RETIREUNLOCKLEVEL = 239,
            [ProtoEnum(Name = @"ROLEBASE_ACTIVITYSHOPMAXAVAILABLENUM", Value = 240)]
            ROLEBASE_ACTIVITYSHOPMAXAVAILABLENUM = 240,
            [ProtoEnum(Name = @"ROLEBASE_ARMSHOWUNLOCKLEVEL", Value = 241)]
            ROLEBASE_ARMSHOWUNLOCKLEVEL = 241,
            /// <summary>
            /// From 161 up to the last key every number is used exactly once, so 157 to 160 are the
            /// only unused numbers between 1 and the top value.
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_REDEQUIPPRODUCELV", Value = 242)]
            ROLEBASE_REDEQUIPPRODUCELV = 242,
            /// <summary>
            /// 244 (FIGHTSPEEDLV2, below) is the highest value defined. A new key must use an unused number,
            /// conventionally the next one, and get a matching ProtoEnum attribute with the same
            /// Name and Value. Otherwise protobuf-net cannot map the new number back to the member.
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_RETIREUSEITEM", Value = 243)]
            ROLEBASE_RETIREUSEITEM = 243,
            /// <summary>
            /// The player level of the second battle speed step, beside FIGHTSPEEDLV (the first
            /// step) and FIGHTSPEEDVIP (the VIP level that gives the second step at once).
            /// </summary>
            [ProtoEnum(Name = @"ROLEBASE_FIGHTSPEEDLV2", Value = 244)]
            ROLEBASE_FIGHTSPEEDLV2 = 244,
        }

        /// <summary>
        /// The battle speed keys under the names UnitExInfo reads them by; each is the EnumKeys row.
        /// </summary>
        public enum RoleBaseType
        {
            /// <summary>
            /// The int cast is needed because C# does not convert one enum type to another
            /// implicitly. The result is a compile-time constant, here 145, so
            /// (EnumKeys)RoleBaseType.FightSpeedLV gives back ROLEBASE_FIGHTSPEEDLV.
            /// </summary>
            FightSpeedLV = (int)EnumKeys.ROLEBASE_FIGHTSPEEDLV,
            /// <summary>
            /// Its value is 244. Comparing a RoleBaseType with an EnumKeys value needs a cast on
            /// one side; for example, (int)RoleBaseType.FightSpeedLV2 ==
            /// (int)EnumKeys.ROLEBASE_FIGHTSPEEDLV2 is true.
            /// </summary>
            FightSpeedLV2 = (int)EnumKeys.ROLEBASE_FIGHTSPEEDLV2,
            /// <summary>
            /// The alias name differs from the key name, but the number is the same, 146.
            /// RoleBaseType has only these three members and no ProtoContract, so any other
            /// EnumKeys number cast to it is an undefined value.
            /// </summary>
            VipSpeedBase = (int)EnumKeys.ROLEBASE_FIGHTSPEEDVIP,
        }
    }
}
