/*
 * Resizes this object's RectTransform, which acts as a background for the text in m_text. The
 * computed line count is passed to an optional callback. A literal backslash-n sequence counts as
 * a line break and is turned into a real newline. Without one, the line count is estimated from
 * the measured text width. Awake forces overflow mode and runs a default fit.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace GLib.UI
{
    public class UIAdaptiveText : MonoBehaviour
    {
        public Text m_text;

        private RectTransform imageRT;

        private void Awake()
        {
            m_text.horizontalOverflow = HorizontalWrapMode.Overflow;
            imageRT = GetComponent<RectTransform>();
            Show(false,90,0);
        }

        public void Show(bool isBgCommon = false, int ImageHeight = 90, float otherBtnTextLength = 0f, bool isTip = false, float fPading = 40f, bool isAnswer = false, UnityAction<int> unityAction = null)
        {
            // Empty text leaves every size unchanged, and the callback is not invoked.
            if (string.IsNullOrEmpty(m_text.text)) return;
            int lineNum = 1;
            int length = UIHelper.Instance.CalculateLengthOfText(m_text.text, m_text);
            if (m_text.text.Contains("\\n"))
            {
                m_text.horizontalOverflow = HorizontalWrapMode.Overflow;
                // Two backslash-n markers give 3 lines, and the text rect width is divided by that
                // count.
                lineNum = GHelp.GetKeyInTextNum(m_text.text, "\\n") + 1;
                RectTransform textRT = m_text.GetComponent<RectTransform>();
                textRT.sizeDelta = new Vector2(textRT.sizeDelta.x / lineNum * 1f, textRT.sizeDelta.y);
            }
            else {
                if (!isTip)
                {
                    m_text.horizontalOverflow = HorizontalWrapMode.Wrap; //多余的换行
                    // A measured length of 450 in a 200-wide rect gives ceil(2.25) = 3 lines; tips
                    // stay on one line.
                    lineNum = Mathf.CeilToInt(length * 1f / m_text.rectTransform.sizeDelta.x);
                }
            }
            m_text.text = m_text.text.Replace("\\n", "\n");
            // A common background takes the text's preferred width plus padding and is ImageHeight
            // times the line count tall. Otherwise the width comes from the measured length and
            // the height covers one line.
            if (isBgCommon)
            {
                imageRT.sizeDelta = new Vector2(m_text.preferredWidth + fPading + otherBtnTextLength, ImageHeight * lineNum);
            }
            else
            {
                imageRT.sizeDelta = new Vector2(length + fPading + otherBtnTextLength, ImageHeight);
            }
            if (isAnswer) {
                // Moves the background up by a fixed 90 per extra line, whatever ImageHeight is.
                imageRT.anchoredPosition = new Vector2(imageRT.anchoredPosition.x,imageRT.anchoredPosition.y + (lineNum - 1) * 90);
            }
            if (isTip) {
                m_text.GetComponent<RectTransform>().anchoredPosition = new Vector2(fPading+length/2, 0);
            }
            if (unityAction == null) return;
            unityAction(lineNum);
        }
    }
}
