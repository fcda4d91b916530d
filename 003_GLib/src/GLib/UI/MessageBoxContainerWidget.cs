/*
 * Builds and runs a single message box. InitData splits a semicolon-separated string into body
 * text, a button spec and an optional title. It builds buttons from the spec, adapts colours and
 * close-button visibility to the vertical layout, and grows the background to fit the text.
 * Buttons are clones of a MessageBoxButton prefab, each given a label and an info string taken
 * from the spec. Closing first sends any stored close info to GHelp.ItemClick and then asks the
 * parent MessageBoxContainerWindow to remove this box by id. For that reason InitData must have
 * set the parent before Close can run.
 */
using System;
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class MessageBoxContainerWidget : MonoBehaviour
    {
        public Text m_massageText;
        public Text m_titleText;
        public Toggle toggleTips;
        public GameObject closeBtn;
        public RectTransform m_RectBg;
        public Transform m_buttonContainer;
        public MessageBoxButton m_buttonPrefab;

        private MessageBoxContainerWindow m_parent;
        private int m_id;

        private string closeInfo;

        private List<MessageBoxButton> m_buttonList = new List<MessageBoxButton>();

        public GameObject m_BackImageApp;

        void Awake()
        {
            toggleTips.onValueChanged.AddListener(OnClickToggle);
            
        }

        public void InitData(string msg, int id, MessageBoxContainerWindow parent, bool isHideClose = false, bool isForceShowCloseBtn = false)
        {
            m_parent = parent;
            m_id = id;
            // The toggle is hidden on every initialisation; only a later SetToggleInfo with valid
            // data shows it again.
            toggleTips.gameObject.SetActive(false);
     
            List<string> argList = new List<string>();
            // For example, "Line one\\nLine two;spec;Title" gives three parts, and each literal
            // backslash-n in the body becomes a real line break. An empty result returns before
            // any layout or close-button handling.
            Api.StringToString(msg, ';', ref argList);
            if (argList.Count == 0) return;
            else if (argList.Count == 1)
            {
                m_massageText.text = argList[0].Replace("\\n", "\n");
            }
            else if (argList.Count == 2)
            {
                m_massageText.text = argList[0].Replace("\\n", "\n");
                // With exactly two parts the title text is left as it was.
                SetButtonList(argList[1]);
            }
            else if (argList.Count >= 3)
            {
                m_massageText.text = argList[0].Replace("\\n", "\n");
                SetButtonList(argList[1]);
                m_titleText.text = argList[2];
            }


            //APK
            if(GHelp.GetLayoutModel() == LayoutModel.VerticalModel)
            {
                // In the vertical layout the close button is hidden unless forced. isHideClose is
                // checked afterwards, so it hides the button even when isForceShowCloseBtn is set.
                if(!isForceShowCloseBtn)
                {
                    closeBtn.SetActive(false);
                }
                m_massageText.color = new Color(0.15f, 0.15f, 0.15f, 1f);
                m_titleText.color = new Color(0.15f, 0.15f, 0.15f, 1f);
                m_BackImageApp.SetActive(true);
            }

            if(isHideClose)
            {
                closeBtn.SetActive(false);
            }

            // Text at most 96 units tall is centred; taller text keeps the alignment set on the
            // prefab.
            if (m_massageText.preferredHeight <= 96)
            {
                m_massageText.alignment = TextAnchor.MiddleCenter;
            }

            // The box only grows, and it keeps 250 units beyond the text height. Example: text of
            // height 400 in a background of height 600 gives 650 > 600, so the text rect becomes
            // 400 tall and the background 650.
            if (m_massageText.preferredHeight + 250 > m_RectBg.sizeDelta.y)
            {
                m_massageText.rectTransform.sizeDelta = new Vector2(m_massageText.rectTransform.sizeDelta.x, m_massageText.preferredHeight);
                m_RectBg.sizeDelta = new Vector2(m_RectBg.sizeDelta.x, m_massageText.rectTransform.sizeDelta.y + 250);
            }
        }

        private class ToggleInfo
        {
            public int nID;
            public string strTips;
        }

        private ToggleInfo m_ToggleInfo = new ToggleInfo();
        /// <summary>
        /// Expects "id,tips". It gives up, leaving the toggle hidden, on an empty string, fewer
        /// than two parts, a non-integer id or empty tips.
        /// </summary>
        public void SetToggleInfo(string strInfo)
        {
            if (string.IsNullOrEmpty(strInfo))
                return;


            List<string> strTips = new List<string>();
            Api.StringToString(strInfo, ',', ref strTips);
            if(strTips.Count < 2)
            {
                return;
            }
            if (false == int.TryParse(strTips[0], out m_ToggleInfo.nID))
                return;

            m_ToggleInfo.strTips = strTips[1];
            if (m_ToggleInfo.strTips == "")
                return;

            toggleTips.gameObject.SetActive(true);

            Text txt = toggleTips.GetComponentInChildren<Text>();
            if (txt)
            {
                txt.text = m_ToggleInfo.strTips;
            }
        }

        void OnClickToggle(bool bOn)
        {
           
        }

        /// <summary>
        /// Old buttons are removed first. Labels are the pieces found between '&gt;' and '&lt;',
        /// and infos the pieces between "::" and a single quote, paired by index. If the two counts
        /// differ, the mismatch is logged and the box is left with no buttons.
        /// </summary>
        public void SetButtonList(string msg)
        {
            ButtonListClear();
            List<string> listText = new List<string>();
            List<string> listInfo = new List<string>();
            listText = ExtractLinksText(msg);
            listInfo = ExtractLinksInfo(msg);
            //判断按钮请求信息要与按钮个数相等
            if (listText.Count != listInfo.Count)
            {
                TRACE.TraceLn("MessageBox info set error");
                return;
            }

            for (int i = 0; i < listInfo.Count; i++)
            {
                Transform obj = Instantiate(m_buttonPrefab.gameObject).transform;
                obj.SetParent(m_buttonContainer);
                obj.localScale = Vector3.one;
                obj.localPosition = Vector3.zero;
                MessageBoxButton widget = obj.GetComponent<MessageBoxButton>();
                if (widget != null)
                {
                    widget.Init(listText[i],listInfo[i]);
                }
                m_buttonList.Add(widget);
            }
        }

        public void ButtonListClear()
        {
            // Each pass takes the first entry out of the list and then destroys its object; Unity
            // carries out the destroy at the end of the frame.
            while (m_buttonList.Count > 0)
            {
                GameObject removeWidget = m_buttonList[0].gameObject;
                m_buttonList.Remove(m_buttonList[0]);
                UnityEngine.Object.Destroy(removeWidget);
            }
        }

        public void SetCloseCallInfo(string _closeInfo)
        {
            closeInfo = _closeInfo;
        }

        public void OnClick_Close()
        {
            Close();
        }

        /// <summary>
        /// closeInfo is set only through SetCloseCallInfo. The click it names runs before this box
        /// is removed from its parent.
        /// </summary>
        void Close()
        {
            if (!string.IsNullOrEmpty(closeInfo))
            {
                GHelp.ItemClick(closeInfo);
            }
            m_parent.CloseMessage(m_id);
        }

        private List<string> ExtractLinksText(string msg)
        {
            List<string> listText = new List<string>();
            listText = GHelp.MidStrEx(msg, ">", "<");
            return listText;
        }

        private List<string> ExtractLinksInfo(string msg)
        {
            List<string> listInfo = new List<string>();
            listInfo = GHelp.MidStrEx(msg, "::", @"'");
            return listInfo;
        }
      
    }
}
