namespace GLib.Common
{
    /// <summary>
    /// Event IDs the data layer broadcasts to the display layer. Each module owns a numeric block
    /// that runs from its ENTER member to its MAX member. The numbers themselves are what gets
    /// exchanged, so renumbering an existing member changes which handler receives it. Add new
    /// members inside their module's block, below its MAX value.
    /// </summary>
    public enum ViewLogicDef
    {
        // 数据层到表现层广播
        // 页面加载完成
        GVIEWCMD_LOAD_LOGIN = 17001,
        /// <summary>
        /// The general view commands run one after another from 17001 with no gaps. They come
        /// before the first ENTER member, so they belong to no module block.
        /// </summary>
        GVIEWCMD_MATCH_LOAD_SCENE = 17002,
        GVIEWCMD_MATCH_DESTROY_SCENE = 17003,
        GVIEWCMD_MATCH_CLEAR_RESOURCE = 17004,
        GVIEWCMD_MAIN_SYSTEM_INIT = 17005,
        GVIEWCMD_CREATE_ENTRY = 17006,
        GVIEWCMD_DESTROY_ENTRY = 17007,
        EVENT_RETURN_ENTITYOBJ = 17008,
        GVIEWCMD_SCENE_LOAD_PREFAB = 17009,
        GVIEWCMD_SCENE_LOAD_AIDSCENE = 17010,
        GVIEWCMD_MAIN_SYSTEM_CHANGEOTHERSCENE = 17011,
        GVIEWCMD_MAIN_SYSTEM_GOTOMAINSCENE = 17012,
        GVIEWCMD_ADD_LIGHTING = 17013,
        GVIEWCMD_REMOVE_LIGHTING = 17014,
        GVIEWCMD_PLAY_MUSIC = 17015,
        GVIEWCMD_STOP_MUSIC = 17016,
        GVIEWCMD_PAUSE_MUSIC = 17017,
        GVIEWCMD_RESUME_MUSIC = 17018,
        GVIEWCMD_SET_MUSIC_VOLUME = 17019,
        GVIEWCMD_SET_AUDIO_STATE = 17020,
        GVIEWCMD_AUDIO_ISPLAY = 17021,
        GVIEWCMD_AUDIO_SETVOLUME = 17022,
        GVIEWCMD_PLAY_SCENE_MUSIC = 17023,
        GVIEWCMD_ADD_SYSTEMTIPS = 17024,
        GVIEWCMD_WAITING_SHOW = 17025,
        GVIEWCMD_WAITING_HIDE = 17026,
        GVIEWCMD_ADD_HIGHLIGHT = 17027,
        GVIEWCMD_REMOVE_HIGHLIGHT = 17028,
        GVIEWCMD_SHOWIP = 17029,
        EVENT_MODE_ADD_GRAPCLICK = 17030,
        EVENT_MANUAL_CONNECT_SERVER = 17031,
        GVIEWCMD_MATCH_PRELOAD_RESOURCE = 17032,
        GVIEWCMD_LOADINGWIN_SHOW = 17033,
        GVIEWCMD_LOADINGWIN_HIDE = 17034,
        GVIEWCMD_LOADINGWIN_UPDATE = 17035,
        GVIEWCMD_LOADINGWIN_CREATE = 17036,
        // 教育模块
        EVENT_EDUC_ENTER = 17037,// 进入教育流程
        /// <summary>
        /// The education block starts at EVENT_EDUC_ENTER (17037) and ends at EVENT_EDUC_MAX
        /// (17537). Only the low end of that range is used so far.
        /// </summary>
        EVENT_EDUC_UNIT_TRIGGER = 17038,// 教育模块内单元触发
        //小游戏新的事件
        EVENT_EDUC_GAMEWINDOW_ENTER = 17039, // 教育模块中小游戏窗口创建完成
        EVENT_EDUC_GAMEWINDOW_LOADFINISH = 17040,// 教育模块中小游戏界面创建完成加载
        EVENT_CLICKTOOL_HIDE = 17041,//点击在小游戏地图以外的区域 隐藏小游戏地图内的工具箱
        EVENT_CLICK_CHANGE_PART = 17042,  // 教育模块点击切换组装零件
        EVENT_SAVE_ASSEMBLING_ROBOT = 17043,  // 教育模块组装完成保存机器人
        EVENT_ALL_COURSE_DATA_FINISH = 17044, // 教育模块教程全部已完成
        EVENT_ISSHOW_ASSEMBLYPROGRAM_SUBNODE = 17045, //教育模块显示关闭编程子界面
        EVENT_RESET_ASSEMBLY_TOGGLE_VALUE = 17046, // 教育模块砖块取消选中

