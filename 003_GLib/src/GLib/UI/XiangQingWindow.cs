/*
 * A tool label and description window driven by global events. Start subscribes to four events and
 * OnExecute dispatches them. A label event places the click button near the mouse and records the
 * tool info, and a hide event hides it. In ToolIdel mode, the show-intro and language events fetch
 * the localized description and split it into pages. Clicking the button either opens that
 * description or inserts or switches a tool through the tool manager. InitText, the page buttons
 * and FixedUpdate share the page fields, and FixedUpdate refreshes button visibility every physics
 * step.
 */
using System;
using System.Collections.Generic;
using GLib.Common;
using GLib.Render;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
namespace GLib.UI
{
    public class XiangQingWindow : UIWindow, IEventExecuteSink
    {
        /// <summary>
        /// Label button placed next to the cursor by the show-label event; its click runs
        /// ClickButton.
        /// </summary>
        public Button m_Click;
        public Button m_Return;
        public TMP_Text m_text;
        /// <summary>
        /// Rect of the label button, whose anchored position is set in canvas-local coordinates.
        /// </summary>
        public RectTransform m_RectBtn;

        /// <summary>
        /// Canvas whose rect and world camera convert the mouse position into label coordinates.
        /// </summary>
        public Canvas m_canvas;

        //工具说明UI
        public GameObject m_ToolIdelPanel;
        public TMP_Text m_ToolIdelText;

        public GameObject m_CameraMaskPanel;

        public Button m_NextPageBtn;
        public Button m_BackPageBtn;
        public Image m_NextPageImage;
        public Image m_BackPageImage;
        public Transform m_PageDotsParent;
        public ResourceRef m_loadGamePath;
        public Transform m_NextPage;
        public Transform m_BackPage;

        /// <summary>
        /// Tool info from the latest open show-label event; null when that event carried none.
        /// </summary>
        private ToolInfo m_ToolInfo;
        /// <summary>
        /// Tool whose description the panel shows; ClickReturn clears it, and language events are
        /// then ignored until the panel is opened again.
        /// </summary>
        private ToolInfo m_curToolInfo;
        public ToolStatue G_ToolStatue = ToolStatue.Normal;
        public GameObject m_VideoGame;
        /// <summary>
        /// When true, clicking while the manager has no tool does nothing instead of registering
        /// this object.
        /// </summary>
        public bool G_IsClone = false;
        private string m_ToolDec;
        /// <summary>
        /// Characters per page: 154 for Chinese, 308 for English.
        /// </summary>
        private int m_TextCount;
        private string[] m_PageTexts;
        /// <summary>
        /// Page count after splitting; zero when the text is shorter than one page.
        /// </summary>
        private int m_MaxPage;
        private List<PageDots> m_PageDots;
        /// <summary>
        /// Zero-based page shown; InitText resets it to zero.
        /// </summary>
        private int m_PageIndex;
        private Vector3 m_NextStartPos;
        private Vector3 m_BackStartPos;
        /// <summary>
        /// Wires the four buttons; OnDestroy removes the same listeners.
        /// </summary>
        public void Awake()
        {
            m_NextStartPos = m_NextPage.localPosition;
            m_BackStartPos = m_BackPage.localPosition;
            m_NextPageBtn.onClick.AddListener(NextPage);
            m_BackPageBtn.onClick.AddListener(BackPage);
            m_Return.onClick.AddListener(ClickReturn);
            m_Click.onClick.AddListener(ClickButton);
        }

