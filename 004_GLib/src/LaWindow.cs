using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

public class LaWindow : UIWindow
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
            windowName = gameObject.name;
            // Instantiated copies carry a "(Clone)" suffix. Removing it makes the key equal the
            // prefab name.
            windowName = windowName.Replace("(Clone)", "");
        }
        // Every later Lua call uses windowName as its key, so it must be settled here before
        // OnAwake goes out.
        CLaHelp.GetFunction("LaUIManager.OnAwake", windowName, this);
    }

    public void Start()
    {
        CLaHelp.GetFunction("LaUIManager.OnStart", windowName, this);
    }

    public void OnEnable()
    {
        CLaHelp.GetFunction("LaUIManager.OnEnable", windowName, this);
    }

    public void OnDisable()
    {
        CLaHelp.GetFunction("LaUIManager.OnDisable", windowName, this);
    }

    public override void Show()
    {
        // Showing is routed to Lua instead of the base window. BaseShow is the only path to the
        // base Show.
        CLaHelp.GetFunction("LaUIManager.Show", windowName, this);
    }

    public override void BaseShow() 
    {
        base.Show();
    }

    public override void Hide(bool destory = false)
    {
        // Lua gets OnHide before base.Hide runs, while the window is still in its pre-hide state.
        CLaHelp.GetFunction("LaUIManager.OnHide", windowName, this, destory);
        base.Hide(destory);
    }

    public void OnDestroy()
    {
        CLaHelp.GetFunction("LaUIManager.OnDestroy", windowName, this);
    }

    public void Update()
    {
        // Like widgets, windows skip the Lua update call until bStartUpdate is set.
        if (!bStartUpdate) return;

        int nTick = GLib.Api.GetTickCount();
        m_nLastUpdate = nTick;
        CLaHelp.GetFunction("LaUIManager.OnUpdate", windowName, this);
    }

    //向lua拷贝所有控件
    public void FillControlToLa(LuaFunction func)
    {
        // Windows have no ParamS list, so that slot is passed as null.
        LuaTable laScript = CLaHelp.FillLaList(Labels, Images, Buttons, Toggles, ScrollRects, Objects, RefS, ComExS, MateS, null);
        if (laScript != null)
            func.Call(laScript);
    }

    public void OnFastEvent(uint dwEventID, object pContext = null, uint dwNum1 = 0, uint dwNum2 = 0, uint dwNum3 = 0)
    {
        CLaHelp.GetFunction("LaUIManager.OnFastEvent", windowName, this, dwEventID , pContext , dwNum1 , dwNum2, dwNum3);
    }
}
