/*
 * A game state for login. It forwards enter and exit to the CGame instance's LoginModule, and on
 * every fixed step copies LoginModule.IsLoginFinished() into IsEnd.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Boot
{
    public class GameStateLogin : IGameState
    {
        enum EMCheckVerState
        {
            None = 0,
            Create,
            Enter,
            Wait,
            Exit,
            Release,
            Error,
            MAX
        }

        bool m_IsEnd = false;
        public bool IsEnd
        {
            get
            {
                return m_IsEnd;
            }
            set
            {
                m_IsEnd = value;
            }
        }

        /// <summary>
        /// Reset to false by Create.
        /// </summary>
        public bool IsBack = false;

        public bool Create()
        {
            IsBack = false;
            return true;
        }

        public void Release()
        {
        }

        public void OnEnter(GameState nState, GameState nOldState)
        {
            MonoBehaviourEX<CGame>.Instance.LoginModule.OnEnter(nState, nOldState);
        }

        public void OnExit(GameState nState, GameState nNewState)
        {
            MonoBehaviourEX<CGame>.Instance.LoginModule.OnExit(nState, nNewState);
        }

        public void OnFixedUpdate()
        {
            IsFinish();

            // IsGoBack is only consulted while login has not finished; once IsEnd is true the step
            // returns early.
            if (IsEnd)
            {
                return;
            }

            IsGoBack();
        }

        void IsFinish()
        {
            IsEnd = MonoBehaviourEX<CGame>.Instance.LoginModule.IsLoginFinished();
        }

        public void IsGoBack()
        {
        }
    }
}