        EVENT_EDUC_UI_HIDE = 17047,// 学习模块UI  
        EVENT_EDUC_UI_SHOW = 17048,// 学习模块UI  
        EVENT_LOGIN_HIDE = 17049,// 登录界面隐藏
        EVENT_NEXTQUESTION_CLICK = 17050,// 课程答题下一题
        /// <summary>
        /// This is an upper bound, not an event. 17537 leaves about 500 free values for education
        /// events, and the assembly block starts at the very next number.
        /// </summary>
        EVENT_EDUC_MAX = 17537,
        //小游戏组装模块
        EVENT_ASSEMBLY_ENTER = 17538,// 进入小游戏流程
        EVENT_MA_SHOW_DISABLE = 17539,// 工具界面隐藏
        NEW_EVENT_MA_SHOW_DISABLE = 17540,// 工具界面隐藏
        EVENT_MA_PART_CREATE = 17541,// 创建工具箱零件
        EVENT_MA_PART_CREATE_CONTINUE = 17542,  // 源数据预加载零件
        EVENT_MA_PART_SCROLLDRAG = 17543,// 滚动拖拽
        EVENT_MA_PART_SCROLLENDDRAG = 17544,   // 滚动拖拽结束
        EVENT_ASSEMBLY_EMPTYDATA = 17545, //组装机器人位置吸附到空白
        EVENT_ASSEMBLY_DRAG_OVER = 17546,// 拖拽结束判断
        EVENT_ASSEMBLY_CHANGE = 17547,// 零件组装变化
        EVENT_ASSEMBLY_PARTCLICK = 17548,// 点击零件
        EVENT_ASSEMBLY_PARTCLICK_RECOVER = 17549,// 点击零件:恢复参数
        EVENT_ASSEMBLY_CLICKMODEL_SHOWBTN = 17550,// 展示五个按钮
        EVENT_ASSEMBLY_TEXTURE_CLICKDRAG = 17551,// 纹理垂直按钮点击拖动
        EVENT_ASSEMBLY_MOVE_CAMERA = 17552, // 长按拖拽移动镜头
        EVENT_ASSEMBLY_CONTINUE_RORATE = 17553, // 持续旋转
        EVENT_ASSEMBLY_CLICK_RORATE = 17554, // 点击旋转
        EVENT_ASSEMBLY_CONTINUE_DRAG_RORATE = 17555, // 持续旋转配置
        EVENT_ASSEMBLY_PARTNUM_CHANGE = 17556, // 零件数量改变
        EVENT_ASSEMBLY_CLICK_EMPTY = 17557, // 模型为空
        EVENT_PARTTOOL_CONFIG_FINISH = 17558, // 菜单界面加载完成
        GET_ROBOTS_SC = 17559,  //响应服务器获得机器人列表
        CREAT_ROBOT_SC = 17560, // 响应服务器创建机器人
        CREAT_ROBOT_SC_LOCAL_FINISH = 17561,// 组装本地保存加载完成事件
        ADDLEGO_CS = 17562, // 创建添加LEGO零件请求
        ADDLEGO_SC = 17563,// 响应服务器创建新的零件
        UPDATEROBOT_SC = 17564,//更新机器人信息
        DELETELEGO_CS = 17565,// 请求删除LEGO零件
        DELETELEGO_SC = 17566,//响应服务器删除LEGO零件
        ROBOTS_CHANGE_DATA = 17567,//响应改变当前编辑机器人index
        ROBOTS_CLEAN_CS = 17568,//请求删除机器人
        ROBOTS_CLEAN_SC = 17569,//响应服务器删除机器人
        ROBOTS_DATA_FINISH = 17570,//机器人数据接收发送完成
        /// <summary>
        /// The payload carries the chosen robot id, and -1 means none is selected. It has to go
        /// back to -1 when a game ends, or the next game starts with the old robot still selected.
        /// </summary>
        CHANGE_ROBOT = 17571,//机器人选择界面事件，null选中机器人id,-1~~不选中，游戏结束需重置为-1
        /// <summary>
        /// The level id set here has to be unique per game, because it tells which target the
        /// player is writing a program for.
        /// </summary>
        CHANGE_BUILD_TARGET_CONFIG = 17572,//设置每局游戏唯一的关卡id用于区分玩家给谁编写程序,null__id
        TARGET_PART_FINISH_NEXT = 17573,//单个闯关组装完成，是否进入下一步
        EVENT_BUILD_TARGET_CONFIG_FINISH = 17574,// 闯关编辑器关卡配置信息加载完成
        ASSEMBLY_SNAP_SUCCESS = 17575,//组装吸附成功
        ASSEMBLY_SNAP_FAIL = 17576,// 组装吸附失败
        ASSEMBLY_START_RORATE = 17577,//开始旋转
        ASSEMBLY_RORATE_FINISH = 17578,//旋转结束
        ASSEMBLY_CLICK_SHOW_ROBOT = 17579,// 点击旋转
        ASSEMBLY_SHOW_ROBOT = 17580,// 长按旋转
        ASSEMBLY_CHOOSEROBOT_TOGGLECLICK = 17581,// 组装选择零件
        ASSEMBLY_CHOOSEROBOT_TOGGLEMAX = 17582,// 组装选择零件最大值
        ASSEMBLY_PART_ISDRAG = 17583,
        ASSEMBLY_PARTCELL_RECYCLE = 17584,
        ASSEMBLY_SHOW_FINISH = 17585,
        ASSEMBLY_ALLPART_LOADFINISH = 17586,
        ASSEMBLY_LOCAL_ROBOT_ADDLEGO_FINISH = 17587,
        ASSEMBLY_TARGETCELL_LOAD_FINISH = 17588,
        ASSEMBLY_TARGETCELL_FRESHEN = 17589,
        ASSEMBLY_REVOKE = 17590,
        ASSEMBLY_SHOWROBOT_BTN = 17591,
        ASSEMBLY_TARGET_BTNCLICK = 17592,
        ASSEMBLY_ROBOTCELL_BTNCLICK = 17593,
        ASSEMBLY_OPEN = 17594,
        ASSEMBLY_CLOSE = 17595,
        ASSEMBLY_PARTFINISH_CELLCLICK = 17596,
        ASSEMBLY_REFRESH_ROBOT = 17597,
        ASSEMBLY_REFRESH_ROBOT_SURE = 17598,
        ASSEMBLY_WIDGET_SHOW = 17599,
        ASSEMBLY_SCENE_SHOW_ROBOT = 17600,
        CHOOSEROBOT_SHOWROBOT = 17601,
        ASSEMBLY_HELPORDER_CONFIGID = 17602, // 组装教学提示
        ASSEMBLY_TIPIMAGE_ISSHOW = 17603,// 组装关卡动画显示
        ASSEMBLY_CREAT_ROBOT_FINISH = 17604,// 创建机器人完成
        ASSEMBLY_CREAT_FINISHVIDEO_WINDOW = 17605,//创建视频
        ASSEMBLY_CREAT_EDUCATION_WINDOW = 17606,// 创建教育页面发送请求
        ASSEMBLY_CREAT_ROBOTINFO_WINDOW = 17607,// 创建机器人信息显示界面
        ASSEMBLY_CREAT_CHOOSEROBOT_WINDOW = 17608,// 创建选择零件界面
        ASSEMBLY_CREAT_CHOOSEROBOT_WINDOW_FINISH = 17609,// 创建选择零件界面
        ASSEMBLY_CLOSE_CHOOSEROBOT_WINDOW = 17610,// 关闭选择零件界面
        ASSEMBLY_UI_ROBOT_LOADFINISH = 17611,// 穿戴上机器人模型完成
        ASSEMBLY_UI_ROBOT_UNLOADFINISH = 17612,
        ASSEMBLY_TARGET_TASK = 17613,// 关卡加载和组装自动操作事件
        ARPHOTO = 17614,// 拍照拍摄驾驶舱界面触发
        ASSEMBLY_BGMUSIC = 17615,// 背景音乐值+ -
        ASSEMBLY_VIDEOTIP = 17616,
        FINISH_CAMERA_RORATE = 17617,// 完成摄像机旋转
        ASSEMBLY_OPEN_HELPME = 17618,
        //程序教学新事件
        ASSEMBLY_HELPME = 17619,
        ASSEMBLY_ANIMATION = 17620,
        /// <summary>
        /// Bound of the assembly block, which covers 17538 to 18038. Members so far only reach
        /// 17620.
        /// </summary>
        EVENT_ASSEMBLY_MAX = 18038,

