/*
 * Converts a family of acknowledgement messages to and from a fixed sequence of fields with no
 * field tags, as private static helpers on the partial ProtocolSerializer type model. Each Write
 * method first rejects any runtime subtype and then emits scalars and lists in a set order. The
 * matching Read method consumes the same fields in the same order, so the two must change together
 * or every later field is misread. Lists go out as a 16-bit element count followed by the
 * elements, and nested element types are handed to their own Write/Read helpers. Readers either
 * fill an instance the caller supplies or create one, register it with NoteObject, and then fill
 * it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SanGuo.Protocol;

namespace SanGuo.Protocol
{
    public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel
    {
        /// <summary>
        /// Emits six 32-bit counters and timers followed by one byte, in exactly the order
        /// ReadNGAckMagicalBoxInfo reads them back.
        /// </summary>
        private static void WriteNGAckMagicalBoxInfo(NGAckMagicalBoxInfo value, OneBuf.ProtoWriter writer)
        {
            // This compares exact types rather than using an is-check, so a derived instance is
            // refused through ThrowUnexpectedSubtype instead of being written as its base type.
            if (value.GetType() != typeof(NGAckMagicalBoxInfo))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMagicalBoxInfo), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.silverRemainTimes, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.diamRemainTimes, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.silverOneToal, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.silverTenToal, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.freeSilverSeconds, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.freeDiamSeconds, writer);
            // diaFirstFree is written with WriteByte, so it takes one byte on the wire, unlike the
            // 32-bit fields before it, and the reader must use ReadByte at this position.
            OneBuf.ProtoWriter.WriteByte(value.diaFirstFree, writer);
        }

        /// <summary>
        /// Fills the supplied instance or a new one. Every scalar is overwritten from the stream,
        /// so earlier values on a reused instance are not kept.
        /// </summary>
        private static NGAckMagicalBoxInfo ReadNGAckMagicalBoxInfo(NGAckMagicalBoxInfo value, OneBuf.ProtoReader reader)
        {
            // With no target supplied, a fresh object is created and passed to NoteObject before
            // any field is read, so the reader has it on record while its members are still being
            // filled.
            if (value == null)
            {
                value = new NGAckMagicalBoxInfo();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            // The order of the reads must match the writer. Swapping two of these lines still
            // compiles, but it would, for example, put the diamRemainTimes value into
            // silverRemainTimes.
            value.silverRemainTimes = reader.ReadUInt32();
            value.diamRemainTimes = reader.ReadUInt32();
            value.silverOneToal = reader.ReadUInt32();
            value.silverTenToal = reader.ReadUInt32();
            value.freeSilverSeconds = reader.ReadUInt32();
            value.freeDiamSeconds = reader.ReadUInt32();
            value.diaFirstFree = reader.ReadByte();
            return value;
        }

        /// <summary>
        /// Writes the mail entities as a count-prefixed list, with each entity's layout handled by
        /// WriteNGTMailEntity.
        /// </summary>
        private static void WriteNGAckMailInfo(NGAckMailInfo value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMailInfo))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMailInfo), value.GetType());
            }
            List<NGTMailEntity> mails = value.mails;
            if (mails != null)
            {
                // The 16-bit count goes out ahead of the elements because ReadNGAckMailInfo uses
                // it as its only loop bound. There is no end marker.
                OneBuf.ProtoWriter.WriteUInt16((ushort)mails.Count, writer);
                foreach (NGTMailEntity mail in mails)
                {
                    WriteNGTMailEntity(mail, writer);
                }
            }
        }

        /// <summary>
        /// Rebuilds the mail list from a 16-bit count and that many entities.
        /// </summary>
        private static NGAckMailInfo ReadNGAckMailInfo(NGAckMailInfo value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMailInfo();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            // An existing list is reused and appended to, so reading into a pre-populated instance
            // keeps the old mails ahead of the new ones. A missing list is created first, and a
            // count of 0 leaves an empty list rather than null.
            List<NGTMailEntity> mails = value.mails ?? (value.mails = new List<NGTMailEntity>());
            // Counts down from the prefix. For example, a prefix of 3 runs the body with count 3,
            // 2 and 1, stops at 0, and adds three entries.
            for (ushort count = reader.ReadUInt16(); count != 0; count--)
            {
                // Passing null makes ReadNGTMailEntity produce a new object for each element
                // instead of reusing one.
                mails.Add(ReadNGTMailEntity(null, reader));
            }
            return value;
        }

        /// <summary>
        /// Writes the mail ids as a count prefix followed by one 64-bit value per id.
        /// </summary>
        private static void WriteNGAckMailList(NGAckMailList value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMailList))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMailList), value.GetType());
            }
            List<ulong> mailIds = value.mailsID;
            if (mailIds != null)
            {
                OneBuf.ProtoWriter.WriteUInt16((ushort)mailIds.Count, writer);
                foreach (ulong mailId in mailIds)
                {
                    OneBuf.ProtoWriter.WriteUInt64(mailId, writer);
                }
            }
        }

        private static NGAckMailList ReadNGAckMailList(NGAckMailList value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMailList();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            // Same append-or-create rule as the mail entities: ids already in mailsID stay, and
            // the decoded ids are added after them.
            List<ulong> mailIds = value.mailsID ?? (value.mailsID = new List<ulong>());
            for (ushort count = reader.ReadUInt16(); count != 0; count--)
            {
                // Each element is a plain 64-bit read with no nested helper, matching WriteUInt64
                // on the write side.
                mailIds.Add(reader.ReadUInt64());
            }
            return value;
        }

        /// <summary>
        /// Writes three 32-bit fields and then the member list. Because the list comes last, the
        /// scalars sit at fixed positions at the front.
        /// </summary>
        private static void WriteNGAckMatchInfo(NGAckMatchInfo value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMatchInfo))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMatchInfo), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.bossid, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.leaderid, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.limitlv, writer);
            List<MemberInfo> members = value.members;
            if (members != null)
            {
                OneBuf.ProtoWriter.WriteUInt16((ushort)members.Count, writer);
                foreach (MemberInfo member in members)
                {
                    WriteMemberInfo(member, writer);
                }
            }
        }

        /// <summary>
        /// Reads bossid, leaderid and limitlv before the member count, in the writer's order.
        /// </summary>
        private static NGAckMatchInfo ReadNGAckMatchInfo(NGAckMatchInfo value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMatchInfo();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.bossid = reader.ReadUInt32();
            value.leaderid = reader.ReadUInt32();
            value.limitlv = reader.ReadUInt32();
            // Members are appended to any existing list, and each one is decoded fresh by
            // ReadMemberInfo.
            List<MemberInfo> members = value.members ?? (value.members = new List<MemberInfo>());
            for (ushort count = reader.ReadUInt16(); count != 0; count--)
            {
                members.Add(ReadMemberInfo(null, reader));
            }
            return value;
        }

        /// <summary>
        /// Writes two 32-bit fields and then nests the camp data inline. The nested bytes follow
        /// dwGiftId directly, with no length of their own.
        /// </summary>
        private static void WriteNGAckMatrixFrom(NGAckMatrixFrom value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMatrixFrom))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMatrixFrom), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.dwType, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.dwGiftId, writer);
            NGReqSaveCamp heros = value.heros;
            if (heros != null)
            {
                WriteNGReqSaveCamp(heros, writer);
            }
        }

        /// <summary>
        /// Reads the two ids and then lets ReadNGReqSaveCamp decode the nested camp data.
        /// </summary>
        private static NGAckMatrixFrom ReadNGAckMatrixFrom(NGAckMatrixFrom value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMatrixFrom();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.dwType = reader.ReadUInt32();
            value.dwGiftId = reader.ReadUInt32();
            // The existing heros object is handed to the nested reader so it can be filled in
            // place. The result is assigned back only when it is non-null, so a null return leaves
            // whatever value.heros already held.
            NGReqSaveCamp heros = ReadNGReqSaveCamp(value.heros, reader);
            if (heros != null)
            {
                value.heros = heros;
            }
            return value;
        }

        /// <summary>
        /// Layout is mineid, then the coin list, then the item list (each with its own 16-bit
        /// count), and finally harvesttime.
        /// </summary>
        private static void WriteNGAckMineHarvest(NGAckMineHarvest value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMineHarvest))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMineHarvest), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.mineid, writer);
            List<IdCount> coins = value.coin;
            if (coins != null)
            {
                OneBuf.ProtoWriter.WriteUInt16((ushort)coins.Count, writer);
                foreach (IdCount coin in coins)
                {
                    WriteIdCount(coin, writer);
                }
            }
            // The second list uses the same element type and encoding as the first. Only its
            // position after the coin list tells the reader which is which.
            List<IdCount> items = value.list;
            if (items != null)
            {
                OneBuf.ProtoWriter.WriteUInt16((ushort)items.Count, writer);
                foreach (IdCount item in items)
                {
                    WriteIdCount(item, writer);
                }
            }
            // harvesttime comes after both variable-length lists, so the reader reaches it only
            // after consuming every coin and item entry.
            OneBuf.ProtoWriter.WriteUInt32(value.harvesttime, writer);
        }

        private static NGAckMineHarvest ReadNGAckMineHarvest(NGAckMineHarvest value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMineHarvest();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.mineid = reader.ReadUInt32();
            // Coins are read before items, mirroring the writer. Each list has its own count
            // prefix and is appended to any existing contents.
            List<IdCount> coins = value.coin ?? (value.coin = new List<IdCount>());
            for (ushort count = reader.ReadUInt16(); count != 0; count--)
            {
                coins.Add(ReadIdCount(null, reader));
            }
            List<IdCount> items = value.list ?? (value.list = new List<IdCount>());
            // This loop declares a fresh count from the second prefix. It is independent of the
            // coin loop above, which has already run down to zero.
            for (ushort count = reader.ReadUInt16(); count != 0; count--)
            {
                items.Add(ReadIdCount(null, reader));
            }
            // Read last because it sits after both lists in the stream.
            value.harvesttime = reader.ReadUInt32();
            return value;
        }

        /// <summary>
        /// Writes the mine id and an end time as two 32-bit values.
        /// </summary>
        private static void WriteNGAckMineLevelUp(NGAckMineLevelUp value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMineLevelUp))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMineLevelUp), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.mineid, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.endtime, writer);
        }

        /// <summary>
        /// Overwrites mineid and endtime on the target in the same order they were written.
        /// </summary>
        private static NGAckMineLevelUp ReadNGAckMineLevelUp(NGAckMineLevelUp value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMineLevelUp();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.mineid = reader.ReadUInt32();
            value.endtime = reader.ReadUInt32();
            return value;
        }

        /// <summary>
        /// Writes the mine entries as a count-prefixed list, delegating each entry to
        /// WriteNewCampResData.
        /// </summary>
        private static void WriteNGAckMineList(NGAckMineList value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMineList))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMineList), value.GetType());
            }
            List<NewCampResData> mines = value.list;
            if (mines != null)
            {
                OneBuf.ProtoWriter.WriteUInt16((ushort)mines.Count, writer);
                foreach (NewCampResData mine in mines)
                {
                    WriteNewCampResData(mine, writer);
                }
            }
        }

        private static NGAckMineList ReadNGAckMineList(NGAckMineList value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMineList();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            // Mine entries are appended to any existing list, and each is decoded as a new object
            // through ReadNewCampResData.
            List<NewCampResData> mines = value.list ?? (value.list = new List<NewCampResData>());
            for (ushort count = reader.ReadUInt16(); count != 0; count--)
            {
                mines.Add(ReadNewCampResData(null, reader));
            }
            return value;
        }

        /// <summary>
        /// Writes the mine id followed by speedtime, both as 32-bit values.
        /// </summary>
        private static void WriteNGAckMineSpeedUp(NGAckMineSpeedUp value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMineSpeedUp))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMineSpeedUp), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.mineid, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.speedtime, writer);
        }

        /// <summary>
        /// Reads mineid then speedtime, matching WriteNGAckMineSpeedUp.
        /// </summary>
        private static NGAckMineSpeedUp ReadNGAckMineSpeedUp(NGAckMineSpeedUp value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMineSpeedUp();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.mineid = reader.ReadUInt32();
            value.speedtime = reader.ReadUInt32();
            return value;
        }

        /// <summary>
        /// Writes the mine id followed by harvesttime, both as 32-bit values.
        /// </summary>
        private static void WriteNGAckMineUnlock(NGAckMineUnlock value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMineUnlock))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMineUnlock), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.mineid, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.harvesttime, writer);
        }

        /// <summary>
        /// Reads mineid then harvesttime, matching WriteNGAckMineUnlock.
        /// </summary>
        private static NGAckMineUnlock ReadNGAckMineUnlock(NGAckMineUnlock value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMineUnlock();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.mineid = reader.ReadUInt32();
            value.harvesttime = reader.ReadUInt32();
            return value;
        }

        /// <summary>
        /// Writes the monster id followed by a count-prefixed list of HeroHP entries.
        /// </summary>
        private static void WriteNGAckMonsterDetail(NGAckMonsterDetail value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMonsterDetail))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMonsterDetail), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.monsterID, writer);
            List<HeroHP> heros = value.heros;
            if (heros != null)
            {
                OneBuf.ProtoWriter.WriteUInt16((ushort)heros.Count, writer);
                foreach (HeroHP hero in heros)
                {
                    WriteHeroHP(hero, writer);
                }
            }
        }

        private static NGAckMonsterDetail ReadNGAckMonsterDetail(NGAckMonsterDetail value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMonsterDetail();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.monsterID = reader.ReadUInt32();
            // HeroHP entries are appended after any already present, and a zero count still leaves
            // a non-null list.
            List<HeroHP> heros = value.heros ?? (value.heros = new List<HeroHP>());
            for (ushort count = reader.ReadUInt16(); count != 0; count--)
            {
                heros.Add(ReadHeroHP(null, reader));
            }
            return value;
        }

        /// <summary>
        /// The whole message is a single 32-bit user id.
        /// </summary>
        private static void WriteNGAckMsgLogoutGame(NGAckMsgLogoutGame value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckMsgLogoutGame))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckMsgLogoutGame), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.userID, writer);
        }

        /// <summary>
        /// Fills only userID, so a reused instance keeps nothing else from this stream.
        /// </summary>
        private static NGAckMsgLogoutGame ReadNGAckMsgLogoutGame(NGAckMsgLogoutGame value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckMsgLogoutGame();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.userID = reader.ReadUInt32();
            return value;
        }

        /// <summary>
        /// The fields mix widths: 32-bit version, 16-bit zone, three 32-bit counters, one byte for
        /// byRankDown, and then the target list.
        /// </summary>
        private static void WriteNGAckNewArenaMatchList(NGAckNewArenaMatchList value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckNewArenaMatchList))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckNewArenaMatchList), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.version, writer);
            // zone is written with WriteUInt16, so the reader must use ReadUInt16 at this
            // position. A 32-bit read here would shift every later field.
            OneBuf.ProtoWriter.WriteUInt16(value.zone, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.rank, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.leftFightTimes, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.payTimes, writer);
            OneBuf.ProtoWriter.WriteByte(value.byRankDown, writer);
            List<NGTArenaRankUid> targets = value.targets;
            if (targets != null)
            {
                OneBuf.ProtoWriter.WriteUInt16((ushort)targets.Count, writer);
                foreach (NGTArenaRankUid target in targets)
                {
                    WriteNGTArenaRankUid(target, writer);
                }
            }
        }

        /// <summary>
        /// Reads the scalars at the same widths and in the same order as the writer, then appends
        /// the targets.
        /// </summary>
        private static NGAckNewArenaMatchList ReadNGAckNewArenaMatchList(NGAckNewArenaMatchList value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckNewArenaMatchList();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.version = reader.ReadUInt32();
            value.zone = reader.ReadUInt16();
            value.rank = reader.ReadUInt32();
            value.leftFightTimes = reader.ReadUInt32();
            value.payTimes = reader.ReadUInt32();
            // byRankDown is read as a single byte, just before the 16-bit count of the target
            // list.
            value.byRankDown = reader.ReadByte();
            List<NGTArenaRankUid> targets = value.targets ?? (value.targets = new List<NGTArenaRankUid>());
            for (ushort count = reader.ReadUInt16(); count != 0; count--)
            {
                // Each target is decoded as a new NGTArenaRankUid and appended to any existing
                // entries.
                targets.Add(ReadNGTArenaRankUid(null, reader));
            }
            return value;
        }

        /// <summary>
        /// Writes two 32-bit ids followed by a count-prefixed list of 32-bit role values.
        /// </summary>
        private static void WriteNGAckNewZoneRanks(NGAckNewZoneRanks value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckNewZoneRanks))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckNewZoneRanks), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.zoneId, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.version, writer);
            List<uint> roles = value.roles;
            if (roles != null)
            {
                OneBuf.ProtoWriter.WriteUInt16((ushort)roles.Count, writer);
                foreach (uint role in roles)
                {
                    OneBuf.ProtoWriter.WriteUInt32(role, writer);
                }
            }
        }

        /// <summary>
        /// zoneId is read before version, mirroring the writer.
        /// </summary>
        private static NGAckNewZoneRanks ReadNGAckNewZoneRanks(NGAckNewZoneRanks value, OneBuf.ProtoReader reader)
        {
            if (value == null)
            {
                value = new NGAckNewZoneRanks();
                OneBuf.ProtoReader.NoteObject(value, reader);
            }
            value.zoneId = reader.ReadUInt32();
            value.version = reader.ReadUInt32();
            List<uint> roles = value.roles ?? (value.roles = new List<uint>());
            for (ushort count = reader.ReadUInt16(); count != 0; count--)
            {
                // Roles are plain 32-bit reads appended to any existing list.
                roles.Add(reader.ReadUInt32());
            }
            return value;
        }

        /// <summary>
        /// Writes prestigelv and prestigeexp as 32-bit values, then the officiallist entries
        /// through Writeofficelist after a 16-bit count.
        /// </summary>
        private static void WriteNGAckOfficeInfo(NGAckOfficeInfo value, OneBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(NGAckOfficeInfo))
            {
                OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckOfficeInfo), value.GetType());
            }
            OneBuf.ProtoWriter.WriteUInt32(value.prestigelv, writer);
            OneBuf.ProtoWriter.WriteUInt32(value.prestigeexp, writer);
            List<officelist> offices = value.officiallist;
            if (offices != null)
            {
                OneBuf.ProtoWriter.WriteUInt16((ushort)offices.Count, writer);
                foreach (officelist office in offices)
                {
                    Writeofficelist(office, writer);
                }
            }
        }
    }
}
