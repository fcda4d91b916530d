/*
 * Navigation queries: find a path, move to a point, test points against the mesh, sample height,
 * get the closest position toward a target, and detect obstacles.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 导航管理接口类
/// </summary>
namespace GLib.Common
{
    public interface INavigationManager : IModule
    {
        List<Vector3> FindPath(Vector3 startPos, Vector3 DestPos);

        void MoveTo(Vector3 DestPos);

        bool PointOnNav(Vector3 pos);

        /// <summary>
        /// HitPos is passed by ref so the call can write the hit point back beside the bool result.
        /// </summary>
        bool PointOnNavEx(Vector3 pos, ref Vector3 HitPos);

        float GetHeight(Vector3 pos);

        Vector3 GetClosedPos(Vector3 SrcPos, Vector3 DestPos);
        bool ObstacleDetect(Vector3 srcPos, Vector3 destPos);
    }
}
