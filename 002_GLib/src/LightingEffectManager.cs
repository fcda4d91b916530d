/*
 * Runs the lighting effects attached to one object: AddLighting starts a coroutine that loads an
 * effect through LightingEffectFactory, and a loaded effect whose Begin succeeds joins
 * mEffectList. LateUpdate then updates that list every frame, and closes, restores and returns to
 * the factory each effect that is marked needClose or whose Update returns false. RemoveLighting
 * cancels loads still in flight by dropping their keys from m_LoadingEffectTask, and marks loaded
 * effects to close at once or after a fade. clearEffect, OnDestroy and OnRecycle hand everything
 * back to the factory, so the factory's per-ID use counts return to where they started.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using GLib;


public class LightingEffectManager : MonoBehaviour 
{
    /// <summary>
    /// Bits of LightEffectParam.nEffectFlag.
    /// </summary>
    public enum EEffectFlag
    {
        EF_NOT_ADDITION = 0x1,
    }

    static public GameObject sContainer;

    public const int LevlUpEffectID = 99999;

    [System.NonSerialized]
    public bool isGlobal = false;

    public bool showLog = false;

    /// <summary>
    /// Key from GenerateEffectUniqueID mapped to its loading coroutine; a key that is still present
    /// means the load is still wanted, and AddLightingAsyn removes the key when it finishes.
    /// </summary>
    private Dictionary<ulong, IEnumerator> m_LoadingEffectTask;
	private List<LightingEffect> mEffectList;
	/// <summary>
	/// Scratch list reused by RemoveLighting to collect keys, because a dictionary cannot be
	/// changed while it is being enumerated.
	/// </summary>
	private List<ulong> m_LoadingEffectNeedToStopIDs;
    /// <summary>
    /// IDs whose factory load has started but not returned; one entry per pending load, so the same
    /// ID can appear more than once.
    /// </summary>
    private List<int> m_UnloadedEffect;
    protected GameObject m_CustomSrcObject;
    /// <summary>
    /// One fade-out coroutine per effect, so a repeated RemoveLighting does not start a second
    /// fade.
    /// </summary>
    private Dictionary<LightingEffect, Coroutine> m_DelayCloseTasks = new Dictionary<LightingEffect, Coroutine>();

    void Awake()
    {
        mEffectList = new List<LightingEffect>();
        m_LoadingEffectNeedToStopIDs = new List<ulong>();
        m_UnloadedEffect = new List<int>();
        m_LoadingEffectTask = new Dictionary<ulong, IEnumerator>();
    }

    public virtual void Restore()
    {
        
    }

    public void AddLighting(int nID, LightEffectParam param)
    {
        // The tick is stamped even when the object is inactive and nothing is started.
        param.nShouldTick = Api.GetTickCount();
        if (!this.gameObject.activeInHierarchy)
        {
            // Unity refuses to start a coroutine on an inactive object, so the request is dropped
            // here.
            return;
        }

        LightingEffectRefType refType = LightingEffectRefType.Scene;

        ulong key = GenerateEffectUniqueID(nID, GetIndexID(), param.nFeedbackID);
        IEnumerator task = AddLightingAsyn(nID, param, key, refType);
        m_LoadingEffectTask[key] = task;
        StartCoroutine(task);
    }

    public LightingEffect GetLightingEffects(int nID)
    {
        for (int i = 0; i < mEffectList.Count; ++i)
        {
            if (mEffectList[i].nID == nID)
            {
                return mEffectList[i];
            }
        }
        return null;
    }

    public void SetEffectsVisable(bool visable)
    {
        if (m_EffectsVisable != visable)
        {
            m_EffectsVisable = visable;
            if (m_EffectsVisable)
            {
                EnableAllEffect();
            }
            else
            {
                DisableAllEffect();
            }
        }
    }

    //! 技能命中点可以通过该函数设置的GameObject获取source坐标
    public void SetCustomSrcObject(GameObject srcObject)
    {
        m_CustomSrcObject = srcObject;
        for (int i = 0; i < mEffectList.Count; ++i)
        {
            mEffectList[i].SetCustomSrcObject(srcObject);
        }
    }

    public void OnSrcObjectChanged()
    {
        for (int i = 0; i < mEffectList.Count; ++i)
        {
            mEffectList[i].OnSrcObjectChanged();
        }
    }

    //用于RenderTexture模式
    public void SetEffectToRTTMode()
    {
        m_RTTMode = true;
        for (int i = 0; i < mEffectList.Count; ++i)
        {
            mEffectList[i].SetEffectToRTTMode();
        }
    }
#region 内部函数定义

    /// <summary>
    /// The ID is listed for the whole wait, so clearEffect can release the use count that
    /// CreateEffectAsyn already raised if this object is cleared mid-load.
    /// </summary>
    IEnumerator AddLightingAsyn(int nID, LightEffectParam param, ulong uniqueID, LightingEffectRefType refType)
    {
        m_UnloadedEffect.Add(nID);

        var newEffect = default(LightingEffect);

        yield return LightingEffectFactory.Instance.CreateEffectAsyn(nID, (effect) =>
        {
            newEffect = effect;
        }, refType);

        // Remove takes out one occurrence, so parallel loads of the same ID each remove only their
        // own entry.
        m_UnloadedEffect.Remove(nID);

        // 加载期间已被移除, 直接回收
        if (!m_LoadingEffectTask.ContainsKey(uniqueID) && newEffect != null)
        {
            LightingEffectFactory.Instance.RecycleLightEffect(nID, newEffect);
            yield break;
        }

        // 加载失败时回收引用计数
        if (newEffect == null)
        {
            LightingEffectFactory.Instance.RecycleLightEffect(nID, default(LightingEffect));
            yield break;
        }

        newEffect.param = param;
        newEffect.showLog = this.showLog;

        bool success = newEffect.Begin();

        if (success)
        {
            // Source object and RTT mode are applied here as well, so effects that finish loading
            // after those setters ran get the same state.
            newEffect.SetCustomSrcObject(m_CustomSrcObject);
            mEffectList.Add(newEffect);
            if (m_RTTMode)
            {
                newEffect.SetEffectToRTTMode();
            }
        }
        else
        {
            LightingEffectFactory.Instance.RecycleLightEffect(nID, newEffect);
        }

        m_LoadingEffectTask.Remove(uniqueID);
    }

    /// <summary>
    /// 删除光效
    /// </summary>
    /// <param name="nID">全局资源ID</param>
    /// <param name="nFeedbackID">预留参数，用于某些特殊效果需要区分强制删除某个光效时,需要绕开强制删除的判定</param>
    public bool RemoveLighting(int nID, int nFeedbackID = 0)
    {
        // Example: key 0x0000000500020003 matches RemoveLighting(5) and RemoveLighting(5, 2), but
        // not RemoveLighting(5, 7).
        foreach (var kvp in m_LoadingEffectTask)
        {
            if (EffectIDCheck(kvp.Key, nID, nFeedbackID))
            {
                m_LoadingEffectNeedToStopIDs.Add(kvp.Key);
            }
        }

        if (m_LoadingEffectNeedToStopIDs.Count > 0)
        {
            for (int i = 0; i < m_LoadingEffectNeedToStopIDs.Count; ++i)
            {
                m_LoadingEffectTask.Remove(m_LoadingEffectNeedToStopIDs[i]);
            }
            m_LoadingEffectNeedToStopIDs.Clear();
        }

        foreach (LightingEffect effect in mEffectList)
        {
            //! nFeedbackID只做为资源ID的补充, 比如相同资源但是缩放的大小不同需要在效果内部执行Add和RemoveLighting以便保留最后一个效果
            if (effect.getID() == nID &&( nFeedbackID == 0 || effect.param.nFeedbackID == nFeedbackID))
            {
                // A delayed removal already running for this effect is kept, so it stays the one
                // that is stopped when the effect ends.
                if (effect.DelayDestroyTick > 0)
                {
                    if (!m_DelayCloseTasks.ContainsKey(effect))
                        m_DelayCloseTasks[effect] = StartCoroutine(DelayFunc(effect));
                }
                else
                {
                    effect.needClose = true;
                }
            }
        }

        // Called directly so effects marked needClose are closed and recycled within this call
        // instead of on the next frame.
        LateUpdate(); 
        
        return true;
    }

    private IEnumerator DelayFunc(LightingEffect effect)
    {
        // Each pass waits half of the time left and halves emission. For 1000 ms it waits 0.5,
        // 0.25, 0.125 and 0.0625 s, about 0.94 s in all, with four halvings, and then sets
        // needClose.
        float timeLeft = effect.DelayDestroyTick / 1000f;
        while (timeLeft > 0.1f)
        {
            var minus = timeLeft * 0.5f;
            timeLeft *= 0.5f;

            effect.ScaleEffectParticleEmission(0.5f);
            yield return new WaitForSeconds(minus);
        }

        effect.needClose = true;
    }

    /// <summary>
    /// Called whenever an effect leaves the list, so its fade coroutine stops setting needClose on
    /// an instance the factory now owns.
    /// </summary>
    private void StopDelayClose(LightingEffect effect)
    {
        Coroutine delayTask;
        if (m_DelayCloseTasks.TryGetValue(effect, out delayTask))
        {
            if (delayTask != null)
            {
                StopCoroutine(delayTask);
            }
            m_DelayCloseTasks.Remove(effect);
        }
    }

    public void clearEffect()
    {
        foreach (LightingEffect effet in mEffectList)
        {
            StopDelayClose(effet);
            effet.Close();
            effet.Restore();

            LightingEffectFactory.Instance.RecycleLightEffect(effet.nID, effet);
        }
        mEffectList.Clear();

        // 清理掉未生成完毕的缓存
        for (int i = 0; i < m_UnloadedEffect.Count; ++i)
        {
			LightingEffectFactory.Instance.RecycleLightEffect(m_UnloadedEffect[i], default(LightingEffect));
        }

        m_UnloadedEffect.Clear();
    }

    void OnDestroy()
    {
        clearEffect();
    }

    // 关闭时回收
    public void OnRecycle()
    {
        // Stopping coroutines first ends pending loads, fades and delayed destroys before the
        // lists are cleared, so none of them acts on cleared state later.
        StopAllCoroutines();

        clearEffect();

        m_RTTMode = false;
        m_EffectsVisable = true;
		m_CustomSrcObject = null;
    }

    //! 每帧处理已经过期或者需要关闭的特效, 并将其从特效列表中移除
	void LateUpdate ()
	{
        if (null == mEffectList)
            return;

        LightingEffect effect;
        // The loop runs backwards so that removing the current entry does not skip the next one.
        for (int i = mEffectList.Count - 1; i >= 0; --i)
        {
            effect = mEffectList[i];

            bool removed = false;
            if (effect.needClose)
            {
                effect.Close();

                removed = true;
            }
            //每个特效Update的时候做当前状态的检查
           else if (!effect.Update())
            {
                effect.Close();

                removed = true;
            }

            if (removed)
            {
                mEffectList.Remove(effect);
                StopDelayClose(effect);
                effect.Restore();
                LightingEffectFactory.Instance.RecycleLightEffect(effect.nID, effect);
            }
        }
    }

    public void BindLighting(int LightingID)
    {
        if (showLog)
        {
            TRACE.TraceLn("Animation Add Bind Light" + LightingID.ToString());
        }
        LightEffectParam param = new LightEffectParam();
        param.srcObject = this.gameObject;
        AddLighting(LightingID, param);
    }

#region AddDefaultInstance

    public void AddDefaultInstance(string instanceName, Vector3 pos, bool projectToFloor, float destroyTime)
    {
        if (projectToFloor)
        {
            // The ray starts half a unit above pos and casts straight down for up to 100 units,
            // hitting only the Default layer.
            int mask = 1 << LayerMask.NameToLayer("Default");
            Ray ray = new Ray(pos + new Vector3(0f, 0.5f, 0f), new Vector3(0, -1, 0));
            RaycastHit hit;
            // If nothing is hit within 100 units, pos keeps the requested position.
            if (Physics.Raycast(ray, out hit, 100, mask))
                pos = hit.point;
        }

        // The factory returns null unless instanceName is already in its default-instance map, and
        // in that case nothing is placed.
        var instanceObj = LightingEffectFactory.Instance.createDefaultInstance(instanceName, pos);
        if (instanceObj != null)
        {
            instanceObj.transform.position = pos;
            StartCoroutine(DelayDestroy(instanceObj, destroyTime));
        }
    }

    public void AddSkinInstance(int skinID, Vector3 pos, bool projectToFloor, float destroyTime)
    {
        if (projectToFloor)
        {
            int mask = 1 << LayerMask.NameToLayer("Default");
            Ray ray = new Ray(pos + new Vector3(0f, 0.5f, 0f), new Vector3(0, -1, 0));
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100, mask))
                pos = hit.point;
        }

        LightingEffectFactory.Instance.createSkinInstance(skinID, pos, (entity) =>
        {
            entity.transform.position = pos;
            StartCoroutine(DelayDestroy(entity, destroyTime));
        });
    }

    private void DisableAllEffect()
    {
        for (int i = 0; i < mEffectList.Count; i++)
        {
            // Effects with these two IDs stay active when all the others are hidden.
            if (mEffectList[i].getID() != 1120000 && mEffectList[i].getID() != 1320000)
                mEffectList[i].SetActive(false);
        }
    }

    private void EnableAllEffect()
    {
        for (int i = 0; i < mEffectList.Count; i++)
        {
            mEffectList[i].SetActive(true);
        }
    }

    IEnumerator DelayDestroy(GameObject destroyObject,float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        if (destroyObject != null)
        {
            GameObject.Destroy(destroyObject);
        }
    }

#endregion

    /// <summary>
    /// Layout: bits 32-63 hold nID, bits 16-31 hold the feedback ID and bits 0-15 hold the index.
    /// Example: nID 5, index 3, feedback 2 gives 0x0000000500020003.
    /// </summary>
    ulong GenerateEffectUniqueID(int nID, int indexID, int nFeedBackID)
    {
        ulong uniqueID = 0ul;
        ulong lighthintId = (ulong)nID;
        lighthintId <<= 32;
        uniqueID |= lighthintId;

        //! IndexID的作用是标识排序同一个effect的id
        ulong effDrvid = (ulong)indexID;
        effDrvid &= 0xFFFF;
        uniqueID |= effDrvid;

        if (nFeedBackID != 0)
        {
            ulong fbackid = (ulong)nFeedBackID;
            fbackid <<= 16;
            fbackid &= 0xFFFF0000;
            uniqueID |= fbackid;
        }

        return uniqueID;
    }

    bool EffectIDCheck(ulong uniqueID, int nID, int nFeedBackID)
    {
        bool check = false;

        // Decodes the same fields that GenerateEffectUniqueID packs, comparing as unsigned values.
        if ((uint)((uniqueID >> 32) & 0xFFFFFFFF) == (uint)nID)
        {
            //! nFeedBackID是0  表示附带额外数据不匹配的特效也需要关闭
            if (nFeedBackID == 0 || (uint)((uniqueID >> 16) & 0xFFFF) == (uint)nFeedBackID)
            {
                check = true;
            }
        }

        return check;
    }

    /// <summary>
    /// Counts 1..0xFFFF and then wraps to 1, so after the first call the index is never 0 and
    /// always fits the 16 bits the key gives it.
    /// </summary>
    int GetIndexID()
    {
        m_IndexCount++;
        if (m_IndexCount > 0xFFFF)
        {
            m_IndexCount = 1;
        }
        return m_IndexCount;
    }

#endregion

#region 成员变量
private int m_IndexCount = 0;
private bool m_RTTMode = false;
private bool m_EffectsVisable = true;
#endregion
}
