/*
 * A module that subscribes to the game-state-change event from the game source when created, and
 * logs the old and new state of each change. The login view state methods return fixed values:
 * GetCurState gives None and IsStateChanging gives false.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Boot
{
    public class StateManagerModule : IStateManagerModule, IEventExecuteSink
    {
        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }

        public bool Create()
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EGameEvent.EVENT_GAME_STATE_CHANGE, (byte)EEventSource.VES_GAME, 0, "Game State Change");
            return true;
        }

        /// <summary>
        /// Skips unsubscribing, with an error log, if the event engine is already gone. The
        /// unsubscribe uses the same event id, source type and source id as Create.
        /// </summary>
        public void Release()
        {
            if (GlobalGame.Instance.EventEngine == null)
            {
                TRACE.ErrorLn("CGameStateManagerModule failed! EventEngine == null.");
                return;
            }

            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EGameEvent.EVENT_GAME_STATE_CHANGE, (byte)EEventSource.VES_GAME, 0);
        }

        public void Update()
        {
        }

        public void FixedUpdate()
        {

        }

        public void LateUpdate() { }

        public void ChangeState(LoginViewState state)
        {

        } 

        public LoginViewState GetCurState()
        {
            return LoginViewState.None;
        }

        public bool IsStateChanging()
        {
            return false;
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EGameEvent.EVENT_GAME_STATE_CHANGE:
                    {
                        // The context must be an SEventGameStateChange; a context of another type
                        // would throw on this cast. Event ids other than this one are ignored by
                        // the switch.
                        SEventGameStateChange e = (SEventGameStateChange)pContext;
                        UnityEngine.Debug.Log("OldState:" + e.nOldState.ToString() + "  NewState:" + e.nNewState.ToString());
                    }
                    break;
            }
        }
    }
}
