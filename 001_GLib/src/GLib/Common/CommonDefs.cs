using System.Collections.Generic;
using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// Source types of the login and product modules' events, and of the script events AreaHelp
    /// takes; they are EMSOURCE_TYPE's system source and EventSrcType's script source.
    /// </summary>
    public static class EventEngine
    {
        public enum EEventSourceType
        {
            ESET_SCRIPT = (int)EventSrcType.EM_SRCTYPE_SCRIPT,
        }

        public const byte ENGINE_EXECUTE_IMMEDIATE_SENDER = (byte)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM;
        public const byte ENGINE_EXECUTE_AFTER_FRAME_SENDER = (byte)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM;
    }

    /// <summary>
    /// What GHelp.InformShowMessageBox builds a message box from: the buttons are dicTemp's
    /// values, keyed by button index.
    /// </summary>
    public class ShowMessageBoxData
    {
        public string title;
        public string content;
        public MessageBoxID messageBoxID;
        public MsgBoxAction msgBoxAction;
        public MsgBoxModule msgBoxModule;
        public Dictionary<int, string> dicTemp;
    }

    /// <summary>
    /// A finished recording: the trimmed clip and its sample bytes.
    /// </summary>
    public class StopVoiceDef
    {
        public AudioClip audioClip;
        public byte[] data;
    }

    /// <summary>
    /// A joystick move sent to the vehicle the hero drives.
    /// </summary>
    public class SMsgActionJoystick3DMove_CS
    {
        public byte bMoveCmd;
        public float fPosx;
        public float fPosy;
        public float fPosz;
        public float fAngle;
    }

    public struct SkillId
    {
    }

    public class SkillScene
    {
    }

    public class ShareContentDef
    {
    }

    public class ExecuteModelBase
    {
    }
}
