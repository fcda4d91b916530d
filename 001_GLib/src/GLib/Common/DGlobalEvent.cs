/*
 * Assigns integer ids to global events, covering resource and scene loading, login, creature and
 * entity changes, code execution, networking, app focus, and camera and field-of-view changes.
 * Every value shown is distinct. They run from 1 to 77 with 14 left out, and EVENT_ALL_MAXID
 * stands apart at 1000. Being const, each value is compiled into the code that uses it, so
 * changing a number means rebuilding that code too.
 */
using UnityEngine;

namespace GLib.Common
{
    public class DGlobalEvent
    {
        //!  #消息事件
        /*!
          \param EVENT_LOADER_FAIL 资源加载失败
        */
        public const int EVENT_LOADER_FAIL = 1;
        public const int EVENT_STATE_CHANGE = 2;
        public const int EVENT_EXIT_GAME_STATE = 3;
        /// <summary>
        /// Scene loading uses four consecutive ids, 4 to 7: finish, start, progress and tips.
        /// </summary>
        public const int EVENT_SCENE_LOAD_FINISH = 4;
        public const int EVENT_SCENE_LOAD_START = 5;
        public const int EVENT_SCENE_LOAD_PROGRESS = 6;
        public const int EVENT_SCENE_LOAD_TIPS = 7;
        public const int EVENT_OP_PRESS = 8; //操作物品正在按压
        public const int EVENT_HERO_MOVE = 9; // 角色移动
        public const int EVENT_HERO_OPERATE_STATE = 10;//切换角色操作状态
        public const int EVENT_HERO_BLINK_STATE = 11;//切换角色角色眨眼属性
        public const int EVENT_TOUCHPAD_CONTROLLER = 12;//控制摇杆输入
        /// <summary>
        /// The value 14 is skipped between the camera shake and camera pose ids.
        /// </summary>
        public const int EVENT_CAMERA_SHAKE = 13;
        public const int EVENT_CAMERA_POSE = 15;
        /// <summary>
        /// Stage start and end, then preload progress and finish, take 16 to 19.
        /// </summary>
        public const int EVENT_STAGE_START = 16;
        public const int EVENT_STAGE_END = 17;
        public const int EVENT_RESOURCE_PRELOAD_PROGRESS = 18;
        public const int EVENT_RESOURCE_PRELOAD_FINISH = 19;

