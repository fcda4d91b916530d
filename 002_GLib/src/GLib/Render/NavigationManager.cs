/*
 * Answers navigation queries against Unity's NavMesh and physics: path corners between two points,
 * whether a point lies on the navigation mesh, the ground height under a point, and whether a
 * straight move is blocked. FindPath is the main path routine. It computes corners, pushes them
 * away from mesh edges, extends a path that stops short toward the destination, and discards the
 * whole path if any leg crosses a collider. Create must run before GetHeight, which reuses the ray
 * that Create sets up. The module update hooks do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using GLib.Common;
using Object = UnityEngine.Object;

namespace GLib.Render
{
//************************************************
//描述：导航系统
//************************************************
public class NavigationManager : GLib.Common.INavigationManager
{
    float                   m_Progress;
    /// <summary>
    /// Reused by FindPath, which clears it before each query; CalculatePath and AIChooseWaypoint
    /// use their own local paths.
    /// </summary>
    NavMeshPath             path = new NavMeshPath();                           //导航路径
    NavMeshAgent            agent;                                             //寻路路径
    Ray                     ray;
    #region IModule接口

    public string ModuleName { get; set; }
    public GLib.Common.EMModuleLoadState ModuleLoadState { get; set; }
    public float Progress { 
        get{ return m_Progress; } 
        set{ m_Progress = value; } 
    }

   
    public bool Create()
    {
        // GetHeight reuses this ray and resets its origin and direction on every call.
        ray = new Ray();
        ray.direction = Vector3.down;

        return true;
    }

    public void Release()
    { 
    }

    public void Update()
    {        
    }
    public void FixedUpdate()
    {
    }
    public void LateUpdate()
    {
    }
    #endregion



    //导航寻路    
    void AIChooseWaypoint()
    {
        //随机取点
        float fMaxDist = 300f;
        // A random point within 300 units of the world origin is snapped to the mesh with area
        // mask 1. A path from that point to itself then tests whether the point is usable, and on
        // failure the method calls itself to try another point.
        Vector3 vRandPos = UnityEngine.Random.insideUnitSphere * fMaxDist;
        NavMeshHit hit;
        NavMesh.SamplePosition(vRandPos, out hit, fMaxDist, 1);
        Vector3 finalPosition = hit.position;

        NavMeshPath path = new NavMeshPath();

        if (NavMesh.CalculatePath(finalPosition, finalPosition, 1, path))
        {
            TRACE.TraceLn("Valid path has been found");

        }
        else
        {
            TRACE.TraceLn("No path to that position, picking a new point");
            AIChooseWaypoint();
        }
    }


    /// <summary>
    /// 寻路
    /// </summary>
    /// <param name="startPos"></param>
    /// <param name="DestPos"></param>
    /// <returns></returns>
    public List<Vector3> CalculatePath(Vector3 startPos, Vector3 DestPos)
    {
        NavMeshPath path = new NavMeshPath();
        // Runs across all areas; the returned list copies whatever corners the path holds, so it
        // is empty when no corners are produced.
        NavMesh.CalculatePath(startPos, DestPos, NavMesh.AllAreas, path);

        List<Vector3> lstPos = new List<Vector3>();
        for (int i = 0; i < path.corners.Length; i++)
        {
            lstPos.Add(path.corners[i]);
        }
        return lstPos;
    }


    /// <summary>
    /// 查找路径
    /// </summary>
    /// <param name="startPos"></param>
    /// <param name="DestPos"></param>
    /// <returns></returns>
    public List<Vector3> FindPath(Vector3 startPos, Vector3 DestPos)
    {
        const float sOffset = 0.5f;

        path.ClearCorners();
        NavMesh.CalculatePath(startPos, DestPos, NavMesh.AllAreas, path);

        Vector3[] corners = path.corners;
        // Starts at 1 so the start position is never moved. Any later corner closer than 0.5 to a
        // mesh edge is pushed out along the edge normal; for example, a corner 0.2 from a wall
        // ends up 0.5 from it.
        for (int i = 1; i < corners.Length; i++)
        {
            NavMeshHit hit;
            if (NavMesh.FindClosestEdge(corners[i], out hit, NavMesh.AllAreas))
            {
                if (hit.distance < sOffset)
                    corners[i] = hit.position + hit.normal * sOffset;
            }
        }

        List<Vector3> lstPos = new List<Vector3>();

        for (int i = 0; i < corners.Length; i++)
        {
            lstPos.Add(corners[i]);
        }

        //寻路距离长后，寻路路线Clear后，怪物会远距离抽风般的移动到目标点--故需要重新寻路
        int nCount = lstPos.Count;
        if (nCount > 0)
        {
            // A last corner more than 3 units from DestPos means the path stopped short, so a
            // second path is computed from there, and its corners, adjusted the same way, are
            // appended.
            if (Vector3.Distance(DestPos, lstPos[nCount - 1]) > 3.0f)
            {
                NavMeshPath tmpPath = new NavMeshPath();
                NavMesh.CalculatePath(lstPos[nCount - 1], DestPos, NavMesh.AllAreas, tmpPath);

                //再次设置偏移值
                Vector3[] tmpCorners = tmpPath.corners;
                for (int i = 1; i < tmpCorners.Length; i++)
                {
                    NavMeshHit hit;
                    if (NavMesh.FindClosestEdge(tmpCorners[i], out hit, NavMesh.AllAreas))
                    {
                        if (hit.distance < sOffset)
                            tmpCorners[i] = hit.position + hit.normal * sOffset;
                    }
                }

                // Starts at 1 because the second path's first corner is the previous last corner.
                for (int i = 1; i < tmpCorners.Length; i++)
                {
                    lstPos.Add(tmpCorners[i]);
                }
            }
        }

        //寻路的路径上面出现了障碍物则清空路径
        nCount = lstPos.Count;
        int j = 0;
        if (nCount >= 2)
        {
            j = 0;
            // Each consecutive pair is tested with a linecast 1.5 above both points on the Default
            // layer. A single hit empties the list, so callers get no path rather than a partial
            // one.
            for (; j < nCount - 1; j++)
            {
                if (HasNavMeshObstacle(lstPos[j], lstPos[j + 1]))
                {
                    lstPos.Clear();
                    break;
                }
            }
        }


        return lstPos;
    }


    //导航点
    public void MoveTo(Vector3 DestPos)
    {

    }


    /// <summary>
    /// 检测一个点是否在导航Mash上
    /// </summary>
    /// <param name="pos"></param>
    public bool PointOnNav(Vector3 pos)
    {          
        NavMeshHit hit;
        // Returns only FindClosestEdge's success flag; unlike IsPointOnHourseEdge, it applies no
        // distance check.
        return NavMesh.FindClosestEdge(pos, out hit, NavMesh.AllAreas);
    }

    /// <summary>
    /// 检测某一点是否在导航面上
    /// </summary>
    /// <param name="pos">传入世界坐标</param>
    /// <param name="HitPos">Hit点的位置</param>
    /// <returns>是否在导航面上</returns>
    public bool PointOnNavEx(Vector3 pos, ref Vector3 HitPos)
    {
        NavMeshHit hit;
        bool isOnNavMesh = NavMesh.FindClosestEdge(pos, out hit, NavMesh.AllAreas);
        // HitPos is overwritten even when the check fails.
        HitPos = hit.position;
        return isOnNavMesh;
    }

    public float GetHeight(Vector3 pos)
    {        
        // The ray starts 3 above pos and reaches 20 down, so it finds ColliderGround between 3
        // above and 17 below; for pos.y 10 it tests from 13 down to -7. A hit is lifted by 0.05,
        // and a miss returns -10001.
        pos.y += 3;
        ray.origin = pos;
        ray.direction = Vector3.down;
        RaycastHit hit;
        int RayLayer = 1 << LayerMask.NameToLayer("ColliderGround");

        if (Physics.Raycast(ray, out hit, 20.0f, RayLayer))
        {
            return hit.point.y + 0.05f;
        }
        return -10001f;
    }

    /// <summary>
    /// 障碍检测
    /// </summary>
    /// <param name="srcPos"></param>
    /// <param name="destPos"></param>
    /// <returns></returns>
    public bool ObstacleDetect(Vector3 srcPos, Vector3 destPos)
    {
        // Uses a 0.75 lift instead of the default 1.5 that FindPath uses.
        return HasNavMeshObstacle(srcPos, destPos, 0.75f);
    }

    /// <summary>
    /// 检测一个点是否在坐骑mash上
    /// </summary>
    /// <param name="pos"></param>
    bool IsPointOnHourseEdge(Vector3 pos)
    {
        // Checks area index 4 only, and returns true only when the closest edge found lies within
        // 0.01 of pos.
        int mask = 1 << 4;
        NavMeshHit hit = new NavMeshHit() { };
        bool bResult = NavMesh.FindClosestEdge(pos, out hit, mask);
        //测试点是否在地面上
        if (bResult)
        {
            if (hit.distance < 0.01f)
            {
                return true;
            }
        }
        return false;
    }

    bool UnderHasNav(Vector3 SrcPos, ref Vector3 dest)
    {
        RaycastHit hit;
        LayerMask RayLayer;
        Vector3 up, down;
        up = down = SrcPos;

        // Casts 300 units down onto ColliderGround from SrcPos itself, not from above it; dest
        // keeps SrcPos x and z and takes the ground y.
        down = up + (Vector3.down * 300);

        RayLayer = 1 << LayerMask.NameToLayer("ColliderGround");
        if (Physics.Linecast(up, down, out hit, RayLayer.value))
        {
            dest = up;
            dest.y = hit.point.y;
            return true;
        }
        return false;
    }

    bool HasNavMeshObstacle(Vector3 SrcPos, Vector3 DestPos, float offSet = 1.5f)
    {
        RaycastHit hit;

        // Both ends are lifted by offSet, so the linecast runs above the ground and hits only
        // Default-layer colliders between them.
        Vector3 up = SrcPos;
        up.y += offSet;
        Vector3 down = DestPos;
        down.y += offSet;
        LayerMask RayLayer = 1 << LayerMask.NameToLayer("Default");
        if (Physics.Linecast(up, down, out hit, RayLayer.value))
        {
            return true;
        }

        return false;
    }

    public Vector3 GetClosedPos(Vector3 SrcPos, Vector3 DestPos)
    {
        RaycastHit hit;
        Vector3 src = SrcPos;
        src.y += 1;
        Vector3 dest = DestPos;
        dest.y += 1;

        Vector3 vDir = (dest - src).normalized;
        float fDistance = Vector3.Distance(src, dest);
        // Casts against all layers from 1 above SrcPos toward 1 above DestPos, stopping at their
        // distance. If the hit object has a NavMeshObstacle in its children, the search ends at
        // the hit point, lowered by 1 to undo the lift.
        if (Physics.Raycast(src, vDir, out hit, fDistance))
        {
            NavMeshObstacle obstacle = hit.transform.GetComponentInChildren<NavMeshObstacle>();
            if (obstacle != null)
            {
                //作为静态阻挡点处理
                DestPos = hit.point;
                DestPos.y -= 1;
                return DestPos;
            }
        }

        //检测两点是否都在萌块上
        int AreaMask = 1 << 4;
        NavMeshHit mhit;
        // Otherwise area index 4 decides: a blocked mesh raycast returns its hit position, and an
        // unblocked one returns DestPos if FindClosestEdge finds mesh there, else SrcPos.
        bool bHit = NavMesh.Raycast(SrcPos, DestPos, out mhit, AreaMask);
        if (bHit)
        {
            return mhit.position;
        }
        else
        {
            //并不是有阻挡
            bool bResult = NavMesh.FindClosestEdge(DestPos, out mhit, AreaMask);
            if (bResult) return DestPos;
            else return SrcPos;
        }
    }

}
}
