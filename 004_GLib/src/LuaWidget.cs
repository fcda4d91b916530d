/*
 * Lets Lua script own a UI widget. Arrays of labels, images, buttons, toggles, scroll rects,
 * objects and resources are filled in the Inspector, and script receives them in one table through
 * FillControlToLua. Every hook passes widgetName and this component, so one Lua manager can serve
 * many instances.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sends every Unity lifecycle callback to the Lua LuaWidgetManager, keyed by widgetName, so the
/// widget's behaviour lives in script.
/// </summary>
public class LuaWidget : MonoBehaviour
{
    public string widgetName;

    public Text[] Labels;
    public Image[] Images;
    public Button[] Buttons;
    public Toggle[] Toggles;
    public ScrollRect[] ScrollRects;
    public GameObject[] Objects;
    public ResourceRef[] RefS;
    public GLib.Common.SComponentEx[] ComExS;
    public Material[] MateS;
    public GLib.Common.SParamEx[] ParamS;

    public bool bStartUpdate = false;

    private void Awake()
    {
        CLuaHelp.GetFunction("LuaWidgetManager.OnAwake", widgetName, this);
    }

    void Start()
    {
        CLuaHelp.GetFunction("LuaWidgetManager.OnStart", widgetName, this);
    }

    public void OnEnable()
    {
        CLuaHelp.GetFunction("LuaWidgetManager.OnEnable", widgetName, this);
    }

    public void OnDisable()
    {
        CLuaHelp.GetFunction("LuaWidgetManager.OnDisable", widgetName, this);
    }

    public void Update()
    {
        // bStartUpdate starts false, so no Lua call happens per frame until something sets it
        // true.
        if (!bStartUpdate) return;
        CLuaHelp.GetFunction("LuaWidgetManager.OnUpdate", widgetName, this);
    }

    public void OnDestroy()
    {
        CLuaHelp.GetFunction("LuaWidgetManager.OnDestroy", widgetName, this);
    }
    public void AnimationEvent(string eventData)
    {
        // eventData is passed to Lua as an extra argument after the component.
        CLuaHelp.GetFunction("LuaWidgetManager.AnimationEvent", widgetName, this, eventData);
    }

    //向lua拷贝所有控件
    public void FillControlToLua(LuaFunction func)
    {
        // If FillLuaList returns null, func is never called.
        LuaTable luaScript = CLuaHelp.FillLuaList(Labels, Images, Buttons, Toggles, ScrollRects, Objects, RefS, ComExS, MateS, ParamS);
        if (luaScript != null)
            func.Call(luaScript);
    }
}
