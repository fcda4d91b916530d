using GLib.Common;
using Xunit;

namespace GLib.Tests.P001
{
    /// <summary>
    /// GHelp's window events meet the UI's subscription under the ViewLogicDef number and the UI
    /// source type.
    /// </summary>
    [Collection("GlobalGame")]
    public class EventIdTests
    {
        [Fact]
        public void MainWindowReachesTheCreateMainWindowSubscriber()
        {
            TestGame.Install();
            EventLog ui = new EventLog((byte)EMSOURCE_TYPE.SOURCE_TYPE_UI, ViewLogicDef.EVENT_CREATE_MAINWINDOW);

            GHelp.MainWindow();

            cmd_MainWindow cmd = Assert.IsType<cmd_MainWindow>(Assert.Single(ui.Fired).Value);
            Assert.Equal(WindowModel.MainWindow, cmd.wModel);
            Assert.Equal(AsyncCommandState.CreateCommmand, cmd.aCommandState);
        }
    }
}
