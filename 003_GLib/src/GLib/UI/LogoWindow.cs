/*
 * Fades the logo content in, waits, then fades it out while handing over to the main window. Show
 * zeroes the three content groups, deactivates the description group the current technique does
 * not use, and calls UIBegin. The completion callback of the school-name fade schedules CloseUI
 * after m_LaterTime seconds. CloseUI starts all fade-outs, opens the main window at once through
 * CloseWindow, and hides this window only when the background fade finishes. A HIDE_MYWINDOW event
 * reaches CloseUI early through OnExecute.
 */
using UnityEngine;
using System.Collections;
using GLib.Common;
using UnityEngine.UI;
using System;

namespace GLib.UI
{
    /// <summary>
    /// Splash screen: it fades in the school name and the description for the current technique,
    /// stays m_LaterTime seconds, then (or on HIDE_MYWINDOW) fades everything out and opens the main
    /// window.
    /// </summary>
    public class LogoWindow : UIWindow,IEventExecuteSink,IEventSink
    {
        /// <summary>
        /// Wait between steps in SetAlphaIE, and also the amount its alpha increment grows by on
        /// each step.
        /// </summary>
        public float m_Copies = 0.1f;
        /// <summary>
        /// Multiplier on the fade-in length only. With m_HideTime 2 and m_Precent 0.5, the fade-in
        /// takes 1 second while the fade-outs still take 2.
        /// </summary>
        public float m_Precent = 1;

        public CanvasGroup m_BackGame;
        public CanvasGroup m_SchoolName;
        public CanvasGroup m_SoftwareDescrible;
        public CanvasGroup m_OSoftwareDescrible;

        public int m_HideTime;
        public float m_LaterTime;

        private float m_AddTime = 0;
        private float m_laterAddTime = 0;
        public float m_Time;
        public void Awake()
        {
            GHelp.GetEventEngine().Subscibe(this, WindowAsyncCmdID.HIDE_MYWINDOW, (byte)EM_NotifySourceType.NSTSystem, 0, ""); 

        }
        public void OnDestroy()
        {
            GHelp.GetEventEngine().UnSubscibe(this, WindowAsyncCmdID.HIDE_MYWINDOW, (byte)EM_NotifySourceType.NSTSystem, 0);
        }
        public override void Show()
        {
            base.Show();
            m_SchoolName.alpha = 0;
            m_SoftwareDescrible.alpha = 0;
            m_OSoftwareDescrible.alpha = 0;
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    m_OSoftwareDescrible.gameObject.SetActive(false);
                    break;
                case ArtsCrafts.RuanTuoLuo:
                    m_SoftwareDescrible.gameObject.SetActive(false);
                    break;
            }   


            UIBegin();

            gWindowSorting = Window_Sorting.NORMAL_LEVEL;
            GHelp.HideWait();
        }
        public void UIBegin()
        {
            PropertyTween<float>.Tween<TweenCanvasGroupAlpha>(this.m_SchoolName.gameObject, 0, 1, m_HideTime * m_Precent, 0, () =>
            {
                // Invoke looks the method up by name, so renaming CloseUI breaks this call without
                // a compile error.
                Invoke("CloseUI", m_LaterTime);
            }); 
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    PropertyTween<float>.Tween<TweenCanvasGroupAlpha>(this.m_SoftwareDescrible.gameObject, 0, 1, m_HideTime*m_Precent, 0);
                    break;
                case ArtsCrafts.RuanTuoLuo:
                    PropertyTween<float>.Tween<TweenCanvasGroupAlpha>(this.m_OSoftwareDescrible.gameObject, 0, 1, m_HideTime * m_Precent, 0);
                    break;
            }          
        }

        public void SetSoftWare()
        {  
        }

        public void CloseUI()
        {
            PropertyTween<float>.Tween<TweenCanvasGroupAlpha>(this.m_SchoolName.gameObject, 1, 0, m_HideTime, 0);
            PropertyTween<float>.Tween<TweenCanvasGroupAlpha>(this.m_SoftwareDescrible.gameObject, 1, 0, m_HideTime, 0);
            PropertyTween<float>.Tween<TweenCanvasGroupAlpha>(this.m_OSoftwareDescrible.gameObject, 1, 0, m_HideTime, 0);
            PropertyTween<float>.Tween<TweenCanvasGroupAlpha>(this.m_BackGame.gameObject, 1, 0, m_HideTime, 0, () =>
            {
                Hide(true);
            });
            // Runs right away, so the main window and music start while this window is still
            // fading. Hide waits for the background fade callback.
            CloseWindow();
        }

        public void CloseWindow()
        {
            GHelp.MainWindow();
            GHelp.TranslateWindow();
            GHelp.PlayMusic((int)AudioCamp.Invoid, AudioTagClass.AudioMusic, AudioTagClass.SceneBackground, 1f);

        }

        public IEnumerator SetAlphaIE(CanvasGroup temGroup,Action action = null)
        {
            float time = 0f;
            // The increment grows on each pass, so with m_Copies 0.1 alpha goes 0, 0.1, 0.3, 0.6
            // and then about 1.0, easing in. A group already at 1 skips the loop.
            while (temGroup.alpha <1)
            {
                temGroup.alpha += time;
                yield return new WaitForSeconds(m_Copies);
                time += m_Copies;
            }
            yield return null;
            // Pins alpha to exactly 1, since the summed float steps can overshoot.
            temGroup.alpha = 1f;
            if(action != null)
            {
                action?.Invoke();
            }
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case WindowAsyncCmdID.HIDE_MYWINDOW:
                    {
                        CloseUI();
                    }
                    break;
            }
        }
    }
}
