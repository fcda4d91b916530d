/*
 * Plays a blink effect by sliding two quads, one below and one above the parent, toward the centre
 * of the view and then back out. Start builds both quads and hides them. The ShowBlink event
 * carries a BlinkStart context; it closes the quads, and when the lower quad's tween finishes it
 * asks GHelp to change scene. The BlinkEnd event opens them again, and only when that opening
 * tween ends is the alpha reset to zero and the renderers disabled. Both events also switch the
 * main camera's highlighting effect off or on.
 */
using GLib;
using GLib.Common;
using UnityEngine;

namespace Quest
{
    public class ScreenBlink : MonoBehaviour, IEventExecuteSink
    {
        /// <summary>
        /// Durations of the closing and opening tweens.
        /// </summary>
        public float blinkOffTime = 0.25f;
        public float blinkOnTime = 0.25f;

        [Tooltip("Screen color at maximum fade")]
        public Color fadeColor = new Color(0.01f, 0.01f, 0.01f, 1f);

        // note: use a "Legacy Shaders/Transparent/Diffuse" fadeMaterial for Diffuse shader fadeMaterial types (e.g. Shader types with a Tranparent RenderType tag)
        public Material fadeMaterial;
        public int renderQueue = 5000;

        /// <summary>
        /// Index 0 is the lower quad and index 1 the upper. Start fills both arrays, and every
        /// later method indexes them.
        /// </summary>
        MeshRenderer[] fadeRenderers = new MeshRenderer[2];
        GameObject[] fadeObjs = new GameObject[2];

        bool isFading = false;

        public float currentAlpha { get; private set; }

        void Start()
        {
            fadeObjs[0] = new GameObject("FadeDown");
            fadeObjs[0].transform.SetParent(transform);
            // Starts 3 units below, out of the way. PlayBlinkOff raises it to -1.7.
            fadeObjs[0].transform.localPosition = -3f * Vector3.up;

            var filter = fadeObjs[0].AddComponent<MeshFilter>();
            fadeRenderers[0] = fadeObjs[0].AddComponent<MeshRenderer>();

            Mesh mesh = new Mesh();
            // Each quad is 4 by 4 units and sits at z = 1, one unit along the parent's forward
            // axis, with normals pointing back toward the parent.
            filter.mesh = mesh; float u = 2f; float v = 2f, z = 1f;

            mesh.vertices = new Vector3[] {
                new Vector3(-u, -v, z), new Vector3(u, -v, z),
                new Vector3(-u, v, z),  new Vector3(u, v, z) };

            mesh.triangles = new int[] { 0, 2, 1, 2, 3, 1 };

            mesh.normals = new Vector3[] { -Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward };

            mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };

            // Instantiate copies the finished first quad, including its filter and renderer, so
            // the second needs no mesh setup of its own.
            fadeObjs[1] = Instantiate(fadeObjs[0], transform);
            fadeObjs[1].transform.localPosition = 3f * Vector3.up;
            fadeRenderers[1] = fadeObjs[1].GetComponent<MeshRenderer>();

