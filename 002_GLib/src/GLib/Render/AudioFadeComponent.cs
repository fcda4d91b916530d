/*
 * Ramps an AudioSource's volume linearly over time. Create adds or reuses the component and sets
 * its times and target. Start then fades in from 0 and, for a non-looping clip, schedules an
 * automatic fade-out timed to end near the clip's end. FadeOut can be called at any time and
 * cancels any running fade, and the fadeOuting flag keeps a Start that runs afterwards from fading
 * back in.
 */
using UnityEngine;
using System.Collections;

namespace GLib.Render
{
    [AddComponentMenu("Audio/Audio Fade (GL)")]
    public class AudioFadeComponent : MonoBehaviour
    {
        public float FadeInTime = 1.0f;
        public float FadeOutTime = 1.0f;
        public float MaxVolume = 1.0f;

        protected AudioSource m_Source;
        protected bool fadeOuting = false;

        public static void Create(GameObject baseObj, float FadeInTime, float FadeOutTime, float MaxVolume)
        {
            AudioFadeComponent fade = baseObj.GetComponent<AudioFadeComponent>();
            if (null == fade)
            {
                fade = baseObj.AddComponent<AudioFadeComponent>();
            }
            fade.FadeInTime = FadeInTime;
            fade.MaxVolume = MaxVolume;
            fade.FadeOutTime = FadeOutTime;
        }

        void Start()
        {
            if (fadeOuting)
                return;

            // Times under 0.01 s become 0.5 s, which also keeps the 1/time speeds in FadeInImpl
            // and FadeOutImpl finite.
            if (FadeInTime < 0.01f)
            {
                FadeInTime = 0.5f;
            }

            if (FadeOutTime < 0.01f)
            {
                FadeOutTime = 0.5f;
            }

            MaxVolume = Mathf.Clamp01(MaxVolume);
            FadeIn();

            if (null != m_Source && null != m_Source.clip && !m_Source.loop)
            {
                // Example: a 10 s clip with FadeOutTime 2 waits 8 s, which exceeds a 1 s fade-in,
                // so the fade-out starts at 8 s. A clip too short for both fades gets no automatic
                // fade-out.
                var autoWaitTime = m_Source.clip.length - FadeOutTime;
                if (autoWaitTime > FadeInTime)
                {
                    StartCoroutine(AutoFadeOut(autoWaitTime));
                }
            }
        }

        public void FadeIn()
        {
            StopAllCoroutines();

            m_Source = GetComponent<AudioSource>();
            if (null == m_Source)
                return;

            m_Source.volume = 0f;
            StartCoroutine(FadeInImpl());
        }

        public void FadeOut()
        {
            StopAllCoroutines();
            // A coroutine cannot be started on an inactive object, so nothing happens in that
            // case.
            if (!gameObject.activeInHierarchy)
                return;

            m_Source = GetComponent<AudioSource>();
            if (null == m_Source)
                return;

            StartCoroutine(FadeOutImpl());
        }

        IEnumerator AutoFadeOut(float autoWaitTime)
        {
            yield return new WaitForSeconds(autoWaitTime);
            m_Source = GetComponent<AudioSource>();

            if (null == m_Source)
                yield break;

            yield return new WaitUntil(() => m_Source.isPlaying);


            FadeOut();

        }

        IEnumerator FadeOutImpl()
        {
            fadeOuting = true;
            float Speed = 1f / FadeOutTime;

            // Volume drops by 1/FadeOutTime per second and the loop ends once it is at or below
            // 0.05; the source is neither stopped nor set to 0 here.
            while (m_Source.volume > 0.05f)
            {
                m_Source.volume = m_Source.volume - Speed * Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            fadeOuting = false;
        }

        IEnumerator FadeInImpl()
        {
            float Speed = 1f / FadeInTime;
            while (m_Source.volume < MaxVolume)
            {
                m_Source.volume = m_Source.volume + Speed * Time.deltaTime;
                if (m_Source.volume > MaxVolume)
                {
                    m_Source.volume = MaxVolume;
                }
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
