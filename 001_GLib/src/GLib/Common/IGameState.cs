/*
 * Lifecycle of one game state: Create, OnEnter and OnExit with the other state passed in,
 * OnFixedUpdate each tick, then Release, plus an IsEnd flag.
 */
namespace GLib.Common
{
    public interface IGameState
    {
        bool IsEnd { get; set; }

        bool Create();

        void Release();

        void OnEnter(GameState nState, GameState nOldState);

        void OnExit(GameState nState, GameState nNewState);

        void OnFixedUpdate();
    }
}
