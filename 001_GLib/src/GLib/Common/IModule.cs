/*
 * Base module lifecycle: Create, per-frame Update, FixedUpdate and LateUpdate, then Release, plus
 * a name, load state and progress.
 */
using UnityEngine;

namespace GLib.Common
{
    public interface IModule
    {
        string ModuleName { get; set; }

        EMModuleLoadState ModuleLoadState { get; set; }

        float Progress { get; set; }

        bool Create();

        void Release();

        void Update();

        void FixedUpdate();

        void LateUpdate();
    };
}
