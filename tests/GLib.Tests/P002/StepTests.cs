using GLib.Render;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// OperateManger finds the step object whose m_OperateId holds a task's TaskModelId (the
    /// pressed step's scores and finish: RigTests).
    /// </summary>
    [Collection("GlobalGame")]
    public class StepTests : System.IDisposable
    {
        readonly SceneObjects m_Scene = new SceneObjects();

        public void Dispose()
        {
            m_Scene.Dispose();
        }

        [Fact]
        public void StepIsFoundByAnyIdOfItsOperateId()
        {
            Tasks.Install(false);
            PressOperate first = m_Scene.Step("7");
            PressOperate second = m_Scene.Step("8;9");
            GLib.Client.OperateManger steps = new GLib.Client.OperateManger();

            Assert.Same(second, steps.GetGameobject("9"));
            Assert.Same(first, steps.GetGameobject("7"));
            Assert.Null(steps.GetGameobject("5"));
        }
    }
}
