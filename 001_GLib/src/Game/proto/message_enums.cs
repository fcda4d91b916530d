/*
 * Defines the module IDs, the gateway's shared message codes and the endpoint kinds, each with its
 * schema name in OriginalName. Module IDs match the thousands digit of the message-code blocks
 * elsewhere in this library: Scene 3 with 3000 to 3999, Entity 4 with 4000 to 4999, Skill 7 with
 * 7000 to 7999, Task 9 with 9000 to 9999, and Codingeditor 10 with codes from 10001. Gateway codes
 * stay below MaxPublicMessageCode at 100, under every one of those blocks.
 */
using pbr = global::Google.Protobuf.Reflection;

namespace game.proto {

	/// <summary>
	/// 子模块ID
	/// </summary>
	public enum MSG_MODULEID
	{
		/// <summary>
		/// Module IDs are contiguous from 0 to 12; Maxid jumps to 100, leaving 13 to 99 unnamed.
		/// </summary>
		[pbr::OriginalName("MSG_MODULEID_Unknown")] Unknown = 0,
		[pbr::OriginalName("MSG_MODULEID_Gateway")] Gateway = 1,
		/// <summary>
		/// VMServer
		/// </summary>
		[pbr::OriginalName("MSG_MODULEID_VMServer")] Vmserver = 2,
		/// <summary>
		/// Scene
		/// </summary>
		[pbr::OriginalName("MSG_MODULEID_SCENE")] Scene = 3,
		/// <summary>
		/// Entity
		/// </summary>
		[pbr::OriginalName("MSG_MODULEID_ENTITY")] Entity = 4,
		/// <summary>
		/// Construct
		/// </summary>
		[pbr::OriginalName("MSG_MODULEID_CONSTRUCT")] Construct = 5,
		/// <summary>
		/// VMOpcode - from VM server
		/// </summary>
		[pbr::OriginalName("MSG_MODULEID_VMOPCODE")] Vmopcode = 6,
		/// <summary>
		/// Skill - Bullet, Buff etc
		/// </summary>
		[pbr::OriginalName("MSG_MODULEID_SKILL")] Skill = 7,
		/// <summary>
		/// 节能实验室
		/// </summary>
		[pbr::OriginalName("MSG_MODULEID_COURSE")] Course = 8,
		/// <summary>
		/// 任务服务
		/// </summary>
		[pbr::OriginalName("MSG_MODULEID_TASK")] Task = 9,
		[pbr::OriginalName("MSG_MODULEID_CODINGEDITOR")] Codingeditor = 10,
		[pbr::OriginalName("MSG_MODULEID_MINIGAME")] Minigame = 11,
		[pbr::OriginalName("MSG_MODULEID_CHALLENGE")] Challenge = 12,
		[pbr::OriginalName("MSG_MODULEID_MAXID")] Maxid = 100,
	}

	/// <summary>
	/// public message codes
	/// </summary>
	public enum GatewayMessageCodes
	{
		/// <summary>
		/// Requests sit at 0 to 4 and responses at 50 and above, and no member has 1. For 2, 3 and
		/// 4 the response is the request plus 50 (2 → 52, 3 → 53, 4 → 54), but PongResponse is 51,
		/// not 50, since 50 is ServerInfoResponse.
		/// </summary>
		[pbr::OriginalName("PingRequest")] PingRequest = 0,
		[pbr::OriginalName("AuthenticateRequest")] AuthenticateRequest = 2,
		[pbr::OriginalName("SetSessionPropertiesRequest")] SetSessionPropertiesRequest = 3,
		[pbr::OriginalName("RegistServerRequest")] RegistServerRequest = 4,
		[pbr::OriginalName("ServerInfoResponse")] ServerInfoResponse = 50,
		[pbr::OriginalName("PongResponse")] PongResponse = 51,
		[pbr::OriginalName("AuthenticateResponse")] AuthenticateResponse = 52,
		[pbr::OriginalName("SessionPropertiesResponse")] SessionPropertiesResponse = 53,
		[pbr::OriginalName("RegistServerResponse")] RegistServerResponse = 54,
		[pbr::OriginalName("UserOnline")] UserOnline = 63,
		[pbr::OriginalName("UserOffline")] UserOffline = 64,
		[pbr::OriginalName("ServerOnline")] ServerOnline = 65,
		[pbr::OriginalName("ServerOffline")] ServerOffline = 66,
		[pbr::OriginalName("KickOutNotification")] KickOutNotification = 74,
		[pbr::OriginalName("ErrorResponse")] ErrorResponse = 99,
		/// <summary>
		/// 最大的消息ID
		/// </summary>
		[pbr::OriginalName("MaxPublicMessageCode")] MaxPublicMessageCode = 100,
	}

	/// <summary>
	/// 终结点枚举
	/// </summary>
	public enum ENDPOINT
	{
		[pbr::OriginalName("ENDPOINT_Unknow")] Unknow = 0,
		/// <summary>
		/// 手持端
		/// </summary>
		[pbr::OriginalName("ENDPOINT_APPClient")] Appclient = 1,
		/// <summary>
		/// 桌面端(windows, mac)
		/// </summary>
		[pbr::OriginalName("ENDPOINT_DesktopClient")] DesktopClient = 2,
		/// <summary>
		/// web端
		/// </summary>
		[pbr::OriginalName("ENDPOINT_WebClient")] WebClient = 3,
		[pbr::OriginalName("ENDPOINT_DevOpsClient")] DevOpsClient = 4,
		[pbr::OriginalName("ENDPOINT_Gateway")] Gateway = 5,
		[pbr::OriginalName("ENDPOINT_Scene")] Scene = 6,
		[pbr::OriginalName("ENDPOINT_VM")] Vm = 7,
		/// <summary>
		/// ConstructServer skips to 10, so 8 and 9 have no name.
		/// </summary>
		[pbr::OriginalName("ENDPOINT_ConstructServer")] ConstructServer = 10,
		[pbr::OriginalName("ENDPOINT_MAXID")] Maxid = 100,
	}
}
