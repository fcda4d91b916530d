/*
 * Two scene-change commands deriving from cmd_Base. One carries state, type, scene id and a string
 * layout id; the other wraps a Scene_CreateScene_CS_Reply.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Common
{
    public class gamelogic_SceneChange : cmd_Base
    {
        public int nState;
            
        public string strPanGUInfo;

        public int nSceneType;
        public uint nSceneID;

        public string nLayoutID;
    }

    public class gamelogic_SceneChange_CreateFinish : cmd_Base
    {
        public game.scene.Scene_CreateScene_CS_Reply reply;
    }
}
