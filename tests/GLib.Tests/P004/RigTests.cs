using System;
using GLib.Common;
using GLib.Tests.P002;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace GLib.Tests.P004
{
    /// <summary>
    /// The PC rig's view (the shipped Prefab/Boot/XRRig_PC): AreaHelp, started by the rig,
    /// takes the scene scripts' view events, and PcClient orbits the main camera on a drag.
    /// </summary>
    public class RigTests : IDisposable
    {
        private readonly TempDir m_Dir = new TempDir();

        public void Dispose()
        {
            m_Dir.Dispose();
        }

        /// <summary>
        /// The scene scripts' events 76, 73 and 74 (scene changes, reset view, scene begins) set
        /// the rig camera's field of view; a drag on the view (0.1 degree a pixel: elevation 35 - 5,
        /// azimuth 135 - 10) puts the main camera 10 from (5000, 0, 0), looking at it.
        /// </summary>
        [Fact]
        public void TheRigTakesTheViewEventsAndADragOrbitsTheMainCamera()
        {
            float up = 30 * Mathf.Deg2Rad, round = 125 * Mathf.Deg2Rad;
            Vector3 orbit = new Vector3(5000, 0, 0) + 10 * new Vector3(Mathf.Cos(up) * Mathf.Cos(round), Mathf.Sin(up), Mathf.Cos(up) * Mathf.Sin(round));
            Assert.Equal(new[] { "55 60 35", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.##} {1:0.##} {2:0.##} True", orbit.x, orbit.y, orbit.z) },
                BootDomain.RunShipped<RigRun>(m_Dir, "rig"));
        }
    }

    public class RigRun : CraftRun
    {
        protected override void Run(string job)
        {
            Camera camera = Camera.main;
            byte script = (byte)EventEngine.EEventSourceType.ESET_SCRIPT;
            string views = "";
            GHelp.FireExecute(76, script, 0, 12);
            views += camera.fieldOfView;
            GHelp.FireExecute(73, script, 0, null);
            views += " " + camera.fieldOfView;
            GHelp.FireExecute(74, script, 0, null);
            views += " " + camera.fieldOfView;
            Log.Add(views);

            PcClient.Instance.OnDrag(new PointerEventData(EventSystem.current) { delta = new Vector2(100, 50) });
            Log.Add(V(camera.transform.position) + " " + (Vector3.Angle(new Vector3(5000, 0, 0) - camera.transform.position, camera.transform.forward) < 0.1f));
        }
    }
}
