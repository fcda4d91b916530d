/*
 * Builds a character's look from a skeleton and attached parts that ZSkinManager loads
 * asynchronously. Each public change call first runs PartChangeCheck, which drops requests for a
 * resource already pending or loaded and cancels a pending load for a different one. It then
 * records a PartLoadTaskRecord and starts a coroutine on the skin manager. When the load finishes,
 * the coroutine stores the result in m_PartDatas and either binds it to a bone at once or queues
 * it until a skeleton is ready. Replaced objects are parked in a delayed-recycle map and returned
 * once the new hierarchy is built, and Recycle tears everything down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GLib.Common;

namespace GLib.Render
{
public class SkinCtrl : MonoBehaviour
{
	/// <summary>
	/// When true, every skin is requested in RTT mode and gets a pooled RTTEffectHandler from
	/// CheckRTTMode, which RecycleSkin later returns to the pool.
	/// </summary>
	public bool rttMode = false;
	/// <summary>
	/// 皮肤的相对缩放比
	/// </summary>
	[System.NonSerialized]
	public float skinScale = 1.0f;

	/// <summary>
	/// Parent of the loaded skeleton root, which is attached with worldPositionStays false so the
	/// root keeps its local transform.
	/// </summary>
	public Transform creatureTransform;
	/// <summary>
	/// 父节点
	/// </summary>
	public Transform rootNode
	{ get; private set; }

	/// <summary>
	/// 骨架是否准备好
	/// </summary>
	public bool skinLoaded
	{ get; private set; }

	/// <summary>
	/// 指向创建出这个代理的实体
	/// </summary>
	[System.NonSerialized]
	public Creature owner;

	/// <summary>
	/// When true, basic parts are not kept as separate objects. Their mesh and material go into
	/// m_BasicPartsCombineDatas and are merged into the skeleton's SkinnedMeshRenderer by
	/// CombineBasicParts.
	/// </summary>
	[System.NonSerialized]
	public bool combineBasicPart = false;

	/// <summary>
	/// 和部件相关的信息, 部件会作为key
	/// </summary>
	Dictionary<EntityParts, PartData> m_PartDatas;

	/// <summary>
	/// One mesh and material entry per basic part, plus an entry for the skeleton's own renderer
	/// under the skeleton's part id.
	/// </summary>
	Dictionary<EntityParts, PartCombineData> m_BasicPartsCombineDatas;

	/// <summary>
	/// 还没有绑定的基础部件
	/// </summary>
	HashSet<EntityParts> m_UnAssembleBasicParts;

	/// <summary>
	/// 还没有绑定的扩展部件
	/// </summary>
	HashSet<EntityParts> m_UnAssembleExtraParts;

	/// <summary>
	/// 正在进行中的部件加载任务
	/// </summary>
	Dictionary<EntityParts, PartLoadTaskRecord> m_PartLoadTasks;
	
	/// <summary>
	/// 当前也不方便立即释放的部件皮肤
	/// </summary>
	Dictionary<int, GameObject> m_DelayRecycleGameObject;

	/// <summary>
	/// Pooled RTT handlers keyed by the skin object they were attached to; filled only when rttMode
	/// is true.
	/// </summary>
	Dictionary<GameObject, RTTEffectHandler> m_RTTEffectHandlers;

	//部件绑定时用到的骨骼
	Transform m_BindBoneSingleWeaponR;
	Transform m_BindBoneDoubleWeaponL;
	Transform m_BindBoneDoubleWeaponR;
	Transform m_BintBoneFlag;
	Transform m_BindBoneWing;
	/// <summary>
	/// Looked up with Transform.Find under rootNode. A name without a slash matches only direct
	/// children of the skeleton root.
	/// </summary>
	const string kBindBoneNameSingleWeaponR = "Bip_Prop1";
	const string kBindBoneNameDoubleWeaponL = "Bip_Prop2";
	const string kBindBoneNameDoubleWeaponR = "Bip_Prop3";
	const string kBindBoneNameFlag = "flag";
	const string kBindBoneNameWing = "Bip_Spine1";

	//渲染相关
	SkinnedMeshRenderer m_DefaultSkinnedMeshRenderer;
	Mesh m_DefaultMesh;
	/// <summary>
	/// Per-renderer material copies read from the skeleton renderer's materials property,
	/// recoloured by SetColor; set only when combineBasicPart is false.
	/// </summary>
	Material[] m_DefaultMaterials;

	/// <summary>
	/// The merge target renderer and its original mesh and materials, kept so
	/// CheckAndRevertBodyRenderer can restore them; m_CombinedBasicPartMesh is the generated mesh
	/// this component creates and destroys.
	/// </summary>
	SkinnedMeshRenderer m_CombinedBasicPartRenderer;
	Mesh m_CombinedBasicPartOriginMesh;
	Material[] m_CombinedBasicPartOriginMaterials;
	Mesh m_CombinedBasicPartMesh;

	//是否可见
	bool m_Visable = true;

	/// <summary>
	/// 皮肤部件变更事件
	/// </summary>
	public class SkinPartChangeEvent : UnityEngine.Events.UnityEvent<EntityParts, GameObject>
	{ }
	
	/// <summary>
	/// Raised with a part and its object when the part is bound, and with null when its data is
	/// removed.
	/// </summary>
	public SkinPartChangeEvent onSkinPartChanged = new SkinPartChangeEvent();

	public UnityEngine.Events.UnityEvent onSkinHierarchyChanged = new UnityEngine.Events.UnityEvent();

	/// <summary>
	/// 皮肤可见性变更事件
	/// </summary>
	public class SkinVisableChangedEvent : UnityEngine.Events.UnityEvent<bool>
	{ }

	public SkinVisableChangedEvent onSkinVisableChanged = new SkinVisableChangedEvent();

	/// <summary>
	/// 皮肤加载完毕
	/// </summary>
	public class SkinLoadedEvent : UnityEngine.Events.UnityEvent<GameObject>
	{ }

	public SkinLoadedEvent onSkinLoaded = new SkinLoadedEvent();

	/// <summary>
	/// True while a skeleton coroutine runs. Part coroutines that finish meanwhile queue their
	/// parts instead of binding them.
	/// </summary>
	bool m_SkeletonLoading = false;

	/// <summary>
	/// The collections are created here, so no public method may be called before Awake has run.
	/// </summary>
	private void Awake()
	{
		this.m_PartDatas = new Dictionary<EntityParts, PartData>();
		this.m_BasicPartsCombineDatas = new Dictionary<EntityParts, PartCombineData>();
		this.m_UnAssembleBasicParts = new HashSet<EntityParts>();
		this.m_UnAssembleExtraParts = new HashSet<EntityParts>();
		this.m_PartLoadTasks = new Dictionary<EntityParts, PartLoadTaskRecord>();
		this.m_DelayRecycleGameObject = new Dictionary<int, GameObject>();
		this.m_RTTEffectHandlers = new Dictionary<GameObject, RTTEffectHandler>();
	}

	/// <summary>
	/// Uses the resource id stored for the body part; returns false with both outputs null when no
	/// body data exists.
	/// </summary>
	public bool TryGetMountAction(out string mountAction1, out string mountAction2)
	{
		mountAction1 = null;
		mountAction2 = null;

		PartData data;
		if (this.m_PartDatas.TryGetValue(EntityParts.EntityPart_Body, out data))
		{
			return MonoBehaviourEX<ZSkinManager>.Instance.TryGetMountAction(data.resID, out mountAction1, out mountAction2);			
		}
		
		return false;
	}

	/// <summary>
	/// 外部调用接口:改变骨骼
	/// </summary>
	public void ChangeSkeleton(ChangePartContextEx skinData)
	{
		// Example: A is loaded, B is pending, and A is requested again. The pending B load is
		// cancelled, A then matches the loaded data, and no task remains, so the skeleton counts
		// as ready and the queued parts are bound now.
		if (!PartChangeCheck(skinData))
		{
			if (!this.m_PartLoadTasks.ContainsKey(skinData.partID))
			{
				m_SkeletonLoading = false;
				BindUnAssembleParts();
			}
			return;
		}
		// The record must exist before StartCoroutine, because the coroutine runs synchronously up
		// to its first yield and indexes m_PartLoadTasks[partID]. A request that is already done
		// runs the whole coroutine inside StartCoroutine.
		var task = ChangeSkeletonTask(skinData.partID, skinData.resId, skinData.scale);
		AddNewLoadTaskToRecord(skinData, task);
		MonoBehaviourEX<ZSkinManager>.Instance.StartCoroutine(task);
	}

	/// <summary>
	/// 外部调用接口:改变基础部件
	/// </summary>
	public void ChangeBasicPart(ChangePartContextEx skinData, bool applyImmediately)
	{
		if (!PartChangeCheck(skinData))
		{
			return;
		}
		// applyImmediately decides whether the finished part is merged or bound at once, or only
		// queued until the next skeleton load or BindUnAssembleParts.
		var task = ChangeBasicPartTask(skinData.partID, skinData.resId, skinData.scale, applyImmediately);
		AddNewLoadTaskToRecord(skinData, task);
		MonoBehaviourEX<ZSkinManager>.Instance.StartCoroutine(task);
	}

	/// <summary>
	/// 外部调用接口:改变扩展部件
	/// </summary>
	public void ChangeExtraPart(ChangePartContextEx skinData)
	{
		if (!PartChangeCheck(skinData))
		{
			return;
		}
		var task = ChangeExtraPartTask(skinData.partID, skinData.resId, skinData.scale);
		AddNewLoadTaskToRecord(skinData, task);
		MonoBehaviourEX<ZSkinManager>.Instance.StartCoroutine(task);
	}

	/// <summary>
	/// 移除扩展部件
	/// </summary>
	public void RemoveExtraPart(EntityParts partID)
	{		
		//1.移除任务
		PartLoadTaskRecord loadTaskRecord;
		// CancelLoadTask stops the coroutine before it can store a new object and already returns
		// the record to the pool, so only the dictionary entry is removed here.
		if (this.m_PartLoadTasks.TryGetValue(partID, out loadTaskRecord))
		{
			CancelLoadTask(partID, loadTaskRecord);
			this.m_PartLoadTasks.Remove(partID);
		}

		//2.移除物件
		PartData partData;
		if (this.m_PartDatas.TryGetValue(partID, out partData))
		{
			// The object is recycled at once rather than delayed; RemovePartData then raises
			// onSkinPartChanged with null.
			RecycleSkin(partData.resID, partData.gameObject);
			RemovePartData(partID);
		}

		//3.移除未绑定列表
		if (this.m_UnAssembleExtraParts.Contains(partID))
		{
			this.m_UnAssembleExtraParts.Remove(partID);
		}
	}

	/// <summary>
	/// 清除所有的基础部件
	/// </summary>
	public void ClearBasicParts()
	{
		//1.恢复身体渲染合并
		CheckAndRevertBodyRenderer();

		//2.移除未绑定基础部件
		if (this.m_UnAssembleBasicParts.Count > 0)
		{
			// Only the merged renderer, the basic-part queue and the delayed objects are reset
			// here; entries in m_PartDatas and m_BasicPartsCombineDatas stay.
			this.m_UnAssembleBasicParts.Clear();
		}

		//3.回收皮肤
		RecycleSkinNeedDelayRecycle();
	}

	/// <summary>
	/// Teardown runs in a fixed order: cancel the loads, drop the queues and merge data, and
	/// restore the merged renderer. It then recycles every non-body part and the body last, flushes
	/// the delayed objects, and clears the root, bones and flags.
	/// </summary>
	public void Recycle()
	{
		//1.停止所有的加载任务
		if (this.m_PartLoadTasks.Count > 0)
		{
			foreach (var record in this.m_PartLoadTasks)
			{
				CancelLoadTask(record.Key, record.Value);
			}
			this.m_PartLoadTasks.Clear();
		}
		//2.移除未绑定部件
		this.m_UnAssembleBasicParts.Clear();
		this.m_UnAssembleExtraParts.Clear();
		//3.移除合并渲染数据
		this.m_BasicPartsCombineDatas.Clear();
		//4.回收每个部件皮肤
		CheckAndRevertBodyRenderer();
		foreach (var partData in m_PartDatas)
		{
			if (partData.Key != EntityParts.EntityPart_Body)
			{
				// Passing true returns each object to the manager now instead of adding it to the
				// delayed map.
				RecycleSkinPart(partData.Key, partData.Value, true);
			}
		}
		PartData partbody;
		if (m_PartDatas.TryGetValue(EntityParts.EntityPart_Body, out partbody))
		{
			RecycleSkinPart(EntityParts.EntityPart_Body, partbody, true);
		}
		this.m_PartDatas.Clear();

		RecycleSkinNeedDelayRecycle();

		//5.重置绑定的根节点
		this.rootNode = null;
		//6.重置标记
		this.skinLoaded = false;
		m_BindBoneSingleWeaponR = null;
		m_BindBoneDoubleWeaponL = null;
		m_BindBoneDoubleWeaponR = null;
		m_BindBoneWing = null;
		m_BintBoneFlag = null;
		// Reset so the next skin starts visible regardless of earlier SetVisable calls.
		m_Visable = true;
	}

	/// <summary>
	/// 当前皮肤是否被显示
	/// </summary>
	/// <returns>The visable().</returns>
	public bool GetVisable()
	{
		return m_Visable;
	}

	/// <summary>
	/// 设置皮肤是否可见
	/// </summary>
	/// <param name="visable">If set to <c>true</c> visable.</param>
	public void SetVisable(bool visable)
	{
		if (m_Visable != visable)
		{
			m_Visable = visable;
			// Before a skeleton has loaded only the flag is stored; the skeleton coroutine applies
			// it through UpdateVisable after rebinding.
			if (skinLoaded)
			{
				UpdateVisable();
			}
		}
	}

	/// <summary>
	/// 改变骨骼的异步任务
	/// </summary>
	IEnumerator ChangeSkeletonTask(EntityParts partID, int resID, float scale)
	{
		m_SkeletonLoading = true;
		//1.创建骨架
		ZAsyncRequest<GameObject> skinReq = MonoBehaviourEX<ZSkinManager>.Instance.GetSkinAsync(resID, rttMode);
		// While waiting, the request is stored on the record so CancelLoadTask can cancel it; a
		// request that is already done skips the yield entirely.
		if (!(skinReq).isDone)
		{
			m_PartLoadTasks[partID].skinRequest = skinReq;
			yield return skinReq;
			m_PartLoadTasks[partID].skinRequest = null;
		}
		if (skinReq.asset != null)
		{
			GameObject skin = skinReq.asset;
			skinReq.Recycle();

			//2.绑定到本节点
			this.rootNode = skin.transform;
			this.rootNode.name = this.rootNode.name.Replace("(Clone)", "");
			if (owner != null)
			{
				switch (owner.creatureType)
				{
					case EMEntityType.typeHero:
						GHelp.SetLayer(LayerMask.NameToLayer("Hero"), this.rootNode.gameObject);
						break;
					case EMEntityType.typeMonster:
						GHelp.SetLayer(LayerMask.NameToLayer("Monster"), this.rootNode.gameObject);
						break;
				}
			}
			// Example: a prefab root with localScale.x 1.5 loaded with scale 2 gives skinScale 3.
			// The root's localScale itself is multiplied by scale later, in UpdatePartGameObject.
			skinScale = this.rootNode.transform.localScale.x * scale;

			// The cached bones belong to the previous skeleton, so they are cleared and
			// GetPartBindBone finds them again under the new root.
			m_BindBoneSingleWeaponR = null;
			m_BindBoneDoubleWeaponL = null;
			m_BindBoneDoubleWeaponR = null;
			m_BindBoneWing = null;

			m_BintBoneFlag = null;

			CheckRTTMode(skin);
			// Any merge applied to the previous skeleton's renderer is undone before the new
			// renderer is captured.
			CheckAndRevertBodyRenderer();
			if (combineBasicPart)
			{
				// The skeleton's first SkinnedMeshRenderer becomes the merge target and adds its
				// own mesh as an entry keyed by the skeleton's part id.
				m_CombinedBasicPartRenderer = skin.GetComponentInChildren<SkinnedMeshRenderer>();
				m_CombinedBasicPartOriginMesh = m_CombinedBasicPartRenderer.sharedMesh;
				m_CombinedBasicPartOriginMaterials = m_CombinedBasicPartRenderer.sharedMaterials;
				UpdatePartCombineData(partID, m_CombinedBasicPartRenderer);
			}
			else
			{
				m_DefaultSkinnedMeshRenderer = skin.GetComponentInChildren<SkinnedMeshRenderer>();
				if (m_DefaultSkinnedMeshRenderer)
				{
					m_DefaultMaterials = m_DefaultSkinnedMeshRenderer.materials;
				}
			}

			this.rootNode.SetParent(creatureTransform, false);
			//发出部件改变事件
			OnPartChanged(partID, skin);
			//绑定基础部件、扩展部件
			UpdatePartGameObject(partID, resID, skin, scale, false);
			// Without merging, this only clears the basic queue; the basic part objects are
			// reparented by ReBindExtParts, which walks every stored part.
			ReBindBasicParts();
			// Visibility is applied before the parts are rebound; passing false skips the wing
			// step.
			UpdateVisable(false);
			ReBindExtParts();
			//销毁旧骨架
			RecycleSkinNeedDelayRecycle();
		}

		m_SkeletonLoading = false;
		// skinLoaded is set even when the asset was null; onSkinLoaded fires only when a root
		// exists.
		skinLoaded = true;
		//发出皮肤加载完毕事件
		if (onSkinLoaded != null && this.rootNode != null)
		{
			onSkinLoaded.Invoke(rootNode.gameObject);
		}
		RemoveLoadTaskRecord(partID);
	}

	IEnumerator ChangeBasicPartTask(EntityParts partID, int resID, float scale, bool applyImmediately)
	{
		//1.创建部件
		ZAsyncRequest<GameObject> skinReq = MonoBehaviourEX<ZSkinManager>.Instance.GetSkinAsync(resID, rttMode);
		if (!(skinReq).isDone)
		{
			m_PartLoadTasks[partID].skinRequest = skinReq;
			yield return skinReq;
			m_PartLoadTasks[partID].skinRequest = null;
		}
		if (skinReq.asset != null)
		{
			GameObject skin = skinReq.asset;
			skinReq.Recycle();

			//2.如果启用基础部件合并，则提取部件的网格和材质资源
			if (combineBasicPart)
			{
				MeshFilter meshFilter = skin.GetComponent<MeshFilter>();
				SkinnedMeshRenderer renderer = skin.GetComponent<SkinnedMeshRenderer>();
				// In merge mode only the renderer's shared mesh and material are kept. The
				// reference count is raised and the instance returned, so the part is stored with
				// a null object and later released through ReleaseSkinRef.
				UpdatePartCombineData(partID, renderer);
				MonoBehaviourEX<ZSkinManager>.Instance.RetainSkinRef(resID);
				RecycleSkin(resID, skin);
				skin = null;
			}

			//3.绑定到本节点
			bool recycleImmediately = this.m_UnAssembleBasicParts.Contains(partID);
			UpdatePartGameObject(partID, resID, skin, scale, recycleImmediately);
			// Applied now only when no skeleton is loading, a root exists and the caller asked.
			// The part is added to the queue so the shared merge or bind path handles it, and the
			// queue is then emptied.
			if (!m_SkeletonLoading && this.rootNode != null && applyImmediately)
			{
				this.m_UnAssembleBasicParts.Add(partID);
				RecycleSkinNeedDelayRecycle();
				if (m_UnAssembleBasicParts.Count > 0)
				{
					if (combineBasicPart)
					{
						CombineBasicParts();
					}
					else
					{
						BindUnAssembleParts(m_UnAssembleBasicParts);
					}
					OnGameObjectHierachyChanged();
					m_UnAssembleBasicParts.Clear();
				}
			}
			else
			{
				//记录绑定任务
				this.m_UnAssembleBasicParts.Add(partID);
			}
		}

		RemoveLoadTaskRecord(partID);
	}

	IEnumerator ChangeExtraPartTask(EntityParts partID, int resID, float scale)
	{		
		//1.创建部件
		ZAsyncRequest<GameObject> skinReq = MonoBehaviourEX<ZSkinManager>.Instance.GetSkinAsync(resID, rttMode);
		if (!(skinReq).isDone)
		{
			m_PartLoadTasks[partID].skinRequest = skinReq;
			yield return skinReq;
			m_PartLoadTasks[partID].skinRequest = null;
		}
		if (skinReq.asset != null)
		{
			GameObject skin = skinReq.asset;
			skinReq.Recycle();
			CheckRTTMode(skin);
			// If no skeleton is ready, the part is queued and later bound by ReBindExtParts or
			// BindUnAssembleParts.
			if (!m_SkeletonLoading && this.rootNode != null)
			{
				// When no bind bone is found, the object stays where it is, no event is raised and
				// the part is not queued.
				if (BindPart(partID, skin.transform))
				{
					OnPartChanged(partID, skin);
					
				}
			}
			else
			{
				//记录绑定任务
				this.m_UnAssembleExtraParts.Add(partID);
			}
			// Unlike basic parts, the new object is stored after binding, and the old one is
			// recycled at once.
			UpdatePartGameObject(partID, resID, skin, scale, true);
		}

		RemoveLoadTaskRecord(partID);
	}

	/// <summary>
	/// 检查是否允许部件变化
	/// </summary>
	bool PartChangeCheck(ChangePartContextEx skinData)
	{
		//1.检查正在进行的任务
		PartLoadTaskRecord loadTaskRecord;
		if (this.m_PartLoadTasks.TryGetValue(skinData.partID, out loadTaskRecord))
		{
			// The same resource as the pending load is ignored. A different one cancels the
			// pending load, and the loaded data is then compared.
			if (loadTaskRecord.resID == skinData.resId)
			{
				//与正在进行的加载任务同ID，忽略
				return false;
			}
			CancelLoadTask(skinData.partID, loadTaskRecord);
			this.m_PartLoadTasks.Remove(skinData.partID);
		}

		//2.检查已加载的数据
		PartData partData;
		if (this.m_PartDatas.TryGetValue(skinData.partID, out partData))
		{
			if (partData.resID == skinData.resId)
			{
				//ID相同，忽略
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 更新皮肤可见性.
	/// </summary>
	/// <param name="extPartBinded">If set to <c>true</c> ext part binded.</param>
	void UpdateVisable(bool extPartBinded = true)
	{
		if (this.rootNode != null)
		{
			// Nothing happens when the root's active state already matches, so repeated calls
			// raise no event.
			if (this.rootNode.gameObject.activeSelf != m_Visable)
			{
				// When showing, the wing object is parented to its bind bone both before
				// activation and after the listeners run.
				if (extPartBinded && m_Visable)
				{
					DisConnectPart(EntityParts.Wing);
				}
				this.rootNode.gameObject.SetActive(m_Visable);
				if (onSkinVisableChanged != null)
				{
					onSkinVisableChanged.Invoke(m_Visable);
				}
				if (extPartBinded && m_Visable)
				{
					DisConnectPart(EntityParts.Wing);
				}
			}
		}
	}

	void UpdatePartGameObject(EntityParts part, int resID, GameObject go, float scale, bool recycleImmediately)
	{
		PartData oldData;
		if (this.m_PartDatas.TryGetValue(part, out oldData))
		{
			// The old object is either recycled now or parked in m_DelayRecycleGameObject under
			// its resource id.
			RecycleSkinPart(part, oldData, recycleImmediately);
		}
		if (go != null)
		{
			// scale multiplies the object's current localScale: a prefab at (1,1,1) with scale 0.8
			// becomes (0.8,0.8,0.8). A null object, such as a merged basic part, is stored with
			// only its id.
			go.transform.localScale *= scale;
		}
		UpdatePartData(part, resID, go);
	}

	/// <summary>
	/// 绑定和部件相关的信息
	/// </summary>
	void UpdatePartData(EntityParts part, int resID, GameObject go)
	{
		this.m_PartDatas[part] = new PartData(resID, go);
	}

	void RemovePartData(EntityParts part)
	{
		this.m_PartDatas.Remove(part);
		OnPartChanged(part, null);
	}

	/// <summary>
	/// 将基础部件绑定并显示
	/// </summary>
	void ReBindBasicParts()
	{
		if (combineBasicPart)
		{
			CombineBasicParts();
		}
		m_UnAssembleBasicParts.Clear();
	}

	/// <summary>
	/// 将扩展部件绑定
	/// </summary>
	void ReBindExtParts()
	{
		foreach (var record in this.m_PartDatas)
		{
			if (null != record.Value.gameObject)
			{
				// Every stored part that has an object is reparented, which moves it off the old
				// skeleton. The change event is raised only for parts that were in the extra
				// queue.
				if (BindPart(record.Key, record.Value.gameObject.transform))
				{
					if (m_UnAssembleExtraParts.Contains(record.Key))
					{
						OnPartChanged(record.Key, record.Value.gameObject);
					}
				}
			}
		}
		m_UnAssembleExtraParts.Clear();
	}

	/// <summary>
	/// Flushes both queues in order. Basic parts are merged or bound and the hierarchy event is
	/// raised once; then extra parts are bound, delayed objects are recycled and both queues are
	/// cleared.
	/// </summary>
	void BindUnAssembleParts()
	{
		//1.绑定基础部件
		if (m_UnAssembleBasicParts.Count > 0)
		{
			if (combineBasicPart)
			{
				CombineBasicParts();
			}
			else
			{
				BindUnAssembleParts(m_UnAssembleBasicParts);
			}
			OnGameObjectHierachyChanged();
		}
		//2.绑定扩展部件
		BindUnAssembleParts(m_UnAssembleExtraParts);
		RecycleSkinNeedDelayRecycle();
		m_UnAssembleBasicParts.Clear();
		m_UnAssembleExtraParts.Clear();
	}

	bool BindUnAssembleParts(HashSet<EntityParts> parts)
	{
		// Returns false only for an empty set. Queued parts without stored data are skipped, so
		// true does not mean anything was bound.
		if (parts.Count == 0)
		{
			return false;
		}
		foreach (var part in parts)
		{
			PartData partData;
			if (this.m_PartDatas.TryGetValue(part, out partData))
			{
				if (BindPart(part, partData.gameObject.transform))
				{
					OnPartChanged(part, partData.gameObject);
				}
			}
		}
		return true;
	}

	bool BindPart(EntityParts part, Transform tran)
	{
		// Reparents with worldPositionStays false, so the part's local transform becomes its
		// offset from the bone, then activates it. Returns false and leaves the object untouched
		// when no bone is found.
		Transform bindBone = GetPartBindBone(part);
		if (bindBone != null)
		{
			tran.SetParent(bindBone, false);		
			tran.gameObject.SetActive(true);
			return true;
		}
		return false;
	}

	void DisConnectPart(EntityParts part)
	{
		PartData partData;
		// Reads the wing's data and parents its object to the bone returned for part; a null bone
		// detaches it to the scene root.
		if (this.m_PartDatas.TryGetValue(EntityParts.Wing, out partData))
		{
			if (partData.gameObject != null)
			{
				Transform tranBone = GetPartBindBone(part);
				partData.gameObject.transform.SetParent(tranBone, false);
			}
		}
	}

	void ReConnectPart(EntityParts part)
	{
		PartData partData;
		if (this.m_PartDatas.TryGetValue(EntityParts.Wing, out partData))
		{
			if (partData.gameObject != null)
			{
				partData.gameObject.transform.SetParent(MonoBehaviourEX<CreatureFactory>.Instance.containerTransform, false);
			}
		}
	}

	void CombineBasicParts()
	{
		// Needs at least two entries, the skeleton's own and one part; with fewer, the renderer
		// keeps its current mesh.
		if (m_BasicPartsCombineDatas.Count <= 1)
		{
			return;
		}
		if (m_CombinedBasicPartMesh != null)
		{
			// The previously generated mesh is destroyed before a new one replaces it on the
			// renderer.
			Destroy(m_CombinedBasicPartMesh);
		}

		m_CombinedBasicPartMesh = new Mesh();
        CombineInstance[] combines = new CombineInstance[m_BasicPartsCombineDatas.Count];
		Material[] materials = new Material[m_BasicPartsCombineDatas.Count];
		int index = 0;
		foreach (var data in m_BasicPartsCombineDatas.Values)
		{
			combines[index] = data.combineInstance;
			materials[index] = data.material;
			index++;
		}
		// Submeshes are not merged and matrices are ignored, so entry i becomes submesh i drawn
		// with materials[i]. Example: skeleton, head and hands give a three-submesh mesh and three
		// materials in dictionary enumeration order.
		m_CombinedBasicPartMesh.CombineMeshes(combines, /* mergeSubMeshes */ false, /* useMatrices */ false);
		
        m_CombinedBasicPartRenderer.sharedMesh = m_CombinedBasicPartMesh;
		m_CombinedBasicPartRenderer.sharedMaterials = materials;
	}

	/// <summary>
	/// 绑定基础部件的数据，以提供给CombineInstance使用
	/// </summary>
	void UpdatePartCombineData(EntityParts part, SkinnedMeshRenderer renderer)
	{
		PartCombineData combineData = new PartCombineData();
		combineData.combineInstance = new CombineInstance();
		// Only the first submesh is used, because subMeshIndex stays 0, and sharedMaterial is the
		// renderer's first material. A second call for the same part replaces its entry.
		combineData.combineInstance.mesh = renderer.sharedMesh;
		combineData.material = renderer.sharedMaterial;
		this.m_BasicPartsCombineDatas[part] = combineData;
	}

	/// <summary>
	/// 增加新的加载任务
	/// </summary>
	void AddNewLoadTaskToRecord(ChangePartContextEx skinData, IEnumerator loadTask)
	{
		PartLoadTaskRecord loadTaskRecord;
		// Reuses the part's existing record or takes one from the pool, then points it at the new
		// resource and enumerator.
		if (!this.m_PartLoadTasks.TryGetValue(skinData.partID, out loadTaskRecord))
		{
			loadTaskRecord = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<PartLoadTaskRecord>();
			this.m_PartLoadTasks.Add(skinData.partID, loadTaskRecord);
		}
		loadTaskRecord.resID = skinData.resId;
		loadTaskRecord.loadTask = loadTask;
	}

	/// <summary>
	/// 移除加载任务数据
	/// </summary>
	void RemoveLoadTaskRecord(EntityParts part)
	{
		PartLoadTaskRecord loadTaskRecord;
		// Called at the end of each coroutine. Nothing happens if the record has already been
		// removed.
		if (this.m_PartLoadTasks.TryGetValue(part, out loadTaskRecord))
		{
			loadTaskRecord.Reset();
			MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(loadTaskRecord);
			this.m_PartLoadTasks.Remove(part);
		}
	}

	/// <summary>
	/// 终止部件加载
	/// </summary>
	void CancelLoadTask(EntityParts part, PartLoadTaskRecord loadTaskRecord)
	{
		// Cancels any pending request and stops the coroutine by its enumerator on the same skin
		// manager that started it. It then returns the record to the pool; the caller must still
		// remove the dictionary entry.
		if (loadTaskRecord.skinRequest != null)
		{
			loadTaskRecord.skinRequest.Cancel();
			loadTaskRecord.skinRequest = null;
		}
		MonoBehaviourEX<ZSkinManager>.Instance.StopCoroutine(loadTaskRecord.loadTask);
		loadTaskRecord.Reset();
		MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(loadTaskRecord);
	}

	/// <summary>
	/// 建议延后回收的皮肤，现在回收
	/// </summary>
	void RecycleSkinNeedDelayRecycle()
	{
		if (m_DelayRecycleGameObject.Count > 0)
		{
			foreach (var recycleData in m_DelayRecycleGameObject)
			{
				// Null values are merged basic parts whose instance was already returned, so only
				// their reference is released.
				if (recycleData.Value != null)
				{
					RecycleSkin(recycleData.Key, recycleData.Value);
				}
				else
				{
					MonoBehaviourEX<ZSkinManager>.Instance.ReleaseSkinRef(recycleData.Key);
				}
			}
			m_DelayRecycleGameObject.Clear();
		}
	}

	void RecycleSkinPart(EntityParts part, PartData partData, bool recycleImmediately)
	{
		if (recycleImmediately)
		{
			if (partData.gameObject != null)
			{
				RecycleSkin(partData.resID, partData.gameObject);
			}
			else
			{
				MonoBehaviourEX<ZSkinManager>.Instance.ReleaseSkinRef(partData.resID);
			}
		}
		else
		{
			this.m_DelayRecycleGameObject.Add(partData.resID, partData.gameObject);
		}
	}

	void RecycleSkin(int skinID, GameObject skin)
	{
		// In RTT mode, the handler attached by CheckRTTMode is reset and pooled before the object
		// itself goes back to the manager.
		if (rttMode)
		{
			RTTEffectHandler rttEffectHandler;
			if (this.m_RTTEffectHandlers.TryGetValue(skin, out rttEffectHandler))
			{
				rttEffectHandler.OnRecycle();
				MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(rttEffectHandler);
				this.m_RTTEffectHandlers.Remove(skin);
			}
		}

		if (skin != null)
		{
			MonoBehaviourEX<ZSkinManager>.Instance.RecycleSkin(skinID, skin);
		}
	}

	/// <summary>
	/// 如果身体的渲染被合并，则恢复基础材质
	/// </summary>
	void CheckAndRevertBodyRenderer()
	{
		// Restores the mesh and materials captured when the skeleton loaded, and destroys the
		// generated mesh.
		if (m_CombinedBasicPartMesh != null)
		{
			Destroy(m_CombinedBasicPartMesh);
			m_CombinedBasicPartRenderer.sharedMesh = m_CombinedBasicPartOriginMesh;
			m_CombinedBasicPartRenderer.sharedMaterials = m_CombinedBasicPartOriginMaterials;
		}
	}

	void OnPartChanged(EntityParts part, GameObject go)
	{
		if (onSkinPartChanged != null)
		{
			onSkinPartChanged.Invoke(part, go);
		}
	}

	void OnPartWillRecycle(EntityParts part, GameObject go)
	{

	}

	void OnGameObjectHierachyChanged()
	{
     		//分离加载中部件
     		if (m_Visable)
     		{
			DisConnectPart(EntityParts.Wing);
     		}
		//发出部件变更事件
		if (onSkinHierarchyChanged != null)
		{
			onSkinHierarchyChanged.Invoke();
		}
		if (m_Visable)
		{
			DisConnectPart(EntityParts.Wing);
		}
	}

	Transform GetPartBindBone(EntityParts part)
	{
		// Bones are found lazily under rootNode and cached. The body gets no bone, parts without a
		// named bone attach directly to rootNode, and a failed Find is retried on the next call.
		if (this.rootNode == null)
		{
			return null;
		}
		switch (part)
		{
			case EntityParts.EntityPart_Body:
			return null;
			case EntityParts.EntityPart_SingleWeaponR:
			if (m_BindBoneSingleWeaponR == null)
			{
				m_BindBoneSingleWeaponR = this.rootNode.Find(kBindBoneNameSingleWeaponR);
			}
			return m_BindBoneSingleWeaponR;
			case EntityParts.EntityPart_DoubleWeaponL:
			if (m_BindBoneDoubleWeaponL == null)
			{
				m_BindBoneDoubleWeaponL = this.rootNode.Find(kBindBoneNameDoubleWeaponL);
			}
			return m_BindBoneDoubleWeaponL;
			case EntityParts.EntityPart_DoubleWeaponR:
			if (m_BindBoneDoubleWeaponR == null)
			{
				m_BindBoneDoubleWeaponR = this.rootNode.Find(kBindBoneNameDoubleWeaponR);
			}
			return m_BindBoneDoubleWeaponR;
			case EntityParts.Wing:
			if (m_BindBoneWing == null)
			{
				m_BindBoneWing = this.rootNode.Find(kBindBoneNameWing);
			}
			return m_BindBoneWing;
			default:
			return this.rootNode;
		}
	}
	
	void CheckRTTMode(GameObject skin)
	{
		if (rttMode)
		{
			// Handlers are keyed by object, so Dictionary.Add throws if the same object is
			// registered twice.
			RTTEffectHandler rttEffectHandler = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<RTTEffectHandler>();
			rttEffectHandler.SetTargetGameObject(skin);
			this.m_RTTEffectHandlers.Add(skin, rttEffectHandler);
		}		
	}

    public void SetColor(cmd_SetColor VarCmd_SetColor)
    {
        // Affects only the skeleton's material copies captured when not merging, so a skeleton
        // with a SkinnedMeshRenderer must have loaded first.
        for (int i = 0; i < m_DefaultMaterials.Length; i++)
        {
            m_DefaultMaterials[i].color = VarCmd_SetColor.Color;
        }
    }

    /// <summary>
    /// gameObject is null for merged basic parts; resID is still kept so that the reference can be
    /// released.
    /// </summary>
    private struct PartData
	{
		public int resID;
		public GameObject gameObject;

		public PartData(int resID, GameObject gameObject)
		{
			this.resID = resID;
			this.gameObject = gameObject;
		}
	}
	/// <summary>
	/// Pooled through GSpawnPool, so Reset clears every field before the record is returned.
	/// </summary>
	private class PartLoadTaskRecord
	{
		public int resID;
		public IEnumerator loadTask;
		public ZAsyncRequest<GameObject> skinRequest = null;

		public void Reset()
		{
			this.resID = 0;
			this.loadTask = null;
			this.skinRequest = null;
		}
	}
	private struct PartCombineData
	{
		public CombineInstance combineInstance;
		public Material material;
	}
}
}
