/*
 * Shows a timed transition screen with a localized caption while two UI transforms spin, then
 * hides itself and fires CHANGE_TECINIQUE. Show resets the angles, picks the caption for the
 * current language and technique, raises isAin and starts openInit. Update rotates m_fen and m_shi
 * only while isAin is set. openInit clears the flag after m_time seconds and then hides the
 * window.
 */
using UnityEngine;
using System.Collections;
using GLib.Common;
using TMPro;
using GLib;

namespace GLib.UI
{
    public class BlackScreenWindow : UIWindow
    {
        /// <summary>
        /// Seconds openInit waits before hiding. It uses WaitForSeconds, so the wait is scaled by
        /// Time.timeScale.
        /// </summary>
        public int m_time = 3;
        public TMP_Text m_Text;
        public RectTransform m_fen;
        public RectTransform m_shi;
        /// <summary>
        /// Accumulated rotations in degrees, reset to 0 on every Show so each appearance starts
        /// from the same pose.
        /// </summary>
        private int m_fenAngles = 0;
        private float m_shiAngles = 0;
        private bool isAin = false;
        private float delayTime = 3f;

        public override void Show()
        {
            base.Show();
            isAin = true;
            m_shiAngles = 0;
            m_fenAngles = 0;
            // The caption comes from language entry 1012 for MakingEntanta or 2012 for RuanTuoLuo.
            // Any other language or technique leaves m_Text as it was.
            switch (Singleton<LanguageData>.Instance.GetLanguageState())
            {
                case LanguageState.Chinese:
                    {
                        switch (GHelp.GetTechnology())
                        {
                            case ArtsCrafts.MakingEntanta:
                                {
                                   m_Text.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(1012).Chinese;
                                }
                                break;
                            case ArtsCrafts.RuanTuoLuo:
                                {
                                    m_Text.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(2012).Chinese;
                                }
                                break;
                        }
                    }
                    break;

                case LanguageState.English:
                    {
                        switch (GHelp.GetTechnology())
                        {
                            case ArtsCrafts.MakingEntanta:
                                {
                                    m_Text.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(1012).English;
                                }
                                break;
                            case ArtsCrafts.RuanTuoLuo:
                                {
                                    m_Text.text = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(2012).English;
                                }
                                break;
                        }
                    }
                    break;
            }

            StartCoroutine (openInit());
        }

		void Update ()
		{
			if (isAin)
			{
                // Steps are per frame, not per second: at 60 frames per second m_fen turns 360
                // degrees each second and m_shi turns 30. The angles are negated so both
                // transforms turn clockwise.
                m_fenAngles += 6;
                m_fen.localEulerAngles = new Vector3(0,0,-m_fenAngles);
                m_shiAngles += 0.5f;
                m_shi.localEulerAngles = new Vector3(0, 0, -m_shiAngles);
            }
		}

		/// <summary>
		/// 过场IE
		/// </summary>
		/// <returns>The init.</returns>
		IEnumerator openInit()
		{
            yield return new WaitForSeconds (m_time);
			// The flag is cleared before hiding so Update stops rotating the transforms once the
			// wait ends.
			isAin = false;
			this.Hide (true);
            GHelp.FireExecute(WindowAsyncCmdID.CHANGE_TECINIQUE, (byte)EM_NotifySourceType.NSTSystem, 0, "");
        }

    }
}
