/*
 * A lighting effect that spawns a prefab instance at a source point and moves it each frame toward
 * a fixed point or a target object's bone. Begin fixes start and end ticks scaled by playback
 * speed. Update waits for the start tick, creates the object once in createEffect, pooled through
 * LightingEffectFactory when optimization is on, and calls flyToTarget after an optional residence
 * delay. On arrival it can spawn follow-up effects, keep flying, close itself, or enter a
 * delayed-destroy phase in which only the end tick is checked. Close undoes the scaling and either
 * caches or destroys the object.
 */
using UnityEngine;
using GLib;

[System.Serializable]
public class LightingEffect_Fly : LightingEffect
{
	public GameObject effectPrefb = null;	// prefb
	public float scale = 1.0f;
    // Effect Tick
    public int effectStartTick = 0;       // effect start tick
    /// <summary>
    /// Lifetime in ticks after the start tick; zero or less turns off the lifetime check in Update,
    /// except during delayed destroy.
    /// </summary>
    public int effectLiveTick = 3000;      // effect live tick

    /// <summary>
    /// Ticks the object stays put after creation before it starts moving; unlike the start and live
    /// ticks, this value is not divided by param.speed.
    /// </summary>
    public int residenceTick = 0;         // 停留 tick
    public int effectTotalTick = 3000;     // 总tick,弹头 速度*距离的结果。 停留的时候可以配置

    /// <summary>
    /// TargetPosition flies to param.targetPos, NONE_TYPE does so only without a target object, and
    /// otherwise the target object is followed.
    /// </summary>
    public FlyType flyType = FlyType.TargetObject;    // fly type
    public bool	faceTarget = true;		// face the target while flying
    /// <summary>
    /// Used by refineTargetPos as bounds above the ground below the target; a negative value turns
    /// off that bound.
    /// </summary>
    public float lowestHeight = -1;            //in world space
    public float highestHeight = -1;           //in world space

    // Fly
	public float flySpeed = 5;		// 弹道

	public bool destroyWhenReached = true;	// destroy when reach
	/// <summary>
	/// On the first arrival, the target is pushed further along the flight direction by the
	/// distance the remaining lifetime allows.
	/// </summary>
	public bool continueFlyAfterReached = false;	// continue fly after reach
	/// <summary>
	/// Semicolon-separated effect IDs, for example "12;abc;7" parses to {12, 0, 7}; only IDs above
	/// zero are spawned.
	/// </summary>
	public string effectIDWhenReached = "";		// effect generated when target is reached

    //fly with upcast motion
    public bool upcastMotion = false;
    /// <summary>
    /// Peak height of the sine-shaped arc added on top of the straight path.
    /// </summary>
    public float upcastHeight = 0.5f;
    /// <summary>
    /// Fraction of the path, from 0 to 1, at which the arc reaches its peak.
    /// </summary>
    public float upcastTopPrec = 0.5f;

    /// <summary>
    /// When the effect is not destroyed on arrival, the object lingers this many ticks after
    /// reaching the target, and then Update returns false.
    /// </summary>
    public int delayDestroyTick = 0;


    // self
    private GameObject mEffectObject = null;
    private Vector3 mTargetPos = Vector3.zero;
    private Vector3 mStartPos = Vector3.zero;
    private Vector3 mLastTargetPos = Vector3.zero;
    /// <summary>
    /// Makes sure the continue-flying extension happens only once.
    /// </summary>
    private bool m_ReachedTargetPos = false;   // target reached already 
    /// <summary>
    /// Target position as set in initTransform; a followed target is re-read only once it has moved
    /// more than 0.1 away from this point.
    /// </summary>
    private Vector3 m_targetPosBeforeRefine = Vector3.zero;
	private bool m_bHitEffectCreated = false;	// 受击效果是否已产生

    private bool m_delayingDestroy = false;  // 延迟销毁

	/// <summary>
	/// Parsed once in createEffect and consumed by creatureHitEffect.
	/// </summary>
	private int[] effectIDWhenReachedIDs;

