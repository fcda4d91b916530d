/*
 * Holds the plain data objects behind the block-programming editor. These cover field parameter
 * descriptions (dropdowns, images, text, inputs, statements, numbers), the parsed program tree,
 * the server reply to a save, layout rectangles for blocks that grow around nested children, and
 * per-component behaviour data. Most parameter classes derive from BaseParameter and have a Set
 * method that overwrites every field from another instance of the same type, including the
 * inherited type and IsDrop. A parsed program starts at BlockProgramme, whose ProgramBlock entries
 * form a recursive tree through statement slots and following blocks. The small structs carry
 * Reset methods so a placeholder record can be cleared and reused.
 */
namespace GLib.Common
{
    using GLib.Common;
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using Google.Protobuf.WellKnownTypes;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;

    // 无图积木
    public class EntityDropdownParameter : BaseParameter
    {
        public string name;
        // 显示类型 always/changed
        public string showtype;
        /// <summary>
        /// May be null. Set keeps a null source list as null instead of turning it into an empty
        /// list, so readers must check for null before iterating.
        /// </summary>
        public List<EntityParams> param;

        /// <summary>
        /// Overwrites every field from entityParam rather than merging, so null strings on the
        /// source become null here too. Passing a null entityParam throws NullReferenceException on
        /// the first assignment.
        /// </summary>
        public void Set(EntityDropdownParameter entityParam) 
        {
            this.name = entityParam.name;
            this.showtype = entityParam.showtype;
            if(entityParam.param != null)
            {
                // A new List is built so that adding or removing entries on either object leaves
                // the other list unchanged. AddRange copies references, though, so both lists
                // share the same EntityParams instances, and editing one entry is visible through
                // both objects.
                this.param = new List<EntityParams>();
                this.param.AddRange(entityParam.param);
            }           
            else
            {
                this.param = null;
            }    
            // type and IsDrop are inherited from BaseParameter and are copied as well, so the copy
            // matches the source's drop setting and not only the dropdown fields.
            this.type = entityParam.type;
            this.IsDrop = entityParam.IsDrop;

        }
            

    }

    public class VariableDropdownParameter : BaseParameter
    {
        public string name;

        /// <summary>
        /// Same overwrite semantics as the other Set methods: a null name on the source replaces
        /// whatever name this object had.
        /// </summary>
        public void Set(VariableDropdownParameter variableParam)
        {
            this.name = variableParam.name;
            this.type = variableParam.type;
            this.IsDrop = variableParam.IsDrop;

        }


    }

    public class EntityParams
    {
        public EMEntityType EntityType;//实体类型
        public int EntityCamp;//阵营
        public string EntityState;//状态
        public float ValidScope;//有效范围
        public string EntityName;//名字


    }

    // 图片参数配置
    public class ImageParameter : BaseParameter
    {
        public string src;// 图片路径
        /// <summary>
        /// Nullable so that a size that was not given (null) can be told apart from an explicit 0.
        /// Set copies null through unchanged.
        /// </summary>
        public float? width; // 图片宽度
        public float? height;// 图片高度
        public string alt;// 图片替代文本

        public void Set(ImageParameter param) 
        {
            this.src = param.src;
            this.width = param.width;
            this.height = param.height;
            this.alt = param.alt;
            this.type = param.type;
            this.IsDrop = param.IsDrop;
        }
    }

    // 文本参数配置
    public class TextParameter : BaseParameter
    {
        public string text;

        public void Set(TextParameter param) 
        {
            this.text = param.text;
            this.type = param.type;
            this.IsDrop = param.IsDrop;
        }
            
    }

    // 输入框类型
    public class InputParameter : BaseParameter
    {
        public string name;
        public string DefaultValues;

    }

    // 语句类型
    public class StatementParameter : BaseParameter
    {
        public string name;
        public string check; // 检查类型

        public void Set(StatementParameter param) 
        {
            this.name = param.name;
            this.check = param.check;
            this.type = param.type;
            this.IsDrop = param.IsDrop;
        }
            
    }

