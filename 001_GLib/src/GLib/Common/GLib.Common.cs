/*
 * Declares the shared numeric vocabulary of GLib.Common: entity and skill option codes, entity,
 * event and message ids, login, load and update stages, UI and scene codes, plus one small struct
 * and the interfaces that modules implement for capture, movement, download, buffs, bullets,
 * effects and creatures. Nothing here runs by itself. The enums hold only values, and the
 * interfaces only declare members. Some enums are bit masks that callers combine with OR and test
 * with AND, while others are plain sequences whose trailing Max or MaxID member equals the count
 * of the real entries. EventID borrows three of its values from ViewLogicDef and EMSOURCE_TYPE.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
namespace GLib.Common
{
    /// <summary>
    /// Bit mask stored as uint, so flags combine with OR; for example flagVisible | flagSelectable
    /// | flag2D gives 7. Values 128 and 512 are not assigned here, so their bits carry no name in
    /// this enum.
    /// </summary>
    [Flags]
    public enum EntityFlags : uint
    {
        flagVisible = 1,
        flagSelectable = 2,
        flag2D = 4,
        flag3D = 8,
        flagDrawFilename = 16,
        flagDrawName = 32,
        flagDrawResId = 64,
        flagHide = 256,
        flagDrawHP = 1024,
        HAS_SHADOW = 2048,
    }
    /// <summary>
    /// Each value is a distinct power of two, so members can be OR-combined and tested with AND.
    /// Because the enum lacks [Flags], ToString on a combined value such as 3 prints the number
    /// rather than a name list.
    /// </summary>
    public enum EntityFlagsEx
    {
        exflagDenseOptimize = 1,
        exflagMove = 2,
        exflagRapidMove = 4,
        exflagPerfOptimize = 8,
        exflagFilteHide = 16,
        exflagDead = 32,
        exflagActiveTitle = 16384,
        SHOW_DISPLAY_ON_SHOW_ONLY = 32768,
    }
    /// <summary>
    /// Slot0 to Slot17 equal their own index, and None is -1. A slot is valid when it is at least 0
    /// and below Slot_Max. A new field of this type defaults to Slot0, not None.
    /// </summary>
    public enum ESkillSlot
    {
        None = -1,
        Slot0 = 0,
        Slot1 = 1,
        Slot2 = 2,
        Slot3 = 3,
        Slot4 = 4,
        Slot5 = 5,
        Slot6 = 6,
        Slot7 = 7,
        Slot8 = 8,
        Slot9 = 9,
        Slot10 = 10,
        Slot11 = 11,
        Slot12 = 12,
        Slot13 = 13,
        Slot14 = 14,
        Slot15 = 15,
        Slot16 = 16,
        Slot17 = 17,
        /// <summary>
        /// Equals the number of real slots (18), so an array of length (int)Slot_Max has one
        /// element per slot.
        /// </summary>
        Slot_Max = 18,
    }
    /// <summary>
    /// Members number implicitly from 0, and MaxID is 6, the count of the real select types. The
    /// range, center and camp enums below follow the same pattern, with MaxID values of 4, 2 and 3.
    /// </summary>
    public enum ESkillSelectType
    {
        SkillSelectType_NoSelect = 0,
        SkillSelectType_SelectPos,
        SkillSelectType_SelectEntity,
        SkillSelectType_SelectFace,
        SkillSelectType_SelectFaceEx,
        SkillSelectType_SelectAngle,
        SkillSelectType_MaxID,
    }
    public enum ESkillRangeType
    {
        SkillRangeType_Single = 0,
        SkillRangeType_Circle,
        SkillRangeType_Rect,
        SkillRangeType_Sector,
        SkillRangeType_MaxID,
    }
    public enum ESkillCenterType
    {
        SkillCenterType_Myself = 0,
        SkillCenterType_Target,
        SkillCenterType_MaxID,
    }
    public enum ESkillCampType
    {
        SkillCampType_NoCamp = 0,
        SkillCampType_Enmity,
        SkillCampType_Amity,
        SkillCampType_MaxID,
    }
    /// <summary>
    /// Bit mask with eleven consecutive bits from 1 to 1024. For example, SGO_NearAttack |
    /// SGO_NoDistCheck is 65, and a test such as (opt &amp; SGO_Fly) != 0 checks a single option.
    /// </summary>
    [Flags]
    public enum ESkillGeneralOption
    {
        SGO_NearAttack = 1,
        SGO_PreSelTarget = 2,
        SGO_OrderViewId = 4,
        SGO_LongRange = 8,
        SGO_ClientGoFirst = 16,
        SGO_NoAutoAmity = 32,
        SGO_NoDistCheck = 64,
        SGO_Strike = 128,
        SGO_Fly_Jump = 256,
        SGO_ClientFindTgt = 512,
        SGO_Fly = 1024,
    }
    public enum EDamageEffectType
    {
        DamageEffectType_None = 0,
        DamageEffectType_Fall = 1,
        DamageEffectType_Back = 2,
        DamageEffectType_Fly = 3,
        DamageEffectType_MaxID = 4,
    }
    public enum EDeathEffectType
    {
        DeathEffectType_Normal = 0,
        DeathEffectType_Fly = 1,
        DeathEffectType_Crack = 2,
    }
    /// <summary>
    /// Every member after None takes the next implicit number, ending with LuaCommonEx at 39 and
    /// Max at 40. Inserting a member in the middle renumbers everything after it, which changes any
    /// value already stored or sent as an int.
    /// </summary>
    public enum EHandleCommandType
    {
        None = 0,
        Attack,
        AutoCollectOrKill,
        Close,
        PickUp,
        Pursuit,
        Seek,
        Talk,
        Travel,
        VisitMast,
        RunLua,
        AutoPopCollectTaskDialog,
        AutoPopCurTask,
        MovetoAutoPantTree,
        WaitTime,
        EntityDead,
        Turn,
        PickUpToServer,
        Jump,
        Zoom,
        SetColor,
        PlayAnimated,
        Show,
        Deformed,
        Invite,
        SetThrust,
        Loading,
        ShowManualController,
        HideManualController,
        SetChooseRobot,
        MCUnbindRobot,
        Error,
        Script,
        DrivingTo,
        AIClose,
        PlaySound,
        SetTimeline,
        UIGuide,
        OpenTinyMap,
        LuaCommonEx,
        Max,
    }
    /// <summary>
    /// Plain value type with three uint ids. A default instance has all three set to 0, and copies
    /// are independent.
    /// </summary>
    public struct EffectViewExtraInfo
    {
        public uint srcViewID;
        public uint targetViewID;
        public uint feedbackID;
    }
    /// <summary>
    /// None is -1 and Stand is 0, so an uninitialised EntityState field reads as Stand rather than
    /// None.
    /// </summary>
    public enum EntityState
    {
        None = -1,
        Stand = 0,
        Run = 1,
        Dead = 2,
        Rider = 3,
        Roration = 4,
        Hurt = 5,
        Fight = 6,
        MaxCount = 7,
        Any = 8,
        JUMP = 9,
        State_Trap = 10,
        Tank = 11,
    }
    /// <summary>
    /// Values skip from 2 to 9, 19, 20 and 21, so parts cannot be walked by incrementing an int.
    /// Skeleton is another name for the body's value, 0.
    /// </summary>
    public enum EntityParts
    {
        EntityPart_Body = 0,
        EntityPart_Manteau = 1,
        EntityPart_SingleWeaponR = 2,
        EntityPart_DoubleWeaponL = 9,
        EntityPart_DoubleWeaponR = 19,
        EntityPart_Max = 1,
        Wing = 20,
        BIND = 21,
        /// <summary>
        /// The body is the skeleton: a scene model's body part (GHelp.GetCreateEntityViewID) is
        /// loaded as the creature's skeleton.
        /// </summary>
        Skeleton = EntityPart_Body,
    }
    /// <summary>
    /// Implicit numbering from 0, with ETriggerType_Max equal to 4, the number of entries including
    /// None.
    /// </summary>
    public enum ETriggerType
    {
        ETriggerType_None = 0,
        ETriggerType_Date,
        ETriggerType_Timer,
        ETriggerType_CommonEvent,
        ETriggerType_Max,
    }
    public enum ELightingEffectID : uint
    {
        SnapNode = 1001,
        Fly_Test = 3001,
        Fly_Coin = 3002,
    }
    /// <summary>
    /// Every id is explicit and consecutive from 1001 to 1048, so a new id would continue at 1049.
    /// Leaving a gap or reusing a number would make two messages compare equal.
    /// </summary>
    public enum EntityLogicDef
    {
        INVALID_ENTITY_ID = 1001,
        ENTITY_TOVIEW_VISABLE = 1002,
        ENTITY_TOVIEW_MOVETO = 1003,
        ENTITY_TOVIEW_SYNC_POS = 1004,
        ENEITY_GAME = 1005,
        ENTITY_TWEENPLAYER_STOP = 1006,
        ENTITY_TOVIEW_MOVE_POS = 1007,
        ENTITY_TOVIEW_PLAY_ANIMATION = 1008,
        ENTITY_TOVIEW_TITLEPART_FORMAT = 1009,
        ENTITY_TOVIEW_TITLEPART_FORMAT_LIST = 1010,
        ENTITY_TOVIEW_TITLEPART_VISIABLE = 1011,
        ENTITY_TOVIEW_SHOWNPCSYMBOL = 1012,
        ENTITY_TOVIEW_HIDENPCSYMBOL = 1013,
        ENTITY_TOVIEW_SHOW_CHAT = 1014,
        ENTITY_TOVIEW_HIDE_CHAT = 1015,
        ENTITY_TOVIEW_ADD_LIGHTING = 1016,
        ENTITY_TOVIEW_REMOVE_LIGHTING = 1017,
        ENTITY_TOVIEW_CHANGE_SKIN = 1018,
        ENTITY_TOVIEW_ENTER_TANK = 1019,
        ENTITY_TOVIEW_LEAVE_TANK = 1020,
        ENTITY_TOVIEW_ENTITY_DEAD = 1021,
        ENTITY_TOPINFO_CHANGE = 1022,
        ENTITY_ROTATION = 1023,
        ENTITY_JUMP = 1024,
        ENTITY_ZOOM = 1025,
        ENTITY_SETCOLOR = 1026,
        ENTITY_PLAYANIMATED = 1027,
        ENTITY_DEFORMED = 1028,
        ENTITY_INVITE = 1029,
        ENTITY_TALK = 1030,
        ENTITY_SETTHRUST = 1031,
        ENTITY_LOADING = 1032,
        ENTITY_TOVIEW_TURN_TO_DIRECTION = 1033,
        ENTITY_TOVIEW_BREAK_ATTACK_ANIMATION = 1034,
        ENTITY_TOVIEW_MOVE_BY_ANGLE = 1035,
        ENTITY_MOVE_END = 1036,
        ENTITY_ROTATION_BY_ONE = 1037,
        ENTITY_BULLET_BREAK = 1038,
        ENTITY_SET_CAMERA_FOLLOW = 1039,
        ENTITY_WATER_FLOODING = 1040,
        ENTITY_SHOW_TEXT_IN_LED = 1041,
        ENTITY_STOP_MOVE_OPCODE = 1042,
        ENTITY_TIMELINE_INFO = 1043,
        ENTITY_TIMELINE_DESTORY = 1044,
        ENTITY_TIMELINE_STOPED = 1045,
        ENTITY_SET_UI_CAMERA_SHOW = 1046,
        ENTITY_STEVEDOINGS_INSTALL = 1047,
        ENTITY_STEVEDOINGS_REMOVE = 1048,
    }
    /// <summary>
    /// None is -1 and the appearance numbers run from 0 to 5, so a default field is EA_Num_0.
    /// </summary>
    public enum EntityAppearance
    {
        None = -1,
        EA_Num_0 = 0,
        EA_Num_1 = 1,
        EA_Num_2 = 2,
        EA_Num_3 = 3,
        EA_Num_4 = 4,
        EA_Num_5 = 5,
    }
    /// <summary>
    /// Implicit numbering from 0 makes None the default, and Jumping through OverObstacle follow as
    /// 1 to 4.
    /// </summary>
    public enum EntityJumpDef
    {
        None,
        Jumping,
        JumpSuccess,
        JumpFail,
        OverObstacle,
    }
    public enum EntityHPColor : uint
    {
        EHPColor_None = 0,
        EHPColor_Red = 1,
        EHPColor_Green = 2,
        EHPColor_Blue = 3,
    }
    /// <summary>
    /// Numbered implicitly from 1, ending with EVENT_MAIN_CAMERA_RENDER_MODE_CHANGED at 16, then
    /// explicit 30081 to 30085 for the chat and key ids. E_HeroMove takes SOURCE_TYPE_SYSTEM, which
    /// is 2, the same value as EVENT_ENTITY_REVIVE. The two therefore compare equal, and one switch
    /// statement cannot use both as case labels.
    /// </summary>
    public enum EventID
    {
        EVENT_ENTITY_DEAD = 1,
        EVENT_ENTITY_REVIVE,
        EVENT_ENTITY_DESTROYED,
        EVENT_ENTITY_CREATED,
        EVENT_OTHER_HERO_CREATED,
        EVENT_MAIN_HERO_CREATED,
        EVENT_MAIN_HERO_DESTROYED,
        EVENT_ENTITY_CREATURE_PROPETY_CHANGED,
        EVENT_ENTITY_ENTER_VIEW,
        EVENT_ENTITY_LEAVE_VIEW,
        EVENT_ENTITY_SKIN_CHANGED,
        EVENT_BATTLE_ENTERED,
        EVENT_BATTLE_LEAVED,
        EVENT_BATTLE_READY,
        EVENT_QUALITY_SETTING_CHANGED,
        EVENT_MAIN_CAMERA_RENDER_MODE_CHANGED,
        // Ids named elsewhere: the photo ids are ViewLogicDef's, forced logout is the abnormal
        // logout GHelp fires; the rest have their own numbers.
        EVENT_GETPHOTOPATH = (int)ViewLogicDef.GET_SYSTEMPHOTO_PATH,
        /// <summary>
        /// Cast values must be compile-time constants, so these follow ViewLogicDef. If any of them
        /// matched another EventID number, both names would map to the same value without a
        /// compiler error.
        /// </summary>
        EVENT_GETPHTOTEXTURE = (int)ViewLogicDef.GET_SYSTEMPHOTO_TEXTURE,
        Event_ForceLogout = (int)ViewLogicDef.INFORM_FORCED_LOGIN_OUT,
        EVENT_CHAT_SENDIMAGE = 30081,
        Event_Level_LoadFromDecodeOuter = 30082,
        Event_ExecuteBaseAction = 30083,
        Event_StopPratice = 30084,
        ES_KEYPRESS = 30085,
        // A source type (EMSOURCE_TYPE's system source), not an event id.
        E_HeroMove = (int)EMSOURCE_TYPE.SOURCE_TYPE_SYSTEM,
    }
    /// <summary>
    /// Bit values 1, 8, 64 and 128, with no [Flags] attribute. All four OR-ed together give 201,
    /// which still fits in a byte such as MoveTo's bFlag parameter.
    /// </summary>
    public enum EM3DMoveFlag
    {
        EM3DMoveFlag_FollowPath = 1,
        EM3DMoveFlag_SpeedUp = 8,
        EM3DMoveFlag_ServerSpeedUp = 64,
        EM3DMoveFlag_ServerFrameSyn = 128,
    }
    /// <summary>
    /// Explicit values from 1 to 26 with no gaps, so no member equals 0 and a default field holds
    /// an unnamed value.
    /// </summary>
    public enum EMActionType
    {
        Move = 1,
        UseSkill = 2,
        Turn = 3,
        Jump = 4,
        Zoom = 5,
        SetColor = 6,
        PlayAnimated = 7,
        Deformed = 8,
        Show = 9,
        Invite = 10,
        Talk = 11,
        SetThrust = 12,
        Loading = 13,
        FindByType = 14,
        FindEnemies = 15,
        FindFriends = 16,
        FindHazards = 17,
        FindItems = 18,
        FindNearest = 19,
        FindNearestEnemy = 20,
        FindNearestItem = 21,
        DistanceTo = 22,
        ModifyVar = 23,
        GetVar = 24,
        SetSgnal = 25,
        GetSgnal = 26,
    }
    public enum CommandsType
    {
        Default,
        EntityProperty,
    }
    /// <summary>
    /// Implicit numbering covers None (0) through UIInstallMove (14). MaxOpType is pinned at 999
    /// and stays there when members are inserted before it.
    /// </summary>
    public enum EMHandOPType
    {
        None,
        Trigger,
        TouchAndTrigger,
        GrabToolTouchModel,
        TriggerStill,
        UI,
        TouchAndTriggerFinialUI,
        CreateUITouchAndTrigger,
        GrabTouchModel,
        LeftRightLineAndTrigger,
        LeftObjRightToolAndTouch,
        LeftRightGrabTouchModel,
        RightLineAndTrigger,
        RightTriggerStill1S,
        UIInstallMove,
        MaxOpType = 999,
    }
    public enum EMEndOPType
    {
        None,
        Position,
        UI,
        Touch,
        TouchAnTrigger,
        Animation,
        CompleteRotion,
        Grab,
    }
    public enum EMJoystickCmd
    {
        Joystick_Cmd_NONE,
        Joystick_Cmd_START_MOVE,
        Joystick_Cmd_MOVE,
        Joystick_Cmd_STOP_MOVE,
    }
    /// <summary>
    /// Bit mask in which All (7) equals Update | FixedUpdate | LateUpdate. A test such as (mask
    /// &amp; FixedUpdate) != 0 picks out one phase.
    /// </summary>
    public enum EMModuleEvent
    {
        Update = 0x1,
        FixedUpdate = 0x2,
        LateUpdate = 0x4,
        All = 0x7,
    }
    public enum FileLocation
    {
        AbsolutePathOrURL,
        RelativeToProjectFolder,
        RelativeToStreamingAssetsFolder,
        RelativeToDataFolder,
        RelativeToPersistentDataFolder,
    }
    public enum FileType
    {
        Img_JPEG,
        Img_JPG,
        Img_Png,
        Audio_Mp3,
        Audio_Wav,
        Audio_Mpga,
        Video_Mp4,
    }
    public enum FileTypeDef
    {
        app_uploaded_vocie,
        avatar,
        screen_capture,
        app_feedback,
        FileType_Img,
    }
    /// <summary>
    /// Explicit ids run from 0 to 27. typeCreature, typeEffect and typeAvatar alias 1, 2 and 3, so
    /// they compare equal to typeActor, typeRobot and typeNpc, and a switch cannot list an alias
    /// next to its target.
    /// </summary>
    public enum EMEntityType
    {
        typeUnknow = 0,
        typeActor = 1,
        typeRobot = 2,
        typeNpc = 3,
        typeMonster = 4,
        typeGoods = 5,
        typePitfall = 6,
        typeTreasureBox = 7,
        typePortal = 8,
        typeWall = 9,
        typeGoldCoin = 10,
        typeDiamond = 11,
        typeMaxCount = 12,
        typeStatic = 13,
        typeHero = 14,
        typeBullet = 15,
        typeCreature = typeActor,
        typeEffect = typeRobot,
        typeAvatar = typeNpc,
        PET = 16,
        EM_ENTITY_TYPE_POS = 17,
        FakeHero = 18,
        GUARD = 19,
        Gas = 20,
        QuestEntry = 21,
        Raw = 22,
        SoldierBlue = 23,
        SoldierGreen = 24,
        Tank = 25,
        WeaponEntity = 26,
        enum_entity_persongameobject = 27,
    }
    public enum EMLinkType
    {
        TimeLink = 1,
        OrderLink,
        OtherLink,
    }
    /// <summary>
    /// These are a plain sequence from 1 to 12, despite the hex notation, and not bits.
    /// TriggerEnter2D | TriggerStay2D yields 3, which is TriggerExit2D, so these values must not be
    /// combined.
    /// </summary>
    public enum EMTriggerType
    {
        TriggerEnter2D = 0x1,
        TriggerStay2D = 0x2,
        TriggerExit2D = 0x3,
        CollisionEnter2D = 0x4,
        CollisionStay2D = 0x5,
        CollisionExit2D = 0x6,
        TriggerEnter = 0x7,
        TriggerStay = 0x8,
        TriggerExit = 0x9,
        CollisionEnter = 0xa,
        CollisionStay = 0xb,
        CollisionExit = 0xc,
    }
    public enum ErrActionState
    {
        None,
        Start,
        Showing,
        Finish,
    }
    /// <summary>
    /// The screen positions run from 1 to 6. InfoPos_None is 0, and InfoPos_TopPopup is an alias
    /// for ScreenTopStop (3). SYSTEMTIPS (8) and Fixed (9) sit after a gap, and MaxInfoPosCount is
    /// fixed at 16383.
    /// </summary>
    public enum EMInfoPos
    {
        InfoPos_ScreenCenterBottom = 1,
        InfoPos_ScreenCenterTop,
        InfoPos_ScreenTopStop,
        InfoPos_ScreenTopCenterStop,
        InfoPos_ScreenTopBottomStop,
        InfoPos_ScreenCenterGradual,
        MaxInfoPosCount = 16383,
        InfoPos_None = 0,
        InfoPos_TopPopup = InfoPos_ScreenTopStop,
        EMINFO_POS_SYSTEMTIPS = 8,
        Fixed = 9,
    }
    public enum EMFInfoIcon
    {
        None,
        Icon_True,
        Icon_False,
        MaxIconCount = 16383,
    }
    /// <summary>
    /// Success is 0, and each failure reason is the next implicit number up to Max at 6, so any
    /// nonzero result means a failure.
    /// </summary>
    public enum EMEPK_AttackCureResult
    {
        EPK_AttackCureResult_Success = 0,
        EPK_AttackCureResult_InvalidArgs,
        EPK_AttackCureResult_Unknow,
        EPK_AttackCureResult_NoAttackSelf,
        EPK_AttackCureResult_NoNPC,
        EPK_AttackCureResult_InvaludTarget,
        EPK_AttackCureResult_Max
    }
    /// <summary>
    /// Bit mask with five distinct bits. For example, UseDoor | UseMap is 5, and None (0) means no
    /// option is set.
    /// </summary>
    public enum EMFindPathFlag
    {
        None = 0x0,
        UseDoor = 0x1,
        UseNpc = 0x2,
        UseMap = 0x4,
        ReFind = 0x8,
        StarTrek = 0x10,
    }
    /// <summary>
    /// None is -1, which keeps it apart from Succee (0), so an untouched result can be told apart
    /// from a real success.
    /// </summary>
    public enum EMGameSDKResult
    {
        None = -1,
        Succee = 0,
        Failed = 1,
        GameSDK_SIGN_ERROR = 2,
    }
    /// <summary>
    /// Max is one above the only real value, 10.
    /// </summary>
    public enum EMGameSDKType
    {
        NONE = -1,
        JL_DEV = 10,
        Max = 11,
    }
    public enum EMGameLoginType
    {
        NONE = 0,
        PASSWORD_LOGIN,
        SMS_LOGIN,
        AUTO_LOGIN,
        OTHER_PHONE_LOGIN,
        ONE_CLICK,
    }
    public enum EMGameLoginStage
    {
        NONE = 0,
        AUTO_LOGIN,
        CODE_TOKEN,
        CREATE_ROLE,
        GET_ROLE,
        GET_IP,
        HAND_SHAKE,
        SERVER_READY,
        EMGLS_SENDSMS,
        login_checkLogin,
        login_overWindowLoadMessage,
    }
    public enum EMMessageType
    {
        EMMessageType_Confirm,
        EMMessageType_ReStart,
        EMMessageType_Message,
        EMMessageType_CheckMemory,
    }
    /// <summary>
    /// Uses the same names and numbers from 0 to 6 as EMSchemeState, so casting between the two by
    /// value keeps each stage name.
    /// </summary>
    public enum EMModuleLoadState
    {
        None = 0,
        Create,
        Loading,
        Success,
        Fail,
        Close,
        MAX,
    }
    public enum EMAssemblyCameraMoveType
    {
        Add = 0,
        Sub = 1,
    }
    /// <summary>
    /// Rorate is 3, which equals Click | Drag, so these are exclusive choices rather than
    /// combinable bits.
    /// </summary>
    public enum EMAssemblySnapType
    {
        None = 0x0,
        Click = 0x1,
        Drag = 0x2,
        Rorate = 0x3
    }
    public enum EMRobotType
    {
        Scene = 1,
        Assembly,
        Other,
        TipTexture,
        Part,
    }
    public enum EMComputerTestType
    {
        NetworkEquipment,
        ComputerConstitution,
        VRSystem,
    }
    public enum EMComputerExerciseProcess
    {
        Component,
        System,
        Disk,
    }
    /// <summary>
    /// Scene ids 3 and 4 are not assigned, so scenes cannot be iterated by counting from Start0.
    /// </summary>
    public enum EMScene
    {
        Start0 = 0,
        Start1 = 1,
        Start2 = 2,
        CentralRoomScene = 5,
        RoomScene = 0x6,
        ClassScene = 0x7,
        OfficeScene = 0x8,
    }
    public enum EMSeriesCourseWeb
    {
        Start,
        Finish,
    }
    /// <summary>
    /// Implicit numbering puts MAX at 9, and SelChar is declared as MAX + 1, or 10. Adding a state
    /// before MAX moves both values.
    /// </summary>
    public enum GameState
    {
        None,
        Init,
        Create,
        CreateClient,
        Login,
        Game,
        Logout,
        Error,
        Close,
        MAX,
        SelChar = MAX + 1,
    }
    public enum EMSchemeState
    {
        None,
        Create,
        Loading,
        Success,
        Fail,
        Close,
        MAX,
    }
    public enum EMOpState
    {
        NoneState,
        BasicState,
        TrainState,
        CheckState,
    }
    public enum EMRoomEvent
    {
        None = 0,
        MSG_FIGHT_JOINROOM,
        MSG_FIGHT_EXITROOM,
        MSG_FIGHT_JOINROOMSUC,
    }
    public enum EMTestProcessType
    {
        PullDown,
        Hold,
    }
    public enum EMToolType
    {
        None = 20000,
        LuoSiDao = 20001,
        GuiZhi = 20002,
        XianCao = 20003,
        QiaoJia = 20004,
        DaXianQi = 20005,
        BoXianQian = 20006,
        BiaoQianJi = 20007,
    }
    /// <summary>
    /// Implicit numbering from 0, with INVALID as the default and MAXID equal to 7.
    /// </summary>
    public enum EMTankPartEventType
    {
        TANKPART_EVENT_INVALID,
        TANKPART_EVENT_UPDATE,
        TANKPART_EVENT_ENTER,
        TANKPART_EVENT_EXIT,
        TANKPART_EVENT_DRIVER,
        TANKPART_EVENT_INDEXCHANGE,
        TANKPART_EVENT_ENABLED,
        TANKPART_EVENT_MAXID
    }
    /// <summary>
    /// INVALID is 0, and MAXID (10) equals the number of entries before it, so an array of that
    /// length can be indexed by part id.
    /// </summary>
    public enum EMENTITYPART
    {
        ENTITYPART_ENTITY_INVALID,
        ENTITYPART_ENTITY_BUFF,
        ENTITYPART_PERSON_BROADCAST,
        ENTITYPART_CREATURE_COMMON,
        ENTITYPART_MONSTER_AI,
        ENTITYPART_CREATURE_MOVE,
        ENTITYPART_CREATURE_SKILL,
        ENTITYPART_CREATURE_BULLET,
        ENTITYPART_PERSON_TANK,
        ENTITYPART_PERSON_FREEZE,
        ENTITYPART_ENTITY_MAXID,
    }
    /// <summary>
    /// Bit values 1, 2 and 4 allow one value to name several object kinds, for example Person |
    /// Tank is 5.
    /// </summary>
    public enum EMEOperateObject
    {
        EOperateObject_Person = 0x1,
        EOperateObject_Monster = 0x2,
        EOperateObject_Tank = 0x4,
    }
    public enum ClickKeyType
    {
        Top = 0,
        Right = 1,
        Left = 2,
        Down = 3,
    }
    public enum CoordinateSpace
    {
        WorldSpace,
        ScreenSpace,
        UISpace,
    }
    public enum EMUdapteType
    {
        EMUdapteType_Update,
        EMUdapteType_Frist,
        EMUdapteType_All,
        EMUdapteType_Max,
    }
    public enum EMUpdateSchemeType
    {
        EMUpdateSchemeType_Update = 0,
        EMUpdateSchemeType_BlockDownLoad,
        EMUpdateSchemeType_Max,
    }
    public enum ComponentType
    {
        MoveTop,
        MoveRight,
        MoveLeft,
        MoveDown,
        RotateRight,
        RotateLeft,
        Grab,
        Discard,
        Attack,
        HighJump,
        BroadJump,
        Dialogue,
        Click,
        ClickKey,
        Crash,
        ChanageSize,
        ChanageColour,
        PlayAnimation,
        Deformation,
        ShowAndHide,
        lucency,
        PlayAudio,
        PlayVideo,
        ReadText,
        Record,
        PictureRecord,
        Photograph,
    }
    public enum CameraPosStatues
    {
        None,
        CamPreparation,
        CloseUp,
        CamToolWall,
        CamDesk,
        BackUI,
        DownUI,
        MakingE,
        WaittingEnd,
    }
    public enum HurtType
    {
        TypeNone = -1,
        TypeCommon = 0,
        TypeFatal = 1,
    }
    /// <summary>
    /// Stored as a byte, and the states run in order from BRS_None (0) to BRS_Arrive (5).
    /// </summary>
    public enum BulletRunState : byte
    {
        BRS_None = 0,
        BRS_Prepare = 1,
        BRS_Fly = 2,
        BRS_Collider = 3,
        BRS_ColliderExit = 4,
        BRS_Arrive = 5,
    }
    /// <summary>
    /// Plain sequence from 0 to 10, with SOURCE_TYPE_MAX as the count. EventID.E_HeroMove reuses
    /// SOURCE_TYPE_SYSTEM (2).
    /// </summary>
    public enum EMSOURCE_TYPE
    {
        SOURCE_TYPE_UNKNOW = 0x0,
        SOURCE_TYPE_PERSON = 0x1,
        SOURCE_TYPE_SYSTEM = 0x2,
        SOURCE_TYPE_MONSTER = 0x3,
        SOURCE_TYPE_UI = 0x4,
        SOURCE_TYPE_BOX = 0x5,
        SOURCE_TYPE_MAST = 0x6,
        SOURCE_TYPE_TANK = 0x7,
        SOURCE_TYPE_EXECUTEMODEL = 0x8,
        SOURCE_TYPE_UPDATE = 0x9,
        SOURCE_TYPE_MAX = 0xA,
    }
    public enum EMEventType
    {
        MainAnimaionVideo = 1,
        CutScene,
        AnimaionVideo,
        Answer,
        RobotAssembly,
        ProgramTestOperation,
        ProgramTeach,
        Program,
        MiniGame,
        WrongTopicPractice,
        HomeWork,
        StudyReport,
        Click,
        Challenge,
        PraticeReport,
        ET_Sys = 100,
    }
    public enum EMEventFunctionType
    {
        None,
        UI,
        Scene,
    }
    public enum EMEventState
    {
        None,
        Start,
        Return,
        End,
    }
    public enum EMCourseSignType
    {
        None,
        HomeworkWaitDone,
        HomeworkWaitEvaluated,
    }
    public enum EMCourseTurnType
    {
        NotUnLock = 0,
        CanClass,
        Finish,
    }
    /// <summary>
    /// Values 0 to 32 are explicit, and None, declared last without a value, becomes 33. A default
    /// field therefore holds DefaultBtn (0), not None.
    /// </summary>
    public enum ButtonTriggerMode
    {
        DefaultBtn = 0,
        ConfirmOrCancelBtn = 1,
        GoBackBtn = 2,
        TriggerPopupBtn = 3,
        CutBtn = 4,
        OpenOrCloseBtn = 5,
        ScreenshotBtn = 6,
        RunProgrammeBtn = 7,
        StopProgrammeBtn = 8,
        ProgrammeRevocationBtn = 9,
        ARPhotographBtn = 10,
        CorrectAnswer = 11,
        MistakeAnswer = 12,
        AnswerAward = 13,
        FishUpParts = 14,
        PartsBackOrigin = 15,
        CorrectAssemb = 16,
        SubgoalSetUpOver = 17,
        FishUpBlcok = 18,
        BlockJoint = 19,
        BlockPut = 20,
        BlockDel = 21,
        OpenBlockClassly = 22,
        PopupSettlement = 23,
        GoldSettlement = 24,
        ClickTreasureChest = 25,
        CountDown = 26,
        ReleaseSkills = 27,
        MoveBtn = 28,
        MineMap = 29,
        SourceCode = 30,
        PlayVideo = 31,
        TaskIssue = 32,
        None,
    }
    public enum EMUpateFlowFlag
    {
        None = 0x0,
        SUSPEND = 0x1,
        MAX = 0x2,
    }
    /// <summary>
    /// Byte-sized states, with None (0) as the default before any request starts.
    /// </summary>
    public enum EMUpdateState : byte
    {
        None = 0,
        Requesting,
        UpdateFinish,
        UpdateError,
    }
    /// <summary>
    /// Class bits run from 0x1 to 0x200, while tEntity_IsClass_Creature and tEntity_IsClass_Goods
    /// sit at bits 16 and 17. One value can carry a class bit and a category bit together, for
    /// example Person | Creature is 0x10001.
    /// </summary>
    public enum EMtEntity_Class
    {
        tEntity_Class_Person = 0x1,
        tEntity_Class_Monster = 0x2,
        tEntity_Class_Box = 0x4,
        tEntity_Class_Trap = 0x8,
        tEntity_Class_Tank = 0x10,
        tEntity_Class_Mast = 0x20,
        tEntity_Class_Max = 0x40,
        tEntity_Class_Bullet = 0x80,
        tEntity_IsClass_Creature = 0x10000,
        tEntity_IsClass_Goods = 0x20000,
        Entity_Class_Robot = 0x100,
        Entity_Class_CollectBox = 0x200,
    }
    /// <summary>
    /// Has a single entry point that receives all of its input as one CreatorData argument.
    /// </summary>
    public interface IBaseComponent
    {
        void ExecutiveCommand(CreatorData creatorData);
    }
    public interface IBoot
    {
        void CloseLauncher();
    }
    /// <summary>
    /// Receives the outcome of an ICaptureScreen request. Success reports a file path and the
    /// texture, and failure reports only an error string.
    /// </summary>
    public interface ICaptureScreenCallback
    {
        void OnCaptureSuccess(string filePath, Texture2D tex);
        void OnCaptureScreenFailed(string errorString);
    }
    /// <summary>
    /// None of the capture methods return a result. Each reports through the ICaptureScreenCallback
    /// it is given, and one CaptureScreenToTexture2D overload adds an explicit Camera to render
    /// from.
    /// </summary>
    public interface ICaptureScreen
    {
        string GenCaptureName();
        void CaptureScreenToLocal(Rect screenRect, string fileName, ICaptureScreenCallback callback);
        void CaptureScreenToTexture2D(Rect screenRect, ICaptureScreenCallback captureEndCallback);
        void CaptureScreenToTexture2D(Rect screenRect, Camera renderCamera, ICaptureScreenCallback captureEndCallback);
        void ClearScreenShotLocalCash();
    }
    /// <summary>
    /// Combines a settable joystick-control switch, incoming network message handling, and
    /// path-following through MoveTo.
    /// </summary>
    public interface I3DMoveManager
    {
        bool JoystickControl
        {
            get;
            set;
        }
        void OnMessage(SGameMsgHead pGameMsgHead, CPacketRecv pszMsg);
        /// <summary>
        /// Takes the path as a list of points and the move options as a single byte. bFireEvent
        /// defaults to true when the caller omits it, and the bool return reports whether the move
        /// was accepted.
        /// </summary>
        bool MoveTo(List<Vector3> pathList, byte bFlag, bool bFireEvent = true);
    }
    public interface IAPart
    {
        void BeginDrag();
        void Drag();
        void EndDrag();
    }
    public interface IAssistantNpcCenter
    {
        AssistantNpcDef GetAssistantNpc(int tID);
        Dictionary<int, AssistantNpcDef> GetNPCAssistant();
    }
    public interface IAudioConfigCenter
    {
        List<game.schemes.AudioConfig.Types.Item> GetModuleAudio(ModuleType moduleType);
        game.schemes.AudioConfig.Types.Item GetButttonAudioId(ModuleType moduleType, ButtonTriggerMode buttonType);
        game.schemes.AudioConfig.Types.Item GetButttonAudioId(int iAudioConfigId);
    }
    /// <summary>
    /// The controller receives its IBackDownloadHandle through SetHandle. The handle has Init,
    /// which takes a file count, PushFile, which takes one name per call, and Clear.
    /// </summary>
    public interface IBackDownloadController
    {
        bool Create();
        void SetHandle(IBackDownloadHandle handler);
        void SetHeroLevel(int level, bool calc_now = false);
        void OnDownloadFinish(string file_name);
    }
    public interface IBackDownloadHandle
    {
        void Init(int file_count);
        void Clear();
        void PushFile(string file_name);
    }
    public interface IBox : IEntity
    {
        bool CanAutoVisit();
        void AutoVisit();
        ushort[] GetGoodsIDList();
        int GetGooodsBaseLevel();
        void PlayDropAnimation();
        bool IsShareType();
        bool CanOpen();
    }
    public interface ICampCenter
    {
        bool IsCampFriend(int campA, int campB);
    }
    public interface IDefaultConfigCenter
    {
        List<game.schemes.DefaultConfig.Types.Item> GetAllDefaultConfigInfo();
        game.schemes.DefaultConfig.Types.Item GetDefaultConfigInfoById(int id);
    }
    public interface ICameraTransformCenter
    {
        CameraTransformDef GetCameraTransformInfoByID(int tID);
        void GetHeroMoveInfoByID(int tID);
    }
    public interface IComponentCenter
    {
        void OnStartComponent(CreatorData creatorData);
    }
    public interface IBulletCenter
    {
        game.schemes.Bullet.Types.Item GetBulletInfoByID(int tID);
    }
    public interface IDirectionInput
    {
        Vector3 getDirection();
        void ResetJock();
    }
    /// <summary>
    /// Buttons are keyed by the pair of ModuleType and ButtonTriggerMode, so registering a second
    /// GameObject requires a different pair.
    /// </summary>
    public interface IButtonControl : IModule
    {
        void AddButton(ModuleType moduleType, ButtonTriggerMode triggerMode, GameObject gameButton);
        void RemoveButton(ModuleType moduleType, ButtonTriggerMode triggerMode);
        GameObject GetButtonGame(ModuleType moduleType, ButtonTriggerMode triggerMode);
    }
    public interface IComputerConstitutionClient : IModule
    {
        List<InstallExerciseDef> InstallExerciseDefs
        {
            get;
            set;
        }
        InstallExerciseDef m_curInstallExerciseDef
        {
            get;
            set;
        }
        bool m_isWin7
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Besides the general part table keyed by uint part id, skill parts sit in a separate table
    /// keyed by long skill id, and every skill-part method defaults that id to 1.
    /// </summary>
    public interface ICreature : IEntity
    {
        bool AddEntityPart(IEntityPart pEntityPart);
        bool RemoveEntityPart(uint dwPartID);
        IEntityPart GetEntityPart(uint dwPartID);
        /// <summary>
        /// GetSkillPart only looks up a part, while GetOrCreateSkillPart also creates one, and
        /// GetAllSkillParts exposes the whole dictionary keyed by skill id.
        /// </summary>
        IEntityPart GetSkillPart(long skillID = 1l);
        Dictionary<long, IEntityPart> GetAllSkillParts();
        IEntityPart GetOrCreateSkillPart(long skillID = 1l);
        bool AddSkillPart(IEntityPart pEntityPart, long skillID = 1l);
        bool IsMoving();
        I3DMoveManager Get3DMoveManager();
        int GetCamp();
    }
    /// <summary>
    /// Serves as an access point for sub-controllers such as command managers, the pickup object
    /// and screen capture. The share module is the one member that can also be replaced, through
    /// SetShareModule.
    /// </summary>
    public interface IControlManager : IModule
    {
        IHandleCommandManager GetHandleCommandManager();
        IHandleCommandManagerMulitple GetHandleMulitpleCommandManager();
        bool GetMovieFinish();
        IPickupObj GetPickupObj();
        ICaptureScreen GetCaptureScreenController();
        IShareModule GetShareModule();
        void SetShareModule(IShareModule shareModule);
    }
    /// <summary>
    /// InitBullet receives the scheme data for the bullet and its skill, the fire count, and the
    /// owning IBulletPart, and returns whether it succeeded.
    /// </summary>
    public interface IBullet : IEntity
    {
        bool InitBullet(int BulletID, game.schemes.Skill.Types.Item skillData, BulletItem item, int fireCount, IBulletPart bulletPart);
        float GetRange();
        float GetSpeed();
        float GetDamageRange();
        void Break();
    }
    public interface IBulletPart : IEntityPart
    {
        bool GenBulletBySkill(game.schemes.Skill.Types.Item _item, BulletItem bulletItem);
        bool NextAttack(int skillID, int nFireCount);
        void breakSkill();
        void RemoveBullet(IBullet bullet);
    }
    /// <summary>
    /// Reports remaining and total time separately, and exposes its effect ids through a count plus
    /// index access rather than a collection.
    /// </summary>
    public interface IBuff
    {
        uint GetBuffID();
        uint GetLevel();
        uint GetLeftTime();
        int GetIconID();
        string GetBuffName();
        string GetDesc();
        string GetRandDesc();
        int GetEffectCount();
        int GetEffectIDByIndex(int index);
        int GetTotalTime();
    }
    public interface IBuffClient : IModule
    {
        IBuffPart CreatePart();
        string GetBuffDesc(int nBuffID, int nLevel);
        string GetBuffName(uint dwBuffID);
        uint GetBuffSchemeInfoEffectId(int nBuffID, int nLevel);
    }
    /// <summary>
    /// Buffs can be fetched either by index (GetBuff) or by buff id (GetBuffByID), and the server
    /// add and cancel messages arrive through OnAddBuff and OnRemoveBuff.
    /// </summary>
    public interface IBuffPart : IEntityPart
    {
        IBuff GetBuff(uint dwBuffIndex);
        bool IsExist(uint dwBuffID);
        /// <summary>
        /// The caller provides the uint array. Because nCount is passed by ref, the implementation
        /// can read the caller's value and write back a new one.
        /// </summary>
        bool GetAllBuff(uint[] pBuffIndex, ref int nCount);
        IBuff GetBuffByID(uint dwBuffID);
        void OnAddBuff(Game.Entity.Entity_AddBuff_SC pszMsg);
        void OnRemoveBuff(Game.Entity.Entity_CancelBuff_SC pszMsg);
    }
    /// <summary>
    /// Start takes a long uid for the effect instance, and Start and End each return a bool, while
    /// Release is a separate call from End.
    /// </summary>
    public interface IEffect
    {
        void Release();
        uint GetEffectID();
        bool Start(long uidEffect);
        bool End();
        string GetDesc();
    }
}
