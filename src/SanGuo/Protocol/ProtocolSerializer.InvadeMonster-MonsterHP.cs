/*
 * Turns a set of protocol message types into a flat stream of values and back, one Write/Read pair
 * per type, all as static members of the ProtocolSerializer partial class. Each Write method first
 * rejects any instance whose runtime type is not exactly the declared type, then writes the fields
 * one after another in a fixed order, with no field tags or lengths of its own. Each Read method
 * fills a passed instance, or a new one when given null, by reading values in that same order. The
 * field order of a Write method and its Read partner must therefore match exactly. LFAttackForm
 * nests a list of LFAttackHero records behind a 16-bit count and hands each item to the
 * LFAttackHero pair.
 */
namespace SanGuo.Protocol
{
    using OneBuf;
    using OneBuf.Meta;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public sealed partial class ProtocolSerializer : TypeModel
    {
        /// <summary>
        /// Reads nine values into an InvadeMonster: eight 32-bit unsigned integers and one string,
        /// in the order mid, fightid, name, level, pic, maxhp, hp, lockuid, lockTime. When the
        /// caller passes an existing instance its fields are overwritten in place and that same
        /// object is returned; when it passes null a new object is built.
        /// </summary>
        private static InvadeMonster ReadInvadeMonster(InvadeMonster instance, ProtoReader reader)
        {
            // A new object is handed to ProtoReader.NoteObject together with the reader before any
            // field is read from the stream.
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // The first value on the stream is always mid; reading is purely positional, so each
            // ReadUInt32 call consumes the next value regardless of which field it was written
            // from.
            UInt32 intValue = reader.ReadUInt32();
            instance.mid = intValue;
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.fightid = intValue;
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // The string sits third, between fightid and level, so it must be consumed here for
            // the following integers to line up.
            string name = reader.ReadString();
            // A null result from ReadString leaves whatever name the instance already held, so a
            // passed instance keeps its old name in that case.
            if (name != null)
            {
                instance.name = name;
            }
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // From here on the four remaining integer reads fill level, pic, maxhp and hp in that
            // order, followed by lockuid and lockTime.
            intValue = reader.ReadUInt32();
            instance.level = intValue;
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.pic = intValue;
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.maxhp = intValue;
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.hp = intValue;
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.lockuid = intValue;
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.lockTime = intValue;
            if (instance == null)
            {
                InvadeMonster created = new InvadeMonster();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // The returned reference is the caller's own object when one was passed in, otherwise
            // the one created above.
            return instance;
        }

        /// <summary>
        /// Writes an InvadeMonsterHero as nine 32-bit unsigned integers with nothing between them;
        /// ReadInvadeMonsterHero reads them back in the same order.
        /// </summary>
        private static void WriteInvadeMonsterHero(InvadeMonsterHero instance, ProtoWriter writer)
        {
            // The check compares exact runtime types, so even a subclass of InvadeMonsterHero is
            // refused through ThrowUnexpectedSubtype. A null instance fails earlier, because
            // calling GetType on null throws NullReferenceException.
            if (instance.GetType() != typeof(InvadeMonsterHero))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(InvadeMonsterHero), instance.GetType());
            }
            // Wire order is hid, hp, maxHp, anger, level, evolveid, awakeLv, armsLv, pos.
            // Reordering or inserting a line here also requires the same change in
            // ReadInvadeMonsterHero.
            ProtoWriter.WriteUInt32(instance.hid, writer);
            ProtoWriter.WriteUInt32(instance.hp, writer);
            ProtoWriter.WriteUInt32(instance.maxHp, writer);
            ProtoWriter.WriteUInt32(instance.anger, writer);
            ProtoWriter.WriteUInt32(instance.level, writer);
            ProtoWriter.WriteUInt32(instance.evolveid, writer);
            ProtoWriter.WriteUInt32(instance.awakeLv, writer);
            ProtoWriter.WriteUInt32(instance.armsLv, writer);
            ProtoWriter.WriteUInt32(instance.pos, writer);
        }