        //未知模块
        EVENT_DONTKNOW_ENTER = 18039,
        GVIEWCMD_ADD_POINTDYNAMIC_UI = 18040,// 连续UI缩放
        GVIEWCMD_SCENECHANGE_CONTROL = 18041,// 缩放显示
        GVIEWCMD_SCENECHANGE_CONTROL_CREATEFINISH = 18042,// 场景创建完成 
        GVIEWCMD_OPENBOX_PROPRESS = 18043,// 开宝箱进度
        CHANGESCENE_TYPE = 18044,// 场景
        EVENT_MAIN_IN = 18045,//  初进教程界面 
        EVENT_MAIN_SCENECHANGE = 18046,// 切换场景
        EVENT_MAIN_HIDE = 18047,// 教程界面主界面隐藏
        EVENT_GAMELEVLEWINDOW_IN = 18048,// 箱子开完之后跳转
        GVIEWCMD_MESSAGEBOX_OPEN = 18049,// 消息框
        GVIEWCMD_LOGINWIN_SHOW = 18050,// 服务器选择显示
        GVIEWCMD_LOGINWIN_ONLOGIN_CLICK = 18051,
        GVIEWCMD_LOGINWIN_HIDE = 18052,//  服务器选择隐藏
        SCENE_UI_ISSHOW = 18053,
        INFORM_BLOCK_RUN_STATE = 18054,// 代码块通知不能进入代码块状态
        SHOW_TALKWINDOW = 18055,
        SHOW_ERRWINDOW = 18056,
        VIDEO_ISPLAY = 18057,
        VIDER_SLIDER_ISCLICK = 18058,
        DESTROY_MAIN_INTERFACE_CHANGE_SCENE = 18059,
        CLOSEING_SMARTTIP_WINDOW = 18060,
        CLOSE_SMARTTIP_WINDOW = 18061,
        VIDEO_AGAIN_PLAY = 18062,// 重播视频 
        VIDEO_CLOSE = 18063,// 关闭视频
        VIDEO_RETURN = 18064,// 返回按钮
        VIDER_START_PLAY = 18065,// 播放视频
        IS_DOUBLE_CLICK = 18066,// 双击按钮
        SET_MAIN_ANIMATION_VIDER_PROCESS = 18067,// 动画视频进度
        SET_VIDER_PROCESS = 18068,//视频进度
        UI_RESET_SCENE_INFROM = 18069,// 界面重置信息
        CREAT_VIDEO_WINDOW = 18070,
        CREAT_VIDEO_CODE_WINDOW = 18071,// 创建结束视频界面->播放视频 考试加载代码块还有动画视频结束创建答题+提示
        CREAT_SMARTTIP_WINDOW = 18072,// 创建智能提示界面
        SHOW_ANSWER_WINDOW = 18073,// 智能提示自动显示
        SHOW_ANSWER_AWARD_WINDOW = 18074,// 显示奖励界面
        CLOSE_PROGRAM_WINDOW = 18075,// 完成答题显示程序界面
        SHOW_MINIGAME_WINDOW = 18076,// 显示小游戏界面
        SHOW_MINIGAME_WINDOW_FINISH = 18077,// 显示小游戏界面完成
        HIDE_MINIGAME_WINDOW = 18078,// 隐藏小游戏界面
        CREAT_MIGIGAME_VIDEO_WINDOW = 18079,// 创建小游戏提示视频
        SHOW_COUNTTIME_MESSAGE_WINDOW = 18080,// 显示计时消息界面
        SHOW_COUNTTIME_MESSAGE_WINDOW_FINISH = 18081,// 显示计时消息界面完成
        EVENT_COUNTTIME_WINDOW_END = 18082,// 计时器到时 谜题模式特别用
        EVENT_COUNTTIME_WINDOW_FORCE_END = 18083,// 计时器强制归零 谜题模式特别用
        EVENT_CHALLENGE_RESET = 18084,//进度保存
        EVENT_CHALLENGE_SUBMIT = 18085,//提交并判定
        COURCE_QUESTFEEDBACK_WINDOWM = 18086,//课程问题反馈
        SHOW_TIPSFINGER_WINDOW = 18087,
        SHOW_TIPSFINGER_WINDOW_FINISH = 18088,
        CLOSE_TIPSFINGER_WINDOW = 18089,
        /// <summary>
        /// This is a different event from UI_DRAG_SCALE_COEFFICIENT (18111), even though the names
        /// are close.
        /// </summary>
        UI_DRAG_SIZE_COEFFICIENT = 18090,//拖拽界面缩放比
        SCENE_MAIN_CLICK_BLACK = 18091,//关闭所有主教程界面
        RENDER_LOADER_FINISH = 18092,//渲染加载完成
        BACK_IN_LOGIN_WINDOW = 18093,//传送回登入界面
        OPEN_ADVICEWINDOW = 18094,
        GET_SYSTEMPHOTO_PATH = 18095,
        GET_SYSTEMPHOTO_TEXTURE = 18096,
        VIDEO_LOCK = 18097,//视频锁屏
        CREATE_PORTAITLOGINWINDOW_FINISH = 18098,
        INFORM_WINDOW_MODEL_CHANAGE = 18099,
        EVENT_OPENCAMERA_SAVETEXTURE = 18100,
        SHOW_PORTRAIT_PHONE_PHOTO_WINDOW = 18101,
        SHOW_PORTRAIT_CREATE_ROLE_WINDOW = 18102,
        SHOW_CAMERA_ADN_SAVETEXTURE_WINDOW = 18103,
        SHOW_PORTRAIT_LOGIN_WINDOW = 18104,
        INFORM_LOAD_OVER = 18105,//通知加载完毕
        INFORM_FORCED_LOGIN_OUT = 18106,
        BUTTON_ISCLICK = 18107,
        INFORM_RESET_MYS = 18108,
        SUB_TASK_VIDEO_OVER = 18109,
        SHOW_PORTRAIT_LOGIN_WINDOW_NO_SHOW = 18110,
        UI_DRAG_SCALE_COEFFICIENT = 18111,
        GET_TAKEPHOTO_TEXTURE = 18112,
        EXIT_TAKEPHOTO_WINDOW = 18113,
        VIDEO_LOAD_FAIL = 18114, //视频播放失败
        TRIGGER_TYPE = 18115,//场景特效类型
        EVENT_DONTKNOW_MAX = 18539,

        /// <summary>
        /// The manual-controller block covers 18540 to 19040. The members after it are written with
        /// leading commas, so a new one also needs a leading comma, placed before the trailing
        /// comma of the last entry.
        /// </summary>
        EVENT_MANUAL_CONTROLLER_ENTER  = 18540, //手动模式玩家控制器入口事件
        MANUAL_CONTROLLER_SHOW = 18541,// 界面显示
        MANUAL_CONTROLLER_HIDE = 18542,// 界面隐藏
        MANUAL_CONTROLLER_SET_ROBOT = 18543,//设置玩家机器人
        MANUAL_CONTROLLER_REMOVE_ROBOT = 18544,//除去玩家机器人
        MANUAL_CONTROLLER_SET_SKILL_ICON = 18545 //设置玩家技能图标
       , PROGRAME_GET_TARGETID = 18546 //编程响应服务器获取目标id请求
       , PROGRAME_REQUEST_TARGETID = 18547 //编程向服务器请求目标id
       , MANUAL_MOVETO_END = 18548 //停止移动服务器玩家走动响应完毕
       , MANUAL_REQUEST_IS_SHOW = 18549 //界面是否显示请求
       , MANUAL_RETURN_IS_SHOW = 18550 //界面是否显示响应
       , MANUAL_VOICE_CONTROLLER_SHOW = 18551 //语音控制器显示
       , MANUAL_VOICE_CONTROLLER_HIDE = 18552 //语音控制器隐藏
       , MANUAL_SKILL_HIGH_LIGHT = 18553, //技能武器高亮提示
        // 手动模式模块
        EVENT_MANUAL_CONTROLLER_MAX = 19040,

