/*
 * Runs a step-by-step training task flow with two scene interactions and an outline highlighter.
 * YinFang and QiBanMove are operations built on OperateBase: each resets its objects in Init,
 * reacts to a press, and reports success through OperateEnd. YinFang also drives a sequence of
 * camera moves and events. OutLineController turns Outline components on or off for highlight
 * commands. TaskManager listens for the begin and finish events, creates a Task for the current
 * TaskInfo and follows each TaskFollowUp id to the next task. Task fires begin events for the task
 * or its branch sub-tasks, then fires SY_Task_Finish, which TaskManager handles by moving on.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GLib.Common;
using EventEngineTypes = GLib.Common.GameEngine.EventEngineTypes;
using UnityEngine;
using GLib.Common;
using UnityEngine.Events;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;
namespace GLib.Render {
/// <summary>
/// Press-driven operation: the camera move ends in Play, which turns the outline on; a press swaps
/// the visuals and opens the black screen; the XQ_ZhenBan_Show event then runs camera moves that
/// end in OperateEnd(true).
/// </summary>
public class YinFang : OperateBase
{
    /// <summary>
    /// Given a fresh material in Init, shown on press, and hidden again when XQ_ZhenBan_Show
    /// arrives.
    /// </summary>
    public MeshRenderer m_mesh;
    public GameObject Ban;
    /// <summary>
    /// Set true only by OnPress. OperateEnd reads it so the "GuanMen" event is not fired a second
    /// time after a press has already fired it.
    /// </summary>
    private bool ISPlayAin=false;  //播放动画中
    /// <summary>
    /// Lets OnPress act only once per Init; Init sets it back to true.
    /// </summary>
    private bool ISPress = true;    //可交互
    /// <summary>
    /// Copied from the TaskInfo in Init and checked in OnExecute to pick the camera path.
    /// </summary>
    private int id=0;
    public override void Awake()
    {
        base.Awake();
        SetOutLine(false);
    }

    public override void Init(TaskInfo info)
    {
        base.Init(info);
        ISPress = true;
        // The material is chosen again on every Init, so a repeated task picks up whatever GHelp
        // currently returns.
        string img = "Prefab/Materials/QiBan/" + GHelp.GetLastMatQiBanName();
        GHelp.LoadMaterial(img, m_mesh);
        id = info.Id;
        Ban.SetActive(true);
        ISPlayAin = false;
    }
    public override void OpenCollider(bool isEnable = true)
    {
        base.OpenCollider(isEnable);
        if (isEnable)
        {
            // Play is the camera callback, so the "KaiMen" event and the delayed outline happen
            // only after this move ends.
            GHelp.SetCamera(4, 2, true, Play, 5);
        }
    }



    public override void SubEvent()
    {
        base.SubEvent();

        // Paired with the matching UnSubscibe in UnSubEvent; OnExecute handles this event.
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.XQ_ZhenBan_Show, (byte)GameEngine.EventEngineTypes.SrcType_User, 0, "");
    }

    public override void UnSubEvent()
    {
        base.UnSubEvent();
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.XQ_ZhenBan_Show, (byte)GameEngine.EventEngineTypes.SrcType_User, 0);

    }

    public override void OperateEnd(bool isSuccess)
    {
        // Fires the closing event only if no press happened, because OnPress already fires it.
        if (!ISPlayAin)
        {
            GHelp.FireExecute((ushort)GameEvent.XQ_END_ZB_SHOW, (byte)GameEngine.EventEngineTypes.SrcType_User, 0, "GuanMen");
        }
        SetOutLine(false);
        base.OperateEnd(isSuccess);
    }

    public override void StartStatus()
    {
        base.StartStatus();

    }

    public override void EndStatus()
    {
        // Moves the camera back when the step's status ends; no callback is passed.
        GHelp.SetCamera(10, 1, true, null, 5f);
        base.EndStatus();
    }

    public void Play()
    {
        GHelp.FireExecute((ushort)GameEvent.XQ_END_ZB_SHOW, (byte)GameEngine.EventEngineTypes.SrcType_User, 0, "KaiMen");
        StartCoroutine(OpenGaoLiang());

    }

    IEnumerator OpenGaoLiang()
    {
        // The outline is switched on 0.6 seconds after the camera callback.
        yield return new WaitForSeconds(.6f);
        SetOutLine(true);
    }

    public override void OnPress()
    {
        base.OnPress();
        
        // The first press runs this block; further presses before the next Init only reach
        // base.OnPress.
        if(ISPress)
        {
            ISPress = false;

            m_mesh.gameObject.SetActive(true);
            GHelp.FireExecute((ushort)GameEvent.XQ_END_ZB_SHOW, (byte)GameEngine.EventEngineTypes.SrcType_User, 0, "GuanMen");
            ISPlayAin = true;
            Ban.SetActive(false);
            // The coroutine sends the black screen window create command half a second later.
            StartCoroutine(OpenBlackScreen());
            SetOutLine(false);
        }
        
    }
    IEnumerator OpenBlackScreen()
    {
        yield return new WaitForSeconds(.5f);
        cmd_BlackScreenWindow cmd_Help = new cmd_BlackScreenWindow();
        cmd_Help.wModel = WindowModel.BlackScreenWindow;
        cmd_Help.aCommandState = AsyncCommandState.CreateCommmand; //开始状态
        GHelp.FireExecute((ushort)GameEvent.UI_Window_Command, (byte)EventEngineTypes.SrcType_User, 0, cmd_Help);
    }

    public void CameraMove()
    {
        GHelp.SetCamera(10, 1, true, MoveEnd, 5f);
    }


    public void MoveEnd()
    {
        OperateEnd(true);
    }


    public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
        base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
        switch (wEventID)
        {
            case (ushort)GameEvent.XQ_ZhenBan_Show:
                {
                    

                    m_mesh.gameObject.SetActive(false);

                    // Task 2200 makes one camera move and then ends the operation. Any other id
                    // makes two moves, with CameraMove chained as the first callback, before
                    // MoveEnd.
                    if (id == 2200)
                    {
                        GHelp.SetCamera(12, 1, true, MoveEnd, 5f);
                    }
                    else
                    {
                        GHelp.SetCamera(9, 2, true, CameraMove, 3);
                    }
                }
                break;
        }
    }

    public override void Release()
    {
        base.Release();
        Ban.SetActive(false);
        SetOutLine(false);
        // Release hides the board, clears the outline and fires the same closing event that
        // OperateEnd uses.
        GHelp.FireExecute((ushort)GameEvent.XQ_END_ZB_SHOW, (byte)GameEngine.EventEngineTypes.SrcType_User, 0, "GuanMen");
    }
}

/// <summary>
/// Single-press operation: the press snaps m_TuoGao to a fixed local position and ends the
/// operation at once.
/// </summary>
public class QiBanMove : OperateBase
{
    public GameObject m_TuoGao;
    Vector3 pos = new Vector3(0, 0, 0);

    public override void Awake()
    {
        base.Awake();
        // Awake stores the starting position so that Init and Release can put the object back
        // after a press has moved it.
        pos = m_TuoGao.transform.localPosition;
    }

    public override void Init(TaskInfo info)
    {
        base.Init(info);
        m_TuoGao.transform.localPosition = pos;
        SetOutLine(true);
    }

    public override void OpenCollider(bool isEnable = true)
    {
        base.OpenCollider(isEnable);
        if (isEnable)
        {
            GHelp.SetCamera(10, 1, true, null, 5f);
        }
    }
    public override void OperateEnd(bool isSuccess)
    {
        base.OperateEnd(isSuccess);
    }

    public override void StartStatus()
    {
        base.StartStatus();
    }

    public override void EndStatus()
    {
        base.EndStatus();
    }

    public override void OnPress()
    {
        base.OnPress();
        // This is a fixed target in the parent's local space and does not depend on where the
        // object starts.
        m_TuoGao.transform.localPosition = new Vector3(-.352f, 1.303f, .002f);
        SetOutLine(false);
        // Reports success right away, so no other input is needed to finish this step.
        OperateEnd(true);
    }

    public override void Release()
    {
        base.Release();
        m_TuoGao.transform.localPosition = pos;
    }
}

/// <summary>
/// Singleton that switches outlines for highlight commands by adding or enabling an Outline
/// component on each listed object.
/// </summary>
public class OutLineController : Singleton<OutLineController>
{
    Material outlineMaskMaterial;
    public Material OutlineMaskMaterial
    {
        get
        {
            // Loads from a Resources folder on first access and caches the result. If the asset is
            // missing the field stays null, so the next access tries to load it again.
            if (outlineMaskMaterial == null)
            {
                lock (this)
                    outlineMaskMaterial = Resources.Load<Material>("Materials/OutlineMask");
            }
            return outlineMaskMaterial;
        }
    }

    Material outlineFillMaterial;
    public Material OutlineFillMaterial
    {
        get
        {
            if (outlineFillMaterial == null)
            {
                lock (this)
                    outlineFillMaterial = Resources.Load<Material>("Materials/OutlineFill");
            }
            return outlineFillMaterial;
        }
    }

    /// <summary>
    /// Adds an Outline component to any object that lacks one, then sets its color and enables it.
    /// A null command or a null array does nothing.
    /// </summary>
    public void SetHeightLine(cmd_HighLight data)
    {
        if (data == null || data.highObjs == null)
            return;

        for (int i = 0; i < data.highObjs.Length; i++)
        {
            Outline otl = data.highObjs[i].GetComponent<Outline>();
            if (otl == null)
            {
                otl = data.highObjs[i].AddComponent<Outline>();
            }
            otl.OutlineColor = data.color;
            otl.enabled = true;
        }
    }

    public void HideHeightLine(cmd_CloseHighLight data)
    {
        // Hiding only disables existing components, so a later SetHeightLine reuses them and sets
        // their color again.
        if (data == null || data.highObjs == null)
            return;

        for (int i = 0; i < data.highObjs.Length; i++)
        {
            Outline otl = data.highObjs[i].GetComponent<Outline>();
            if (otl != null)
            {
                otl.enabled = false;
            }
        }
    }
}

/// <summary>
/// Tracks one task. In branch mode it fires a begin event for each sub-task and records finished
/// sub-task ids until a finish rule holds. Otherwise it finishes when its own id is reported.
/// </summary>
public class Task
{
    TaskInfo m_curTaskInfo;
    int m_curOperateNum = 0;
    private int m_finishType = 0;
    private int m_NumNeedFinish =0;
    public bool G_IsJump=false;

    /// <summary>
    /// Ids and TaskInfos from TaskFaID, in the same order. m_OrderBrachLineId keeps only the
    /// sub-tasks whose IsOrder is non-zero.
    /// </summary>
    private List<int> m_BranchLineID = new List<int>();
    private List<int> m_BranchLineFinishID = new List<int>();
    private List<TaskInfo> m_BranchLine = new List<TaskInfo>();
    private List<int> m_OrderBrachLineId = new List<int>();
    /// <summary>
    /// True from Init until SendFinish, which stops ExcuteNextTask from firing the finish event
    /// more than once.
    /// </summary>
    private bool m_IsFinish = false;

    public void Init(TaskInfo taskInfo)
    {
        m_IsFinish = true;
        m_curTaskInfo = taskInfo;
        TaskStartSingele();
    }

    public  void TaskStartSingele()
    {
        // A Branchline of exactly 1 with an AssistantNPCID fires an extra event before the begin
        // events.
        if(m_curTaskInfo.Branchline==1 && !string.IsNullOrEmpty(m_curTaskInfo.AssistantNPCID))
        {
            GHelp.FireExecute((ushort)GameEvent.CJ_SP_FZ_Act, (byte)GameEngine.EventEngineTypes.SrcType_User, 0, m_curTaskInfo);
        }

        // Branch mode needs a non-zero Branchline and an empty TaskModelId; ExcuteNextTask uses
        // the same test.
        if (m_curTaskInfo.Branchline != 0 && string.IsNullOrEmpty(m_curTaskInfo.TaskModelId))
        {
            TaskBranchline();
        }
        else
        {

            GHelp.FireExecute((ushort)GameEvent.qk_TaskBegin_Sender, (byte)EventEngineTypes.SrcType_User, 0, m_curTaskInfo);

        }
        GHelp.FireExecute((ushort)GameEvent.Open_Score_UI, (byte)EventEngineTypes.SrcType_User, 0, m_curTaskInfo);
    }

    public void TaskBranchline()
    {
        m_BranchLineID.Clear();
        m_BranchLineFinishID.Clear();
        m_BranchLine.Clear();
        m_OrderBrachLineId.Clear();
        // TaskFaID is a list split on ';'. Each part goes through int.Parse, so a non-numeric or
        // empty part throws here. For example, "101;102" loads two sub-tasks.
        string[] idnTaskfa = m_curTaskInfo.TaskFaID.Split(';');
        foreach (var item in idnTaskfa)
        {
            int taskid = int.Parse(item);
            TaskInfo info = GlobalGame.Instance.SchemeCenter.GetTaskInfo().GetTaskInfoByID(taskid);
            m_BranchLine.Add(info);
            m_BranchLineID.Add(taskid);
            if(info.IsOrder!=0)
            {
                m_OrderBrachLineId.Add(taskid);
            }
        }
        // The ordered step counter is reset only for ordered tasks; otherwise it keeps its earlier
        // value.
        if(m_curTaskInfo.IsOrder!=0)
        {
            m_curOperateNum = 0;
        }
        foreach (var item in m_BranchLine)
        {
            SendBranchLine(item);
        }
        
    }

    public void SendBranchLine(TaskInfo info )
    {
        GHelp.FireExecute((ushort)GameEvent.qk_TaskBegin_Sender, (byte)EventEngineTypes.SrcType_User, 0, info);
    }


    public void ExcuteNextTask(int ID )
    {
        if (!m_IsFinish)
            return;
        if (m_curTaskInfo.Branchline != 0 && string.IsNullOrEmpty(m_curTaskInfo.TaskModelId))
        {
            // An id counts only the first time and only if it belongs to this task's sub-tasks, so
            // duplicate or unknown reports change nothing.
            bool isNewFinish = m_BranchLineID.Contains(ID) && !m_BranchLineFinishID.Contains(ID);
            if (isNewFinish)
            {
                m_BranchLineFinishID.Add(ID);
            }
            if (!string.IsNullOrEmpty(m_curTaskInfo.FinishType))
            {
                string[] FinishParames = m_curTaskInfo.FinishType.Split(';');
                List<int> fParames = new List<int>();
                for (int i = 0; i < FinishParames.Length; i++)
                {
                    fParames.Add(int.Parse(FinishParames[i]));
                }
                // Example: FinishType "3;5" gives [3,5]. With finished ids [5,3,7] both are
                // present, so the task finishes even if other sub-tasks are still open.
                if (CompareListContains(fParames, m_BranchLineFinishID))
                {
                    SendFinish();
                    return;
                }
            }
            else
            {
                // Without FinishType, every sub-task id must be in the finished list.
                if (CompareListEquals(m_BranchLineID, m_BranchLineFinishID))
                {
                    SendFinish();
                    return;
                }
            }
            
            
            // Moves to the next ordered step only while one is left. With 3 ordered ids: at 0,
            // finishing an ordered id gives 1 and GoNext(1); at 1 it gives 2 and GoNext(2); at 2,
            // (2+1)<3 fails, so there are no more advances.
            if (m_curTaskInfo.IsOrder != 0 && (m_curOperateNum + 1)  < m_OrderBrachLineId.Count)
            {
                if (isNewFinish && m_OrderBrachLineId.Contains(ID))
                {
                    m_curOperateNum++;
                    GlobalGame.Instance.OperateManger.GoNext(m_curOperateNum);
                }
            }
        }
        else
        {
            // A plain task ignores ids other than its own.
            if (ID != m_curTaskInfo.Id)
                return;
            SendFinish();

        }
       
    }

    public void SendFinish()
    {
        m_IsFinish = false;
        // TaskManager.OnExecute casts this payload to bool and handles the finish only when it is
        // true.
        GHelp.FireExecute((ushort)GameEvent.SY_Task_Finish, (byte)EventEngineTypes.SrcType_User, 0, true);
    }

    public bool CompareListEquals(List<int> eventTypes1, List<int> eventTypes2)
    {
        // True when the first list is no longer than the second and all of its elements are in the
        // second. For example, [1,2] against [2,1,4] is true. CompareListContains uses the same
        // test.
        return eventTypes1.Count <= eventTypes2.Count && eventTypes1.Count(t => !eventTypes2.Contains(t)) == 0;
    }

    public bool CompareListContains(List<int> eventTypes1, List<int> eventTypes2)
    {
        return eventTypes1.Count <= eventTypes2.Count && eventTypes1.Count(t => !eventTypes2.Contains(t)) == 0;
    }


    void RemoveMPTask()
    {

    }

    public TaskInfo GetInfo()
    {
        return m_curTaskInfo;
    }

    public void Release()
    {
        RemoveMPTask();
    }

    
}



/// <summary>
/// Drives the whole task chain. Task_BeginAction starts at the first task, SY_Task_Finish moves to
/// the TaskFollowUp id, and Task_FinishAction clears progress.
/// </summary>
public class TaskManager : ITaskMgr, IEventExecuteSink
{
    private Dictionary<int, TaskInfo> m_AllTask = null;
    private bool m_IsTaskBegin = false;

    Task m_Task = null;
    int m_CurTaskID = 0;
    int m_TaskIndex = 0;
    TaskInfo CurrentOperate;
    /// <summary>
    /// 完成任务
    /// </summary>
    public List<int> m_TaskFinish;
    /// <summary>
    /// 开始任务
    /// </summary>
    public List<int> m_TaskBegining;

    public string ModuleName { get; set; }

    public EMModuleLoadState ModuleLoadState { get; set; }

    public float Progress { get; set; }

    /// <summary>
    /// Must run before Release or any event, since it creates the collections that those use.
    /// </summary>
    public bool Create()
    {
        m_AllTask = new Dictionary<int, TaskInfo>();
        m_TaskFinish = new List<int>();
        m_TaskBegining = new List<int>();
        GHelp.GetEventEngine().Subscibe(this, (ushort)GameEvent.Task_BeginAction, (byte)EMSOURCE_TYPE.SOURCE_TYPE_UI, 0, "");
        GHelp.GetEventEngine().Subscibe(this, (ushort)GameEvent.Task_FinishAction, (byte)EventEngineTypes.SrcType_User, 0, "");
        GHelp.GetEventEngine().Subscibe(this, (ushort)GameEvent.SY_Task_Finish, (byte)EventEngineTypes.SrcType_User, 0, "");
        return true;
    }

    public void FixedUpdate()
    {

    }

    public void LateUpdate()
    {

    }

    public void Update()
    {

    }

    public void Release()
    {
        m_AllTask.Clear();
        GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameEvent.Task_BeginAction, (byte)EMSOURCE_TYPE.SOURCE_TYPE_UI, 0);
        GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameEvent.Task_FinishAction, (byte)EventEngineTypes.SrcType_User, 0);
        GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameEvent.SY_Task_Finish, (byte)EventEngineTypes.SrcType_User, 0);
    }


    /// <summary>
    /// 返回任务状态
    /// </summary>
    /// <returns>ture 进行中</returns>
    public bool IsTaskBegin()
    {
        return m_IsTaskBegin;
    }



    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
        switch (wEventID)
        {
            case (ushort)GameEvent.Task_BeginAction:
                Task_StartActioon();
                break;
            case (ushort)GameEvent.SY_Task_Finish:
                {
                    // The payload must be a bool; SendFinish sends true.
                    if ((bool)pContext)
                    {
                        Task_Finish();
                    }
                    break;
                }
               
            case (ushort)GameEvent.Task_FinishAction:
                ReleaseData();
                break;
            default:
                break;
        }
    }

    public void Task_StartActioon()
    {
        m_IsTaskBegin = true;
        m_AllTask = GlobalGame.Instance.SchemeCenter.GetTaskInfo().GetAllTask();
        m_TaskIndex = 0;
        if (m_AllTask!=null && m_AllTask.Count>0)
        {
            // Starts from the first key in the dictionary's enumeration. If there are no tasks,
            // m_CurTaskID keeps its previous value.
            m_CurTaskID = m_AllTask.First().Key;
        }

        
        Task_Begin();
    }

    private void Task_Begin()
    {
        TaskInfo info = null;
        // If the id is missing, info stays null and is passed on to Task.Init as is.
        m_AllTask.TryGetValue(m_CurTaskID, out info);
        CurrentOperate = info;

        m_Task = new Task();
        m_Task.Init(info);
        
    }


    private void Task_Finish()
    {
        GlobalGame.Instance.OperateManger.ReleaseOrder();
        // The finished id is recorded before the follow-up starts; LastTask reads this list by
        // position.
        m_TaskFinish.Add(m_CurTaskID);
        if (m_Task != null)
        {
            m_Task.Release();
            m_Task = null;
        }

       
        TaskInfo info = null;
        m_AllTask.TryGetValue(m_CurTaskID, out info);
        // TaskFollowUp holds a single id for int.Parse. When it is empty, the chain ends and the
        // final event and window are shown.
        if (string.IsNullOrEmpty(info.TaskFollowUp))
        {
            Task_FinishAction();
        }
        else
        {
            m_TaskIndex++;
            Task_Next(int.Parse(info.TaskFollowUp));
        }
        
    }


    private void Task_Next( int ID)
    {
        // An id that is already finished is not started again, so LastTask has to remove it from
        // the list first.
        if (m_TaskFinish.Contains(ID))
            return;
        m_CurTaskID = ID;
        Task_Begin();
    }

    public  void Task_FinishAction()
    {
      
        m_IsTaskBegin = false;
        GlobalGame.Instance.EventEngine.FireExecute((ushort)GameEvent.Task_FinalyFinish, (byte)EventEngineTypes.SrcType_User, 0, null);
       

        // Shows one window when GHelp reports a Running task type, and a question window
        // otherwise.
        if (GHelp.GetTaskType() == ISTaskType.Running)
        {
            GHelp.ShowcaseWindow(null);
        }
        else
        {
            GHelp.QuestionWindow(null,1);
        }
    }

    public void ExcuteNextTask(int taskID)
    {
        if(m_Task!=null)
        {
            m_Task.ExcuteNextTask(taskID);
        }
    }

    /// <summary>
    /// Needs a current Task; it calls m_Task without a null check.
    /// </summary>
    public void TaskStartSingele()
    {
        m_Task.TaskStartSingele();
    }

    public TaskInfo GetCurrentOperate()
    {
        return CurrentOperate;
    }

    public void ReleaseData()
    {
        // Clears progress but keeps m_AllTask, so a later Task_BeginAction reloads the tasks from
        // SchemeCenter anyway.
        m_TaskBegining.Clear();
        m_TaskFinish.Clear();
        m_CurTaskID = 0;
        m_TaskIndex = 0;
        m_Task = null;
    }
    
    public void LastTask()
    {
        // Steps back to the most recently finished task. For example, with m_TaskFinish [10,11]
        // and index 2, id 11 is removed and restarted, and the index becomes 1.
        if(m_CurTaskID > 1 && m_TaskIndex > 0)
        {
            GlobalGame.Instance.OperateManger.LastTask();
            GlobalGame.Instance.OperateManger.ReleaseOperate();
            GlobalGame.Instance.ToolMgr.RemoveCurrentTool();
            int ID = m_TaskFinish[m_TaskIndex - 1];
            m_TaskFinish.Remove(ID);
            Task_Next(ID);
            m_TaskIndex--;
        }
    }

    public void NextTask()
    {
        // Marks the current Task as jumped and asks the operation manager to move ahead; m_Task
        // must be non-null.
        m_Task.G_IsJump = true;
        GlobalGame.Instance.OperateManger.NextTask();
        GlobalGame.Instance.ToolMgr.RemoveCurrentTool();
    }
}
}
