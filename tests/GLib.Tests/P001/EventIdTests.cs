using System.Collections.Generic;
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
        class Sink : IEventExecuteSink
        {
            public readonly List<object> Contexts = new List<object>();

            public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
            {
                Contexts.Add(pContext);
            }
        }

        [Fact]
        public void MainWindowReachesTheCreateMainWindowSubscriber()
        {
            P001Game game = P001Game.Install();
            Sink ui = new Sink();
            game.Events.Subscibe(ui, (ushort)ViewLogicDef.EVENT_CREATE_MAINWINDOW, (byte)EMSOURCE_TYPE.SOURCE_TYPE_UI, 0, "main window");

            GHelp.MainWindow();

            cmd_MainWindow cmd = Assert.IsType<cmd_MainWindow>(Assert.Single(ui.Contexts));
            Assert.Equal(WindowModel.MainWindow, cmd.wModel);
            Assert.Equal(AsyncCommandState.CreateCommmand, cmd.aCommandState);
        }
    }
}
