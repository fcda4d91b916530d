/*
 * Routes message-box button clicks, which arrive as the Lua command "CommonMsgBox", to per-feature
 * handlers. Each call carries a module type, an action code and a button ID. The module type picks
 * a handler, and that handler switches on the action to reach a leaf handler, which fires a game
 * event for the confirm or cancel button. Every leaf handler then hides the shared
 * MessageBoxContainerWindow, whatever button was pressed. An action a handler does not list does
 * nothing, so the box stays open. Module types without a case here are passed on unchanged to the
 * Lua function OnLuaMessageBoxCall.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.UI
{
    public class CMessageBoxCallBack : MonoBehaviourEX<CMessageBoxCallBack>, IModule, IMessageBoxCallBack
    {
        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }
        object m_Obj = null;

        public override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// Hooks OnCmd_CommonMsgBox to the CommonMsgBox Lua command, so no click reaches the
        /// handlers below until this has run. It always reports success.
        /// </summary>
        public bool Create()
        {
            GHelp.RegisterLuaCmd("CommonMsgBox", OnCmd_CommonMsgBox, Api.getText_Lua("通用按钮点击"));
            return true;
        }

        public void Release()
        {
        }

        public void SetUseData(object obj)
        {
            m_Obj = obj;
        }

        public void OnCmd_CommonMsgBox(string strKey, GLib.Common.CLuaParam param)
        {
            // A command with fewer than three parameters cannot be routed. It is dropped without
            // firing anything and without hiding the window.
            if (param.Count < 3)
                return;

            // Parameter order is fixed: index 0 is the module type, 1 the action code and 2 the
            // button ID that was clicked.
            uint MessageActionType = param.GetUInt32(0);
            uint uAction = param.GetUInt32(1);
            int nButtonID = param.GetInt(2);
            switch (MessageActionType)
            {
                case (uint)MsgBoxModule.MSGBOX_LOGIN:
                    WindowLoginExit(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.MSGBOX_ASSEMBLY:
                    Assembly(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.MSGBOX_BLOCK_MODEL:
                    BlockModelBack(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.MSGBOX_CHALLENGE:
                    OnChallenge(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.MSGBOX_COURSE:
                    Course(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.MSGBOX_BLOCK_DIVE:
                    BlockDiveBack(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.MSGBOX_HOME_WROK:
                    HomeWrokBack(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.GENERAL:
                    GeneralMessageConfirm(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.LOGIN_OUT:
                    AbnormalLoginOut(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.MSGBOX_MINIGAME:
                    MiniGame(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.MSGBOX_REPLACE_BLOCK:
                    ReplaceBlockBack(uAction, nButtonID);
                    break;
                case (uint)MsgBoxModule.MSGBOX_HOT_UPDATE:
                    HotUpdate(uAction, nButtonID);
                    break;
                default:
                    // Unknown module types go to Lua with the same three values in the same order,
                    // so script-side message boxes use this one command too.
                    GHelp.ToLuaDataByFunction("OnLuaMessageBoxCall", MessageActionType, uAction, nButtonID);
                    break;
            }
        }

        private void WindowLoginExit(uint uAction, int nButtonID)
        {
            // Only MSGBOX_LOGIN_EXIT is handled. Any other action under the login module leaves
            // the box open.
            switch (uAction)
            {
                case (uint)MsgBoxAction.MSGBOX_LOGIN_EXIT:
                    OnLoginExit(nButtonID);
                    break;
            }
        }

        private void OnLoginExit(int nButtonID)
        {
            // Only button ID 1 fires the event. Any other button just dismisses the box.
            if (nButtonID == 1)
            {
                GlobalGame.Instance.EventEngine.FireExecute(18093, 4, 0);
            }

            HideMessageWindow();
        }

        private void Assembly(uint uAction, int nButtonID)
        {
            switch (uAction)
            {
                case (uint)MsgBoxAction.MSGBOX_ASSEMBLY_RESET:
                    AssemblyReset(nButtonID);
                    break;
            }
        }

        private void Course(uint uAction, int nButtonID)
        {
            // Actions are matched as plain numbers here. None of the cases 16, 17 or 18 checks the
            // button ID, so any button fires event 19098. Cases 16 and 17 pass 0 as the last
            // argument and case 18 passes 1.
            switch (uAction)
            {
                case 6:
                    CourseLockTip(nButtonID);
                    break;
                case 14:
                    CourseLinkReset(nButtonID);
                    break;
                case 16:
                    GHelp.FireExecute(19098, 2, 0, 0);
                    HideMessageWindow();
                    break;
                case 18:
                    GHelp.FireExecute(19098, 2, 0, 1);
                    HideMessageWindow();
                    break;
                case 17:
                    GHelp.FireExecute(19098, 2, 0, 0);
                    HideMessageWindow();
                    break;
            }
        }

        private void BlockModelBack(uint uAction, int nButtonID)
        {
            switch (uAction)
            {
                case (uint)MsgBoxAction.MSGBOX_CLOSE_BLOCK:
                    BlockModelBackReset(nButtonID);
                    break;
            }
        }

        private void BlockDiveBack(uint uAction, int nButtonID)
        {
            switch (uAction)
            {
                case (uint)MsgBoxAction.MSGBOX_BLOCK_DIVE_BACK:
                    BlockDiveBackReset(nButtonID);
                    break;
            }
        }

        private void HomeWrokBack(uint uAction, int nButtonID)
        {
            switch (uAction)
            {
                case (uint)MsgBoxAction.MSGBOX_HOME_WORKE_BACK:
                    HomeWrokReset(nButtonID);
                    break;
            }
        }

        private void ReplaceBlockBack(uint uAction, int nButtonID)
        {
            switch (uAction)
            {
                case (uint)MsgBoxAction.REPLACE_BLOCK:
                    ReplaceBlock(nButtonID);
                    break;
            }
        }

        private void HotUpdate(uint uAction, int nButtonID)
        {
            switch (uAction)
            {
                // Action 15 is the only hot-update action; it hands the button to the
                // HotUpdate(int) overload.
                case 15:
                    HotUpdate(nButtonID);
                    break;
            }
        }

        /// <summary>
        /// Both arguments are ignored; every general message box is simply dismissed.
        /// </summary>
        private void GeneralMessageConfirm(uint uAction, int nButtonID)
        {
            HideMessageWindow();
        }

        private void AbnormalLoginOut(uint uAction, int nButtonID)
        {
            // The window is hidden before the break-line flag is set. EXIT_GOTOMAINWINDOW clears
            // the flag, ANOMALYLOGINOUT sets it, and any other action only hides the window. The
            // button ID is never read.
            HideMessageWindow();
            if (uAction == (uint)MsgBoxAction.EXIT_GOTOMAINWINDOW)
            {
                GHelp.SetBreakLineOperation(false);
            }
            else if (uAction == (uint)MsgBoxAction.ANOMALYLOGINOUT)
            {
                GHelp.SetBreakLineOperation(true);
            }
        }

        private void MiniGame(uint uAction, int nButtonID)
        {
            switch (uAction)
            {
                case (uint)MsgBoxAction.MSGBOX_MINIGAME_SCHULT_AGAIN:
                    MiniGameSchultAgain(nButtonID);
                    break;
            }
        }

        private void AssemblyReset(int nButtonID)
        {
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.FireExecute(17598, 2, 0);
            }

            HideMessageWindow();
        }

        /// <summary>
        /// Only dismisses the box; the button ID makes no difference.
        /// </summary>
        private void CourseLockTip(int nButtonID)
        {

            HideMessageWindow();
        }

        private void CourseLinkReset(int nButtonID)
        {
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.FireExecute(19097, 4);
            }

            HideMessageWindow();
        }

        private void BlockModelBackReset(int nButtonID)
        {
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.FireExecute(19570, 4);
            }

            HideMessageWindow();
        }

        private void BlockDiveBackReset(int nButtonID)
        {
            // Sure and Cancel fire two different events. Any other button ID, for example one that
            // is neither, fires nothing but still hides the box.
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.FireExecute(19083, 4);
            }
            else if (nButtonID == (int)EMNanMessageRelust.Cancel)
            {
                GHelp.FireExecute(19084, 4);
            }

            HideMessageWindow();
        }

        private void HomeWrokReset(int nButtonID)
        {
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.FireExecute(22053, 4);
            }
            else if (nButtonID == (int)EMNanMessageRelust.Cancel)
            {
                GHelp.FireExecute(22054, 4);
            }

            HideMessageWindow();
        }

        private void ReplaceBlock(int nButtonID)
        {
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.FireExecute(19596, 4);
            }
            HideMessageWindow();
        }

        private void HotUpdate(int nButtonID)
        {
            // Sure sets the update engine's confirm flag. Any other button instead closes Lua
            // window 10180 and stops the block download, so cancelling and closing act the same.
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.GetUpdateEngine().SetCheckConfirmFlag();
            }
            else
            {
                MonoBehaviourEX<UIHelper>.Instance.CloseLuaWindow(10180);
                GHelp.GetUpdateEngine().StopBlockDownload();
            }
            HideMessageWindow();
        }

        private void MiniGameSchultAgain(int nButtonID)
        {
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.FireExecute((ushort)GameEvent.EVENT_IN_GAMERESTART, 4);
            }
            else if (nButtonID == (int)EMNanMessageRelust.Cancel)
            {
                GHelp.FireExecute((ushort)GameEvent.EVENT_OUT_GAMERESTART, 4);
            }
            HideMessageWindow();
        }

        private void OnChallenge(uint uAction, int nButtonID)
        {
            switch (uAction)
            {
                case (uint)MsgBoxAction.MSGBOX_CHALLENGE_RESET:
                    OnChallengeReset(nButtonID);
                    break;
                case (uint)MsgBoxAction.MSGBOX_CHALLENGE_SUBMIT:
                    OnChallengeSubmit(nButtonID);
                    break;
            }
        }

        private void OnChallengeReset(int nButtonID)
        {
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.FireExecute((ushort)GameEvent.EVENT_IN_RETRY, 4);
            }
            HideMessageWindow();
        }

        private void OnChallengeSubmit(int nButtonID)
        {
            if (nButtonID == (int)EMNanMessageRelust.Sure)
            {
                GHelp.FireExecute((ushort)GameEvent.EVENT_IN_UPLOAD, 4);
            }
            HideMessageWindow();
        }

        /// <summary>
        /// Hides the whole container window. It does not call CloseMessage, so the widgets the
        /// container tracks by id are not destroyed or removed here. The hide happens inside the
        /// callback and only when UIManager supplies a non-null window.
        /// </summary>
        static void HideMessageWindow()
        {
            UIManager.Instance.GetNodeByModel<MessageBoxContainerWindow>(WindowModel.MessageBoxWindow, (w) =>
            {
                if (w != null)
                {
                    w.Hide(true);
                }
            });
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
    }
}
