/*
 * Tweens RectTransform values on two bases. RectTransformPartPropertyTween tweens a single float.
 * At OnReadyToPlay it caches a whole Vector2, which is anchoredPosition unless GetCachedValue is
 * overridden. Subclass setters then change one component of that copy and write the whole vector
 * back. RectTransformPropertyTween tweens a whole Vector2. Both fall back to this GameObject's
 * RectTransform in Awake, before the base Awake runs.
 */
using UnityEngine;

public abstract class RectTransformPartPropertyTween : FloatPropertyTween
{
    [JLAutoBind(typeof(RectTransform))]
    public RectTransform target;

    protected Vector2 cacheValue;

    protected override void Awake()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<RectTransform>();
        }
        base.Awake();
    }

    protected virtual Vector2 GetCachedValue() { return target.anchoredPosition; }

    protected override void OnReadyToPlay()
    {
        // The cache is taken before calling the base. Any setter call the base makes then already
        // has the other component in place.
        cacheValue = GetCachedValue();
        base.OnReadyToPlay();
    }

    protected override bool IsValid()
    {
        return target != null;
    }

    /// <summary>
    /// Only the target is replaced here. cacheValue keeps its old contents until the next
    /// OnReadyToPlay.
    /// </summary>
    public override void SetTarget(GameObject target)
    {
        this.target = target.GetComponent<RectTransform>();
    }
}

public abstract class RectTransformPropertyTween: Vector2PropertyTween 
{
	[JLAutoBind(typeof(RectTransform))]
	public RectTransform target;

    protected override void Awake()
    {
        if (target == null)
        {
            target = GetComponent<RectTransform>();
        }
        base.Awake();
    }

    protected override bool IsValid()
    {
        return target != null;
    }
    
    public override void SetTarget(UnityEngine.GameObject target)
    {
        this.target = target.GetComponent<RectTransform>();
    }
}
