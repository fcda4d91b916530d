/*
 * Runs the crafting screen: it listens on the global event engine for task, tool, colour, view,
 * language and window events, and mirrors each change onto paired Chinese and English button sets.
 * A RefreshTaskInfo event parses the current task's semicolon-separated tool IDs into m_ToolIDs.
 * Later tool or colour selections are checked against that list: a match fires a "Yes" effect, and
 * on the single-tool path also TaskComplete; a mismatch fires "No". Button handlers mostly move
 * the camera through GHelp.SetCamera, with the target picked by the current craft (Clay or
 * Carving), or fire events to hide UI, open settings or change task. Awake registers eleven
 * subscriptions and the button listeners, and Show must run before any task or tool event because
 * m_ToolIDs is only created there.
 */
using System.Collections;
using System.Collections.Generic;
using GLib.Common;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GLib.UI
{

    /// <summary>
    /// UI window that both receives engine events through OnExecute and drives the camera and task
    /// flow from its buttons; each action has a Chinese and an English button bound to the same
    /// handler.
    /// </summary>
    public class MakingWindow : UIWindow, IEventExecuteSink
    {

        /// <summary>
        /// 关闭提示窗口后的下一个任务计时
        /// </summary>
        float m_curtime = 0;

        /// <summary>
        /// 是否可以下一个任务
        /// </summary>
        private bool isNextTask = true;
        /// <summary>
        /// 是否锁定视角
        /// </summary>
        bool m_IsLock = false;
        /// <summary>
        /// 摄相机的ID
        /// </summary>
        int m_CameraID = 0;
        /// <summary>
        /// 中文界面
        /// </summary>
        public GameObject m_Panel;
        /// <summary>
        /// 中文游戏界面
        /// </summary>
        public GameObject m_ChieseGame;
        /// <summary>
        /// 英文游戏界面
        /// </summary>
        public GameObject m_EnglishGame;
        /// <summary>
        /// 提示背景对象
        /// </summary>
        public GameObject m_HintsBG;
        /// <summary>
        /// 中文提示按钮
        /// </summary>
        public Button m_CTipsBtn;
        /// <summary>
        /// 中文探索工具墙
        /// </summary>
        public Button m_CToolsWallBtn;
        /// <summary>
        /// 中工具台
        /// </summary>
        public Button m_CToolDeskBtn;
        /// <summary>
        /// 中文视角锁定按钮
        /// </summary>
        public Button m_CViewLockBtn;
        /// <summary>
        /// 中文返回主页按钮
        /// </summary>
        public Button m_CReturnBtn;
        /// <summary>
        /// 中文送工艺品
        /// </summary>
        public Button m_CNextBtn;
        /// <summary>
        /// 中文上一个任务
        /// </summary>
        public Button m_CLastBtn;
        /// <summary>
        /// 中文设置
        /// </summary>
        public Button m_CSetBtn;
        /// <summary>
        /// 完成操作按钮
        /// </summary>
        public Button m_CWipeCleqn;
        /// <summary>
        /// Chinese toolbox button, bound to ToolBtn; Show turns it on for Carving and otherwise
        /// leaves its scene state.
        /// </summary>
        public Button m_CToolsBtn;
        /// <summary>
        /// Bound to WJJTBtn; Show hides it for Clay and shows it for Carving.
        /// </summary>
        public Button m_CWJJTBtn;

        /// <summary>
        /// English counterparts of the Chinese buttons above; Awake binds each one to the same
        /// handler as its Chinese twin, so both language panels behave identically.
        /// </summary>
        public Button m_EToolsBtn;
        public Button m_ETipsBtn;
        public Button m_EToolsWallBtn;
        public Button m_EToolDeskBtn;
        public Button m_EViewLockBtn;
        public Button m_EReturnBtn;
        public Button m_ENextBtn;
        public Button m_ELastBtn;
        public Button m_ESetBtn;
        /// <summary>
        /// Shows the sprite of the current tool; WID_UPDATETOOL fills or hides it, and
        /// WID_UPDATEUISTETUS or ClickLastTask hide it.
        /// </summary>
        public Image m_ToolImage;
        /// <summary>
        /// Shows the sprite of the current colour container; WID_UPDATETOOL hides it whenever a
        /// tool with an image is picked.
        /// </summary>
        public Image m_ColorImage;
        public Button m_EWipeCleqn;
        public Button m_EWJJTBtn;

        /// <summary>
        /// Prompt panel opened by ClickWipeCleqntBtn and closed by its close button, WID_UPDATETEM
        /// or WID_CLOSETISHI.
        /// </summary>
        public GameObject m_Ti;
        /// <summary>
        /// Prompt text whose font size and line spacing ChangeLangue sets per language.
        /// </summary>
        public TMP_Text m_TiText;
        /// <summary>
        /// Closing the prompt also fires WID_CHANGETASK for the current task.
        /// </summary>
        public Button m_TiClose;

        /// <summary>
        /// Hidden when the finish button is clicked, before the prompt appears.
        /// </summary>
        public GameObject m_Speak;
        /// <summary>
        /// 是否打开了提示窗口
        /// </summary>
        bool m_IsOpenTips;
        /// <summary>
        /// 当前任务信息
        /// </summary>
        TaskInfo m_CurrentTask;
        /// <summary>
        /// 记录当前镜头的坐标
        /// </summary>
        Vector3 m_TemOffPos;
        /// <summary>
        /// 当前使用的工具
        /// </summary>
        ToolInfo m_UseTool;

        /// <summary>
        /// 当前使用的颜色容器
        /// </summary>
        ToolInfo m_PaintTool;
        /// <summary>
        /// 当前任务可以使用的工具集合
        /// </summary>
        List<int> m_ToolIDs;

        /// 工具工作台切换
        public GameObject m_ToolDeskClose;
        /// 轨迹投影工作台切换
        public GameObject m_ToolsClose;
        /// <summary>
        /// English counterparts of the two desk-switch objects; ViewChangeView toggles all four
        /// together.
        /// </summary>
        public GameObject m_EToolDeskClose;
        public GameObject m_EToolsClose;

        // Use this for initialization
        void Awake()
        {
            // Places this window 5 sorting steps above the Common_Sorting_35 level.
            gWindowSorting = Window_Sorting.Common_Sorting_35 + 5;
            // Each subscription routes the event to OnExecute; OnDestroy removes the same eleven
            // IDs with the same source-type arguments.
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.ViewChangeView, 2, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.WID_LANGUAGE, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.RefreshTaskInfo, 2, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.WID_UPDATETOOL, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.WID_UPDATECOLOR, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.WID_UPDATETOOLSIM, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.WID_UPDATETEM, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.TaskNextClose, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.HideTaskWindow, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.WID_UPDATEUISTETUS, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.WID_CLOSETISHI, 4, 0, "");

            // Chinese button bindings; the English set below uses the same handlers.
            m_CTipsBtn.onClick.AddListener(OpenTips);
            m_CToolsWallBtn.onClick.AddListener(OpenToolsWall);
            m_CToolDeskBtn.onClick.AddListener(ToolDeskBtn);
            m_CViewLockBtn.onClick.AddListener(OpenViewLock);
            m_CReturnBtn.onClick.AddListener(ClickReturn);
            m_CNextBtn.onClick.AddListener(ClickNextTask);
            
            m_CSetBtn.onClick.AddListener(ClickSetBtn);
            m_CWipeCleqn.onClick.AddListener(ClickWipeCleqntBtn);
            m_CLastBtn.onClick.AddListener(ClickLastTask);

            m_CToolsBtn.onClick.AddListener(ToolBtn);
            m_CWJJTBtn.onClick.AddListener(WJJTBtn);

            // English button bindings, plus the prompt close button, which has no language twin.
            m_EToolsBtn.onClick.AddListener(ToolBtn);
            m_ETipsBtn.onClick.AddListener(OpenTips);
            m_EToolsWallBtn.onClick.AddListener(OpenToolsWall);
            m_EToolDeskBtn.onClick.AddListener(ToolDeskBtn);
            m_EViewLockBtn.onClick.AddListener(OpenViewLock);
            m_EReturnBtn.onClick.AddListener(ClickReturn);
            m_ENextBtn.onClick.AddListener(ClickNextTask);
            m_ESetBtn.onClick.AddListener(ClickSetBtn);
            m_EWipeCleqn.onClick.AddListener(ClickWipeCleqntBtn);
            m_ELastBtn.onClick.AddListener(ClickLastTask);
            m_TiClose.onClick.AddListener(ClickWipeCleqntCloseBtn);
            m_EWJJTBtn.onClick.AddListener(WJJTBtn);
        }

        // Use this for initialization
        public override void Show()
        {
            // Show resets per-session state; m_CameraID and m_IsLock are not reset here and carry
            // over from the previous session.
            base.Show();
            // A fresh list each time the window opens, so tool IDs from an earlier task never leak
            // in; RefreshTaskInfo needs this list to exist.
            m_ToolIDs = new List<int>();
            // Tips always start closed on open.
            m_IsOpenTips = false;
            m_HintsBG.SetActive(m_IsOpenTips);
            // Picks the Chinese or English panel before any craft-specific button changes.
            ChangeLangue();

            // Crafts other than Clay and Carving leave these four buttons as they were.
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.Clay:
                    {
                        m_CToolsWallBtn.gameObject.SetActive(false);
                        m_CWJJTBtn.gameObject.SetActive(false);
                        m_EToolsWallBtn.gameObject.SetActive(false);
                        m_EWJJTBtn.gameObject.SetActive(false);
                    }
                    break;
                case ArtsCrafts.Carving:
                    {
                        m_CToolsWallBtn.gameObject.SetActive(true);
                        m_CWJJTBtn.gameObject.SetActive(true);
                        m_EToolsWallBtn.gameObject.SetActive(true);
                        m_EWJJTBtn.gameObject.SetActive(true);
                    }
                    break;
            }
            // Announces the window and broadcasts HIDEUI with true.
            GHelp.FireExecute(GLib.ActionID.WID_MAKEWINDOW, 4, 0, null);
            GHelp.FireExecute(GLib.ActionID.HIDEUI,2, 0, true);

            // Only Carving turns the toolbox buttons on and fires HideBottom; for Clay they keep
            // their earlier state.
            if(GHelp.GetTechnology() == ArtsCrafts.Carving)
            {
                m_CToolsBtn.gameObject.SetActive(true);
                m_EToolsBtn.gameObject.SetActive(true);
                GHelp.FireExecute(GLib.ActionID.HideBottom, 2, 0, true);
            }
                // Clears the next/last throttle here because a NextBut coroutine stopped when the
                // window was deactivated would otherwise leave it false.
                isNextTask = true;
        }

        /// <summary>
        /// 委托处理
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            // Dispatches on event ID; unlisted IDs are ignored.
            switch (wEventID)
            {
                case GLib.ActionID.ViewChangeView:
                    {
                        // The context is unboxed as bool; true hides all four desk-switch objects
                        // and false shows them, and a non-bool context throws
                        // InvalidCastException.
                        m_ToolDeskClose.SetActive(!(bool)pContext);
                        m_ToolsClose.SetActive(!(bool)pContext);

                        m_EToolDeskClose.SetActive(!(bool)pContext);
                        m_EToolsClose.SetActive(!(bool)pContext);

                        break;
                    }
                case GLib.ActionID.WID_LANGUAGE:
                    {
                        ChangeLangue();
                        break;
                    }
                case GLib.ActionID.RefreshTaskInfo:
                    {
                        // The context is expected to be a TaskInfo; it is kept for TaskComplete
                        // and for WID_CHANGETASK on prompt close.
                        m_CurrentTask = pContext as TaskInfo;
                        // Cleared before parsing so IDs from the previous task do not accumulate.
                        m_ToolIDs.Clear();
                        if (!string.IsNullOrEmpty(m_CurrentTask.TaskUseTool))
                        {
                            // For example "3;7" yields [3, 7]; an empty or non-numeric entry, as
                            // "3;" produces, makes int.Parse throw and leaves the list partly
                            // filled.
                            string[] strArray = m_CurrentTask.TaskUseTool.Split(';');
                            for (int i = 0; i < strArray.Length; i++)
                            {
                                int taskid = int.Parse(strArray[i]);
                                m_ToolIDs.Add(taskid);
                            }
                        }
                        break;
                    }
                case GLib.ActionID.WID_UPDATETOOL:
                    {
                        // A null context keeps the previously selected tool and re-runs the image
                        // and completion checks for it.
                        if (pContext != null)
                        {
                            m_UseTool = (ToolInfo)pContext;
                        }
                        // A tool with an image shows it and hides the colour image; an empty path
                        // hides the tool image and clears its sprite, leaving the colour image as
                        // it was.
                        if (m_UseTool.ToolImagePath != "")
                        {
                            m_ToolImage.gameObject.SetActive(true);
                            m_ColorImage.gameObject.SetActive(false);
                            LoadSprite(m_UseTool.ToolImagePath, m_ToolImage);
                        }
                        else
                        {
                            m_ToolImage.gameObject.SetActive(false);
                            m_ToolImage.sprite = null;
                        }
                        // Completion check for single-tool steps; multi-tool steps that need a
                        // colour are settled under WID_UPDATECOLOR.
                        switch (GHelp.GetTechnology())
                        {
                            case ArtsCrafts.Clay:
                                {
                                    // Clay checks tasks with exactly one tool ID, or any list
                                    // containing 23. Example: list [5] with tool 5 completes; [23,
                                    // 4] with tool 4 completes; [5, 6] fires nothing here.
                                    if ((m_ToolIDs.Count == 1 || m_ToolIDs.Contains(23)))
                                    {
                                        // A list containing 1 returns from OnExecute at once, so
                                        // no completion and no effect is fired.
                                        if (m_ToolIDs.Contains(1))
                                        {
                                            return;
                                        }
                                        if (m_ToolIDs.Contains(m_UseTool.Id))
                                        {
                                            
                                            // Task ID goes as source ID and the chosen tool ID as
                                            // context.
                                            GHelp.FireExecute(GLib.ActionID.TaskComplete, 4, (uint)m_CurrentTask.Id, m_UseTool.Id);
                                            // m_CameraID is 0 until a TaskNextClose event sets it;
                                            // at 0 the camera goes to the tool desk, otherwise to
                                            // the stored camera ID.
                                            if (m_CameraID == 0)
                                            {
                                                ToolDeskBtn();
                                            }
                                            else
                                            {
                                                GHelp.SetCamera(m_CameraID,1, true, null, 5f);
                                            }

                                            GHelp.FireExecute(GLib.ActionID.WID_UPDATESPECIALEFFECT, 2, 0, "Yes");
                                        }
                                        else
                                        {
                                            GHelp.FireExecute(GLib.ActionID.WID_UPDATESPECIALEFFECT, 2, 0, "No");
                                        }
                                    }

                                }
                                break;
                            case ArtsCrafts.Carving:
                                {
                                    // Carving checks only single-tool tasks; a list of two or more
                                    // falls through with no effect.
                                    if (m_ToolIDs.Count == 1)
                                    {
                                        if (m_ToolIDs.Contains(m_UseTool.Id))
                                        {
                                           
                                            GHelp.FireExecute(GLib.ActionID.TaskComplete, 4, (uint)m_CurrentTask.Id, m_UseTool.Id);
                                            if (m_CameraID == 0)
                                            {
                                                ToolDeskBtn();
                                            }
                                            else
                                            {
                                                GHelp.SetCamera(m_CameraID,1, true, null, 5f);
                                            }
                                            GHelp.FireExecute(GLib.ActionID.WID_UPDATESPECIALEFFECT, 2, 0, "Yes");

                                           
                                        }
                                        else
                                        {
                                            GHelp.FireExecute(GLib.ActionID.WID_UPDATESPECIALEFFECT, 2, 0, "No");
                                        }
                                    }
                                }
                                break;
                        }
                        break;
                    }
                case GLib.ActionID.WID_UPDATECOLOR:
                    {
                        // The context is expected to be a ToolInfo; it is stored as the colour
                        // container for the pairing check below.
                        m_PaintTool = pContext as ToolInfo;
                        if (m_PaintTool.ToolImagePath != "")
                        {
                            m_ColorImage.gameObject.SetActive(true);
                            LoadSprite(m_PaintTool.ToolImagePath, m_ColorImage);
                        }
                        else
                        {
                            m_ColorImage.gameObject.SetActive(false);
                        }
                        // Tasks with two or more tool IDs need both the current tool and this
                        // colour in the list. Example: list [3, 8], tool 3 chosen earlier, colour
                        // 8 now gives "Yes"; colour 9 gives "No". m_UseTool must already be set by
                        // a WID_UPDATETOOL event.
                        if (m_ToolIDs.Count >= 2)
                        {
                            if (m_ToolIDs.Contains(m_UseTool.Id) && m_ToolIDs.Contains(m_PaintTool.Id))
                            {
                                
                                // Unlike the single-tool path, this always returns to the tool
                                // desk, ignores m_CameraID and fires no TaskComplete.
                                ToolDeskBtn();
                                GHelp.FireExecute(GLib.ActionID.WID_UPDATESPECIALEFFECT, 2, 0, "Yes");

                                // Every tool of the task has its highlight reset through ToolMgr
                                // after a correct pairing.
                                foreach (int id in m_ToolIDs)
                                {
                                    GlobalGame.Instance.ToolMgr.ResetToolHight(id);
                                }
                            }
                            else
                            {
                                GHelp.FireExecute(GLib.ActionID.WID_UPDATESPECIALEFFECT, 2, 0, "No");
                            }
                        }

                        break;
                    }
                case GLib.ActionID.WID_UPDATETOOLSIM:
                    {
                        // Swaps the next-task buttons for the finish buttons; WID_UPDATETEM below
                        // does the reverse and also closes the prompt.
                        m_CWipeCleqn.gameObject.SetActive(true);
                        m_EWipeCleqn.gameObject.SetActive(true);

                        m_CNextBtn.gameObject.SetActive(false);
                        m_ENextBtn.gameObject.SetActive(false);

                        break;
                    }
                case GLib.ActionID.WID_UPDATETEM:
                    {
                        m_CWipeCleqn.gameObject.SetActive(false);
                        m_EWipeCleqn.gameObject.SetActive(false);

                        m_CNextBtn.gameObject.SetActive(true);
                        m_ENextBtn.gameObject.SetActive(true);

                        m_Ti.SetActive(false);
                        break;
                    }
                case GLib.ActionID.TaskNextClose:
                    {
                        // Unboxed as int and kept until the next TaskNextClose event, so later
                        // completions return to this camera rather than the tool desk.
                        m_CameraID = (int)pContext;
                        break;
                    }
                case GLib.ActionID.HideTaskWindow:
                    {
                        // Hides only the main panel; the prompt panel keeps its state.
                        m_Panel.SetActive(false);

                        break;
                    }
                case GLib.ActionID.WID_UPDATEUISTETUS:
                    {
                        // Hides both tool and colour images without clearing their sprites.
                        m_ToolImage.gameObject.SetActive(false);
                        m_ColorImage.gameObject.SetActive(false);
                        break;
                    }
                case GLib.ActionID.WID_CLOSETISHI:
                    {
                        // Hides the main panel and the prompt together.
                        m_Panel.SetActive(false);
                        m_Ti.SetActive(false);
                        break;
                    }

            }
        }

        /// <summary>
        /// 切换语言
        /// </summary>
        public void ChangeLangue()
        {

            // Language states other than Chinese and English leave the panels unchanged.
            switch (LanguageData.Instance.GetLanguageState())
            {
                case LanguageState.Chinese:
                    {
                        m_EnglishGame.SetActive(false);
                        m_ChieseGame.SetActive(true);
                        // The Chinese prompt uses size 28 with line spacing 30; English uses 25
                        // with no extra spacing.
                        m_TiText.fontSize = 28;
                        m_TiText.lineSpacing = 30;
                        m_CReturnBtn.gameObject.SetActive(true);
                        m_EReturnBtn.gameObject.SetActive(false);
                    }
                    break;
                case LanguageState.English:
                    {
                        m_ChieseGame.SetActive(false);
                        m_EnglishGame.SetActive(true);
                        m_CReturnBtn.gameObject.SetActive(false);
                        m_EReturnBtn.gameObject.SetActive(true);
                        m_TiText.fontSize = 25;
                        m_TiText.lineSpacing = 0;

                    }
                    break;
            }
        }

        /// <summary>
        /// 打开提示窗口
        /// </summary>
        private void OpenTips()
        {
            // Toggles tips and updates both language buttons so the highlight stays consistent
            // after a language switch.
            m_IsOpenTips = !m_IsOpenTips;
            m_HintsBG.SetActive(m_IsOpenTips);
            SetBtnIm(m_CTipsBtn, m_IsOpenTips);
            SetBtnIm(m_ETipsBtn, m_IsOpenTips);
        }

        /// <summary>
        /// 工具墙
        /// </summary>
        public void OpenToolsWall()
        {
            // For Clay this goes to the same camera as ToolDeskBtn; Carving uses a separate
            // camera.
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.Clay:
                    {
                        // Sets the camera state to DownUI before the camera move.
                        Singleton<ShiHuiStatue>.Instance.SetCameraStatue(CameraPosStatues.DownUI);
                        GHelp.SetCamera(6, 1, true, null, 5f);
                    }
                    break;
                case ArtsCrafts.Carving:
                    {
                        Singleton<ShiHuiStatue>.Instance.SetCameraStatue(CameraPosStatues.DownUI);
                        GHelp.SetCamera(22, 1, true, null, 5f);
                    }
                    break;
            }
        }


        /// <summary>
        /// 工具台
        /// </summary>
        private void ToolDeskBtn()
        {
            // Also called after a correct tool or pairing; each craft has its own desk camera ID.
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.Clay:
                    {
                        Singleton<ShiHuiStatue>.Instance.SetCameraStatue(CameraPosStatues.DownUI);
                        GHelp.SetCamera(6, 1, true, null, 5f);
                    }
                    break;
                case ArtsCrafts.Carving:
                    {
                        Singleton<ShiHuiStatue>.Instance.SetCameraStatue(CameraPosStatues.DownUI);
                        GHelp.SetCamera(21, 1, true, null, 5f);
                    }
                    break;
            }
        }


            /// <summary>
            /// 探索工具箱
            /// </summary>
            private void ToolBtn()
        {
            // Uses the BackUI camera state, unlike the DownUI state of the wall and desk views.
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.Clay:
                    {
                        Singleton<ShiHuiStatue>.Instance.SetCameraStatue(CameraPosStatues.BackUI);
                        GHelp.SetCamera(10, 1, true, null, 5f);
                    }
                    break;
                case ArtsCrafts.Carving:
                    {
                        Singleton<ShiHuiStatue>.Instance.SetCameraStatue(CameraPosStatues.BackUI);
                        GHelp.SetCamera(20, 1, true, null, 5f);
                    }
                    break;
            }
            
        }

        /// <summary>
        /// 外界交通
        /// </summary>
        private void WJJTBtn()
        {
            // Same camera ID for both crafts and no camera state change.
            GHelp.SetCamera(30, 1, true, null, 5f);
        }

        /// <summary>
        /// 视角锁定
        /// </summary>
        public void OpenViewLock()
        {
            // Toggles the view lock, updates both language buttons and broadcasts the new lock
            // state through HIDEUI.
            m_IsLock = !m_IsLock;
            SetBtnIm(m_CViewLockBtn, m_IsLock);
            SetBtnIm(m_EViewLockBtn, m_IsLock);
            GHelp.FireExecute(GLib.ActionID.HIDEUI, 2, 0, m_IsLock);
        }



        /// <summary>
        /// 返回主页
        /// </summary>
        public void ClickReturn()
        {
            // Order matters: UI is hidden, the camera move is started with a callback that opens
            // the main window and clears the task type, lock and scene state are reset, then
            // scores are handled and the window hides.
            GHelp.FireExecute(GLib.ActionID.HIDEBOTHUI, 2, 0, 0);
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.Clay:
                    {

                        GHelp.SetCamera(7, 2, false, delegate { GHelp.MainWindow(null); GHelp.SetTaskType(ISTaskType.None); }, 5f);
                        // Lock is forced off and broadcast so the next session does not start
                        // locked.
                        m_IsLock = false;
                        GHelp.FireExecute(GLib.ActionID.HIDEUI, 2, 0, m_IsLock);
                        GHelp.FireExecute(GLib.ActionID.UNLOCKSCENE, 4, 0, null);
                        GHelp.CLOSEScoresWindow(null);
                        GHelp.CLOSXingQingCreate();
                    }
                    break;
                case ArtsCrafts.Carving:
                    {
                        GHelp.SetCamera(24, 2, false, delegate { GHelp.MainWindow(null); GHelp.SetTaskType(ISTaskType.None); }, 5f);
                        m_IsLock = false;
                        GHelp.FireExecute(GLib.ActionID.HIDEUI, 2, 0, m_IsLock);
                        GHelp.FireExecute(GLib.ActionID.UNLOCKSCENE, 4, 0, null);
                        // This extra raw event ID is fired only on the Carving return path.
                        GHelp.FireExecute(29146, 4, 0, "");
                        GHelp.CLOSEScoresWindow(null);
                        GHelp.CLOSXingQingCreate();
                    }
                    break;
            }

            // Scores are set before the per-task scores are cleared.
            GHelp.SetScore();
            GHelp.ClearTaskScores();
            Hide(true);
        }

        /// <summary>
        /// 上一任务按钮
        /// </summary>
        public void ClickLastTask()
        {
            // Ignored while a previous next/last click is still inside its 0.5 second throttle.
            if (!isNextTask)
                return;

            // Unlike ClickNextTask, stepping back also hides the tool and colour images.
            GlobalGame.Instance.TaskMgr.LastTask();
            m_ToolImage.gameObject.SetActive(false);
            m_ColorImage.gameObject.SetActive(false);

            isNextTask = false;
            GHelp.FireExecute(GLib.ActionID.HIDEBOTHUI, 2, 0, 0);
            // NextBut restores isNextTask after the delay.
            StartCoroutine(NextBut());
        }

        /// <summary>
        /// 下一个任务按钮
        /// </summary>
        public void ClickNextTask()
        {

            // Same throttle as ClickLastTask, so repeated clicks within 0.5 seconds advance only
            // one task.
            if (!isNextTask)
                return;

            GlobalGame.Instance.TaskMgr.NextTask();

            isNextTask = false;
            GHelp.FireExecute(GLib.ActionID.HIDEBOTHUI, 2, 0, 0);

            StartCoroutine(NextBut());
        }

        private IEnumerator NextBut()
        {
            // If the window is deactivated during the wait, Unity stops the coroutine and
            // isNextTask stays false until Show resets it.
            yield return new WaitForSeconds(0.5f);
            isNextTask = true;
        }

        /// <summary>
        /// 设置按钮的颜色
        /// </summary>
        public void SetBtnIm(Button btn, bool isHigth)
        {
            // Buttons without a SetImage component are left unchanged.
            SetImage setImage = btn.GetComponent<SetImage>();
            if (setImage)
            {
                setImage.SetImageStetue(isHigth);
            }
        }

        /// <summary>
        /// 点击设置按钮
        /// </summary>
        public void ClickSetBtn()
        {
            // The settings window is requested as a create command sent through WID_SYSTEMWINDOW
            // rather than opened directly.
            cmd_SettingsWindow CMD = new cmd_SettingsWindow();
            CMD.wModel = WindowModel.SettingsWindow;
            CMD.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute(GLib.ActionID.WID_SYSTEMWINDOW, 4, 0, CMD);
        }
        /// <summary>
        /// 点击制作操作完成按钮
        /// </summary>
        public void ClickWithdrqwBut()
        {
            // Fires WID_ENDREDO with an empty string context.
            GHelp.FireExecute(GLib.ActionID.WID_ENDREDO, 4, 0, "");
        }

        /// <summary>
        /// 点击操作完成按钮
        /// </summary>
        public void ClickWipeCleqntBtn()
        {
            // Hides the speech object and both finish buttons, then shows the prompt panel.
            m_Speak.SetActive(false);
            m_CWipeCleqn.gameObject.SetActive(false);
            m_EWipeCleqn.gameObject.SetActive(false);

            m_Ti.SetActive(true);

        }

        public void ClickWipeCleqntCloseBtn()
        {
            // m_CurrentTask must have been set by RefreshTaskInfo, since its ID is sent with
            // WID_CHANGETASK.
            m_Panel.SetActive(false);
            m_Ti.SetActive(false);
            GHelp.FireExecute(GLib.ActionID.WID_CHANGETASK, 2, 0, m_CurrentTask.Id);
        }

        // Update is called once per frame
        public void Update()
        {
        }

        void OnDestroy()
        {
            // Removes the button bindings made in Awake for the listed handlers.
            m_CTipsBtn.onClick.RemoveListener(OpenTips);
            m_CToolsWallBtn.onClick.RemoveListener(OpenToolsWall);
            m_CToolDeskBtn.onClick.RemoveListener(ToolDeskBtn);
            m_CViewLockBtn.onClick.RemoveListener(OpenViewLock);
            m_CReturnBtn.onClick.RemoveListener(ClickReturn);
            m_CNextBtn.onClick.RemoveListener(ClickNextTask);
  
            m_CSetBtn.onClick.RemoveListener(ClickSetBtn);
            m_CWipeCleqn.onClick.RemoveListener(ClickWipeCleqntBtn);
            m_CLastBtn.onClick.RemoveListener(ClickLastTask);

            m_CToolsBtn.onClick.RemoveListener(ToolBtn);

            m_EToolsBtn.onClick.RemoveListener(ToolBtn);
            m_ETipsBtn.onClick.RemoveListener(OpenTips);
            m_EToolsWallBtn.onClick.RemoveListener(OpenToolsWall);
            m_EToolDeskBtn.onClick.RemoveListener(ToolDeskBtn);
            m_EViewLockBtn.onClick.RemoveListener(OpenViewLock);
            m_EReturnBtn.onClick.RemoveListener(ClickReturn);
            m_ENextBtn.onClick.RemoveListener(ClickNextTask);
            m_ESetBtn.onClick.RemoveListener(ClickSetBtn);
            m_EWipeCleqn.onClick.RemoveListener(ClickWipeCleqntBtn);
            m_ELastBtn.onClick.RemoveListener(ClickLastTask);


            // Drops the same eleven subscriptions Awake made.
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.ViewChangeView, 2, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.WID_LANGUAGE, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.RefreshTaskInfo, 2, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.WID_UPDATETOOL, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.WID_UPDATECOLOR, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.WID_UPDATETOOLSIM, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.WID_UPDATETEM, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.TaskNextClose, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.HideTaskWindow, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.WID_UPDATEUISTETUS, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.WID_CLOSETISHI, 4, 0);

        }

        public void LoadSprite(string tempath, Image m_ColorImage)
        {
            // The name is prefixed with the tool image folder, so "hammer" loads
            // "Prefab/Texture/ToolIm/hammer". The load is asynchronous: the passed Image, not the
            // field of the same name, gets the sprite only when the callback runs.
            tempath = "Prefab/Texture/ToolIm/" + tempath;
            GResources.LoadAsync<Sprite>(tempath, delegate (string path, Sprite asset)
            {
                Sprite sprite = asset;
                m_ColorImage.sprite = sprite;
            }, RunnablePriority.Default, true);
        }

    }
}