        /// <summary>
        /// Fills an InvadeMonsterHero from nine consecutive 32-bit values, creating and noting a
        /// new object when instance is null, and returns the filled object.
        /// </summary>
        private static InvadeMonsterHero ReadInvadeMonsterHero(InvadeMonsterHero instance, ProtoReader reader)
        {
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // hid is taken first, matching the first WriteUInt32 in WriteInvadeMonsterHero. For
            // example, a stream of 7, 500, 800 yields hid 7, hp 500 and maxHp 800.
            UInt32 intValue = reader.ReadUInt32();
            instance.hid = intValue;
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.hp = intValue;
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.maxHp = intValue;
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.anger = intValue;
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.level = intValue;
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.evolveid = intValue;
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.awakeLv = intValue;
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.armsLv = intValue;
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // pos is the ninth and last value; once it is read the reader sits just past this
            // record.
            intValue = reader.ReadUInt32();
            instance.pos = intValue;
            if (instance == null)
            {
                InvadeMonsterHero created = new InvadeMonsterHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes an InvadeRankInfo as three 32-bit unsigned integers: uid, killnum and killtime.
        /// </summary>
        private static void WriteInvadeRankInfo(InvadeRankInfo instance, ProtoWriter writer)
        {
            // Only an object whose runtime type is exactly InvadeRankInfo gets past this check.
            if (instance.GetType() != typeof(InvadeRankInfo))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(InvadeRankInfo), instance.GetType());
            }
            // The three writes carry no tags, so the reader relies solely on this order.
            ProtoWriter.WriteUInt32(instance.uid, writer);
            ProtoWriter.WriteUInt32(instance.killnum, writer);
            ProtoWriter.WriteUInt32(instance.killtime, writer);
        }

