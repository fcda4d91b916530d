/*
 * Tracks the interactive parts of the current task step and reacts to task events from the global
 * event engine. A GetTask event stores the task and splits a compound entry into one TaskInfo per
 * ';'-separated model id. It then finds a matching OperateBase under the EntityFactory entities,
 * initialises it, and either opens its collider or queues it in an ordered list. Each KeyPress
 * records the current part set into a history of distinct sets, which GetLastOperateBases walks to
 * find the set before it. Create builds the lists and subscribes, Release undoes both, and
 * ResetLessonState clears all data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GLib.Common;
using GLib.Render;

namespace GLib.Client
{
    public class OperateManger : IOperateManger, IEventExecuteSink
    {
        #region members

        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }

        List<GLib.Render.OperateBase> m_LastOperates = new List<GLib.Render.OperateBase>();

        /// <summary>
        /// Snapshot of the current parts, taken by NextTask before it ends each part's status and
        /// cleared by ReleaseData.
        /// </summary>
        List<GLib.Render.OperateBase> m_nextTaskOperates = new List<GLib.Render.OperateBase>();

        /// <summary>
        /// 获取当前任务的所有可操作部分
        /// </summary>
        List<GLib.Render.OperateBase> m_curOperates = new List<GLib.Render.OperateBase>();

        /// <summary>
        /// 有序操作列表
        /// </summary>
        List<GLib.Render.OperateBase> m_OrderOperates = new List<GLib.Render.OperateBase>();

        /// <summary>
        /// History of distinct part sets seen at KeyPress time, in first-seen order. Each entry is
        /// the m_curOperates list object itself, so parts later added to that same list also show
        /// up here until m_curOperates is replaced by a new list.
        /// </summary>
        List<List<GLib.Render.OperateBase>> m_allOperates = new List<List<GLib.Render.OperateBase>>();

        /// <summary>
        /// Unsplit task from the latest GetTask event; ExcuteNextTask reads its TaskFinishOpera, so
        /// a GetTask must have arrived first.
        /// </summary>
        public GLib.Common.TaskInfo m_CurOperateInfo { get; set; }

        /// <summary>
        /// Entity whose children held the part found by the last GetGameobject call. Every lookup
        /// resets it, so it only describes the most recent lookup.
        /// </summary>
        GLib.Render.EntityView m_EntityView;

        GLib.Common.TaskInfo MainlineTask;

        public List<GameObject> operaChildCollierObjs { get; set; }

        int m_curOperateNum = 0;

        int m_finishType = 0;

        /// <summary>
        /// 当前步骤的操作数量
        /// </summary>
        int m_NumNeedFinish = 0;

        int[] m_NumNeedFinishs;

        public int NumNeedFinish
        {
            get { return m_NumNeedFinish; }
        }

        public int[] NumNeedFinishs
        {
            get { return m_NumNeedFinishs; }
        }

        public GameObject g_AllTiWeiObj { get; set; }

        #endregion

        #region interface

        /// <summary>
        /// Allocates every list and subscribes to six events. KeyPressNone is subscribed with the
        /// All source type, and the others with System.
        /// </summary>
        public bool Create()
        {
            operaChildCollierObjs = new List<GameObject>();
            m_curOperates = new List<GLib.Render.OperateBase>();
            m_LastOperates = new List<OperateBase>();
            m_allOperates = new List<List<OperateBase>>();
            m_OrderOperates = new List<GLib.Render.OperateBase>();
            m_nextTaskOperates = new List<OperateBase>();
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, GEventDefineCore.EventID_KeyPress, (byte)EEventSrcType.System, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, GEventDefineCore.EventID_OperatorFinishOne, (byte)EEventSrcType.System, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, GEventDefineCore.EventID_OperatorFinish, (byte)EEventSrcType.System, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, GEventDefineCore.EventID_GetTask, (byte)EEventSrcType.System, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, GEventDefineCore.EventID_KeyPressNone, (byte)EEventSrcType.All, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, GEventDefineCore.EventID_ResetLessonState, (byte)EEventSrcType.System, 0);
            return true;
        }

        /// <summary>
        /// Clears the data before dropping the same six subscriptions that Create made.
        /// </summary>
        public void Release()
        {
            ReleaseData();
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, GEventDefineCore.EventID_KeyPress, (byte)EEventSrcType.System, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, GEventDefineCore.EventID_OperatorFinishOne, (byte)EEventSrcType.System, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, GEventDefineCore.EventID_GetTask, (byte)EEventSrcType.System, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, GEventDefineCore.EventID_KeyPressNone, (byte)EEventSrcType.All, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, GEventDefineCore.EventID_OperatorFinish, (byte)EEventSrcType.System, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, GEventDefineCore.EventID_ResetLessonState, (byte)EEventSrcType.System, 0);
        }

        /// <summary>
        /// ReleaseOperate must run while m_curOperates still holds the parts, so that each part
        /// gets Release called. The Clear calls after it only drop references.
        /// </summary>
        public void ReleaseData()
        {
            ReleaseOperate();
            m_OrderOperates.Clear();
            m_allOperates.Clear();
            operaChildCollierObjs.Clear();
            m_CurOperateInfo = null;
            m_EntityView = null;
            MainlineTask = null;
            m_curOperateNum = 0;
            m_finishType = 0;
            m_NumNeedFinish = 0;
            m_nextTaskOperates.Clear();
        }

        /// <summary>
        /// Dispatches subscribed events; KeyPressNone and any other id fall through with no effect.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case GEventDefineCore.EventID_ResetLessonState:
                    ReleaseData();
                    break;
                case GEventDefineCore.EventID_OperatorFinish:
                    // Finishing drops the part references without calling Release on them, unlike
                    // ResetLessonState. A new list is assigned, so the set already stored in
                    // m_allOperates stays intact.
                    m_curOperates = new List<OperateBase>();
                    m_LastOperates.Clear();
                    operaChildCollierObjs.Clear();
                    m_OrderOperates.Clear();
                    break;
                case GEventDefineCore.EventID_GetTask:
                    // The context must be a TaskInfo for this event, or the cast throws
                    // InvalidCastException.
                    GLib.Common.TaskInfo info = (GLib.Common.TaskInfo)pContext;
                    m_CurOperateInfo = info;
                    MainlineTask =GLib.Common.GlobalGame.Instance.TaskMgr.GetCurrentOperate();
                    SetOperate(info);
                    break;
                case GEventDefineCore.EventID_KeyPressNone:
                    break;
                case GEventDefineCore.EventID_KeyPress:
                    // Adds the current part set to m_allOperates unless an equal set of operate
                    // ids is already stored. Order is ignored: current ids {3,5} match a stored
                    // {5,3} but not {3,5,7}.
                    bool temIsvaild = false;
                    for (int i = 0; i < m_allOperates.Count; i++)
                    {
                        // Stored sets of a different length are skipped before any id lists are
                        // built.
                        if (m_allOperates[i].Count == m_curOperates.Count)
                        {
                            List<int> ids = new List<int>();
                            List<int> curIds = new List<int>();
                            for (int j = 0; j < m_allOperates[i].Count; j++)
                            {
                                ids.Add(m_allOperates[i][j].G_operateInfo.Id);
                            }
                            for (int j = 0; j < m_curOperates.Count; j++)
                            {
                                curIds.Add(m_curOperates[j].G_operateInfo.Id);
                            }
                            // The test only checks that every stored id appears among the current
                            // ids. With duplicate ids, two lists of equal length such as {3,3} and
                            // {3,5} therefore count as equal.
                            if (ids.Count == curIds.Count && ids.Count(t => !curIds.Contains(t)) == 0)
                            {
                                temIsvaild = true;
                                break;
                            }
                        }
                    }
                    if (!temIsvaild)
                    {
                        // Stores the list object itself, not a copy.
                        m_allOperates.Add(m_curOperates);
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        private void SetOperate(GLib.Common.TaskInfo info)
        {
            // Entries whose model id matches no part are logged and skipped. Found parts are
            // appended to whatever m_curOperates already holds.
            List<GLib.Common.TaskInfo> operateInfos = GetOPerates(info);
            List<OperateBase> temOp = new List<OperateBase>();
            for (int i = 0; i < operateInfos.Count; i++)
            {
                GLib.Render.OperateBase temp = null;
                // TaskOperate must hold an integer here; int.Parse throws on anything else, and
                // the remaining entries are then not processed.
                GLib.Common.TaskOperateEnum opEnum = (GLib.Common.TaskOperateEnum)int.Parse(operateInfos[i].TaskOperate);
                temp = GetGameobject(operateInfos[i].TaskModelId);

                if (temp == null)
                {
                    TRACE.ErrorLn(string.Format("表中未配置名称或名称配置错误:{0}", operateInfos[i].TaskModelId));
                    continue;
                }

                // Must directly follow GetGameobject, because m_EntityView is overwritten by every
                // lookup.
                temp.SetEntityView(m_EntityView);
                temp.Init(operateInfos[i]);
                // IsOrder 0 means unordered: the collider opens now and the part stays out of
                // m_OrderOperates. Any other value queues the part, but only IsOrder 1 opens its
                // collider at once; later parts wait for GoNext.
                if (operateInfos[i].IsOrder == 0)
                {
                    temp.OpenCollider();
                }
                else
                {
                    if (operateInfos[i].IsOrder == 1)
                    {
                        temp.OpenCollider();
                    }

                    m_OrderOperates.Add(temp);
                }
                m_curOperates.Add(temp);
                temOp.Add(temp);
            }
            // Sorted ascending by IsOrder so that GoNext(n) reaches the n-th part in order;
            // IsOrder values 3,1,2 end up at positions 2,0,1. List.Sort is not stable, so parts
            // with equal IsOrder may land in any order.
            m_OrderOperates.Sort((a, b) => { return a.G_operateInfo.IsOrder.CompareTo(b.G_operateInfo.IsOrder); });
        }

        /// <summary>
        /// 复合操作分割
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public List<GLib.Common.TaskInfo> GetOPerates(GLib.Common.TaskInfo info)
        {
            // A TaskModelId without ';' returns the original object itself in a one-element list.
            // Otherwise position i builds a new TaskInfo from the i-th piece of each split field:
            // TaskModelId "a;b" with TaskOperate "1;2" gives (a,1) and (b,2). Fields such as
            // TaskFinishOpera, IsOrder and FinishType are copied whole to every piece.
            List<GLib.Common.TaskInfo> temInfos = new List<GLib.Common.TaskInfo>();
            string[] oprates = info.TaskModelId.Split(';');
            if (oprates.Length == 1)
            {
                temInfos.Add(info);
            }
            else if (oprates.Length > 1)
            {
                // Every split field used below must have at least as many pieces as TaskModelId,
                // or indexing throws IndexOutOfRangeException.
                string[] daozhuangTips = info.TaskOperate.Split(';');
                for (int i = 0; i < oprates.Length; i++)
                {
                    GLib.Common.TaskInfo temp = new GLib.Common.TaskInfo();
                    temp.Id = info.Id;
                    temp.TaskFaID = info.TaskFaID;
                    temp.TaskDecribe = info.TaskDecribe;
                    // TaskModel is filled from the model-id pieces, not from info.TaskModel.
                    temp.TaskModel = oprates[i];
                    if (!string.IsNullOrEmpty(info.TaskModelId))
                    {
                        string[] operateName = info.TaskModelId.Split(';');
                        temp.TaskModelId = operateName[i];
                    }

                    if (!string.IsNullOrEmpty(info.TaskUseTool))
                    {
                        string[] moneys = info.TaskUseTool.Split(';');
                        temp.TaskUseTool = moneys[i];
                    }

                    temp.TaskOperate = daozhuangTips[i];
                    if (!string.IsNullOrEmpty(info.TaskOperateDate))
                    {
                        string[] oprate2 = info.TaskOperateDate.Split(';');
                        temp.TaskOperateDate = oprate2[i];
                    }

                    // TaskAnimTime is split whenever TaskAnim is non-empty, so it must then be
                    // non-null and have enough pieces.
                    if (!string.IsNullOrEmpty(info.TaskAnim))
                    {
                        string[] animName = info.TaskAnim.Split(';');
                        string[] animTime = info.TaskAnimTime.Split(';');
                        temp.TaskAnim = animName[i];
                        temp.TaskAnimTime = animTime[i];
                    }

                    temp.TaskFinishOpera = info.TaskFinishOpera;
                    temp.TaskFinishOperaDate = info.TaskFinishOperaDate;
                    temp.TaskFollowUp = info.TaskFollowUp;
                    temp.IsOrder = info.IsOrder;
                    temp.FinishType = info.FinishType;
                    if (!string.IsNullOrEmpty(info.AssistantNPCID))
                    {
                        string[] id = info.AssistantNPCID.Split(';');
                        temp.AssistantNPCID = id[i];
                    }

                    temp.RightAndWrongVoice = info.RightAndWrongVoice;

                    temInfos.Add(temp);

                }
            }
            return temInfos;
        }

        public void ReleaseOperate()
        {
            m_LastOperates.Clear();
            for (int i = 0; i < m_curOperates.Count; i++)
            {
                m_curOperates[i].Release();
            }
            m_curOperates = new List<OperateBase>();
            m_OrderOperates.Clear();
        }

        /// <summary>
        /// 释放order
        /// </summary>
        public void ReleaseOrder()
        {
            // Unlike ReleaseOperate, this clears without calling Release on the parts. A fresh
            // list is assigned, so the list already stored in m_allOperates keeps its contents.
            m_curOperates = new List<OperateBase>();
            m_OrderOperates.Clear();
        }

        /// <summary>
        /// 获取上个任务的所有可操作
        /// </summary>
        /// <returns></returns>
        public List<GLib.Render.OperateBase> GetLastOperateBases()
        {
            // Finds the last history set containing the id of the first current part and returns
            // the set before it. A match in set 2 returns set 1. Index 0 also means "not found",
            // so a match only in the first set returns null. m_curOperates must hold at least one
            // part, since element 0 is read.
            int matchedSetIndex = 0;
            for (int i = 0; i < m_allOperates.Count; i++)
            {
                for (int j = 0; j < m_allOperates[i].Count; j++)
                {
                    // Later matches overwrite earlier ones, so the highest matching set index
                    // wins.
                    if (m_allOperates[i][j].G_operateInfo.Id == m_curOperates[0].G_operateInfo.Id)
                    {
                        matchedSetIndex = i;
                    }
                }
            }
            if (matchedSetIndex != 0)
            {
                return m_allOperates[matchedSetIndex - 1];
            }
            return null;
        }

        /// <summary>
        /// 获取操作物体
        /// </summary>
        /// <param name="ModelId"></param>
        /// <returns></returns>
        public GLib.Render.OperateBase GetGameobject(string ModelId)
        {
            // Searches each entity's child OperateBase components, inactive ones included, for one
            // whose ';'-separated m_OperateId shares a piece with ModelId. The first entity with a
            // match wins and becomes m_EntityView. Within that entity a later matching component
            // replaces an earlier one, because break leaves only the innermost loop.
            GLib.Render.OperateBase operate = null;
            // Cleared first, so a failed lookup leaves null rather than the previous entity.
            m_EntityView = null;
            string[] temIds = ModelId.Split(';');
            foreach (var item in MonoBehaviourEX<EntityFactory>.Instance.GetEntityTable())
            {
                GLib.Render.OperateBase[] opera = item.Value.gameObject.GetComponentsInChildren<OperateBase>(true);
                for (int i = 0; i < opera.Length; i++)
                {
                    for (int j = 0; j < temIds.Length; j++)
                    {
                        if (string.IsNullOrEmpty(opera[i].m_OperateId))
                        {
                            TRACE.ErrorLn("物体未设置OperateModelId:" + opera[i].gameObject.name);
                        }

                        string[] temids = opera[i].m_OperateId.Split(';');
                        for (int k = 0; k < temids.Length; k++)
                        {
                            if (temids[k] == temIds[j])
                            {
                                operate = opera[i];
                                break;
                            }
                        }

                    }
                }
                if (operate != null)
                {
                    m_EntityView = item.Value;
                    break;
                }
            }
            if (operate == null)
            {
                TRACE.ErrorLn("物体未找到:" + ModelId);
            }
            return operate;
        }

        /// <summary>
        /// 打开隐藏的物体
        /// </summary>
        /// <param name="ModelId"></param>
        public void OpenGameobject(string ModelId)
        {
            // Activates every child OperateBase, across all entities, whose ';'-separated
            // m_OperateId contains ModelId exactly. Unlike GetGameobject, ModelId itself is not
            // split, and all matches are activated rather than one.
            foreach (var item in MonoBehaviourEX<EntityFactory>.Instance.GetEntityTable())
            {
                GLib.Render.OperateBase[] opera = item.Value.gameObject.GetComponentsInChildren<OperateBase>(true);
                for (int i = 0; i < opera.Length; i++)
                {
                    if (string.IsNullOrEmpty(opera[i].m_OperateId))
                    {
                        TRACE.ErrorLn("物体未设置OperateModelId:" + opera[i].gameObject.name);
                    }

                    string[] temids = opera[i].m_OperateId.Split(';');
                    for (int j = 0; j < temids.Length; j++)
                    {
                        if (temids[j] == ModelId)
                        {
                            opera[i].gameObject.SetActive(true);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 开启下个有序操作物体
        /// </summary>
        /// <param name="num"></param>
        public void GoNext(int num)
        {
            // num indexes the IsOrder-sorted list; an index outside it throws
            // ArgumentOutOfRangeException.
            m_OrderOperates[num].OpenCollider();
        }

        /// <summary>
        /// 执行下一个步骤
        /// </summary>
        public void ExcuteNextTask(int taskID)
        {
            // Advancing is skipped only when TaskFinishOpera parses to 1. A null or empty value
            // advances, and a non-numeric value throws FormatException.
            if (!string.IsNullOrEmpty(m_CurOperateInfo.TaskFinishOpera))
            {

                if (int.Parse(m_CurOperateInfo.TaskFinishOpera) != 1)
                {
                    GlobalGame.Instance.TaskMgr.ExcuteNextTask(taskID);
                }
            }
            else
            {
                GlobalGame.Instance.TaskMgr.ExcuteNextTask(taskID);
            }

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

        public List<GameObject> GetOperateBaseObjs()
        {
            // Returns a new list on each call, so callers can change it without touching
            // m_curOperates.
            List<GameObject> objs = new List<GameObject>();
            for (int i = 0; i < m_curOperates.Count; i++)
            {
                objs.Add(m_curOperates[i].gameObject);
            }
            return objs;
        }

        /// <summary>
        /// 进入下一步
        /// </summary>
        public void NextTask()
        {
            // Copies the parts before ending their status, so the snapshot survives a later
            // replacement of m_curOperates.
            m_nextTaskOperates.Clear();
            m_nextTaskOperates.AddRange(m_curOperates);
            for (int i = 0; i < m_nextTaskOperates.Count; i++)
            {
                m_nextTaskOperates[i].EndStatus();
            }
        }

        /// <summary>
        /// 回退到上一步
        /// </summary>
        public void LastTask()
        {
            // Resets only the parts of the current step; no earlier set from m_allOperates is
            // restored.
            for (int i = 0; i < m_curOperates.Count; i++)
            {
                m_curOperates[i].LastTaskResetStatus();
            }
        }
    }


}