    // 数字参数配置
    public class NumberParameter : BaseParameter
    {
        public string name;
        /// <summary>
        /// All four numeric settings are nullable, so a missing min or max means no bound was
        /// supplied rather than a bound of 0. Nothing in this class clamps value into the min to
        /// max range.
        /// </summary>
        public float? value;
        public float? min; // 最小值
        public float? max;// 最大值
        public float? precision;// 精确度

   
        /// <summary>
        /// Copies the nullable settings exactly as they are. For example, a source with min = null
        /// and max = 10 leaves this object with min = null and max = 10, discarding any min it held
        /// before.
        /// </summary>
        public void Set(NumberParameter param) 
        {
            this.name = param.name;
            this.value = param.value;
            this.min = param.min;
            this.max = param.max;
            this.precision = param.precision;
            this.type = param.type;
            this.IsDrop = param.IsDrop;
        }
            
    }

    //Blockmessage自定义文本数据

    public class BlockMessageDef
    {
        public string BMKey;
        public string  BMValue;

    }

    #region 程序相关结构体
    //解析数据的数据结构
    public class BlockProgramme
    {
        public  ProgrameOtherConfig programeOtherConfig;
        public  List<Variable> listVariable;
        public  MultiScreen multiScreen;
        public  List<ResourceBlocks> listResourceBlocks;
        public  List<BlockUsedStatic>  listBlockUsedStatic;
        public  string pinBlock;
        /// <summary>
        /// Top-level blocks of the program. Each ProgramBlock nests further ProgramBlock lists both
        /// inside its listBlockStatement slots and in listNextProgramBlock, so walking a program
        /// means recursing into both lists.
        /// </summary>
        public  List<ProgramBlock> listProgramBlock;

    }
    public class Variable
    {
        public string type;
        public string id;
        public string name;
        public string variatetype;
        public bool islocal;
        public bool iscloud;
        /// <summary>
        /// Stored as a string whatever variatetype says, so consumers convert it to the declared
        /// type themselves.
        /// </summary>
        public string value;
    }
    public class MultiScreen
    {
        public int count;
        public int checkScreen;
        public List<BlockScreen> listScreen;
    }
    public class BlockScreen
    {
        public int index;
        public string name;
    }

    public class ResourceBlocks
    {
        public string Type;
        public string ID;
        public int Index;
        public List<BlockValue> listValue;

    }
    public class BlockUsedStatic
    {
        public string blockType;
        public int usedNumber;
    }
    /// <summary>
    /// One node of the program tree. listBlockStatement holds named inner slots, each with its own
    /// list of child blocks, while listNextProgramBlock holds the blocks chained after this one.
    /// </summary>
    public class ProgramBlock
    {
        public  BlockCenter blockCenter;
        public List<BlockStatement> listBlockStatement;
        public List<ProgramBlock>  listNextProgramBlock;

    }
    public class BlockStatement
    {
        public string name;
        public List<ProgramBlock> listPargramBlock;
    }


    public class ScriptTargetXml : ErrorSerial
    {
        public string id;
        public string workspaceXml;
    }

    public class ScriptTaget : ErrorSerial
    {
        public string id;
        public string workspaceXml;
    }
    #endregion

    #region 保存积木 请求返回代码

    /// <summary>
    /// Reply envelope for a save request: code and message describe the outcome, and result carries
    /// the stored record, including the workspaceXml that was saved.
    /// </summary>
    public class SaveProgramXmlSerial : ErrorSerial
    {
        public int code;
        public string message;
        public SaveProgramXml result;
    }

    [Serializable]
    public class SaveProgramXml
    {
        public string id;
        public string creatorId;
        public int sceneType;
        public string sceneId;
        public string taskId;
        public string ramUserId;
        public string workspaceXml;
    }

    #endregion


    #region 积木块积木下拉属性

    public class DropKeyValue
    {
        public int SerialNumber;
        public string Name;
        public string ImageSrc;
        public string Value;

        public string VariableId;
        public string VariableType;
    }

    /// <summary>
    /// 积木字段外观
    /// </summary>
    [Serializable]
    public class BlocklyFieldAppearance
    {
        /// <summary>
        /// 字段类型(预留)
        /// </summary>
        public string FieldType { get; set; }

