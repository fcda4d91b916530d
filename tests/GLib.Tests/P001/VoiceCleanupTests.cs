using System;
using System.IO;
using GLib.Common;
using Xunit;

namespace GLib.Tests.P001
{
    /// <summary>
    /// The recordings' clean-up: when the game starts, CVoiceControl deletes the recorded wavs that are seven
    /// days old or more and keeps the newer ones.
    /// </summary>
    [Collection("GlobalGame")]
    public class VoiceCleanupTests
    {
        [Fact]
        public void WavsAWeekOldOrMoreGoAndNewerOnesStay()
        {
            string dir = GVoiceManager.Instance.GetVoiceDirPath();
            string old = Path.Combine(dir, "old-" + Guid.NewGuid().ToString("N") + ".wav");
            string recent = Path.Combine(dir, "recent-" + Guid.NewGuid().ToString("N") + ".wav");
            File.WriteAllText(old, "RIFF");
            File.WriteAllText(recent, "RIFF");
            // The file system gives a file's creation time as its last write time here.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-7).AddHours(-1));
            File.SetLastWriteTime(recent, DateTime.Now.AddDays(-6));

            Assert.True(new CVoiceControl().Create());

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
            File.Delete(recent);
        }
    }
}
