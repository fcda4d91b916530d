using UnityEngine;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// The tweens: a position tween played by the engine loop ends on its end value and calls its
    /// finish action; a tween player that was cancelled plays again.
    /// </summary>
    [Collection("GlobalGame")]
    public class TweenTests
    {
        [Fact]
        public void PositionTweenEndsOnItsEndValue()
        {
            GameObject go = new GameObject("tweened");
            bool finished = false;
            PropertyTween<Vector3>.Tween<TweenPosition>(go, Vector3.zero, new Vector3(0f, 3f, 0f), 0.1f, 0f, () => finished = true);

            EngineLoop.Run(0, 0.5);

            Assert.True(finished);
            Assert.Equal(new Vector3(0f, 3f, 0f), go.transform.localPosition);
            Object.DestroyImmediate(go);
        }

        [Fact]
        public void ACancelledPlayerPlaysAgain()
        {
            GameObject go = new GameObject("player");
            TweenPlayer player = go.AddComponent<TweenPlayer>();
            player.restartIfAlreadyPlaying = false;
            player.SetDuration(0.1f);
            int finished = 0;
            player.onFinished = new UnityEngine.Events.UnityEvent();
            player.onFinished.AddListener(() => finished++);

            player.Play();
            player.Cancel();
            player.Play();
            EngineLoop.Run(0, 0.5);

            Assert.Equal(1, finished);
            Object.DestroyImmediate(go);
        }
    }
}
