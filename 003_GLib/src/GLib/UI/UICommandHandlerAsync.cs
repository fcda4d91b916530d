/*
 * Dispatches UI commands to handlers that each act on one window type, loading the target window
 * asynchronously first when it is not there yet. InitData sizes the WindowViewCommand pool and
 * registers each command ID with its payload type and handler. onCommand reads the WindowModel
 * from the cmd_AsyncBase payload. If the model is None or the window object is loaded, the handler
 * runs at once with the window's UIWindow component. Otherwise a create command asks UIManager to
 * build the window, and the command is wrapped in a pooled WindowViewCommand queued on UIManager
 * under that model. onCommandsDelay drains such a queue for one window, runs each handler, then
 * returns the payload and queue item to their pools. Most handlers cast window and payload to
 * their own types and call Show, Hide or an init method.
 */
using GLib.Common;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.UI
{
  
    public class UICommandHandlerAsync : CommandHandlerBase<UICommandHandlerAsync>
    {
        /// <summary>
        /// The window argument is the target's UIWindow component, or null for commands that use
        /// WindowModel.None.
        /// </summary>
        public delegate bool CommandHandler(object window, ushort cmdID, int nParam, string strParam, object ptrParam);

        /// <summary>
        /// Runs the queued commands for one window in arrival order, passing the same win to each
        /// handler. Each payload is recycled right after its handler returns, so a handler must not
        /// keep ptrParam for later use. An empty queue runs nothing, and the result is true in
        /// every case.
        /// </summary>
        public bool onCommandsDelay(Queue<WindowViewCommand> ev, object win)
        {
            while (ev.Count > 0)
            {
                WindowViewCommand wa = ev.Dequeue();
                ((UICommandHandlerAsync.CommandHandler)commandHandlers[wa.cmdID].Handler)(win, wa.cmdID, wa.nParam, wa.strParam, wa.info);
                base.RecycleObjectToCaches(wa.cmdID, (cmd_Base)wa.info);
                // The queue item goes back to GSpawnPool last, after its cmdID and info have been
                // used for the handler call and the payload recycling.
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<WindowViewCommand>(wa);
            }
            return true;
        }

        public void InitData()
        {
            // Caps pooled WindowViewCommand objects at 0x14 (20). onCommand fills these when a
            // command has to wait for its window.
            MonoBehaviourEX<GSpawnPool>.Instance.SetObjectItemMaxAmount<WindowViewCommand>(0x14, true);
            // Each registration pairs a command ID and source type with a payload type and
            // handler. This one goes through RegHandler, while the others use RegHandlerUI.
            RegHandler<gamelogic_SAddSystemTips>((ushort)OpCodeClient.SAddSystemTips, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(onCommand_AddSystemTips));
            RegHandlerUI<gamelogic_Waiting>((ushort)OpCodeClient.Gamelogic_z_ReConnectShow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(onCommond_WaitingShow));
            RegHandlerUI<gamelogic_Waiting>((ushort)OpCodeClient.Gamelogic_z_ReConnectHide, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(onCommond_WaitingHide));
            RegHandlerUI<mainscene>((ushort)OpCodeClient.Gamelogic_loadingScene, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(onCommond_LoadingSceneIn));
            RegHandlerUI<gamelogic_MessageBox>((ushort)OpCodeClient.Gamelogic_z_MessageBox_Open, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(onCommond_MessageBox_Open));
            RegHandlerUI<cmd_CreateTakePhotoWindow>((ushort)OpCodeClient.Gamelogic_CreateTakePhotoWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(onCommond_CreateTakePhotoWindow));
            RegHandlerUI<portraitGetPhonePhoto_Create>((ushort)OpCodeClient.Gamelogic_PortraitGetPhonePhotoWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_PortraitGetPhonePhotoWindow));
            RegHandlerUI<cmd_CreateShareWindow>((ushort)OpCodeClient.CREATE_Share_WINDOW, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_openShareWindow));
            // The only registration keyed by a CS_COMMAND ID and the default event sink source.
            // Its handler re-sends the data under the ID registered on the next line.
            RegHandlerUI<cmd_CreateWebViewData>(CS_COMMAND.CMD_WEBVIEW_SHOW_WEBBROWSER_WINDOW, (byte)ENUM_EVENT_SINK_SRC_TYPE.ENUM_EVENT_SINK_SRC_TYPE_DEFAULT, new CommandHandler(OnCommond_ShowWebBrowser));
            RegHandlerUI<cmd_CreateWebViewData>((ushort)OpCodeClient.Gamelogic_WebViewWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenWebViewWindow));

            RegHandlerUI<cmd_MainWindow>((ushort)OpCodeClient.Gamelogic_MainWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenMainWindow));
            RegHandlerUI<cmd_TranslateWindow>((ushort)OpCodeClient.Gamelogic_TranslateWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenTranslateWindow));
            RegHandlerUI<cmd_IntroduceWindow>((ushort)OpCodeClient.Gamelogic_IntroduceWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenIntroduceWindow));
            RegHandlerUI<cmd_MakingWindow>((ushort)OpCodeClient.Gamelogic_MakingWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenMakingWindow));
            RegHandlerUI<cmd_NPCDialogueWindow>((ushort)OpCodeClient.Gamelogic_NPCDialogueWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenNPCDialogueWindow));
            RegHandlerUI<cmd_XiangQingWindow>((ushort)OpCodeClient.Gamelogic_XiangQingWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenXiangQingWindow));
            // Open and hide commands for a window share one payload type. The hide handlers here
            // and for Question, BlackScreen and Scores read nothing from it and only call Hide.
            RegHandlerUI<cmd_XiangQingWindow>((ushort)OpCodeClient.Gamelogic_HideXiangQingWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_HideXiangQingWindow));
            RegHandlerUI<cmd_ToolWindow>((ushort)OpCodeClient.Gamelogic_ToolWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenToolWindow));
            // Registered with the base cmd_AsyncBase because its handler reads no payload field;
            // the login window below is registered the same way.
            RegHandlerUI<cmd_AsyncBase>((ushort)OpCodeClient.Gamelogic_StartMakeWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenStartMakeWindow));
            RegHandlerUI<cmd_QuestionWindow>((ushort)OpCodeClient.Gamelogic_QuestionWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenQuestionWindow));
            RegHandlerUI<cmd_QuestionWindow>((ushort)OpCodeClient.Gamelogic_HideQuestionWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_HideQuestionWindow));
            RegHandlerUI<cmd_LogoWindow>((ushort)OpCodeClient.Gamelogic_LogoWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenLogoWindow));
            RegHandlerUI<cmd_BlackScreenWindow>((ushort)OpCodeClient.Gamelogic_BlackScreenWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenBlackScreenWindow));
            RegHandlerUI<cmd_BlackScreenWindow>((ushort)OpCodeClient.Gamelogic_HideBlackScreenWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_HideBlackScreenWindow));
            RegHandlerUI<cmd_SettingsWindow>((ushort)OpCodeClient.Gamelogic_SettingsWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenSettingsWindow));
            RegHandlerUI<cmd_HelpWindow>((ushort)OpCodeClient.Gamelogic_HelpWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenHelpWindow));
            RegHandlerUI<cmd_ShowcaseWindow>((ushort)OpCodeClient.Gamelogic_ShowcaseWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenShowcaseWindow));
            RegHandlerUI<cmd_ScoresWindow>((ushort)OpCodeClient.Gamelogic_ScoresWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenScoresWindow));
            RegHandlerUI<cmd_ScoresWindow>((ushort)OpCodeClient.Gamelogic_HideScoresWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_HideScoresWindow));
			RegHandlerUI<cmd_BookWindow>((ushort)OpCodeClient.Gamelogic_BookWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenBookWindow));
            RegHandlerUI<cmd_AsyncBase>((ushort)OpCodeClient.Gamelogic_LoginWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, new CommandHandler(OnCommond_OpenLoginWindow));
		}

        /// <summary>
        /// Returns true after the target's handler has run. It returns false when the payload is
        /// not a cmd_AsyncBase, when a non-create command has no window entry, or when the command
        /// was queued to wait for its window.
        /// </summary>
        public override bool onCommand(ushort wEventID, cmd_Base info)
        {
            cmd_AsyncBase item = null;
            try
            {
                // An as-cast gives null instead of throwing for a payload of another type, so the
                // null check below is what rejects it. For example, a payload that is not a
                // cmd_AsyncBase is logged and the method returns false.
                item = info as cmd_AsyncBase;
            }
            catch (System.Exception)
            {
                TRACE.ErrorLn("UIAsyncCommand Cmd Error" + info + "\t.." + wEventID.ToString());
            }
            if (item == null)
            {
                TRACE.ErrorLn("UIAsyncCommand item Error" + info + "\t.." + wEventID.ToString());
                return false;
            }

            // The entry can be missing, or present with m_gameobject not yet set; the branches
            // below treat these cases differently.
            WindowViewItem wviewItem = MonoBehaviourEX<UIManager>.Instance.GetWindowItem(item.wModel);
            // Runs at once when no window is needed (WindowModel.None, handler gets null) or when
            // the window object is loaded. m_gameobject is tested with Unity's object truth check,
            // which is false for a destroyed object as well as for null.
            if (item.wModel == WindowModel.None || (wviewItem != null && wviewItem.m_gameobject))
            {
                object ptrWindow = null;
                if (item.wModel == WindowModel.None)
                {
                    ptrWindow = null;
                }
                else
                {
                    try
                    {
                        // If the component lookup throws, the error is logged and the handler
                        // still runs, with a null window.
                        ptrWindow = wviewItem.m_gameobject.GetComponent<UIWindow>();
                    }
                    catch (System.Exception)
                    {
                        TRACE.ErrorLn("Can't get Component byt ClassType" + item.wModel.ToString());
                    }
                }
                ((UICommandHandlerAsync.CommandHandler)commandHandlers[wEventID].Handler)(ptrWindow, wEventID, item.nParam, item.strParam, info);
            }
            else if (wviewItem == null || wviewItem.m_gameobject == null)
            {
                // Only a create command asks UIManager to load the window, using the payload's
                // loadCall and position. The parent is UIHelper.defaultRoot when parent3DUI is
                // set, and none otherwise. A create command for an unloaded window starts the load
                // and is queued. A non-create command with an entry but no object is queued
                // without a load. A non-create command with no entry is dropped with false.
                if (item.aCommandState == AsyncCommandState.CreateCommmand)
                {
                    Transform parent = null;
                    if (item.parent3DUI)
                    {
                        parent = MonoBehaviourEX<UIHelper>.Instance.defaultRoot;
                    }
                    MonoBehaviourEX<UIManager>.Instance.CreateAsyncWindow(item.wModel, item.loadCall, item.position, false, parent);
                }
                else if (wviewItem == null)
                {
                    return false;
                }
                // The pooled item holds a reference to the original payload, not a copy, so that
                // payload must stay valid until onCommandsDelay runs the handler and recycles it.
                WindowViewCommand newCommand = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<WindowViewCommand>();
                newCommand.cmdID = wEventID;
                newCommand.nParam = item.nParam;
                newCommand.strParam = item.strParam;
                newCommand.info = info;

                // Once the command is filed under its model, false here means the handler has not
                // run yet.
                MonoBehaviourEX<UIManager>.Instance.AddCommand(item.wModel, newCommand);
                return false;
            }
            return true;
        }

        private bool onCommand_AddSystemTips(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            gamelogic_SAddSystemTips info = (gamelogic_SAddSystemTips)ptrParam;
            // A notification is added only when info.pos is non-zero. With pos 0 nothing happens
            // and the command still counts as handled.
            if (info.pos != 0)
            {
                TipsWindow tipsWindow = window as TipsWindow;
                tipsWindow.AddNotification(info);
            }
            return true;
        }
        /// <summary>
        /// 服务器发的断线中显示Waiting LogicClientSend("gamelogic_Waiting_ReConnectShow");
        /// </summary>
        public bool onCommond_WaitingShow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // The trace records nParam when the payload is missing.
            if (ptrParam == null)
            {
                TRACE.TraceLn(string.Format("==================onCommond_ReConnectShow=================== : {0}", nParam));
            }

            gamelogic_Waiting info = (gamelogic_Waiting)ptrParam;
            // The as-cast makes the handler do nothing when the window is not a WaitingWindow,
            // including a null window from a failed component lookup.
            WaitingWindow wind = window as WaitingWindow;
            if (wind != null)
            {
                wind.SetTips(info.szTips);
                wind.Show();
            }
            return true;
        }
        /// <summary>
        /// 服务器发的断线中隐藏Waiting LogicClientSend("gamelogic_Waiting_ReConnectHide");
        /// </summary>
        public bool onCommond_WaitingHide(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            if (ptrParam == null)
            {
                TRACE.TraceLn(string.Format("==================onCommond_ReConnectHide=================== : {0}", nParam));
            }

            // Registered with gamelogic_Waiting, but no payload field is read, so the cast to the
            // base cmd_AsyncBase is enough.
            cmd_AsyncBase info = (cmd_AsyncBase)ptrParam;
            WaitingWindow wind = window as WaitingWindow;
            if (wind != null)
            {
                wind.Hide();

            }
            return true;
        }
        /// <summary>
        /// 打开加载界面
        /// </summary>
        public bool onCommond_LoadingSceneIn(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // RefreshWindow is fired only when a LoadingWindow was found and only after it is
            // shown, with nParam 0 and no payload.
            LoadingWindow win = window as LoadingWindow;
            if (win != null)
            {
                win.Show();
                //添加这个类型UIWindow让他刷新一下界面(在加载界面之前处理)
                GHelp.FireExecute((ushort)OpCodeClient.RefreshWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, 0, null);
            }
            return true;
        }
        public bool onCommond_MessageBox_Open(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            if (ptrParam == null)
            {
                TRACE.TraceLn(string.Format("==================onCommond_MessageBoxOpen=================== : {0}", nParam));
            }
            gamelogic_MessageBox info = (gamelogic_MessageBox)ptrParam;
            // The payload's obj is handed to the shared MessageBoxCallBack before the box opens,
            // so it is already set when OpenMessage runs.
            GlobalGame.Instance.MessageBoxCallBack.SetUseData(info.obj);
            MessageBoxContainerWindow win = window as MessageBoxContainerWindow;
            win.Show();
            win.OpenMessage(info.message, info.id, 0, info.bTop, info.isHideClose, info.isForceShowCloseBtn);
            return true;
        }

        /// <summary>
        /// 照相机创建
        /// </summary>
        public bool onCommond_CreateTakePhotoWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            if (ptrParam == null)
            {
                TRACE.TraceLn(string.Format("==================onCommond_CreateTakePhotoWindow=================== : {0}", nParam));
            }
            // The window is shown first and then given the payload through ShowWindow.
            cmd_CreateTakePhotoWindow info = (cmd_CreateTakePhotoWindow)ptrParam;
            TakePhotoWindow win = window as TakePhotoWindow;
            win.Show();
            win.ShowWindow(info);
            return true;
        }

        /// <summary>
        /// 创建带动画的点击提示（用在活动中）
        /// time>0 不手动点界面  超过这个时间后自动替换掉
        /// </summary>
        public bool onCommond_CreateTipsFingerWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            if (ptrParam == null)
            {
                TRACE.TraceLn(string.Format("==================onCommond_CreateTakePhotoWindow=================== : {0}", nParam));
            }

            // After the window is shown with the payload, HideActivity is fired with nParam 0 and
            // no payload.
            TipsFingerInfo info = (TipsFingerInfo)ptrParam;
            TipsFingerWindow win = window as TipsFingerWindow;
            win.Show();
            win.ShowWindow(info);
            GHelp.FireExecute((ushort)OpCodeClient.HideActivity, (byte)ProtoTypeID.PROTOCOL_CLIENT, 0, null);
            return true;
        }

        public bool OnCommond_PortraitGetPhonePhotoWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // The payload is cast but not read. Only a PortraitGetPhonePhotoWindow is shown; any
            // other window is ignored.
            portraitGetPhonePhoto_Create info = (portraitGetPhonePhoto_Create)ptrParam;
            PortraitGetPhonePhotoWindow win = window as PortraitGetPhonePhotoWindow;
            if (win != null)
            {
                win.Show();
            }
            return true;
        }

        /// <summary>
        /// 相机截图
        /// </summary>
        public bool OnCommond_openCameraAndSaveTexture(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_CreateCameraAndSaveTextureWindow info = (cmd_CreateCameraAndSaveTextureWindow)ptrParam;
            OpenCameraAndSaveTexture win = window as OpenCameraAndSaveTexture;
            win.Show();
            // The window's raycast flag gets the inverse of the payload's: IsRaycaseTarget true in
            // the payload passes false.
            win.IsRaycaseTarget(!info.IsRaycaseTarget);
            win.CreateOver(info.AuthorizationBack, info.IsVertical);
            // The platform plugin opens the camera only after the window has been shown and given
            // its callback and orientation.
            PluginPlatform.Instance.Plugin().OpenCameraAndSaveTexture();
            return true;
        }

        /// <summary>
        /// 打开界面-分享
        /// </summary>
        public bool OnCommond_openShareWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_CreateShareWindow info = (cmd_CreateShareWindow)ptrParam;

            ShareWindow win = window as ShareWindow;
            // There is no Show call here; CreateOver receives the whole payload.
            win.CreateOver(info);

            return true;
        }

        /// <summary>
        /// 打开网页 (UIHelper.CreateWebViewWindow). Its data goes back to the pool as soon as the fire
        /// returns, so the web view window (window id 8003) is sent a copy.
        /// </summary>
        private bool OnCommond_ShowWebBrowser(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_CreateWebViewData info = (cmd_CreateWebViewData)ptrParam;
            // Only four fields are carried into the copy. Any other field keeps the value a new
            // cmd_CreateWebViewData starts with. The window argument is not used.
            cmd_CreateWebViewData copy = new cmd_CreateWebViewData();
            copy.aCommandState = info.aCommandState;
            copy.m_LoadUrl = info.m_LoadUrl;
            copy.uniWebViewConfig = info.uniWebViewConfig;
            copy.webViewBackType = info.webViewBackType;
            // Re-sent with nParam 0 and the copy as payload under Gamelogic_WebViewWindow, which
            // InitData maps to OnCommond_OpenWebViewWindow.
            GHelp.sendUIAysncCommand((WindowModel)8003, (ushort)OpCodeClient.Gamelogic_WebViewWindow, (byte)ProtoTypeID.PROTOCOL_CLIENT, 0, copy);
            return true;
        }

        /// <summary>
        /// 打开网页界面
        /// </summary>
        private bool OnCommond_OpenWebViewWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_CreateWebViewData info = (cmd_CreateWebViewData)ptrParam;
            UniWebViewWindow win = window as UniWebViewWindow;
            // CreateOver gets the payload directly, with no separate Show call.
            win.CreateOver(info);
            return true;
        }

        /// <summary>
        /// 登录界面
        /// </summary>
        private bool OnCommond_OpenLoginWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // Reads no payload and only shows the window.
            LoginWindow win = window as LoginWindow;
            win.Show();
            return true;
        }

        /// <summary>
        /// Main界面
        /// </summary>
        private bool OnCommond_OpenMainWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // The payload cast is kept but no field is read. This and the other plain open
            // handlers below only call Show.
            cmd_MainWindow info = (cmd_MainWindow)ptrParam;
            MainWindow win = window as MainWindow;
            win.Show();
            return true;
        }

        /// <summary>
        /// 翻译界面
        /// </summary>
        private bool OnCommond_OpenTranslateWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_TranslateWindow info = (cmd_TranslateWindow)ptrParam;
            TranslateWindow win = window as TranslateWindow;
            win.Show();
            return true;
        }

        /// <summary>
        /// 简介界面
        /// </summary>
        private bool OnCommond_OpenIntroduceWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_IntroduceWindow info = (cmd_IntroduceWindow)ptrParam;
            IntroduceWindow win = window as IntroduceWindow;
            // Passes only textID to Init and does not call Show itself.
            win.Init(info.textID);
            return true;
        }

        /// <summary>
        /// 制作界面
        /// </summary>
        private bool OnCommond_OpenMakingWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_MakingWindow info = (cmd_MakingWindow)ptrParam;
            MakingWindow win = window as MakingWindow;
            win.Show();
            return true;
        }

        /// <summary>
        /// NPC对话界面
        /// </summary>
        private bool OnCommond_OpenNPCDialogueWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_NPCDialogueWindow info = (cmd_NPCDialogueWindow)ptrParam;
            NPCDialogueWindow win = window as NPCDialogueWindow;
            win.Show();
            return true;
        }

        /// <summary>
        /// 详情界面
        /// </summary>
        private bool OnCommond_OpenXiangQingWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_XiangQingWindow info = (cmd_XiangQingWindow)ptrParam;
            XiangQingWindow win = window as XiangQingWindow;
            win.Show();
            return true;
        }

        private bool OnCommond_HideXiangQingWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            XiangQingWindow win = window as XiangQingWindow;
            // Hides on command; the payload shares the open command's type but is not read.
            win.Hide();
            return true;
        }

        /// <summary>
        /// 工具界面
        /// </summary>
        private bool OnCommond_OpenToolWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_ToolWindow info = (cmd_ToolWindow)ptrParam;
            ToolWindow win = window as ToolWindow;
            win.Show();
            return true;
        }

        /// <summary>
        /// 开始制作提示界面
        /// </summary>
        private bool OnCommond_OpenStartMakeWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            StartMakeWindow win = window as StartMakeWindow;
            // Shows the window with no payload data, matching its cmd_AsyncBase registration.
            win.Show();
            return true;
        }

        /// <summary>
        /// 答题界面
        /// </summary>
        private bool OnCommond_OpenQuestionWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_QuestionWindow info = (cmd_QuestionWindow)ptrParam;
            QuestionWindow win = window as QuestionWindow;
            // Passes the payload's id to init, with no Show call here.
            win.init(info.id);
            return true;
        }

        private bool OnCommond_HideQuestionWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            QuestionWindow win = window as QuestionWindow;
            // Hides the question window; the payload is ignored.
            win.Hide();
            return true;
        }

        /// <summary>
        /// Logo界面
        /// </summary>
        private bool OnCommond_OpenLogoWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_LogoWindow info = (cmd_LogoWindow)ptrParam;
            LogoWindow win = window as LogoWindow;
            // The Logo payload is not read; the window is only shown.
            win.Show();
            return true;
        }

        /// <summary>
        /// 黑白屏界面
        /// </summary>
        private bool OnCommond_OpenBlackScreenWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_BlackScreenWindow info = (cmd_BlackScreenWindow)ptrParam;
            BlackScreenWindow win = window as BlackScreenWindow;
            win.Show();
            return true;
        }

        /// <summary>
        /// 设置界面
        /// </summary>
        private bool OnCommond_OpenSettingsWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_SettingsWindow info = (cmd_SettingsWindow)ptrParam;
            SettingsWindow win = window as SettingsWindow;
            win.Show();
            return true;
        }
        /// <summary>
        /// 帮助界面
        /// </summary>
        private bool OnCommond_OpenHelpWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_HelpWindow info = (cmd_HelpWindow)ptrParam;
            HelpWindow win = window as HelpWindow;
            win.Show();
            return true;
        }
        private bool OnCommond_HideBlackScreenWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // Shares its payload type with the open command and ignores it.
            BlackScreenWindow win = window as BlackScreenWindow;
            win.Hide();
            return true;
        }

        /// <summary>
        /// 内容展示界面
        /// </summary>
        private bool OnCommond_OpenShowcaseWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // The Showcase payload is not read; the window is only shown.
            cmd_ShowcaseWindow info = (cmd_ShowcaseWindow)ptrParam;
            ShowcaseWindow win = window as ShowcaseWindow;
            win.Show();
            return true;
        }

        /// <summary>
        /// 打分界面
        /// </summary>
        private bool OnCommond_OpenScoresWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_ScoresWindow info = (cmd_ScoresWindow)ptrParam;
            ScoresWindow win = window as ScoresWindow;
            win.Show();
            return true;
        }
        private bool OnCommond_HideScoresWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            ScoresWindow win = window as ScoresWindow;
            // Hides the scores window; the payload is ignored.
            win.Hide();
            return true;
        }
        /// <summary>
        /// 打开引导界面
        /// </summary>
        private bool OnCommond_OpenBookWindow(object window, ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_BookWindow info = (cmd_BookWindow)ptrParam;
            BookWindow win = window as BookWindow;
            // As with the other plain open handlers, the BookWindow payload is not read.
            win.Show();
            return true;
        }
    }
}
