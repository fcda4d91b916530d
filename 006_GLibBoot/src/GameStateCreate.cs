/*
 * A game state that reports itself finished one frame after it is entered. OnEnter starts a
 * coroutine on the CGame instance that yields once and then sets IsEnd. Create clears the flag, so
 * a fresh instance starts unfinished.
 */
using UnityEngine;

using System.Collections;
using GLib.Common;

namespace GLib.Boot
{
    public class GameStateCreate : IGameState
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
            IsEnd = false;
            return true;
        }

        public void Release()
        {
        }

        public void OnEnter(GameState nState, GameState nOldState)
        {
            MonoBehaviourEX<CGame>.Instance.StartCoroutine(InitDatas());
        }

        public void OnExit(GameState nState, GameState nNewState)
        {
        }

        public void OnFixedUpdate()
        {
        }

        /// <summary>
        /// Yielding null defers completion to the next frame, so IsEnd is still false right after
        /// OnEnter returns.
        /// </summary>
        IEnumerator InitDatas()
        {
            yield return null;
            m_IsEnd = true;
        }
    }
}