        //课程模式模块
        EVENT_COURSE_ENTER = 19041, // 课程模式入口事件
        EXERCISEIDENT_SC = 19042, // 课程模式请求锁定模型
        START_SERISE_REQUEST = 19043, //课程模式开始主题播放窗口
        START_SERISE_CALLBACK = 19044,//课程模式开始创建主题窗口
        COURCE_START = 19045, //课程模式开始任务
        COURCE_RETURN = 19046, //课程模式结束任务
        COURCE_EVENT_LOGIC_END = 19047,// 课程模式事件逻辑结束
        COURCE_EVENT_END = 19048,// 课程模式事件逻辑结束  
        COURCE_END = 19049,  // 课程模式结束
        COURCE_VIDEO_SON_EVENT_NODE = 19050, //课程模式动画视频添加节点
        COURCE_TIMELINK_EVENT_START = 19051,  //课程模式视频链接状态下进行后续事件
        COURCE_REMOVE_SONEVENT_NODE = 19052, //课程模式移除动画视频节点
        COURCE_TIME_LINK_END = 19053,  //课程模式 链路结束
        COURCE_ANIMATIONVIDEO_FINISH = 19054, //课程模式 动画视频播放完成
        COURCE_ANIMATIONVIDEO_LOACTION_STARTEVENT = 19055, //课程模式动画视频链接双击定位结束事件
        COURCE_SLIDER_CHANGE_EVENT_INDEX = 19056,  //课程模式滑动器点击事件
        COURCE_UPDATE_LINK_STATE = 19057, //课程模式链路列表状态改变
        COURCE_UPDATE_COURCE_STATE = 19058, //课程模式主题本状态改变
        COURCE_UPDATE_STAR_VALUE = 19059, //课程模式星级刷新
        COURCE_SET_EVENT_FINISH_INDEX = 19060, //课程模式结束界面跳转的索引
        COURCE_SET_EACH_EVENT_INDEX = 19061, //课程模式 全局设置索引index
        COURCE_EVENT_FINISH_BACKBTN_CLICK = 19062, //课程模式返回点击
        COURCE_EVENT_FINISH_WINDOW_HIDE = 19063, //课程模式结束隐藏
        COURCE_ADD_EFFECTIVEOPNUM = 19064, //课程模式接收点击
        COURCE_CLEAN_EFFECTIVEOPNUM = 19065, //课程参数清理
        COURCE_CHANGE_WINDOW_POS = 19066, //切换界面
        COURCE_CREATE_WINDOWM = 19067, //课程模式创建界面
        COURCE_CREATE_WINDOWM_FINISH = 19068, //课程模式界面创建完毕
        COURSE_CLOSE_ANIMATIONWINDOW = 19069, //课程模式动画窗口关闭
        COURSE_CLOSE_COURSEASSEMBLY_WINDOW = 19070, //课程模式小游戏与课程主题同时存在的界面关闭
        COURSE_ANIMATIONWINDOW_ISSHOW = 19071, //课程模式动画窗口显示状态
        COURSE_ANIMATIONWINDOW_ISMOVE = 19072, //课程模式动画窗口是否被移动
        COURCE_CREAT_EVENTFINISH_WINDOW = 19073, //课程模式创建课程结束界面
        COURCE_CREAT_SERISEWINDOW = 19074, //课程模式创建课程主题界面
        COURCE_CREAT_COURSEWINDOW = 19075, //课程模式创建课程主题界面
        COURCE_CREAT_LINKWINDOW = 19076, //课程模式创建课程主题界面
        PROGRAM_OPEN_EXPLAIN_WINDOW = 19077, //课程模式规则章节 打开规则
        COURCE_ADD_COURSECONFIGCSV_EVENTMGR = 19078, //课程模式添加 course.csv 到 eventmanager
        COURCE_SCROLLRECT_CHOOSEAREA_NO_MOVE = 19079,//课程模式 连线区域不跟随
        COURCE_SCROLLRECT_EMPTYAREA_NO_MOVE = 19080,//课程模式 题目区域不跟随
        COURSE_CLICK_CLOSE_WINDOW = 19081,
        ROBOTS_SUBSCRIBE_UIACTION_SC = 19082,
        INFORM_DIVE_BLOCK_CONFIRM = 19083,
        INFORM_DIVE_BLOCK_CLOSE = 19084,
        COURSE_SERIES_INDEX = 19085,
        COURSE_REMOVE_EVENEWINDOW = 19086,
        COURSE_CLICK_CELL_CLCIK = 19087,
        COURSE_NEXTCOURSE_LOCK = 19088,
        COURSE_GET_CHOSSE_VOICE = 19089,
        COURSE_STOP_CHOSSE_VOICE = 19090,
        COURSE_START_CREATE_COURSECELL = 19091,
        COURCE_LINKWINDOW_RESETPOS = 19092,
        COURCE_REFRESH_COURSECELLDATA = 19093,
        COURCE_START_SERISE_REQUEST_ERROR = 19094,
        COURSE_ANSWER_CREATE_CELL_FINISH = 19095,
        COURSE_ANSWER_CLICK_AUDIO = 19096,
        COURSE_LINK_RESET = 19097,
        COURSE_BUY_SYSTEMCOURSE = 19098,
        EVENT_COURSE_MAX = 19541,// 课程模式最大值

