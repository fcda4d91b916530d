/*
 * Module contract for tools: loading under a Transform, opening tools for a step, per-id
 * ToolHight, ResetToolHight and ToolShou calls, release, and holding, reading or removing the
 * current tool GameObject.
 */
using UnityEngine;

namespace GLib.Common
{
    public interface IToolMgr : IModule
    {
        void LoadTool(Transform temTrans);

        void OpenStepTool(int Step);

        void ToolRealse();

        void ToolHight(int toolID);

        void ToolShou(int toolID,bool isshou);

        void ResetToolHight(int toolID);

        void SetGameObject(GameObject temGame);

        GameObject GetTool();

        void RemoveCurrentTool();
    }
}
