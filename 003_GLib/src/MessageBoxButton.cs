/*
 * Binds a message-box button to a label and a click payload; clicking forwards the stored payload
 * string to GHelp.ItemClick.
 */
using System;
using UnityEngine;

using UnityEngine.UI;

using GLib.Common;

public class MessageBoxButton : MonoBehaviour
{
    public Text m_text;
    public Button m_button;
    public string m_onClickInfo;

    public void Init(string name,string info)
    {
        m_text.text = name;
        m_onClickInfo = info;

        // Each Init call adds one more listener, so a button initialised twice calls ItemClick
        // twice per click.
        m_button.onClick.AddListener(OnClick_CallBack);

        // Either of these two labels widens the button to 300 by 64.
        if (name.Equals("前往联系老师") || name.Equals("点此购买课程"))
        {
            m_button.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 64f);
        }
    }

    public void OnClick_CallBack()
    {
        GHelp.ItemClick(m_onClickInfo);
    }

    public Button Btn
    {
        get { return m_button; }
    }
}