        //编程界面模块
        EVENT_PROGRAM_ENTER = 19542, //编程入口
        ACQUIRE_PROGRAM_AREA_BLOCK = 19543, //获取代码块区域的块
        UPDATE_PROGRAM_AREA_BLOCK = 19544, //更新代码块区域内的代码块
        PROGRAME_WINDOWS_MOVE_AWAY = 19545,   //编程界面移开
        PROGRAME_WINDOWS_MOVE_BACK = 19546, //编程界面恢复
        INFORM_PROGRAME_LOAD_BLOCK = 19547, //通知 编程界面 加载新的代码块
        BLOCK_SYNC_RESULT_INFORM = 19548, //通知 编程界面 计划代码块执行的结果
        CORRECT_ROBOT_BLOCK_INOF = 19549, //判断机器人与代码块的关系 是否需要重置代码块
        BLOCK_LOAD_SCRIPT_RESPONSE = 19550, //响应代码块执行器加载命令
        BLOCK_START_SCRIPT_RESPONSE = 19551,//响应代码块执行器开始执行命令
        START_SCRIPT_RESPONSE = 19552, //接收代码块执行反馈 开始执行
        STOP_SCRIPT_RESPONSE = 19553, //接收代码块执行反馈 停止执行
        INFORM_RUN_BLOCK_START = 19554, //通知代码块执行开始
        CODE_BLOCK_BEGIN_RUN_REPORT = 19555, //上报正在执行的代码块
        CODE_BLOCK_END_RUN_REPORT = 19556, //上报结束执行的代码块 
        OTHER_INFORM_RUN = 19557, //接收同步驾驶舱的通知 代码块开始执行
        SYNC_PROGRAM_AUTO_DRAW = 19558, //同步驾驶舱的代码块拖动
        INFORM_PROGRAME_SET_PIN = 19559,   //回报客户端加载代码块
        PROGRAM_BLOCK_LOAD_OVER = 19560,  //代码块加载完成
        OTHER_INFORM_PROGRAM_RUN = 19561,  //同步教育关卡的测试按键
        LOADING_VARIATE_BLOCK_INFO = 19562,  //加载 变量模块代码块 变量显示信息
        DELETE_VARIABLE_ITEM = 19563, //删除 变量显示模块 变量显示条目
        EDIT_VARIABLE_MESSAGE = 19564, //编辑代码块组件 通知 属性面板 显示属性
        ADD_BLOCK_VARIABLE_ITEM = 19565, //新增 变量代码块 变量显示条目
        DELETE_BLOCK_VARIABLE_ITEM = 19566, //删除 变量代码块 变量显示条目
        INFORM_VARIABLE_CARRY_UPDATE = 19567, //通知 变量模块 重置取余数字
        ASSIGN_UPDATE_BLOCK_VARIABLE = 19568, //赋值 变量代码块 重置属性显示
        REFRESH_LAYOUT_GROUP = 19569, //刷新 布局模块 重置显示内容
        INFORM_PROGRAM_CLOSE_BLOCK = 19570, //通知 编程界面 可以 关闭代码块窗口
        OPERATION_TEMPLATE_BLOCK = 19571, //加载 触发器 模板代码块
        TRIAL_OPERATION_BLOCK = 19572,  //运行 完毕 试操作 运行事件
        OPERATION_NORMAL_BLOCK = 19573, //运行 完毕 普通代码块 代码块结构体
        INFORM_TRIAL_OPERATION_RUN = 19574, //通知 教育关卡界面 完成 试操作 运行事件
        INFORM_ANEW_LOAD_BLOCK_INFO = 19575, //通知 编程界面 编辑属性时候 重新加载代码块信息
        TRIGGER_INITIALIZE_BLOCK_BUT = 19576, //触发器 发送 启动代码块信息
        TRIGGER_COURSE_INITIALIZE_BLOCK_BUT = 19577, // 课程关卡 发送 启动代码块信息
        INTO_INITIALIZE_BLOCK_WINDOWS = 19578,  // 进入  代码块 编辑 界面
        INTO_PROGRAMME_BLOCK_WINDOWS = 19579,   // 进入  代码块 编程 界面
        BLOCK_ADD_TO_WORKSPACE = 19580,   //通知 编程界面 代码块进入 编辑工具区
        BLOCK_CLOSE_OPERATION = 19581,    //通知 编程界面 代码块关闭 操作
        BLOCK_TRIAL_OPERATION_FAIL = 19582,    //通知 编程界面 代码块 试运行失败
        DRIVE_RUN_BLOCK_CONDITION = 19583,  //通知 编程界面 开始对代码块进行触发
        OPEN_TRIAL_OPERATION_WINDOW = 19584,
        INFORM_BLOCK_PROGRAMME_CLOSE = 19585,   //通知 代码块 编程界面 关闭按键
        INFORM_BLOCK_RUN_BACK = 19586, //通知 关卡界面 开始执行事件回退
        INFORM_BLOCK_RUN_CLOSE = 19587, //通知 关卡界面 代码块执行完毕所有块 关闭代码块执行
        SET_BLOCK_RUN_UI_STATE = 19588, //通知代码块执行按键更改状体
        SYNC_PROGRAM_CHANGE_DRAW = 19589, //同步教育关卡的测试按键
        INFORM_BLOCK_CAN_LOAD = 19590, //通知 教育关卡界面 代码块可以进行执行
        RUN_OVER_BACK_PROGRAME = 19591, //发送 驾驶舱代码块执行 返回编程主界面
        INFORM_OTHER_SAVE_XML = 19592, //外部保存代码从 驾驶舱 发送  编程界面更改
        INFORM_OTHER_SAVE_OVER = 19593, //编程界面更改完毕 发送  驾驶舱更改
        INFORM_OPEN_BLOCK = 19594, //通知 编程界面 打开代码块编程
        INFORM_BLOCK_BACK = 19595, //通知 编程界面 恢复
        INFORM_CAN_REPLACE_BLOCK = 19596, //通知 编程界面 判断条件出触发器执行
        INFORM_REPLACE_BLCOK = 19597,
        INFORM_SHOW_PROGRAM_BTN = 19598, //通知关卡界面展示程序界面
        INFORM_PROGRAM_CLICK_CLOSE = 19599, //通知编程界面关闭
        INFORM_STOP_RUN_BLOCK = 19600,     //发送 驾驶舱代码块执行 暂停执行事件

        EVENT_PROGRAM_MAX = 20042,//编程界面最大值

        /// <summary>
        /// The scene-mode block (20043 to 20543) holds only two events.
        /// </summary>
        EVENT_SCENE_MODE_ENTER = 20043,
        ENTITY_TOVIEW_UPDATE_PLAYER_INFO = 20044,

        EVENT_SCENE_MODE_MAX = 20543,

        /// <summary>
        /// These events sit between the scene-mode bound and EVENT_TASK_MAX. EVENT_TASK_ENTER
        /// (20549) is not the first of them, so code that tests task membership by the ENTER value
        /// does not include 20544 to 20548.
        /// </summary>
        EVENT_SCENE_RESETFINISH = 20544,
        GVIEWCMD_TOVIEW_MOVE_POS = 20545,
        EVENT_ENTITY_LOAD_FINISH = 20546,
        EVENT_LOAD_SCENEMODEL = 20547,
        EVENT_LOAD_SCENEMODEL_FINISH = 20548,
        EVENT_TASK_ENTER = 20549,  //进入任务
        TASK_UPDATE_TRACK = 20550, //更新追踪任务ui
        TASK_INSTANCE_LIST_UPDTE = 20551, //更新任务列表
        TASK_EXECUTE_SCRIPT = 20552, //执行脚本事件
        TASK_DETAILED_MESSAGE = 20553, //获取任务详细信息
        INFORM_MODEL_TASK_START = 20554, //开始运行任务
        INFORM_MODEL_TASK_OVER = 20555, //运行任务结束
        INFORM_MODEL_TASK_DETAILED = 20556, //获取任务详细信息
        INFORM_MODEL_TASK_DETAILED_OVER = 20557, //获取任务详细信息结束
        EVENT_CREATE_TASK_WINDOW = 20558,// 任务窗口创建完成
        EVENT_DESTROY_TASK_WINDOW = 20559,// 任务窗口销毁
        TASK_VM_RUN_TIME_OUT = 20560, //执行任务超时
        TASK_OVER_INFORM = 20561, //任务完成通知
        INFORM_NOW_TASK_OVER = 20562, //任务完成通知
        INFORM_TASK_WINDOW_CONFIG = 20563, //设置任务窗口配置文件
        INFORM_SHOW_TASK_WINDOW = 20564, //显示（可以被选中的）任务窗口
        TASK_SUBMIT_FINISH = 20565,//反馈任务完成
        CHANGE_TASK_WINDOW_POS = 20566, //改变任务窗口位置
        INFORM_TASK_CONTENT_SHOW_STATE = 20567, //通知task窗口显示/隐藏chane窗口
        TASK_CHILD_FINISHED = 20568, //通知task窗口完成一个子任务
        TASK_INFORM_REST_GET_BLOCK = 20569, //通知 任务界面 电量不足 本次任务通过回退
        INFORM_TASK_SHOW_TIPS_BTN = 20570, //通知任务界面展示提示界面
        INFORM_TASK_CONTINUE_EXPLORE = 20571, //通知场景任务总是执行到结束左侧任务不会变动
        INFORM_RUN_BLOCK_STOP = 20572, //关闭代码块窗口
        INFORM_TASK_AIM_NUM = 20573, //更新任务目标数量
        TASK_FAIL_INFO = 20574, //人物失败播报
        TASK_STOP_ALL_PLAY = 20575, //停止全部播报
        TASK_ADVANCED_SHOW_OVER_IMG = 20576, //进阶任务完成播报
        TASK_LOAD_GUIDE_ITEM = 20577, //加载引导条目
        TASK_GUIDE_SHOW = 20578, //加载引导条目
        TASK_GUIDE_EXIT = 20579, //点击跳过
        CLOSE_ALL_TASK_GUIDE = 20580,
        INFORM_TASK_OPEN_TIPS = 20581, //打开提示
        INFORM_LOAD_ISSUE = 20582, //加载面试教程
        TASK_ISSUE_EXIT = 20583, //面试教程退出
        TASK_CREATE_ISSUE = 20584, //任务运行时创建面试教程
        INFORM_DRIVE_TRIGGER_CONFIRM = 20585, //设置触发器执行按键
        INFORM_ISSUE_CAN_CLOSE = 20586, //设置问题界面 可以进行关闭
        INFORM_START_GUIDE_TIME = 20587, // 通知剧情界面开始 计时
        /// <summary>
        /// Bound of the task block. It is not the same as EVENT_TASK_START (29117) further down,
        /// which has a similar name.
        /// </summary>
        EVENT_TASK_MAX = 21049,

