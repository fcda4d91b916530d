namespace GLib.Common
{
    //窗口加载回调
    public delegate void WindowLoadCall( object parentObj , object currentObj );
    //窗口模板回调
    public delegate void WindowTemplateCall< T >( T currentObj ) where T : UnityEngine.Component;

    //武器瞄准状态
    public enum WeaponAimState : byte
    {
        /// <summary>
        /// Backed by byte, so a state fits in one byte. The values are implicit, 0, 1 and 2 in
        /// declaration order, so reordering the members changes their numbers.
        /// </summary>
        WAS_Aim_None , //未瞄准
        WAS_Aim_Start , //开始瞄准
        WAS_Aim_End , //结束瞄准
    }

    //窗口ID
    public enum WindowModel
    {
        /// <summary>
        /// Members up to BookWindow take implicit values 0 to 25. Inserting a member in this block
        /// renumbers every member after it, up to the explicit 100.
        /// </summary>
        None , //无窗口
        TipsWindow , //提示窗口
        CommandWindow , //命令窗口
        SubCommandWindow , //二级命令
        Loading , //加载进度条
        LoginWindow , // 登录界面窗口
        WaitingWin , // 等待
        MessageBoxWindow , // 消息提示框窗口
        TinyMapWindow , //  小地图窗口
        GeneralTaskWindow , //通用任务窗口
        NPCDialogueWindow , //NPC对话
        XiangQingWindo , // 详情窗口
        JieShaoWindow , // 介绍窗口
        BlackScreenWindow , // 黑屏窗口
        SettingsWindow , //设置窗口
        HelpWindow , //帮助窗口
        MainWindow , //主窗口
        IntroduceWindow , //个人信息窗口
        ToolWindow , //具体工具窗口
        StartMakeWindow , //开始制作提示窗口
        TranslateWindow , //功能介绍弹窗
        QuestionWindow , //问题反馈窗口
        MakingWindow , //制作窗口
        ShowcaseWindow , //成果窗口
        ScoresWindow , //成绩窗口
        BookWindow , // 学程书窗口
        /// <summary>
        /// The explicit 100 starts a second block. The next members count up from it: 101, 102 and
        /// so on to 105.
        /// </summary>
        ConstituteWindow = 100 , //基础电路搭建窗口
        ComputerPutOnWindow , //搭建PC窗口
        ComputerWiringWindow , //PC连线窗口
        BaseCogWindow , // 齿轮窗口
        BuXIanWindow , //部件拆解二级弹窗
        BuXIanOpWindow , //部件拆解窗口
        /// <summary>
        /// The explicit 200 starts a third block, running 200 to 203.
        /// </summary>
        InstallExerciseWindow = 200 , //组装电源
        ComputerRoomPutOnWindow , //机房布线
        HomePutOnWindow , //家庭组网
        LogoWindow , // LOGO窗口
        IsSelfHero = 300,
        UICoCreatePlay = 301,
        WIN_MODELCOMMON = 302,
    }

    public enum WebViewBackType
    {
        None,//无操作
        CourseBack,//返回课程
        MineBack,//返回我的
        LoginBack,//返回登录界面
        AIDrillBack,//返回人工智能训练师界面
        RIGHT_BACK,
    }

    //窗口层级
    public enum Window_Sorting
    {
        /// <summary>
        /// Each layer is built on the one before it. Course is 10, RootEx 20, Window 40, LogoWindow
        /// 400, Issue 800, Tips 960, Guider 1000, SpecialTop 1500 and DownloadLayer 1700. Changing
        /// one base shifts every layer chained after it.
        /// </summary>
        None = -1 , //无序
        Root = 1 , //背景图Root窗口
        Course = Root + 9 , //课程
        RootEx = Root + 19 , //背景图RootEx窗口
        Window = RootEx + 20 , //窗口
        LogoWindow = Window + 360, //登录窗口
        Issue = LogoWindow + 400, //问题悬浮层
        Tips = Issue + 160, //提示框
        Guider = Tips + 40, //新手指导层
        SpecialTop = Guider + 500,
        DownloadLayer = SpecialTop + 200, //下载资源层

        //掉线 / 请求数据
        LockScreen = 2000, //屏幕前遮罩
        HotUpdateWait = LockScreen + 1, // 热更新等待层

        UniWebView = 3000, // 网页盖在上面显示，之后通知关闭内部UI层
        Common_Sorting_35 = 35,
        Sub = Window + 10,
        LOW_LEVEL = Window + 20,
        NORMAL_LEVEL = Window + 40,
        window_Up = Window + 100,
        HIGH = Window + 200,
        Effect = Tips + 10,
        Fly = Tips + 20,
        TipsSortingFinger = Guider + 10,
        LOADING = SpecialTop + 100,
        SUPPERTOP_LEVEL = SpecialTop + 150,
        Window_Sorting_Level_1700 = 1700,
        Window_Sorting_UITop = LockScreen - 10,
        EXTREME_HIGH__TOUCH_SCREEN = LockScreen + 10,
    }
}
