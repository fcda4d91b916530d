/*
 * Runs a toolbar whose return, tool-wall and tool buttons each exist as a Chinese and an English
 * copy. Each pair shares one click handler, so only visibility differs between languages. Show
 * first sets the buttons for the technology mode and then calls ChangeLangue, which the
 * language-change event also calls, to pick the copy for the current language. Return moves the
 * camera with mode-specific arguments and hides the window. Tool wall and tool only move the
 * camera.
 */
using GLib;
using GLib.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class ToolWindow : UIWindow, IEventExecuteSink
    {
        public Button m_CReturnBtn;
        public Button m_EReturnBtn;
        public Button m_CToolWallBtn;
        public Button m_EToolWallBtn;
        public Button m_CTool;
        public Button m_ETool;

        public void Awake()
        {
            // OnDestroy unsubscribes with the matching event id, source type and id 0.
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC, (byte)GameMessageSource.SMS_UI, 0, "");
            // Both language copies of each button are wired to the same handler. Switching
            // language only swaps which copy is visible.
            m_CReturnBtn.onClick.AddListener(ReturnMianWindow);
            m_EReturnBtn.onClick.AddListener(ReturnMianWindow);
            m_CToolWallBtn.onClick.AddListener(ClickToolWall);
            m_EToolWallBtn.onClick.AddListener(ClickToolWall);
            m_CTool.onClick.AddListener(ClickTool);
            m_ETool.onClick.AddListener(ClickTool);
        }

        public override void Show()
        {
            base.Show();
            // Bright hides all four tool buttons. ChangeLangue never shows them again, because it
            // touches them only in Single mode. Single starts with the Chinese copies, and other
            // values leave the tool buttons unchanged.
            switch(GHelp.GetTechnology())
            {
                case ArtsCrafts.Bright:
                    m_CToolWallBtn.gameObject.SetActive(false);
                    m_EToolWallBtn.gameObject.SetActive(false);
                    m_CTool.gameObject.SetActive(false);
                    m_ETool.gameObject.SetActive(false);
                    break;
                case ArtsCrafts.Single:
                    m_CToolWallBtn.gameObject.SetActive(true);
                    m_EToolWallBtn.gameObject.SetActive(false);
                    m_CTool.gameObject.SetActive(true);
                    m_ETool.gameObject.SetActive(false);
                    break;
            }
            ChangeLangue();
        }

        public void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC, (byte)GameMessageSource.SMS_UI, 0);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EGameEvent.EVENT_CLICK_MT_GAMECONFIGXING_STORE_LANGUAGE_CHANGERC:
                    ChangeLangue();
                    break;
            }
        }

        public void ChangeLangue()
        {
            // Only Chinese and English change anything. Any other language state leaves every
            // button as it was.
            switch (LanguageData.Instance.GetLanguageState())
            {
                case LanguageState.Chinese:
                    m_CReturnBtn.gameObject.SetActive(true);
                    m_EReturnBtn.gameObject.SetActive(false);
                    // This check stops a language change from showing tool buttons that Show hid
                    // in Bright mode.
                    if (GHelp.GetTechnology() == ArtsCrafts.Single)
                    {
                        m_CToolWallBtn.gameObject.SetActive(true);
                        m_EToolWallBtn.gameObject.SetActive(false);
                        m_CTool.gameObject.SetActive(true);
                        m_ETool.gameObject.SetActive(false);
                    }
                    break;
                case LanguageState.English:
                    m_CReturnBtn.gameObject.SetActive(false);
                    m_EReturnBtn.gameObject.SetActive(true);
                    if (GHelp.GetTechnology() == ArtsCrafts.Single)
                    {
                        m_CToolWallBtn.gameObject.SetActive(false);
                        m_EToolWallBtn.gameObject.SetActive(true);
                        m_CTool.gameObject.SetActive(false);
                        m_ETool.gameObject.SetActive(true);
                    }
                    break;
            }
        }

        private void ReturnMianWindow()
        {
            // The two modes differ only in the first SetCamera argument, 7 or 24. Both pass the
            // same callback, which opens the main window and calls CLOSXingQingCreate.
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.Bright:
                    GHelp.SetCamera(7, 2, false, () =>
                    {
                        GHelp.MainWindow();
                        GHelp.CLOSXingQingCreate();
                    }
                    , 5.0f);
                    break;
                case ArtsCrafts.Single:
                    GHelp.SetCamera(24, 2, false, () =>
                    {
                        GHelp.MainWindow();
                        GHelp.CLOSXingQingCreate();         
                    },5.0f);
                    break;
            }
            // Hide runs for every technology value, including unhandled ones, so the window always
            // closes on return.
            Hide(false);
        }

        public void ClickToolWall()
        {
            // There is no callback and no Hide here: the toolbar stays open while the camera
            // changes.
            GHelp.SetCamera(22, 1, true, null,5.0f);
        }

        public void ClickTool()
        {
            GHelp.SetCamera(20, 1, true, null,5.0f);
        }
    }
}
