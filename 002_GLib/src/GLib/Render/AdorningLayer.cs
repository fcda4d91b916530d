/*
 * Streams scenery groups laid out on a row-major grid over the XZ plane around a view point. A
 * world point maps to a cell by dividing its offset from the grid origin, captured in Awake, by
 * groupSize. ForcePreLoad walks square rings of cells outward from the point and asks each
 * in-range group to load through AdorningGroup. UnloadCheck unloads a group that lies outside the
 * larger maximum radius. Visible radii are rescaled from their Awake values by the global quality
 * distance factor, and when preLoadAll is set every group is also preloaded, either at Start or
 * outward from the forced point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Render
{
    public class AdorningLayer : QualityInfluenceable
    {
        /// <summary>
        /// When true, Start preloads every group and ForcePreLoad also preloads the whole grid; it
        /// also decides the second argument UnloadCheck passes to UnLoadAdornings.
        /// </summary>
        public bool preLoadAll = false;
        public bool enableStaticBatching = true;
        /// <summary>
        /// Weight of the global quality scale in UpdateViewDistance: 0 ignores the scale, 1 applies
        /// it fully.
        /// </summary>
        public float visableDistanceAttenuateFact = 0.8f;
        /// <summary>
        /// World-space edge length of one grid cell, used both to map points to cells and as the
        /// square size in intersection tests.
        /// </summary>
        public float groupSize = 1f;

        /// <summary>
        /// When assigned, its position takes precedence over the point passed to ForcePreLoad as
        /// the reference position for UnloadCheck.
        /// </summary>
        public Transform viewPointTransform;
        [SerializeField, HideInInspector]
        private float m_VisableDistanceMin = 1f;
        [SerializeField, HideInInspector]
        private float m_VisableDistanceMax = 2f;

        [SerializeField, HideInInspector]
        private AdorningGroup[] m_AdorningGroups;
        [SerializeField, HideInInspector]
        private GroupArea m_MaxArea = new GroupArea(0, 0);
        [SerializeField, HideInInspector]
        private Vector2 m_OriginPointLocalPos;

        [SerializeField, HideInInspector]
        private List<AdorningData> m_AdorningDataList = new List<AdorningData>();

        /// <summary>
        /// Extra multiplier applied after the quality blend in UpdateViewDistance.
        /// </summary>
        private float m_DynamicDistanceFact = 1f;
        /// <summary>
        /// Set only during ForcePreLoad, as the fallback view point when viewPointTransform is
        /// null.
        /// </summary>
        private Vector3? m_ViewPoint = null;
        /// <summary>
        /// Reference point for UnloadCheck, refreshed by ForcePreLoad.
        /// </summary>
        private Vector3 m_ViewPointPosition;
        const float ForcePreloadDistanceFact = 1f;

        /// <summary>
        /// Receives each group that AdorningGroupLoadCheck starts loading.
        /// </summary>
        private List<AdorningGroup> m_VisableGroups;
        private Dictionary<int, List<AdorningGroup>> m_PreLoadGroups;

        [SerializeField, HideInInspector]
        private int m_GroupNumNeedCheckAlongRadius;

        [NonSerialized]
        public bool enablePool = false;
        public int layerID = 0;

        public List<AdorningData> adorningDataList { get { return m_AdorningDataList; } }



        public float visableDistanceMin   // 可视距离
        {
            get
            {
                return m_VisableDistanceMin;
            }
            set
            {
                // Setting the minimum also recomputes the ring count as ceil(min / groupSize),
                // e.g. 3.5 / 1 gives 4, so the count uses whatever groupSize is at that moment.
                m_VisableDistanceMin = value;
                //更新组检查容错
                m_GroupNumNeedCheckAlongRadius = Mathf.CeilToInt(m_VisableDistanceMin / groupSize);
            }
        }
        public float visableDistanceMax   // 可视距离
        {
            get
            {
                return m_VisableDistanceMax;
            }
            set
            {
                m_VisableDistanceMax = value;
            }
        }
        public Vector2 originPointPos   // 起点坐标偏移
        {
            get
            {
                // Vector2.y holds the world z coordinate; the stored offset is relative to the
                // transform, so the getter follows the object when it moves.
                return new Vector2(transform.position.x + m_OriginPointLocalPos.x, transform.position.z + m_OriginPointLocalPos.y);
            }
            set
            {
                // Stores the offset from the current transform position, so the getter returns
                // this world point until the transform moves.
                m_OriginPointLocalPos = new Vector2(value.x - transform.position.x, value.y - transform.position.z);
            }
        }

        float m_VisableDistanceMaxOrigin;
        float m_VisableDistanceMinOrigin;
        Vector2 m_OriginPointPos;
        protected override void Awake()
        {
            base.Awake();
            // Keeps the authored distances and origin: UpdateViewDistance rescales from these, and
            // cell mapping keeps using the origin captured here even if the object moves later.
            m_VisableDistanceMaxOrigin = visableDistanceMax;
            m_VisableDistanceMinOrigin = visableDistanceMin;
            m_OriginPointPos = originPointPos;
            m_VisableGroups = new List<AdorningGroup>();
            // m_VisableGroups must exist before ForcePreLoad adds groups to it.
            m_PreLoadGroups = new Dictionary<int, List<AdorningGroup>>();
        }

        protected override void Start()
        {
            base.Start();
            // Loads every group as a preload at Normal priority.
            if (preLoadAll)
                PreLoadAllAdornings();
        }

        public AdorningGroup[] adorningGroups {
            get {
                return m_AdorningGroups;
            }
            set {
                m_AdorningGroups = value;
            }
        }


        public void ForcePreLoad(Vector3 viewPoint) {
            // m_ViewPoint exists only for the duration of this call and is cleared afterwards, so
            // TryGetViewPointPosition can fall back to it here.
            m_ViewPoint = viewPoint;
            // Because m_ViewPoint was just set this always succeeds, but viewPointTransform still
            // wins when assigned.
            TryGetViewPointPosition(out m_ViewPointPosition);
            ForcePreLoadAdornings(viewPoint);
            m_ViewPoint = null;
        }

        bool TryGetViewPointPosition(out Vector3 pos)
        {
            if (viewPointTransform != null)
            {
                pos = viewPointTransform.position;
                return true;
            }
            else if (m_ViewPoint != null)
            {
                pos = (Vector3)m_ViewPoint;
                return true;
            }
            else
            {
                pos = Vector3.zero;
                return false;
            }
        }

        void ForcePreLoadAdornings(Vector3 viewPoint) {
            // Forced loading uses the minimum radius scaled by a factor of 1, with a ring count
            // recomputed from it rather than read from the cached field.
            float actualDistance = m_VisableDistanceMin * ForcePreloadDistanceFact;
            int groupNumNeedCheckAlongRadius = Mathf.CeilToInt(actualDistance / groupSize);
            // Groups found here are requested at Important priority.
            LoadAdornings(viewPoint, groupNumNeedCheckAlongRadius, actualDistance, m_VisableGroups, LoadPriority.Important);
            if (preLoadAll)
            {
                   // Then every in-grid group is preloaded, nearest cells first.
                   PreLoadAllAdornings(viewPoint);
            }
        }

        //从中心到周围扩散方向加载(按正方形扩散)
        void LoadAdornings(Vector3 centerPoint, int groupNumNeedCheckAlongRadius, float distance, List<AdorningGroup> groupList, LoadPriority priority)
        {
            GroupArea tmpCenterFlagGroupArea;
            // The int cast truncates toward zero, so offsets between -groupSize and 0 also map to
            // cell 0, while further negative cells are rejected by the bounds check.
            tmpCenterFlagGroupArea.x = (int)((centerPoint.x - m_OriginPointPos.x) / groupSize);
            tmpCenterFlagGroupArea.y = (int)((centerPoint.z - m_OriginPointPos.y) / groupSize);

            //对中心组
            AdorningGroupLoadCheck(tmpCenterFlagGroupArea.y, tmpCenterFlagGroupArea.x, centerPoint, distance, groupList, priority);
            // Ring i covers the 8*i cells at square distance i: two rows of 2i+1 cells plus two
            // columns of 2i-1, so no cell is visited twice; for i = 1 that is 3+3+1+1 = 8.
            for (int i = 1; i <= groupNumNeedCheckAlongRadius; i++)
            {
                //vertical
                for (int j = -i; j <= i; j++)
                {
                    AdorningGroupLoadCheck(tmpCenterFlagGroupArea.y - i, tmpCenterFlagGroupArea.x + j, centerPoint, distance, groupList, priority);
                    AdorningGroupLoadCheck(tmpCenterFlagGroupArea.y + i, tmpCenterFlagGroupArea.x + j, centerPoint, distance, groupList, priority);
                }
                //horizontal, exclude the point above and under the central point
                for (int j = -i + 1; j < i; j++)
                {
                    AdorningGroupLoadCheck(tmpCenterFlagGroupArea.y + j, tmpCenterFlagGroupArea.x + i, centerPoint, distance, groupList, priority);
                    AdorningGroupLoadCheck(tmpCenterFlagGroupArea.y + j, tmpCenterFlagGroupArea.x - i, centerPoint, distance, groupList, priority);
                }
            }
        }

        void PreLoadAllAdornings()
        {
            for (int i = 0; i < m_AdorningGroups.Length; i++)
            {
                m_AdorningGroups[i].LoadAdornings(this, enablePool, enableStaticBatching, true, LoadPriority.Normal);
            }
        }

        void PreLoadAllAdornings(Vector3 centerPoint)
        {
            GroupArea tmpCenterFlagGroupArea;
            tmpCenterFlagGroupArea.x = (int)((centerPoint.x - m_OriginPointPos.x) / groupSize);
            tmpCenterFlagGroupArea.y = (int)((centerPoint.z - m_OriginPointPos.y) / groupSize);
            // 根据预加载参考点计算视域最近方框对矩阵的最大容纳范围，以及上下左右的范围
            int distance = Mathf.Max(
                new int[] {
                    m_MaxArea.x - 1 - tmpCenterFlagGroupArea.x,
                    m_MaxArea.y - 1 - tmpCenterFlagGroupArea.y,
                    tmpCenterFlagGroupArea.x,
                    tmpCenterFlagGroupArea.y
                });

            // The ring count above is the largest distance from the center cell to any grid edge,
            // so the rings reach every cell; e.g. a 10x6 grid with center column 2, row 1 gives
            // max(7, 4, 2, 1) = 7 rings. The center cell goes first.
            PreLoadAdorningGroup(tmpCenterFlagGroupArea.y, tmpCenterFlagGroupArea.x);

            //从中心到边界按距离由近及远进行预加载
            for (int i = 1; i <= distance; i++)
            {
                //vertical
                for (int j = -i; j <= i; j++)
                {
                    PreLoadAdorningGroup(tmpCenterFlagGroupArea.y - i, tmpCenterFlagGroupArea.x + j);
                    PreLoadAdorningGroup(tmpCenterFlagGroupArea.y + i, tmpCenterFlagGroupArea.x + j);
                }
                //horizontal, exclude the point above and under the central point
                for (int j = -i + 1; j < i; j++)
                {
                    PreLoadAdorningGroup(tmpCenterFlagGroupArea.y + j, tmpCenterFlagGroupArea.x + i);
                    PreLoadAdorningGroup(tmpCenterFlagGroupArea.y + j, tmpCenterFlagGroupArea.x - i);
                }
            }
        }

        void AdorningGroupLoadCheck(int row, int col, Vector3 centerPoint, float distance, List<AdorningGroup> groupList, LoadPriority priority = LoadPriority.Normal)
        {
            // Cells outside the grid are ignored, which lets the ring loops run past the edges.
            if (row < 0 || col < 0 || row > m_MaxArea.y - 1 || col > m_MaxArea.x - 1)
            {
                return;
            }
            int index = m_MaxArea.x * row + col;
            // Groups already loaded or loading are skipped and are not added to the list again.
            if (!m_AdorningGroups[index].isLoadedOrLoading)
            {
                // Tests the circle of the given radius around the center in XZ against the group's
                // square of half-size groupSize / 2.
                if (ZMath.IsSquaredIntersectWithCircle(centerPoint.x, centerPoint.z, distance,
                    m_AdorningGroups[index].position.x, m_AdorningGroups[index].position.z, groupSize * 0.5f))
                {
                    // A non-preload request; the group is added to the list only when loading
                    // starts here.
                    m_AdorningGroups[index].LoadAdornings(this, enablePool, enableStaticBatching, false, priority);
                    groupList.Add(m_AdorningGroups[index]);
                }
            }
        }

        bool UnloadCheck(AdorningGroup group){
            // Unloading uses the maximum radius around m_ViewPointPosition while loading uses the
            // minimum, so with max above min (defaults 1 and 2) a loaded group is kept until it
            // leaves the larger circle.
            bool shouldUnload = !ZMath.IsSquaredIntersectWithCircle(m_ViewPointPosition.x, m_ViewPointPosition.z, m_VisableDistanceMax,
                group.position.x, group.position.z, groupSize * 0.5f);
            if(shouldUnload){
                // The second argument is false when the whole grid was preloaded.
                group.UnLoadAdornings(this, !preLoadAll);
            }
            return shouldUnload;
        }

        void UpdateViewDistance(){
            float currentScale = MonoBehaviourEX<GlobalQualitySetting>.Instance.GetCurentVistanceScaleFact();
            // Blend of orig*(1-f) + orig*scale*f; e.g. orig 2, f 0.8, scale 0.5 gives 0.4 + 0.8 =
            // 1.2.
            visableDistanceMax = m_VisableDistanceMaxOrigin * (1- visableDistanceAttenuateFact) + m_VisableDistanceMaxOrigin * currentScale * visableDistanceAttenuateFact;
            visableDistanceMin = m_VisableDistanceMinOrigin * (1- visableDistanceAttenuateFact) + m_VisableDistanceMinOrigin * currentScale * visableDistanceAttenuateFact; 

            visableDistanceMax *= m_DynamicDistanceFact;
            // Both assignments go through the setters, so the ring count is recomputed from the
            // final minimum.
            visableDistanceMin *= m_DynamicDistanceFact;
        }

        void PreLoadAdorningGroup(int row, int col)
        {
            if (row < 0 || col < 0 || row > m_MaxArea.y - 1 || col > m_MaxArea.x - 1)
            {
                return;
            }
            int index = m_MaxArea.x * row + col;
            // Unlike AdorningGroupLoadCheck there is no loaded check or distance test: every
            // in-grid cell is requested as a preload.
            m_AdorningGroups[index].LoadAdornings(this, enablePool, enableStaticBatching, true, LoadPriority.Normal);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
