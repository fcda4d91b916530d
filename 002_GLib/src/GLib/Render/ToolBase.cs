/*
 * Drives one interactive tool object: its tip label, highlight and outline, its state, and its
 * pairing with other tools. Awake caches components and the starting pose. Start subscribes to
 * four local game events that OnExecute handles, RegPress adds press input, and OnDestroy removes
 * both. Init must run before any press or tip, since it sets G_SelfTool, creates m_Collaboration
 * and sets G_ToolStatue from the tool type. A TriggerWaitUse tool lists the ids it works with, and
 * a click or a trigger contact with a listed Normal tool records that id's index and sets one of
 * the pair to the Normal state.
 */
using UnityEngine;
using GLib.Common;
using System.Collections;
using System.Collections.Generic;
using HighlightPlus;
using TMPro;
namespace GLib.Render
{
    public class ToolBase : MonoBehaviour, ICombinactionExecuteSink, IEventExecuteSink
    {
        /// <summary>
        /// When true, clicking a tool outside the Special state does nothing, so the tool is never
        /// put in the tool store.
        /// </summary>
        public bool G_IsClone = false;
        public ToolInfo G_SelfTool;
        /// <summary>
        /// Init, Release and ClearStutes hide it, and nothing in this class shows it.
        /// </summary>
        public GameObject G_DrawGame;
        /// <summary>
        /// Added to the dragged position each frame, so the tool keeps this offset from the
        /// cursor's world point.
        /// </summary>
        public Vector3 m_OffSetPos = Vector3.zero;

        /// <summary>
        /// Its font size at Awake is kept in m_StartSize, and SetTipsStatue rewrites its text by
        /// language.
        /// </summary>
        public TMP_Text m_ToolName;// 工具名称
        [Header("image含cavans图集")]
        public RectTransform m_Image;
        /// <summary>
        /// When false, SetTipsStatue always hides the tip image, whatever it is asked to do.
        /// </summary>
        public bool isshou = true;
        /// <summary>
        /// Only the first texture is used, by SetCourseIm. An empty array leaves the cursor
        /// unchanged.
        /// </summary>
        public Texture2D[] m_Texture;
        /// <summary>
        /// Cursor hotspot passed to Cursor.SetCursor.
        /// </summary>
        public Vector2 TemVector;
        protected Vector3 m_OrgPosition;    // 工具开始位置
        protected Vector3 m_targetPosition; // 工具设置时的位置

        protected Rigidbody rigidbody;
        BoxCollider m_boxCollider;
        bool m_isEvent = false;
        /// <summary>
        /// Local pose from Awake, put back by the SetShow event after CloneTool moved the tool.
        /// </summary>
        private Vector3 startPos;
        private Vector3 startRorate;
        /// <summary>
        /// 组件的父亲
        /// </summary>
        private Transform m_parent;
        public List<cmd_OneRayChange> m_eventRayTypes { get; set; }

        public cmd_OneRayChange m_RayEnterType { get; set; }
        public cmd_OneRayChange m_RayGrapType { get; set; }
        public cmd_OneRayChange m_RayPressType { get; set; }
        public cmd_OneRayChange m_RaySelectType { get; set; }

        public GameObject SetObj;
        public TMP_Text SetName;

        /// <summary>
        /// Set from the SetFalse payload. While true, the two-hand tip shows SetObj in place of the
        /// image when SetObj exists.
        /// </summary>
        private bool IsShow;

        /// <summary>
        /// 工具固定的角度
        /// </summary>
        private Quaternion m_Rot;

        /// <summary>
        /// True between the CloneTool and SetShow events for a tool with IsChange. While true, the
        /// tip image faces away from the camera instead of taking m_Rot.
        /// </summary>
        private bool HasChange;

        // 是否点击
        protected RayEventState m_RayEventState = RayEventState.None;
        /// <summary>
        /// 当前状态
        /// </summary>
        public ToolStatue G_ToolStatue = ToolStatue.Special;

        private bool IsClick;

        public Vector3 m_grapRorate;

        protected HighlightEffect[] m_highlightEffects;

