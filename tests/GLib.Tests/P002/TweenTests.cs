using Effect;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// The tweens: Interpolate's linear ease runs from the start value to start plus distance, and a
    /// position tween played by the engine loop ends on its end value and calls its finish action.
    /// </summary>
    [Collection("GlobalGame")]
    public class TweenTests
    {
        [Fact]
        public void LinearEaseHitsBothEndPointsAndStaysAtTheEnd()
        {
            Interpolate.Function ease = Interpolate.Ease(Interpolate.EaseType.Linear);

            Assert.Equal(2f, ease(2f, 6f, 0f, 3f));
            Assert.Equal(5f, ease(2f, 6f, 1.5f, 3f));
            Assert.Equal(8f, ease(2f, 6f, 3f, 3f));
            Assert.Equal(8f, ease(2f, 6f, 4f, 3f));
            Assert.Equal(new Vector3(1f, 2f, 3f), Interpolate.Ease(ease, Vector3.zero, new Vector3(1f, 2f, 3f), 3f, 3f));
        }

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
    }
}
