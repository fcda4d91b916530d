/*
 * Groups static MeshFilters into spatial sub-batches on the x–z plane and merges each sub-batch
 * with Unity's static batching. BatchingData.AddMesh puts a filter into the first sub-batch that
 * is near enough and not full, or else into a new pooled one. It records the owner in a map so
 * RemoveMesh can find it. Each SubBatching keeps the filters' original shared meshes, so it can
 * put them back before a rebuild, on Discombine or on removal. CombineCheck and UnloadCheck each
 * handle at most one sub-batch per call, so a caller repeats them until they return false to cover
 * every sub-batch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Render
{
public class BatchingData
{
    private class SubBatching
    {
        /// <summary>
        /// Running mean of the x–z positions of the filters in this sub-batch. AddMesh and
        /// RemoveMesh update it in place, and OverlayMesh tests new positions against it.
        /// </summary>
        public Vector2 centerPosition;
        /// <summary>
        /// With the count at 1, CombineCheck rebuilds whenever at least one filter is pending.
        /// </summary>
        private const int MinStaticBatchingCount = 1; // 最小合并判断数量
        /// <summary>
        /// Mesh produced by the last StaticBatchingUtility.Combine, found by comparing shared
        /// meshes. It is destroyed before each rebuild and on Discombine.
        /// </summary>
        private Mesh m_CombinedMesh;

        // 子批处理内容
        private Dictionary<MeshFilter, Mesh> m_MeshData;
        /// <summary>
        /// Filters added or restored since the last combine. m_MeshData above maps every filter to
        /// its original mesh.
        /// </summary>
        private HashSet<MeshFilter> m_UnCombinedMeshes;
        private const int HalfOverLayerAreaSize = 200;
        /// <summary>
        /// Before the first combine there is no combined mesh, so a sub-batch is never full.
        /// </summary>
        private const int MaxVertexCountLimited = 10000;
        
        public SubBatching()
        {
            m_MeshData = new Dictionary<MeshFilter, Mesh>();
            m_UnCombinedMeshes = new HashSet<MeshFilter>();
        }

        public int GetCount()
        {
            return m_MeshData.Count;
        }

        public void AddMesh(MeshFilter mf, Vector2 pos)
        {
            m_MeshData[mf] = mf.sharedMesh;
            m_UnCombinedMeshes.Add(mf);
            // With the center at (0,0) over one filter, adding (10,0) gives count 2 and ((0,0)*1 +
            // (10,0)) / 2 = (5,0). A reused pooled instance with an empty map multiplies its old
            // center by 0, so its first position becomes the center.
            centerPosition = (centerPosition * (m_MeshData.Count - 1) + pos) / m_MeshData.Count;

        }

        public bool RemoveMesh(MeshFilter mf, Vector2 pos)
        {
            if (m_MeshData.TryGetValue(mf, out var originalMesh))
            {
                m_MeshData.Remove(mf);
                mf.sharedMesh = originalMesh;
                m_UnCombinedMeshes.Remove(mf);
                // Reverses the mean: from (5,0) over two filters, removing (10,0) leaves one and
                // gives ((5,0)*2 - (10,0)) / 1 = (0,0). Removing the last filter sets the center
                // to the removed position instead of dividing by zero.
                centerPosition = m_MeshData.Count > 0 ? (centerPosition * (m_MeshData.Count + 1) - pos) / m_MeshData.Count : pos;
                return true;// 移除 完成
            }
            return false;
        }

        public void Discombine()
        {
            // Runs only after a combine. It restores every original mesh and marks every filter
            // pending, so the next CombineCheck rebuilds.
            if (m_CombinedMesh != null)
            {
                foreach (var item in m_MeshData)
                {
                    item.Key.sharedMesh = item.Value;
                    m_UnCombinedMeshes.Add(item.Key);
                }
                if (m_CombinedMesh != null)
                {
                    Object.Destroy(m_CombinedMesh);
                    m_CombinedMesh = null;
                }

            }
        }

        public bool CombineCheck()
        {
            // Any pending filter triggers a rebuild of the whole sub-batch: every original mesh is
            // put back and every filter's GameObject is combined again, not only the pending ones.
            if (m_UnCombinedMeshes.Count >= MinStaticBatchingCount)
            {
                // 所有未合并静态物体都恢复sharedMesh
                GameObject[] gameObjects = new GameObject[m_MeshData.Count];
                int index = 0;
                foreach (var item in m_MeshData)
                {
                    item.Key.sharedMesh = item.Value;
                    gameObjects[index++] = item.Key.gameObject;
                }
                if (m_CombinedMesh != null)
                {
                    Object.Destroy(m_CombinedMesh);
                    m_CombinedMesh = null;
                }

                // 静态合并
                StaticBatchingUtility.Combine(gameObjects, MonoBehaviourEX<AdorningManager>.Instance.gameObject);

                // 找出新产生的 mesh 
                index = 0;
                // Combine swaps the filters' shared meshes, so the first filter whose mesh differs
                // from its stored original gives the new combined mesh. If none differs,
                // m_CombinedMesh stays null.
                foreach (var item in m_MeshData)
                {
                    Mesh m = item.Key.GetComponent<MeshFilter>().sharedMesh;
                    if (item.Value != m)
                    {
                        m_CombinedMesh = m;
                        break;
                    }
                }

                // Clearing the pending set makes later calls return false until a filter is added
                // or restored again.
                m_UnCombinedMeshes.Clear();
                return true;
            }

            return false;
        }

        public bool UnloadCheck()
        {
            // Only an emptied sub-batch that still holds a combined mesh is reported. An empty one
            // that never combined returns false and stays in the list.
            if (m_MeshData.Count == 0 && m_CombinedMesh != null)
            {
                Object.Destroy(m_CombinedMesh);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool OverlayMesh(Vector2 pos)
        {
            if (ZMath.IsPointInRect(pos, centerPosition, HalfOverLayerAreaSize, HalfOverLayerAreaSize))
            {
                return true;
            }
            return false;
        }

        public bool ReachedMaxLimit()
        {
            if(m_CombinedMesh != null)
            {
                return m_CombinedMesh.vertexCount > MaxVertexCountLimited;
            }
            return false;
        }
    }

    private List<SubBatching> m_SubBatchings; // 子批次
    private ObjectPool<SubBatching> m_SubBatchingPool;// 子批次对象池
    private Dictionary<MeshFilter, SubBatching> m_SubBatchingMap;
    /// <summary>
    /// AddMesh ignores filters with a null mesh or with more vertices than this, so they are never
    /// batched.
    /// </summary>
    private const int MaxCombineMeshVertexCount = 1000;// 允许被合并的mesh 的最大顶点数量
    

    public BatchingData()
    {
        m_SubBatchings = new List<SubBatching>();
        m_SubBatchingPool = new ObjectPool<SubBatching>(null, null);
        m_SubBatchingMap = new Dictionary<MeshFilter, SubBatching>();
    }

    public void AddMesh(MeshFilter meshFilter, Vector3 pos)
    {
        if (meshFilter.sharedMesh != null 
            && meshFilter.sharedMesh.vertexCount <= MaxCombineMeshVertexCount 
            )
        {
            // Sub-batches are grouped on the ground plane, so y is dropped: (3, 8, 5) becomes (3,
            // 5).
            Vector2 v2pos = new Vector2(pos.x, pos.z);
            // First fit: the earliest sub-batch in list order that is not full and whose area
            // holds the point wins, even if a later one is closer.
            for (var i = 0; i < m_SubBatchings.Count; i++)
            {
                if (!m_SubBatchings[i].ReachedMaxLimit()
                    && m_SubBatchings[i].OverlayMesh(v2pos))
                {
                    m_SubBatchings[i].AddMesh(meshFilter, v2pos);
                    // Dictionary.Add throws if this filter is already tracked, so a filter must be
                    // removed before it is added again.
                    m_SubBatchingMap.Add(meshFilter, m_SubBatchings[i]);
                    return;
                }
            }
            var subBatching = m_SubBatchingPool.Get();
            subBatching.AddMesh(meshFilter, v2pos);
            m_SubBatchings.Add(subBatching);
            m_SubBatchingMap.Add(meshFilter, subBatching);
        }
    }

    public void RemoveMesh(MeshFilter meshFilter, Vector3 pos)
    {
        if (m_SubBatchingMap.TryGetValue(meshFilter, out var subBatching))
        {
            Vector2 v2pos = new Vector2(pos.x, pos.z);
            // The sub-batch gives the filter back its original mesh. Its combined mesh is not
            // rebuilt here.
            subBatching.RemoveMesh(meshFilter, v2pos);
            m_SubBatchingMap.Remove(meshFilter);// 移除 完成
        }
    }

    public bool CombineCheck()
    {
        for (int i = 0, n = m_SubBatchings.Count; i < n; i++)
        {
            if (m_SubBatchings[i].CombineCheck())
            {
                return true;// 静态合并一轮，只能处理一个子批处理
            }
        }
        return false;
    }

    public void Discombine()
    {
        for (int i = 0, n = m_SubBatchings.Count; i < n; i++)
        {
            m_SubBatchings[i].Discombine();
        }
    }

    public bool UnloadCheck()
    {
        for (int i = 0, n = m_SubBatchings.Count; i < n; i++)
        {
            if (m_SubBatchings[i].UnloadCheck())
            {
                // The emptied sub-batch goes back to the pool and out of the list.
                m_SubBatchingPool.Release(m_SubBatchings[i]);
                m_SubBatchings.RemoveAt(i);
                return true;// 静态合并一轮，只能处理一个子批处理
            }
        }

        return false;
    }

    public int GetSubBatchingCount()
    {
        return m_SubBatchings.Count;
    }

}
}
