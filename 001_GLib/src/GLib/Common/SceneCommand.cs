/*
 * Declares commands that load a scene, load prefabs, preload resources, and start or stop lighting
 * and skill effects, each a cmd_Base filled in by the sender. The ReSet overrides put fields back
 * to zero, null or world space so an instance can be filled again.
 */
namespace GLib.Common
{
    using UnityEngine;
    public class gamelogic_LoadSceneInfo : cmd_Base
    {
        public int nCmdID;

        public string strSceneName;

        public uint nMapID;

        public Vector3 mPosition;

        public string nLayoutID;

        public string nPanGuID;

        public bool reloadIfAlreadyLoad = false;

        public override void ReSet()
        {
            nCmdID = 0;
            strSceneName = null;
            nMapID = 0;
            reloadIfAlreadyLoad = false;
            mPosition = Vector3.zero;
        }

    }

    /// <summary>
    /// This class has no ReSet override, so ReSet leaves all its fields as they were set.
    /// </summary>
    public class gamelogic_LoadPrefabInfo : cmd_Base
    {
        public uint nMapID;

        public string strSceneName;

        public string sDMoudle;

        public string sModulePos;

        public string sIsSceneLoadFinish;

    }


    public class LightingEffectContext : cmd_Base
    {
        public uint id;

        public int feedbackID = 0;
        public uint src;
        public uint target;
        public int otherKind = 0;//可用于获取子项

        public Vector3 ptCenter;
        public Vector3 ptTarget;

        public CoordinateSpace coordSpace;
        public Transform parent;

        public override void ReSet()
        {
            id = 0;
            feedbackID = 0;
            src = 0;
            target = 0;
            otherKind = 0;
            ptCenter = Vector3.zero;
            ptTarget = Vector3.zero;
            // coordSpace returns to WorldSpace on ReSet, as it does in SkillEffectContext.
            coordSpace = CoordinateSpace.WorldSpace;
            parent = null;
        }
    }

    /// <summary>
    /// The lighting-effect context of a skill or effect view: LightingEffectContext's fields with a
    /// uint feedback id, plus bhide, which hides the caster while the effect plays.
    /// </summary>
    public class SkillEffectContext : cmd_Base
    {
        public uint id;

        public uint feedbackID = 0;
        public uint src;
        public uint target;

        public Vector3 ptCenter;
        public Vector3 ptTarget;

        public CoordinateSpace coordSpace;
        public bool bhide;

        public override void ReSet()
        {
            id = 0;
            feedbackID = 0;
            src = 0;
            target = 0;
            ptCenter = Vector3.zero;
            ptTarget = Vector3.zero;
            coordSpace = CoordinateSpace.WorldSpace;
            bhide = false;
        }
    }



    /// <summary>
    /// Carries only an id and a feedback id, and both return to 0 on ReSet.
    /// </summary>
    public class LightingEffectStopContext : cmd_Base
    {
        public uint id;
        public int feedbackID = 0;
        public override void ReSet()
        {
            id = 0;
            feedbackID = 0;
        }
    }


    /// <summary>
    /// Takes the scene name, map id and position fields of gamelogic_LoadSceneInfo, without its
    /// command id or reload flag.
    /// </summary>
    public class gamelogic_PreloadResourceInfo : cmd_Base
    {
        public string strSceneName;

        public uint nMapID;

        public Vector3 mPosition;

        public override void ReSet()
        {
            strSceneName = null;
            nMapID = 0;
            mPosition = Vector3.zero;
        }

    }
}
