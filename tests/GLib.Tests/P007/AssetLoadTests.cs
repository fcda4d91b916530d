using System;
using System.Collections.Generic;
using GLib.Boot;
using GLib.Common;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P007
{
    /// <summary>
    /// GResources' loads with a callback on the shipped bundles, after the boot.
    /// </summary>
    public class AssetLoadTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// A load still queued behind ten running ones is cancelled (its caller gets null); the
        /// same asset asked for again then loads.
        /// </summary>
        [Fact]
        public void AnAssetWhoseQueuedLoadWasCancelledLoadsWhenAskedAgain()
        {
            Assert.Equal(new[] { "cancelled True", "again False" }, BootDomain.RunShipped<AssetLoadRun>(m_Dir, ""));
        }
    }

    public class AssetLoadRun : BootDomain
    {
        protected override string[] Job(string job)
        {
            Start(ArtsCrafts.MakiE);
            Frames.RunUntil(() => GlobalGame.Instance != null && GlobalGame.Instance.GameClient != null);
            Wait(1);

            List<string> calls = new List<string>();
            for (int i = 0; i < 10; i++)
            {
                GResources.LoadAsync<GameObject>("Prefab/UI/LogoWindow", (path, asset) => { });
            }
            GResources.LoadAsync<GameObject>("Prefab/UI/TakePhotoWindow", (path, asset) => calls.Add("cancelled " + (asset == null)));
            GResources.CancelAllAysncLoad();
            GResources.LoadAsync<GameObject>("Prefab/UI/TakePhotoWindow", (path, asset) => calls.Add("again " + (asset == null)));
            Frames.RunUntil(() => calls.Count == 2, 400);
            return calls.ToArray();
        }
    }
}
