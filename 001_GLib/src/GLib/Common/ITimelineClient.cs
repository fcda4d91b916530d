/*
 * Module contract that holds one main timeline GameObject, which callers can get, set or destroy.
 */
using UnityEngine;
namespace GLib.Common
{
    public interface ITimelineClient : IModule
    {
        GameObject GetMainTimeline();

        void SetMainTimeline(GameObject obj);

        void DestroyMainTimeline(bool isStopScript = false);
    }
}
