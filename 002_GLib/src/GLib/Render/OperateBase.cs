/*
 * Drives one step of a task. Init loads a TaskInfo and parses its tool list, OpenCollider(true)
 * makes the step interactive, and OperateEnd with OperateLogicEnd finish it and pass control to
 * OperateManger for the next task. Awake caches the collider, highlight effects and renderers;
 * Start registers four press-down inputs and the game-over event before calling SubEvent, and
 * OnDestroy reverses both. OpenCollider and OperateEnd read G_operateInfo without a null check, so
 * Init must run first. A step without TaskAnim ends at once; with one, a successful end plays the
 * animation, and timer id 1 later calls OperateLogicEnd.
 */
using GLib.Common;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GLib.Render
{
    public class OperateBase : MonoBehaviour, ITimerHandler, ICombinactionExecuteSink,IEventExecuteSink
    {
        /// <summary>
        /// Semicolon-separated ids; Init makes each a m_OperateIdIsFinishDic key set to false, so
        /// "a;b" gives two entries and a repeated id collapses into one.
        /// </summary>
        public string m_OperateId;
        public Dictionary<string, bool> m_OperateIdIsFinishDic;
        protected float m_LaterTime = 10;


       
        public List<cmd_OneRayChange> m_eventRayTypes { get; set; }

        public cmd_OneRayChange m_RayEnterType { get; set; }
        public cmd_OneRayChange m_RayGrapType { get; set; }
        public cmd_OneRayChange m_RayPressType { get; set; }
        public cmd_OneRayChange m_RaySelectType { get; set; }
        protected EntityView m_SelfEntity;

        //数据
        public TaskInfo G_operateInfo;

       
        //操作执行顺序
        public int m_curOperateBaseIndex = 0;

        protected Renderer[] m_Renderers;

        protected Collider m_collider;
        protected HighlightableObject[] m_highlightableObjects;
        protected HighlightPlus.HighlightEffect[] m_highlightEffects;

        /// <summary>
        /// These three trigger flags are cleared by Init, Release and OperateLogicEnd.
        /// </summary>
        protected bool m_isToolTrigger = false;
        protected bool m_isLeftHandTrigger = false;
        protected bool m_isRightHandTrigger = false;
        protected bool[] m_IsLeftButtonClicks;
        protected bool[] m_IsRightButtonClicks;
        protected RayEventState m_RayEventState = RayEventState.None;

        /// <summary>
        /// Gates both press handlers; Init sets it true, and Release and OperateLogicEnd set it
        /// false.
        /// </summary>
        public bool m_operateEnable = false;
        /// <summary>
        /// OperateEnd stores its result here only while this is false, and OperateLogicEnd proceeds
        /// only when it is true.
        /// </summary>
        public bool m_isFinish = false;
        
        protected GameObject TriggerOBJ;
        private OperateFinishEnum m_OperateFinish = OperateFinishEnum.None;
        private ToolBase m_UseTool;
       
        /// <summary>
        /// Result of the tool check in SetTool; Init and Release reset it to false.
        /// </summary>
        public bool m_CanDraw;
        /// <summary>
        /// Set by EndStatus for a skipped step: OperateEnd then awards no score, and PlayAnimation
        /// shortens its timer to 1 ms. Release clears it.
        /// </summary>
        public bool JumpStep;
        /// <summary>
        /// When true, Start deactivates the object after its registrations and subscriptions, so a
        /// step hidden at start is still registered.
        /// </summary>
        public bool BeginHide;
        /// <summary>
        /// Tool ids parsed from TaskUseTool in Init; the list is created in Awake, which Init
        /// therefore relies on.
        /// </summary>
        private List<int> m_ToolIDs;
        /// <summary>
        /// Filled by getPixels when the texture load completes; until then it keeps its previous
        /// value.
        /// </summary>
        public UnityEngine.Color32[] m_pixels;
        public virtual void OnPressDownExecute(List<EventType> eventTypes, EventCallBackParameter param)
        {
            // Every input is ignored while the step is not enabled.
            if (!m_operateEnable)
            {
                return;
            }
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, new EventType[] { (EventType)BasicOperation_Event_Type.LeftHand_Click }))
            {
                m_RayEventState = RayEventState.eventLeftHand;
                SetTool();
            }
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, new EventType[] { (EventType)BasicOperation_Event_Type.RightHand_Click }))
            {
                m_RayEventState = RayEventState.eventEyeSight;
            }
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, new EventType[] { (EventType)BasicOperation_Event_Type.Head_Click }))
            {
                m_RayEventState = RayEventState.eventRightHand;
            }
            // Right_Select runs the tool check and then OnPress, whatever that check decided;
            // m_CanDraw is the only record of whether the held tool was accepted.
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, new EventType[] { (EventType)BasicOperation_Event_Type.Right_Select }))
            {
                SetTool();
                OnPress();

            }
        }
        
        /// <summary>
        /// Decides m_CanDraw for the tool held in ToolMgr. With no tool or no task info it returns
        /// early and leaves m_CanDraw unchanged. If the held object has no ToolBase or the task
        /// names no tools, the tool is accepted. A rejected tool has ClearStutes called and leaves
        /// m_CanDraw false.
        /// </summary>
        public virtual void SetTool()
        {
            ToolBase tool = null;
            if (GlobalGame.Instance.ToolMgr.GetTool()==null)
            {
              
                return;
            }
            tool = GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>();

            if (G_operateInfo == null)
            {
                return;
            }
            if (tool != null && !string.IsNullOrEmpty(G_operateInfo.TaskUseTool))
            {
                m_CanDraw = false;
                // With a single listed id, or any tool of type 2, the tool's id must be in the
                // list.
                if(m_ToolIDs.Count==1|| tool.G_SelfTool.ToolType == 2)
                {
                    if (!m_ToolIDs.Contains(tool.G_SelfTool.Id))
                    {
                        GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>().ClearStutes();
                        return;
                    }
                }
                // With two or more listed ids the tool id must be listed, and so must a nonzero
                // colour id: for TaskUseTool "5;12", tool 5 with colour 12 passes and with colour
                // 7 is rejected.
                if (m_ToolIDs.Count >= 2)
                {
                    if (!m_ToolIDs.Contains(tool.G_SelfTool.Id))
                    {
                        GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>().ClearStutes();
                        return;
                    }
                    //需要限定当足够特殊时，可根据需求手动开启该功能 以下是关于颜色的描述
                    if (tool.GetColorID() != 0)
                    {
                        if (!m_ToolIDs.Contains(tool.GetColorID()))
                        {
                            GlobalGame.Instance.ToolMgr.GetTool().GetComponent<ToolBase>().ClearStutes();
                            return;
                        }
                    }
                }
            }

            m_CanDraw = true;
        }
       

        /// <summary>
        /// Empty hooks for subclasses; OnPress is called from the Right_Select branch.
        /// </summary>
        public virtual void OnEnter()
        {

        }
        public virtual void OnPress()
        {

        }

        public virtual void OnPressUpExecute(EventType eventType, EventCallBackParameter param = null)
        {
            if (!m_operateEnable)
            {
                return;
            }
        }

        /// <summary>
        /// Highlight effects are collected from inactive children too, but renderers only from
        /// active ones, because the two GetComponentsInChildren calls differ in their
        /// includeInactive argument.
        /// </summary>
        public virtual void Awake()
        {
            m_collider = GetComponent<Collider>();
            m_ToolIDs = new List<int>();
            m_highlightEffects = GetComponentsInChildren<HighlightPlus.HighlightEffect>(true);
            m_Renderers = GetComponentsInChildren<Renderer>();
        }

        public virtual void Start()
        {
            GHelp.GetCombinactionManager().RegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.Right_Select });
            GHelp.GetCombinactionManager().RegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.LeftHand_Click });
            GHelp.GetCombinactionManager().RegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.RightHand_Click });
            GHelp.GetCombinactionManager().RegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.Head_Click });
            GlobalGame.Instance.EventEngine.Subscibe((IEventExecuteSink)this, (ushort)GameEvent.EVENT_GAMEOVER, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_GAME, 0, "");
            if (BeginHide == true)
            {
                gameObject.SetActive(false);
            }
            // Subclasses add their own subscriptions through this hook; OnDestroy calls UnSubEvent
            // to match.
            SubEvent();
        }

        public virtual void OnDestroy()
        {
            // Mirrors Start registration by registration, then drops the game-over subscription
            // and the subclass ones.
            GHelp.GetCombinactionManager().UnRegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.Right_Select });
            GHelp.GetCombinactionManager().UnRegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.LeftHand_Click });
            GHelp.GetCombinactionManager().UnRegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.RightHand_Click });
            GHelp.GetCombinactionManager().UnRegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.Head_Click });

            GlobalGame.Instance.EventEngine.UnSubscibe((IEventExecuteSink)this, (ushort)GameEvent.EVENT_GAMEOVER, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_GAME, 0);
            UnSubEvent();
        }
        public virtual void SubEvent()
        {

        }

        public virtual void UnSubEvent()
        {

        }

        public virtual void Update()
        {

        }

        public virtual void ButtonClicks()
        {

        }

        public virtual void MeunInit()
        {
            Release();
        }

        public void SetEntityView(EntityView entity)
        {
            m_SelfEntity = entity;
        }

        /// <summary>
        /// Restarts the step with new data. Flags are reset, m_OperateIdIsFinishDic is rebuilt, and
        /// m_ToolIDs is refilled from TaskUseTool, so "3;7" gives [3, 7]. Each entry must parse as
        /// an int, or int.Parse throws.
        /// </summary>
        public virtual void Init(TaskInfo info)
        {
            m_CanDraw = false;
            G_operateInfo = info;
            m_operateEnable = true;
            m_isFinish = false;
            m_RayEventState = RayEventState.None;
            m_isToolTrigger = false;
            m_isLeftHandTrigger = false;
            m_isRightHandTrigger = false;
            m_OperateIdIsFinishDic = new Dictionary<string, bool>();
            string[] temp = m_OperateId.Split(';');
            for (int i = 0; i < temp.Length; i++)
            {
                m_OperateIdIsFinishDic[temp[i]] = false;
            }

            m_ToolIDs.Clear();
            if (!string.IsNullOrEmpty(G_operateInfo.TaskUseTool))
            {
                string[] tools = G_operateInfo.TaskUseTool.Split(';');
                for (int i = 0; i < tools.Length; i++)
                {
                    int toolID = int.Parse(tools[i]);
                    m_ToolIDs.Add(toolID);
                }
            }

            // The operate date is broadcast as an int, or as 0 when the field is empty; a
            // non-empty value must parse as an int.
            if (info.TaskOperateDate != "")
            {
                GHelp.FireExecute((ushort)GameEvent.EVENT_OPERATE_DATE, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, int.Parse(info.TaskOperateDate));

            }
            else
            {
                GHelp.FireExecute((ushort)GameEvent.EVENT_OPERATE_DATE, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, 0);

            }


        }
       

        /// <summary>
        /// Turns the step on or off. Only enabling fires the NPC, left-hand menu and key-teaching
        /// events, highlights tools and loads the texture. The collider and highlight states follow
        /// isEnable either way, and the HeroMove lookup runs in both cases.
        /// </summary>
        public virtual void OpenCollider(bool isEnable = true)
        {
            if (isEnable)
            {
                if (!string.IsNullOrEmpty(G_operateInfo.AssistantNPCID))
                {
                    GHelp.FireExecute((ushort)GameEvent.EVENT_NPC_APPEAR, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, G_operateInfo);
                }

                //需要根据判断是否开启检查
                if (G_operateInfo.TaskOperateDate == "0")
                {

                    // A TaskOperateDate of exactly "0" sends false to the left-hand menu event;
                    // any other value sends true.
                    GHelp.FireExecute((ushort)GameEvent.EVENT_LEFTHAND_MEUN, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, false);

                }
                else
                {
                    GHelp.FireExecute((ushort)GameEvent.EVENT_LEFTHAND_MEUN, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, true);
                }


            }
            if (G_operateInfo.HeroMove != 0)
            {
                GlobalGame.Instance.SchemeCenter.GetCameraTransformCenter().GetHeroMoveInfoByID( G_operateInfo.HeroMove);
            }

            if (m_collider)
            {
                m_collider.enabled = isEnable;
            }
            if (m_highlightableObjects != null)
            {
                for (int i = 0; i < m_highlightableObjects.Length; i++)
                {
                    if (isEnable)
                    {
                        m_highlightableObjects[i].ConstantOn();
                    }
                    else
                    {
                        m_highlightableObjects[i].ConstantOff();
                    }
                }
            }
            if (m_highlightEffects != null)
            {
                for (int i = 0; i < m_highlightEffects.Length; i++)
                {
                    if (isEnable)
                    {
                        m_highlightEffects[i].SetHighlighted(true, false);
                    }
                    else
                    {
                        m_highlightEffects[i].SetHighlighted(false, false);
                    }
                }
            }

            //开启当前操作需要的工具
            if (isEnable)
            {

                GHelp.FireExecute((ushort)GameEvent.EVENT_KEYTEACHING_HIGH, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, G_operateInfo);
                // The i > 1 break limits highlighting to the first two ids: for [3, 7, 9] only 3
                // and 7 light up, while Release resets all three.
                for (int i = 0; i < m_ToolIDs.Count; i++)
                {
                    if (i > 1)
                    {
                        break;
                    }
                    GlobalGame.Instance.ToolMgr.ToolHight(m_ToolIDs[i]);


                }
            }

            if (isEnable)
            {
                if (G_operateInfo.TextureName != "")
                {
                    getPixels();
                }
                
            }
          

           
        }

        /// <summary>
        /// The outline event identifies the object by its transform name only.
        /// </summary>
        public void SetOutLine(bool enable)
        {
            OutLineDate outline = new OutLineDate();
            outline.modelName = transform.name;
            outline.Enable = enable;
            GHelp.FireExecute((ushort)GameEvent.EVENT_OUTLINE, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, outline);
        }
        /// <summary>
        /// Undoes Init and OpenCollider. Tool highlights are reset before m_ToolIDs is cleared
        /// because that loop reads the list. KillAllTimer cancels a pending animation timer, so
        /// OperateLogicEnd cannot run after the release.
        /// </summary>
        public virtual void Release()
        {
            m_CanDraw = false;
            m_isFinish = false;
            m_operateEnable = false;
            JumpStep = false;

            if (m_collider)
            {
                m_collider.enabled = false;
            }

            if (m_highlightableObjects != null)
            {
                for (int i = 0; i < m_highlightableObjects.Length; i++)
                {
                    m_highlightableObjects[i].ConstantOff();
                }
            }
            if (m_highlightEffects != null)
            {
                for (int i = 0; i < m_highlightEffects.Length; i++)
                {
                    if(m_highlightEffects[i]!= null)
                    {
                         m_highlightEffects[i].SetHighlighted(false,false);
                    }
                   
                }
            }

            //关闭当前操作需要的工具
            for (int i = 0; i < m_ToolIDs.Count; i++)
            {
                GlobalGame.Instance.ToolMgr.ResetToolHight(m_ToolIDs[i]);
            }
            m_isToolTrigger = false;
            m_isLeftHandTrigger = false;
            m_isRightHandTrigger = false;
            m_ToolIDs.Clear();
            SetOutLine(false);
            GHelp.KillAllTimer(this);
        }

        /// <summary>
        /// TriggerOBJ records every entering collider. Only a tool in Normal status whose id is
        /// listed for this step is marked in use and remembered in m_UseTool.
        /// </summary>
        public virtual void OnTriggerEnter(Collider other)
        {
            TriggerOBJ = other.gameObject;
            ToolBase tool = other.gameObject.GetComponent<ToolBase>();
            if (tool != null && tool.G_ToolStatue == ToolStatue.Normal)
            {
                if (m_ToolIDs.Contains(tool.G_SelfTool.Id))
                {
                    tool.SetToolInUse();
                    m_UseTool = tool;
                }
               
                
            }
        }
        public virtual void OnTriggerStay(Collider other)
        {

        }

        /// <summary>
        /// Any exit returns the remembered tool to normal; m_UseTool keeps its reference
        /// afterwards.
        /// </summary>
        public virtual void OnTriggerExit(Collider other)
        {
            if (m_UseTool != null)
            {
                m_UseTool.SetToolNormal();
            }
        }
      

        /// <summary>
        /// The events, tool removal and score award come before the m_isFinish check, so they run
        /// on each call. Scores must parse as a float.
        /// </summary>
        public virtual void OperateEnd(bool isSuccess)
        {
 
            GHelp.FireExecute((ushort)GameEvent.EVENT_KEYTEACHING_INVISABLE, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, G_operateInfo.Id);
            GHelp.FireExecute((ushort)GameEvent.EVENT_MEUNSWITCH, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_GAME, 0, "");
            GlobalGame.Instance.ToolMgr.RemoveCurrentTool();
            //发送积分事件
            if(!JumpStep)
            {
                GHelp.AddTaskScores(G_operateInfo.Id, float.Parse(G_operateInfo.Scores));
            }
         
            if (m_isFinish)
            {
                return;
            }
            // A failed end leaves m_isFinish false. Without TaskAnim, OperateLogicEnd then does
            // nothing; with TaskAnim, no animation plays. In both cases the step stays enabled.
            m_isFinish = isSuccess;




            //关闭当前操作需要的工具
            for (int i = 0; i < m_ToolIDs.Count; i++)
            {
                GlobalGame.Instance.ToolMgr.ResetToolHight(m_ToolIDs[i]);
            }
            if (string.IsNullOrEmpty(G_operateInfo.TaskAnim))
            {
                OperateLogicEnd(isSuccess);
            }
            else
            {
                if (isSuccess == true)
                {
                    PlayAnimation(G_operateInfo.TaskAnim, true);
                }
            }
        }

        /// <summary>
        /// Acts only when m_isFinish is true. It disables input, turns off the collider and
        /// highlights, runs the finish action, and only then passes this task id to ExcuteNextTask.
        /// </summary>
        public void OperateLogicEnd(bool isSuccess)
        {
            if (m_isFinish)
            {
                m_operateEnable = false;

                TRACE.TraceLn(string.Format("{0}:操作完成", gameObject.name));
                

                OpenCollider(false);

                m_isToolTrigger = false;
                m_isLeftHandTrigger = false;
                m_isRightHandTrigger = false;

                OperateFinish();
                GlobalGame.Instance.OperateManger.ExcuteNextTask(G_operateInfo.Id);//启动下一个操作


            }
        }

        /// <summary>
        /// TaskFinishOpera holds an integer cast to OperateFinishEnum, and TaskFinishOperaDate
        /// holds its argument. That argument is a uint scene id for ChangeScene, two vectors joined
        /// by '_' for ChangeHero, or a string passed on for OpenGame. An empty TaskFinishOpera
        /// means no action.
        /// </summary>
        public virtual void OperateFinish()
        {
            if (!string.IsNullOrEmpty(G_operateInfo.TaskFinishOpera))
            {
                OperateFinishEnum type = (OperateFinishEnum)int.Parse(G_operateInfo.TaskFinishOpera);
                switch (type)
                {
                    case OperateFinishEnum.None:
                        break;
                    case OperateFinishEnum.ChangeScene:
                        GHelp.ChangeScene(uint.Parse(G_operateInfo.TaskFinishOperaDate));
                        break;
                    case OperateFinishEnum.ChangeHero:
                        string[] vec = G_operateInfo.TaskFinishOperaDate.Split('_');
                        GHelp.HeroMove(GHelp.StringToVec3(vec[0]), GHelp.StringToVec3(vec[1]));
                        break;
                    case OperateFinishEnum.OpenGame:
                        GlobalGame.Instance.OperateManger.OpenGameobject(G_operateInfo.TaskFinishOperaDate);
                        break;
                    default:
                        break;    
                }
            }
        }

        /// <summary>
        /// TaskAnimTime is in seconds: "1.5" gives a 1500 ms timer with id 1, which OnTimer turns
        /// into OperateLogicEnd(true). JumpStep shortens it to 1 ms.
        /// </summary>
        public virtual void PlayAnimation(string AnimName, bool isSetTimer = true)
        {
            PlayAnimationContext pAnim = GHelp.GetObjectItem<PlayAnimationContext>();
            pAnim.name = AnimName;
            GHelp.sendEntityCommand(m_SelfEntity.ID, (int)CommandID.COMMAND_CREATURE_PLAY_ANIMATION, 0, "", pAnim);
            if (isSetTimer)
            {
                int time = (int)(float.Parse(G_operateInfo.TaskAnimTime) * 1000);
                if (JumpStep)
                {
                    time = 1;
                }
                    GHelp.SetTimer(1, time, this, 1, "动画播放完成");
            }



        }
        /// <summary>
        /// Reached only when a time argument is passed, since C# binds calls with just a name and
        /// flag to the overload above. time is in whole seconds, so 3 becomes 3000 ms.
        /// </summary>
        public virtual void PlayAnimation(string AnimName, bool isSetTimer = true,int time =  0)
        {
            PlayAnimationContext pAnim = GHelp.GetObjectItem<PlayAnimationContext>();
            pAnim.name = AnimName;
            GHelp.sendEntityCommand(m_SelfEntity.ID, (int)CommandID.COMMAND_CREATURE_PLAY_ANIMATION, 0, "", pAnim);
            if (isSetTimer)
            {
                int togettime = time * 1000;
                GHelp.SetTimer(1, togettime, this, 1, "动画播放完成");
            }



        }
        /// <summary>
        /// Only timer id 1, set by PlayAnimation, is handled.
        /// </summary>
        public virtual void OnTimer(TimerInfo ti)
        {
            if (ti.timerId == 1)
            {
                OperateLogicEnd(true);
            }
        }

        public virtual void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case ((ushort)GameEvent.EVENT_GAMEOVER):
                    {
                        MeunInit();
                    }
                    break;
            }
        }


        /// <summary>
        /// LastTaskStartStatus only applies the start status; LastTaskResetStatus first releases
        /// the step, which also kills timers and clears the tool ids.
        /// </summary>
        public void LastTaskStartStatus()
        {
            StartStatus();
        }
        public void LastTaskResetStatus()
        {
            Release();
            StartStatus();
        }
        public virtual void StartStatus()
        {

        }
        /// <summary>
        /// Skips the step: JumpStep makes OperateEnd award no score and makes any animation timer
        /// fire after 1 ms.
        /// </summary>
        public virtual void EndStatus()
        {
            JumpStep = true;
            OperateEnd(true);

        }
        /// <summary>
        /// Renderer.materials gives each renderer its own material instances. Each one is switched
        /// to the alpha-test keyword with cutoff 1, a fully transparent colour and render queue
        /// 2450.
        /// </summary>
        public void ChangeMaterial()
        {
            foreach (Renderer r in m_Renderers)
            {
                foreach (Material mt in r.materials)
                {         
                        mt.renderQueue = 2450;
                        mt.SetFloat("_Mode", 1);
                        mt.EnableKeyword("_ALPHATEST_ON");
                        mt.SetFloat("_Cutoff", 1f);
                        mt.SetColor("_Color", new Color(0f, 0f, 0f, 0f));
                }
            }
        }
        /// <summary>
        /// Loads the texture asynchronously under "Prefab/Texture/QiBan/". Texture2 only holds the
        /// asset inside the callback, and GetPixels32 requires the texture to be readable.
        /// </summary>
        private void getPixels()
        {
            Texture2D Texture2=null;
            string path1 = "Prefab/Texture/QiBan/" + G_operateInfo.TextureName;
            GResources.LoadAsync<UnityEngine.Texture2D>(path1, (path, asset) =>
            {
                Texture2 = asset;
                m_pixels = Texture2.GetPixels32();
               
            }, RunnablePriority.Default);
        }
        
       
    }
}
