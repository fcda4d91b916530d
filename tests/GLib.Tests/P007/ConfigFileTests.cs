/*
 * Tests ProductIni and ResourceConfigManager against files written into a fresh folder for each
 * test. AsPersistentData points the data root at that folder only while its callback runs.
 * ProductIni therefore has to be constructed inside the callback, and ResourceConfigManager.Init
 * has to run inside it, while Create may run outside. Writes are checked by opening a second
 * instance on the same folder.
 */
using System;
using GLib;
using Xunit;

namespace GLib.Tests.P007
{
    /// <summary>
    /// ProductConfig.ini and the asset bundle lists, read from the external bundle root (the
    /// stand-in's persistentDataPath, pointed at a fresh folder per test).
    /// </summary>
    public class ConfigFileTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, and Dispose
        /// removes it.
        /// </summary>
        private readonly TempDir m_Root = new TempDir();

        public void Dispose()
        {
            m_Root.Dispose();
        }

        private ProductIni OpenIni()
        {
            // The shared instance is built first, so it does not take this test's root.
            Assert.NotNull(Singleton<ProductIni>.Instance);
            // Open runs outside AsPersistentData, yet it reads this folder, so the root is taken
            // when the object is constructed.
            ProductIni ini = m_Root.AsPersistentData(() => new ProductIni());
            ini.Open();
            return ini;
        }

        [Fact]
        public void ProductIniReadsItsSectionAndKeepsWrites()
        {
            // The file has a comment line, spaces around '=', and a key that sits in another
            // section.
            m_Root.Write("ProductConfig.ini",
                "; product settings\n[ProductIni]\nServerIP = 127.0.0.1\nReleaseVer=3\nReleaseName=abc\n\n[Other]\nServerPort=9000\n");

            ProductIni ini = OpenIni();

            Assert.Equal("127.0.0.1", ini.GetString("ServerIP", ""));
            Assert.Equal(3, ini.GetInt("ReleaseVer", 1));
            // "abc" does not parse as a number, so the default 7 comes back.
            Assert.Equal(7, ini.GetInt("ReleaseName", 7));
            // ServerPort lives under [Other], so only keys in [ProductIni] are read.
            Assert.Equal(9931, ini.GetInt("ServerPort", 9931));
            Assert.Equal("pro", ini.GetString("ClusterName", "pro"));

            ini.SetString("ClusterName", "dev");
            ini.SetInt("ReleaseVer", 4);
            // A new instance sees the set values, so each Set writes to the file, and keys that
            // were not changed are kept.
            ProductIni reopened = OpenIni();
            Assert.Equal("dev", reopened.GetString("ClusterName", "pro"));
            Assert.Equal(4, reopened.GetInt("ReleaseVer", 1));
            Assert.Equal("127.0.0.1", reopened.GetString("ServerIP", ""));
        }

        [Fact]
        public void WithoutTheFileProductIniGivesTheDefaults()
        {
            ProductIni ini = OpenIni();

            Assert.Equal("", ini.GetString("ServerIP", ""));
            Assert.Equal(1, ini.GetInt("ReleaseVer", 1));
        }

        [Fact]
        public void ResourceConfigManagerReadsTheBundleListAndMap()
        {
            BinParser list = new BinParser(m_Root.Dir + "/" + ResourceConfigManager.AssetBundleListFileName);
            list.ReadBin();
            list.AddData(new AssetBundleListInfo { szName = 11, nEncypted = 1, nLocal = 1, nExternal = 1 });
            list.AddData(new AssetBundleListInfo { szName = 12, szMain = "main" });
            // Only record 11 (nEncypted 1) counts as encrypted; records with 0 or 2 do not.
            list.AddData(new AssetBundleListInfo { szName = 13, nEncypted = 2 });
            list.WriteBin();
            BinParser map = new BinParser(m_Root.Dir + "/" + ResourceConfigManager.ABMapFileName);
            map.ReadBin();
            map.AddData(new ABMapInfo { szName = 12, dstName = 500, offset = 64 });
            map.WriteBin();

            ResourceConfigManager config = new ResourceConfigManager();
            config.Create();
            // Create runs outside the root switch, while Init, which reads the lists, runs inside
            // it.
            m_Root.AsPersistentData(() => { config.Init(); return 0; });

            Assert.Equal(1, config.GetAssetBundleListData(11).nExternal);
            Assert.Null(config.GetAssetBundleListData(99));
            Assert.Equal(new[] { 11 }, config.m_EncryptsAssetBundles);
            Assert.Equal("main", config.m_MainAssetMaps[12]);
            int name;
            uint offset;
            Assert.True(config.TryGetABMapInfo(12, out name, out offset));
            Assert.Equal(500, name);
            Assert.Equal(64u, offset);
            // With no map entry, the call returns false, name keeps the requested id (13) and
            // offset is 0.
            Assert.False(config.TryGetABMapInfo(13, out name, out offset));
            Assert.Equal(13, name);
            Assert.Equal(0u, offset);
        }

        [Fact]
        public void BundlesAddedToTheListAreSavedForTheNextStart()
        {
            ResourceConfigManager config = new ResourceConfigManager();
            config.Create();
            m_Root.AsPersistentData(() => { config.Init(); return 0; });
            Assert.Empty(config.GetAssetBundleList());

            config.AddAssetBundleListData(new AssetBundleListInfo { szName = 21, nVer = 2 });
            // The added record is saved to the list file, so a fresh manager started on the same
            // folder reads it back.
            config.WriteAssetBundleListBin();

            ResourceConfigManager next = new ResourceConfigManager();
            next.Create();
            m_Root.AsPersistentData(() => { next.Init(); return 0; });
            Assert.Equal(new[] { 21 }, next.GetAssetBundleList());
            Assert.Equal(2, next.GetAssetBundleListData(21).nVer);
        }
    }
}