        //答题系统 
        ENTER_ANSWER = 21050 ,//进入答题系统
        /// <summary>
        /// From here on, members without a value take the previous value plus one. For example,
        /// ANSWER_QUESTID is 21051 and ANSWER_AUDIO_POS is 21060. Putting a new member in the
        /// middle moves every later one up by one, so add new ones just before ENTER_ANSWER_MAX.
        /// </summary>
        ANSWER_QUESTID , //获得问题配置ID
        ANSWER_ISRIGHT , //回答正 错
        ANSWER_CLOSE_WINDOW, //关闭答题
        ANSWER_NEXT_QUEST , //切换下一题
        ANSWER_ALL_RIGHT , //试操作全对
        ANSWER_SHAKE, //温馨提示触发
        ANSWER_STOP_SHAKE, //暂停温馨提示触发
        ANSWER_ENDDRAG_START_CHECK_SHAKE, //开启温馨提示检测
        ANSWER_RECYCLE_THOUGHTTEXT, //可回收
        ANSWER_AUDIO_POS, //移动到音效位置
        /// <summary>
        /// The explicit 21550 keeps the bound fixed no matter how many implicit members come before
        /// it.
        /// </summary>
        ENTER_ANSWER_MAX = 21550,

        EVENT_EXECUTE_ENTER = 21551,//执行流程入口
        /// <summary>
        /// These are implicit values 21552 to 21555, counted from EVENT_EXECUTE_ENTER (21551).
        /// </summary>
        EXECUTE_SCRIPT_END   , //脚本执行完毕
        EXECUTE_TAKEPHOTO_WINDOW, //创建拍照提示界面 执行完毕
        EXECUTE_UI_GUIDE_WINDOW,// 创建任务关卡过场动画界面 执行完毕
        EXECUTE_UI_GUIDE_INIT,
        //执行事件最大值
        EVENT_EXECUTE_MAX = 22051,

        EVENT_HOME_WROK_ENTER = 22052,
        //教育作业系统
        INFORM_HOME_WROK_CONFIRM, //教育作业系统提交
        INFORM_HOME_WROK_CLOSE,  //教育作业系统的关闭
        // 教育作业最大值
        EVENT_HOME_WROK_MAX = 22552,

        EVENT_PORTRAIT_SCREEN_ENTER = 22553,
        /// <summary>
        /// These are implicit values counted from 22553, so EVENT_CREATE_MEUN_WINDOW is 22554 and
        /// INFORM_MEUN_NAVIGATION_MODULE is 22564. Reordering these lines changes their numbers.
        /// </summary>
        EVENT_CREATE_MEUN_WINDOW,
        EVENT_CREATE_UNFINISHED_WINDOW,
        INFORM_PORTRAIT_SCREEN_STATE , // 通知人像主屏幕状态状改变
        INFORM_OPEN_WINDOW_OVER , // 通知界面操作完毕
        HEASVY_BRUSH_MEUN_SHOW, // 重工笔展开
        HEASVY_TOOL_SHOW, // 重工笔键使用
        CLICK_SERIESWINDOW, // 查看连线作业
        INFORM_MAIN_CHECK_URL , // 打开URL查看
        INFORM_MEUN_ITEM_CLICK , // 是否可点击
        INFORM_MAIN_STATE, // 主界面状态是否激活
        INFORM_MEUN_NAVIGATION_MODULE , // 切换模块
        // 人物屏幕最大
        EVENT_PORTRAIT_SCREEN_MAX = 23053,

        EVENT_MINE_ENIER = 23054,
        /// <summary>
        /// These are implicit values 23055 to 23057.
        /// </summary>
        EVENT_CREATE_MINE_WINDOW,
        EVENT_ROLE_MODIFY_FINISH,
        INFORM_CLOSE_CHILD_WINDOW,
        EVENT_MINE_MAX = 23554,

        //挑战模式模块
        EVENT_CHALLENGE_ENTER = 23555, // 挑战模式入口事件
        EVENT_CHALLENGE_START = 23556, // 挑战模式开始
        EVENT_CHALLENGE_END = 23557, // 挑战模式结束
        EVENT_CHALLENGE_COLLECT_COIN = 23558, // 挑战模式收集金币时触发
        EVENT_CHALLENGE_RESULT_DATA = 23559, // 挑战模式收集数据传给VIEW                       
        EVENT_CHALLENGE_MAX = 24055,

        // 小地图界面模块
        EVENT_TINYMAP_ENTER = 24056, //小地图入口
        HIDE_TINY_MAP = 24057, //小地图窗口隐藏
        SHOW_TINY_MAP = 24058, //小地图快捷按键显示
        SHOW_SET_TINY_MAP_CONFIG = 24059, //小地图配置文件显示
        DESTROY_TINY_MAP = 24060, //小地图窗口销毁
        SET_TINY_MAP_CONFIG = 24061, //小地图配置小地图窗口
        REMOVE_TINY_MAP_BUTTON = 24062, //小地图配置隐藏小地图按钮
        REQUEST_TINY_MAP_PROPERTY = 24063, //小地图请求小地图数据
        RETURN_TINY_MAP_PROPERTY = 24064, //小地图响应小地图数据
        EVENT_TINY_MAP_SET_POSITION = 24065, //更改小地图位置
        DISABLE_TINY_MAP = 24066, //小地图禁用
        ENABLE_TINY_MAP = 24067, // 小地图启用
        EVENT_TINYMAP_MAX = 24556,


