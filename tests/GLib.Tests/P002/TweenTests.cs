using UnityEngine;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// The tweens: a position tween played by the engine loop ends on its end value and calls its
    /// finish action.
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
    }
}
