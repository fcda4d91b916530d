/*
 * Manages a lesson's tool prefabs and the copy of the tool currently held. LoadTool reads every
 * tool entry from the scheme data, loads each prefab asynchronously under a parent, and adds its
 * ToolBase to curTool when the load completes; the other methods scan curTool by id or step.
 * SetGameObject clones a clicked tool as the held tool, replacing any different one, and
 * RemoveCurrentTool destroys it. curTool and m_currentUseToolIds exist only after LoadTool has
 * run, and OnExecute, Release and the lookup methods all read them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GLib.Render;

namespace GLib.Common
{
    public class ToolManager : IToolMgr, IEventExecuteSink
    {
        public List<int> m_currentUseToolIds { get; set; }
        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }
        /// <summary>
        /// Filled from async load callbacks, so it can hold fewer tools than AllTool until every
        /// load finishes, and it is ordered by callback, not by table order.
        /// </summary>
        private List<ToolBase> curTool;
        private List<ToolInfo> AllTool;
        /// <summary>
        /// Clone of the held tool; at most one exists, replaced by SetGameObject and destroyed by
        /// RemoveCurrentTool.
        /// </summary>
        private GameObject G_NowCurrentTool;

        // 当前工具的颜色物体
        private GameObject G_NowCurrentToolColor;

        public void Release()
        {
            GHelp.GetEventEngine()
                .UnSubscibe(this, GEventDefineCore.EventID_ResetLessonState, (byte)EEventSrcType.System, 0);
            GHelp.GetEventEngine()
                .UnSubscibe(this, GEventDefineCore.EventID_ToolHide, (byte)EEventSrcType.System, 0);
            m_currentUseToolIds.Clear();
        }

        public bool Create()
        {
            GHelp.GetEventEngine()
                .Subscibe(this, GEventDefineCore.EventID_ResetLessonState, (byte)EEventSrcType.System, 0);
            GHelp.GetEventEngine()
                .Subscibe(this, GEventDefineCore.EventID_ToolHide, (byte)EEventSrcType.System, 0);
            return true;
        }

        // 设置点击的物体
        public void SetGameObject(GameObject temGame)
        {
            // temGame must carry a ToolBase. Picking the tool already held returns early, so no
            // clone is made and no AddWrongTimes event fires. A different held tool is destroyed
            // first.
            int ToolId = temGame.GetComponent<ToolBase>().G_SelfTool.Id;
            if (G_NowCurrentTool != null)
            {
                if (G_NowCurrentTool.GetComponent<ToolBase>().G_SelfTool.Id == ToolId)
                {
                    return;
                }
                else
                {
                    UnityEngine.Object.Destroy(G_NowCurrentTool);
                    G_NowCurrentTool = null;
                }
            }
            // The clone is a display copy: it is flagged as a clone, is not draggable, and has its
            // collider closed.
            GameObject tool = UnityEngine.Object.Instantiate(temGame);
            this.G_NowCurrentTool = tool;
            var newScript = tool.GetOrAddComponent<ToolBase>();
            if (newScript)
            {
                ToolBase oldtoolBase = temGame.GetComponent<ToolBase>();
                newScript.Init(oldtoolBase.G_SelfTool);
                newScript.G_IsClone = true;
                newScript.SetPos();
                newScript.CanDrag = false;
                tool.transform.localEulerAngles = temGame.GetComponent<ToolBase>().m_grapRorate;
                // VR hides the clone by scaling it to zero. PC keeps full scale but deactivates
                // the clone unless its ToolStep is 1 and its Id is not 21.
                switch (GHelp.GetTechnology())
                {
                    case ArtsCrafts.VR:
                        tool.transform.localScale = Vector3.zero;
                        break;
                    case ArtsCrafts.PC:
                        tool.transform.localScale = Vector3.one;
                        if (newScript.G_SelfTool.ToolStep != 1 || newScript.G_SelfTool.Id == 21)
                        {
                            newScript.gameObject.SetActive(false);
                        }
                        break;
                }
                newScript.OpenDraw();
                newScript.SetCourseIm();
                newScript.ResetColor();
                newScript.CloseCollider();
            }
            // Fired once for each new selection, carrying the clone's tool info.
            GHelp.FireExecute(GEventDefineCore.EventID_AddWrongTimes, (byte)EEventSrcType.System, 0,
                newScript.G_SelfTool);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case GEventDefineCore.EventID_ResetLessonState:
                    // Loaded tools are released before the held clone is destroyed; curTool itself
                    // keeps its entries.
                    ReleaseDate();
                    RemoveCurrentTool();
                    break;
                case GEventDefineCore.EventID_ToolHide:
                    // pContext must be a bool; only tools with ToolStep 2 are shown or hidden.
                    foreach (var tool in curTool)
                    {
                        if (tool.G_SelfTool.ToolStep == 2)
                        {
                            tool.gameObject.SetActive((bool)pContext);
                        }
                    }

                    break;
            }
        }

        public GameObject GetTool()
        {
            return G_NowCurrentTool;
        }

        public void Update()
        {
        }


        /// <summary>
        /// 将手里的工具销毁
        /// </summary>
        public void RemoveCurrentTool()
        {
            if (G_NowCurrentTool != null)
            {
                UnityEngine.Object.Destroy(G_NowCurrentTool);
                G_NowCurrentTool = null;
                // The cursor returns to the system default only when a held tool was actually
                // removed.
                Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            }
        }

        public void FixedUpdate()
        {
        }

        public void LateUpdate()
        {
        }

        public void LoadTool(Transform trans)
        {
            // Each call replaces all three lists. Tool entries with ToolModelId 0 get no prefab.
            AllTool = new List<ToolInfo>();
            m_currentUseToolIds = new List<int>();
            curTool = new List<ToolBase>();
            foreach (var item in GlobalGame.Instance.SchemeCenter.GetTool().GetAllTool())
            {
                AllTool.Add(item);
            }

            foreach (var item in AllTool)
            {
                if (item.ToolModelId != 0)
                {
                    var entityModelInfo = GlobalGame.Instance.SchemeCenter.GetEntityInfo()
                        .GetEntityInfoByID(item.ToolModelId);
                    GResources.LoadAsync<GameObject>(entityModelInfo.PrefabPath, (path, asset) =>
                    {
                        if (asset != null)
                        {
                            GameObject go = UnityEngine.Object.Instantiate<GameObject>(asset, trans);
                            // Strips the clone suffix so the object name matches the prefab name.
                            go.name = go.name.Replace("(Clone)", "");
                            ToolBase toolBase = go.GetOrAddComponent<ToolBase>();
                            toolBase.RegPress();
                            toolBase.Init(item);
                            curTool.Add(toolBase);
                        }
                    }, RunnablePriority.Low, true);
                }
            }
        }

        public void OpenStepTool(int step)
        {
            // Only activates tools of this step; tools of other steps keep their current state.
            foreach (var tool in curTool)
            {
                if (tool.G_SelfTool.ToolStep == step)
                {
                    tool.gameObject.SetActive(true);
                }
            }
        }

        public void ToolHight(int toolID)
        {
            foreach (var tool in curTool)
            {
                if (tool.G_SelfTool.Id == toolID)
                {
                    tool.SetTipColor();
                }
            }
        }

        public void ToolShou(int toolID, bool isshou)
        {
            foreach (var tool in curTool)
            {
                if (tool.G_SelfTool.Id == toolID)
                {
                    if (tool.gameObject != null)
                        tool.gameObject.SetActive(isshou);
                }
            }
        }

        public void ResetToolHight(int toolID)
        {
            foreach (var tool in curTool)
            {
                if (tool.G_SelfTool.Id == toolID)
                {
                    tool.ResetColor();
                }
            }
        }

        // 复原当前选中的工具
        public void ToolRealse()
        {
            ToolBase toolbase;
            // Releases and resets the colour of each tool whose id is in m_currentUseToolIds; ids
            // with no loaded tool are skipped. The id list itself is not cleared here.
            for (int i = 0; i < m_currentUseToolIds.Count; i++)
            {
                toolbase = curTool.Find(item =>item.G_SelfTool.Id == m_currentUseToolIds[i]);
                if (toolbase)
                {
                    toolbase.TriggerRelease();
                    toolbase.ResetColor();
                }
            }
        }

        public void ReleaseDate()
        {
            // Calls Release on each loaded tool but leaves every tool in curTool.
            for (var index = 0; index < curTool.Count; index++)
            {
                curTool[index].Release();
            }
        }
    }
}
