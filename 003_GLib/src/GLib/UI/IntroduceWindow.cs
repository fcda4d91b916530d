/*
 * Shows an introduction text split into fixed-size pages, with dot indicators and back/next
 * buttons. Init looks the text up by ID, and SetLanguage writes the localized string into
 * m_MainText, picks a page size and calls InitDate. InitDate counts the pages, slices the text
 * into m_PageTexts and requests one pooled dot per page. The dots arrive asynchronously, so
 * FixedUpdate applies the first page and the dot highlight once data exists, and refreshes the
 * buttons every step. m_PageIndex is the shared cursor: NextPage and BackPage move it, and
 * UpdateTextPage, UpdatePageDots and ShowPageButton all read it.
 */
using GLib.Common;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class IntroduceWindow : UIWindow, IEventExecuteSink
    {
        public Image m_ShowImage;
        public TMP_Text m_TitleName;
        public Button m_NextPageBtn;
        public Button m_BackPageBtn;
        public Image m_NextPageImage;
        public Image m_BackPageImage;
        public Transform m_PageDotsParent;
        public ResourceRef m_loadGamePath;

        /// <summary>
        /// Characters per page. SetChineseText and SetEnglishText overwrite it before InitDate
        /// pages the text, so this starting value applies only when InitDate runs on its own.
        /// </summary>
        int m_TextCount = 728;
        /// <summary>
        /// These two flags make GetTextData apply the page text and the dot highlight once each.
        /// Init and RemoveCell clear them so that a new text is applied again.
        /// </summary>
        bool m_GetText = false;
        bool m_GetDots = false;

        LanguageInfo m_SelfInfo;

        /// <summary>
        /// Starts true and is cleared by the first English event, so only that first English event
        /// applies the language again. Nothing shown here sets it back.
        /// </summary>
        bool m_IsChinese = true;

        int m_PageTextIndex;

        public TMP_Text m_MainText;
        public Transform m_NextPage;
        public Transform m_BackPage;

        public Button m_ReturnBtn;

        public RectTransform m_Text;
        string m_Texts;

        bool m_SetFinish = false;

        float m_PrevPage;
        float m_StartPosY;
        float m_DotCellSize = 18f;

        int m_MaxPage;
        int m_PageIndex;
        string[] m_PageTexts;
        private List<PageDots> m_PageDots;
        private List<string> m_TmpS;
        int m_TmpSIndex = 0;

        Vector3 m_NextStartPos;
        Vector3 m_BackStartPos;

        private void Awake()
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_ZH, (byte)EventSrcType.EventSrc_Engine, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_EN, (byte)EventSrcType.EventSrc_Engine, 0, "");

            // The starting positions are kept so that InitDate can put the page transforms back
            // each time the text is paged again.
            m_NextStartPos = m_NextPage.localPosition;
            m_BackStartPos = m_BackPage.localPosition;

            m_NextPageBtn.onClick.AddListener(NextPage);
            m_BackPageBtn.onClick.AddListener(BackPage);
            m_ReturnBtn.onClick.AddListener(ReturnWindow);
        }

        public void Init(int ID)
        {
            if (m_PageDots != null)
            {
                RemoveCell();
            }
            m_PageDots = new List<PageDots>();
            m_GetText = false;
            m_GetDots = false;
            m_TmpS = new List<string>();
            if (m_MainText)
            {
                ProcessIntroduction data = GlobalGame.Instance.SchemeCenter.GetProcessIntrod().GetProcessInfoByID(ID);
                if (data != null)
                {
                    // Lookup chain: process ID to ProcessIntroduction, then its TextIntroduction
                    // parsed as a UI text ID, then UITextInfo, then LanguageInfo. int.Parse throws
                    // if TextIntroduction is not a number.
                    int uiTextInfoID = int.Parse(data.TextIntroduction);
                    UITextInfo uiTextInfo = GlobalGame.Instance.SchemeCenter.GetUIText().GetUITextInfoByID(uiTextInfoID);
                    if (uiTextInfo == null)
                    {
                        TRACE.ErrorLn("表格中未配置此ID信息：" + data.Id.ToString(), null);
                        return;
                    }
                    m_SelfInfo = GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(uiTextInfo.TextID);
                    if (m_SelfInfo == null)
                    {
                        TRACE.ErrorLn("表格中未配置此文本信息：" + m_MainText.text, null);
                    }
                    else
                    {
                        SetLanguage();
                    }
                    // Reached even when the language entry is missing, so the window opens with
                    // m_MainText unchanged. A missing UITextInfo returns earlier, without showing
                    // the window.
                    Show();
                }
            }
        }


        public void InitDate()
        {
            m_PageIndex = 0;
            m_PageTextIndex = 0;
            m_NextPage.localPosition = m_NextStartPos;
            m_BackPage.localPosition = m_BackStartPos;
            m_BackPageBtn.gameObject.SetActive(false);
            // The page count is the ceiling of length over page size. For 1700 characters at 832
            // per page this gives 2, and since 2 × 832 = 1664 is short of 1700, it becomes 3.
            // Empty text gives 0 pages, and GetTextData then never applies a page.
            m_MaxPage = m_MainText.text.Length / m_TextCount;

            if (m_MaxPage * m_TextCount < m_MainText.text.Length)
            {
                m_MaxPage += 1;
            }
            print(m_MainText.text);
            GetText(m_MainText.text);
            // SetPageDots requests dots only while the list is empty, so it relies on RemoveCell
            // having cleared the list in SetLanguage.
            SetPageDots();
            SetPageButton();

        }

        public override void Show()
        {
            base.Show();
        }

        private int GetMaxTextCount(TMP_Text textComp)
        {
            int charNum = 0;
            int char_count = textComp.textInfo.characterCount;
            for (int i = 0; i < char_count; i++)
            {
                int charInLine = textComp.textInfo.lineInfo[i].characterCount;
                charNum += charInLine;
            }

            return charNum;
        }


        public void GetText(string text)
        {
            // Each page holds at most m_TextCount characters from its start offset; with 900 chars
            // and 416 per page, page 1 starts at 416 and page 2 at 832, 68 chars long.
            m_PageTexts = new string[m_MaxPage];
            for (int i = 0; i < m_MaxPage; i++)
            {
                m_PageTexts[i] = text.Substring(m_PageTextIndex, Mathf.Min(m_TextCount, text.Length - m_PageTextIndex));
                m_PageTextIndex += m_TextCount;
            }
        }

        public void UpdateTextPage()
        {
            // A page that begins with a line break has its first two characters dropped so that it
            // does not open on a blank line.
            if (m_PageTexts[m_PageIndex][0] == '\n')
            {
                m_MainText.text = m_PageTexts[m_PageIndex].Substring(2);
            }
            else
            {
                m_MainText.text = m_PageTexts[m_PageIndex];
            }
        }

        public void NextPage()
        {
            // There is no bounds check here. ShowPageButton hides the next button on the last page
            // and the back button on the first, which keeps m_PageIndex inside m_PageTexts.
            m_PageIndex++;
            UpdateTextPage();
            UpdatePageDots();
        }

        public void BackPage()
        {
            m_PageIndex--;
            UpdateTextPage();
            UpdatePageDots();
        }

        private void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_ZH, (byte)EventSrcType.EventSrc_Engine, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_EN, (byte)EventSrcType.EventSrc_Engine, 0);
            m_NextPageBtn.onClick.RemoveListener(NextPage);
            m_BackPageBtn.onClick.RemoveListener(BackPage);
        }

        private void FixedUpdate()
        {
            GetTextData();
            ShowPageButton();
        }


        /// <summary>
        /// FixedUpdate calls this every step, but each part runs once per pagination. The dot
        /// highlight runs as soon as at least one pooled dot has arrived.
        /// </summary>
        private void GetTextData()
        {
            if (m_PageTexts != null && m_PageTexts.Length > 0 && !m_GetText)
            {
                UpdateTextPage();
                m_GetText = true;
            }

            if (m_PageDots != null && m_PageDots.Count >0 && !m_GetDots)
            {
                UpdatePageDots();
                m_GetDots = true;
            }
        }

        private void ShowPageButton()
        {
            // At the ends, each button is swapped for a static image. With 3 pages, index 0 shows
            // the back image instead of the back button, and index 2 shows the next image instead
            // of the next button.
            if (m_PageIndex >0)
            {
                m_BackPageBtn.gameObject.SetActive(true);
                m_BackPageImage.gameObject.SetActive(false);
            }
            else
            {
                m_BackPageBtn.gameObject.SetActive(false);
                m_BackPageImage.gameObject.SetActive(true);
            }
            if (m_PageIndex >= m_MaxPage - 1)
            {
                m_NextPageBtn.gameObject.SetActive(false);
                m_NextPageImage.gameObject.SetActive(true);
            }
            else
            {
                m_NextPageImage.gameObject.SetActive(false);
                m_NextPageBtn.gameObject.SetActive(true);
            }
            
        }



        public void RemoveCell()
        {
            if (!(m_PageDots.Count>0))
            {
                return;
            }

            // Destroys the parent's children by index, one per list entry. Unity defers Destroy to
            // the end of the frame, so the child indices stay valid during the loop.
            for (int i = 0; i < m_PageDots.Count; i++)
            {
                Destroy(m_PageDotsParent.GetChild(i).gameObject);
            }
            m_PageDots.Clear();

            m_GetText = false;
            m_GetDots = false;
        }


        public void SetPageDots()
        {
            // Each of the m_MaxPage requests goes to the spawn pool asynchronously, with i passed
            // along. The callback parents the dot, resets its local transform and appends it, so
            // m_PageDots fills in the order the callbacks arrive.
            if (m_PageDots.Count == 0)
            {
                for (int i = 0; i < m_MaxPage; i++)
                {
                    MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsync(m_loadGamePath.path, (key, reqID, path, obj) =>
                    {
                        GameObject item = obj;
                        if (item != null)
                        {
                            PageDots on = item.GetComponent<PageDots>();
                            on.SetParentWindow(this);
                            on.transform.SetParent(m_PageDotsParent);
                            on.transform.localPosition = Vector3.zero;
                            on.transform.localRotation = Quaternion.identity;
                            on.transform.localScale = Vector3.one;
                            on.gameObject.SetActive(true);
                            m_PageDots.Add(on);
                        }
                    }, i);
                }
            }
        }
        public void SetPageButton()
        {

        }

        public void UpdatePageDots()
        {
            // Lights the dot at m_PageIndex and turns the rest off. A dot that has not loaded yet
            // is missed until the next call.
            for (int i = 0; i < m_PageDots.Count; i++)
            {
                if (i == m_PageIndex)
                {
                    m_PageDots[i].OnPage();
                }
                else
                {
                    m_PageDots[i].DisOnPage();
                }
            }
        }


        public void ReturnWindow()
        {
            GHelp.MainWindow();
            Hide();
        }


        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            // The Chinese event always applies the language again, while the English event is
            // acted on only once, guarded by m_IsChinese. Both paths read the current language
            // state rather than the event ID.
            if (wEventID == (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_ZH)
            {
                SetLanguage();
            }
            else if (wEventID == (ushort)EEventDefine.EVENT_UI_TEXT_ACQUIRE_EN)
            {
                if (m_IsChinese)
                {
                    m_IsChinese = false;
                    SetLanguage();
                }
            }
        }

        public void SetLanguage()
        {
            if (m_SelfInfo != null)
            {
                switch (Singleton<LanguageData>.Instance.GetLanguageState())
                {
                    case LanguageState.English:
                        break;
                    case LanguageState.Chinese:
                        // The table strings mark line breaks with the two characters "/n", which
                        // become real newlines. RemoveCell then drops the old dots before the text
                        // is paged again.
                        m_MainText.text = m_SelfInfo.Chinese.Replace("/n", "\n");
                        RemoveCell();
                        SetChineseText();
                        break;
                    case LanguageState.English1:
                        m_MainText.text = m_SelfInfo.English.Replace("/n", "\n");
                        RemoveCell();
                        SetEnglishText();
                        break;
                    default:
                        break;
                }
            }
        }

        public void SetChineseText()
        {
            // Both technology branches use 416 characters per Chinese page.
            if (GHelp.GetTechnology() == ArtsCrafts.Technology_7)
            {
                m_TextCount = 416;
            }
            else
            {
                m_TextCount = 416;
            }
            InitDate();
        }

        public void SetEnglishText()
        {
            m_TextCount = 832;
            // Full-width commas become ASCII commas before paging, so the page boundaries are
            // counted on the converted text.
            m_MainText.text = m_MainText.text.Replace("，", ",");
            InitDate();
        }
    }
}
