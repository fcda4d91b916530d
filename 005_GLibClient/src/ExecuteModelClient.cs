/*
 * Wires an AI-execution event listener into the client module lifecycle. ExecuteModelClient owns
 * one ExecuteModelPart. It builds the part in Create and forwards Release and Update to it, so
 * Create must run before either of those or they dereference a null field. ExecuteModelPart
 * subscribes to three AI execute opcodes on the global event engine and receives them through
 * OnExecute. It also carries helpers that turn a semicolon string into a Vector3 and direction
 * names into yaw angles in degrees.
 */
using System;
using System.Globalization;
using GLib.Common;
using UnityEngine;

namespace GLib.Client
{
    public class ExecuteModelPart : IEventExecuteSink
    {
        public void Create()
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)emCharacterAIExecuteOpcode.enAI_ExecutePerformCmd, (byte)emMSGFromType.MSG_FROM_CLIENTNETWORK, 0, "收到执行命令");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)emCharacterAIExecuteOpcode.enAI_MoveFailResult, (byte)emMSGFromType.MSG_FROM_CLIENTNETWORK, 0, "执行行为失败");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)emCharacterAIExecuteOpcode.enAI_MoveSucceedResult, (byte)emMSGFromType.MSG_FROM_CLIENTNETWORK, 0, "执行行为成功");
        }

        /// <summary>
        /// Dispatches on the event ID alone. bSrcType, dwSrcID and pContext are not read, and an ID
        /// that matches no case is ignored.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                #region case emCharacterAIExecuteOpcode.enAI_MoveSucceedResult:
                case (ushort)emCharacterAIExecuteOpcode.enAI_MoveSucceedResult:
                    break;
                #endregion
                #region case emCharacterAIExecuteOpcode.enAI_MoveFailResult:
                case (ushort)emCharacterAIExecuteOpcode.enAI_MoveFailResult:
                    {
                        break;
                    }
                #endregion
                #region case emCharacterAIExecuteOpcode.enAI_ExecutePerformCmd:
                case (ushort)emCharacterAIExecuteOpcode.enAI_ExecutePerformCmd:
                    {
                        break;
                    }
                #endregion
                case (ushort)emCharacterAIExecuteOpcode.enAI_GetDegtee:
                    {
                        break;
                    }
            }
        }

        public void update()
        {
        }

        public void Release()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)emCharacterAIExecuteOpcode.enAI_ExecutePerformCmd, (byte)emMSGFromType.MSG_FROM_SERVER, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)emCharacterAIExecuteOpcode.enAI_MoveFailResult, (byte)emMSGFromType.MSG_FROM_SERVER, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)emCharacterAIExecuteOpcode.enAI_MoveSucceedResult, (byte)emMSGFromType.MSG_FROM_SERVER, 0);
        }

        /// <summary>
        /// Reads an "x;y;z" string with the invariant culture, so '.' is the decimal mark on any
        /// device locale; "1.5;0;-2" gives (1.5, 0, -2). Parts past the third are ignored, fewer
        /// than three parts throw, and a null string throws on Split.
        /// </summary>
        public static Vector3 Parse(string str)
        {
            string[] arr = str.Split(';');
            return new Vector3(float.Parse(arr[0], CultureInfo.InvariantCulture), float.Parse(arr[1], CultureInfo.InvariantCulture), float.Parse(arr[2], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Maps a MoveDirection name to a yaw in degrees: Top 0, Left 90, Bottom 180, Right 270.
        /// Null, empty or "None" return the -9999 sentinel, as does a parsed value with no case
        /// here. A name that isn't a MoveDirection member makes Enum.Parse throw.
        /// </summary>
        private float DirToRotation(string Direction)
        {
            float tags = -9999;
            if (!string.IsNullOrEmpty(Direction) && Direction != "None")
            {
                MoveDirection dir = (MoveDirection)Enum.Parse(typeof(MoveDirection), Direction);
                switch (dir)
                {
                    case MoveDirection.Left:
                        tags = 90;
                        break;
                    case MoveDirection.Bottom:
                        tags = 180;
                        break;
                    case MoveDirection.Right:
                        tags = 270;
                        break;
                    case MoveDirection.Top:
                        tags = 0;
                        break;
                }
            }
            return tags;
        }

        /// <summary>
        /// Maps a TurnDirection name to degrees. It mixes relative turns (reset 0, Left -90, Right
        /// 90, Backward 180) with compass headings (North 0, East 90, South 180, West 270). ToAngle
        /// takes the number from DirectionValue instead, and any other member yields 0. Direction
        /// must name a member or Enum.Parse throws.
        /// </summary>
        private float DirToRotation(string Direction, string DirectionValue)
        {
            TurnDirection dir = (TurnDirection)Enum.Parse(typeof(TurnDirection), Direction);
            float tags = 0;
            switch (dir)
            {
                case TurnDirection.TURN_DIRECTION_RESET:
                    tags = 0;
                    break;
                case TurnDirection.Left:
                    tags = -90;
                    break;
                case TurnDirection.Right:
                    tags = 90;
                    break;
                case TurnDirection.Backward:
                    tags = 180;
                    break;
                case TurnDirection.ToAngle:
                    {
                        // Convert.ToSingle follows the current culture, unlike Parse above. So
                        // "45" gives 45 everywhere, but "12.5" may fail on a locale that uses a
                        // comma as the decimal mark.
                        tags = Convert.ToSingle(DirectionValue);
                    }
                    break;
                case TurnDirection.North:
                    tags = 0;
                    break;
                case TurnDirection.West:
                    tags = 270;
                    break;
                case TurnDirection.East:
                    tags = 90;
                    break;
                case TurnDirection.South:
                    tags = 180;
                    break;
            }
            return tags;
        }
    }

    /// <summary>
    /// Module-facing wrapper: it implements the lifecycle members and leaves event handling to
    /// ExecuteModelPart. Its own OnExecute, FixedUpdate and LateUpdate do nothing.
    /// </summary>
    public class ExecuteModelClient : IExecuteModelClient
    {

        public ExecuteModelClient()
        {
        }
        ~ExecuteModelClient()
        {
        }


        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }
        /// <summary>
        /// Always returns true. Each call replaces executeModelPart with a freshly subscribed part,
        /// and Release only reaches the latest one.
        /// </summary>
        public bool Create()
        {

            executeModelPart = new ExecuteModelPart();
            executeModelPart.Create();

            return true;
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
        }

        public void Release()
        {
            // Throws NullReferenceException if Create has not run, because executeModelPart is
            // only assigned there.
            executeModelPart.Release();
        }
        public void FixedUpdate()
        {
        }
        public void LateUpdate()
        {
        }
        public void Update()
        {
            executeModelPart.update();
        }

        ExecuteModelPart executeModelPart;
    }
}
