namespace GLib.Common
{
    /// <summary>
    /// Message-head ids. Endpoints, modules and actions take the numbers of the protocol's own
    /// enums (game.proto.ENDPOINT, game.proto.MSG_MODULEID, Game.Entity.MessageCodesOfEntity,
    /// game.scene.SkillAction); the client sends 1 and the scene server is 6.
    /// </summary>
    public enum MSG_ENDPOINT
    {
        MSG_ENDPOINT_CLIENT = (int)game.proto.ENDPOINT.Appclient,
        endpointClient = (int)game.proto.ENDPOINT.Appclient,
        MSG_ENDPOINT_SCENE = (int)game.proto.ENDPOINT.Scene,
        endpointScene = (int)game.proto.ENDPOINT.Scene,
        MSG_ENDPOINT_CGS = (int)game.proto.ENDPOINT.Appclient,
        MSG_ENDPOINT_BOTH = (int)game.proto.ENDPOINT.Scene,
    }

    public enum EMGameMsgEndPoint
    {
        MSG_ENDPOINT_CLIENT = (int)game.proto.ENDPOINT.Appclient,
        MSG_ENDPOINT_CENTRALSERVER = (int)game.proto.ENDPOINT.Scene,
    }

    public enum EMessageEndPointType
    {
        MSG_ENDPOINT_CLIENT = (int)game.proto.ENDPOINT.Appclient,
        MSG_ENDPOINT_GAMESVR = (int)game.proto.ENDPOINT.Scene,
    }

    /// <summary>
    /// Endpoints of a message the client hands to one of its own entities.
    /// </summary>
    public enum EM_EndPointType
    {
        EM_EndPointClient = (int)game.proto.ENDPOINT.Appclient,
        EM_EndPointSelf = (int)game.proto.ENDPOINT.Appclient,
    }

    public static class ModuleID
    {
        public const int SCENEAPI = (int)game.proto.MSG_MODULEID.Entity;
        public const int Entity = (int)game.proto.MSG_MODULEID.Entity;
        public const int MODULE_AVATAR = (int)game.proto.MSG_MODULEID.Entity;
    }

    public enum ESystemModuleType
    {
        ModuleEntity = (int)game.proto.MSG_MODULEID.Entity,
    }

    public static class SceneAPI
    {
        public const int MOVE = (int)Game.Entity.MessageCodesOfEntity.CodeEntityHeroMove;
        public const int MOVE_TO = (int)Game.Entity.MessageCodesOfEntity.CodeEntityMoveTo;
        public const int PICK_UP = (int)Game.Entity.MessageCodesOfEntity.CodeEntityPickUp;
        public const int OPEN_TREASUREBOX = (int)Game.Entity.MessageCodesOfEntity.CodeEntityOpenTreasureBox;
        public const int TELESPORTBYPORTAL = (int)Game.Entity.MessageCodesOfEntity.CodeEntityTelesport;
        public const int DAMAGE = (int)Game.Entity.MessageCodesOfEntity.CodeEntityDamage;
    }

    public enum WGEntityAction
    {
        ACTION_CLIENT_JUMPFINISH = (int)Game.Entity.MessageCodesOfEntity.CodeEntityJumpFinish,
    }

    public static class SkillID
    {
        public const int SKILL_FINISH = (int)game.scene.SkillAction.SkillFinish;
    }

    public static class SkillIDDef
    {
        public enum BaseSkillId
        {
            SKILL_ATTACK = 1,
        }
    }

    /// <summary>
    /// Message a move controller replays into its own creature; it never goes on the wire.
    /// </summary>
    public enum AvatarMessage
    {
        MSG_ACTION_CALC = 30061,
    }

    /// <summary>
    /// Message an entity receives when its attack action is broken off; it never goes on the wire.
    /// </summary>
    public static class EntityMessage
    {
        public const uint EM_BREAK_ATTACK_ACTION = 30062;
    }

    /// <summary>
    /// The vehicle part's id, EMENTITYPART.ENTITYPART_PERSON_TANK (8).
    /// </summary>
    public static class EntityPart
    {
        public const uint PersonTankPart = (uint)EMENTITYPART.ENTITYPART_PERSON_TANK;
    }

    public enum EntityPartID
    {
        EntityPart_Tank = (int)EMENTITYPART.ENTITYPART_PERSON_TANK,
        enumEntityPartVehicle = (int)EMENTITYPART.ENTITYPART_PERSON_TANK,
    }

    /// <summary>
    /// The numeric-property bound, the protocol's eEntity_Max.
    /// </summary>
    public enum ENTITY_PROPERTY_NUMERIC
    {
        CATTRA_NUMERIC_MAXNUM = (int)game.common.eEntityProp.EEntityMax,
    }
}
