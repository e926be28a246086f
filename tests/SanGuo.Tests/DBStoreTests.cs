/*
 * Tests DBStore's WorldBoss table through both of the game's load paths. Each test gets its store
 * from NewStore, which sets EngineHost.DataPath and swaps the static DBStore.instance, so each
 * test works on a store it made. The first reads the XML fixtures, also under a comma-decimal
 * culture. The second serializes the loaded XML to a .pro file, feeds those bytes back through
 * dbBytes and xmlProtoInfos with loadFromXML off, and compares the fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SanGuo.DB;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// The data tables through DBStore, as the game calls them: XML under Assets/Resources/DB, and
    /// the binary tables (dbBytes + xmlProtoInfos).
    /// </summary>
    public class DBStoreTests
    {
        private static readonly string TestAssets = Path.Combine(AppContext.BaseDirectory, "Data", "DB", "Assets");

        private static DBStoreEx NewStore(string dataPath)
        {
            // The data path is set before the store is built, and the new store replaces the
            // shared instance that game code reads.
            EngineHost.DataPath = dataPath;
            DBStore.instance = new DBStoreEx();
            return DBStore.instance;
        }

        [Fact]
        public void XmlTableAnswersLookupsByItsKey()
        {
            DBStoreEx store = NewStore(TestAssets);

            WorldBoss boss = store.getWorldBoss(1);
            Assert.Equal(new List<int> { 101, 102 }, boss.BuffHeroList);
            Assert.Equal(1.5f, boss.Zoom);
            Assert.Equal(new[] { 1001, 5, 1002, 1 }, boss.ChallengeAward.SelectMany(x => new[] { x.id, x.count }));
            Assert.Empty(store.getWorldBoss(2).BuffHeroList);
            Assert.Equal(string.Empty, store.getWorldBoss(2).BossDes);
            // No entry has key 3, so the lookup returns null rather than throwing.
            Assert.Null(store.getWorldBoss(3));

            // A device whose locale writes 1,5 (and 1.000) still reads the table's 1.5.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The clone starts from invariant settings, and only its separators change, so 1.5
            // would print as 1,5.
            CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo.CurrentCulture = comma;
            try
            {
                Assert.Equal(1.5f, NewStore(TestAssets).getWorldBoss(1).Zoom);
            }
            finally
            {
                // The culture is restored in finally so later tests don't inherit the comma
                // separator.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SerializedTableReadsBackThroughTheBinaryPath()
        {
            DBStoreEx xmlStore = NewStore(TestAssets);
            xmlStore.LoadWorldBoss();
            // A Guid suffix keeps concurrent runs from sharing or deleting each other's folder.
            string temp = Path.Combine(Path.GetTempPath(), "SanGuoDBStoreTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            // Repointing the data path makes the serializer write under temp/Z_DBTemp, where the
            // next read looks.
            EngineHost.DataPath = temp;
            xmlStore.SelfSerializeWorldBoss();
            byte[] table = File.ReadAllBytes(Path.Combine(temp, "Z_DBTemp", "WorldBoss.pro"));
            List<WorldBoss> written = xmlStore.dbStoreList.listWorldBoss;

            // The blob holds several tables; this one starts after three bytes of another.
            DBStoreEx store = NewStore(temp);
            store.loadFromXML = false;
            // The three filler bytes are why the table's offset below is 3.
            store.dbBytes = new byte[] { 7, 7, 7 }.Concat(table).ToArray();
            store.xmlProtoInfos.Add("WorldBoss", new DBStore.XMLProtoInfo { xmlName = "WorldBoss", offset = 3, size = table.Length });
            // The folder is gone before any lookup, so no file under temp is left for the lookups
            // to read.
            Directory.Delete(temp, true);

            Assert.Equal(2, store.WorldBossDic().Count);
            foreach (WorldBoss expected in written)
            {
                WorldBoss actual = store.getWorldBoss(expected.ID);
                Assert.Equal(expected.Name, actual.Name);
                Assert.Equal(expected.Zoom, actual.Zoom);
                Assert.Equal(expected.BuffHeroList, actual.BuffHeroList);
                Assert.Equal(expected.OpenSoundDelay, actual.OpenSoundDelay);
                // Each award is folded into one number, so id 1001 with count 5 compares as
                // 100105.
                Assert.Equal(expected.ChallengeAward.Select(x => x.id * 100 + x.count), actual.ChallengeAward.Select(x => x.id * 100 + x.count));
            }
        }
    }
}
