/*
 * Runs a UIWindow from Lua by calling LuaUIManager functions keyed by windowName for each
 * lifecycle step, for show and hide, and for fast events. Show is handed entirely to script, which
 * can call BaseShow to run the base window behaviour. Hide notifies script first and then hides
 * through the base class.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

public class LuaWindow : UIWindow
{
    public string windowName;

    public Text[] Labels;
    public Image[] Images;
    public Button[] Buttons;
    public Toggle[] Toggles;
    public ScrollRect[] ScrollRects;
    public GameObject[] Objects;
    public ResourceRef[] RefS;
    public GLib.Common.SComponentEx[] ComExS;
    public Material[] MateS;

    public bool bStartUpdate = false;
    private int m_nLastUpdate = 0;

    public virtual void Awake()
    {
        //name不正常，则取prefab名
        if (string.IsNullOrEmpty(windowName))
        {
            // The name must be set before the Lua call because it is the key; for example, an
            // instance named "ShopWindow(Clone)" becomes "ShopWindow".
            windowName = gameObject.name;
            windowName = windowName.Replace("(Clone)", "");
        }
        CLuaHelp.GetFunction("LuaUIManager.OnAwake", windowName, this);
    }

    public void Start()
    {
        CLuaHelp.GetFunction("LuaUIManager.OnStart", windowName, this);
    }

    public void OnEnable()
    {
        CLuaHelp.GetFunction("LuaUIManager.OnEnable", windowName, this);
    }

    public void OnDisable()
    {
        CLuaHelp.GetFunction("LuaUIManager.OnDisable", windowName, this);
    }

    public override void Show()
    {
        CLuaHelp.GetFunction("LuaUIManager.Show", windowName, this);
    }

    public override void BaseShow() 
    {
        base.Show();
    }

    public override void Hide(bool destory = false)
    {
        CLuaHelp.GetFunction("LuaUIManager.OnHide", windowName, this, destory);
        base.Hide(destory);
    }

    public void OnDestroy()
    {
        CLuaHelp.GetFunction("LuaUIManager.OnDestroy", windowName, this);
    }

    public void Update()
    {
        if (!bStartUpdate) return;

        int nTick = GLib.Api.GetTickCount();
        m_nLastUpdate = nTick;
        CLuaHelp.GetFunction("LuaUIManager.OnUpdate", windowName, this);
    }

    //向lua拷贝所有控件
    public void FillControlToLua(LuaFunction func)
    {
        // This window has no ParamS array, so null fills that slot. If FillLuaList returns null,
        // func is never called.
        LuaTable luaScript = CLuaHelp.FillLuaList(Labels, Images, Buttons, Toggles, ScrollRects, Objects, RefS, ComExS, MateS, null);
        if (luaScript != null)
            func.Call(luaScript);
    }

    public void OnFastEvent(uint dwEventID, object pContext = null, uint dwNum1 = 0, uint dwNum2 = 0, uint dwNum3 = 0)
    {
        // The event ID, the context and the three numbers pass to Lua unchanged, defaulting to
        // null and 0 when omitted.
        CLuaHelp.GetFunction("LuaUIManager.OnFastEvent", windowName, this, dwEventID , pContext , dwNum1 , dwNum2, dwNum3);
    }
}
