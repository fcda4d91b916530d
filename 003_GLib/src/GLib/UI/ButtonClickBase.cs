/*
 * Base button component that blocks repeat clicks by turning its Button non-interactable on each
 * click and turning it back on later. Awake registers the object with the global button control
 * when both module type and trigger mode are set, and hooks an EventTriggerListener whose onClick
 * calls OnClick; the base OnClick schedules RecButtonAble after 0.5 seconds. While enabled it
 * listens for Button_Can_Touch, which can switch the button on, or off with a 3 second restore.
 * OnDestroy removes the registration made in Awake.
 */
using System;
using UnityEngine;
using SG;
using UnityEngine.UI;
using GLib.Common;


namespace GLib.UI
{
    public class ButtonClickBase : MonoBehaviour, IEventExecuteSink
    {
        public int m_ButtonID = 0;
        protected Button button = null;
        protected EventTriggerListener m_listener = null;

        public bool m_isNoBackInteractable = true;
        protected bool m_isUp = true;

        [Header("按钮模块类型，注意！！！不在控制表中的模块不要配置其他值，不是9和33的另外一些值没有加进列表，用到的话要通知李改")]
        public ModuleType m_ModuleType = ModuleType.None;
        [Header("按钮触发方式，注意！！不在控制表中的模块不要配置其他值")]
        public ButtonTriggerMode m_ButtonTriggerMode = ButtonTriggerMode.None;

        protected virtual void Awake()
        {
            // Registration needs both values set to something other than None; OnDestroy checks
            // the same pair, so each add is matched by a remove.
            if (m_ModuleType != ModuleType.None)
            {
                if (m_ButtonTriggerMode != ButtonTriggerMode.None)
                {
                    //以后如果按钮数目，可以加一个类型判断，不是所有按钮都要加入控制
                    GlobalGame.Instance.ButtonControl.AddButton(m_ModuleType, m_ButtonTriggerMode, gameObject);
                }
            }

            if (button == null)
                button = gameObject.GetComponent<Button>();

            // Without a Button component no click listener is attached.
            if (button == null)
                return;

            m_listener = gameObject.GetComponent<EventTriggerListener>();
            if (m_listener == null)
            {
                m_listener = gameObject.AddComponent<EventTriggerListener>();
            }
            // A click while the button is already non-interactable, or with m_isNoBackInteractable
            // false, does nothing beyond clearing m_isUp, so OnClick runs at most once until the
            // button is re-enabled.
            m_listener.onClick += delegate(EventTriggerListener go)
            {
                m_isUp = false;

                if (button.interactable && m_isNoBackInteractable)
                {
                    button.interactable = false;
                    // An override of OnClick that skips the base call leaves the button disabled
                    // until a Button_Can_Touch event with true arrives.
                    OnClick();

                }
            };
        }

        public void OnExecute(UInt16 wEventID, Byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                // pContext must be a boxed bool here; any other type makes the cast throw.
                case (ushort)GameMessageDefine.Button_Can_Touch:
                    {
                        //对应是true 代表可以接受msg
                        //如果是false
                        // 这里的时序  这个msg 的发送肯定比按钮的这个处理要晚，如果处理不过来，按钮根本不会相应，先停顿 n秒.
                        if ((bool)pContext)
                        {
                            button.interactable = true;
                        }
                        else
                        {
                            button.interactable = false;
                            //发生了 onCLick还未处理完成恶意是，设置按钮状态，3秒后还原
                            //可能重复调用，但是不可避免
                            Invoke("RecButtonAble", 3);
                        }
                    }
                    break;
            }
        }
        protected virtual void Start()
        {

        }

        protected virtual void OnEnable()
        {
            // Subscribing in OnEnable and unsubscribing in OnDisable means a disabled button gets
            // no Button_Can_Touch events; both steps are skipped when there is no event engine.
            if (GHelp.GetEventEngine() != null)
            {
                //这个消息很简单比如消息确定后需要重新把按钮设置为ebale状态.测试中有这个需求.
                GHelp.GetEventEngine().Subscibe(this, (ushort)GameMessageDefine.Button_Can_Touch, (Byte)SrcTypeSystemEnum.ESTE_Net_System, 0, "是否能点击");
            }
        }

        protected virtual void OnDisable()
        {
            if (GHelp.GetEventEngine() != null)
            {
                GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameMessageDefine.Button_Can_Touch, (Byte)SrcTypeSystemEnum.ESTE_Net_System, 0);

            }
        }

        protected virtual void OnDestroy()
        {
            if (m_ModuleType != ModuleType.None)
            {
                if (m_ButtonTriggerMode != ButtonTriggerMode.None)
                {
                    GlobalGame.Instance.ButtonControl.RemoveButton(m_ModuleType, m_ButtonTriggerMode);
                }
            }

        }

        /// <summary>
        /// 这个地方为了规避 guideWindow 的设计问题，內置的onclick必须手动call一下.
        /// </summary>
        protected virtual void OnClick()
        {
            // With the base behaviour the button becomes interactable again 0.5 seconds after each
            // click.
            Invoke("RecButtonAble", 0.5f);
        }

        private void RecButtonAble()
        {
            if (button != null)
            {
                button.interactable = true;
            }
        }

    }

}