        /// <summary>
        /// Reads three 32-bit values into uid, killnum and killtime, in that order, into the given
        /// instance or a newly created one.
        /// </summary>
        private static InvadeRankInfo ReadInvadeRankInfo(InvadeRankInfo instance, ProtoReader reader)
        {
            if (instance == null)
            {
                InvadeRankInfo created = new InvadeRankInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                InvadeRankInfo created = new InvadeRankInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // uint here is the same type as the UInt32 used in the other readers.
            uint intValue = reader.ReadUInt32();
            instance.uid = intValue;
            if (instance == null)
            {
                InvadeRankInfo created = new InvadeRankInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.killnum = intValue;
            if (instance == null)
            {
                InvadeRankInfo created = new InvadeRankInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.killtime = intValue;
            if (instance == null)
            {
                InvadeRankInfo created = new InvadeRankInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes an InvadeWaveInfo as four 32-bit unsigned integers in the order line, waveid,
        /// borntime, alivecount.
        /// </summary>
        private static void WriteInvadeWaveInfo(InvadeWaveInfo instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(InvadeWaveInfo))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(InvadeWaveInfo), instance.GetType());
            }
            // line comes before waveid here; WriteInvadeWaveInfoBoom writes the same two fields in
            // the opposite order, so the two layouts must not be mixed up.
            ProtoWriter.WriteUInt32(instance.line, writer);
            ProtoWriter.WriteUInt32(instance.waveid, writer);
            ProtoWriter.WriteUInt32(instance.borntime, writer);
            ProtoWriter.WriteUInt32(instance.alivecount, writer);
        }

        /// <summary>
        /// Reads line, waveid, borntime and alivecount as four consecutive 32-bit values into the
        /// given or new instance.
        /// </summary>
        private static InvadeWaveInfo ReadInvadeWaveInfo(InvadeWaveInfo instance, ProtoReader reader)
        {
            if (instance == null)
            {
                InvadeWaveInfo created = new InvadeWaveInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                InvadeWaveInfo created = new InvadeWaveInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            UInt32 intValue = reader.ReadUInt32();
            instance.line = intValue;
            if (instance == null)
            {
                InvadeWaveInfo created = new InvadeWaveInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.waveid = intValue;
            if (instance == null)
            {
                InvadeWaveInfo created = new InvadeWaveInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.borntime = intValue;
            if (instance == null)
            {
                InvadeWaveInfo created = new InvadeWaveInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.alivecount = intValue;
            if (instance == null)
            {
                InvadeWaveInfo created = new InvadeWaveInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes an InvadeWaveInfoBoom as two 32-bit unsigned integers.
        /// </summary>
        private static void WriteInvadeWaveInfoBoom(InvadeWaveInfoBoom instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(InvadeWaveInfoBoom))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(InvadeWaveInfoBoom), instance.GetType());
            }
            // waveid is written first and line second, the reverse of the order used for
            // InvadeWaveInfo.
            ProtoWriter.WriteUInt32(instance.waveid, writer);
            ProtoWriter.WriteUInt32(instance.line, writer);
        }

        /// <summary>
        /// Reads waveid and then line into the given or new InvadeWaveInfoBoom; the two reads
        /// mirror the writer's order.
        /// </summary>
        private static InvadeWaveInfoBoom ReadInvadeWaveInfoBoom(InvadeWaveInfoBoom instance, ProtoReader reader)
        {
            if (instance == null)
            {
                InvadeWaveInfoBoom created = new InvadeWaveInfoBoom();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                InvadeWaveInfoBoom created = new InvadeWaveInfoBoom();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            UInt32 intValue = reader.ReadUInt32();
            instance.waveid = intValue;
            if (instance == null)
            {
                InvadeWaveInfoBoom created = new InvadeWaveInfoBoom();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.line = intValue;
            if (instance == null)
            {
                InvadeWaveInfoBoom created = new InvadeWaveInfoBoom();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes a levelgift as two 32-bit unsigned integers, level then status.
        /// </summary>
        private static void Writelevelgift(levelgift instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(levelgift))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(levelgift), instance.GetType());
            }
            // No type tag is written, so the reader has to know in advance that a levelgift
            // follows.
            ProtoWriter.WriteUInt32(instance.level, writer);
            ProtoWriter.WriteUInt32(instance.status, writer);
        }

        /// <summary>
        /// Reads level and status in order into the given or new levelgift and returns it.
        /// </summary>
        private static levelgift Readlevelgift(levelgift instance, ProtoReader reader)
        {
            if (instance == null)
            {
                levelgift created = new levelgift();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                levelgift created = new levelgift();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // level is read first, matching Writelevelgift.
            UInt32 intValue = reader.ReadUInt32();
            instance.level = intValue;
            if (instance == null)
            {
                levelgift created = new levelgift();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.status = intValue;
            if (instance == null)
            {
                levelgift created = new levelgift();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes an LFAckBuyAlive as a single byte, byCityId, after the exact-type check.
        /// </summary>
        private static void WriteLFAckBuyAlive(LFAckBuyAlive instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(LFAckBuyAlive))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LFAckBuyAlive), instance.GetType());
            }
            // Only one byte goes out, so byCityId is limited to the range 0 to 255.
            ProtoWriter.WriteByte(instance.byCityId, writer);
        }

        /// <summary>
        /// Reads the single byte byCityId into the given or new LFAckBuyAlive.
        /// </summary>
        private static LFAckBuyAlive ReadLFAckBuyAlive(LFAckBuyAlive instance, ProtoReader reader)
        {
            if (instance == null)
            {
                LFAckBuyAlive created = new LFAckBuyAlive();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                LFAckBuyAlive created = new LFAckBuyAlive();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // This one ReadByte consumes the whole record, matching the single WriteByte in
            // WriteLFAckBuyAlive.
            byte byCityId = reader.ReadByte();
            instance.byCityId = byCityId;
            if (instance == null)
            {
                LFAckBuyAlive created = new LFAckBuyAlive();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes an LFAttackForm in the order name, league, uid, level, pic, power, speed, then
        /// the list of heroes as a 16-bit count followed by that many LFAttackHero records.
        /// </summary>
        private static void WriteLFAttackForm(LFAttackForm instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(LFAttackForm))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LFAttackForm), instance.GetType());
            }
            // When name is null nothing at all is written for it, so the next value on the stream
            // is league or uid instead.
            string text = instance.name;
            if (text != null)
            {
                ProtoWriter.WriteString(text, writer);
            }
            // league follows the same rule: it is written only when it is not null.
            text = instance.league;
            if (text != null)
            {
                ProtoWriter.WriteString(text, writer);
            }
            // These five 32-bit fields follow the two strings in the order uid, level, pic, power,
            // speed.
            ProtoWriter.WriteUInt32(instance.uid, writer);
            ProtoWriter.WriteUInt32(instance.level, writer);
            ProtoWriter.WriteUInt32(instance.pic, writer);
            ProtoWriter.WriteUInt32(instance.power, writer);
            ProtoWriter.WriteUInt32(instance.speed, writer);
            // When the list is null neither a count nor any hero is written, and the record ends
            // after speed.
            List<LFAttackHero> forms = instance.forms;
            if (forms != null)
            {
                int count;
                count = forms.Count;
                // The count is narrowed to ushort, so it goes out as a 16-bit value that the
                // reader takes back with ReadUInt16. Three heroes, for example, produce a count of
                // 3 followed by three hero records.
                ProtoWriter.WriteUInt16((ushort) count, writer);
                // The heroes are written in list order, so the reader rebuilds them in the same
                // sequence.
                IEnumerator<LFAttackHero> enumerator = forms.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    LFAttackHero item = enumerator.Current;
                    // Each item passes through WriteLFAttackHero, which applies its own exact-type
                    // check. A null entry fails there, because GetType is called on it.
                    WriteLFAttackHero(item, writer);
                }
            }
        }

        /// <summary>
        /// Reads an LFAttackForm in the writer's order: two strings, five 32-bit integers, a 16-bit
        /// count and then that many heroes. It fills the given instance or a new one and returns
        /// it.
        /// </summary>
        private static LFAttackForm ReadLFAttackForm(LFAttackForm instance, ProtoReader reader)
        {
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // name is read first. A null result keeps the instance's existing name rather than
            // clearing it.
            string text = reader.ReadString();
            if (text != null)
            {
                instance.name = text;
            }
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // league is the second string and follows the same keep-on-null rule as name.
            text = reader.ReadString();
            if (text != null)
            {
                instance.league = text;
            }
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // The five integers fill uid, level, pic, power and speed in that order.
            UInt32 intValue = reader.ReadUInt32();
            instance.uid = intValue;
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.level = intValue;
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.pic = intValue;
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.power = intValue;
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.speed = intValue;
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // Heroes are appended to the list the instance already holds, so reading into a passed
            // instance keeps its earlier entries ahead of the new ones.
            List<LFAttackHero> forms = instance.forms;
            if (forms == null)
            {
                forms = new List<LFAttackHero>();
            }
            // The count is a 16-bit value, so at most 65535 heroes follow. A count of 0 reads no
            // heroes and leaves the list unchanged.
            ushort count = reader.ReadUInt16();
            // The count runs down to zero, so exactly count records are consumed.
            while (count != 0)
            {
                // Each hero is read with a null instance, so every entry is a new LFAttackHero.
                // Each call consumes the eleven 32-bit values written by WriteLFAttackHero.
                forms.Add(ReadLFAttackHero(null, reader));
                count--;
            }
            if (instance == null)
            {
                LFAttackForm created = new LFAttackForm();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // The return is the same object whose fields were filled above.
            return instance;
        }

        /// <summary>
        /// Writes an LFAttackHero as eleven 32-bit unsigned integers: tid, pos, hpmax, hporigin,
        /// hpfinal, angermax, angerorigin, angerfinal, star, evolvelevel, awakeLv.
        /// </summary>
        private static void WriteLFAttackHero(LFAttackHero instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(LFAttackHero))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LFAttackHero), instance.GetType());
            }
            // This order must match ReadLFAttackHero exactly, because the list reader in
            // ReadLFAttackForm expects each hero to take up exactly these eleven values.
            ProtoWriter.WriteUInt32(instance.tid, writer);
            ProtoWriter.WriteUInt32(instance.pos, writer);
            ProtoWriter.WriteUInt32(instance.hpmax, writer);
            ProtoWriter.WriteUInt32(instance.hporigin, writer);
            ProtoWriter.WriteUInt32(instance.hpfinal, writer);
            ProtoWriter.WriteUInt32(instance.angermax, writer);
            ProtoWriter.WriteUInt32(instance.angerorigin, writer);
            ProtoWriter.WriteUInt32(instance.angerfinal, writer);
            ProtoWriter.WriteUInt32(instance.star, writer);
            ProtoWriter.WriteUInt32(instance.evolvelevel, writer);
            ProtoWriter.WriteUInt32(instance.awakeLv, writer);
        }

        /// <summary>
        /// Reads the eleven hero values in the writer's order into the given or new LFAttackHero.
        /// ReadLFAttackForm calls it once per counted item with a null instance.
        /// </summary>
        private static LFAttackHero ReadLFAttackHero(LFAttackHero instance, ProtoReader reader)
        {
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // tid comes first, then pos. The three hp values follow in max, origin, final order,
            // and the three anger values follow in the same order.
            UInt32 intValue = reader.ReadUInt32();
            instance.tid = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.pos = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.hpmax = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.hporigin = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.hpfinal = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.angermax = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.angerorigin = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.angerfinal = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.star = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.evolvelevel = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // awakeLv is the eleventh and last value, after star and evolvelevel.
            intValue = reader.ReadUInt32();
            instance.awakeLv = intValue;
            if (instance == null)
            {
                LFAttackHero created = new LFAttackHero();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes an LFReqBuyAlive as two bytes, byCityId then byUseItem.
        /// </summary>
        private static void WriteLFReqBuyAlive(LFReqBuyAlive instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(LFReqBuyAlive))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LFReqBuyAlive), instance.GetType());
            }
            // Both fields are single bytes, so each holds a value from 0 to 255.
            ProtoWriter.WriteByte(instance.byCityId, writer);
            ProtoWriter.WriteByte(instance.byUseItem, writer);
        }

        /// <summary>
        /// Reads byCityId and then byUseItem, one byte each, into the given or new LFReqBuyAlive.
        /// </summary>
        private static LFReqBuyAlive ReadLFReqBuyAlive(LFReqBuyAlive instance, ProtoReader reader)
        {
            if (instance == null)
            {
                LFReqBuyAlive created = new LFReqBuyAlive();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                LFReqBuyAlive created = new LFReqBuyAlive();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // byteValue is reused for both fields. The first byte always lands in byCityId and the
            // second in byUseItem.
            byte byteValue = reader.ReadByte();
            instance.byCityId = byteValue;
            if (instance == null)
            {
                LFReqBuyAlive created = new LFReqBuyAlive();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            byteValue = reader.ReadByte();
            instance.byUseItem = byteValue;
            if (instance == null)
            {
                LFReqBuyAlive created = new LFReqBuyAlive();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes a MemberCount as two 32-bit unsigned integers, id then count.
        /// </summary>
        private static void WriteMemberCount(MemberCount instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MemberCount))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MemberCount), instance.GetType());
            }
            // Nothing separates the two values, so their order is the only thing that tells them
            // apart on the stream.
            ProtoWriter.WriteUInt32(instance.id, writer);
            ProtoWriter.WriteUInt32(instance.count, writer);
        }

        /// <summary>
        /// Reads id and then count into the given or new MemberCount and returns it.
        /// </summary>
        private static MemberCount ReadMemberCount(MemberCount instance, ProtoReader reader)
        {
            if (instance == null)
            {
                MemberCount created = new MemberCount();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                MemberCount created = new MemberCount();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // A stream of 4, 20 gives id 4 and count 20.
            UInt32 intValue = reader.ReadUInt32();
            instance.id = intValue;
            if (instance == null)
            {
                MemberCount created = new MemberCount();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.count = intValue;
            if (instance == null)
            {
                MemberCount created = new MemberCount();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes a MemberInfo as four 32-bit unsigned integers (uid, pic, level, power) followed
        /// by the name string.
        /// </summary>
        private static void WriteMemberInfo(MemberInfo instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MemberInfo))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MemberInfo), instance.GetType());
            }
            ProtoWriter.WriteUInt32(instance.uid, writer);
            ProtoWriter.WriteUInt32(instance.pic, writer);
            ProtoWriter.WriteUInt32(instance.level, writer);
            ProtoWriter.WriteUInt32(instance.power, writer);
            // name goes last and is written only when it is not null, so a member with no name
            // ends after power.
            string name = instance.name;
            if (name != null)
            {
                ProtoWriter.WriteString(name, writer);
            }
        }

        /// <summary>
        /// Reads uid, pic, level and power and then the name string into the given or new
        /// MemberInfo.
        /// </summary>
        private static MemberInfo ReadMemberInfo(MemberInfo instance, ProtoReader reader)
        {
            if (instance == null)
            {
                MemberInfo created = new MemberInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                MemberInfo created = new MemberInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            UInt32 intValue = reader.ReadUInt32();
            instance.uid = intValue;
            if (instance == null)
            {
                MemberInfo created = new MemberInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.pic = intValue;
            if (instance == null)
            {
                MemberInfo created = new MemberInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.level = intValue;
            if (instance == null)
            {
                MemberInfo created = new MemberInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.power = intValue;
            if (instance == null)
            {
                MemberInfo created = new MemberInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // The string is read after the four integers. A null result keeps any name the
            // instance already held.
            string name = reader.ReadString();
            if (name != null)
            {
                instance.name = name;
            }
            if (instance == null)
            {
                MemberInfo created = new MemberInfo();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes a MemberSummary as three 32-bit unsigned integers: uid, pic and level.
        /// </summary>
        private static void WriteMemberSummary(MemberSummary instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MemberSummary))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MemberSummary), instance.GetType());
            }
            // These are the same first three fields as MemberInfo, but without power or name.
            ProtoWriter.WriteUInt32(instance.uid, writer);
            ProtoWriter.WriteUInt32(instance.pic, writer);
            ProtoWriter.WriteUInt32(instance.level, writer);
        }

        /// <summary>
        /// Reads uid, pic and level in order into the given or new MemberSummary.
        /// </summary>
        private static MemberSummary ReadMemberSummary(MemberSummary instance, ProtoReader reader)
        {
            if (instance == null)
            {
                MemberSummary created = new MemberSummary();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                MemberSummary created = new MemberSummary();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // uid is consumed first, matching WriteMemberSummary.
            UInt32 intValue = reader.ReadUInt32();
            instance.uid = intValue;
            if (instance == null)
            {
                MemberSummary created = new MemberSummary();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.pic = intValue;
            if (instance == null)
            {
                MemberSummary created = new MemberSummary();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.level = intValue;
            if (instance == null)
            {
                MemberSummary created = new MemberSummary();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes a MonsterDead as three 32-bit unsigned integers (monsterID, uid, pic) followed by
        /// the attackName string.
        /// </summary>
        private static void WriteMonsterDead(MonsterDead instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MonsterDead))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MonsterDead), instance.GetType());
            }
            ProtoWriter.WriteUInt32(instance.monsterID, writer);
            ProtoWriter.WriteUInt32(instance.uid, writer);
            ProtoWriter.WriteUInt32(instance.pic, writer);
            // attackName is written only when it is not null, so it adds nothing to the stream
            // when absent.
            string attackName = instance.attackName;
            if (attackName != null)
            {
                ProtoWriter.WriteString(attackName, writer);
            }
        }

        /// <summary>
        /// Reads monsterID, uid and pic and then attackName into the given or new MonsterDead.
        /// </summary>
        private static MonsterDead ReadMonsterDead(MonsterDead instance, ProtoReader reader)
        {
            if (instance == null)
            {
                MonsterDead created = new MonsterDead();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            if (instance == null)
            {
                MonsterDead created = new MonsterDead();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            UInt32 intValue = reader.ReadUInt32();
            instance.monsterID = intValue;
            if (instance == null)
            {
                MonsterDead created = new MonsterDead();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.uid = intValue;
            if (instance == null)
            {
                MonsterDead created = new MonsterDead();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            intValue = reader.ReadUInt32();
            instance.pic = intValue;
            if (instance == null)
            {
                MonsterDead created = new MonsterDead();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            // A null string leaves the instance's existing attackName untouched.
            string attackName = reader.ReadString();
            if (attackName != null)
            {
                instance.attackName = attackName;
            }
            if (instance == null)
            {
                MonsterDead created = new MonsterDead();
                ProtoReader.NoteObject(created, reader);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes a MonsterHP as three 32-bit unsigned integers, after rejecting any object that is
        /// not exactly a MonsterHP.
        /// </summary>
        private static void WriteMonsterHP(MonsterHP instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MonsterHP))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MonsterHP), instance.GetType());
            }
            // The order is monsterID, hp, maxHp. Any reader of this record must consume them in
            // this sequence.
            ProtoWriter.WriteUInt32(instance.monsterID, writer);
            ProtoWriter.WriteUInt32(instance.hp, writer);
            ProtoWriter.WriteUInt32(instance.maxHp, writer);
        }
    }
}
