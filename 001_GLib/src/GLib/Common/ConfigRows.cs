/*
 * Holds one record of a config table per instance, as public fields with no behaviour. A field
 * whose cell is missing or empty gets whatever default the reading code passed to ScpReader, so 0,
 * null or an empty string may all mean a blank cell, depending on that call.
 */
using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// Rows of the config tables, filled column by column from ScpReader by their scheme nodes.
    /// </summary>
    public class TaskInfo
    {
        public int Id;
        public int Branchline;
        /// <summary>
        /// These are kept as text, so a cell with several values or a non-numeric entry survives
        /// exactly as written. Any splitting or number parsing has to happen where the field is
        /// read.
        /// </summary>
        public string TaskFaID;
        public string TaskDecribe;
        public string TaskModel;
        public string TaskModelId;
        public string TaskUseTool;
        public string TaskOperate;
        public string TaskOperateDate;
        public string TaskAnim;
        public string TaskAnimTime;
        public string TaskFinishOpera;
        public string TaskFinishOperaDate;
        public string TaskFollowUp;
        public int IsOrder;
        public string FinishType;
        public string AssistantNPCID;
        public string RightAndWrongVoice;
        public string Scores;
        public string TextureName;
        public int TaskNextTime;
        public string MaskTextureName;
        /// <summary>
        /// Camera position id (DefaultTransform table) the hero moves to; 0 for none.
        /// </summary>
        public int HeroMove;
    }

    public class ToolInfo
    {
        public int Id;
        public int ToolStep;
        public int ToolModelId;
        public string ToolName;
        public int ToolType;
        public string CollaborationID;
        public int ToolDecID;
        public string ToolImagePath;
        public int ToolPosID;
        public int ToolUIID;
        /// <summary>
        /// ScpReader offers only int, float and string getters. This bool and the two Vector3
        /// fields below therefore have no getter of their own and must be built from such values.
        /// </summary>
        public bool IsChange;
        public Vector3 ChangePos;
        public Vector3 ChangeRot;
    }

    /// <summary>
    /// QuestionOption and QuestionAnswer are single strings of one cell each, so all the options of
    /// a question live inside one cell.
    /// </summary>
    public class QuestionInfo
    {
        public int QuestionID;
        public string QuestionDescription;
        public string QuestionOption;
        public string QuestionAnswer;
    }

    public class Option
    {
        public int OptionId;
        public string OptionDec;
    }

    public class LanguageInfo
    {
        public int ID;
        public string Chinese;
        public string English;
    }

    public class UITextInfo
    {
        public int ID;
        public int TextID;
    }

    public class ProcessIntroduction
    {
        public int Id;
        public int IsTool;
        public string ModelName;
        public string ModelImage;
        public string TextIntroduction;
    }

    public class AssistantNpcDef
    {
        public int Id;
        public int talk;
        public int NextTalk;
        public int Interval;
        public int AudioID;
        public int Kind;
        public string NpcAnimName;
    }

    /// <summary>
    /// Camera transform row; Pos, Rorate and Scale are "(x;y;z)" strings for GHelp.StringToVec3.
    /// </summary>
    public class CameraTransformDef
    {
        public int Id;
        public string Pos;
        public string Rorate;
        public string Scale;
    }
}
