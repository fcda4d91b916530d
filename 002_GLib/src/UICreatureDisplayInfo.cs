/*
 * Positions a creature's UI title view on screen by following a bound transform. After the base
 * class creates the view, OnViewCreated takes its RectTransform and waits until it has content and
 * a nonzero size, then invokes onViewCreated. From then on, ComputeTargetRect turns the target's
 * world position into a rect in container pixels, and SetUIPosition places the view. rectChanged
 * flags later size changes, and OnRecycled clears the per-use state.
 */
using System.Collections;
using UnityEngine;
using GLib;
using GLib.Render;

/// <summary>
/// UI头部信息
/// </summary>
public class UICreatureDisplayInfo : CreatureDisplayInfo
{
    public uint id { get; set; }
    public delegate void OnViewCreatedDelegate(UICreatureDisplayInfo uiDisplayInfo);

    //当View创建完成以后（View中自身的内容已创建完成，比如Text，Icon等）
    //UICreatureDisplayInfo需要使用View中的localBound计算View的宽高已计算每一帧的偏移
    //这个变量表示当View创建完成以后会回调这个函数确保UICreatureDisplayInfo可以做上述计算
    public OnViewCreatedDelegate onViewCreated;

    [System.NonSerialized]
    public Transform bindTarget;     //绑定的模型

    private RectTransform m_RootRectTran;
    private Vector2 m_RectSize;

    public Rect targetRect { get; set; }

    [System.NonSerialized]
    public bool rectChanged = false;

    protected override void Awake()
    {
        base.Awake();

        // Pool settings for the shared view prefab are applied once per process, by whichever
        // instance wakes first, through the static flag.
        if(!PrefabInited)
        {
            PrefabInited = true;
            MonoBehaviourEX<GSpawnPool>.Instance.SetItemRecyleMode(ViewPrefabPath, false);
            MonoBehaviourEX<GSpawnPool>.Instance.SetGameObjectItemMaxAmount(ViewPrefabPath, 10, false);
        }
    }

    public bool IsShowed()
    {
        return m_View != null && m_View.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// This needs m_RootRectTran set by OnViewCreated and a non-null bindTarget. Example: viewport
    /// point (0.5, 0.25) in a 1920x1080 container, with yOffset 0 and a stored size of 200x40,
    /// gives pos (860, 250).
    /// </summary>
    public void ComputeTargetRect(int containerWidth, int containerHeight)
    {   
        if(m_RootRectTran==null)
        {
            return;
        }

        Vector3 position = MonoBehaviourEX<CameraMgr>.Instance.GetMainCamera().WorldToViewportPoint(bindTarget.position);
        // A negative z means the target is behind the camera. Moving x to -9999 puts the rect far
        // off the left edge.
        if(position.z <0)
        {
            position.x = -9999;
        }
        // pos is centred with the size stored by the previous call. The size is re-read from
        // sizeDelta afterwards and used for this Rect and the next call.
        var pos = new Vector2(position.x * containerWidth,
            position.y * containerHeight + yOffset) - m_RectSize * 0.5f;

        m_RectSize.x = m_RootRectTran.sizeDelta.x;
        m_RectSize.y = m_RootRectTran.sizeDelta.y;

        targetRect = new Rect(pos, m_RectSize);
    }

    public void SetUIPosition(Vector2 position)
    {
        m_RootRectTran.anchoredPosition = position;
    }

    protected override void OnViewCreated()
    {
        m_RootRectTran = m_View.GetComponent<RectTransform>();
        StartCoroutine(UpdateCreateStatus());
    }

    protected override void OnRecycled()
    {
        bindTarget = null;
        rectChanged = false;
        m_RootRectTran = null;
        rectInited = false;
    }

    private bool rectInited = false;

    private IEnumerator UpdateCreateStatus()
    {
        // Waits frame by frame until the view has at least one child and a width and height above
        // 0.01, so the callback gets real bounds.
        while(m_RootRectTran.childCount ==0 || m_RootRectTran.rect.width<0.01f || m_RootRectTran.rect.height<0.01f)
        {
            yield return null;
        }

        if(onViewCreated != null)
        {
            onViewCreated(this);
        }    
    }

    /// <summary>
    /// This Unity message fires on size changes. Only sizes above 0.01 raise the flag, and only
    /// OnRecycled clears it here.
    /// </summary>
    private void OnRectTransformDimensionsChange()
    {
        if(m_RootRectTran.rect.width >0.01f && m_RootRectTran.rect.height>0.01f)
        {
            rectChanged = true;
        }
    }

    protected override void OnPositionNeedUpdated()
    {
    }

    protected override void OnAttachedViewChanged(Transform attachedView)
    {
        bindTarget = attachedView;
    }

    protected override string GetViewPrefabPath()
    {
        return ViewPrefabPath;
    }

    protected override Transform GetViewParent()
    {
        return MonoBehaviourEX<DisplayInfoManager>.Instance.uiDisplayInfoContainer;
    }

    private const string ViewPrefabPath = "Prefab/UI/DisplayInfo/UICreatureTitleCell";
    private static bool PrefabInited = false;
}
