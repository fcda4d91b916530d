/*
 * A game state that hands its enter and exit notifications to the CGame instance's GameModule,
 * passing the state pair through unchanged.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Boot
{
    public class GameStateGame : IGameState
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

        public bool Create()
        {
            return true;
        }

        public void Release()
        {
        }

        public void OnEnter(GameState nState, GameState nOldState)
        {
            // IsEnd is cleared on every entry, before GameModule is told, so a re-entered state
            // starts unfinished and GameModule sees it that way.
            m_IsEnd = false;
            MonoBehaviourEX<CGame>.Instance.GameModule.OnEnter(nState, nOldState);
        }

        public void OnExit(GameState nState, GameState nNewState)
        {
            MonoBehaviourEX<CGame>.Instance.GameModule.OnExit(nState, nNewState);
        }

        void IsFinish()
        {
            
        }

        /// <summary>
        /// Each fixed step runs the IsFinish check.
        /// </summary>
        public void OnFixedUpdate()
        {
            IsFinish();
        }
    }
}
