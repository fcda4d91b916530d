/*
 * Checks the combination manager with a sink that records its callbacks. Each test makes a fresh
 * manager, registers press-down or press-up combinations for one game object, then sends ray
 * events or fires a key. It then compares the recorded calls, in order.
 */
using System.Collections.Generic;
using Xunit;
using GameObject = UnityEngine.GameObject;

namespace GLib.Tests.P004
{
    /// <summary>
    /// The combination manager the rig's input hands key and ray events to: an object's sink gets
    /// the combinations it registered for that object.
    /// </summary>
    public class CombinationTests
    {
        /// <summary>
        /// Each callback is recorded as text, "down" with its types joined by '+', or "up" with one
        /// type. The ray-type properties start as empty instances.
        /// </summary>
        class Sink : ICombinactionExecuteSink
        {
            public readonly List<string> Calls = new List<string>();
            public List<cmd_OneRayChange> m_eventRayTypes { get; set; } = new List<cmd_OneRayChange>();
            public cmd_OneRayChange m_RayEnterType { get; set; } = new cmd_OneRayChange();
            public cmd_OneRayChange m_RayGrapType { get; set; } = new cmd_OneRayChange();
            public cmd_OneRayChange m_RayPressType { get; set; } = new cmd_OneRayChange();
            public cmd_OneRayChange m_RaySelectType { get; set; } = new cmd_OneRayChange();

            public void OnPressDownExecute(List<EventType> eventTypes, EventCallBackParameter param)
            {
                Calls.Add("down " + string.Join("+", eventTypes));
            }

            public void OnPressUpExecute(EventType eventType, EventCallBackParameter param = null)
            {
                Calls.Add("up " + eventType);
            }
        }

        /// <summary>
        /// The parameter carries the object and the same event type as its trigger module, so the
        /// manager can match the ray to the object's registrations.
        /// </summary>
        static void Ray(G_CombinactionManager manager, Sink sink, GameObject go, EventType type)
        {
            manager.SendRayEvent(sink, type, new EventCallBackParameter { obj = go, triggerModule = type });
        }

        [Fact]
        public void AnObjectThatRegistersAPressAgainAfterUnregisteringGetsIt()
        {
            G_CombinactionManager manager = new G_CombinactionManager();
            GameObject go = new GameObject("Part");
            Sink sink = new Sink();
            // Register, unregister and register again, for down and up alike: the expected list
            // holds exactly one call of each kind, so the last registration counts once.
            manager.RegPressDownCombination(go, sink, EventType.EventPress);
            manager.UnRegPressDownCombination(go, sink, EventType.EventPress);
            manager.RegPressDownCombination(go, sink, EventType.EventPress);
            manager.RegPressUpCombination(go, sink, EventType.PC_Key1);
            manager.UnRegPressUpCombination(go, sink, EventType.PC_Key1);
            manager.RegPressUpCombination(go, sink, EventType.PC_Key1);

            Ray(manager, sink, go, EventType.EventPress);
            manager.FirePressUpConbinationKey(EventType.PC_Key1);

            Assert.Equal(new[] { "down " + EventType.EventPress, "up " + EventType.PC_Key1 }, sink.Calls);
            GameObject.DestroyImmediate(go);
        }

        [Fact]
        public void AToggleCountsOnceAndNotAgainOnTheNextRay()
        {
            G_CombinactionManager manager = new G_CombinactionManager();
            GameObject go = new GameObject("Toggle");
            Sink sink = new Sink();
            manager.RegPressDownCombination(go, sink, EventType.UI_ONTOGGLE);

            Ray(manager, sink, go, EventType.UI_ONTOGGLE);
            // The object was registered only for UI_ONTOGGLE, and the expected list holds just the
            // toggle's call, so this press ray must add nothing.
            Ray(manager, sink, go, EventType.EventPress);

            Assert.Equal(new[] { "down " + EventType.UI_ONTOGGLE }, sink.Calls);
            GameObject.DestroyImmediate(go);
        }
    }
}