            // Alpha 0 disables both renderers, so the quads are hidden until a blink starts.
            PlayBlinkOnFinish();

            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                // Subscribes to UI-source events with source ID 0. OnDestroy unsubscribes the same
                // pair.
                eventEngine.Subscibe(this, (ushort)EEvents.kEvent_ShowBlink, (byte)EEventSrcType.enm_EST_UI, 0, ("blink start"));
                eventEngine.Subscibe(this, (ushort)EEvents.kEvent_BlinkEnd, (byte)EEventSrcType.enm_EST_UI, 0, ("blink end"));
            }
        }

        void OnDestroy()
        {
            if (fadeObjs != null)
            {
                foreach (GameObject obj in fadeObjs)
                    Destroy(obj);
                fadeObjs = null;
                fadeRenderers = null;
            }

            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                eventEngine.UnSubscibe(this, (ushort)EEvents.kEvent_ShowBlink, (byte)EEventSrcType.enm_EST_UI, 0);
                eventEngine.UnSubscibe(this, (ushort)EEvents.kEvent_BlinkEnd, (byte)EEventSrcType.enm_EST_UI, 0);
            }
        }

        [ContextMenu("PlayBlinkOff")]
        public void PlayBlinkOff(BlinkStart blinkStart)
        {
            // Alpha is set to 1 before moving so the renderers are enabled while the quads slide
            // in.
            SetFadeLevel(1f);

            // Each quad moves 1.3 units. With a half-height of 2, the lower top edge goes from -1
            // to 0.3 and the upper bottom edge from 1 to -0.3, so they overlap by 0.6 at the
            // centre.
            PropertyTween<float> ceilingTween =
                         PropertyTween<float>.Tween<TweenPositionY>(fadeObjs[0],  -3 ,  -1.7f , blinkOffTime);
            PropertyTween<float> floorTween = PropertyTween<float>.
                        Tween<TweenPositionY>(fadeObjs[1], 3, 1.7f, blinkOffTime);
            // Only the lower quad's tween triggers the scene change.
            ceilingTween.AddOnFinishedListener(() =>
            {
                GHelp.BlinkEndChangeScene(blinkStart.mapID, blinkStart.pos, blinkStart.reloadIfAlreadyLoad);
            });
            ceilingTween.revertWhenPlay = false;
            floorTween.revertWhenPlay = false;

        }
        [ContextMenu("PlayBlinkOn")]
        public void PlayBlinkOn() {
            // Alpha is reset only after the lower quad finishes, so the quads stay visible while
            // sliding out.
            PropertyTween<float> ceilingTween =
                      PropertyTween<float>.Tween<TweenPositionY>(fadeObjs[0], -1.7f, -3, blinkOnTime,onFinished:PlayBlinkOnFinish);
            PropertyTween<float> floorTween = PropertyTween<float>.
                       Tween<TweenPositionY>(fadeObjs[1], 1.7f, 3, blinkOnTime);
        }
        [ContextMenu("PlayBlinkOnFinish")]
        public void PlayBlinkOnFinish()
        {
            SetFadeLevel(0f);
        }

        public void SetFadeLevel(float level)
        {
            currentAlpha = level;
            SetMaterialAlpha();
        }

        void SetMaterialAlpha()
        {
            Color temp = fadeColor;
            temp.a = currentAlpha;
            // Any alpha above zero counts as fading and keeps the renderers on.
            isFading = temp.a > 0f;

            // Without a fadeMaterial, neither colour nor renderer state changes, so the quads are
            // never hidden or shown by alpha.
            if (fadeMaterial != null)
            {
                fadeMaterial.color = temp;

                // 渲染队列
                fadeMaterial.renderQueue = renderQueue;

                foreach (var renderer in fadeRenderers)
                {
                    // The same material is assigned to both quads, so they always share one
                    // colour.
                    renderer.material = fadeMaterial;
                    renderer.enabled = isFading;
                }
            }
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            if(wEventID== (ushort)EEvents.kEvent_ShowBlink)
            {
                // If an effect is already cached, it is disabled. Otherwise it is only fetched
                // from the main camera and cached, and is not disabled on this call.
                if (GLib.MonoBehaviourEX<GLib.Render.GlobalQualitySetting>.Instance.m_HighlightingEffect)
                {
                    GLib.MonoBehaviourEX<GLib.Render.GlobalQualitySetting>.Instance.m_HighlightingEffect.enabled = false;
                }
                else
                {
                    GLib.MonoBehaviourEX<GLib.Render.GlobalQualitySetting>.Instance.m_HighlightingEffect =
                    GLib.MonoBehaviourEX<GLib.Render.GlobalQualitySetting>.Instance.MainCamera.GetComponent<GLib.HighlightingEffect>();
                }
                // The context must be a BlinkStart, or the cast throws.
                BlinkStart blinkStart = (BlinkStart)pContext;
                PlayBlinkOff(blinkStart);
            }
            else if (wEventID == (ushort)EEvents.kEvent_BlinkEnd)
            {
                // Mirrors ShowBlink: it re-enables a cached effect, or only caches it if none is
                // stored yet.
                if (GLib.MonoBehaviourEX<GLib.Render.GlobalQualitySetting>.Instance.m_HighlightingEffect)
                {
                    GLib.MonoBehaviourEX<GLib.Render.GlobalQualitySetting>.Instance.m_HighlightingEffect.enabled = true;
                }
                else
                {
                    GLib.MonoBehaviourEX<GLib.Render.GlobalQualitySetting>.Instance.m_HighlightingEffect =
                    GLib.MonoBehaviourEX<GLib.Render.GlobalQualitySetting>.Instance.MainCamera.GetComponent<GLib.HighlightingEffect>();
                }
                PlayBlinkOn();
            }

        }
    }
}
