/*
 * A game state with no work of its own: it marks itself finished as soon as it is entered.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Boot
{
    public class GameStateInit : IGameState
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
            // Setting IsEnd on entry means the state completes within the same call, without
            // waiting a frame.
            IsEnd = true;
        }

        public void OnExit(GameState nState, GameState nNewState)
        {
        }

        public void OnFixedUpdate()
        {
        }
    }
}
