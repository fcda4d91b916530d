/*
 * Tweens a number displayed as sprite glyphs in a TextMeshProUGUI label. The value is kept in
 * curValue instead of being parsed back from the text, and each write rebuilds the text from the
 * value's invariant-culture digits.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

[AddComponentMenu("Tween/UI/Tween TextMesh Text UGUI")]
public class TweenTextMeshTextUGUI : FloatPropertyTween
{
    public TMPro.TextMeshProUGUI target;
    private string valStr = "";
    private float curValue;
    protected override void Awake()
    {
        valStr = "";
        if (target == null)
        {
            target = gameObject.GetComponent<TMPro.TextMeshProUGUI>();
        }

        base.Awake();
    }

    protected override bool IsValid()
    {
        return target != null;
    }

    protected override float value
    {
        get { return curValue; }

        set
        {
            curValue = value;
            // Invariant culture keeps the decimal separator as '.', which the loop below relies
            // on.
            valStr = value.ToString(CultureInfo.InvariantCulture);
            var valueStr = "";
            for (var i = 0; i < valStr.Length; i++)
            {
                char s = valStr[i];
                // Each character becomes a sprite tag that uses the character as its index, and
                // '.' uses index 10. For example, 3.5 becomes <sprite=3><sprite=10><sprite=5>.
                if (s == '.')
                {
                    valueStr += "<sprite=10>";
                }
                else
                {
                    valueStr += string.Format("<sprite={0}>", s);
                }
            }

            target.text = valueStr;
        }
    }

    public override void SetTarget(GameObject target)
    {
        this.target = target.GetComponent<TMPro.TextMeshProUGUI>();
    }

}