        public const int EVENT_SCENE_LOAD_MESSAGE = 20;
        public const int EVENT_STAGE_LOADING = 21;
        /// <summary>
        /// The login flow ids run from 22 to 25. The logout, failure and timeout ids are defined
        /// further down as 58, 64 and 68.
        /// </summary>
        public const int EVENT_EXIT_LOGIN_STATE = 22;
        public const int EVENT_LOGIN_STATE_CHANGE = 23;
        public const int EVENT_LOGIN_STATE_REGISTER_OK = 24;
        public const int EVENT_LOGIN_STATE_LOGIN_SUCCESS = 25;
        /// <summary>
        /// Creature and entity lifecycle ids start here and continue, with other ids mixed in, up
        /// to EVENT_CREATURE_DIE at 40.
        /// </summary>
        public const int EVENT_CREATURE_STARTMOVE = 26;//开始移动
        public const int EVENT_CREATURE_DONEMOVE = 27;//移动完成
        public const int EVENT_SYSTEM_DESTORYZONE = 28;
        public const int EVENT_PERSON_CREATEHERO = 29;// 创建英雄
        public const int EVENT_PERSON_DESTROYHERO = 30;// 销毁英雄
        public const int EVENT_PERSON_CREATENOTHERO = 31;
        public const int EVENT_PERSON_CREATE = 32;//创建角色
        public const int EVENT_ENTITY_CREATEENTITY = 33;//创建Entity
        public const int EVENT_ENTITY_DESTROYENTITY = 34;//删除Entity
        public const int EVENT_CREATURE_PRE3DMOVE = 35;//预先处理移动逻辑
        public const int EVENT_SELECTROLE_FINISH = 36;//选择角色界面完成选择
        public const int EVENT_CREATURE_ADDBUFF = 37; //增加BUFF
        public const int EVENT_CREATURE_REMOVEBUFF = 38; //移除BUFF
        public const int EVENT_ENTITY_UPDATEPROP = 39;//Entity属性发生变化时候触发
        public const int EVENT_CREATURE_DIE = 40; //生物death                                   
        public const int EVENT_PERSON_FIGHT_MODE_ENTER = 41; //进入焦点模式
        public const int EVENT_PERSON_FIGHT_MODE_EXIT = 42; //退出焦点
        public const int EVENT_SKILL_STATE_NORMAL = 43; //技能准备阶段 正常攻击
        public const int EVENT_SYSTEM_BUILDZONE = 44;
        public const int EVENT_EXIT_GAMELOGIN_STATE = 45;
        public const int EVENT_CHANGE_ROLE = 46;
        /// <summary>
        /// The ids from 47 to 53 drop the EVENT_ prefix but share the same number space as the
        /// events around them.
        /// </summary>
        public const int EXECUTE_RECIVE_OPCODE = 47;
        public const int EXECUTE_FAIL = 48;
        public const int EXECUTE_LOGIC_FINISH = 49;
        public const int EXECUTE_SUCCESS = 50;
        public const int BLOCK_SEGMENT_END_RUN = 51;
        public const int EXECUTE_MOVETO_SC = 52;
        public const int EXECUTE_RECIVE_CELLOPCODE = 53;
        public const int EVENT_QUIT_SCENE = 54;
        public const int EVENT_ALL_LOGIN_SUCCESS = 55;  //登陆大厅服和游戏服全部成功
        public const int EVENT_SERVER_READY_SUCCESS = 56;
        public const int EVENT_APP_MY_SUCCESS = 57;

        public const int EVENT_LOGIN_OUT = 58;  //退出

        public const int EVENT_SCENE_COREMODEL_INFO = 59;
        /// <summary>
        /// Ids 60 to 62 cover network reconnection and the scene refresh that follows it.
        /// </summary>
        public const int EVENT_NET_RECONNECTED = 60;
        public const int EVENT_NET_CONNERCT = 61;   //网络状态的重连
        public const int EVENT_RECONNECTED_REFRESH_SCENE = 62;   //重连刷新场景
        public const int INFORM_GO_BACK_MEUN_NOT_LOGINOUT = 63;//返回菜单界面但不重新登入

        public const int EVENT_LOGIN_FAIL = 64;   //登陆服务器验证失败
        /// <summary>
        /// Ids 65 to 67 track the app moving to the foreground, moving to the background, and
        /// staying in the background too long.
        /// </summary>
        public const int PRODUCT_IN_FRONT_DESK = 65;//产品到前台
        public const int PRODUCT_IN_BACKSTAGE = 66;//产品到后台
        public const int PRODUCT_EXCEED_BACKSTAGE_TIME = 67;//产品到后台超时
        public const int EVENT_LOGIN_EXCEED_TIME = 68;   //登陆服务器超时
        public const int EVENT_HERO_BLINK_START = 69;   //眨眼开始
        public const int EVENT_HERO_BLINK_END = 70;   //眨眼结束
        public const int EVENT_SCENE_OBJLOAD_FINISH = 71;   //其他资源加载完成
        public const int EVENT_CAMERA_LOCK=72;//锁定摄像机
        public const int EVENT_CAMERA_VIEW = 73;//摄像机变换
        public const int EVENT_FIELD_VIEW_WORK_ON = 74;   //视野变化开启是否显示场景物品
        public const int EVENT_FIELD_CAMERAPOS = 75;   //事件派发 摄像机坐标改变

        public const int EVENT_FIELD_VIEW_RESET = 76;   //视野变化关闭 还原场景物品状态
        public const int EVENT_VIDEOPATH = 77; //拍照与录像 视频播放路径
        /// <summary>
        /// Set far above the largest event id, 77, leaving a wide gap between them.
        /// </summary>
        public const int EVENT_ALL_MAXID = 1000;
    }
}
