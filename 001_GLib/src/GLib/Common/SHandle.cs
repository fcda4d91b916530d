using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Common
{
    // ---------------------------------------------------------------------------------------
    //
    // 任务操作具体结构
    //

    /// <summary>
    /// 寻路，移动目标点
    /// </summary>
    public struct SHandleCommand_Seek
    {
        /// <summary>
        /// Target in main-map coordinates.
        /// </summary>
        public Vector3 ptTarget;			                // 移动目标点(主地图坐标)
        /// <summary>
        /// A value of -1 uses the default pathfinding.
        /// </summary>
        public int mapId;                                   //哪个地图的 pangu id(为-1使用默认寻路) 未指定跨地图
        /// <summary>
        /// The target counts as reached anywhere within this radius.
        /// </summary>
        public float fAvailableRadius;                      // 目标点有效半径
        public int autoselect;//随机选择目标点
        /// <summary>
        /// Pathfinding options flag.
        /// </summary>
        public EMFindPathFlag flag;                         //新加寻路标志
    }

    /// <summary>
    /// 靠近目标点
    /// </summary>
    public struct SHandleCommand_Close
    {
        /// <summary>
        /// Target given in tile coordinates, not world coordinates.
        /// </summary>
        public Vector3 ptTargetTile;    // 目标点(Tile坐标)
        public float fDistance;			// 靠近目标的距离
        public bool bAutoFindPath;		// 是否自动寻路
        /// <summary>
        /// Approach is given up at this distance.
        /// </summary>
        public int nGiveupDistance;		// 靠近途中放弃距离
        public float fMoveMaxDistance;	// 移动最大距离

        // 重要！：下面两个参数设置一个即可（如果EntityUID不为0，则会使用TargetTile，否则使用TargetTile）
        public uint EntityUID;			// 物件唯一ID
        /// <summary>
        /// Expected values are 0, 90 or -90 degrees.
        /// </summary>
        public float fRotation;	        // 主角探测方向（Entity旋转方向）(0, 90, -90)

        /// <summary>
        /// Selects between single-step, stop-on-obstacle and continuous movement.
        /// </summary>
        public MoveMode moveMode;                                           //移动类型
        /// <summary>
        /// Explicit path; as a reference type it may be null.
        /// </summary>
        public List<Vector3> pathList;                                      //移动路径
    }

    /// <summary>
    /// AI接近目标点(单机版使用)
    /// </summary>
    public struct SHandleCommand_AIClose
    {
        /// <summary>
        /// Same fields as SHandleCommand_Close, but without moveMode and pathList.
        /// </summary>
        public Vector3 ptTargetTile;    // 目标点(Tile坐标)
        public float fDistance;			// 靠近目标点(Tile坐标)
        public bool bAutoFindPath;		// 是否自动寻路
        public int nGiveupDistance;		// 靠近途中放弃距离
        public float fMoveMaxDistance;	// 移动最大距离
        public uint EntityUID;			// 物件唯一ID
        public float fRotation;	        // 主角探测方向（Entity旋转方向）(0, 90, -90)
    }

    /// <summary>
    /// 跳转操作
    /// </summary>
    public struct SHandleCommand_EntityJump
    {
        public uint EntityUID;  // 主角唯一标识
        public float Height;    // 跳起的高度
        public Vector3 Position;// 跳转到的位置
        /// <summary>
        /// Alternative way to give the jump target instead of Position.
        /// </summary>
        public string TargetId; // 另外一种跳转位置
        /// <summary>
        /// Duration for this jump only.
        /// </summary>
        public float JumpDuration; // 单独的跳转持续时间
    }

    /// <summary>
    /// 设置加速度
    /// </summary>
    public struct SHandleCommand_EntitySetThrust
    {
        public uint EntityUID;//主角的唯一ID
        public float ThrustValue; // 表示要加速度的值
        /// <summary>
        /// If true the thrust stays in effect after it is set.
        /// </summary>
        public bool IsEffective;  // 设置后是否长效
    }

    /// <summary>
    /// 播放物体动画
    /// </summary>
    public struct SHandleCommand_PlayAnimated
    {
        /// <summary>
        /// If the id is invalid, AnimatedName is used to find the object.
        /// </summary>
        public uint EntityUID;          // 对象的唯一识别码, 如果识别码无效,则使用AnimatedName定位对象
        /// <summary>
        /// A dotted path whose last part names the method, for example a.b.c.
        /// </summary>
        public string AnimatedName;     // 动画的名称、这个名字是一个有效的路径,需在"."之后加上方法名例如a.b.c
    }

    /// <summary>
    /// 设置TimeLine
    /// </summary>
    public struct SHandleCommand_SetTimeline
    {
        public string Path;
        /// <summary>
        /// Meaning of the int is fixed by the timeline handler.
        /// </summary>
        public int BackTime;
    }

    /// <summary>
    /// 播放一条消息
    /// </summary>
    public struct SHandleCommand_ShowTextInLED
    {
        public uint EntityUID;      // 主角唯一标识
        /// <summary>
        /// A key looked up in Text.xml, not the text that is shown.
        /// </summary>
        public string Message;      // 展示消息名字,通过在Text.xml中查询然后显示
    }

    /// <summary>
    /// 让实体死亡
    /// </summary>
    public struct SHandleCommand_EntityDead
    {
        public uint uidEntity;//物件唯一ID
    }

    /// <summary>
    /// 等待一段时间
    /// </summary>
    public struct SHandleCommand_WaitTime
    {
        /// <summary>
        /// Measured in seconds, so 2 means two seconds.
        /// </summary>
        public int nWaitTime; //等待的时间， 单位秒
    }

    /// <summary>
    /// 系统脚本命令
    /// </summary>
    public struct SHandleCommand_Script
    {
        public string ScriptValue;   // 脚本的名称
        /// <summary>
        /// All parameters in one string.
        /// </summary>
        public string Parames;       // 参数集
    }

    /// <summary>
    /// 选择机器人
    /// </summary>
    public struct SHandleCommand_SetChooseRobot
    {
        /// <summary>
        /// Name of the robot as used by scripts.
        /// </summary>
        public string RobotName;//要选择的机器人名字（脚本可以资的名字）
    }

    /// <summary>
    /// 解除绑定的机器人
    /// </summary>
    public struct SHandleCommand_MCUnbindRobot
    {
        public string RobotName;//要选择的机器人名字（脚本可以资的名字）
    }

    /// <summary>
    /// 设置移动摄像头
    /// </summary>
    public struct SHandleCommand_SetCameraFollow
    {
        public uint EntityUID;//物件唯一ID
        /// <summary>
        /// Path string for the camera follow.
        /// </summary>
        public string Paths;
    }

    /// <summary>
    /// 提示界面
    /// </summary>
    public struct SHandleCommand_Pickup
    {
        public long uidEntity;  //物体的实体ID
        /// <summary>
        /// True means the object is picked up.
        /// </summary>
        public bool bIsPicked;  //是否拾取？
    }

    /// <summary>
    /// 提示界面
    /// </summary>
    public struct SHandleCommand_Pickup_ToServer
    {
        /// <summary>
        /// Both ends are given as guid strings for the server.
        /// </summary>
        public string strPlayerGuid;
        public string strTargetGuid;
    }

    /// <summary>
    /// 到达某个实体的位置
    /// </summary>
    public struct SHandleCommand_VisitMast
    {
        public long uidEntity;  //物体的实体ID
    }

    /// <summary>
    /// 显示出一个引导图
    /// </summary>
    public struct SHandleCommand_UIGuide
    {
        /// <summary>
        /// Where the guide image is shown.
        /// </summary>
        public UIGuidePlaceType PlaceType; //引导类型
        public string ImgPath;             //图片相对路径
        /// <summary>
        /// Delay before the guide appears.
        /// </summary>
        public int DelayTime;              //延迟时间
    }

    /// <summary>
    /// 打开小地图
    /// </summary>
    public struct SHandleCommand_OpenTinyMap
    {
        /// <summary>
        /// True opens the tiny map and false closes it.
        /// </summary>
        public bool open; //指定是否打开
    }

    /// <summary>
    /// 设置相机显示与隐藏
    /// </summary>
    public struct SHandleCommand_SetUICameraShow
    {
        public bool IsShow;
    }

    /// <summary>
    /// 显示摇控器
    /// </summary>
    public struct SHandleCommand_ShowManualController
    {
        /// <summary>
        /// Uses the same names as ShowJoystickType, written here as strings.
        /// </summary>
        public string JoystickType; // 摇控器的类型：Poss（坐标），Angle（角度），MovePos（靠近目标），Skill（使用技能）
    }

    /// <summary>
    /// 脚本客户端访问方法
    /// </summary>
    public struct SHandleCommand_LuaCommonEx
    {
        /// <summary>
        /// The name must match a method on the handling class.
        /// </summary>
        public string HandleName;//要执行的动作到方法,方法名要有对应实体类执行,所以方法名要取的准
        /// <summary>
        /// Keys follow the "param0" pattern.
        /// </summary>
        public Dictionary<string, string> Property;//参数列表, "param0":"param0Value"
    }

    /// <summary>
    /// 等待物体加载完成
    /// </summary>
    public struct SHandleCommand_EntityLoading
    {
        public string EntityName; // 物体名称
        public bool LoadAction;   // 是否加载动画
        public bool ShowObjectStateWhenLoaded;    // 在加载完成状态
        /// <summary>
        /// Area within which loading is checked.
        /// </summary>
        public Vector3 ScopeArea; // 加载范围
    }

    /// <summary>
    /// 改变物体的旋转角度
    /// </summary>
    public struct SHandleCommand_RotateAngle
    {
        public uint EntityUID;    // 物体实体的唯一标识码
        /// <summary>
        /// With IsAbsolute false, the angle is added to the current angle.
        /// </summary>
        public float Angle;       // 改变的视角
        /// <summary>
        /// Time over which the rotation happens.
        /// </summary>
        public float timeCount;       // 改变的视角
        public bool IsAbsolute;   // 是否是绝对的视角
    }

    /// <summary>
    /// 显示物体
    /// </summary>
    public struct SHandleCommand_EntityShow
    {
        public uint EntityUID;    // 物体实体的唯一识别码
        public bool Visibility;   // 是否显示
    }

    /// <summary>
    /// 交谈
    /// </summary>
    public struct SHandleCommand_EntityTalk
    {
        public uint EntityUID;		// 物体实体的唯一识别码
        /// <summary>
        /// Key into IDText.txt; TalkContent holds the literal text.
        /// </summary>
        public string TalkId;       // 语言ID IDText.txt 说话的对白
        public string TalkContent;  // 说话的对白内容
        public string EntityName;   // 物体的名字
    }

    /// <summary>
    /// 与动画相关的动作
    /// </summary>
    public struct SHandleCommand_PlaySound
    {
        public int SoundId; // 声音的唯一索引ID
        /// <summary>
        /// True plays the sound and false stops it.
        /// </summary>
        public bool IsPlay; // 是否播放
    }

    /// <summary>
    /// 更换模型的请求
    /// </summary>
    public struct SHandleCommand_EntityDeformed
    {
        public uint EntityUID; // 机器人的唯一识别码
        public string ModelId; // 模型的ID
    }

    /// <summary>
    /// 缩放实体的大小
    /// </summary>
    public struct SHandleCommand_EntityZoom
    {
        /// <summary>
        /// Must be greater than 0: 0.5 halves the size and 2 doubles it.
        /// </summary>
        public float Scale;      // 缩放比例 > 0, 小于1缩小, 大于一放大
        public uint EntityUID;   // 物体的唯一识别码
    }

    /// <summary>
    /// 设置实体的颜色
    /// </summary>
    public struct SHandleCommand_SetColor
    {
        /// <summary>
        /// Accepts either a name or an entity id as text.
        /// </summary>
        public string EntityName; // 物体的唯一标识 可以是名字也可以是entityId
        public Color Color;       // 颜色
    }

    /// <summary>
    /// 液体流动相关的动作
    /// </summary>
    public struct SHandleCommand_WaterFlooding
    {
        public uint EntityUID;   // 物体的唯一识别码
        public bool IsFlooding;  // 是否是在流动
    }

    /// <summary>
    /// 设置物理条件的移动效果
    /// </summary>
    public struct SHandleCommand_EntityDrivingTo
    {
        public uint EntityUID;      // 物体的实体唯一标识
        /// <summary>
        /// An absolute position, not an offset.
        /// </summary>
        public Vector3 Position;    // 移动的绝对的位置
    }

    /// <summary>
    /// 显示左右摇杆
    /// </summary>
    public struct SHandleCommand_ShowVoiceController
    {
        public string JoystickType; // 摇控器的类型：Poss（坐标），Angle（角度），MovePos（靠近目标），Skill（使用技能）
        public bool Visible; // 是否显示
    }

    /// <summary>
    /// 设置机器人技能
    /// </summary>
    public struct SHandleCommand_MCSetSkillIcon
    {
        /// <summary>
        /// Pairs a skill id with its icon name.
        /// </summary>
        public uint SkillID;
        public string IconName;
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    public struct SHandleCommand_UseSkill
    {
        /// <summary>
        /// Attacker and target are given as guid strings.
        /// </summary>
        public string AttackGuid;
        public string TargetGuid;
        /// <summary>
        /// Direction in which the skill is used.
        /// </summary>
        public float Angle;
        public uint SkillID;
    }

    /// <summary>
    /// 错误提示
    /// </summary>
    public struct SHandleCommand_Error
    {
        public uint EntityUID;
        /// <summary>
        /// A string that maps to EMOpCode.
        /// </summary>
        public string OPCode; // 映射EMOpCode
        public string Message; // 错误提示 如果有这个值就使用这个值
        public bool TaskFail; //任务失败
        /// <summary>
        /// A value of 0 or less shows no popup.
        /// </summary>
        public int WaitingTime; // 等待时间  0或负数，则不弹窗
        /// <summary>
        /// 0 means popup, 1 means voice, 2 means both.
        /// </summary>
        public int Style; // 显示方式  0：直接弹窗  1：语音  2：弹窗+语音
    }
}
