/*
 * Collects the runtime data passed between scripts and entity views. CLuaParam stores parameters
 * as strings and converts them on read. When the index is out of range, the string is empty, or
 * parsing fails, it returns a zero or empty default instead of throwing. Most remaining classes
 * are command payloads deriving from cmd_EntityView or cmd_Base, and several override ReSet so an
 * instance can be cleared before reuse. A BulletItem can hang off an EntityViewItem, whose ReSet
 * resets that item before dropping it. The file ends with download-record and SMS-login response
 * shapes.
 */
namespace GLib.Common
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using cmd_Param = GLib.Common.CLuaParam;

    /// <summary>
    /// lua操作类
    /// </summary>
    public class CLuaParam
    {
        /// <summary>
        /// Counts only values added with Push. Values added through PushOutLuaParam live in a
        /// separate CLuaParam and are not included.
        /// </summary>
        public int Count
        {
            get { return m_ltParam.Count; }
        }
        /// <summary>
        /// Values are kept in push order and read back by zero-based index. Every getter parses the
        /// stored string again on each call, so reading the same index twice parses it twice.
        /// </summary>
        List<string> m_ltParam = new List<string>();

        /// <summary>
        /// Created on the first PushOutLuaParam call and null until then, so GetOutLuaParam returns
        /// null if nothing was pushed that way.
        /// </summary>
        private CLuaParam OutLuaParam = null;
        /// <summary>
        /// 构造函数
        /// </summary>

        public CLuaParam()
        {
        }
        #region 向lua传入参数
        /// <summary>
        /// 传入字符串
        /// </summary>
        ///
        public void Push(string text)
        {
            // Appends at index Count. A null is accepted; the typed getters later read it as their
            // default value, while GetString returns the null itself.
            m_ltParam.Add(text);
        }
        /// <summary>
        /// 外部传入lua参数
        /// </summary>
        public void PushOutLuaParam(string text)
        {
            // The nested object is created on demand, so later calls keep appending to that same
            // instance.
            if (OutLuaParam == null)
            {
                OutLuaParam = new cmd_Param();
            }

            OutLuaParam.Push(text);
        }

        /// <summary>
        /// Returns the same instance on every call, so values pushed after a caller obtained it are
        /// still visible through that reference.
        /// </summary>
        public cmd_Param GetOutLuaParam()
        {
            return OutLuaParam;
        }
        #endregion
        #region lua传入数据
        /// <summary>
        /// 获取整数
        /// </summary>
        public int GetInt(int index)
        {
            // The index must be within 0 to Count-1. With an empty list Count-1 is -1, so every
            // index is rejected and 0 is returned.
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (0);
            }
            int nValue = 0;
            try
            {
                // int.Parse throws FormatException on text such as "1.5" or "abc", and
                // OverflowException on values past the Int32 range such as "3000000000". Both are
                // caught below and logged, and 0 is returned, so a returned 0 can mean either a
                // stored zero or a failed parse.
                nValue = int.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::GetInt 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (nValue);
        }
        /// <summary>
        /// 获取short
        /// </summary>
        public Int16 GetInt16(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (0);
            }
            Int16 nValue = 0;
            try
            {
                // The accepted range is -32768 to 32767. For example, "40000" throws
                // OverflowException, which is caught and logged, and the method returns 0.
                nValue = Int16.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::GetInt16 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (nValue);
        }
        /// <summary>
        /// 获取ushort
        /// </summary>
        public UInt16 GetUInt16(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (0);
            }
            UInt16 nValue = 0;
            try
            {
                // The accepted range is 0 to 65535. A negative string such as "-1" overflows
                // UInt16, so the method logs the exception and returns 0.
                nValue = UInt16.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::GetUInt32 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (nValue);
        }
        /// <summary>
        /// 获取uint
        /// </summary>
        public UInt32 GetUInt32(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (0);
            }
            UInt32 nValue = 0;
            try
            {
                // The accepted range is 0 to 4294967295. Negative or larger values overflow and
                // fall through to the logged 0.
                nValue = UInt32.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::GetUInt32 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (nValue);
        }
        /// <summary>
        /// 获取long
        /// </summary>
        public long GetInt64(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (0);
            }
            Int64 nValue = 0;
            try
            {
                // The full Int64 range is accepted. Decimal text such as "2.0" still fails with
                // FormatException and yields 0.
                nValue = Int64.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::GetInt64 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (nValue);
        }
        /// <summary>
        /// 获取ulong
        /// </summary>
        public UInt64 GetUInt64(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (0);
            }
            UInt64 nValue = 0;
            try
            {
                nValue = UInt64.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::GetUInt64 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (nValue);
        }
        /// <summary>
        /// 获取bool
        /// </summary>
        public bool Getbool(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (false);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (false);
            }
            bool bValue = false;
            try
            {
                // str cannot be null here because of the check above. Only the word true, ignoring
                // surrounding whitespace and letter case, gives true: " TRUE " trims and
                // lowercases to "true", while "1" or "yes" give false without raising any error.
                bValue = ((str.Trim().ToLower().Equals("true")) ? true : false);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::Getbool 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (bValue);
        }
        /// <summary>
        /// 获取float
        /// </summary>
        public float Getfloat(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (0);
            }
            float fValue = 0.0f;
            try
            {
                // float.Parse uses the current culture's number format, so how a string like "1.5"
                // is read depends on that culture's decimal separator.
                fValue = float.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::GetFloat 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (fValue);
        }
        /// <summary>
        /// 获取double
        /// </summary>
        public double Getdouble(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (0.0f);
            }
            double fValue = 0.0f;
            try
            {
                // Parses with the current culture just as Getfloat does. Unparseable text is
                // logged and gives 0.
                fValue = double.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::Getdouble 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (fValue);
        }
        /// <summary>
        /// 获取byte
        /// </summary>
        public byte Getbyte(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return (0);
            }
            byte cValue = 0;
            try
            {
                // The accepted range is 0 to 255. For example, "256" or "-1" overflow, and the
                // method returns 0 after logging.
                cValue = byte.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::Getbyte 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (cValue);
        }
        /// <summary>
        /// 获取char
        /// </summary>
        public char Getchar(int index)
        {
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return ((char)0);
            }
            string str = m_ltParam[index];
            if (string.IsNullOrEmpty(str))
            {
                return ((char)0);
            }
            char cValue = (char)0;
            try
            {
                // char.Parse accepts exactly one character: "a" gives 'a', while "ab" throws
                // FormatException, which is caught, and the method returns (char)0.
                cValue = char.Parse(str);
            }
            catch (System.Exception ex)
            {
                TRACE.ErrorLn("CLuaParam::Getchar 出错 str= " + str + ",Ex=" + ex.ToString());
            }
            return (cValue);
        }
        /// <summary>
        /// 获取字符串
        /// </summary>
        public string GetString(int index)
        {
            // Unlike the typed getters, there is no null check. An out-of-range index gives
            // string.Empty, but a stored null is returned as null.
            if (index < 0 || index > m_ltParam.Count - 1)
            {
                return (string.Empty);
            }
            return (m_ltParam[index]);
        }
        #endregion
    }


    public class DLuaManager
    {

    }

    public class DTankModule
    {

    }

    public class STankClientNodeData
    {
        public uint dwIndex;

        public uint dwPlayerID;

        public string szPlayerName;

        public void clear()
        {
            dwPlayerID = 0u;
        }
    }

    public class EntityViewCommand
    {
        public ushort cmdID;
        public int nParam;
        public string strParam;
        /// <summary>
        /// Typed as object, so a value type stored here is boxed and must be unboxed with its exact
        /// type when read back.
        /// </summary>
        public object ptrParam;


        /// <summary>
        /// Overwrites all four fields at once, so one instance can be refilled for a new command
        /// instead of allocating another.
        /// </summary>
        public void Set(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            this.cmdID = cmdID;
            this.nParam = nParam;
            this.strParam = strParam;
            this.ptrParam = ptrParam;
        }
    }

    public class EntityViewCommandEx
    {
        public EntityViewCommand CMD;
        public int hashCode;
    }

    public class EntityViewItem : cmd_Base
    {
        public long UID;
        public uint EntityViewID;
        public string prefabPrefix = "";
        public int ConfigID;
        public int EntityFactoryConifgID;//调用第三方服务携带的参数
        public string szName;
        public bool bCreateImmediate = false;
        public bool bForceCreate = false;
        public string prefabPath;
        public float Angle;
        public string strTargetID = "";
        public uint nRobotMasterID = 0;//机器人主人ID
        public float fMoveSpeed = 0;
        public BulletItem bulletItem = null;
        public byte EntityType;
        public byte byIsHero;
        public int nSkinID;
        public string nameColor;

        public float fPosX;
        public float fPosY;
        public float fPosZ;

        public override void ReSet()
        {
            bCreateImmediate = false;
            EntityViewID = 0;
            strTargetID = "";
            nameColor = "";
            nRobotMasterID = 0;
            Angle = 0f;
            nSkinID = 0;
            fMoveSpeed = 0f;
            EntityFactoryConifgID = 0;
            // The BulletItem is zeroed in place before the reference is dropped. Any other object
            // still holding the same BulletItem therefore sees its values reset as well.
            if (bulletItem != null)
            {
                bulletItem.ReSet();
            }
            bulletItem = null;
        }
    }

    public class BulletItem
    {
        public long nAttackGuid;
        /// <summary>
        /// Starts at 1, and BulletItem.ReSet restores 1 rather than 0, so a reset item matches a
        /// freshly constructed one.
        /// </summary>
        public long nAttackPartGuid = 1;
        public long nTargetGuid;
        public Vector3 vTargetPosition;
        public int nSkillID;
        public int nFireCount;

        /// <summary>
        /// Copies all six fields from param. vTargetPosition is a Vector3 struct, so it is copied
        /// by value and the two items do not share a position afterwards. A null param throws
        /// NullReferenceException.
        /// </summary>
        public void CopyParam(BulletItem param)
        {
            this.nAttackGuid = param.nAttackGuid;
            this.nAttackPartGuid = param.nAttackPartGuid;
            this.nTargetGuid = param.nTargetGuid;
            this.vTargetPosition = param.vTargetPosition;
            this.nSkillID = param.nSkillID;
            this.nFireCount = param.nFireCount;
        }

        public void ReSet()
        {
            this.nAttackGuid = 0;
            this.nAttackPartGuid = 1;
            this.nTargetGuid = 0;
            this.vTargetPosition = Vector3.zero;
            this.nSkillID = 0;
            this.nFireCount = 0;
        }

    }

    public class cmd_creature_MoveTo : cmd_EntityView
    {
        public int nActorID;
        public float fSpeed;
        public float fPosition_x;
        public float fPosition_y;
        public float fPosition_z;
        public float fForward_x;
        public float fForward_y;
        public float fForward_z;
        public bool isJStop = false;

        public override void ReSet()
        {
            nActorID = 0;
            fSpeed = 0;
            fPosition_x = 0;
            fPosition_y = 0;
            fPosition_z = 0;
            fForward_x = 0;
            fForward_y = 0;
            fForward_z = 0;
            isJStop = false;
        }
    }

    public class EntryView_Destroy : cmd_Base
    {
        public uint ENTITY_ID;
        public long ENTITY_UID;
        public override void ReSet()
        {
            ENTITY_ID = 0;
        }
    }

    /// <summary>
    /// Base of most view commands in this file. Its ReSet clears nothing, so a subclass that does
    /// not override ReSet, such as cmd_creature_Visible, keeps its field values after ReSet.
    /// </summary>
    public class cmd_EntityView : cmd_Base
    {
        public uint nViewID;
        public override void ReSet()
        {

        }
    }

    public class cmd_creature_Visible : cmd_EntityView
    {
        public bool bVisable;
    }

    public class IntroductionData : cmd_EntityView
    {
        public string Title;
        public string TexturePath;
        public UnityEngine.Transform Parent;
    }

    public class cmd_creature_rigidbody_sync : cmd_EntityView
    {
        public uint nEntityID;
        public float fPosition_x;
        public float fPosition_y;
        public float fPosition_z;
        public Transform nParent;
        public bool bNotGround = false;
        public override void ReSet()
        {
            nParent = null;
            nEntityID = 0;
            fPosition_x = 0.0f;
            fPosition_y = 0.0f;
            fPosition_z = 0.0f;
        }
    }

    public class cmd_creature_game : cmd_EntityView
    {
        public int EntityId;
        public GameObject obj;
    }

    public class cmd_creature_mainsystem_currency : cmd_EntityView
    {
        public MainEventGeneralState nState;
    }

    public class cmd_MovePos : cmd_EntityView
    {
        public byte bFlag;
        public float fSendCmdTime;
        public float fMovedTime;
        /// <summary>
        /// Null rather than an empty list when no path has been set, so readers must check for
        /// null.
        /// </summary>
        public List<Vector3> listPath = null;
        public bool bIsOption = false;

        /// <summary>
        /// Stamps the creation moment with Time.realtimeSinceStartup, which counts real seconds
        /// since startup and is not scaled by Time.timeScale.
        /// </summary>
        public cmd_MovePos()
        {
            fSendCmdTime = Time.realtimeSinceStartup;
            fMovedTime = 0.0f;
        }

        /// <summary>
        /// Sets fSendCmdTime to 0 instead of reading the clock again. An instance reused after
        /// ReSet therefore needs a new timestamp before it is sent.
        /// </summary>
        public override void ReSet()
        {
            listPath = null;
            bIsOption = false;
            bFlag = 0;
            fSendCmdTime = 0.0f;
            fMovedTime = 0.0f;
        }
    }

    public class cmd_MoveByAngle : cmd_EntityView
    {
        public float fSpeed;
        public float fAngle;
    }

    public class cmd_RotateAngle : cmd_EntityView
    {
        public float targetAngle;
        public float Angle;
        public float timeCount;
    }

    public class EnterTankContext : cmd_EntityView
    {
        public uint TankID;
        public uint EnterID;

        public override void ReSet()
        {
            TankID = 0;
            EnterID = 0;
        }
    }

    public class cmd_Jump : cmd_EntityView
    {
        public float Height;
        public Vector3 Position;
        public float JumpDuration;
    }

    public class cmd_Zoom : cmd_EntityView
    {
        public float Scale;
    }

    /// <summary>
    /// 设置颜色
    /// </summary>
    public class cmd_SetColor : cmd_EntityView
    {
        public Color Color;
    }

    /// <summary>
    /// 显示控制
    /// </summary>
    public class cmd_Show : cmd_EntityView
    {
        public bool Visibility;
    }

    /// <summary>
    /// 变换形态
    /// </summary>
    public class cmd_Deformed : cmd_EntityView
    {
        /// <summary>
        /// 舞台剧变形时是传来变身ID
        /// </summary>
        public string ModelId;
    }

    public class cmd_Invite : cmd_EntityView
    {
        public string PlayerNickName;
    }

    public class cmd_Talk : cmd_EntityView
    {
        public string TalkContent;
        public string TalkId;
        public IEntity TargetEntity;
    }

    public class cmd_SetThrust : cmd_EntityView
    {
        public float ThrustValue;
        public bool IsEffective;
    }

    public class cmd_Loading : cmd_EntityView
    {
        /// <summary>
        /// true 表示播放装载动画
        /// false 表示播放卸载动画
        /// </summary>
        public bool LoadAction;

        /// <summary>
        /// 播放装载动作后，是否要显示被装载对象
        /// </summary>
        public bool ShowObjectStateWhenLoaded;

        /// <summary>
        /// 坦克装载的时候需要校准整个装载区域的大小
        /// </summary>
        public Vector3 ScopeArea;
    }

    public class cmd_UseSkill : cmd_EntityView
    {
        public uint AttackGuid;
        public uint TargetGuid;
        public float Angle;
        public uint SkillID;
    }

    public class cmd_SetCameraFollow : cmd_EntityView
    {
        public uint EntityId;
        public string Paths;
    }

    public class cmd_WaterFlooding : cmd_EntityView
    {
        public uint EntityId;
        public bool IsFlooding;
    }

    public class cmd_ShowTextInLED : cmd_EntityView
    {
        public uint EntityId;
        public string Message;
    }

    public class cmd_SetTimeline : cmd_EntityView
    {
        /// <summary>
        /// 要播放的timeline 资源路径
        /// </summary>
        public string Path;
        /// <summary>
        /// 播放进度因子 -1 - 1
        /// </summary>
        public int BackTime;
    }

    /// <summary>
    /// timeline播放结构体
    /// </summary>
    public class opcode_timelineDef
    {
        public GameObject Obj;
        public bool IsStopScript;
        public string Path;
    }

    /// <summary>
    /// 根据角色选择来显示画面效果
    /// </summary>
    public class cmd_SetUICameraShow : cmd_EntityView
    {
        /// <summary>
        /// 是否显示画面
        /// </summary>
        public bool IsShow;
    }




    //行走线路上的物体装卸命令
    public class cmd_Stevedorings_install : cmd_EntityView
    {
        /// <summary>
        /// 实体ID
        /// </summary>
        public uint EntityID;
        /// <summary>
        /// 外观
        /// </summary>
        public EntityAppearance appearance;
    }
    public class cmd_Stevedorings_remove : cmd_EntityView
    {
        /// <summary>
        /// 实体ID
        /// </summary>
        public uint EntityID;
        /// <summary>
        /// 外观
        /// </summary>
        public EntityAppearance appearance;
        /// <summary>  
        ///  是否移除到目标位置
        /// </summary>
        public bool isRemvoeToTarget;
        /// <summary>
        ///   位置、旋转、缩放
        /// </summary>
        public Vector3 pos;
        public Vector3 rot;
        public Vector3 scale;
    }

    public class cmd_luaEx : cmd_EntityView
    {
        /// <summary>
        /// Each instance creates its own dictionary, so properties never carry over between
        /// commands. Add throws ArgumentException on a key that is already present, while the
        /// indexer overwrites it.
        /// </summary>
        public Dictionary<string, string> property = new Dictionary<string, string>();
    }

    public class PlayAnimationContext : cmd_EntityView
    {
        public string name;
        public bool bhide;
        public bool bTeleport;
        public Vector3 ptTarget;
        public float transitionDuration;
        public long nRobotPartUID;
        public bool isRobot;
        public float fAllowBreakTime;

        public override void ReSet()
        {
            name = string.Empty;
            ptTarget = Vector3.zero;
            bhide = false;
            bTeleport = false;
            transitionDuration = 0f;
        }
    }

    public class cmd_titlepart : cmd_EntityView
    {
        /// <summary>
        /// ReSet restores this same default, so a reset command again targets the name line.
        /// </summary>
        public TitleIndexType index = TitleIndexType.TitleIndexType_Name;
        // 此字符串必须是标签模式下（form设置为label）的字符串。
        /// <summary>
        /// 设置此字符串必须是标签模式下（form设置为label）的字符串。
        /// 比如设置颜色如下
        /// this.strText = "<label text='" + title + "' font='1' fgcolor='FFFFFFFF' size='20'>";
        /// 这句话的意思是设置字体颜色为白色,文字内容为变量 title,字体文件文件名独立出来更新
        /// </summary>
        public string titleInfo;
        /// <summary>
        /// Replaces any previous titleInfo. For example, text "Boss" yields &lt;label text='Boss'
        /// font='1' fgcolor='FFFFFFFF' size='20'&gt;.
        /// </summary>
        public void setTextWithDefaultStyle(string text)
        {
            titleInfo = "<label text='" + text + "' font='1' fgcolor='FFFFFFFF' size='20'>";
        }

        public override void ReSet()
        {
            index = TitleIndexType.TitleIndexType_Name;
            // Set to null rather than to an empty label, so readers must check for null before
            // using it.
            titleInfo = null;
        }
    }

    public class cmd_titlepartlist : cmd_EntityView
    {
        /// <summary>
        /// Both arrays start with a single element at index 0. ReSet replaces them with fresh
        /// one-element arrays instead of clearing the old ones, so an array a caller still holds
        /// keeps its old contents.
        /// </summary>
        public string[] titleInfos = new string[1];
        public bool[] visiables = new bool[1];

        public override void ReSet()
        {
            titleInfos = new string[1];
            visiables = new bool[1];
        }
    }

    public class cmd_titlepart_visiable : cmd_EntityView
    {
        public TitleIndexType index = TitleIndexType.TitleIndexType_Name;
        /// <summary>
        /// Defaults to true, and ReSet restores true, so a reset command shows the title part
        /// unless told otherwise.
        /// </summary>
        public bool visiable = true;

        public override void ReSet()
        {
            index = TitleIndexType.TitleIndexType_Name;
            visiable = true;
        }
    }

    public class cmd_entity_TitleChatText : cmd_EntityView
    {
        public uint pdbid;
        public long UID;
        public string strText;
        public string strFunc;
        public int nTime;
        public bool bMultyDiaplay = false;
        public override void ReSet()
        {
            pdbid = 0;
            UID = 0;
            bMultyDiaplay = false;
            strText = null;
            strFunc = null;
            nTime = 0;
        }
    }

    public class ChangePartContextEx : cmd_EntityView
    {
        public EntityParts partID;
        public int resId;
        public int fallBackResID;
        /// <summary>
        /// Defaults to 1, and ReSet puts it back to 1, so a reset context matches a newly created
        /// one.
        /// </summary>
        public float scale = 1;
        public bool applyImmediately = false;
        /// <summary>
        /// Declared internal, so only code in the same assembly can assign or invoke this callback.
        /// </summary>
        internal UnityEngine.Events.UnityAction<GameObject> unityEvent;
        public string strTargetID = "";
        public override void ReSet()
        {
            partID = EntityParts.EntityPart_Body;
            resId = 0;
            scale = 1;
            applyImmediately = false;
        }
    }

    public class cmd_creature_turn_to_direction : cmd_EntityView
    {
        /// <summary>
        /// Fixed at six floats. ReSet zeroes them in place and keeps the same array instance, so
        /// existing references see the zeros.
        /// </summary>
        public float[] ptLoc = new float[6];
        public override void ReSet()
        {
            for (int i = 0; i < 6; i++)
            {
                ptLoc[i] = 0.0f;
            }
        }
    }

    public class cmd_entity_TopInfoChange : cmd_EntityView
    {
        public uint HPFlag = 0;
        public bool IsShow = false;
        public override void ReSet()
        {
            HPFlag = 0;
        }
    }



    public class ExecuteHandleData
    {
        public uint enityID;
        public string Opcode;
    }

    public class JudgeExecuteParameter
    {
        public ExecuteModelBase executeModelBase;
        public uint enityID;
    }

    /// <summary>
    /// Pairs a stored file's metadata with the details needed to download it. [Serializable] lets
    /// serializers that honour the attribute handle the nested FileInfo and FileDownDef.
    /// </summary>
    [Serializable]
    public class FileResDef
    {
        public FileInfo fileInfo;
        public FileDownDef downloadInfo;

    }
    /// <summary>
    /// Inside GLib.Common this FileInfo is picked before System.IO.FileInfo, so code here that
    /// needs the file-system type must use its fully qualified name.
    /// </summary>
    [Serializable]
    public class FileInfo
    {
        public string id;
        public string creatorId;
        public string lastModifierId;
        public string fileName;
    }
    [Serializable]
    public class FileDownDef
    {
        public string downloadMethod;
        public string downloadUrl;
        public string previewUrl;
        public string expectedFileName;
        public string token;
    }
    public class LoginSMSDef
    {
        public string messageToken;
        public bool result;
        public string errorMessage;
    }
}
