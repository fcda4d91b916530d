/*
 * Module giving read-only access to the effect view and the skill view.
 */
using UnityEngine;
using game.schemes;

namespace GLib.Common
{
	public interface IEffectViewManager : IModule
    {
        IEffectView EffectView
        {
            get;
        }

        ISkillView SkillView
        {
            get;
        }
    }
}
