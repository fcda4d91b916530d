/*
 * Boots the shipped program, drives both photo windows through UI commands and returns six strings
 * that the test checks by index. PhotoRun.Job writes a small PNG and asks window 8001 to show and
 * save it. It waits for the take-photo result event, then reads the saved files, then opens window
 * 8002 and clicks its take-photo button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GLib.Common;
using GLib.UI;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P003
{
    /// <summary>
    /// The photo windows, shipped (bundle 40, window ids 8001 and 8002 in UIAsyncConfig): the
    /// program boots, and the window commands open them.
    /// </summary>
    public class PhotoJobTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// The take-photo command's window shows the photo at the command's address, saves it as a
        /// PNG under the persistent data, and after the show time closes and reports
        /// "takePhotoCode"; the phone-photo window's take-photo button closes that window.
        /// </summary>
        [Fact]
        public void ThePhotoIsShownSavedAndClosedWithItsResult()
        {
            string[] seen = BootDomain.RunShipped<PhotoRun>(m_Dir, "");

            // Index 0 is the screen once the photo shows; indices 1 to 3 follow the result event;
            // 4 and 5 come from the phone-photo window.
            Assert.Contains("window TakePhotoWindow(Clone)", seen[0]);
            Assert.Contains("  Photo: image", seen[0]);
            Assert.Equal("takePhotoCode", seen[1]);
            Assert.Equal("closed", seen[2]);
            // Holds only if exactly one PNG was saved, since each saved file adds its own entry to
            // the joined string.
            Assert.Equal("PNG", seen[3]);
            Assert.Contains("  Content/TakePhoto/Text: text \"拍照\"", seen[4]);
            Assert.Equal("closed", seen[5]);
        }
    }

    public class PhotoRun : BootDomain
    {
        protected override string[] Job(string job)
        {
            Start(ArtsCrafts.MakiE);
            // Commands are sent only once the game, its timer manager and the async command
            // handler exist.
            Frames.RunUntil(() => GlobalGame.Instance != null && GlobalGame.Instance.TimerManager != null && MonoBehaviourEX<UICommandHandlerAsync>.Instance != null);
            List<string> seen = new List<string>();
            EventLog results = new EventLog(EVENT_SOURCE.EVENT_SOURCE_PLATFORM, ONLINE_EVENT.ONLINE_EVENT_TAKE_PHOTO_RESULT);
            // The source photo sits beside the save folder, not in it, so the listing below finds
            // only files the window wrote.
            string photo = Path.Combine(Application.persistentDataPath, "..", "photo.png");
            File.WriteAllBytes(photo, new Texture2D(8, 6).EncodeToPNG());

            GHelp.sendUIAysncCommand((WindowModel)8001, (ushort)OpCodeClient.Gamelogic_CreateTakePhotoWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, 0,
                new cmd_CreateTakePhotoWindow { aCommandState = AsyncCommandState.CreateCommmand, url = photo, canSave = true, showTime = 1 });
            Frames.RunUntil(() => Shown("Photo: image"));
            seen.Add(Screen());
            Frames.RunUntil(() => results.Fired.Count > 0);
            seen.Add(string.Join(",", results.Of(ONLINE_EVENT.ONLINE_EVENT_TAKE_PHOTO_RESULT)));
            seen.Add(Screen().Contains("TakePhotoWindow") ? "open" : "closed");
            string[] saved = Directory.GetFiles(Path.Combine(Application.persistentDataPath, "Zalnolor"), "*.png");
            // A PNG file begins with byte 0x89 and then the ASCII letters "PNG", so bytes 1 to 3
            // of each saved file read "PNG".
            seen.Add(string.Join(",", Array.ConvertAll(saved, png => System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(png), 1, 3))));

            GHelp.sendUIAysncCommand((WindowModel)8002, (ushort)OpCodeClient.Gamelogic_PortraitGetPhonePhotoWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, 0,
                new portraitGetPhonePhoto_Create { aCommandState = AsyncCommandState.CreateCommmand });
            Frames.RunUntil(() => Shown("Content/TakePhoto"));
            seen.Add(Screen());
            Host.Click("PortraitGetPhonePhotoWindow(Clone)/Content/TakePhoto");
            // No frames run between the click and this read, so the window must close at once.
            seen.Add(Screen().Contains("PortraitGetPhonePhotoWindow") ? "open" : "closed");
            return seen.ToArray();
        }

        private static bool Shown(string text)
        {
            return Screen().Contains(text);
        }
    }
}