        /// <summary>
        /// 字体名称(预留)
        /// </summary>
        public string FontName { get; set; }

        /// <summary>
        /// 字体大小(预留)
        /// </summary>
        public float? FontSize { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public string FontColour { get; set; }

        /// <summary>
        /// 宽度(预留)
        /// </summary>
        public float? Width { get; set; }

        /// <summary>
        /// 高度(预留)
        /// </summary>
        public float? Height { get; set; }

        /// <summary>
        /// 上边距(预留)
        /// </summary>
        public float? TopMargin { get; set; }

        /// <summary>
        /// 下边距(预留)
        /// </summary>
        public float? BottomMargin { get; set; }

        /// <summary>
        /// 左边距(预留)
        /// </summary>
        public float? LeftMargin { get; set; }

        /// <summary>
        /// 右边距(预留)
        /// </summary>
        public float? RightMargin { get; set; }

        /// <summary>
        /// 扩充标签(预留)
        /// </summary>
        public string Tag { get; set; }
    }

    #endregion

    #region 可生长积木块参数
    //组合积木的槽信息节点包含组合积木槽出头的信息包含槽出头的信息和积木整个内容的槽信息
    public class PABGroupPosition
    {
        public uint blockId; //包含子槽的积木Id 
        public UnityEngine.Rect rectUpperPos; //整个积木头宽高度
        public UnityEngine.Rect rectNextPos; //整个积木脚宽高度

        public UnityEngine.Rect rectWholePos; //包含子积木的积木 x坐标也包含子积木的宽度 y坐标不包含。
        public List<PADPosition> listPADPosition;  //里面装子积木的槽的childId 和 childHead的信息
       

    }
    // 子槽的childId 和 childHead组成的结构体这里包含子积木的信息
    public class PADPosition
    {
        public uint blockId; //子积木Id 
        public int iSubscript;//下标
        public UnityEngine.Rect rectUpperPos; //子积木连接积木位置区域范围 


        public UnityEngine.Rect rectNextPos; //子积木脚宽高度
    }
    //父积木父节点和占位符信息结构体 
    //父积木的Transform
    //子积木的Tranform
    //为了判断是否要去掉占位符
    public struct PAGroupParentNode
    {
        public Transform parentTran;
        public uint parentBlockId;
        public uint childBlockId;

        public int locationIndex;//如果是循环的话，第几次循环
        public int indexeId; //左右

        public bool loopEmbedded;

        /// <summary>
        /// Because PAGroupParentNode is a struct, Reset clears only the variable it is called on.
        /// Calling it on a copy, such as one read from a List indexer or returned by a property,
        /// leaves the stored value unchanged.
        /// </summary>
        public void Reset() 
        {
            parentTran = null;
            parentBlockId = 0;
            childBlockId = 0;
            locationIndex = 0;
            loopEmbedded = false;
        }
    }
    // 变量块占位符信息
    public struct PAGroupVariable 
    {
        public Transform orgBockTransform;
        public int locationIndex;
        /// <summary>
        /// As a struct method, Reset affects only the variable it runs on, not copies held
        /// elsewhere.
        /// </summary>
        public void Reset() 
        {
            orgBockTransform = null;
            locationIndex = 0;
        }
    }
    // 子积木数字和字符串这块的在父积木中矩形区域范围
    public class VariablePutArea
    {
        public uint subCompoentId;
        public Rect rectPos;

    }

    // 替换变量信息
    public struct ReplaceVariable
    {
        public GameObject m_VariableGame;
        public int m_ISubscript;

        /// <summary>
        /// Clears the struct in place. A copy obtained from a collection indexer must be written
        /// back for the reset to take effect there.
        /// </summary>
        public void Reset() 
        {
            m_VariableGame = null;
            m_ISubscript = 0;
        }
    }

    #endregion

    #region 图解界面需要用到的数据


    public class BlockLayoutIco
    {
        public int Id;
        public string LayoutId;
        public string IconUrl;
        public string Describe;
    }
    #endregion

