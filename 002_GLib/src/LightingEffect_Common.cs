/*
 * Runs the same timed lifecycle as the bound variant in a simpler form. The prefab instance, taken
 * from the factory cache when optimisation is on, is placed once under param.parent at
 * param.sourcePos plus posOffset. Update only handles the start delay, expiry and lazy creation,
 * and never repositions the object per frame. Begin turns effectStartTick and effectLiveTick into
 * tick deadlines scaled by speed; with the default effectLiveTick of -1, Update never expires the
 * effect. Close reverses scale and emission changes, then caches or destroys the object.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using GLib;

[Serializable]
public class LightingEffect_Common : LightingEffect
{
    /// <summary>
    /// 光效预制体
    /// </summary>
    [Describe("光效预制体")]
    public GameObject effectPrefb = null;
    /// <summary>
    /// 光效统一缩放比例
    /// </summary>
    [Describe("光效统一缩放比例")]
    public float scale = 1.0f;
    /// <summary>
    /// 光效开始播放时间（单位毫秒）
    /// </summary>
    [Describe("光效开始播放时间（单位毫秒）")]
    public int effectStartTick = 0;
    /// <summary>
    /// 光效存在时间（单位毫秒）
    /// </summary>
    [Describe("光效存在时间（单位毫秒）")]
    public int effectLiveTick = -1;
    /// <summary>
    /// 光效最长生命时间，超过这个时间必须销毁（单位毫秒）
    /// </summary>
    [Describe("光效最长生命时间，超过这个时间必须销毁（单位毫秒）")]
    public int effectTotalTick = -1;
    /// <summary>
    /// Applied by Translate along the object's own axes in initTransform; bindTransform adds it in
    /// world space to the target position, or in self space to the bind position.
    /// </summary>
    [Describe("光效相对的偏移")]
    public Vector3 posOffset = Vector3.zero;

    private Quaternion m_effectObjectOrgRotation;


    //是否激活特效
    private int mStartTick;
    private int mEndTick;

    private GameObject m_effectObject = null;
    private Transform m_effectBoneTransform = null;
    private Transform m_effectRootTransform = null;

    /// <summary>
    /// Set by OnSrcObjectChanged to stop SetActive from initialising; within this class, only
    /// Restore clears it.
    /// </summary>
    private bool m_SrcObjectChanged = false;
    private bool m_bRTTMode = false;
    private bool m_BindTransformInited = false;

    [NonSerialized]
    public Transform posTransform = null;
    private Transform rotateTransform = null;
    /// <summary>
    /// Product of the emission factors applied so far, kept so Close can divide it back out; reset
    /// to 1 whenever the object is created.
    /// </summary>
    private float rec_rateOverTimeMultiplier = 1.0f;
    

    /// <summary>
    /// Example: with speed 0.5, effectStartTick 200 and effectLiveTick 1000, at tick T the effect
    /// starts at T+400 and ends at T+2400. A non-positive speed is forced to 1 first.
    /// </summary>
    public override bool Begin()
    {
        base.Begin();
        if (param.speed <= 0)
        {
            param.speed = 1.0f;
        }

        int now = Api.GetTickCount();
        mStartTick = now + (int)(effectStartTick / param.speed);
        mEndTick = mStartTick + (int)(effectLiveTick / param.speed);
        return true;
    }

    public override void preLoadObj()
    {
    }

    /// <summary>
    /// A pending binding is resolved before showing the object, unless the source has just changed.
    /// </summary>
    public override void SetActive(bool value)
    {
        if (m_effectObject != null)
        {
            if (value && !m_SrcObjectChanged)
            {
                if (!m_BindTransformInited)
                    InitBindTransform();
            }
            m_effectObject.SetActive(value);
        }
        base.SetActive(value);
    }

    // 创建光效对象
    private bool createEffect()
    {
        rec_rateOverTimeMultiplier = 1.0f;

        if (effectPrefb == null)
        {
            TRACE.WarningLn("effectPrefb is null! LightEffect ID=" + getID());
            return false;
        }

        // With optimisation enabled, the object may be reused from the factory's cache; otherwise
        // the prefab is instantiated.
        if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize())
        {
            SetEffectObject(Singleton<LightingEffectFactory>.Instance.GetLightingEffectObject(this));
        }
        else
        {
            SetEffectObject(GameObject.Instantiate(effectPrefb));
        }


        // SetEffectObject ignores null, so this check catches a failure on either creation route.
        if (m_effectObject == null)
        {
            Debug.LogError("create Effect failed:" + effectPrefb.name);
            return false;
        }

        m_effectRootTransform = m_effectObject.transform;
        // The object stays inactive while it is parented, scaled and placed, so it never shows a
        // frame at its default transform.
        m_effectObject.SetActive(false);
        initTransform();
        m_effectObject.SetActive(m_Actived);
        float fStartTime = 0.0f;

        if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize())
        {
            Effect.EffectNode effectNode = Singleton<LightingEffectFactory>.Instance.GetLightingEffectNode(m_effectObject);
            if (effectNode != null)
            {
                int CurTime = Api.GetTickCount();
                // Playback starts as far into the effect as creation is late; for example, 500
                // ticks late starts it at 0.5 seconds.
                fStartTime = (float)(CurTime - param.nShouldTick) / (1000.0f);
                effectNode.PlayEffect(param.nTargetEntityID, fStartTime);
            }
        }
        else
        {
            Effect.EffectNode effectNode = m_effectObject.GetComponent<Effect.EffectNode>();
            if (effectNode)
            {
                fStartTime = (float)(Api.GetTickCount() - param.nShouldTick) / 1000.0f;
                effectNode.PlayEffect(param.nTargetEntityID, fStartTime);
            }
        }

        return true;

    }

    private void SetEffectObject(GameObject obj)
    {
        if (obj == null)
        {
            TRACE.ErrorLn(this.ToString() + " =>SetEffectObject =>obj ==null");
            return;
        }
        m_effectObject = obj;
    }

    /// <summary>
    /// After creation the object is left alone; true keeps the effect running until a positive live
    /// time has passed.
    /// </summary>
    public override bool Update()
    {
        int now = Api.GetTickCount();
        if (effectLiveTick > 0 && now > mEndTick)
        {
            return false;
        }
        if (now < mStartTick)
        {
            return true;
        }
        if (m_effectObject == null)
        {
            return createEffect();
        }

        return true;
    }

    /// <summary>
    /// Scale and emission are undone first, so a cached instance goes back with its original
    /// values.
    /// </summary>
    public override void Close()
    {
        // restore scale
        if (m_effectObject != null)
        {
            if (scale != 1 && scale != 0)
                ScaleGameObject(m_effectObject, 1 / scale);

            if (Mathf.Abs(rec_rateOverTimeMultiplier - 1.0f) > 0.01f)
            {
                var particles = m_effectObject.transform.GetComponentsInChildren<ParticleSystem>();
                foreach (var p in particles)
                {
                    if (p != null)
                    {
                        var pe = p.emission;
                        if (pe.enabled && scale > 0f)
                        {
                            pe.rateOverTimeMultiplier /= rec_rateOverTimeMultiplier;
                        }
                    }
                }
            }
        }
        

        if (m_effectObject)
        {
            if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize())
            {
                //取消激活后的特效进入cache池
                if (!Singleton<LightingEffectFactory>.Instance.CacheLightingEffectObject(getID(), m_effectObject, this))
                {
                    // Objects that the factory does not accept into its cache are destroyed
                    // instead.
                    GameObject.Destroy(m_effectObject);
                }
                
                m_effectObject = null;
            }
            else
            {
                GameObject.Destroy(m_effectObject);
                m_effectObject = null;
            }
            
        }
        
        base.Close();
    }

    public override GameObject GetPrefab()
    {
        return effectPrefb;
    }


    public override void Restore()
    {
        // Clears per-use binding state so that the next use rebinds from scratch.
        m_SrcObjectChanged = false;
        m_BindTransformInited = false;
        posTransform = null;
        rotateTransform = null;
        base.Restore();
    }

    public override void SetCustomSrcObject(GameObject srcObject)
    {
        // Unlike the bound variant, this class has no rebindWhenRootChanged check, so any
        // different object triggers a rebind, immediately if the effect is active.
        if (m_CustomSrcObject != srcObject)
        {
            base.SetCustomSrcObject(srcObject);
            if (m_effectObject != null)
            {
                m_BindTransformInited = false;
                if (m_Actived)
                    InitBindTransform();
            }   
        }
    }

    public override void OnSrcObjectChanged()
    {
        base.OnSrcObjectChanged();
        m_BindTransformInited = false;
        m_SrcObjectChanged = true;
    }

    private void updateObjTrasform()
    {
        if (m_effectObject == null)
            return;

    }

    public override void SetEffectToRTTMode()
    {
        m_bRTTMode = true;
    }

    private void initTransform()
    {
        // The object goes under the shared container first and is then reparented to param.parent,
        // whose setter keeps world position. Its local position is then set to param.sourcePos and
        // moved by posOffset along its own axes.
        if (m_effectObject != null && LightingEffectManager.sContainer != null)
        {
            m_effectObject.transform.SetParent(LightingEffectManager.sContainer.transform, false);
        }

        if (scale != 1)
            ScaleGameObject(m_effectObject, scale);

        m_effectObject.transform.parent = param.parent;
        m_effectObject.transform.localPosition = param.sourcePos;
        m_effectObject.transform.Translate(posOffset);

        // When the effect is active and param.srcObject is set, bindTransform then moves the
        // object to the source position plus offset, replacing the placement above.
        if (m_Actived)
        {
            InitBindTransform();
        }
    }

    private void InitBindTransform()
    {
        //获取绑定的骨骼变换矩阵
        GetBindTransform();
        //获取绑定点
        bindTransform();
        m_BindTransformInited = true;

    }

    //获取绑定的骨骼变换矩阵
    private void GetBindTransform()
    {
        if (param.srcObject != null)
        {
            GameObject bindObj;
            if (m_CustomSrcObject != null)
                bindObj = m_CustomSrcObject;
            else
                bindObj = param.srcObject;

        }
    }

    //绑定
    private void bindTransform()
    {
        // The flag bit pins the object to the target position plus a world-space offset, and
        // copies rotation only when a rotate transform exists.
        if ((param.nEffectFlag & (int)LightingEffectFlag.Effect_StayInTargetPos) != 0)
        {
            m_effectObject.transform.position = param.targetPos + posOffset;

            //绑定目标的骨骼变换矩阵有效情况下，光效朝向跟随骨骼变换
            //否则我们不设置光效的朝向
            if (rotateTransform != null)
            {
                m_effectObject.transform.rotation = rotateTransform.rotation;
            }
            return;
        }

        //创建光效对象时 有可能会出现m_effectRootTransform 为空的情况，例如：特效资源加载出错，但是LightingEffectFactory.CreateLightingEffect接口正常返回
        if (m_effectRootTransform == null || param.srcObject == null)
        {
            return;
        }

        // Falls back to the source object's position when posTransform is null.
        Vector3 bindPos = param.srcObject.transform.position;
        if (posTransform != null)
        {
            bindPos = posTransform.position;
        }

        m_effectRootTransform.position = bindPos;
        if (posOffset != Vector3.zero)
        {
            m_effectRootTransform.Translate(posOffset, Space.Self);
        }
        if (m_effectBoneTransform != null)
        {
            Vector3 off = m_effectRootTransform.position - m_effectBoneTransform.position;
            m_effectRootTransform.position += off;
        }

    }

    //只有在需要朝向目标的方向的时候
    //此时光效不朝向目标的骨骼变换矩阵
    private void rotateAsTargetForward()
    {
        Vector3 forward = param.targetPos - m_effectObject.transform.position;
        if (forward.magnitude > 0.01f)
        {
            forward.Normalize();
            m_effectObject.transform.forward = forward;
        }
    }

    /// <summary>
    /// Sets an absolute local scale, which replaces rather than multiplies any scale set at
    /// creation.
    /// </summary>
    public override void ScaleEffectGameObject(float scale)
    {

        if (m_effectObject != null)
        {
            m_effectObject.transform.localScale = Vector3.one * scale;
        }
    }

    /// <summary>
    /// Multiplies the rate of each enabled emitter and records the factor in the running product; a
    /// non-positive factor leaves the emitters unchanged but is still recorded.
    /// </summary>
    public override void ScaleEffectParticleEmission(float scale)
    {
        if (m_effectObject == null)
        {
            return;
        }

        var particles = m_effectObject.transform.GetComponentsInChildren<ParticleSystem>();
        foreach (var p in particles)
        {
            if (p != null)
            {
                var pe = p.emission;
                if (pe.enabled && scale > 0f)
                {
                    pe.rateOverTimeMultiplier *= scale;
                }
            }
        }
        rec_rateOverTimeMultiplier *= scale;
    }
}
