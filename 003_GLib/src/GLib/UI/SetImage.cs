/*
 * Switches an Image between two sprites: SetImageStetue(true) shows m_Hight and
 * SetImageStetue(false) shows m_Normal.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class SetImage : MonoBehaviour
    {
        public Image m_SelfIm;
        public Sprite m_Normal;
        public Sprite m_Hight;
        public void SetImageStetue(bool hight)
        {
            if (hight)
            {
                m_SelfIm.sprite = m_Hight;
            }
            else
            {
                m_SelfIm.sprite = m_Normal;
            }
        }
    }
}
