/*
 * Drives one timed visual effect. Normally it instantiates a prefab, or takes one from the
 * factory's cache, and keeps it attached to a source, a target, a bone or the main camera. When
 * bindTargetToSource is set, it borrows the target object itself instead. Begin turns the
 * configured millisecond delays into absolute tick deadlines scaled by param.speed. Update waits
 * for the start tick, creates the object lazily, and for bone, target and camera bindings
 * reapplies position and rotation each frame through GetBindTransform and bindTransform. Binding
 * setup waits while the effect is inactive and is tracked by m_BindTransformInited, which source
 * changes reset.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using GLib;
using GLib.Render;

[Serializable]
public class LightingEffect_Bind : LightingEffect 
{
    /// <summary>
    /// 光效预制体
    /// </summary>
	public GameObject effectPrefb = null;
    /// <summary>
    /// 光效统一缩放比例
    /// </summary>
	public float scale = 1.0f;
    /// <summary>
    /// 光效开始播放时间（单位毫秒）
    /// </summary>
	public int effectStartTick = 0;
    /// <summary>
    /// 光效存在时间（单位毫秒）
    /// </summary>
	public int effectLiveTick = 3000;
    /// <summary>
    /// 光效最长生命时间，超过这个时间必须销毁（单位毫秒）
    /// </summary>
	public int effectTotalTick = 3000;
    /// <summary>
    /// 绑定跟随时间，当大于该时间时不再跟随，除非指定每桢更新一次
    /// </summary>
    public int followTick = 1000;
    /// <summary>
    /// 不需要强制更改朝向，光效自身添加的Face to Camera一定要设置true
    /// </summary>
    public bool disableRotate = false;
    /// <summary>
    /// 强制绑定之后面向摄像机
    /// </summary>
    public bool faceToCamera = false;
    public bool offsetToSurface = false;
    /// <summary>
    /// 绑定方式
    /// </summary>
	public BindType bindType = BindType.StayAlone;
	public bool faceAganistTarget = false;
    /// <summary>
    /// 互换绑定对象
    /// </summary>
    public bool bindTargetToSource = false;
    /// <summary>
    /// 位置（骨骼）
    /// </summary>
    public string posBindBone;
    /// <summary>
    /// 位置偏移
    /// </summary>
    public Vector3 posOffset;
    public string bindTargetBone = "";
    /// <summary>
    /// 朝向（骨骼）
    /// </summary>
	public string rotationBindBone;
    /// <summary>
    /// 朝向偏移
    /// </summary>
    public Vector3 rotationOffset;
    public bool rebindWhenRootChanged = true;

    /// <summary>
    /// Rotation of the borrowed target, captured in createEffect and written back in Close when
    /// bindTargetToSource is set.
    /// </summary>
    private Quaternion m_effectObjectOrgRotation;
    
    
    //是否激活特效
    private int mStartTick;
    /// <summary>
    /// Absolute tick deadlines computed in Begin; mEndTick only matters when effectLiveTick is
    /// positive, and mFollowTick only for BindWithTarget.
    /// </summary>
    private int mEndTick;
    //跟随周期
    private int mFollowTick;

    private GameObject m_effectObject = null;
    private Transform m_effectRootTransform = null;
    /// <summary>
    /// Optional child of the borrowed target, found by bindTargetBone; it is only set on the
    /// bindTargetToSource path.
    /// </summary>
    private Transform m_effectBoneTransform = null;

    private bool m_bRTTMode = false;
    /// <summary>
    /// Set by OnSrcObjectChanged so that the next Update skips one binding pass and SetActive skips
    /// initialising; Update clears it.
    /// </summary>
    private bool m_SrcObjectChanged = false;
    /// <summary>
    /// False until InitBindTransform has resolved the bind transforms; Restore, OnSrcObjectChanged
    /// and SetCustomSrcObject reset it so the transforms are looked up again.
    /// </summary>
    private bool m_BindTransformInited = false;

    [NonSerialized]
    public Transform posTransform = null;
    private Transform rotateTransform = null;
    /// <summary>
    /// Running product of every factor passed to ScaleEffectParticleEmission, kept so Close can
    /// divide it back out; reset to 1 whenever the object is created.
    /// </summary>
    private float rec_rateOverTimeMultiplier = 1.0f;

    /// <summary>
    /// Example: with speed 2, effectStartTick 500, effectLiveTick 3000 and followTick 1000, at tick
    /// T the effect starts at T+250, ends at T+1750 and stops following at T+750. A non-positive
    /// speed is forced to 1 first, so the divisions never use zero or reverse the timeline.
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
        mFollowTick = mStartTick + (int)(followTick / param.speed);
        return true;
    }

    public override void preLoadObj()
    {
    }

    /// <summary>
    /// When an existing object is activated, any pending binding is resolved first, unless the
    /// source has just changed; in that case Update handles it on a later frame.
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
        // Borrowing path: the target object itself becomes the effect object, so nothing is
        // instantiated or parented, and Close never destroys it.
        if (bindTargetToSource)
        {
            if (param.targetObject == null)
            {
                return false;
            }

            // 保存一份目标对象的朝向，用于效果结束后恢复转向
            m_effectObjectOrgRotation = param.targetObject.transform.rotation;
            SetEffectObject(param.targetObject);
            m_effectRootTransform = m_effectObject.transform;
            m_effectBoneTransform = null;
            if (!string.IsNullOrEmpty(bindTargetBone))
            {
                m_effectBoneTransform = FindTransformEx(m_effectRootTransform, bindTargetBone);
            }
            // initTransform applies scale and, if the effect is active, binding; it does not
            // reparent a borrowed object.
            initTransform();
            return true;
        }
        else
        {
            if (effectPrefb == null)
            {
                TRACE.WarningLn("effectPrefb is null! LightEffect ID=" + getID());
                return false;
            }

            // With optimisation enabled, the object comes from the factory and may be reused from
            // its cache; otherwise it is a fresh instance of the prefab.
            if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize())
            {
                SetEffectObject(Singleton<LightingEffectFactory>.Instance.GetLightingEffectObject(this));
            }
            else
            {
                SetEffectObject( GameObject.Instantiate(effectPrefb));
            }
                

            // SetEffectObject ignores null, so this check catches a failure on either creation
            // route, and Update then returns false.
            if (m_effectObject == null)
            {
                Debug.LogError("create Effect failed:" + effectPrefb.name);
                return false;
            }

            m_effectRootTransform = m_effectObject.transform;
            // The object is kept inactive while it is reparented, scaled and bound, then switched
            // to the current active state, so it never shows a frame at its default transform.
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
                    // Playback is offset by how late creation is: if param.nShouldTick was 1200
                    // ticks ago, the node starts 1.2 seconds into the effect.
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
    /// Returns false once a positive live time has passed and true while waiting for mStartTick.
    /// The first call after the start creates the object and returns the creation result. With
    /// effectLiveTick at zero or below, this method never expires the effect.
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
        // 之后根据配置是否每帧计算位置
        //--------------------------------------------------start
        if (bindType == BindType.BindWithTarget)
        {
            // BindWithTarget stops following once mFollowTick has passed, which leaves the object
            // where the last binding pass put it.
            if(now > mFollowTick)
                return true;
        }
        if (bindType == BindType.BindWithBone || bindType == BindType.BindWithTarget || bindType == BindType.BindWithCamera)
        {
            // A pending source change uses up exactly one frame without repositioning the object.
            if (m_SrcObjectChanged)
            {
                m_SrcObjectChanged = false;
            }
            else
            {
                if (m_Actived)
                {
                    if (!m_BindTransformInited)
                    {
                        // Binding that was deferred while the effect was inactive happens here,
                        // and the object is only shown after it has been placed.
                        InitBindTransform();
                        //延迟初始化位置信息的，在这此激活特效
                        m_effectObject.SetActive(true);
                    }

                    updateObjTrasform();
                }
            }
        }
        //--------------------------------------------------end

        return true;
    }

    /// <summary>
    /// Scale and emission are undone before the object is cached or destroyed, so a reused instance
    /// goes back with its original values. A borrowed target is only rotated back and released,
    /// never destroyed.
    /// </summary>
    public override void Close()
    {
        // restore scale
        if (m_effectObject != null)
        {
            // Dividing by scale undoes the scaling from initTransform; zero is skipped because it
            // has no inverse.
            if (scale != 1 && scale != 0)
                ScaleGameObject(m_effectObject, 1 / scale);

            // Emission is only restored when ScaleEffectParticleEmission has moved the product
            // more than 0.01 away from 1.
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
                            Debug.Log(p.name + pe.rateOverTimeMultiplier);
                            pe.rateOverTimeMultiplier /= rec_rateOverTimeMultiplier;
                            Debug.Log(pe.rateOverTimeMultiplier);
                        }
                    }
                }
            }
        }


        if (bindTargetToSource && m_effectObject != null)
        {
            m_effectObject.transform.rotation = m_effectObjectOrgRotation;
            m_effectObject = null;
        }

        if(!bindTargetToSource && m_effectObject)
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

    /// <summary>
    /// Clears per-use binding state so that the next use resolves its bind transforms again.
    /// </summary>
    public override void Restore()
    {
        m_SrcObjectChanged = false;
        m_BindTransformInited = false;
        posTransform = null;
        rotateTransform = null;
        base.Restore();
    }

    public override GameObject GetPrefab()
    {
        return effectPrefb;
    }

    public override void OnSrcObjectChanged()
    {
        base.OnSrcObjectChanged();
        m_BindTransformInited = false;
        m_SrcObjectChanged = true;
    }

    public override void SetCustomSrcObject(GameObject srcObject)
    {
        // A new bind root is only taken when the object is different and rebindWhenRootChanged is
        // set. An existing effect object is then rebound at once if active, or on its next
        // activation otherwise.
        if (m_CustomSrcObject != srcObject)
        {
            if (rebindWhenRootChanged)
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
    }

    public override void SetEffectToRTTMode()
    {
        m_bRTTMode = true;
    }

    private void updateObjTrasform()
    {
        if (m_effectObject == null)
            return;

        if (bindType == BindType.BindWithBone || bindType == BindType.BindWithTarget || bindType == BindType.BindWithCamera)
        {
            bindTransform();
        }
    }

    private void initTransform()
    {
        // The object goes under the shared container without keeping its world position; borrowed
        // targets stay where they are in the hierarchy.
        if (!bindTargetToSource && m_effectObject != null && LightingEffectManager.sContainer != null)
        {
            m_effectObject.transform.SetParent(LightingEffectManager.sContainer.transform, false);
        }

        if (scale != 1)
            ScaleGameObject(m_effectObject, scale);

        if (m_Actived)
        {
            InitBindTransform();
        }
    }

    /// <summary>
    /// The transforms must be resolved before bindTransform reads them. Facing the target comes
    /// last, so it overrides whatever rotation bindTransform applied.
    /// </summary>
    private void InitBindTransform()
    {
        //获取绑定的骨骼变换矩阵
        GetBindTransform();
        //获取绑定点
        bindTransform();
        //是否强制朝向目标
        if (faceAganistTarget)
        {
            rotateAsTargetForward();
        }

        m_BindTransformInited = true;
    }

    //获取绑定的骨骼变换矩阵
    private void GetBindTransform()
    {
        // BindWithTarget binds to the target, BindWithCamera to the main camera, and every other
        // type to the source; the first and last use the custom source instead when rebinding is
        // enabled. An empty bone name binds to the root, while a named bone is searched with
        // FindTransformEx. With disableRotate set, rotateTransform keeps its previous value.
        if (bindType == BindType.BindWithTarget)
        {
            if (param.targetObject != null)
            {
                GameObject bindObj;
                if (rebindWhenRootChanged && m_CustomSrcObject != null)
                    bindObj = m_CustomSrcObject;
                else
                    bindObj = param.targetObject;
                if (string.IsNullOrEmpty(posBindBone))
                {
                    posTransform = bindObj.transform;
                }
                else
                {
                    posTransform = FindTransformEx(bindObj.transform, posBindBone);
                }
                if (!disableRotate)
                {
                    if (string.IsNullOrEmpty(rotationBindBone))
                    {
                        rotateTransform = bindObj.transform;
                    }
                    else
                    {
                        rotateTransform = FindTransformEx(bindObj.transform, rotationBindBone);
                    }
                }
            }
        }
        else if (bindType == BindType.BindWithCamera)
        {
            if (CameraMgr.Instance != null && CameraMgr.Instance.GetMainCamera() != null)
            {
                // Storing the camera as srcObject lets the null check and fallback position in
                // bindTransform work from the camera.
                param.srcObject = CameraMgr.Instance.GetMainCamera().gameObject;
                posTransform = param.srcObject.transform;
                if (!disableRotate)
                    rotateTransform = posTransform;
            }
        }
        else
        {
            if (param.srcObject != null)
            {
                GameObject bindObj;
                if (rebindWhenRootChanged && m_CustomSrcObject != null)
                    bindObj = m_CustomSrcObject;
                else
                    bindObj = param.srcObject;

                if (string.IsNullOrEmpty(posBindBone))
                {
                    posTransform = bindObj.transform;
                }
                else
                {
                    posTransform = FindTransformEx(bindObj.transform, posBindBone);
                }
                //disableRotate表示不强制朝向，即使没有设置骨骼关节点，朝向也应该跟随源对象
                if (!disableRotate)
                {
                    if (string.IsNullOrEmpty(rotationBindBone))
                    {
                        rotateTransform = bindObj.transform;
                    }
                    else
                    {
                        rotateTransform = FindTransformEx(bindObj.transform, rotationBindBone);
                    }
                }
            }
        }
    }

    //绑定
    private void bindTransform()
    {
        // Either this bind type or the flag bit pins the object to the target position plus an
        // unrotated offset. Rotation is copied only when a rotate transform exists.
        if(bindType == BindType.StayInTargetPos || (param.nEffectFlag & (int)LightingEffectFlag.Effect_StayInTargetPos) !=0)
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

        Vector3 bindPos = param.srcObject.transform.position;
        if(posTransform != null)
        {
            bindPos = posTransform.position;
        }

        // Rotation priority is faceToCamera, then faceAganistTarget, then rotateTransform, falling
        // back to the source's rotation. The Euler angles in rotationOffset are then applied in
        // the resulting local frame.
        if(!disableRotate)
        {
            //绑定目标的骨骼变换矩阵有效情况下，光效朝向跟随目标的骨骼变换
            //否则我们跟随光效申请者对象本身的变换
            Quaternion bindRotation = param.srcObject.transform.rotation;
            if (faceToCamera)
            {
                // Looks opposite the camera's forward direction, so the effect's forward axis
                // points back toward the camera.
                bindRotation = Quaternion.LookRotation(-CameraMgr.Instance.GetMainCamera().transform.forward, CameraMgr.Instance.GetMainCamera().transform.up);
            }
            else if (faceAganistTarget)
            {
                // The direction is measured from the object's current position. Under 0.01 units,
                // the forward axis is left unchanged.
                Vector3 forward = param.targetPos - m_effectObject.transform.position;
                if (forward.magnitude > 0.01f)
                {
                    forward.Normalize();
                    m_effectObject.transform.forward = forward;
                }
                bindRotation = m_effectObject.transform.rotation;
            }
            else if (rotateTransform != null)
            {
                bindRotation = rotateTransform.rotation;
            }
            if (rotationOffset != Vector3.zero)
            {
                Quaternion rotOff = Quaternion.identity;
                rotOff = Quaternion.Euler(rotationOffset);
                bindRotation *= rotOff;
            }
            m_effectRootTransform.rotation = bindRotation;
        }

        // Position is set after rotation, so Translate in Space.Self moves posOffset along the
        // newly applied axes; for example, an offset of (0,0,1) moves the object one unit along
        // the effect's forward axis.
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
    /// Sets an absolute local scale, which replaces any scale applied by initTransform rather than
    /// multiplying it.
    /// </summary>
    public override void ScaleEffectGameObject(float scale)
    {
       
        if (m_effectObject != null)
        {
            m_effectObject.transform.localScale = Vector3.one * scale;
        }
    }

    /// <summary>
    /// Multiplies the rate of each enabled emitter and records the factor. For example, calling
    /// with 2 and then 0.5 leaves the product at 1, so Close skips the restore. A non-positive
    /// factor leaves the emitters unchanged but is still recorded.
    /// </summary>
    public override void ScaleEffectParticleEmission(float scale)
    {
        if(m_effectObject == null)
        {
            return;
        }

        var particles = m_effectObject.transform.GetComponentsInChildren<ParticleSystem>();
        foreach (var p in particles)
        {
            if(p != null)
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