        /// <summary>
        /// Collaborating tool ids parsed from CollaborationID. Init creates it, so GetIndex,
        /// GetColorID and GetCanSetToolStatue need Init to have run.
        /// </summary>
        private List<int> m_Collaboration;

        /// <summary>
        /// Index into m_Collaboration of the tool last paired with this one. Pairing sets it only
        /// after a Contains check, so it is not -1 there, and Release resets it to 0.
        /// </summary>
        public int G_Index;

        #region 实现沿着平面拖动物体
        /// <summary>
        /// While true, Update moves the tool to follow the mouse every frame.
        /// </summary>
        public bool CanDrag = false;

        /// <summary>
        /// Screen projection of m_BeginPos from SetPos. Dragging uses only its z, the depth, and
        /// that stays zero until SetPos runs.
        /// </summary>
        Vector3 screenSpace;
        Vector3 m_BeginPos;
        #endregion

        /// <summary>
        /// Base for the one-hand label sizes: a start size of 36 stays 36 in Chinese and becomes 36
        /// / 1.5 = 24 in English.
        /// </summary>
        float m_StartSize;


        /// <summary>
        /// 当前创作状态id
        /// </summary>
        private int ID;

        /// <summary>
        /// One callback handles all registered combinations. Each check runs on its own, so a
        /// list that matches several types calls several handlers in the order written: the press
        /// (EventPress, which IMPressAll2 is) shows the tip, then picks the tool.
        /// </summary>
        public virtual void OnPressDownExecute(List<EventType> eventTypes, EventCallBackParameter param)
        {
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, EventType.EventPress))
            {
                OnRayEnter();
            }
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, EventType.EventRelease))
            {
                OnRayExit();
            }
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, EventType.EventDrag))
            {
                OnRayHover();
            }
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, EventType.IMPressAll2))
            {
                OnPress();
            }
        }
        public void OnPressUpExecute(EventType eventType, EventCallBackParameter param = null)
        {

        }
        public virtual void Awake()
        {
            // GetComponentInChildren also checks this object itself and returns the first match.
            rigidbody = GetComponentInChildren<Rigidbody>();

            m_boxCollider = GetComponentInChildren<BoxCollider>();

            // Local values are kept for putting the tool back under the same parent. The world
            // position feeds the drag depth in SetPos.
            startPos = transform.localPosition;
            startRorate = transform.localEulerAngles;
            m_BeginPos = transform.position;
            m_parent = transform.parent;

            // The true argument includes inactive children. The array is empty rather than null
            // when none exist.
            m_highlightEffects = GetComponentsInChildren<HighlightEffect>(true);

            if (m_ToolName != null)
            {
                // 获取字体大小
                m_StartSize = m_ToolName.fontSize;
                  // m_Rot is captured only when m_ToolName is assigned; otherwise it keeps its
                  // default value.
                  m_Rot = m_Image.rotation;
            }

            if (SetObj)
            {
                // SetObj starts hidden, and only the two-hand tip path with IsShow set shows it.
                SetObj.SetActive(false);
            }
        }

        public virtual void Start()
        {
            // Each subscription has a matching UnSubscibe with the same arguments in OnDestroy.
            GHelp.GetEventEngine().Subscibe(this, (ushort)GameEvent.CloneTool, (byte)EventSrcType.LocalEventSource, 0, "");
            GHelp.GetEventEngine().Subscibe(this, (ushort)GameEvent.SetShow, (byte)EventSrcType.LocalEventSource, 0, "");
            GHelp.GetEventEngine().Subscibe(this, (ushort)GameEvent.SetFalse, (byte)EventSrcType.LocalEventSource, 0, "");
            GHelp.GetEventEngine().Subscibe(this, (ushort)GameEvent.HideObj, (byte)EventSrcType.LocalEventSource, 0, "");
        }


        /// <summary>
        /// Press input is only delivered after RegPress is called. OnDestroy unregisters all three
        /// types whether or not RegPress ran. IMPressAll2 is EventPress, so its one registration
        /// serves both.
        /// </summary>
        public virtual void RegPress()
        {
            GHelp.GetCombinactionManager().RegPressDownCombination(this.gameObject, this, EventType.EventPress);
            GHelp.GetCombinactionManager().RegPressDownCombination(this.gameObject, this, EventType.EventRelease);
            GHelp.GetCombinactionManager().RegPressDownCombination(this.gameObject, this, EventType.EventDrag);
        }

        /// <summary>
        /// 初始化工具
        /// </summary>
        public virtual void Init(ToolInfo toolInfo)
        {
            G_SelfTool = toolInfo;
            // The list must exist before SetToolBegin, which fills it.
            m_Collaboration = new List<int>();
            SetToolBegin();

            // 设置CA为false
            SetTipsStatue(false);
        }
        private void SetToolBegin()
        {
            // Tool type sets the starting state: TriggerInUse gives Normal, TriggerWaitUse gives
            // NotNormal and Normal gives Special. Any other type keeps the current state.
            switch ((ToolType)G_SelfTool.ToolType)
            {
                case ToolType.TriggerInUse://正在使用的工具
                    {
                        G_ToolStatue = ToolStatue.Normal;
                        break;
                    }
                case ToolType.TriggerWaitUse:
                    {
                        G_ToolStatue = ToolStatue.NotNormal;
                        if (!string.IsNullOrEmpty(G_SelfTool.CollaborationID))
                        {
                            // Only waiting tools parse collaborators: "3;7;12" becomes [3, 7, 12].
                            // An empty or non-numeric piece, such as one after a trailing ';',
                            // makes int.Parse throw.
                            string[] Collaboration = G_SelfTool.CollaborationID.Split(';');
                            for (int i = 0; i < Collaboration.Length; i++)
                            {
                                m_Collaboration.Add(int.Parse(Collaboration[i]));
                            }
                        }
                        break;
                    }
                case ToolType.Normal://需要用户成色
                    {
                        G_ToolStatue = ToolStatue.Special;
                        break;
                    }
            }
            if (G_DrawGame)
                G_DrawGame.SetActive(false);
        }
        public virtual void OnDestroy()
        {
            GHelp.GetCombinactionManager().UnRegPressDownCombination(this.gameObject, this, EventType.EventPress);
            GHelp.GetCombinactionManager().UnRegPressDownCombination(this.gameObject, this, EventType.EventRelease);
            GHelp.GetCombinactionManager().UnRegPressDownCombination(this.gameObject, this, EventType.EventDrag);

            GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameEvent.CloneTool, (byte)EventSrcType.LocalEventSource, 0);
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameEvent.SetShow, (byte)EventSrcType.LocalEventSource, 0);
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameEvent.SetFalse, (byte)EventSrcType.LocalEventSource, 0);
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameEvent.HideObj, (byte)EventSrcType.LocalEventSource, 0);
        }

        #region 实现沿着平面拖动物体
        public void SetPos()
        {
            // Records the screen depth of the Awake position. Update reuses that depth, so
            // dragging stays on a plane facing the camera at that distance.
            screenSpace = MonoBehaviourEX<GlobalQualitySetting>.Instance.m_mainCamera.WorldToScreenPoint(m_BeginPos);
        }
        #endregion

        /// <summary>
        /// 点击工具 
        /// </summary>
        public virtual void OnPress()
        {
            // 专603工具适配，没有工具箱的况况下，也不能点击
            if (Singleton<ToolShowStatues>.Instance.GetToolShowState() == ToolShowStatue.SHOW603)
            {
                // In the SHOW603 state a click only fires SetBoxInmage.
                GHelp.FireExecute((ushort)RenderGameEvent.SetBoxInmage, (byte)EventSrcType.LocalEventSource, 0, "");
                return;
            }

            // Special is the starting state of a Normal-type tool, but TriggerRelease can also set
            // it, so both tool types are checked again below.
            if (G_ToolStatue == ToolStatue.Special)
            {
                // 看是否store里面存在工具，如果是，并且父组件是Normal的组件
                // 就切换过去
                // 否则则是用户直接点击操作
                GameObject go = GlobalGame.Instance.ToolMgr.GetTool();
                if (go != null)
                {
                    ToolBase toolBase = go.GetComponent<ToolBase>();
                    if (toolBase != null)
                    {
                        // Pairing needs the stored tool to be a waiting tool and this one a Normal
                        // tool, and the stored tool must list this tool's id.
                        if (toolBase.G_SelfTool.ToolType == ((int)ToolType.TriggerWaitUse) && G_SelfTool.ToolType == ((int)ToolType.Normal))
                        {

                            if (toolBase.GetCanSetToolStatue(G_SelfTool.Id))
                            {

                                GHelp.FireExecute((ushort)GameEvent.YunxuCreat, (byte)EventSrcType.StorySys, 0, G_SelfTool.Id);
                                // In order, this announces the id, records its index on the stored
                                // tool, plays the point with this tool's info, sets the stored
                                // waiting tool to Normal and drops this tool's outline.
                                toolBase.G_Index = toolBase.GetIndex(G_SelfTool.Id);
                                GHelp.FireExecute((ushort)RenderGameEvent.GamePointPlay, (byte)EventSrcType.LocalEventSource, 0, G_SelfTool);
                                toolBase.SetToolStatue();
                                SetOutLine(false);
                            }


                        }
                    }
                }
            }
            else
            {
                // Any other state puts this tool in the store, where a later click on a Normal
                // tool can pair with it.
                if (G_IsClone) return;
                // 将当前 类放入 itemmanager 的 store 类
                GlobalGame.Instance.ToolMgr.SetGameObject(this.gameObject);
                // 直接点击状态取消外框显示
                SetOutLine(false);

                if (GHelp.GetTechnology() == ArtsCrafts.VRHandDouble)
                {
                    // In two-hand mode, tool id 26 pressed during operation 6200 or 6400 also
                    // calls SetCamera(20, 1).
                    if (G_SelfTool.Id == 26)
                    {
                        if (GlobalGame.Instance.TaskMgr.GetCurrentOperate().Id == 6200 || GlobalGame.Instance.TaskMgr.GetCurrentOperate().Id == 6400)
                        {
                            GHelp.SetCamera(20, 1);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// 设置鼠标样式
        /// </summary>
        public void SetCourseIm()
        {
            if (m_Texture.Length != 0)
            {
                SetCourse(m_Texture[0]);
            }
        }
        /// <summary>
        /// 设置鼠标样式
        /// </summary>
        /// <param name="targetText"></param>
        public void SetCourse(Texture2D targetText)
        {
            Cursor.SetCursor(targetText, TemVector, CursorMode.Auto);
        }

        public int GetIndex(int ID)
        {
            // Returns -1 when the id is not a collaborator.
            return m_Collaboration.IndexOf(ID);
        }

        /// <summary>
        /// 获取当前工具ID
        /// </summary>
        /// <returns></returns>
        public int GetColorID()
        {
            // Returns 0 when no collaborators were parsed; otherwise the id at G_Index. For
            // example, [3, 7, 12] with G_Index 1 gives 7.
            if (m_Collaboration.Count == 0)
                return 0;
            else
                return m_Collaboration[G_Index];
        }


        public virtual void Update()
        {
            if (CanDrag)
            {
                // Keeps the mouse x and y with the depth from SetPos, converts back to world space
                // and adds m_OffSetPos.
                Vector3 newScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
                transform.position = MonoBehaviourEX<GlobalQualitySetting>.Instance.m_mainCamera.ScreenToWorldPoint(newScreenSpace) + m_OffSetPos;

            }

        }

        /// <summary>
        /// Same type-to-state mapping as SetToolBegin, but the collaborator list is kept rather
        /// than parsed again.
        /// </summary>
        public virtual void Release()
        {
            SetOutLine(false);

            G_Index = 0;

            switch ((ToolType)G_SelfTool.ToolType)
            {
                case ToolType.TriggerInUse://正在使用的工具
                    {
                        G_ToolStatue = ToolStatue.Normal;
                        break;
                    }
                case ToolType.TriggerWaitUse:
                    {
                        G_ToolStatue = ToolStatue.NotNormal;
                        break;
                    }
                case ToolType.Normal://需要用户成色
                    {
                        G_ToolStatue = ToolStatue.Special;
                        break;
                    }
            }
            if (G_DrawGame)
                G_DrawGame.SetActive(false);
        }

        public void SetTipColor()
        {


            {
                if (m_highlightEffects != null)
                {
                    for (int i = 0; i < m_highlightEffects.Length; i++)
                    {
                        m_highlightEffects[i].SetHighlighted(true);
                    }
                }
                // Highlights every HighlightEffect found in Awake and turns the outline on. In
                // two-hand mode the wait coroutine then picks a camera for the current step.
                SetOutLine(true);
                //是否在视野内
                if(GHelp.GetTechnology() == ArtsCrafts.VRHandDouble)
                    StartCoroutine(wait());
            }

        }

        /// <summary>
        /// 如果工具有的话，可以用这个给工具设置目标的时候，关闭显示
        /// 清除当前操作
        /// </summary>
        public virtual void ClearStutes()
        {
            if (G_DrawGame)
                G_DrawGame.SetActive(false);
        }

        public void SetOutLine(bool enable)
        {

            // The outline event carries only this transform's name and the on/off flag.
            OutLineDate outLine = new OutLineDate();
            outLine.modelName = this.transform.name;
            outLine.Enable = enable;
            GHelp.FireExecute((ushort)RenderGameEvent.CHangeOutLine, (byte)EventSrcType.StorySys, 0, outLine);
        }


        IEnumerator wait()
        {

            // Waits half a second before reading the current operation id.
            yield return new WaitForSeconds(0.5f);
            ID = GlobalGame.Instance.TaskMgr.GetCurrentOperate().Id;
            TRACE.TraceLn("当前步骤：" + ID);
            // Operations 7000 and 6000 end the coroutine before any event or camera change.
            if (ID == 7000 || ID == 6000) yield break;

            // The HideObj payload is true only for operation 5900. Tools with IsChange deactivate
            // on true and activate on false in OnExecute.
            if(ID == 5900)
            {
                GHelp.FireExecute((ushort)GameEvent.HideObj, (byte)EventSrcType.LocalEventSource, 0, true);
            }
            else
            {
                GHelp.FireExecute((ushort)GameEvent.HideObj, (byte)EventSrcType.LocalEventSource, 0, false);
            }
            // ToSetCamera is looked up by this object's name, once per branch. A result of 1 gives
            // camera 20 unless the operation is 6200 or 6400, and 2 gives 22. A result of 3 gives
            // 32 for operations 2900 and 4200, and otherwise 21 only when the camera state is
            // WaittingEnd. Any other result checks the name DiaoJi for camera 31.
            if (GlobalGame.Instance.SchemeCenter.GetTool().ToSetCamera(this.name) == 1)
            {
                if (ID == 6200 || ID == 6400)
                {
                    yield break;
                }
                GHelp.SetCamera(20, 1);
            }
            else if (GlobalGame.Instance.SchemeCenter.GetTool().ToSetCamera(this.name) == 2)
            {
                GHelp.SetCamera(22, 1);
            }
            else if (GlobalGame.Instance.SchemeCenter.GetTool().ToSetCamera(this.name) == 3)
            {
                if (ID == 2900 || ID == 4200)
                {
                    GHelp.SetCamera(32, 1);
                }
                else
                {
                    if (Singleton<ShiHuiStatue>.Instance.GetCameraStatue() == CameraPosStatues.WaittingEnd)
                    {
                        GHelp.SetCamera(21, 1);
                    }
                }
            }
            else if(this.name == "DiaoJi")
            {
                GHelp.SetCamera(31, 1);
            }
        }

        /// <summary>
        /// Sets highlight and outline to the same flag and always closes the tip.
        /// </summary>
        public void ResetColor(bool enabled = false)
        {
            if (m_highlightEffects != null)
            {
                for (int i = 0; i < m_highlightEffects.Length; i++)
                {
                    if(enabled)
                    m_highlightEffects[i].SetHighlighted(true);
                    else
                        m_highlightEffects[i].SetHighlighted(false);
                }
                SetOutLine(enabled);
                SetTipsStatue(false);
            }
        }

        public void CloseCollider()
        {
            if (m_boxCollider != null)
            {
                m_boxCollider.enabled = false;
            }
        }

        /// <summary>
        /// Puts the tool back to Special, so its next OnPress takes the pairing branch instead of
        /// storing the tool.
        /// </summary>
        public virtual void TriggerRelease()
        {
            G_ToolStatue = ToolStatue.Special;
        }

        public virtual void SetToolStatue()
        {
            // Either branch leaves the state at Normal.
            if (G_ToolStatue == ToolStatue.Normal)
            {
                return;
            }
            else
                G_ToolStatue = ToolStatue.Normal;
        }

        public virtual void SetToolInUse()
        {
            G_ToolStatue = ToolStatue.InUse;
        }


        /// <summary>
        /// 设置成normal状态
        /// </summary>
        public virtual void SetToolNormal()
        {
            G_ToolStatue = ToolStatue.Normal;
        }

        public virtual void OnTriggerEnter(Collider other)
        {
            ToolBase toolBase = GetToolBase(other.gameObject);
            if (toolBase != null)
            {
                // The click pairing seen from the waiting tool: when a listed Normal tool enters
                // this trigger, this tool records that tool's index and sets the Normal tool to
                // Normal. No events are fired here.
                if (toolBase.G_SelfTool.ToolType == ((int)ToolType.Normal) && G_SelfTool.ToolType == ((int)ToolType.TriggerWaitUse))
                {
                    if (GetCanSetToolStatue(toolBase.G_SelfTool.Id))
                    {

                        G_Index = GetIndex(toolBase.G_SelfTool.Id);

                        toolBase.SetToolStatue();

                    }
                }
            }
        }

        public ToolBase GetToolBase(GameObject tempGame)
        {
            // Searches down from the touching object first, then up, so a collider on a child or
            // parent of a tool still finds it.
            ToolBase toolBase = tempGame.GetComponentInChildren<ToolBase>();
            if (toolBase == null)
            {
                toolBase = tempGame.GetComponentInParent<ToolBase>();

            }
            return toolBase;
        }

        /// <summary>
        /// 能否设置状态
        /// </summary>
        /// <returns></returns>
        public bool GetCanSetToolStatue(int Id)
        {
            return m_Collaboration.Contains(Id);
        }

        public virtual void OnTriggerStay(Collider other)
        {

        }

        public virtual void OnTriggerExit(Collider other)
        {

        }

        public virtual void OpenDraw()
        {
            if (G_DrawGame)
            {

            }
        }
        public virtual void OnRayEnter()
        {
            SetTipsStatue(true);
        }

        public virtual void OnRayExit()
        {
            SetTipsStatue(false);
        }

        private void SetTipsStatue(bool isOpen)
        {
            // One-hand mode only toggles the image and scales the label from m_StartSize. Two-hand
            // mode also turns the image and uses fixed font sizes. Any other mode changes nothing
            // visible, but the ToolInfo event below still fires unless the state is WaittingEnd.
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.VRHandSingle:
                    {
                        if (m_Image != null)
                        {
                            if (isshou)
                                m_Image.gameObject.SetActive(isOpen);
                            else
                                m_Image.gameObject.SetActive(false);
                        }

                        if (m_ToolName != null)
                        {

                            // LanguageState.none leaves the label text and size as they are.
                            switch (Singleton<LanguageData>.Instance.GetLanguageState())
                            {
                                case LanguageState.none:
                                    {
                                        break;
                                    }
                                case LanguageState.Chinese:
                                    {
                                        m_ToolName.text = G_SelfTool.ToolName;
                                        m_ToolName.fontSize = m_StartSize;
                                        break;
                                    }
                                case LanguageState.English:
                                    {
                                        m_ToolName.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(G_SelfTool.ToolUIID).English;
                                        m_ToolName.fontSize = m_StartSize / 1.5f;
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case ArtsCrafts.VRHandDouble:
                    {
                        if (m_Image != null)
                        {
                            if (isshou)
                            {
                                // Without IsShow the image is turned before it is toggled. With
                                // IsShow, a present SetObj takes the image's place and the image
                                // stays hidden.
                                if (!IsShow)
                                {
                                    if (HasChange)
                                    {

                                        // The image looks at the point on the camera-to-image line
                                        // as far beyond the image as the camera is before it.
                                        Vector3 lookAt = 2 * m_Image.transform.position - MonoBehaviourEX<GlobalQualitySetting>.Instance.m_mainCamera.transform.position;
                                        // With the camera at (0,0,0) and the image at (0,0,2), the
                                        // target is (0,0,4), so the image's forward axis points
                                        // straight away from the camera.
                                        m_Image.transform.LookAt(lookAt);
                                    }
                                    else
                                    {
                                        m_Image.transform.rotation = m_Rot;
                                    }
                                    m_Image.gameObject.SetActive(isOpen);
                                }
                                else
                                {
                                    if (SetObj)
                                    {
                                        m_Image.gameObject.SetActive(false);
                                        SetObj.SetActive(isOpen);
                                    }
                                    else
                                    {
                                        m_Image.transform.rotation = m_Rot;
                                        m_Image.gameObject.SetActive(isOpen);
                                    }
                                }
                            }
                            else
                            {
                                m_Image.gameObject.SetActive(false);
                            }
                        }

                        if (m_ToolName != null)
                        {

                            switch (Singleton<LanguageData>.Instance.GetLanguageState())
                            {
                                case LanguageState.none:
                                    {
                                        break;
                                    }
                                case LanguageState.Chinese:
                                    {
                                        m_ToolName.text = G_SelfTool.ToolName;
                                        m_ToolName.fontSize = 0.3f;
                                        // SetObj's own label copies the tool name. In English it
                                        // uses a smaller bold style there.
                                        if (SetObj)
                                        {
                                            SetName.fontSize = 0.3f;
                                            SetName.fontStyle = FontStyles.Normal;
                                            SetName.text = m_ToolName.text;

                                        }
                                        break;
                                    }
                                case LanguageState.English:
                                    {
                                        m_ToolName.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(G_SelfTool.ToolUIID).English;
                                        m_ToolName.fontSize = 0.22f;
                                        if (SetObj)
                                        {
                                            SetName.fontSize = 0.18f;
                                            SetName.fontStyle = FontStyles.Bold;
                                            SetName.text = m_ToolName.text;

                                        }
                                        break;
                                    }
                            }
                        }
                        break;
                    }
            }
            // 专签字工具不会弹Tips
            if (Singleton<ShiHuiStatue>.Instance.GetCameraStatue() == CameraPosStatues.WaittingEnd)
            {
                return;
            }
            // The payload carries the tool info and whether the tip opens or closes.
            var toolManager = new ToolIdel();
            toolManager.info = G_SelfTool;
            toolManager.isOpen = isOpen;
            GHelp.FireExecute((ushort)RenderGameEvent.ToolInfo, (byte)EMSOURCE_TYPE.SOURCE_TYPE_UI, 0, toolManager);

        }

        public virtual void OnRayHover()
        {
        }

        //正式开始创作时进入的回调函数
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            // All four events act only on tools whose info has IsChange set, and other tools
            // ignore them.
            switch (wEventID)
            {
                //开始创作的时候调用的事件
                case (ushort)GameEvent.CloneTool:
                    {
                        if (G_SelfTool.IsChange)
                        {
                            // CloneTool sets the change pose as a world position and a local
                            // rotation. SetShow later puts back the local pose from Awake.
                            HasChange = true;
                            //进入旋转
                            transform.position = G_SelfTool.ChangePos;
                            transform.localEulerAngles = G_SelfTool.ChangeRot;
                        }
                        break;
                    }
                //创作完成的时候调用的事件
                case (ushort)GameEvent.SetShow:
                    {
                        if (G_SelfTool.IsChange)
                        {
                            HasChange = false;
                            //执行不旋转
                            IsShow = false;
                            transform.localPosition = startPos;
                            transform.localEulerAngles = startRorate;

                        }
                        break;
                    }
                case (ushort)GameEvent.SetFalse:
                    {
                        if (G_SelfTool.IsChange)
                        {
                            // The SetFalse payload must be a bool, and any other object makes the
                            // cast throw.
                            bool enable = (bool)pContext;
                            IsShow = enable;
                        }
                        break;
                    }
                case (ushort)GameEvent.HideObj:
                    {
                        // A true payload deactivates this object, and false activates it.
                        if (G_SelfTool.IsChange)
                            this.gameObject.SetActive(!(bool)pContext);//将物体隐藏
                        break;
                    }
            }
        }
    }
}