        public void Start()
        {
            // Subscribes with source type 4 and source id 0; the unsubscribe calls in OnDestroy
            // pass the same values and must keep matching them.
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)Common.GlobalEvent.Event_ShowLabel, 4, 0, "");
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)Common.GlobalEvent.Event_HideLabel, 4, 0, "");
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)Common.GlobalEvent.Event_IdelToolShow, 4, 0, "");
            GLib.Common.GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)Common.GlobalEvent.Event_ToolIdelIntro, 4, 0, "");

        }
        public void OnDestroy()
        {
            m_NextPageBtn.onClick.RemoveListener(NextPage);
            m_BackPageBtn.onClick.RemoveListener(BackPage);
            m_Return.onClick.RemoveListener(ClickReturn);
            m_Click.onClick.RemoveListener(ClickButton);
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)Common.GlobalEvent.Event_ShowLabel, 4, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)Common.GlobalEvent.Event_HideLabel, 4, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)Common.GlobalEvent.Event_IdelToolShow, 4, 0);
            GLib.Common.GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)Common.GlobalEvent.Event_ToolIdelIntro, 4, 0);

        }
        /// <summary>
        /// Opens the description panel in ToolIdel mode. With no recorded tool it stops, and with a
        /// description id of 0 it shows a placeholder and stops. Otherwise it stores the tool as
        /// current and pages the text for the active language.
        /// </summary>
        private void OpenIntrod()
        {
            if (GLib.Common.ToolShowStatues.Instance.GetToolShowState() == Common.ToolShowStatue.ToolIdel)
            {
                m_ToolIdelPanel.SetActive(true);
                if (m_ToolInfo != null)
                {
                    if (m_ToolInfo.ToolDecID != 0)
                    {
                        m_curToolInfo = m_ToolInfo;
                        switch (Common.LanguageData.Instance.GetLanguageState())
                        {
                            // With no language chosen, the panel opens but its text and pages stay
                            // as they were.
                            case Common.LanguageState.none:

                                break;
                            case Common.LanguageState.Chinese:
                                m_ToolDec = GLib.Common.GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(m_curToolInfo.ToolDecID).Chinese;
                                SteTextNumC();
                                break;
                            case Common.LanguageState.English:
                                m_ToolDec = GLib.Common.GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(m_curToolInfo.ToolDecID).English;
                                SteTextNumE();
                                break;
                        }
                    }
                    else
                    {
                        m_ToolIdelText.text = "文案没有";
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            // This check also runs outside ToolIdel mode, where the panel block is skipped; tool
            // Id 1 under the CG technology puts the gizmos into COPY state.
            if (m_ToolInfo.Id == 1 && GLib.Common.GHelp.GetTechnology() == Common.ArtsCrafts.CG)//复制
            {
                GLib.Common.GHelp.FireExecute((ushort)Common.GlobalEvent.GOrderEvent_ID_ChangeGizmosState, (byte)Common.ParamType.int_param, 0, Common.GizmosState.COPY);
            }

        }
        /// <summary>
        /// 渲染打开的那部分信息
        /// </summary>
        public override void Show()
        {
            // A new empty dot list on each showing, so dots from an earlier showing are no longer
            // updated.
            m_PageDots = new List<PageDots>();
            // The label stays hidden until a show-label event places it.
            m_Click.gameObject.SetActive(false);
            base.Show();
            if (GLib.Common.ToolShowStatues.Instance.GetToolShowState() == Common.ToolShowStatue.ToolIdel)
            {
                m_VideoGame.SetActive(true);

            }
            else
            {
                m_VideoGame.SetActive(false);
            }
            // Under Build and outside ToolIdel mode, the camera switches to rotate-look at the
            // configured speed.
            if (GLib.Common.GHelp.GetTechnology() == Common.ArtsCrafts.Build)
            {
                if (GLib.Common.ToolShowStatues.Instance.GetToolShowState() != Common.ToolShowStatue.ToolIdel)
                {
                    GLib.Common.GHelp.SetCamera(Common.Camera_State.LOOK_ROTATE, Common.ParamType.int_param, true, null, Common.CameraConst.RotateSpeed);
                }
            }

        }

        public void Init(Common.ToolInfo toolInfo)
        {

        }
        public override void Hide(bool destory = false)
        {
            base.Hide(destory);

        }
        /// <summary>
        /// Handles the four subscribed events; pContext carries a ToolIdel for the label event.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)Common.GlobalEvent.Event_ShowLabel:
                    var t = pContext as ToolIdel;
                    // Under Build, the label is shown only in ToolIdel mode.
                    if (GLib.Common.GHelp.GetTechnology() == Common.ArtsCrafts.Build&& GLib.Common.ToolShowStatues.Instance.GetToolShowState() != Common.ToolShowStatue.ToolIdel)
                    {
                        return;
                    }
                    // A closed label event changes nothing; hiding goes through Event_HideLabel.
                    if (t.isOpen)
                    {
                        Vector2 localPos = Vector2.one;
                        // Maps the mouse screen position into the canvas rect using the canvas's
                        // world camera.
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_canvas.transform as RectTransform,
                    Input.mousePosition,
                    m_canvas.worldCamera,
                    out localPos);
                        // Places the button 30 units above the cursor.
                        m_RectBtn.anchoredPosition = new Vector2(localPos.x, localPos.y + 30);
                        m_Click.gameObject.SetActive(true);
                        // A null info skips the label text and is handled by the null test below.
                        if (t.info != null && t.info.ToolUIID != 0)
                        {
                            // Chinese text uses size 24 and English 16; with no language, the
                            // previous text and size stay.
                            switch (Common.LanguageData.Instance.GetLanguageState())
                            {
                                case Common.LanguageState.none:

                                    break;
                                case Common.LanguageState.Chinese:
                                    m_text.text = GLib.Common.GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(t.info.ToolUIID).Chinese;
                                    m_text.fontSize = 24.0f;
                                    break;
                                case Common.LanguageState.English:
                                    m_text.text = GLib.Common.GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(t.info.ToolUIID).English;
                                    m_text.fontSize = 16.0f;
                                    break;
                            }
                        }

                        // The tool info is replaced on every open label event, including with
                        // null.
                        if (t.info != null)
                        {
                            m_ToolInfo = t.info;
                        }
                        else
                        {
                            m_ToolInfo = null;
                        }

                    }
                    break;
                case (ushort)Common.GlobalEvent.Event_HideLabel:
                    m_Click.gameObject.SetActive(false);
                    break;
                case (ushort)Common.GlobalEvent.Event_IdelToolShow:
                    // Outside ToolIdel mode the intro request is ignored.
                    if (GLib.Common.ToolShowStatues.Instance.GetToolShowState() == Common.ToolShowStatue.ToolIdel)
                    {
                        var tool = pContext as ToolIdel;
                        OpenIntrod();
                    }
                    break;
                case (ushort)Common.GlobalEvent.Event_ToolIdelIntro://语言转换
                    // There is nothing to translate until OpenIntrod has set a current tool.
                    if (m_curToolInfo == null) return;
                    if (GLib.Common.ToolShowStatues.Instance.GetToolShowState() == Common.ToolShowStatue.ToolIdel)
                    {
                        // Re-fetches the same description in the new language and re-pages it,
                        // which returns to the first page.
                        switch (Common.LanguageData.Instance.GetLanguageState())
                        {
                            case Common.LanguageState.none:

                                break;
                            case Common.LanguageState.Chinese:
                                m_ToolDec = GLib.Common.GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(m_curToolInfo.ToolDecID).Chinese;
                                SteTextNumC();
                                break;
                            case Common.LanguageState.English:
                                m_ToolDec = GLib.Common.GlobalGame.Instance.SchemeCenter.GetLanguage().GetLanguageInfoByID(m_curToolInfo.ToolDecID).English;
                                SteTextNumE();
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 中文文字框字数显示
        /// </summary>
        public void SteTextNumC()
        {
            // Sets the page size before InitText, which reads it.
            m_TextCount = 154;
            InitText();
        }
        /// <summary>
        /// 英文文字框字数显示
        /// </summary>
        public void SteTextNumE()
        {
            // The full-width Chinese full stop and comma become ASCII ones before the English text
            // is paged.
            m_ToolDec = m_ToolDec.Replace("。", ".");
            m_ToolDec = m_ToolDec.Replace("，", ",");
            m_TextCount = 308;
            InitText();
        }
        /// <summary>
        /// Splits m_ToolDec into pages of at most m_TextCount characters. A page may end early at a
        /// space within its last 19 characters, and the next page then begins with that space.
        /// Example: 400 Chinese characters at 154 per page with no spaces give 400 / 154 = 2, and 2
        /// * 154 = 308 &lt; 400 raises this to 3 pages of 154, 154 and 92.
        /// </summary>
        public void InitText()
        {
            int count = 0;
            //页数初始为第一页
            m_PageIndex = 0;
            // Integer division: a text shorter than one page gives zero and is shown whole without
            // paging.
            m_MaxPage = m_ToolDec.Length / m_TextCount;
            if (m_MaxPage == 0)
            {
                m_ToolIdelText.text = m_ToolDec;
                return;
            }
            // Rounds up for the remainder; a length that divides exactly adds no page.
            if (m_MaxPage * m_TextCount < m_ToolDec.Length)
            {
                m_MaxPage += 1;
            }
            m_PageTexts = new string[m_MaxPage];            
            for (int index = 0; count < m_ToolDec.Length; index++)
            {
                // Breaking at spaces can leave more text than the rounded count expects. Example
                // at 308 per page with 616 characters: 2 pages are planned, but a break at index
                // 300 leaves 316 characters, so a third slot is added and m_MaxPage becomes 3.
                if (index >= m_PageTexts.Length)
                {
                    Array.Resize(ref m_PageTexts, index + 1);
                    m_MaxPage = index + 1;
                }
                // Only a page with more text after it is searched for a space; the last piece is
                // taken as it is.
                if (count + m_TextCount < m_ToolDec.Length)
                {
                    string pageText = m_ToolDec.Substring(count, m_TextCount);
                    bool foundSpace = false;
                    int breakIndex = 0;
                    breakIndex = pageText.Length - 1;
                    // Scans back from the page's last index over 19 positions, for example indices
                    // 153 down to 135 at 154 characters per page.
                    for (; breakIndex > pageText.Length - 20; breakIndex--)
                    {
                        if (pageText[breakIndex] == ' ')
                        {
                            foundSpace = true;
                            break;
                        }
                    }
                    if (foundSpace)
                    {
                        // Takes the characters before the space; the space starts the next page.
                        m_PageTexts[index] = m_ToolDec.Substring(count, breakIndex);
                        count += breakIndex;
                    }
                    else
                    {
                        m_PageTexts[index] = m_ToolDec.Substring(count, m_TextCount);
                        count += m_TextCount;
                    }
                }
                else
                {
                    m_PageTexts[index] = m_ToolDec.Substring(count, m_ToolDec.Length - count);
                    count = m_ToolDec.Length;
                }
            }
            m_PageIndex = 0;//第几页
            // Shows the first page.
            m_ToolIdelText.text = m_PageTexts[m_PageIndex];
        }
        /// <summary>
        /// Refreshes page button visibility every physics step, so NextPage and BackPage need not
        /// do it.
        /// </summary>
        private void FixedUpdate()
        {        
            ShowPageButton();
        }
        /// <summary>
        /// Each page button swaps with its image: back is active past the first page, and next
        /// before the last. With 3 pages at index 2, next hides and its image shows; with m_MaxPage
        /// 0 at index 0, both buttons hide.
        /// </summary>
        private void ShowPageButton()
        {
            if (m_PageIndex > 0)
            {
                m_BackPageBtn.gameObject.SetActive(true);
                m_BackPageImage.gameObject.SetActive(false);
            }
            else
            {
                m_BackPageBtn.gameObject.SetActive(false);
                m_BackPageImage.gameObject.SetActive(true);
            }
            if (m_PageIndex >= m_MaxPage-1)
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
        /// <summary>
        /// The index is not clamped; it stays in range because ShowPageButton hides this button on
        /// the last page.
        /// </summary>
        public void NextPage()
        {
            m_PageIndex++;
            UpdateTextPage();
            UpdatePageDots();
        }
        /// <summary>
        /// Likewise, this relies on the back button being hidden on the first page.
        /// </summary>
        public void BackPage()
        {
            m_PageIndex--;
            UpdateTextPage();
            UpdatePageDots();
        }
        /// <summary>
        /// A page that begins with a newline is shown without its first two characters; the first
        /// page shown by InitText does not pass through here.
        /// </summary>
        public void UpdateTextPage()
        {
                if (m_PageTexts[m_PageIndex][0] == '\n')
                {
                    m_ToolIdelText.text = m_PageTexts[m_PageIndex].Substring(2);
                }
                else
                {
                    m_ToolIdelText.text = m_PageTexts[m_PageIndex];
                }
        }
        /// <summary>
        /// Highlights the dot at the current index and clears all the others; does nothing when the
        /// list is empty.
        /// </summary>
        public void UpdatePageDots()
        {
            for (int index = 0; index < m_PageDots.Count; index++)
            {
                if (index == m_PageIndex)
                {
                    m_PageDots[index].OnPage();
                }
                else
                {
                    m_PageDots[index].DisOnPage();
                }
            }
        }

        public void ClickReturn()//这是退出返回整个框架一起关闭
        {
            // Resets the gizmos to NONE, closes the description panel and forgets the current
            // tool, so later language events do nothing.
            GLib.Common.GHelp.FireExecute((ushort)Common.GlobalEvent.GOrderEvent_ID_ChangeGizmosState, (byte)Common.ParamType.int_param, 0, Common.GizmosState.NONE);
            m_ToolIdelPanel.SetActive(false);
            m_curToolInfo = null;
        }
        public void ClickButton()//插入工具
        {
            if (GLib.Common.ToolShowStatues.Instance.GetToolShowState() == Common.ToolShowStatue.ToolIdel)//双击点打开介绍
            {
                // This window subscribes to Event_IdelToolShow in Start, and its handler opens the
                // description.
                GLib.Common.GHelp.FireExecute((ushort)Common.GlobalEvent.Event_IdelToolShow, (byte)Common.ParamType.object_param, 0, "");
            }
            // Only a window in Normal state inserts or switches tools.
            if (G_ToolStatue == ToolStatue.Normal)
            {
                // The manager's current tool decides between switching that tool and inserting
                // this object.
                GameObject obj = GLib.Common.GlobalGame.Instance.ToolMgr.GetTool();
                if (obj != null)//已插入的工具作切换工具用
                {
                    ToolBase tool = obj.GetComponent<ToolBase>();
                    if (tool != null)
                    {
                        // Switching applies only from a TypeSetFale tool to a Rotation label tool,
                        // and only when the tool accepts this tool id.
                        if (tool.G_SelfTool.ToolType == (int)ToolType.TypeSetFale && this.m_ToolInfo.ToolType == (int)ToolType.Rotation)
                        {
                            if (tool.GetCanSetToolStatue(this.m_ToolInfo.Id))
                            {
                                // Fires the tool id, points the tool's index at it and fires the
                                // insert event with the info. It then updates the tool's state and
                                // removes this object's outline.
                                GLib.Common.GHelp.FireExecute((ushort)Common.GlobalEvent.GamePlay_PacForTool, (byte)Common.ParamType.int_param, 0, m_ToolInfo.Id);
                                tool.G_Index = tool.GetIndex(m_ToolInfo.Id);
                                GLib.Common.GHelp.FireExecute((ushort)Common.GlobalEvent.GamePlay_InsertTool, (byte)Common.ParamType.object_param, 0, m_ToolInfo);
                                tool.SetToolStatue();
                                SetOutLine(false);//应用应用一次关闭开，关阀后删除轮廓加大轮廓URP error
                            }
                        }

                    }


                }
                else//插入工具
                {
                    if(G_IsClone)
                    {
                        return;
                    }
                    // With no current tool, this window's own object becomes the manager's tool
                    // and its outline is turned off.
                    GLib.Common.GlobalGame.Instance.ToolMgr.SetGameObject(gameObject);
                    SetOutLine(false);
                }
            }
        }
        /// <summary>
        /// Sends the outline flag, keyed by this object's transform name, through
        /// Event_OutLineEnable.
        /// </summary>
        public void SetOutLine(bool enable)
        { 
            OutLineDate data = new OutLineDate();
            data.modelName = transform.name;
            data.Enable = enable;
            GLib.Common.GHelp.FireExecute((ushort)Common.GlobalEvent.Event_OutLineEnable, (byte)Common.ParamType.int_param, 0, data);
        }
    }
}
