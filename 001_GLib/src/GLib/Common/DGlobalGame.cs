/*
 * Gathers config option indices, global message ids, a build-context count and a login protocol
 * message id as enums and constants.
 */
using UnityEngine;

namespace GLib.Common
{
    public class ConfigControlDef
    {
        public enum ConfigOptionBool
        {
            /// <summary>
            /// MusicOn is 0, and SoundOn takes the next value, 1.
            /// </summary>
            MusicOn = 0,
            SoundOn,
        }


    }

    public class DGlobalMessage
    {
        /// <summary>
        /// Message ids leave 4 unused and jump from 11 to 100 for the movement ids, with
        /// MSG_ACTION_MAXID at 200.
        /// </summary>
        public const int MSG_PROP_CREATEENTITY = 1;
        public const int MSG_PROP_DESTROYENTITY = 2;
        public const int MSG_PROP_BATCHCREATEENTITY = 3;
        public const int MSG_ACTION_ADDBUFF = 5;
        public const int MSG_ACTION_REMOVEBUFF = 6;
        public const int MSG_ACTION_DIE = 7;
        public const int MSG_ACTION_USE_SKILL = 8;
        public const int MSG_ACTION_BREAK_SKILL = 9;
        public const int MSG_ACTION_PREPARE_SKILL_OK = 10;
        public const int MSG_ACTION_SKILL_FAILED = 11;
        public const int MSG_ACTION_3D_MOVE = 100;
        public const int MSG_ACTION_PREP3DMOVE = 101;
        public const int MSG_ACTION_MAXID = 200;
    }

    public class DGlobalMisc
    {
        public const int MAX_BUILDCONTEXT_COUNT = 8;
    }

    public class ILoginProtocl
    {
        public const int MSG_SERVERINFO_RESPONSE = 50;
    }
}
