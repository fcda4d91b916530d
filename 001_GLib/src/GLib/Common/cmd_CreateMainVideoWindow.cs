/*
 * Video and task window commands. The code-video command extends the general video command. The
 * mini-game command repeats path and location without extending it, adds a video id and has no
 * finish callback.
 */
using UnityEngine.Events;

namespace GLib.Common
{
    public class cmd_CreateVideoWindow : cmd_AsyncBase
    {
        public string path;
        public FileLocation fileLocation;
        public UnityAction finishAction;
    }


    public class cmd_CreateTaskWindow : cmd_AsyncBase
    {
        public cmd_CreateTaskWindow()
        {

        }
    }

    /// <summary>
    /// Inherits path, fileLocation and finishAction, and adds UI-show and full-window flags.
    /// </summary>
    public class cmd_CreateCodeVideoWindow : cmd_CreateVideoWindow
    {
        public bool isUIShow;
        public bool isFullWindow;
    }

    public class cmd_CreateMiniGameVideoWindow : cmd_AsyncBase
    {
        public string path;
        public FileLocation fileLocation;
        public int videoId;
    }
}
