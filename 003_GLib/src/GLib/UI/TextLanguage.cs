/*
 * Localizes the TMP_Text on the same GameObject. Awake maps TextID to a UITextInfo, then to a
 * LanguageInfo, and writes the string for the current language. Each Chinese text event applies it
 * again, and OnDestroy unsubscribes through OnDeatroy.
 */
using TMPro;
using UnityEngine;
using GLib.Common;

namespace GLib.UI
{
    public class TextLanguage : MonoBehaviour, IEventExecuteSink
    {
        public int TextID;

        private TMP_Text m_tmpText;
        private LanguageInfo m_SelfInfo;

        public void Awake()
        {
            // The subscription is made before the lookups, so it stays even when Awake returns
            // early on a missing entry. SetLanguage then does nothing, because m_SelfInfo is null.
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_ZH, (byte)EventSrcType.EventSrc_Engine, 0, "");
            m_tmpText = GetComponent<TMP_Text>();
            // Without a TMP_Text component, no lookup happens and m_SelfInfo stays null.
            if (m_tmpText)
            {
                UITextInfo uiTextInfo = GlobalGame.Instance.SchemeCenter.GetUIText().GetUITextInfoByID(TextID);
                if (uiTextInfo == null)
                {
                    TRACE.ErrorLn("表格中未配置此ID信息：" + TextID.ToString(), null);
                    return;
                }
                m_SelfInfo = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(uiTextInfo.TextID);
                if (m_SelfInfo == null)
                {
                    TRACE.ErrorLn("表格中未配置此文本信息：" + m_tmpText.text, null);
                }
                else
                {
                    SetLanguage();
                }
            }

        }


        public void OnDeatroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_ZH, (byte)EventSrcType.EventSrc_Engine, 0);
        }

        private void OnDestroy()
        {
            OnDeatroy();
        }


        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            if (wEventID == (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_ZH)
            {
                SetLanguage();
            }
        }

        public void SetLanguage()
        {
            if (m_SelfInfo != null)
            {
                switch (Singleton<LanguageData>.Instance.GetLanguageState())
                {
                    // English leaves the text unchanged, and English1 uses the English string.
                    // Unlike IntroduceWindow, "/n" sequences are written as they are.
                    case LanguageState.English:
                        break;
                    case LanguageState.Chinese:
                        m_tmpText.text = m_SelfInfo.Chinese;
                        break;
                    case LanguageState.English1:
                        m_tmpText.text = m_SelfInfo.English;
                        break;
                    default:
                        break;
                }
            }
        }


    }
}
