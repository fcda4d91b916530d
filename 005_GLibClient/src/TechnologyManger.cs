/*
 * Implements ITechnoMgr with no behaviour: Create always returns true, LoadTechnology and each
 * lifecycle method have empty bodies, and the IModule members are plain auto-properties.
 */
using UnityEngine;
using System;
using GLib.Common;

namespace GLib.Client
{
    public class TechnologyManger : ITechnoMgr
    {
        #region IModule Members
        public string ModuleName
        {
            get;
            set;
        }
        public EMModuleLoadState ModuleLoadState
        {
            get;
            set;
        }
        public float Progress
        {
            get;
            set;
        }
        public bool Create()
        {
            return true;
        }
        public void LoadTechnology()
        {

        }
        public void Release()
        {
        }
        public void FixedUpdate()
        {
        }
        public void LateUpdate()
        {
        }
        public void Update()
        {

        }
        #endregion
    }

}
