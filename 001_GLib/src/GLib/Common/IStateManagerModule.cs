/*
 * Module that changes the login view state and reports whether a change is under way, along with
 * the current state.
 */
using UnityEngine;
namespace GLib.Common
{
	public interface IStateManagerModule : IModule
	{
		void ChangeState(LoginViewState state);

		bool IsStateChanging();

		LoginViewState GetCurState();
	}
}