    // Cached
    private Transform objTransform = null;
    private Transform targetTransform = null;

	// time
	int mStartTick;				// when effect start
	/// <summary>
	/// Set in createEffect to the creation tick plus residenceTick.
	/// </summary>
	int mStartMoveTick;			// when effect start move
	int mEndTick;				// when effect end

    //---playerpositionbinding
    public string posBindBone;  //Attach position binding bone name
    /// <summary>
    /// Applied in the object's own space with Translate, after it is placed at the source.
    /// </summary>
    public Vector3 posOffset;

    /// <summary>
    /// Bone looked up on the target object; without it, the root transform is used and the target
    /// height is flattened to the source height.
    /// </summary>
    private const string DefaultTargetBindBoneName = "Bip_Spine1";

    /// <summary>
    /// Arc height added in the last step; it is taken off before the next step so that progress is
    /// measured along the straight line.
    /// </summary>
    private float deltaY = 0f;

	public override bool Begin ()
	{
	    base.Begin ();
		// Guards the divisions below against zero or negative speed.
		if (param.speed <= 0)
			param.speed = 1.0f;
		int nTickCount = GLib.Api.GetTickCount ();

		// Effect consider it a local time
		mStartTick = nTickCount + (int)( effectStartTick / param.speed );
        // Example: effectStartTick 500, effectLiveTick 3000 and speed 2 start the effect at
        // now+250 and end it 1500 ticks later.
        mEndTick = mStartTick + (int)( effectLiveTick / param.speed );

        // Cleared so that a reused instance does not start in the delayed-destroy phase.
        m_delayingDestroy = false;

		return true;	
	}

	///Get prefab.
	/// <returns>The prefab.</returns>
	public override GameObject GetPrefab()
	{
		return effectPrefb;
	}

	/// <summary>
	/// Builds the object, sets it up and starts its EffectNode; a false result ends the effect,
	/// because Update returns it directly.
	/// </summary>
	bool createEffect()
	{
		if(effectPrefb == null)
		{
			GLib.TRACE.TraceLn("effectPrefb is null! LightEffect ID="+getID().ToString (),null);
			return false;
		}
	    
		if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize ())
	    	mEffectObject = Singleton<LightingEffectFactory>.Instance.GetLightingEffectObject (this);
		else
	    	mEffectObject = Object.Instantiate(effectPrefb) as GameObject;

		if (mEffectObject == null)
		{
			GLib.TRACE.TraceLn("create Effect failed:"+effectPrefb.name,null);
			return false;
		}

