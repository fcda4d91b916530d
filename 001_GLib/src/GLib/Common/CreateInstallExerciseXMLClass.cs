/*
 * Two protobuf-net contracts for configuration rows. The first is an install-exercise step with
 * ids, names, tool, operation, voice, prefab, move type, score and three spare int and string
 * slots. The second is an intro text entry. Fields have no initializers, so missing values read as
 * zero or null.
 */
using ProtoBuf;
using UnityEngine;

namespace GLib.Common
{
    [ProtoContract]
    public class InstallExerciseDef
    {
        /// <summary>
        /// Serialized data identifies each value by its ProtoMember number, not by the field name.
        /// Renumbering or reusing a number breaks data written earlier, so new fields need fresh
        /// numbers.
        /// </summary>
        [ProtoMember(1)]
        public int Id;

        [ProtoMember(2)]
        public int StepId;

        [ProtoMember(3)]
        public string StepName;

        [ProtoMember(4)]
        public string StepTip;

        [ProtoMember(5)]
        public string Tool;

        [ProtoMember(6)]
        public string OperateModel;

        [ProtoMember(7)]
        public string OperateType;

        [ProtoMember(8)]
        public int TipVoice;

        [ProtoMember(9)]
        public string PrefabPath;

        [ProtoMember(10)]
        public int MoveType;

        /// <summary>
        /// IsMiddlePos and StepScore are strings, so readers must parse any flag or number held in
        /// them.
        /// </summary>
        [ProtoMember(11)]
        public string IsMiddlePos;

        [ProtoMember(12)]
        public string StepScore;

        [ProtoMember(13)]
        public int IntValue1;

        [ProtoMember(14)]
        public int IntValue2;

        [ProtoMember(15)]
        public int IntValue3;

        [ProtoMember(16)]
        public string StrValue1;

        [ProtoMember(17)]
        public string StrValue2;

        [ProtoMember(18)]
        public string StrValue3;
    }

    [ProtoContract]
    public class IntroConfigDef
    {
        [ProtoMember(1)]
        public int id;

        [ProtoMember(2)]
        public int StrId;

        [ProtoMember(3)]
        public string IntroStr;

        [ProtoMember(4)]
        public string IntroTitle;

        [ProtoMember(5)]
        public int introVoice;
    }

}
