using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sends every Unity lifecycle callback to the Lua LaWidgetManager, keyed by widgetName, so the
/// widget's behaviour lives in script.
/// </summary>
public class LaWidget : MonoBehaviour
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
        CLaHelp.GetFunction("LaWidgetManager.OnAwake", widgetName, this);
    }

    void Start()
    {
        CLaHelp.GetFunction("LaWidgetManager.OnStart", widgetName, this);
    }

    public void OnEnable()
    {
        CLaHelp.GetFunction("LaWidgetManager.OnEnable", widgetName, this);
    }

    public void OnDisable()
    {
        CLaHelp.GetFunction("LaWidgetManager.OnDisable", widgetName, this);
    }

    public void Update()
    {
        // The per-frame Lua call only happens once bStartUpdate is set, so idle widgets make no
        // call into Lua each frame.
        if (!bStartUpdate) return;
        CLaHelp.GetFunction("LaWidgetManager.OnUpdate", widgetName, this);
    }

    public void OnDestroy()
    {
        CLaHelp.GetFunction("LaWidgetManager.OnDestroy", widgetName, this);
    }
    public void AnimationEvent(string eventData)
    {
        CLaHelp.GetFunction("LaWidgetManager.AnimationEvent", widgetName, this, eventData);
    }

    //向lua拷贝所有控件
    public void FillControlToLa(LuaFunction func)
    {
        LuaTable laScript = CLaHelp.FillLaList(Labels, Images, Buttons, Toggles, ScrollRects, Objects, RefS, ComExS, MateS, ParamS);
        // The callback runs only when a table was built.
        if (laScript != null)
            func.Call(laScript);
    }
}