    #region 个人配置数据
    public class ProgrameOtherConfig
    {
        public ProgramePos m_ProgramePos;
    }
    public class ProgramePos
    {
        public float xPos;
        public float yPos;
    }
    #endregion

    #region 处理积木块管线

    public class ComponentData
    {
        public int ExecutionNum; //执行次数
        public CPacketRecv Data; //数据包

        public ComponentType componentType;

    }
    /// <summary>
    /// Shared name and description for the component data classes below, each of which adds its own
    /// event id and settings.
    /// </summary>
    public class BaseComponentData
    {
        public string ComponentName;
        public string ComponentDescrbe;

    }
    public class CreatorData : global::Google.Protobuf.IMessage<CreatorData>
    {
        private static readonly MessageParser<CreatorData> _parser = new MessageParser<CreatorData>(() => new CreatorData());
        public static MessageParser<CreatorData> Parser { get { return _parser; } }

        public global::Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get { return null; }
        }

        public ComponentType componentType;
        public BaseComponentData baseComData;

        public int CalculateSize()
        {
            int size = 0;
            return size;
        }

        public CreatorData Clone()
        {
            return new CreatorData();
        }

        public bool Equals(CreatorData other)
        {
            return false;
        }


        public void MergeFrom(CreatorData message)
        {

        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {

        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {

        }


    }
    public class OneselfMotionData : BaseComponentData
    {
        public float OneselfNum;
    }
    public class OperationData : BaseComponentData
    {
        public float OperatScope; // 作用范围
        public float OperatEventID; // 操作事件号
    }
    public class AttackData : BaseComponentData
    {
        public float AttackSpeed;// 攻击速度
        public float AttackScope; // 攻击范围
        public float AttackEventID;// 攻击事件Id
        public float AttackDamage;// 攻击值
    }
    public class DialogueData : BaseComponentData
    {
        public float ShowTime; // 显示时间
        public float DialogueEventID;// 对话事件Id
        public string DialogueContent;// 对话内容
    }
    public class ClickData : BaseComponentData
    {
        public float ClickEventID;// 点击事件id
    }
    public class ClickKeyData : BaseComponentData
    {
        public ClickKeyType clickKeyType;
    }
    public class CrashData : BaseComponentData
    {
        public float CrashEventID; // 碰撞ID
    }
    public class ChanageSizeData : BaseComponentData
    {
        public Vector3 ChanageSize; // 变化大小
        public float ChanageEventID = 0; // 形态改变Id
    }
    public class ChanageColourData : BaseComponentData
    {
        public float ChanageEventID; // 颜色改变Id
        public float ColourR; // Ｒ
        public float ColourG; // Ｇ
        public float ColourB; // Ｂ
        public float ColourA; // Ａ
    }
    public class ShowAndHideData : BaseComponentData
    {
        public float ShowHideEventID; // 显示与隐藏Id
        /// <summary>
        /// Defaults to true, so a newly created ShowAndHideData means show unless the flag is
        /// changed.
        /// </summary>
        public bool IsShow = true; // 是否显示
    }
    public class PlayAnimationData : BaseComponentData
    {
        public float PlayAnimationID;// 播放动画Id
        public float PlayAnimationEventID;// 播放动画事件Id
    }
    public class DeformationData : BaseComponentData
    {
        public float DeformationEventID;//  变身事件Id
        public float DeformationID;//  变形id
    }
    public class PlayMrgData : BaseComponentData
    {
        public string Resource; // 音频路径
    }
    #endregion

    #region 自定义列表数据
    public class CustomListData
    {
        public string m_CustomListId;
        public string m_Type;
        public string m_Name;
        public string m_VariateType;
        public List<CustomListValue> m_CustomListValue;

        /// <summary>
        /// Clears the identifying strings so the same object can be refilled for another list.
        /// </summary>
        public void Reast()
        {
            m_CustomListId = "";
            m_Type = "";
            m_Name = "";
            m_VariateType = "";
        }
    }
    public class CustomListValue
    {
        public string m_ListValId;
        public string m_ListValName;
        public string m_ListValValue;
    }
    #endregion
}
