/*
 * Checks that messages written by CommonFunc.GetMSGStream read back through
 * CommonFunc.ReadMSGByStream with the same field values. RoundTrip is the shared path: it encodes
 * a message, takes the stream's bytes and decodes them into a fresh instance, so most tests only
 * build a message and compare fields. One test pins the exact byte layout of a rank list. Others
 * cover a null nested member, a subclass passed under its base type, and a message cut short by
 * one byte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SanGuo.Protocol;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// Messages through CommonFunc and ProtocolSerializer, as the proxies send and read them.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Adds nothing to its base, so SubclassInstanceIsRefused can pass an instance whose
        /// runtime type differs from the type argument NGAckRankList.
        /// </summary>
        private class RankListFromElsewhere : NGAckRankList
        {
        }

        /// <summary>
        /// Needs a parameterless constructor because the decoded copy is built empty with new T()
        /// and filled in place by ReadMSGByStream. The result is a separate object, so equal fields
        /// show that the bytes carried them.
        /// </summary>
        private static T RoundTrip<T>(T msg) where T : new()
        {
            MemoryStream stream = CommonFunc.GetMSGStream(msg);
            T back = new T();
            // ToArray returns the whole written buffer whatever the stream's position is, so the
            // reader sees every byte GetMSGStream produced.
            CommonFunc.ReadMSGByStream(back, stream.ToArray());
            return back;
        }

        [Fact]
        public void MessageWithListAndStringSurvivesEncodeAndDecode()
        {
            // The notify string mixes multibyte characters with ASCII, so the string's encoded
            // length and content are both exercised.
            NGTopArenaAckSelfInfo info = new NGTopArenaAckSelfInfo { dwUserId = 70001, byZoneId = 2, strSelfNotify = "守城 ok", hadBuyCount = 3 };
            info.vecTeams.Add(new TopArenaOneTeam { dwFormId = 5, byGiftId = 1, dwTeamPower = 123456 });
            info.vecTeams.Add(new TopArenaOneTeam { dwFormId = 6 });
            // Eight distinct byte values make a swapped or shortened 64-bit field fail the last
            // comparison.
            info.vecTeams[0].vecTeamHero.id3 = 0x1122334455667788UL;

            NGTopArenaAckSelfInfo back = RoundTrip(info);

            Assert.Equal(70001u, back.dwUserId);
            Assert.Equal((byte)2, back.byZoneId);
            Assert.Equal("守城 ok", back.strSelfNotify);
            Assert.Equal(3u, back.hadBuyCount);
            Assert.Equal(new uint[] { 5, 6 }, back.vecTeams.ConvertAll(t => t.dwFormId));
            Assert.Equal(123456u, back.vecTeams[0].dwTeamPower);
            Assert.Equal(0x1122334455667788UL, back.vecTeams[0].vecTeamHero.id3);
        }

        [Fact]
        public void RankListBytesFollowTheCommentedLayout()
        {
            NGAckRankList list = new NGAckRankList { type = 3, total = 0x01020304, selfscore = 7 };
            list.listdata.Add(new TRankItem { rank = 1, uid = 42, score = 900 });
            list.listdata.Add(new TRankItem { rank = 2, uid = 43, score = 800 });

            byte[] bytes = CommonFunc.GetMSGStream(list).ToArray();

            // 1-byte type, 4-byte total, 4-byte selfscore, u16 count, then the items.
            Assert.Equal(new byte[] { 3, 4, 3, 2, 1, 7, 0, 0, 0, 2, 0 }, bytes[..11]);
            // The first eleven bytes are little-endian: type 3 is one byte, total 0x01020304 is
            // written 4, 3, 2, 1, selfscore 7 is 7, 0, 0, 0, and the count 2 is 2, 0. Each of the
            // two items then takes 16 bytes, 11 + 32 = 43 in all.
            Assert.Equal(11 + 2 * 16, bytes.Length);
            NGAckRankList back = new NGAckRankList();
            CommonFunc.ReadMSGByStream(back, bytes);
            Assert.Equal(new uint[] { 42, 43 }, back.listdata.ConvertAll(i => i.uid));
            Assert.Equal(800u, back.listdata[1].score);
        }

        [Fact]
        public void MessageWithoutGeneratedMethodsSurvivesTheRuntimePath()
        {
            TeamAward award = new TeamAward { uid = 9, name = "张飞" };
            award.awards.Add(new IdCount { id = 1001, count = 5 });

            TeamAward back = RoundTrip(award);

            Assert.Equal(9u, back.uid);
            Assert.Equal("张飞", back.name);
            Assert.Equal(1001u, back.awards[0].id);
            Assert.Equal(5u, back.awards[0].count);
        }

        [Fact]
        public void GeneratedWriterAndRuntimeReaderAgree()
        {
            // NGAckBattleLeagueLobbyInfo has a generated writer only; the runtime reads it back.
            NGAckBattleLeagueLobbyInfo info = new NGAckBattleLeagueLobbyInfo { id = 8, memberCount = 30, leaderName = "刘备", oposition = 2, broad = "hi" };
            info.condition.lmax = 99;
            info.leagueFlag.shape = 4;

            NGAckBattleLeagueLobbyInfo back = RoundTrip(info);

            Assert.Equal((ushort)30, back.memberCount);
            Assert.Equal("刘备", back.leaderName);
            Assert.Equal(2u, back.oposition);
            Assert.Equal("hi", back.broad);
            Assert.Equal(99u, back.condition.lmax);
            Assert.Equal((byte)4, back.leagueFlag.shape);
        }

        [Fact]
        public void SubclassInstanceIsRefused()
        {
            Assert.Throws<InvalidOperationException>(() => CommonFunc.GetMSGStream<NGAckRankList>(new RankListFromElsewhere()));
        }

        [Fact]
        public void RoomJoinWithoutAMemberReadsBack()
        {
            NGAckRoomJoin back = RoundTrip(new NGAckRoomJoin { roomId = 501, member = null });

            Assert.Equal(501u, back.roomId);
            // The member sent as null is expected back as an object with uid 0, not as null.
            Assert.Equal(0u, back.member.uid);
        }

        [Fact]
        public void TruncatedMessageFailsToRead()
        {
            byte[] bytes = CommonFunc.GetMSGStream(new NGAckRankList { type = 1 }).ToArray();

            // With type 1 and no items the message is just the eleven header bytes. Dropping the
            // last byte leaves the u16 count one byte short, and the read must throw rather than
            // return a partial message.
            Assert.Throws<EndOfStreamException>(() => CommonFunc.ReadMSGByStream(new NGAckRankList(), bytes[..^1]));
        }
    }
}
