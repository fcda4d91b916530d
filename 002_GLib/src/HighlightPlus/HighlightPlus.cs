/*
 * Declares the callback delegates, option enums and two small data structs for the highlighting
 * code. The USE_BLUR symbol defined here applies only to this file.
 */
#define USE_BLUR
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Profiling;

namespace HighlightPlus {
    /// <summary>
    /// The highlight-start and renderer callbacks return bool; the highlight-end callback returns
    /// nothing.
    /// </summary>
    public delegate bool OnObjectHighlightStartEvent(GameObject obj);
    public delegate void OnObjectHighlightEndEvent(GameObject obj);
    public delegate bool OnRendererHighlightEvent(Renderer renderer);

    public enum DetectionMethod {
        Stencil,
        CapsuleCast
    }

    public enum TargetOptions {
        Children,
        OnlyThisObject,
        RootToChildren,
        LayerInScene,
        LayerInChildren,
    }

    public enum QualityLevel {
        Fastest,
        High,
        Highest
    }

    public enum TriggerMode {
        ColliderEventsOnlyOnThisObject,
        RaycastOnThisObjectAndChildren
    }

    public enum RayCastSource {
        MousePosition,
        CameraDirection
    }

    public enum Visibility {
        Normal,
        AlwaysOnTop,
        OnlyWhenOccluded
    }

    public enum SeeThroughMode {
        WhenHighlighted,
        AlwaysWhenOccluded,
        Never
    }

    public enum GlowBlendMode {
        Additive,
        AlphaBlend
    }

    /// <summary>
    /// Marked serializable so glow pass settings can be stored in Unity serialized fields.
    /// </summary>
    [System.Serializable]
    public struct GlowPassData {
        public float offset;
        public float alpha;
        public Color color;
    }

    /// <summary>
    /// Pairs a renderer with its sub-mesh count. Unlike GlowPassData, it is not marked
    /// serializable.
    /// </summary>
    public struct MeshData {
        public Renderer renderer;
        public int subMeshCount;
    }

}
