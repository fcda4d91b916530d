/*
 * Turns controller and entity commands into events on the global event engine. Each send method
 * reuses the caller's object when it has the expected command type, and otherwise takes one from
 * GHelp.GetObjectItem. It then writes the parameters into that object and fires it under the
 * command id, with EntityEvent.MSGEND and 0 as the next two arguments. The module lifecycle
 * members do nothing, apart from Create returning true.
 */
using System;
using GLib.Common;
using Game.Entity;
using UnityEngine;

namespace GLib.Client
{
    public class CRenderViewProxy : IRenderViewProxy
    {
        #region IModule 成员
        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }

        public bool Create() { return true; }
        public void Release() {}
        public void Update() {}
        public void FixedUpdate() { }
        public void LateUpdate()
        { 
        }
        #endregion

        public void sendControllerCommand(int cmdID, int nParam, string strParam, System.Object obj)
        {
            cmd_Base cmdbase  = null;
            // A null or differently typed object is replaced, so its contents never reach
            // listeners. An object of a cmd_Base subclass is reused and keeps its own extra
            // fields.
            if (obj == null || !(obj is cmd_Base))
            {
                cmdbase = GHelp.GetObjectItem<cmd_Base>();
            }
            else
            {
                cmdbase = obj as cmd_Base;
            }

            // These assignments overwrite whatever the passed object already held in strParam and
            // nParam.
            cmdbase.strParam = strParam;
            cmdbase.nParam = nParam;

            GlobalGame.Instance.EventEngine.FireExecute((UInt16)cmdID, (byte)EntityEvent.MSGEND, 0, cmdbase);
        }

        public void sendEntityCommand(uint entityID, int cmdID, int nParam, string strParam, object obj)
        {
            cmd_EntityView cmdbase = null;
            if (obj == null || ! (obj is cmd_EntityView))
            {
                cmdbase = GHelp.GetObjectItem<cmd_EntityView>();
            }
            else
            {
                cmdbase = obj as cmd_EntityView;
            }
            cmdbase.nParam = nParam;
            // The target entity is written into the command itself. FireExecute receives the same
            // trailing arguments for every entity.
            cmdbase.nViewID = entityID;
            cmdbase.strParam = strParam;

            GlobalGame.Instance.EventEngine.FireExecute((UInt16)cmdID, (byte)EntityEvent.MSGEND, 0, cmdbase);
        }

    }
}
