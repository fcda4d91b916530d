using GLib.Common;
using UnityEngine;
namespace GLib
{
    /// <summary>
    /// Input event codes; values from 100 up are controller buttons, and the numbers are fixed and
    /// may be stored or compared.
    /// </summary>
    public enum EventType
    {
        None = 0,

        /// <summary>
        /// 覆盖UI上 碰撞时使用
        /// </summary>
        EventEnter = 1,

        /// <summary>
        /// 覆盖UI下 碰撞时使用
        /// </summary>
        EventExit = 2,

        /// <summary>
        /// 覆盖UI上 悬浮时使用
        /// </summary>
        EventHover = 3,

        /// <summary>
        /// 覆盖UI上 按下扳机
        /// </summary>
        EventPress = 4,

        /// <summary>
        /// 覆盖UI上  松开扳机   
        /// </summary>
        EventRelease = 5,

        /// <summary>
        /// 拖动开始事件
        /// </summary>
        EventDragStart = 6,

        /// <summary>
        /// 拖动中事件
        /// </summary>
        EventDrag = 7,

        /// <summary>
        /// 拖动结束事件
        /// </summary>
        EventDragEnd = 8,

        /// <summary>
        /// 掉落事件（暂无）
        /// </summary>
        EventDrop = 9,

        /// <summary>
        /// 覆盖UI上 抓取
        /// </summary>
        EventGrap = 10,

        /// <summary>
        /// 放下抓取
        /// </summary>
        EventGrapRelease=11,

        /// <summary>
        /// 覆盖UI上 悬浮时使用
        /// </summary>
        EventSelectEnter = 12,

        /// <summary>
        /// 覆盖UI上 悬浮时使用
        /// </summary>
        EventSelectExit = 13,


        /// <summary>
        /// 按键A
        /// </summary>
        AButton = 100,

        /// <summary>
        /// 按键B
        /// </summary>
        BButton = 101,

        /// <summary>
        /// 按键X
        /// </summary>
        XButton = 102,

        /// <summary>
        /// 按键Y
        /// </summary>
        YButton = 103,

        /// <summary>
        /// 左手Trigger
        /// </summary>
        LeftTrigger = 104,

        /// <summary>
        /// 左手Grip
        /// </summary>
        LeftGrip = 105,

        /// <summary>
        /// 左手触碰
        /// </summary>
        LeftTouchClick = 106,

        /// <summary>
        /// 右手Trigger
        /// </summary>
        RightTrigger = 107,

        /// <summary>
        /// 右手Grip
        /// </summary>
        RightGrip = 108,

        /// <summary>
        /// 右手触碰
        /// </summary>
        RightTouchClick = 109,

        /// <summary>
        /// 左手Y轴上触碰
        /// </summary>
        ZSpaceButton = 110,
        PC_Key1 = 111,
        PC_Key2 = 112,
        PC_Key3 = 113,
        // A tool's pick: the press on the tool that the PC input (PC_Input) hands to it.
        IMPressAll2 = EventPress,
        UI_LONGPRESS = 14,
        UI_INPUTFIELD = 15,
        UI_ONTOGGLE = 16,
        // The source type of the scene-load events (EM_EventSourceType.ESOURCE_RUNTIME), not an
        // input event.
        NOTICE = 2,
    }

    public enum EventGrabType
    {
        /// <summary>
        /// 抓取
        /// </summary>
        Grab,

        /// <summary>
        /// 取消抓取
        /// </summary>
        Discard
    }

    public enum EventSelectType
    {
        Enter,
        Exit
    }

    public enum KeyState
    {
        None,
        PressDown,//按下
        PressUp,//松开
    }


    public struct SEventGrabPrefab
    {
        public GameObject m_grabGameObject;
        public bool m_IsLeftHand;
        public EventGrabType m_grabType;
    }

    public struct SEventSelectPrefab
    {
        public GameObject m_selectGameObject;
        public bool m_IsLeftHand;
        public EventSelectType m_selectType;
    }

    /// <summary>
    /// Tool ids start at 160 and skip the range from None; keep the numeric values stable.
    /// </summary>
    public enum ToolsType
    {
        None,
        /// <summary>
        /// 手术刀3号
        /// </summary>
        ShouShuDao_3 = 160,
        /// <summary>
        /// 手术刀4号
        /// </summary>
        ShouShuDao_4 = 161,
        /// <summary>
        /// YaSheBan
        /// </summary>
        YaSheBan = 162,
        /// <summary>
        /// 胸穿针12
        /// </summary>
        XiongChuangZhen_12 = 163,
        /// <summary>
        /// 胸穿针16
        /// </summary>
        XiongChuangZhen_16 = 164,
        /// <summary>
        /// 股穿针16
        /// </summary>
        GuChuangZhen_16 = 165,
        /// <summary>
        /// 腰穿针12
        /// </summary>
        YaoChuangZhen_12 = 166,

        YiJiMoChuangZhen = 167,
        /// <summary>
        /// 腹腔穿刺针
        /// </summary>
        FuQiangZhen = 168,
        /// <summary>
        /// 剪刀
        /// </summary>
        JianDao = 169,
        /// <summary>
        /// 有齿钳
        /// </summary>
        YouCiNie = 170,
        /// <summary>
        /// 无齿钳
        /// </summary>
        WuCiNie = 171,
        /// <summary>
        /// 后颈
        /// </summary>
        HouJing = 172,
        /// <summary>
        /// 探针
        /// </summary>
        Touch = 173,
        /// <summary>
        /// 注射器20
        /// </summary>
        ZhuSeQi_20 = 174,
        ZhuSeQi_10 = 175,
        ZhuSeQi_5 = 176,
        ZhuSeQi_2_5 = 177,
        ChiZhenQI = 178,
        /// <summary>
        /// 止血钳
        /// </summary>
        ZhiXueQian = 179,
        ZhuSeQi_50 = 180,
        /// <summary>
        /// 探皮针
        /// </summary>
        TouPiZhen = 181,
    }
}

namespace GLib
{
    /// <summary>
    /// The controller index is 0 for left and 1 for right.
    /// </summary>
    public enum XRControllerDef
    {
        Left = 0,
        Right = 1
    }
}
