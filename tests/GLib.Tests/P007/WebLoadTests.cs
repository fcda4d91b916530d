using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P007
{
    /// <summary>
    /// CUnityWebLoadTexture and CUnityWebLoadAudioClip load a local file once and tell every
    /// caller waiting on that path, on coroutines of the _Manager's CoroutineHolderManager.
    /// </summary>
    public class WebLoadTests
    {
        public WebLoadTests()
        {
            if (CoroutineHolderManager.Instance == null)
            {
                new GameObject("CoroutineHolderManager").AddComponent<CoroutineHolderManager>();
            }
        }

        static string MissingFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// A caller told that the texture failed asks for it again, and is told of that load too.
        /// </summary>
        [Fact]
        public void ATextureAskedForAgainFromItsFailureCallbackIsAnswered()
        {
            string path = MissingFile(".png");
            List<string> calls = new List<string>();
            CUnityWebLoadTexture.Instance.LoadFileTexture(path, first =>
            {
                calls.Add("first " + (first == null));
                CUnityWebLoadTexture.Instance.LoadFileTexture(path, second => calls.Add("second " + (second == null)));
            });
            Frames.RunUntil(() => calls.Count == 2, 200);

            Assert.Equal(new[] { "first True", "second True" }, calls);
        }

        /// <summary>
        /// A caller told that the clip failed asks for it again, and is told of that load too.
        /// </summary>
        [Fact]
        public void AnAudioClipAskedForAgainFromItsFailureCallbackIsAnswered()
        {
            string path = MissingFile(".wav");
            List<string> calls = new List<string>();
            CUnityWebLoadAudioClip.Instance.LoadFileAudioClip(path, AudioType.WAV, first =>
            {
                calls.Add("first " + (first == null));
                CUnityWebLoadAudioClip.Instance.LoadFileAudioClip(path, AudioType.WAV, second => calls.Add("second " + (second == null)));
            });
            Frames.RunUntil(() => calls.Count == 2, 200);

            Assert.Equal(new[] { "first True", "second True" }, calls);
        }
    }
}
