using System;
using System.Collections.Generic;
using GLib.Common;
using GLib.Render;
using GLib.Tests.P003;
using PaintIn3D;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P004
{
    /// <summary>
    /// QiBanManager keeps the painted board of each task: a step registers its board under its
    /// task id, and the board texture it then asks for ("Prefab/Texture/QiBanTexture/…") goes
    /// onto that board.
    /// </summary>
    [Collection("GlobalGame")]
    public class BoardTests : IDisposable
    {
        readonly List<GameObject> m_Objects = new List<GameObject>();

        public void Dispose()
        {
            foreach (GameObject go in m_Objects)
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }

        GameObject Add(string name)
        {
            GameObject go = new GameObject(name);
            m_Objects.Add(go);
            return go;
        }

        /// <summary>
        /// A dusting step with its paintable board.
        /// </summary>
        SaFen Dusting(string operateId)
        {
            SaFen step = Add("SaFen").AddComponent<SaFen>();
            step.m_OperateId = operateId;
            step.m_S00_Plane = Add("Board");
            step.m_S00_Plane.AddComponent<P3dPaintableTexture>();
            step.M_QiBan = Add("QiBan");
            return step;
        }

        /// <summary>
        /// Sets the step up for a task whose MaskTextureName holds the red and the other colour's
        /// board texture, as OperateManger does; the textures are files of the resources folder.
        /// </summary>
        void Begin(SaFen step, int taskId, string textures)
        {
            TaskInfo row = new TaskInfo
            {
                Id = taskId, TaskFaID = "", TaskDecribe = "", TaskModel = "", TaskModelId = "", TaskUseTool = "", TaskOperate = "0",
                TaskOperateDate = "", TaskAnim = "", TaskAnimTime = "", TaskFinishOpera = "", TaskFinishOperaDate = "", TaskFollowUp = "",
                FinishType = "", AssistantNPCID = "", RightAndWrongVoice = "", Scores = "0", TextureName = "", MaskTextureName = textures,
            };
            foreach (string name in textures.Split(';'))
            {
                P003Ui.Resource("Prefab/Texture/QiBanTexture/" + name + ".png", "");
            }
            step.Init(row);
        }

        static string Board(SaFen step)
        {
            return step.m_S00_Plane.GetComponent<P3dPaintableTexture>().Texture.name;
        }

        [Fact]
        public void EachStepsBoardGetsTheTextureItsTaskAskedFor()
        {
            P003Ui.Install();
            TestGame.Install();
            Add("QiBanManager").AddComponent<QiBanManager>();
            EngineLoop.RunFrame();
            SaFen first = Dusting("50");
            SaFen second = Dusting("60");

            Begin(first, 5, "T_QiBan_S02_Red_D;T_QiBan_S02_Black_D");
            Begin(second, 6, "T_QiBan_S05_Red_D;T_QiBan_S05_Black_D");

            string colour = GHelp.GetRed() ? "Red" : "Black";
            Assert.Equal("T_QiBan_S02_" + colour + "_D", Board(first));
            Assert.Equal("T_QiBan_S05_" + colour + "_D", Board(second));
        }
    }
}
