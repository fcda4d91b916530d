/*
 * Guide window that places a finger image at a given point with a caption below it, turns it to
 * one of three directions and bounces it that way until hidden. ShowWindow stores the
 * TipsFingerInfo, bumps m_moveVersion and stops any running bounce; SetFinger then lays everything
 * out and schedules StartMove. Each bounce cycle reschedules itself only while the version it
 * captured is still current. When showTime is positive, a timer under EnumTimerID.TimerGuazi calls
 * OnTimer, which hides and destroys the window; Hide and OnDestroy both remove that timer.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class TipsFingerWindow : UIWindow, ITimerHandler
    {
        public Image m_finger;
        public Text m_text;

        public TipsFingerInfo m_data;
        /// <summary>
        /// Tween component last used for the bounce, kept so ShowWindow can disable a running
        /// bounce and SetFinger can re-enable it.
        /// </summary>
        private TransformPropertyPartTween tween;
        /// <summary>
        /// Seconds between the end of one bounce cycle and the next StartMove.
        /// </summary>
        private int m_nextMoveTime = 1;
        /// <summary>
        /// Raised on each ShowWindow so that a bounce chain started earlier does not reschedule itself.
        /// </summary>
        private int m_moveVersion = 0;
        public void Awake()
        {
            // Sets the sorting group before any show so the window draws at the finger-tips level.
            gWindowSorting = Window_Sorting.TipsSortingFinger;
        }

        // Use this for initialization
        public void Start()
        {

        }

        public override void Hide(bool destory = false)
        {
            GlobalGame.Instance.TimerManager.RemoveTimer(this, EnumTimerID.TimerGuazi);
            // Cancels a pending bounce. Clearing m_data also makes any StartMove that still fires
            // do nothing.
            CancelInvoke("StartMove");
            m_data = null;
            base.Hide(destory);
        }

        public void ShowWindow(TipsFingerInfo data)
        {
            m_data = data;
            m_moveVersion++;
            // Without this, a StartMove queued by the previous show would run alongside the new
            // one.
            CancelInvoke("StartMove");
            if (tween != null)
            {
                tween.enabled = false;
            }
            SetFinger();
        }

        void SetFinger()
        {
            // Only a positive id changes the sprite; otherwise the finger keeps the sprite it
            // already has.
            if(m_data.tipsImageId > 0)
            {
                MonoBehaviourEX<UIHelper>.Instance.SetFillImageSprite(m_data.tipsImageId, m_finger, null);
            }

            // When isUIPos is false, setPos is a world point converted into this window's local
            // space; otherwise it is used directly as the local position.
            if (!m_data.isUIPos)
            {
                m_finger.transform.SetPosition(transform.InverseTransformPoint(m_data.setPos));
            }
            else
            {
                m_finger.transform.localPosition = m_data.setPos;
            }

            m_text.text = m_data.text;
            // The caption goes 100 units below the finger's local position.
            m_text.transform.SetPosition(new Vector3(m_finger.transform.localPosition.x,m_finger.transform.localPosition.y - 100.0f,m_finger.transform.localPosition.z));

            // 0 keeps the finger upright, 1 turns it 90° and 2 turns it -90°. Any other value
            // keeps the previous rotation, and StartMove then runs no bounce.
            switch (m_data.direction)
            {
                case 0:
                    m_finger.transform.localEulerAngles = new Vector3(0, 0, 0);
                    break;
                case 1:
                    m_finger.transform.localEulerAngles = new Vector3(0, 0, 90);
                    break;
                case 2:
                    m_finger.transform.localEulerAngles = new Vector3(0, 0, -90);
                    break;
            }

            if (tween != null)
            {
                tween.enabled = true;
            }

            // Deferred through Invoke so it can be cancelled by name, like the later repeats.
            Invoke("StartMove", 0);

            if (m_data.showTime > 0.0f)
            {
                
                // Removing first keeps repeated ShowWindow calls from stacking timers. A showTime
                // of 2.5 is passed as 2500.
                GlobalGame.Instance.TimerManager.RemoveTimer(this, EnumTimerID.TimerGuazi);
                GlobalGame.Instance.TimerManager.AddTimer(this, EnumTimerID.TimerGuazi, (int)(m_data.showTime * 1000), 1, "计时器");

            }
        }

        void StartMove()
        {
            if(m_data != null)
            {
                // Captured so the bounce chain can tell later whether ShowWindow has run since
                // this cycle started.
                int moveVersion = m_moveVersion;
                switch (m_data.direction)
                {
                    case 0:
                        {
                            // The start point is the finger's current position. Four 0.2 s tweens
                            // go 50 units down, back, down and back, 0.8 s per cycle, and the next
                            // cycle starts m_nextMoveTime (1 s) later.
                            float norY = m_finger.transform.localPosition.y;
                            float nextY = m_finger.transform.localPosition.y - 50.0f;
                            PropertyTween<float>.Tween<TweenPositionY>(m_finger.gameObject, norY, nextY, 0.2f, 0, () =>
                            {
                                PropertyTween<float>.Tween<TweenPositionY>(m_finger.gameObject, nextY, norY, 0.2f, 0, () =>
                                {
                                    PropertyTween<float>.Tween<TweenPositionY>(m_finger.gameObject, norY, nextY, 0.2f, 0, () =>
                                    {
                                        PropertyTween<float>.Tween<TweenPositionY>(m_finger.gameObject, nextY, norY, 0.2f, 0, () =>
                                        {
                                            if (moveVersion == m_moveVersion)
                                                Invoke("StartMove", m_nextMoveTime);
                                        });
                                    });
                                });
                            });

                            // Looked up after Tween is called, for ShowWindow to disable on the
                            // next show.
                            tween = m_finger.GetComponent<TweenPositionY>();
                        }
                        break;
                    case 1:
                        {
                            // Same pattern on the x axis: direction 1 moves 50 units left and
                            // back, and direction 2 below moves 50 units right.
                            float norX = m_finger.transform.localPosition.x;
                            float nextX = m_finger.transform.localPosition.x - 50.0f;
                            PropertyTween<float>.Tween<TweenPositionX>(m_finger.gameObject, norX, nextX, 0.2f, 0, () =>
                            {
                                PropertyTween<float>.Tween<TweenPositionX>(m_finger.gameObject, nextX, norX, 0.2f, 0, () =>
                                {
                                    PropertyTween<float>.Tween<TweenPositionX>(m_finger.gameObject, norX, nextX, 0.2f, 0, () =>
                                    {
                                        PropertyTween<float>.Tween<TweenPositionX>(m_finger.gameObject, nextX, norX, 0.2f, 0, () =>
                                        {
                                            if (moveVersion == m_moveVersion)
                                                Invoke("StartMove", m_nextMoveTime);
                                        });
                                    });
                                });
                            });
                            tween = m_finger.GetComponent<TweenPositionX>();
                        }
                        break;
                    case 2:
                        {
                            float norX = m_finger.transform.localPosition.x;
                            float nextX = m_finger.transform.localPosition.x + 50.0f;
                            PropertyTween<float>.Tween<TweenPositionX>(m_finger.gameObject, norX, nextX, 0.2f, 0, () =>
                            {
                                PropertyTween<float>.Tween<TweenPositionX>(m_finger.gameObject, nextX, norX, 0.2f, 0, () =>
                                {
                                    PropertyTween<float>.Tween<TweenPositionX>(m_finger.gameObject, norX, nextX, 0.2f, 0, () =>
                                    {
                                        PropertyTween<float>.Tween<TweenPositionX>(m_finger.gameObject, nextX, norX, 0.2f, 0, () =>
                                        {
                                            if (moveVersion == m_moveVersion)
                                                Invoke("StartMove", m_nextMoveTime);
                                        });
                                    });
                                });
                            });
                            tween = m_finger.GetComponent<TweenPositionX>();
                        }
                        break;
                }
            }
           
        }

        public void OnTimer(TimerInfo ti)
        {
            // Hide(true) also removes the timer and clears m_data, which ends the bounce loop.
            Hide(true);
        }

        public void OnDestroy()
        {
            // Keeps the timer manager from calling back into a destroyed window.
            GlobalGame.Instance.TimerManager.RemoveTimer(this, EnumTimerID.TimerGuazi);
        }
    }

}