        // Web界面模块
        EVENT_WEBVIEW_ENTER = 24557, // Web入口
        /// <summary>
        /// These are implicit values 24558 to 24563, counted from EVENT_WEBVIEW_ENTER.
        /// </summary>
        EVENT_CREATE_WEBVIEW_WINDOW, //通知创建Web界面
        INFORM_WEBVIEW_CONFIG, //配置Web界面
        INFORM_WEBVIEW_CLOSE_WINDOW, //通知关闭Web界面
        WEBVIEW_CLOSE_INFORM, //通知已经成功关闭Web界面
        INFORM_WEB_PAY_SUCCESS, //通知Web支付成功
        INFORM_WEB_EXECUTE_OVER, //通知执行完成
        EVENT_WEBVIEW_MAX = 25057,


         //分享模块
        EVENT_SHARE_ENTER = 25058, // 分享入口
        /// <summary>
        /// This is an implicit value, 25059.
        /// </summary>
        EVENT_CREATE_SHARE_WINDOW, //通知创建分享界面
        EVENT_SHARE_MAX = 25558,


        //热更新模块
        EVENT_HOTUPDATE_ENTER = 25559,//热更新入口
        /// <summary>
        /// These are implicit values 25560 to 25563. The order matters, because HOT_UPDATE_FINISH
        /// is defined by its position.
        /// </summary>
        EVENT_UPDATE_COMMON, //通知热更新
        HOT_UPDATE_FINISH, //热更新结束
        HOT_UPDATE_CREATE_WAITWINDOW, //创建热更新等待界面
        HOT_UPDATE_CLOSE_WAITWINDOW, //关闭热更新等待界面
        EVENT_HOTUPDATE_MAX = 26059,


        //小游戏通用模块 
        EVENT_MINIGAME_ENTER = 26060,//小游戏入口
        /// <summary>
        /// These are implicit values counted from 26060. The lines run through the game states in
        /// order, from EVENT_MINIGAME_INIT at 26061 to EVENT_MINIGAME_PRATICE_CREATE_OVER at 26077.
        /// Adding a member in between shifts every state after it.
        /// </summary>
        EVENT_MINIGAME_INIT, //小游戏实例初始化
        EVENT_MINIGAME_READY, //小游戏进入准备状态
        EVENT_MINIGAME_COUNTDOWN,  //小游戏进入倒数状态
        EVENT_MINIGAME_GAME,  //小游戏进入游戏状态
        EVENT_MINIGAME_END,  //小游戏进入结算状态
        EVENT_MINIGAME_SETTLEMENT,//小游戏结算
        EVENT_MINIGAME_PAUSE, //小游戏暂停
        EVENT_MINIGAME_CHECHK_FINISH,//小游戏查询结算完成  
        EVENT_MINIGAME_SETTLEMENT_INIT, //小游戏结算面板初始化
        EVENT_MINIGAME_SETGAMESTATE, //开始影藏倒计时 
        EVENT_MINIGAME_FINISH, //小游戏完成
        EVENT_MINIGAME_SCHULT_AGAIN_CONFIM,//透视小游戏确认再来一次
        EVENT_MINIGAME_SCHULT_AGAIN_CANCEL,//透视小游戏取消再来一次
        EVENT_MINIGAME_SCHULT_BEST_TIME,//透视小游戏设置最佳成绩  
        EVENT_MINIGAME_SCHULT_REPORT,//透视小游戏数据上报设置
        EVENT_MINIGAME_SCHULT_DIFFICULTY, //透视游戏难度选择
        EVENT_MINIGAME_PRATICE_CREATE_OVER,//立体模型切割创建完毕
        EVENT_MINIGAME_MAX = 26560,



        //家长锁模块
        EVENT_CHILDLOCK_ENTER = 26561,//家长锁入口
        /// <summary>
        /// This is an implicit value, 26562.
        /// </summary>
        INFORM_CHILD_LOCK_SUCCESS_VERIFY,//成功验证
        EVENT_CHILDLOCK_MAX = 27061,

        //主界面模块
        EVENT_MAIN_ENTER = 27062,//主界面入口
        /// <summary>
        /// These are implicit values: MAIN_SUCCESS_VERIFY is 27063 and MAIN_HIDE is 27064. The name
        /// MAIN_SUCCESS_VERIFY is separate from INFORM_CHILD_LOCK_SUCCESS_VERIFY.
        /// </summary>
        MAIN_SUCCESS_VERIFY,//成功验证
        MAIN_HIDE,//主界面隐藏
        EVENT_MAIN_MAX = 27562,

        //电脑组成知识
        EVENT_COMPUTERCONSTITUTION_ENTER = 27563, //入口
        /// <summary>
        /// These are implicit values 27564 to 27567.
        /// </summary>
        INSTALL_NEXT_STEP,//安装步骤推进
        SHOW_MODEL_INTRO, //模型介绍
        STEP_MODEL_PU, //组装步骤模型上移
        SPECIAL_STEP, //特殊组装操作  gpu直接与散热器连接
        EVENT_COMPUTERCONSTITUTION_MAX = 28063, //电脑组成知识最大值

        //补险场景
        EVENT_BUXIAN_ENTER = 28064, //入口
        /// <summary>
        /// These are implicit values 28065 to 28069.
        /// </summary>
        BUXIANCO,//补险检查
        BUXIANOP, //补险操作
        SHOW_BX_MODEL_INTRO, //模型介绍
        SELECT_BX_TOOL, //选择补险工具
        PLAY_TINELINE, //播放时间线
        EVENT_BUXIANCO_MAX = 28564, //补险场景最大值

        //组装机器人
        EVENT_SHANGJIA_ENTER = 28565, //入口
        /// <summary>
        /// These are implicit values 28566 to 28571.
        /// </summary>
        COMMON_MODEL, //公共模型
        STEP_FINISH, //组装步骤完成
        EXAM_SUB,//考核提交判断
        EXAM_SHOW,//显示考核界面
        EXAM_CLOSE,//关闭考核界面
        CLICK_TIP, //点击小红点界面关闭
        EVENT_SHANGJIA_MAX = 29065, //组装机器人知识上架最大值

        /// <summary>
        /// From here to the end there are no ENTER or MAX markers, and values run in a row from
        /// 29066 to 29149. A new module block should start above the last value here, not inside
        /// this run.
        /// </summary>
        EVENT_CRATE_UIHIGHLIGHT = 29066,// 创建UIHighLight
        EVENT_CLOSE_UIHIGHLIGHT = 29067,// 关闭UIHighLight
        /// <summary>
        /// The painting events run from 29068 to 29081.
        /// </summary>
        EVENT_PAINT_TASK = 29068,  //完成一步喷涂操作
        EVENT_TOOLCLEAR = 29069,//清空  
        EVENT_PAINT_FINISH = 29070,//完成喷涂
        EVENT_QUESTION_OPEN = 29071,//打开问题界面
        EVENT_QUESTION_FINISH = 29072, //问题结算
        EVENT_PAINT_FINISH_CAPTURE = 29073, //立体返回清除结果  
        EVENT_PAINT_COLOR = 29074, //喷涂颜色
        EVENT_GO_OFF = 29075, //启动关闭组件 
        EVENT_UNDO = 29076, //撤销
        EVENT_REDO = 29077, //重做
        EVENT_SWITCH_BRUSHES = 29078, //切换笔刷
        EVENT_SWITCH_TEXTURE = 29079, //切换贴花
        EVENT_WIPECLEQN_ON = 29080, //擦除开
        EVENT_WIPECLEQN_OFF = 29081, //擦除关

