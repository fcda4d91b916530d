/*
 * Module that also receives game state enter and exit calls.
 */
namespace GLib.Common
{
    public interface IProductModule : IModule
    {
        void OnEnter(GameState nState, GameState nOldState);

        void OnExit(GameState nState, GameState nNewState);
    }
}
