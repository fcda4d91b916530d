/*
 * Drives one creature's overhead display: a pooled main view plus title, blood, symbol and chat
 * sub-views loaded under it on demand. The attached entity view's visibility flags decide whether
 * title and blood are wanted. The first time either is wanted, the main view is requested, and
 * sub-views are requested only after it has loaded; chat also waits for the title manager. Each
 * load is a coroutine whose pending request field blocks duplicates, and settings made meanwhile
 * are kept in fields and applied on completion. Recycle cancels or pools everything and resets
 * state so the component can be reused with another entity.
 */
using GLib;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class CreatureDisplayInfo : MonoBehaviour
{
    /// <summary>
    /// Set true by the manager's InitDisplayInfo and false by Recycle; until it is true, position,
    /// attachment and visibility-flag updates are ignored.
    /// </summary>
    [NonSerialized]
    public bool inited = false;
    /// <summary>
    /// These two keep the title or blood part hidden whatever the flags say; they are read only
    /// inside UpdateVisiable, so a change takes effect at the next flag change.
    /// </summary>
    [NonSerialized]
    public bool disableTitle = false;
    [NonSerialized]
    public bool disableBlood = false;

    protected DisplayInfoView m_View;
    /// <summary>
    /// Becomes true only after a DisplayInfoView was found on the loaded prefab and any pending
    /// title and blood loads were started; sub-view creation checks this rather than m_View.
    /// </summary>
    protected bool m_ViewLoaded = false;
    private GLib.UI.TitleEffectManager m_TitleEffectMgr;
    /// <summary>
    /// Set once the title prefab has loaded, even if it carried no TitleEffectManager; chat
    /// creation waits for it.
    /// </summary>
    private bool m_TitleEffectMgrLoaded = false;
    private BloodEffect m_BloodEffect;
    private ChatGridEffect m_ChatEffect;
    private SymbolEffect m_SymbolEffect;
    private bool m_Visable = true;
    private bool m_ShowBloodView = false;
    private bool m_ShowTitleView = false;
    /// <summary>
    /// Cached title texts and visibility, indexed by TitleIndexType and pushed to the manager when
    /// it loads; each starts with one slot.
    /// </summary>
    private string[] m_TitleDatas = new string[1];
    private bool[] m_TitleVisibles = new bool[1];
    private bool m_ShowSymbolView = false;
    private string m_SymbolIconName;
    /// <summary>
    /// Arguments of the latest ShowGridChatView call, replayed into the chat effect once it
    /// finishes loading.
    /// </summary>
    private string m_szText;
    private int m_nTime;
    private string m_szFunc;
    private bool m_bMultyDiaplay;

    /// <summary>
    /// Each is non-null while its load is in flight, which stops a second load of the same part
    /// from starting; Recycle cancels any that remain.
    /// </summary>
    private ZAsyncRequest<GameObject> m_ViewRequest;
    private ZAsyncRequest<GameObject> m_TitleViewRequest;
    private ZAsyncRequest<GameObject> m_BloodViewRequest;
    private ZAsyncRequest<GameObject> m_SymbolViewRequest;
    private ZAsyncRequest<GameObject> m_ChatViewRequest;

    private GLib.Render.EntityView m_EntityView;
    /// <summary>
    /// Entity visibility bitmask; only the blood and title bits are read.
    /// </summary>
    private uint m_VisableFlags;
    /// <summary>
    /// When set, this replaces the entity's transform as the attach target, and its offset is added
    /// to the creature height.
    /// </summary>
    private Transform m_CustomAttachedTransform;
    private float m_CustomAttachedTransformOffset;
    private float m_HeightOffset = 0;

    /// <summary>
    /// Result of UpdatePosition, recomputed just before OnPositionNeedUpdated is called.
    /// </summary>
    [NonSerialized]
    public float yOffset = 0;

    private const float m_HeightBase = 0.2f;
    /// <summary>
    /// Used when the creature is missing or its height is within 0.01 of zero.
    /// </summary>
    private const float DefaultCreatureHeight = 0.8f;

    /// <summary>
    /// Path the blood effect was actually loaded from, which depends on entity type; Recycle
    /// returns the effect under this same path.
    /// </summary>
    string m_BloodPrefabPath;

    /// <summary>
    /// Subclass hooks: OnViewCreated runs right after the main view is found and before its first
    /// UpdatePosition; OnPositionNeedUpdated runs after yOffset is recomputed;
    /// OnAttachedViewChanged gets the custom transform if set, else the entity's transform; the two
    /// getters give the path and parent used to load the main view, and the path is also used to
    /// recycle it.
    /// </summary>
    protected abstract void OnViewCreated();
    protected abstract void OnRecycled();
    protected abstract void OnPositionNeedUpdated();
    protected abstract void OnAttachedViewChanged(Transform attachedView);
    protected abstract string GetViewPrefabPath();
    protected abstract UnityEngine.Transform GetViewParent();

    protected virtual void Awake()
    {

    }

    /// <summary>
    /// Before the main view exists only the flag is stored; CreateViewAsync applies it when the
    /// view arrives.
    /// </summary>
    public void SetVisable(bool visable)
    {
        if (m_Visable == visable)
        {
            return;
        }
        m_Visable = visable;
        if (m_View != null)
        {
            m_View.gameObject.SetActive(m_Visable);
        }
    }

    public bool GetVisable()
    {
        return m_Visable;
    }

    /// <summary>
    /// Changes within 0.01 are ignored. For example, going from 0 to 0.005 keeps 0 and does not
    /// reposition, while going from 0 to 0.5 raises yOffset by 0.5.
    /// </summary>
    public void SetHeightOffset(float offset)
    {
        if (Mathf.Abs(m_HeightOffset - offset) > 0.01f)
        {
            m_HeightOffset = offset;
            UpdatePosition();
        }
    }

    /// <summary>
    /// Passing null makes the entity's transform the attach target again; both updates do nothing
    /// until inited is true.
    /// </summary>
    public void SetCustomAttachedTransform(Transform tran, float offset)
    {
        m_CustomAttachedTransform = tran;
        m_CustomAttachedTransformOffset = offset;
        UpdateAttachedView();
        UpdatePosition();
    }

    /// <summary>
    /// Attaching the same view again returns early, so its flags are not re-read. Flags go through
    /// SetVisableFlags, which ignores them until inited is true.
    /// </summary>
    public void SetAttachedEntityView(GLib.Render.EntityView ev)
    {
        if (ev == null || ev.Equals(m_EntityView))
            return;

        m_EntityView = ev;
        SetVisableFlags(ev.Flags);
        UpdateAttachedView();
        UpdatePosition();
    }

    /// <summary>
    /// Example: with no custom transform, a creature height of 1.8 and a height offset of 0,
    /// yOffset is 1.8 + 0.2 = 2.0; a height of 0 falls back to 0.8, giving 1.0. Both the entity
    /// view and the main view are needed, so nothing happens before the view loads, and
    /// CreateViewAsync calls this again.
    /// </summary>
    public void UpdatePosition()
    {
        if (!inited)
            return;

        if (m_EntityView != null && m_View != null)
        {
            float fCreatureHeight = DefaultCreatureHeight;
            if (m_EntityView.creature != null && Mathf.Abs(m_EntityView.creature.property.CreatureHeightInMeters) > 0.01f)
            {
                fCreatureHeight = m_EntityView.creature.property.CreatureHeightInMeters;
            }
            if (m_CustomAttachedTransform != null)
            {
                fCreatureHeight += m_CustomAttachedTransformOffset;
            }

            yOffset = fCreatureHeight + m_HeightBase + m_HeightOffset;
            OnPositionNeedUpdated();
        }
    }

    /// <summary>
    /// An inactive GameObject returns before the flags are stored, since coroutines cannot start on
    /// it; the same flags passed again after activation therefore still count as a change.
    /// </summary>
    public void SetVisableFlags(uint visableFlag)
    {
        if (!inited || gameObject.activeSelf == false)
            return;

        if (m_VisableFlags == visableFlag)
            return;

        m_VisableFlags = visableFlag;
        UpdateVisiable();
    }

    /// <summary>
    /// Uses the entity view's current colour; before the blood effect loads this does nothing, and
    /// InitData passes the colour instead.
    /// </summary>
    public void SetHPImageFlags()
    {
        if (m_BloodEffect != null)
        {
            m_BloodEffect.SetHpColorFlag(m_EntityView.HPColor);
        }

    }

    /// <summary>
    /// The index must fit the cached array, which holds one slot by default; longer arrays come
    /// from SetTitles.
    /// </summary>
    public void SetTitle(GLib.Common.TitleIndexType titleType, string titleData)
    {
        if (m_TitleEffectMgr != null)
        {
            m_TitleEffectMgr.SetTitle(titleType, titleData);
        }
        // 同时记录在这里，因为TitleEffectManager只会短暂拿到这个数据（为了显示出来，或放上左右空白），
        // 后面非要这些数据时还是要直接拿这里的数据。
        m_TitleDatas[(int)titleType] = titleData;
    }

    /// <summary>
    /// The arrays are stored by reference, so the clearing loops in Restore and Recycle overwrite
    /// the caller's arrays.
    /// </summary>
    public void SetTitles(string[] titleDatas, bool[] visables)
    {
        if (m_TitleEffectMgr != null)
        {
            m_TitleEffectMgr.SetTitles(titleDatas, visables);
        }
        // 同时记录在这里，因为TitleEffectManager只会短暂拿到这个数据（为了显示出来，或放上左右空白），
        // 后面非要这些数据时还是要直接拿这里的数据。
        m_TitleDatas = titleDatas;
        m_TitleVisibles = visables;
    }

    public void SetTitleVisable(GLib.Common.TitleIndexType titleType, bool visable)
    {
        if (m_TitleEffectMgr != null)
        {
            m_TitleEffectMgr.SetTitleVisable(titleType, visable);
        }
        // 同时记录在这里，因为TitleEffectManager只会短暂拿到这个数据（为了显示出来，或放上左右空白），
        // 后面非要这些数据时还是要直接拿这里的数据。
        m_TitleVisibles[(int)titleType] = visable;
    }

    /// <summary>
    /// Without a loaded chat effect, a load starts only if the main view and title manager are
    /// ready and none is pending; before then the call only stores its arguments, and the coroutine
    /// shows whichever arguments are stored last.
    /// </summary>
    public void ShowGridChatView(string szText, int nTime, string szFunc, bool bMultyDiaplay)
    {
        m_szText = szText;
        m_szFunc = szFunc;
        m_nTime = nTime;
        m_bMultyDiaplay = bMultyDiaplay;

        if (m_ChatEffect != null)
        {
            m_ChatEffect.CreateChatInfo(szText, nTime, szFunc, bMultyDiaplay);
        }
        else
        {
            if (m_ViewLoaded == true && m_ChatEffect == null && m_ChatViewRequest == null && m_TitleEffectMgrLoaded)
            {
                SafeStartCoroutine(CreateChatViewAsync());
            }
        }
    }

    /// <summary>
    /// The show flag is set before the load starts so CreateSymbolViewAsync makes the effect
    /// visible; if the main view has not loaded, only the icon name is kept.
    /// </summary>
    public void ShowSymbolView(string iconName)
    {
        m_SymbolIconName = iconName;
        if (m_SymbolEffect != null)
        {
            m_SymbolEffect.SetIcon(iconName);
            if (!m_ShowSymbolView)
            {
                m_ShowSymbolView = true;
                m_SymbolEffect.SetVisable(true);
            }
        }
        else
        {
            if (m_ViewLoaded == true && m_SymbolViewRequest == null)
            {
                m_ShowSymbolView = true;
                SafeStartCoroutine(CreateSymbolViewAsync());
            }
        }
    }

    public void HideChat()
    {
        if (m_ChatEffect != null)
        {
            m_ChatEffect.RecycleAllChat();
        }
    }

    /// <summary>
    /// During a pending load the cleared flag is applied when the symbol effect arrives.
    /// </summary>
    public void HideSymbolView()
    {
        m_ShowSymbolView = false;
        if (m_SymbolEffect != null)
        {
            m_SymbolEffect.SetVisable(m_ShowSymbolView);
        }
    }

    /// <summary>
    /// Drops pending request references without cancelling them and clears the blood and title show
    /// flags, the custom attach target and the cached titles; unlike Recycle, it leaves the view,
    /// effects and entity view in place.
    /// </summary>
    public virtual void Restore()
    {
        m_ViewRequest = null;
        m_BloodViewRequest = null;
        m_TitleViewRequest = null;
        m_SymbolViewRequest = null;
        m_ChatViewRequest = null;
        m_ShowBloodView = false;
        m_ShowTitleView = false;
        m_CustomAttachedTransform = null;
        for (int i = 0; i < m_TitleDatas.Length; i++)
        {
            m_TitleDatas[i] = null;
        }
        for (int i = 0; i < m_TitleVisibles.Length; i++)
        {
            m_TitleVisibles[i] = false;
        }
    }

    public void Recycle()
    {
        // Stopping coroutines first keeps an in-flight load from assigning an effect after this
        // cleanup.
        StopAllCoroutines();

        if (m_View != null)
        {
            // Chat is returned before the title manager is cleared, because its pool path is read
            // from that manager.
            if (m_ChatEffect != null)
            {
                m_ChatEffect.RecycleAllChat();

                GSpawnPool.Instance.RecycleGameObjectItemToCaches(m_TitleEffectMgr.chatEffectPrefab.path, m_ChatEffect.gameObject,
                    true, true);
                m_ChatEffect = null;
            }
            else
            {
                if (m_ChatViewRequest != null)
                {
                    m_ChatViewRequest.Cancel();
                    m_ChatViewRequest = null;
                }
            }

            if (m_TitleEffectMgr != null)
            {
                m_TitleEffectMgr.Recycle();
                GSpawnPool.Instance.RecycleGameObjectItemToCaches(m_View.titleEffectPrefab.path, m_TitleEffectMgr.gameObject, true, true);
                m_TitleEffectMgr = null;
                m_TitleEffectMgrLoaded = false;
            }
            else
            {
                if (m_TitleViewRequest != null)
                {
                    m_TitleViewRequest.Cancel();
                    m_TitleViewRequest = null;
                }
            }

            if (m_BloodEffect != null)
            {
                m_BloodEffect.Recycle();
                GSpawnPool.Instance.RecycleGameObjectItemToCaches(m_BloodPrefabPath, m_BloodEffect.gameObject, true, true);
                m_BloodEffect = null;
            }
            else
            {
                if (m_BloodViewRequest != null)
                {
                    m_BloodViewRequest.Cancel();
                    m_BloodViewRequest = null;
                }
            }

            if (m_SymbolEffect != null)
            {
                GSpawnPool.Instance.RecycleGameObjectItemToCaches(m_View.symbolEffectPrefab.path, m_SymbolEffect.gameObject, true, true);
                m_SymbolEffect = null;
            }
            else
            {
                if (m_SymbolViewRequest != null)
                {
                    m_SymbolViewRequest.Cancel();
                    m_SymbolViewRequest = null;
                }
            }


            // The view goes back last, after every sub-effect parented under it has been returned
            // under its own path.
            GSpawnPool.Instance.RecycleGameObjectItemToCaches(GetViewPrefabPath(), m_View.gameObject, true, true);
            m_View = null;
            m_ViewLoaded = false;
        }
        else
        {
            if (m_ViewRequest != null)
            {
                m_ViewRequest.Cancel();
                m_ViewRequest = null;
            }
        }

        // These are reset for reuse; m_VisableFlags at 0 makes the next nonzero SetVisableFlags
        // call register as a change.
        m_EntityView = null;
        inited = false;
        m_Visable = true;
        m_VisableFlags = 0;
        m_CustomAttachedTransform = null;
        m_HeightOffset = 0;
        OnRecycled();

        for (int i = 0; i < m_TitleDatas.Length; i++)
        {
            m_TitleDatas[i] = null;
        }
        for (int i = 0; i < m_TitleVisibles.Length; i++)
        {
            m_TitleVisibles[i] = false;
        }
    }


    private IEnumerator CreateViewAsync()
    {
        // While the view is not yet loaded, ShowSymbolView only records this icon and the show
        // flag; the symbol effect itself is loaded by a later ShowSymbolView call.
        m_ShowSymbolView = true;
        ShowSymbolView("title_icon_gantanhao");
        m_ViewRequest =  GSpawnPool.Instance.GetItemAsyncToParent(GetViewPrefabPath(), GetViewParent());
        // Skips the wait when the pool completed the request immediately.
        if (!m_ViewRequest.isDone)
        {
            yield return m_ViewRequest;
        }

        if (m_ViewRequest.asset != null)
        {
            m_View = m_ViewRequest.asset.GetComponent<DisplayInfoView>();
            if (m_View != null)
            {
                // Position is computed only now because UpdatePosition needs m_View.
                OnViewCreated();
                UpdatePosition();

                // Points the view's Canvas, if it has one, at the main camera.
                Canvas can = m_View.GetComponent<Canvas>();
                if (can != null)
                    can.worldCamera = GLib.Render.CameraMgr.Instance.GetMainCamera();

                // Applies visibility, title and blood wishes that changed during the load, since
                // those paths could not start loads before the view existed.
                m_View.gameObject.SetActive(m_Visable);
                if (m_ShowTitleView)
                {
                    SafeStartCoroutine(CreateTitleViewAsync());
                }
                if (m_ShowBloodView)
                {
                    SafeStartCoroutine(CreateBloodViewAsync());
                }
                // Set after the sub-loads start. StartCoroutine runs each one up to its first
                // yield, so its request field is already set and blocks a duplicate start once
                // this flag allows them.
                m_ViewLoaded = true;
            }
        }
        // The request is released whether or not a view was found; with no view, m_View stays
        // null, so the next UpdateVisiable that wants a part requests it again.
        m_ViewRequest.Recycle();
        m_ViewRequest = null;
    }

    /// <summary>
    /// A part is wanted only when every bit of its flag is set and it is not disabled. For example,
    /// flags with the blood bit but not the title bit show blood, hide titles, and start the main
    /// view load if neither the view nor its request exists.
    /// </summary>
    private void UpdateVisiable()
    {
        bool showBloodView = ((uint)GLib.Common.EntityPropertyIDUnity.VisibleFlag_BloodVisible == (m_VisableFlags & (uint)GLib.Common.EntityPropertyIDUnity.VisibleFlag_BloodVisible)) && !disableBlood;
        bool showTitleView = ((uint)GLib.Common.EntityPropertyIDUnity.VisibleFlag_TitleVisible == (m_VisableFlags & (uint)GLib.Common.EntityPropertyIDUnity.VisibleFlag_TitleVisible)) && !disableTitle;

        if (m_ShowBloodView != showBloodView)
        {
            m_ShowBloodView = showBloodView;
            UpdateBloodViewVisable(showBloodView);
        }
        if (m_ShowTitleView != showTitleView)
        {
            m_ShowTitleView = showTitleView;
            UpdateTitleViewVisable(showTitleView);
        }

        if ((showBloodView || showTitleView) && m_View == null && m_ViewRequest == null)
        {
            SafeStartCoroutine(CreateViewAsync());
        }
    }

    /// <summary>
    /// Before the title manager exists a hide needs no action, because CreateTitleViewAsync reads
    /// m_ShowTitleView when it completes.
    /// </summary>
    private void UpdateTitleViewVisable(bool visable)
    {
        if (m_TitleEffectMgr != null)
        {
            m_TitleEffectMgr.SetVisable(visable);
        }
        else
        {
            if (visable && m_ViewLoaded && m_TitleViewRequest == null)
            {
                SafeStartCoroutine(CreateTitleViewAsync());
            }
        }
    }

    private void UpdateBloodViewVisable(bool visable)
    {
        if (m_BloodEffect != null)
        {
            m_BloodEffect.SetVisable(visable);
        }
        else
        {
            if (visable && m_ViewLoaded && m_BloodViewRequest == null)
            {
                SafeStartCoroutine(CreateBloodViewAsync());
            }
        }
    }

    private IEnumerator CreateTitleViewAsync()
    {

        // Requires the main view; without a title prefab nothing is loaded and no request is left
        // pending.
        if (m_View != null && m_View.titleEffectPrefab != null)
        {
            // The name title is written into the cache while the manager is still null, so it
            // reaches the manager through SetTitles below.
            if (!string.IsNullOrEmpty(m_EntityView.EntityName))
            {
                SetTitle(GLib.Common.TitleIndexType.TitleIndexType_Name, GLib.Common.GHelp.setCreatureTextWithDefaultStyle(m_EntityView.EntityName, m_EntityView.createinfo.nameColor));
                SetTitleVisable(GLib.Common.TitleIndexType.TitleIndexType_Name, true);
            }

            m_TitleViewRequest = GSpawnPool.Instance.GetItemAsyncToParent(m_View.titleEffectPrefab.path, m_View.transform);
            if (!m_TitleViewRequest.isDone)
            {
                yield return m_TitleViewRequest;
            }

            if (m_TitleViewRequest.asset != null)
            {
                // Keeps an existing chat effect as the last sibling so it draws over the new
                // title.
                UpdateSubViewSortIndex();

                m_TitleEffectMgr = m_TitleViewRequest.asset.GetComponent<GLib.UI.TitleEffectManager>();
                if (m_TitleEffectMgr != null)
                {
                    m_TitleEffectMgr.SetTitles(m_TitleDatas, m_TitleVisibles);
                    // Uses the current flag, which may have changed during the load.
                    m_TitleEffectMgr.SetVisable(m_ShowTitleView);

                }
                // Set even when the component is missing; CreateChatViewAsync also checks the
                // manager itself.
                m_TitleEffectMgrLoaded = true;
            }
            m_TitleViewRequest.Recycle();
            m_TitleViewRequest = null;
        }
    }

    private IEnumerator CreateBloodViewAsync()
    {
        if (m_View != null && m_View.bloodEffectPrefab != null)
        {
            // The monster blood prefab is the default, and heroes and actors use the other one;
            // the chosen path is kept for Recycle.
            m_BloodPrefabPath = m_View.bloodMonsterEffectPrefab.path;
            if (m_EntityView.Type == GLib.Common.EMEntityType.typeHero || m_EntityView.Type == GLib.Common.EMEntityType.typeActor)
                m_BloodPrefabPath = m_View.bloodEffectPrefab.path;
            m_BloodViewRequest = GSpawnPool.Instance.GetItemAsyncToParent(m_BloodPrefabPath, m_View.transform);
            if (!m_BloodViewRequest.isDone)
            {
                yield return m_BloodViewRequest;
            }

            if (m_BloodViewRequest.asset != null)
            {

                m_BloodEffect = m_BloodViewRequest.asset.GetComponent<BloodEffect>();
                if (m_BloodEffect != null)
                {
                    // Passes the current show flag, so a hide made during the load still applies.
                    m_BloodEffect.InitData(this, m_EntityView.UID, m_EntityView.HPColor, m_ShowBloodView);
                }
            }
            m_BloodViewRequest.Recycle();
            m_BloodViewRequest = null;
        }
    }

    private IEnumerator CreateChatViewAsync()
    {
        if (m_TitleEffectMgr != null && m_TitleEffectMgr.chatEffectPrefab != null && m_TitleEffectMgrLoaded)
        {
            // Loaded under the title manager, then moved under the main view with its local layout
            // kept (worldPositionStays false).
            m_ChatViewRequest = GSpawnPool.Instance.GetItemAsyncToParent(m_TitleEffectMgr.chatEffectPrefab.path, m_TitleEffectMgr.transform);
            if (!m_ChatViewRequest.isDone)
            {
                yield return m_ChatViewRequest;
            }

            if (m_ChatViewRequest.asset != null)
            {
                m_ChatEffect = m_ChatViewRequest.asset.GetComponent<ChatGridEffect>();
                if (m_ChatEffect != null)
                {
                    m_ChatEffect.transform.SetParent(m_View.transform, false);
                    UpdateSubViewSortIndex();
                    m_ChatEffect.attchedMono = this;
                    m_ChatEffect.CreateChatInfo(m_szText, m_nTime, m_szFunc, m_bMultyDiaplay);
                }
            }
            m_ChatViewRequest.Recycle();
            m_ChatViewRequest = null;
        }
    }

    private IEnumerator CreateSymbolViewAsync()
    {
        if (m_View != null && m_View.symbolEffectPrefab != null)
        {
            m_SymbolViewRequest = GSpawnPool.Instance.GetItemAsyncToParent(m_View.symbolEffectPrefab.path, m_View.transform);
            if (!m_SymbolViewRequest.isDone)
            {
                yield return m_SymbolViewRequest;
            }

            if (m_SymbolViewRequest.asset != null)
            {
                m_SymbolEffect = m_SymbolViewRequest.asset.GetComponent<SymbolEffect>();

                if (m_SymbolEffect != null)
                {
                    // Reparented under the main view keeping local layout, then given the icon and
                    // show flag stored while loading.
                    m_SymbolEffect.transform.SetParent(m_View.transform, false);
                    UpdateSubViewSortIndex();
                    m_SymbolEffect.attchedMono = this;
                    m_SymbolEffect.SetIcon(m_SymbolIconName);
                    m_SymbolEffect.SetVisable(m_ShowSymbolView);
                }
            }
            m_SymbolViewRequest.Recycle();
            m_SymbolViewRequest = null;
        }
    }

    /// <summary>
    /// A custom transform takes priority; otherwise the entity's GameObject is the target, and a
    /// missing one is only logged.
    /// </summary>
    private void UpdateAttachedView()
    {
        if (!inited)
            return;

        if(m_CustomAttachedTransform!=null)
        {
            OnAttachedViewChanged(m_CustomAttachedTransform);
            return;
        }

        if (m_EntityView.gameObject != null)
        {
            OnAttachedViewChanged(m_EntityView.gameObject.transform);
        }
        else
        {
            TRACE.ErrorLn(string.Format("Couldn't find the attach target for displayinfo:{0}" , gameObject.name) );
        }
    }

    /// <summary>
    /// Later siblings draw on top in UGUI, so the chat effect stays above the other sub-views.
    /// </summary>
    private void UpdateSubViewSortIndex()
    {
        if (m_ChatEffect != null)
        {
            m_ChatEffect.transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// Unity cannot start a coroutine on an inactive GameObject, so the routine is dropped with a
    /// logged error; no request field gets set, so a later call can start the load again.
    /// </summary>
    private void SafeStartCoroutine(IEnumerator routine)
    {
        if (this.gameObject.activeInHierarchy)
            StartCoroutine(routine);
        else
            Debug.LogError(string.Format("{0}: The creature is inactive; activeself:{1}; inited:{2}; Entity:{3}; Parent:{4}", gameObject.name , gameObject.activeSelf , inited , m_EntityView , transform.parent));
    }
}
