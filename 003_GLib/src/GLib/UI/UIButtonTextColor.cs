/*
 * Recolors a list of Text components while the object is pressed. Each entry switches to
 * selectColor while pressed and to unSelectColor otherwise. Start hooks the down, up and click
 * events of an EventTriggerListener, adding one if missing, and routes all three into
 * CheckTrigger. Awake applies the unpressed colors.
 */
using System.Collections.Generic;
using UnityEngine;
using GLib;
using GLib.UI;
using UnityEngine.UI;
using UnityEngine.Events;

namespace GLib.UI
{
    public class UIButtonTextColor : MonoBehaviour {
        [System.Serializable]
        public class TextColor
        {
            public Text text;
            public Color selectColor;
            public Color unSelectColor;
        }

        [SerializeField]
        private List<TextColor> m_textColors = null;

        private EventTriggerListener m_listener = null;
        private bool m_isDirty = false;
        private bool m_isDown = false;
        Button button = null;

        private void Awake()
        {
            TextColorUpdate();
        }

        // Use this for initialization
        private void Start()
        {
            m_listener = gameObject.GetComponent<EventTriggerListener>();
            if (m_listener == null)
            {
                m_listener = gameObject.AddComponent<EventTriggerListener>();
            }
            m_listener.onClick += (EventTriggerListener go) =>
            {
                CheckTrigger(false);
            };
            m_listener.onDown += (EventTriggerListener go) =>
            {
                CheckTrigger(true);
            };
            m_listener.onUp += (EventTriggerListener go) =>
            {
                CheckTrigger(false);
            };
        }

        private void CheckTrigger(bool isDown)
        {
            // Colors are rewritten only when the pressed state changes, so the up and click events
            // that both follow a release recolor once.
            if (m_isDown != isDown)
            {
                m_isDown = isDown;
                TextColorUpdate();
            }
        }

        private void TextColorUpdate()
        {
            // A null list or an entry without a Text is skipped.
            if (m_textColors != null)
            {
                foreach(var v in m_textColors)
                {
                    if (v.text != null)
                    {
                        if (m_isDown)
                        {
                            v.text.color = v.selectColor;
                        }
                        else
                        {
                            v.text.color = v.unSelectColor;
                        }
                    }
                }
            }
            m_isDirty = false;
        }
    }
}
