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
        /// Reads one InvadeMonster as nine fields in a fixed order with no tags or lengths: mid,
        /// fightid, name, level, pic, maxhp, hp, lockuid, lockTime. The stream only lines up if
        /// this order matches the writer exactly. Inserting, removing or reordering a field shifts
        /// every value after it.
        /// </summary>
        private static InvadeMonster ReadInvadeMonster(InvadeMonster instance, ProtoReader reader)
        {
            // A null instance gets a fresh object. A non-null one is filled in place, and each
            // field read overwrites what it held.
            if (instance == null)
            {
                InvadeMonster local1 = new InvadeMonster();
                // The new object is registered with the reader before any of its fields are read.
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                InvadeMonster local2 = new InvadeMonster();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.mid = r0;
            if (instance == null)
            {
                InvadeMonster local3 = new InvadeMonster();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.fightid = r0;
            if (instance == null)
            {
                InvadeMonster local4 = new InvadeMonster();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            // The string sits between fightid and level. A null result leaves the existing name
            // untouched, so a reused instance keeps its old name in that case.
            string text0 = reader.ReadString();
            if (text0 != null)
            {
                instance.name = text0;
            }
            if (instance == null)
            {
                InvadeMonster local5 = new InvadeMonster();
                ProtoReader.NoteObject(local5, reader);
                instance = local5;
            }
            r0 = reader.ReadUInt32();
            instance.level = r0;
            if (instance == null)
            {
                InvadeMonster local6 = new InvadeMonster();
                ProtoReader.NoteObject(local6, reader);
                instance = local6;
            }
            r0 = reader.ReadUInt32();
            instance.pic = r0;
            if (instance == null)
            {
                InvadeMonster local7 = new InvadeMonster();
                ProtoReader.NoteObject(local7, reader);
                instance = local7;
            }
            r0 = reader.ReadUInt32();
            instance.maxhp = r0;
            if (instance == null)
            {
                InvadeMonster local8 = new InvadeMonster();
                ProtoReader.NoteObject(local8, reader);
                instance = local8;
            }
            r0 = reader.ReadUInt32();
            instance.hp = r0;
            if (instance == null)
            {
                InvadeMonster local9 = new InvadeMonster();
                ProtoReader.NoteObject(local9, reader);
                instance = local9;
            }
            r0 = reader.ReadUInt32();
            instance.lockuid = r0;
            if (instance == null)
            {
                InvadeMonster local10 = new InvadeMonster();
                ProtoReader.NoteObject(local10, reader);
                instance = local10;
            }
            r0 = reader.ReadUInt32();
            instance.lockTime = r0;
            if (instance == null)
            {
                InvadeMonster local11 = new InvadeMonster();
                ProtoReader.NoteObject(local11, reader);
                instance = local11;
            }
            return instance;
        }

        /// <summary>
        /// Writes nine unsigned 32-bit fields with no tags, in the order ReadInvadeMonsterHero
        /// reads them back: hid, hp, maxHp, anger, level, evolveid, awakeLv, armsLv, pos.
        /// </summary>
        private static void WriteInvadeMonsterHero(InvadeMonsterHero instance, ProtoWriter writer)
        {
            // The match is on the exact type, so a subclass instance is rejected rather than
            // written as its base. A null instance fails here before anything reaches the writer.
            if (instance.GetType() != typeof(InvadeMonsterHero))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(InvadeMonsterHero), instance.GetType());
            }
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
        /// The mirror of WriteInvadeMonsterHero. Nine unsigned 32-bit values are read in the same
        /// order, and any drift between the two methods misassigns every later field.
        /// </summary>
        private static InvadeMonsterHero ReadInvadeMonsterHero(InvadeMonsterHero instance, ProtoReader reader)
        {
            if (instance == null)
            {
                InvadeMonsterHero local1 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                InvadeMonsterHero local2 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.hid = r0;
            if (instance == null)
            {
                InvadeMonsterHero local3 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.hp = r0;
            if (instance == null)
            {
                InvadeMonsterHero local4 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            r0 = reader.ReadUInt32();
            instance.maxHp = r0;
            if (instance == null)
            {
                InvadeMonsterHero local5 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local5, reader);
                instance = local5;
            }
            r0 = reader.ReadUInt32();
            instance.anger = r0;
            if (instance == null)
            {
                InvadeMonsterHero local6 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local6, reader);
                instance = local6;
            }
            r0 = reader.ReadUInt32();
            instance.level = r0;
            if (instance == null)
            {
                InvadeMonsterHero local7 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local7, reader);
                instance = local7;
            }
            r0 = reader.ReadUInt32();
            instance.evolveid = r0;
            if (instance == null)
            {
                InvadeMonsterHero local8 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local8, reader);
                instance = local8;
            }
            r0 = reader.ReadUInt32();
            instance.awakeLv = r0;
            if (instance == null)
            {
                InvadeMonsterHero local9 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local9, reader);
                instance = local9;
            }
            r0 = reader.ReadUInt32();
            instance.armsLv = r0;
            if (instance == null)
            {
                InvadeMonsterHero local10 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local10, reader);
                instance = local10;
            }
            r0 = reader.ReadUInt32();
            instance.pos = r0;
            if (instance == null)
            {
                InvadeMonsterHero local11 = new InvadeMonsterHero();
                ProtoReader.NoteObject(local11, reader);
                instance = local11;
            }
            return instance;
        }

        /// <summary>
        /// Three unsigned 32-bit fields in order: uid, killnum, killtime.
        /// </summary>
        private static void WriteInvadeRankInfo(InvadeRankInfo instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(InvadeRankInfo))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(InvadeRankInfo), instance.GetType());
            }
            ProtoWriter.WriteUInt32(instance.uid, writer);
            ProtoWriter.WriteUInt32(instance.killnum, writer);
            ProtoWriter.WriteUInt32(instance.killtime, writer);
        }

        /// <summary>
        /// Reads uid, killnum and killtime in the order WriteInvadeRankInfo writes them.
        /// </summary>
        private static InvadeRankInfo ReadInvadeRankInfo(InvadeRankInfo instance, ProtoReader reader)
        {
            if (instance == null)
            {
                InvadeRankInfo local1 = new InvadeRankInfo();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                InvadeRankInfo local2 = new InvadeRankInfo();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            uint r0 = reader.ReadUInt32();
            instance.uid = r0;
            if (instance == null)
            {
                InvadeRankInfo local3 = new InvadeRankInfo();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.killnum = r0;
            if (instance == null)
            {
                InvadeRankInfo local4 = new InvadeRankInfo();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            r0 = reader.ReadUInt32();
            instance.killtime = r0;
            if (instance == null)
            {
                InvadeRankInfo local5 = new InvadeRankInfo();
                ProtoReader.NoteObject(local5, reader);
                instance = local5;
            }
            return instance;
        }

        /// <summary>
        /// Writes line first, then waveid. InvadeWaveInfoBoom uses the opposite order for the same
        /// two names.
        /// </summary>
        private static void WriteInvadeWaveInfo(InvadeWaveInfo instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(InvadeWaveInfo))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(InvadeWaveInfo), instance.GetType());
            }
            ProtoWriter.WriteUInt32(instance.line, writer);
            ProtoWriter.WriteUInt32(instance.waveid, writer);
            ProtoWriter.WriteUInt32(instance.borntime, writer);
            ProtoWriter.WriteUInt32(instance.alivecount, writer);
        }

        /// <summary>
        /// Reads line, waveid, borntime and alivecount in the order WriteInvadeWaveInfo writes
        /// them.
        /// </summary>
        private static InvadeWaveInfo ReadInvadeWaveInfo(InvadeWaveInfo instance, ProtoReader reader)
        {
            if (instance == null)
            {
                InvadeWaveInfo local1 = new InvadeWaveInfo();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                InvadeWaveInfo local2 = new InvadeWaveInfo();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.line = r0;
            if (instance == null)
            {
                InvadeWaveInfo local3 = new InvadeWaveInfo();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.waveid = r0;
            if (instance == null)
            {
                InvadeWaveInfo local4 = new InvadeWaveInfo();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            r0 = reader.ReadUInt32();
            instance.borntime = r0;
            if (instance == null)
            {
                InvadeWaveInfo local5 = new InvadeWaveInfo();
                ProtoReader.NoteObject(local5, reader);
                instance = local5;
            }
            r0 = reader.ReadUInt32();
            instance.alivecount = r0;
            if (instance == null)
            {
                InvadeWaveInfo local6 = new InvadeWaveInfo();
                ProtoReader.NoteObject(local6, reader);
                instance = local6;
            }
            return instance;
        }

        /// <summary>
        /// waveid comes before line here, the reverse of InvadeWaveInfo. Keep this order in step
        /// with ReadInvadeWaveInfoBoom, not with the other wave type.
        /// </summary>
        private static void WriteInvadeWaveInfoBoom(InvadeWaveInfoBoom instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(InvadeWaveInfoBoom))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(InvadeWaveInfoBoom), instance.GetType());
            }
            ProtoWriter.WriteUInt32(instance.waveid, writer);
            ProtoWriter.WriteUInt32(instance.line, writer);
        }

        /// <summary>
        /// Reads waveid and then line, matching WriteInvadeWaveInfoBoom.
        /// </summary>
        private static InvadeWaveInfoBoom ReadInvadeWaveInfoBoom(InvadeWaveInfoBoom instance, ProtoReader reader)
        {
            if (instance == null)
            {
                InvadeWaveInfoBoom local1 = new InvadeWaveInfoBoom();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                InvadeWaveInfoBoom local2 = new InvadeWaveInfoBoom();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.waveid = r0;
            if (instance == null)
            {
                InvadeWaveInfoBoom local3 = new InvadeWaveInfoBoom();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.line = r0;
            if (instance == null)
            {
                InvadeWaveInfoBoom local4 = new InvadeWaveInfoBoom();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            return instance;
        }

        /// <summary>
        /// Two unsigned 32-bit fields, level then status.
        /// </summary>
        private static void Writelevelgift(levelgift instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(levelgift))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(levelgift), instance.GetType());
            }
            ProtoWriter.WriteUInt32(instance.level, writer);
            ProtoWriter.WriteUInt32(instance.status, writer);
        }

        /// <summary>
        /// Reads level and then status in the order Writelevelgift writes them.
        /// </summary>
        private static levelgift Readlevelgift(levelgift instance, ProtoReader reader)
        {
            if (instance == null)
            {
                levelgift local1 = new levelgift();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                levelgift local2 = new levelgift();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.level = r0;
            if (instance == null)
            {
                levelgift local3 = new levelgift();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.status = r0;
            if (instance == null)
            {
                levelgift local4 = new levelgift();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            return instance;
        }

        /// <summary>
        /// The whole message is a single byte, so byCityId only carries values from 0 to 255.
        /// </summary>
        private static void WriteLFAckBuyAlive(LFAckBuyAlive instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(LFAckBuyAlive))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LFAckBuyAlive), instance.GetType());
            }
            ProtoWriter.WriteByte(instance.byCityId, writer);
        }

        /// <summary>
        /// Consumes exactly one byte from the stream.
        /// </summary>
        private static LFAckBuyAlive ReadLFAckBuyAlive(LFAckBuyAlive instance, ProtoReader reader)
        {
            if (instance == null)
            {
                LFAckBuyAlive local1 = new LFAckBuyAlive();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                LFAckBuyAlive local2 = new LFAckBuyAlive();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            // One byte, matching the single WriteByte in WriteLFAckBuyAlive.
            byte r0 = reader.ReadByte();
            instance.byCityId = r0;
            if (instance == null)
            {
                LFAckBuyAlive local3 = new LFAckBuyAlive();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            return instance;
        }

        /// <summary>
        /// Layout: name, league, five unsigned 32-bit values (uid, level, pic, power, speed), then
        /// a 16-bit count followed by that many LFAttackHero records.
        /// </summary>
        private static void WriteLFAttackForm(LFAttackForm instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(LFAttackForm))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LFAttackForm), instance.GetType());
            }
            // A null name writes nothing at all, with no placeholder. The next bytes on the wire
            // are then whatever follows.
            string text0 = instance.name;
            if (text0 != null)
            {
                ProtoWriter.WriteString(text0, writer);
            }
            // The same rule applies to league: null produces no bytes.
            text0 = instance.league;
            if (text0 != null)
            {
                ProtoWriter.WriteString(text0, writer);
            }
            ProtoWriter.WriteUInt32(instance.uid, writer);
            ProtoWriter.WriteUInt32(instance.level, writer);
            ProtoWriter.WriteUInt32(instance.pic, writer);
            ProtoWriter.WriteUInt32(instance.power, writer);
            ProtoWriter.WriteUInt32(instance.speed, writer);
            // A null forms list writes neither a count nor any heroes.
            List<LFAttackHero> list0 = instance.forms;
            if (list0 != null)
            {
                int num0;
                num0 = list0.Count;
                // The count is cast to 16 bits. Lists longer than 65535 wrap: 70000 entries are
                // announced as 4464 while all 70000 records are still written. Keep the list at
                // 65535 or fewer.
                ProtoWriter.WriteUInt16((ushort) num0, writer);
                // Each hero goes through WriteLFAttackHero, so every element must be exactly
                // LFAttackHero and not null.
                IEnumerator<LFAttackHero> enumerator = list0.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    LFAttackHero local0 = enumerator.Current;
                    WriteLFAttackHero(local0, writer);
                }
            }
        }

        /// <summary>
        /// Reads an LFAttackForm in the order WriteLFAttackForm writes it. The two strings come
        /// first, then the five numbers, then the hero list.
        /// </summary>
        private static LFAttackForm ReadLFAttackForm(LFAttackForm instance, ProtoReader reader)
        {
            if (instance == null)
            {
                LFAttackForm local1 = new LFAttackForm();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                LFAttackForm local2 = new LFAttackForm();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            // A null string from the reader leaves the existing name as it was.
            string text0 = reader.ReadString();
            if (text0 != null)
            {
                instance.name = text0;
            }
            if (instance == null)
            {
                LFAttackForm local3 = new LFAttackForm();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            // league follows the same rule: null keeps the previous value.
            text0 = reader.ReadString();
            if (text0 != null)
            {
                instance.league = text0;
            }
            if (instance == null)
            {
                LFAttackForm local4 = new LFAttackForm();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.uid = r0;
            if (instance == null)
            {
                LFAttackForm local5 = new LFAttackForm();
                ProtoReader.NoteObject(local5, reader);
                instance = local5;
            }
            r0 = reader.ReadUInt32();
            instance.level = r0;
            if (instance == null)
            {
                LFAttackForm local6 = new LFAttackForm();
                ProtoReader.NoteObject(local6, reader);
                instance = local6;
            }
            r0 = reader.ReadUInt32();
            instance.pic = r0;
            if (instance == null)
            {
                LFAttackForm local7 = new LFAttackForm();
                ProtoReader.NoteObject(local7, reader);
                instance = local7;
            }
            r0 = reader.ReadUInt32();
            instance.power = r0;
            if (instance == null)
            {
                LFAttackForm local8 = new LFAttackForm();
                ProtoReader.NoteObject(local8, reader);
                instance = local8;
            }
            r0 = reader.ReadUInt32();
            instance.speed = r0;
            if (instance == null)
            {
                LFAttackForm local9 = new LFAttackForm();
                ProtoReader.NoteObject(local9, reader);
                instance = local9;
            }
            // The heroes read below are added to whatever forms already holds, so a reused
            // instance accumulates heroes instead of replacing them.
            List<LFAttackHero> list0 = instance.forms;
            // A missing list is replaced by a local empty list for this read.
            if (list0 == null)
            {
                list0 = new List<LFAttackHero>();
            }
            // The count is an unsigned 16-bit value, from 0 to 65535. Zero reads no hero records.
            ushort num0 = reader.ReadUInt16();
            // The count runs down to zero, so exactly num0 records are consumed.
            while (num0 != 0)
            {
                // Passing null makes every element a fresh LFAttackHero rather than a reused
                // object.
                list0.Add(ReadLFAttackHero(null, reader));
                num0--;
            }
            if (instance == null)
            {
                LFAttackForm local10 = new LFAttackForm();
                ProtoReader.NoteObject(local10, reader);
                instance = local10;
            }
            return instance;
        }

        /// <summary>
        /// Eleven unsigned 32-bit fields in order: tid, pos, hpmax, hporigin, hpfinal, angermax,
        /// angerorigin, angerfinal, star, evolvelevel, awakeLv.
        /// </summary>
        private static void WriteLFAttackHero(LFAttackHero instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(LFAttackHero))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LFAttackHero), instance.GetType());
            }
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
        /// The mirror of WriteLFAttackHero. All eleven fields are read in that order, and
        /// ReadLFAttackForm calls it once per counted hero.
        /// </summary>
        private static LFAttackHero ReadLFAttackHero(LFAttackHero instance, ProtoReader reader)
        {
            if (instance == null)
            {
                LFAttackHero local1 = new LFAttackHero();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                LFAttackHero local2 = new LFAttackHero();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.tid = r0;
            if (instance == null)
            {
                LFAttackHero local3 = new LFAttackHero();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.pos = r0;
            if (instance == null)
            {
                LFAttackHero local4 = new LFAttackHero();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            r0 = reader.ReadUInt32();
            instance.hpmax = r0;
            if (instance == null)
            {
                LFAttackHero local5 = new LFAttackHero();
                ProtoReader.NoteObject(local5, reader);
                instance = local5;
            }
            r0 = reader.ReadUInt32();
            instance.hporigin = r0;
            if (instance == null)
            {
                LFAttackHero local6 = new LFAttackHero();
                ProtoReader.NoteObject(local6, reader);
                instance = local6;
            }
            r0 = reader.ReadUInt32();
            instance.hpfinal = r0;
            if (instance == null)
            {
                LFAttackHero local7 = new LFAttackHero();
                ProtoReader.NoteObject(local7, reader);
                instance = local7;
            }
            r0 = reader.ReadUInt32();
            instance.angermax = r0;
            if (instance == null)
            {
                LFAttackHero local8 = new LFAttackHero();
                ProtoReader.NoteObject(local8, reader);
                instance = local8;
            }
            r0 = reader.ReadUInt32();
            instance.angerorigin = r0;
            if (instance == null)
            {
                LFAttackHero local9 = new LFAttackHero();
                ProtoReader.NoteObject(local9, reader);
                instance = local9;
            }
            r0 = reader.ReadUInt32();
            instance.angerfinal = r0;
            if (instance == null)
            {
                LFAttackHero local10 = new LFAttackHero();
                ProtoReader.NoteObject(local10, reader);
                instance = local10;
            }
            r0 = reader.ReadUInt32();
            instance.star = r0;
            if (instance == null)
            {
                LFAttackHero local11 = new LFAttackHero();
                ProtoReader.NoteObject(local11, reader);
                instance = local11;
            }
            r0 = reader.ReadUInt32();
            instance.evolvelevel = r0;
            if (instance == null)
            {
                LFAttackHero local12 = new LFAttackHero();
                ProtoReader.NoteObject(local12, reader);
                instance = local12;
            }
            r0 = reader.ReadUInt32();
            instance.awakeLv = r0;
            if (instance == null)
            {
                LFAttackHero local13 = new LFAttackHero();
                ProtoReader.NoteObject(local13, reader);
                instance = local13;
            }
            return instance;
        }

        /// <summary>
        /// Two single bytes, byCityId then byUseItem. Each holds only 0 to 255.
        /// </summary>
        private static void WriteLFReqBuyAlive(LFReqBuyAlive instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(LFReqBuyAlive))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LFReqBuyAlive), instance.GetType());
            }
            ProtoWriter.WriteByte(instance.byCityId, writer);
            ProtoWriter.WriteByte(instance.byUseItem, writer);
        }

        /// <summary>
        /// Reads byCityId and then byUseItem, one byte each.
        /// </summary>
        private static LFReqBuyAlive ReadLFReqBuyAlive(LFReqBuyAlive instance, ProtoReader reader)
        {
            if (instance == null)
            {
                LFReqBuyAlive local1 = new LFReqBuyAlive();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                LFReqBuyAlive local2 = new LFReqBuyAlive();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            byte r0 = reader.ReadByte();
            instance.byCityId = r0;
            if (instance == null)
            {
                LFReqBuyAlive local3 = new LFReqBuyAlive();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadByte();
            instance.byUseItem = r0;
            if (instance == null)
            {
                LFReqBuyAlive local4 = new LFReqBuyAlive();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            return instance;
        }

        /// <summary>
        /// Two unsigned 32-bit fields, id then count.
        /// </summary>
        private static void WriteMemberCount(MemberCount instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MemberCount))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MemberCount), instance.GetType());
            }
            ProtoWriter.WriteUInt32(instance.id, writer);
            ProtoWriter.WriteUInt32(instance.count, writer);
        }

        /// <summary>
        /// Reads id and then count, matching WriteMemberCount.
        /// </summary>
        private static MemberCount ReadMemberCount(MemberCount instance, ProtoReader reader)
        {
            if (instance == null)
            {
                MemberCount local1 = new MemberCount();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                MemberCount local2 = new MemberCount();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.id = r0;
            if (instance == null)
            {
                MemberCount local3 = new MemberCount();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.count = r0;
            if (instance == null)
            {
                MemberCount local4 = new MemberCount();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            return instance;
        }

        /// <summary>
        /// Four unsigned 32-bit values come first, and the name is last. A null name writes
        /// nothing, so the message ends after power.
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
            // Because name is the final field, leaving it out only shortens the record. Nothing
            // later is shifted.
            string text0 = instance.name;
            if (text0 != null)
            {
                ProtoWriter.WriteString(text0, writer);
            }
        }

        /// <summary>
        /// Reads uid, pic, level, power and then name, matching WriteMemberInfo.
        /// </summary>
        private static MemberInfo ReadMemberInfo(MemberInfo instance, ProtoReader reader)
        {
            if (instance == null)
            {
                MemberInfo local1 = new MemberInfo();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                MemberInfo local2 = new MemberInfo();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.uid = r0;
            if (instance == null)
            {
                MemberInfo local3 = new MemberInfo();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.pic = r0;
            if (instance == null)
            {
                MemberInfo local4 = new MemberInfo();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            r0 = reader.ReadUInt32();
            instance.level = r0;
            if (instance == null)
            {
                MemberInfo local5 = new MemberInfo();
                ProtoReader.NoteObject(local5, reader);
                instance = local5;
            }
            r0 = reader.ReadUInt32();
            instance.power = r0;
            if (instance == null)
            {
                MemberInfo local6 = new MemberInfo();
                ProtoReader.NoteObject(local6, reader);
                instance = local6;
            }
            // A null string leaves any earlier name on a reused instance.
            string text0 = reader.ReadString();
            if (text0 != null)
            {
                instance.name = text0;
            }
            if (instance == null)
            {
                MemberInfo local7 = new MemberInfo();
                ProtoReader.NoteObject(local7, reader);
                instance = local7;
            }
            return instance;
        }

        /// <summary>
        /// Three unsigned 32-bit fields, uid, pic and level. These are the same leading fields as
        /// MemberInfo, without power or name.
        /// </summary>
        private static void WriteMemberSummary(MemberSummary instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MemberSummary))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MemberSummary), instance.GetType());
            }
            ProtoWriter.WriteUInt32(instance.uid, writer);
            ProtoWriter.WriteUInt32(instance.pic, writer);
            ProtoWriter.WriteUInt32(instance.level, writer);
        }

        /// <summary>
        /// Reads uid, pic and level in the order WriteMemberSummary writes them.
        /// </summary>
        private static MemberSummary ReadMemberSummary(MemberSummary instance, ProtoReader reader)
        {
            if (instance == null)
            {
                MemberSummary local1 = new MemberSummary();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                MemberSummary local2 = new MemberSummary();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.uid = r0;
            if (instance == null)
            {
                MemberSummary local3 = new MemberSummary();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.pic = r0;
            if (instance == null)
            {
                MemberSummary local4 = new MemberSummary();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            r0 = reader.ReadUInt32();
            instance.level = r0;
            if (instance == null)
            {
                MemberSummary local5 = new MemberSummary();
                ProtoReader.NoteObject(local5, reader);
                instance = local5;
            }
            return instance;
        }

        /// <summary>
        /// Three unsigned 32-bit fields followed by attackName. A null attackName writes nothing,
        /// so the record then ends after pic.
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
            string text0 = instance.attackName;
            if (text0 != null)
            {
                ProtoWriter.WriteString(text0, writer);
            }
        }

        /// <summary>
        /// Reads monsterID, uid, pic and attackName, matching WriteMonsterDead.
        /// </summary>
        private static MonsterDead ReadMonsterDead(MonsterDead instance, ProtoReader reader)
        {
            if (instance == null)
            {
                MonsterDead local1 = new MonsterDead();
                ProtoReader.NoteObject(local1, reader);
                instance = local1;
            }
            if (instance == null)
            {
                MonsterDead local2 = new MonsterDead();
                ProtoReader.NoteObject(local2, reader);
                instance = local2;
            }
            UInt32 r0 = reader.ReadUInt32();
            instance.monsterID = r0;
            if (instance == null)
            {
                MonsterDead local3 = new MonsterDead();
                ProtoReader.NoteObject(local3, reader);
                instance = local3;
            }
            r0 = reader.ReadUInt32();
            instance.uid = r0;
            if (instance == null)
            {
                MonsterDead local4 = new MonsterDead();
                ProtoReader.NoteObject(local4, reader);
                instance = local4;
            }
            r0 = reader.ReadUInt32();
            instance.pic = r0;
            if (instance == null)
            {
                MonsterDead local5 = new MonsterDead();
                ProtoReader.NoteObject(local5, reader);
                instance = local5;
            }
            // A null result keeps any attackName already on the instance.
            string text0 = reader.ReadString();
            if (text0 != null)
            {
                instance.attackName = text0;
            }
            if (instance == null)
            {
                MonsterDead local6 = new MonsterDead();
                ProtoReader.NoteObject(local6, reader);
                instance = local6;
            }
            return instance;
        }

        /// <summary>
        /// Three unsigned 32-bit fields in order: monsterID, hp, maxHp.
        /// </summary>
        private static void WriteMonsterHP(MonsterHP instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MonsterHP))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MonsterHP), instance.GetType());
            }
            ProtoWriter.WriteUInt32(instance.monsterID, writer);
            ProtoWriter.WriteUInt32(instance.hp, writer);
            ProtoWriter.WriteUInt32(instance.maxHp, writer);
        }
    }
}