        //原来编程横版逻辑
        EVENT_BLACKSCREENWINDOW_FINISH = 29082,//黑屏窗口显示完成
        EVENT_PLAYANIMATION = 29083,  //AVATAR动画
        EVENT_PLAYAVATAR = 29084, //AVATAR播放
        EVENT_AVATARPOSE = 29085, //鼠标姿态
        EVENT_CAMERAID = 29086, //切换摄像机
        EVENT_HIDEBUT = 29087, //隐藏返回脚本发送时候隐藏的UI
        EVENT_CHANGE_LANGUAGE = 29088, //中英语切换入口
        EVENT_CHANGE_LANGUAGEAFTER = 29089, //中英语切换完事
        EVENT_CREATE_LOGINWINDOW = 29090, //创建登录窗口
        EVENT_CREATE_MAINWINDOW = 29091, //创建主界面窗口事件 
        EVENT_CREATE_TRANSLATEWINDOW = 29092, //创建翻译主界面窗口事件
        EVENT_CRATE_TOPMAINWINDOW = 29093,//创建顶端窗口
        EVENT_CREATE_INTRODUCEWINDOW = 29094,//创建了解窗口
        EVENT_CREATE_MAKINGWINDOW = 29095,//创建制作界面主窗口事件

        EVENT_CREATE_TOOLWINDOW = 29096, //创建工具界面  
        EVENT_CREATE_STARTMAKEWINDOW = 29097,//开始制作注入关卡数据
        EVENT_CRATE_DIALOGUEWINDOW = 29098,//创建导演界面
        EVENT_CRATE_XIANGQINGWINDOW = 29099,//创建详情信息界面
        EVENT_CLOSE_XIANGQINGWINDOW = 29100,//关闭详情信息界面
        EVENT_OPEN_XINGQINGBTN = 29101,//打开了解按键
        EVENT_CLOSE_XINGQINGBTN = 29102,//关闭了解按键
        EVENT_OPEN_JIESHAO = 29103,//打开了解按键


        EVENT_CRATE_TOOLWINDOW = 29104,//创建工具界面
        EVENT_CLOSE_TOOLWINDOW = 29105,//关闭工具界面

        EVENT_CRATE_QUESTIONWINDOW = 29106,  //创建问题界面
        EVENT_CLOSE_QUESTIONWINDOW = 29107,  //关闭问题界面

        EVENT_OPEN_LOGOWINDOW = 29108,//开启登录界面

        EVENT_CRATE_BLACKSCREENWINDOW = 29109,  //创建黑屏界面
        EVENT_CLOSE_BLACKSCREENWINDOW = 29110,//关闭黑屏界面

        EVENT_CRATE_SETTINGSWINDOW = 29111,//创建设置界面
        EVENT_CRATE_HELPWINDOW = 29112,//创建帮助界面 

        EVENT_CRATE_SHOWCASEWINDOW = 29113,//创建橱窗界面
        EVENT_CRATE_SCORESWINDOW = 29114,//创建得分窗口界面
        EVENT_CLOSE_SCORESWINDOW = 29115,//关闭得分窗口界面
        EVENT_CRATE_BOOKWINDOW = 29116,
        /// <summary>
        /// This is a different event from EVENT_TASK_ENTER (20549) in the task block, even though
        /// the names are close.
        /// </summary>
        EVENT_TASK_START = 29117,
        EVENT_TASK_FINISH = 29118,//关卡任务加载次步骤完成
        EVENT_OPERATE_FINISH = 29119,
        EVENT_ANPC_OPERATEBYID = 29120,//光标播放TASKNPC动作
        EVENT_ANPC_AUDIOID = 29121,//解说ID
        EVENT_ANPC_STOPAUDIO = 29122, //停止TASKNPC播放任务

        EVENT_TASK_STARTSINGELE = 29123,
        EVENT_TASK_START_FINISH = 29124,//关卡任务加载次步骤完成
        EVENT_TASKTYPE = 29125,       //设置任务类型
        EVENT_HIDE_NPC = 29126,       //任务流程去掉UInpc

        /// <summary>
        /// The course-step events are numbered in their comments as steps 1 to 17. Their enum
        /// values follow the same order, from 29127 upward.
        /// </summary>
        EVENT_CAMERA_MOVE = 29127,  //课程事件1  相机移动到指定的位置
        EVENT_SHOWCASE_QIBAN = 29128,  //课程引导2  橱窗界面模拟鼠标滑动至起搬位置
        EVENT_CLICKBUTTON_TOOL = 29129,  //课程引导3  选择工具箱工具（操作：用于场景中摄像机控制）
        EVENT_QUESTIONANSWER = 29130,  //课程引导4  问题界面直接答题，允许答错  
        EVENT_OUTLINE = 29131, //课程事件5  加载模型轮廓及缝
        EVENT_MIAOBIANCON = 29132, //课程事件6  加载预设描边控制器 
        EVENT_ADDQIBAN = 29133, //课程事件7 添加起搬动作 
        EVENT_CLEARQIBAN = 29134, //课程事件8 清除起搬动作 
        EVENT_WATEROFF = 29135, //课程事件9 关闭水波纹效果 
        EVENT_WATERON = 29136,  //课程事件10 开启水波纹效果 
        EVENT_MOUSESTATE = 29137, //课程事件11 选择鼠标模型
        EVENT_MOUSETOOLYES = 29138,  //课程事件12 引导选择正确的剔除工具
        EVENT_MOUSECOLORSTATE = 29139,  //课程事件13 引导选择正确的侧边上色工具
        EVENT_LIGHT_SHOU = 29140,  // 课程事件14  开启手持器灯光
        EVENT_HANZHUAN_SHOU = 29141,//课程事件15  开启测厚转手持器灯光
        EVENT_MAOBIZANQI = 29142,  //课程事件16  开启毛笔展旗效果
        EVENT_MAOBIZANQI_FFINISH = 29143,  //课程事件17  关闭毛笔沾色
        EVENT_ALLTASK_FFINISH = 29144,  //课程事件 所有任务已完成
        EVENT_CHANGEMODEL_POS = 29145,  //课程事件 换模型位置
        EVENT_RESTORE_POS = 29146,       //课程事件 回归位置
        EVENT_UISET = 29147,       //课程事件 设置UI 
        EVENT_CLICKTOOLDESK = 29148,       //课程事件 工具桌引导
        EVEVT_HIDE_DESKOBJ = 29149,       //课程事件 隐藏物体
    }
}
