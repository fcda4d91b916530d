using System.Collections.Generic;
using System.IO;
using GLib.Common;
using GLib.UI;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P003
{
    /// <summary>
    /// J16, the take-photo window as its create command runs it (UICommandHandlerAsync shows the
    /// window and hands it the command): the photo at the command's address is shown, saved by the
    /// capture module as a PNG under the persistent data, and after the show time the window closes
    /// and reports the result under "takePhotoCode".
    /// </summary>
    [Collection("GlobalGame")]
    public class PhotoJobTests
    {
        const string WindowPrefab = @"{ ""rectTransform"": {}, ""components"": [
            { ""type"": ""Canvas"" },
            { ""type"": ""GLib.UI.TakePhotoWindow"", ""fields"": { ""m_blackBG"": {""ref"": ""Black""}, ""m_photo"": {""ref"": ""Photo""} } } ],
          ""children"": [
            { ""name"": ""Black"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Image"" } ] },
            { ""name"": ""Photo"", ""rectTransform"": {}, ""components"": [ { ""type"": ""UnityEngine.UI.Image"" } ] } ] }";

        [Fact]
        public void ThePhotoIsShownSavedAndClosedWithItsResult()
        {
            TestGame game = P003Ui.Install();
            CTimerManager timers = new CTimerManager();
            timers.Create();
            game.TimerManager = timers;
            game.ControlManager = new CControlManager();
            game.CoroutineHost = MonoBehaviourEX<GSpawnPool>.Instance;
            // As the boot's _Manager prefab holds them: the coroutine holders, and the platform plug-in.
            GameObject manager = GameObject.Find("_Manager(Clone)") ?? new GameObject("_Manager(Clone)");
            if (MonoBehaviourEX<CoroutineHolderManager>.Instance == null)
            {
                manager.AddComponent<CoroutineHolderManager>();
            }
            Assert.NotNull(PluginPlatform.Instance.Plugin());
            EventLog results = new EventLog(EVENT_SOURCE.EVENT_SOURCE_PLATFORM, ONLINE_EVENT.ONLINE_EVENT_TAKE_PHOTO_RESULT);
            string saved = Path.Combine(Application.persistentDataPath, "Zalnolor");
            string[] before = Directory.Exists(saved) ? Directory.GetFiles(saved) : new string[0];
            string photo = Path.Combine(Path.GetTempPath(), "glib-photo-" + System.Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(photo, new Texture2D(8, 6).EncodeToPNG());
            P003Ui.Resource("UI/TakePhotoWindow.prefab", WindowPrefab);
            TakePhotoWindow window = Object.Instantiate(Resources.Load<GameObject>("UI/TakePhotoWindow")).GetComponent<TakePhotoWindow>();

            window.Show();
            window.ShowWindow(new cmd_CreateTakePhotoWindow { url = photo, canSave = true, showTime = 1 });
            Frames.RunUntil(() => { timers.Dispatch(); return results.Of(ONLINE_EVENT.ONLINE_EVENT_TAKE_PHOTO_RESULT).Count > 0; });
            File.Delete(photo);

            Assert.Equal(new List<object> { "takePhotoCode" }, results.Of(ONLINE_EVENT.ONLINE_EVENT_TAKE_PHOTO_RESULT));
            Assert.False(window != null && window.gameObject.activeSelf);
            string png = Assert.Single(Directory.GetFiles(saved), f => System.Array.IndexOf(before, f) < 0);
            Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(png), 1, 3));
            File.Delete(png);
        }
    }
}
