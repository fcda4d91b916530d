/*
 * protobuf-net contract for one map: scene name, spawn position and angle, music, camera placement
 * and field of view, display name, and extra prefab data.
 */
using ProtoBuf;
namespace GLib.Common
{
    [ProtoContract]
    public class MapInfoDef
    {
        [ProtoMember(1)]
        public int Id;

        [ProtoMember(2)]
        public string SceneName;

        [ProtoMember(3)]
        public UnityEngine.Vector3 BornPosition;

        [ProtoMember(4)]
        public float BornAngle;

        [ProtoMember(5)]
        public string BackgroundMusic;

        [ProtoMember(6)]
        public UnityEngine.Vector3 CameraPosition;

        [ProtoMember(7)]
        public UnityEngine.Vector3 CameraLookAt;

        [ProtoMember(8)]
        public float CameraFieldView;

        [ProtoMember(9)]
        public string MapName;

        [ProtoMember(10)]
        public string SceneOtherPrefab;

        /// <summary>
        /// Unlike the Vector3 fields above, this position is one string, so readers must parse any
        /// coordinates in it.
        /// </summary>
        [ProtoMember(11)]
        public string SceneOtherPrefabPos;

        [ProtoMember(12)]
        public string IsSceneLoadFinish;
    }
}
