/*
 * Keeps an Image's sprite in step with the global language state. Awake subscribes to the Chinese
 * text event and applies the sprite once. Each later event applies it again through SetLanguage,
 * and OnDestroy removes the subscription so the event engine stops calling this component.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.UI
{
    public class ImageLanguage : MonoBehaviour, IEventExecuteSink
    {
        public Sprite ChineseSp;
        public Sprite EnglishSp;

        public UnityEngine.UI.Image m_NorImage;

        private void Awake()
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_ZH, (byte)EventSrcType.EventSrc_Engine, 0, "");
            SetLanguage();
        }

        private void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_ZH, (byte)EventSrcType.EventSrc_Engine, 0);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                // Only the Chinese event is subscribed, so this is the one case that fires.
                // SetLanguage reads the language state itself, so the event only triggers a
                // refresh.
                case (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_ZH:
                    SetLanguage();
                    break;
                default:
                    break;
            }
        }

        public void SetLanguage()
        {
            if (m_NorImage != null)
            {
                // Only Chinese and English1 change the sprite, and only when the matching sprite
                // is assigned. English and any other state keep whatever sprite the Image already
                // shows.
                switch (Singleton<LanguageData>.Instance.GetLanguageState())
                {
                    case LanguageState.English:
                        break;
                    case LanguageState.Chinese:
                        if (ChineseSp)
                        {
                            m_NorImage.sprite = ChineseSp;
                        }
                        break;
                    case LanguageState.English1:
                        if (EnglishSp)
                        {
                            m_NorImage.sprite = EnglishSp;
                        }
                        break;
                    default:
                        break;
                }
            }
        }


    }
}
