/*
 * Tweens the x,y position of a RawImage's uvRect. The tweened pair lives in m_Uv, and its getter
 * returns that copy without rereading the image. Width and height come from the rect copied in
 * OnInited.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Tween/UI/Tween RawImage UV")]
public class TweenRawImageUV : Vector2PropertyTween
{
    [JLAutoBind(typeof(RawImage))]
    public RawImage target;

    private Vector2 m_Uv;
    private Rect m_Value;

    protected override void Awake()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<RawImage>();
        }
        base.Awake();
    }

    protected override bool IsValid()
    {
        return target != null;
    }

    protected override void OnInited()
    {
        // Width and height are captured once here and rewritten unchanged on every set. Example:
        // uvRect (0,0,1,1) with value (0.5,0.25) becomes (0.5,0.25,1,1).
        m_Value = target.uvRect;
        m_Uv = new Vector2(m_Value.x, m_Value.y);
        base.OnInited();
    }

    protected override Vector2 value
    {
        get
        {
            return m_Uv;
        }
        set
        {
            m_Uv = value;

            m_Value.x = m_Uv.x;
            m_Value.y = m_Uv.y;
            target.uvRect = m_Value;
        }
    }

    public override void SetTarget(GameObject target)
    {
        this.target = target.GetComponent<RawImage>();
    }
}
