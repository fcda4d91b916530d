/*
 * Switches a Cinemachine mixing camera between a bottom and a top child camera by the height of a
 * tracked transform. The first time that transform reaches the jump height, it lifts the entity
 * and reports the new position to the server. Init binds the target, entity and resource path and
 * points the child virtual cameras at the target. Update drives the blend each frame and destroys
 * this object once the target is gone, unless Init was given no target. OnDestroy unloads the
 * resource, resets the default main camera and removes the event subscription made in Start.
 */
using Cinemachine;
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class MixingCameraBlend : MonoBehaviour,IEventExecuteSink
    {
        public Transform m_followTarget;
      
        public AxisEnum axisToTrack = AxisEnum.X;
        public float initialBottomWeight = 20;
        public GameObject m_CMBottom;
        public GameObject m_CMTop;
        public Transform m_moveTarget;
        /// <summary>
        /// The top camera takes over at this height. m_jumpPos is the height the target is placed
        /// at, and m_jumpPosMax is the height sent as the move destination.
        /// </summary>
        public float m_jumpPoint = 75f;
        public float m_jumpPos = 450f;
        public float m_jumpPosMax = 600f;
        private string m_path;
        CinemachineMixingCamera vcam;
        private uint m_EntityId;
        /// <summary>
        /// Set on the first crossing of m_jumpPoint so the lift and the network messages happen
        /// once; only Init clears it.
        /// </summary>
        private bool m_isJumped = false;
        /// <summary>
        /// True while Init has been given a null target, which keeps Update from destroying this
        /// object before a target arrives.
        /// </summary>
        private bool m_waitSetTarget;

        public enum AxisEnum
        {
            X,
            Y,
            Z,
            XZ
        };

        private void Start()
        {
            if (m_followTarget)
            {
                // Fetched here only when a target was set in the Inspector; otherwise Init fetches
                // it.
                vcam = GetComponent<CinemachineMixingCamera>();
                vcam.m_Weight0 = initialBottomWeight;
            }
            IEventEngine iEventEngine = GLib.Common.GHelp.GetEventEngine();
            if (iEventEngine != null)
            {
                // OnDestroy must pass the same event ID, source type and source ID to UnSubscibe.
                iEventEngine.Subscibe(this, (ushort)GLib.EEngineMsg.MSG_SCENE_END_RUNNINGSTATE2, (byte)GLib.MSG_ENTITY_MODE.EM_MAP, 0, "监听结束运行状态报告");
            }
        }

        public void Init(Transform target,string path = "",uint entityId = 0)
        {
            m_isJumped = false;
            m_followTarget = target;
            if (target == null)
            {
                m_waitSetTarget = true;
            }
            else
            {
                m_waitSetTarget = false;
            }
            // Zero keeps the previous entity ID, and an empty path below keeps the previous path.
            // OnDestroy unloads and resets the main camera only when a path is set.
            if (entityId != 0)
            {
                m_EntityId = entityId;
            }    
            // A target named LookCamera sits two levels under the object that actually moves, so
            // the height is read from its grandparent.
            if (target != null && target.name == "LookCamera")
            {
                m_moveTarget = target.parent.parent;
            }
            else if (target != null)
            {
                m_moveTarget = target;
            }

            if (!string.IsNullOrEmpty(path))
            {
                m_path = path;
            }         

            vcam = GetComponent<CinemachineMixingCamera>();
            vcam.m_Weight0 = initialBottomWeight;
            //可能有两个虚拟摄像机
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                CinemachineVirtualCamera vCamera = child.GetComponent<CinemachineVirtualCamera>();
                if(vCamera != null)
                {
                    vCamera.Follow = target;
                    vCamera.LookAt = target;
                }              
            }
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EEngineMsg.MSG_SCENE_END_RUNNINGSTATE2:
                    {
                        //结束运行状态报告
                    }
                    break;
            }
        }

        //所有人都能看到此信息因为已经同步过来过了
        public static bool SendSyncMove_Request(string playerGuid,Vector3 pos, Vector3 orPos)
        {
            SGameMsgHead head;
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (byte)MSG_ENDPOINT.MSG_ENDPOINT_CLIENT;
            head.DestEndPoint = (byte)MSG_ENDPOINT.MSG_ENDPOINT_SCENE;
            head.wKeyModule = (byte)EEngineMsg.MSG_ENTITY_UI;
            head.wKeyAction = (ushort)Game.Entity.MessageCodesOfEntity.CodeEntitySyncMove;

            CPacketSend packet = new CPacketSend();
            packet.Push<SGameMsgHead>(head);

            // Update passes the destination height in pos and the placed height in orPos. They are
            // written as Position and OrPosition.
            Game.Entity.Entity_SyncMove pb = new Game.Entity.Entity_SyncMove();
            pb.Guid = playerGuid;
            game.common.PBVec3 pbCamPos = new game.common.PBVec3();
            pbCamPos.X = pos.x;
            pbCamPos.Y = pos.y;
            pbCamPos.Z = pos.z;
            pb.Position = pbCamPos;

            game.common.PBVec3 pbCamFor = new game.common.PBVec3();
            pbCamFor.X = orPos.x;
            pbCamFor.Y = orPos.y;
            pbCamFor.Z = orPos.z;
            pb.OrPosition = pbCamFor;

            packet.PushPB<Game.Entity.Entity_SyncMove>(pb);
            GlobalGame.Instance.NetManager.SendMessage(packet);
            // Returns true whatever the send does.
            return true;
        }

        private void Update()
        {
            // A destroyed transform tests false here, as does an inactive one, and either leads to
            // the self-destroy branch.
            if (m_moveTarget && m_moveTarget.gameObject.active)
            {
                // This runs every frame while the target is below the jump height, so the bottom
                // camera keeps full weight and stays the only active one.
                if(m_moveTarget.transform.position.y < m_jumpPoint)
                {
                    vcam.m_Weight0 = 1f;
                    vcam.m_Weight1 = 0;
                    m_CMBottom.SetActive(true);
                    m_CMTop.SetActive(false);
                }

                // With the defaults, a target reaching y = 80 switches to the top camera, is
                // placed at y = 450 and is commanded to move to y = 600. This happens once until
                // Init runs again.
                if (m_moveTarget.transform.position.y >= m_jumpPoint && !m_isJumped)
                {                    
                    m_isJumped = true;
                    vcam.m_Weight0 = 0;
                    vcam.m_Weight1 = 1f;
                    m_CMTop.SetActive(true);
                    m_CMBottom.SetActive(false);

                    //设置人物高度
                    IEntity iEntity = GlobalGame.Instance.EntityClient.Get((long)m_EntityId);
                    //跳崖的时候需要通知其他客户端
                    //要提到最高点，然后通知其他人，并且不能让脚刚好在陡壁上
                    m_moveTarget.transform.position = new Vector3(m_moveTarget.transform.position.x, m_jumpPos, m_moveTarget.transform.position.z);

                    cmd_creature_MoveTo _cmd = GHelp.GetObjectItem<cmd_creature_MoveTo>();
                    _cmd.fPosition_x = m_moveTarget.transform.position.x;
                    _cmd.fPosition_y = m_jumpPosMax;
                    _cmd.fPosition_z = m_moveTarget.transform.position.z;
                    GHelp.sendEntityCommand(iEntity.GetEntityViewID(), (int)ECreatureCommandIndex.CREATURE_COMMAND_MOVETO, 0, "", _cmd);

                    Vector3 sendPos = new Vector3(m_moveTarget.transform.position.x, m_jumpPosMax, m_moveTarget.transform.position.z);
                    Vector3 orPos = new Vector3(m_moveTarget.transform.position.x, m_jumpPos, m_moveTarget.transform.position.z);

                    SendSyncMove_Request(iEntity.GetStrGUID(), sendPos, orPos);
                }
            }
            else
            {
                if(!m_waitSetTarget)
                {
                    // Happens only after a target was bound through Init or the Inspector and then
                    // lost or deactivated.
                    Destroy(gameObject);
                }
            }
        }

        private void OnDestroy()
        {
            if (!string.IsNullOrEmpty(m_path))
            {
                GResources.UnLoad(m_path, false);
                // Removing the brain and zeroing the pose and field of view returns the default
                // main camera to its plain state.
                Destroy(CameraMgr.Instance.GetDefaultMainCamera().gameObject.GetComponent<CinemachineBrain>());
                CameraMgr.Instance.GetDefaultMainCamera().transform.SetPosition(Vector3.zero);
                CameraMgr.Instance.GetDefaultMainCamera().transform.localEulerAngles = Vector3.zero;
                CameraMgr.Instance.GetDefaultMainCamera().fieldOfView = 32;
            }

            IEventEngine iEventEngine = GLib.Common.GHelp.GetEventEngine();
            if (iEventEngine != null)
            {
                iEventEngine.UnSubscibe(this, (ushort)GLib.EEngineMsg.MSG_SCENE_END_RUNNINGSTATE2, (byte)GLib.MSG_ENTITY_MODE.EM_MAP, 0);                
            }
        }
    }
}