		// Particles play at param.speed to match the scaled tick timing.
		ParticleSystem[] particleSystems = this.mEffectObject.transform.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem particle in particleSystems)
		{
		    if (particle != null)
			{
			    particle.playbackSpeed = param.speed;
			}
		}

		// Kept inactive while initTransform reparents, scales and positions it, then shown only if
		// the effect itself is active.
		mEffectObject.SetActive (false);

		// 效果对象准备完成
		initTransform ();

		mEffectObject.SetActive (this.m_Actived);
		// Tells any receiver the object is live again, undoing the disable message sent when
		// delayed destroy begins; a receiver is not required.
		mEffectObject.SendMessage ("renewActiveForDelayDestroy", SendMessageOptions.DontRequireReceiver);

		if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize ()) {
			Effect.EffectNode node = Singleton<LightingEffectFactory>.Instance.GetLightingEffectNode( mEffectObject );
			node.PlayEffect (param.nTargetEntityID, 0f);
		} else {
			Effect.EffectNode node = mEffectObject.GetComponent<Effect.EffectNode> ();
			if (node)
			{
				node.PlayEffect (param.nTargetEntityID, 0f);
			}
		}
		if (effectIDWhenReached != "") {
			effectIDWhenReachedIDs = splitIDs (effectIDWhenReached);
		}

		// Movement starts residenceTick ticks after creation, measured from the current tick.
		mStartMoveTick = residenceTick + GLib.Api.GetTickCount ();
		return true;
	}

	public override bool Update ()
	{
		int nTickCount = GLib.Api.GetTickCount ();

		// Once delayed destroy has begun, the only thing checked is the new end tick set in
		// flyToTarget.
		if(m_delayingDestroy == true)	// 延迟销毁阶段,只检查死亡时间
		{
			if(nTickCount > mEndTick)
				return false;

			return true;
		}
		else
		{
			if (effectLiveTick > 0 && nTickCount > mEndTick)
				return false;
		}

		// 未开始
		if(nTickCount < mStartTick)
			return true;

		// 开始特效
		if(mEffectObject == null)
		{
			// The first tick after the start creates the object; movement begins on a later frame.
			return createEffect ();
		}

		// 有速度表明为飞行类特效,移动
		if (flySpeed > 0 && nTickCount >= mStartMoveTick) {
			flyToTarget ();
		}
		return true;
	}

	public override void Close ()
	{
		if (mEffectObject) 
		{
			// Undoes the scale applied in initTransform so a cached object returns at its original
			// size; a scale of 0 is skipped to avoid dividing by zero.
			if(scale != 1.0f && scale != 0.0f)
				ScaleGameObject(mEffectObject, 1.0f/scale);

			if (Singleton<LightingEffectFactory>.Instance.IsEnabledOptimize ()) {
				// If the factory does not take the object back into its cache, the object is
				// destroyed.
				if (!Singleton<LightingEffectFactory>.Instance.CacheLightingEffectObject (getID(), mEffectObject, this)) 
					Object.Destroy (mEffectObject);
				mEffectObject = null;
			} else {
				Object.Destroy (mEffectObject);
				mEffectObject = null;
			}
		}

		base.Close ();	// 将并停止actions
	}

	public override void Restore ()
	{
        // Clears the per-flight target and flags so a reused instance starts fresh.
        targetTransform = null;

		m_ReachedTargetPos = false;
		m_bHitEffectCreated = false;
		m_delayingDestroy = false;	// 延迟销毁标记

		base.Restore ();
	}

	public override void SetActive (bool value)
	{
		if (mEffectObject != null)
		{
			mEffectObject.SetActive (value);
		}
		base.SetActive(value);
	}

	void faceToTarget(Vector3 targetPos, bool lerp=false)
	{
		if(!faceTarget)
			return;

		Transform trans = mEffectObject.transform;
		Vector3 faceDir = targetPos - trans.position;

		// Skips near-zero distances, where the direction would be undefined.
		if (faceDir.magnitude > 0.01f) {
			faceDir.Normalize ();

			if (lerp) {
				// With lerp, the object turns part of the way each frame, at ten times the frame
				// time.
				trans.forward = Vector3.Lerp (trans.forward, faceDir, Time.deltaTime * 10);
			} else {
				trans.forward = faceDir;
			}
		}
	}

	/// <summary>
	/// Advances the object by flySpeed * Time.deltaTime toward mTargetPos, and handles arrival and
	/// the optional arc.
	/// </summary>
	void flyToTarget(bool lerp=false)
	{
        if (flyType == FlyType.TargetObject)
        {
            if (targetTransform != null)
            {
                // A followed target is re-read only after it drifts more than 0.1 from the initial
                // target point.
                if ((m_targetPosBeforeRefine - targetTransform.position).magnitude > 0.1f)
                {
                    mTargetPos = targetTransform.position;
                }
            }
        }


		Vector3 posStart = objTransform.position - new Vector3(0, deltaY, 0);
		float stepDis = flySpeed * Time.deltaTime;
		Vector3 dir = mTargetPos - posStart;

		// Arrival means the remaining distance is smaller than one step; for example, speed 5 and
		// deltaTime 0.02 give a step of 0.1.
		if(dir.magnitude < stepDis) 
		{
			// Follow-up effects are spawned on arrival until creatureHitEffect marks them as
			// created.
			if(!m_bHitEffectCreated && effectIDWhenReached != ""){
				creatureHitEffect(effectIDWhenReachedIDs);
			}
			if (continueFlyAfterReached && !m_ReachedTargetPos) {
				m_ReachedTargetPos = true;
				// Example: speed 5 with 800 ticks left moves the target 4 units further, and this
				// frame's step still runs below.
				mTargetPos += dir.normalized * flySpeed * ((mEndTick - GLib.Api.GetTickCount()) / 1000.0f);
			} else {
				// Snaps exactly onto the target before closing or lingering.
				objTransform.position = mTargetPos;
				if (destroyWhenReached)
					this.needClose = true;				// 到达目标点后删掉

                else  if (delayDestroyTick > 0)
                {
					// Without destroyWhenReached, a positive delayDestroyTick switches Update to
					// waiting only for the new end tick.
					mEffectObject.SendMessage ("disableActiveForDelayDestroy", SendMessageOptions.DontRequireReceiver);
                    m_delayingDestroy = true;
                    mEndTick = GLib.Api.GetTickCount() + delayDestroyTick;
                }
				return;
			}
		}

		dir.Normalize ();
		deltaY = 0f;

		if (upcastMotion)
		{
			// prec is the share of the start-to-target line covered after this step, remapped so
			// that upcastTopPrec becomes 0.5; the sine is then 0 at both ends and peaks there.
			// Example: with upcastTopPrec 0.25 and a quarter covered, prec is 0.5 and deltaY
			// equals upcastHeight.
			float lineMagnitude = (mTargetPos - mStartPos).magnitude;
			float objMagnitude = (mTargetPos - (posStart + dir * stepDis)).magnitude;
			// No arc is added if the step would not be closer than the original line length, for
			// example when the target has moved further away.
			if (lineMagnitude > 0 && objMagnitude < lineMagnitude)
			{
				float prec = 1.0f - objMagnitude / lineMagnitude;
				if (prec < upcastTopPrec)
				{
					if (upcastTopPrec > 0)
						prec = prec / upcastTopPrec * 0.5f;;
				}
				else
				{
					if (upcastTopPrec < 1.0f)
						prec = (prec - upcastTopPrec) / (1.0f - upcastTopPrec) * 0.5f + 0.5f;
				}
				deltaY = upcastHeight * Mathf.Sin(prec * Mathf.PI);
			}
		}

		Vector3 posCurrent = posStart + dir * stepDis + new Vector3(0, deltaY, 0);
        if (flyType == FlyType.TargetObject)
        {
            if (targetTransform != null)
            {
                // Faces the direction of this step, because posCurrent is the next position.
                faceToTarget(posCurrent, true);
            }
        }
		objTransform.position = posCurrent;
	}

	int[] splitIDs(string strID)
	{
		// Tokens that fail to parse become 0 and are skipped later.
		string[] sTokens = strID.Split(';');
		int[] ids = new int[sTokens.Length];
		for (int i = 0; i < ids.Length; ++i)
			int.TryParse (sTokens [i], out ids [i]);
		return ids;
	}

	/// <summary>
	/// For each positive ID, starts a new effect through the source object's manager, or the global
	/// one when there is no source object, using a copy of the parameters with this target point as
	/// the target and the old target object as the source.
	/// </summary>
	void creatureHitEffect(int[] effectIDs)
	{
		foreach(int id in effectIDs){
			if(id > 0){
				LightingEffectManager lightMgr;
				if (param.srcObject != null) {
					lightMgr = param.srcObject.GetComponent<LightingEffectManager> ();
				} else {
					lightMgr = GLib.Render.RenderLoader.sLightingEffectMgr;
				}

				if (lightMgr != null) {
					LightEffectParam p = new LightEffectParam ();
					param.ColoneTo (ref p);
					p.targetPos = this.mTargetPos;
					p.srcObject = param.targetObject;
					lightMgr.AddLighting (id, p);

					// Set only when a manager was available to start the effect.
					m_bHitEffectCreated = true;
				}
			}
		}
	}

	void initTransform()
	{
		// Parents the object under the shared effect container when there is one.
		if (this.mEffectObject != null && LightingEffectManager.sContainer != null) 
		{
			mEffectObject.transform.parent = LightingEffectManager.sContainer.transform;
		}
		if (scale != 1.0f) 
		{
			ScaleGameObject (mEffectObject, scale);
		}
		mLastTargetPos = Vector3.zero;

		Vector3 posSource = Vector3.zero;
		// Uses param.sourcePos when there is no source object or EF_NOT_ADDITION is set; otherwise
		// uses the source object's position, or its posBindBone bone when that bone is found.
		if (param.srcObject == null || (param.nEffectFlag & (int)LightingEffectManager.EEffectFlag.EF_NOT_ADDITION) != 0) 
		{
			posSource = param.sourcePos;
		} 
		else 
		{
			posSource = param.srcObject.transform.position;
            if (!string.IsNullOrEmpty(posBindBone))
            {
                Transform srcBone = FindTransformEx(param.srcObject.transform, posBindBone);
                if (srcBone != null)
                {
                    posSource = srcBone.position;
                }
            }
        }
		objTransform = mEffectObject.transform;
		objTransform.position = posSource;
		objTransform.Translate(posOffset);
				
		// fly pos or target object
		if((flyType == FlyType.TargetPosition ||( flyType == FlyType.NONE_TYPE && param.targetObject == null) )
				&& param.targetPos.magnitude > 0)
		{
			// A fixed point is used when param.targetPos is not the origin; its height is
			// flattened to the source height so the flight stays level.
			this.mTargetPos = param.targetPos;
			mTargetPos.y = objTransform.position.y;
			if(showLog)
				GLib.TRACE.TraceLn("Effect "+mEffectObject.name+" fly to pos "+this.mTargetPos.ToString (),null);
		}
		else if (param.targetObject != null) 
		{
			if(showLog)
				GLib.TRACE.TraceLn("Effect "+mEffectObject.name+" fly object "+param.targetObject.name,null);
			this.targetTransform = FindTransformEx (param.targetObject.transform, DefaultTargetBindBoneName);
			if (this.targetTransform == null) {
				this.targetTransform = param.targetObject.transform;

				mTargetPos = targetTransform.position;
				mTargetPos.y = objTransform.position.y;
			} else {
				mTargetPos = targetTransform.position;
			}
		}
		// Baseline for the 0.1 drift check in flyToTarget.
		m_targetPosBeforeRefine = mTargetPos;

		// face to target
		faceToTarget(mTargetPos);
		// Start point used by the arc's progress calculation.
		mStartPos = objTransform.position;
	}

    /// <summary>
    /// Casts a ray straight down from the target, ignoring the Hero and Monster layers, up to
    /// lowestHeight + 10, and clamps the target height between the two bounds above the hit point;
    /// if both bounds are negative, no ray is cast.
    /// </summary>
    private void refineTargetPos()
    {
        if (lowestHeight < 0 && highestHeight < 0)
            return;

        RaycastHit hitInfo;
        float maxheight = lowestHeight + 10;
        Ray ray = new Ray(this.mTargetPos, new Vector3(0, -1, 0));
        int layerMask = ~0;
        layerMask &= ~(1 << LayerMask.NameToLayer("Hero"));
        layerMask &= ~(1 << LayerMask.NameToLayer("Monster"));

        Physics.Raycast(ray, out hitInfo, maxheight, layerMask );

        Vector3 hitpos = hitInfo.point;
        // A zero hit point is treated as no hit, since a missed raycast leaves hitInfo at its
        // default value.
        if (hitpos.magnitude > 0)
        {
            if (lowestHeight >= 0 && mTargetPos.y < lowestHeight + hitpos.y)
                mTargetPos.y = lowestHeight + hitpos.y;
            if (highestHeight >= 0 && mTargetPos.y > highestHeight + hitpos.y)
                mTargetPos.y = highestHeight + hitpos.y;
        }

    }
}
