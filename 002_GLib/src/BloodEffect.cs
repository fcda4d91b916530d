/*
 * Draws one entity's health bar as a fill sprite whose x scale and offset come from current over
 * max health. InitData starts FristLoadData on an attached MonoBehaviour, which loads colour
 * sprites for the flags, binds the UID, subscribes to health and max-health changes, applies
 * visibility and only then sets m_Inited. Each property callback re-reads the changed value
 * through GHelp and pushes the new fraction to SetCurrentHP. Player bars animate drops over
 * m_DelayedHurtDuration with a marker rect following the edge, while rises and monster bars snap.
 * Disabling or Recycle unsubscribes and stops the animation.
 */
using System.Collections;
using GLib;
using GLib.Common;
using UnityEngine;

public partial class BloodEffect : MonoBehaviour
{
    public RectTransform moveEffectRect;
    public bool IsPersonBlood = true;

    private long m_UID = 0;
    /// <summary>
    /// Below zero means nothing has been drawn yet, so the first SetCurrentHP snaps instead of
    /// animating.
    /// </summary>
    private float m_currentPercent = -1;
    /// <summary>
    /// Seconds any drop takes whatever its size; SetCurrentHP turns it into delayedHurtSpeed.
    /// </summary>
    public float m_DelayedHurtDuration = 0.5f;
    Coroutine changeFillAmountCoroutine = null;
    /// <summary>
    /// True while ChangeFillAmount runs, so a second drop updates the target and speed of the
    /// running loop instead of starting another.
    /// </summary>
    bool bIsChangeFillAmountOn = false;

    [System.NonSerialized]
    public MonoBehaviour m_attachedMono;//附属关联组件，用来驱动开启协程

    // 血条颜色变种对应的bit
    private uint m_hpColorFlags;

    // 血条数据
    private int m_CurHP;
    private int m_MaxHP;

    private float m_newPercent;
    /// <summary>
    /// Fraction of the bar lost per second during the animated drop.
    /// </summary>
    private float delayedHurtSpeed;

    public SpriteRenderer m_FillSprite;
    public SpriteRenderer m_MoveEffectSprite;

    public float _HPLenght = 0.67f;
    public float _MoveLenght = 0.89f;
    /// <summary>
    /// Maps a fraction to the marker's x: 0.5 gives 0.5 * 0.89 - 0.53 = -0.085.
    /// </summary>
    public float _MoveStart = -0.53f;
    static string m_heroColor = "UI/Common/common_hero_color_{0}";//玩家，血条底色           为空则蓝色
    static string m_EffectColor = "UI/Common/common_hero_colorE_{0}";//玩家，变色条效果的颜色  为空则蓝色
    static string m_MonsterColor = "UI/Common/common_monster_color_{0}";//怪物的颜色              为空则红色

    object m_SubscriberMaxHp;
    object m_SubscriberCurHP;
    bool m_Visable;
    /// <summary>
    /// Guards SetVisable so visibility isn't applied before FristLoadData has bound the UID.
    /// </summary>
    bool m_Inited = false;

    public void InitData(MonoBehaviour pMono, long uID, uint pFlag, bool isShow)
    {
        m_Inited = false;
        m_attachedMono = pMono;
        m_Visable = isShow;
        // Run on pMono, because Unity can't start a coroutine on an inactive object and
        // UpdateVisable may deactivate this one.
        m_attachedMono.StartCoroutine(FristLoadData(uID, pFlag));
    }

    public IEnumerator FristLoadData(long uID, uint pFlag)
    {
        m_hpColorFlags = pFlag;
        // Waits for the sprites before binding and showing, so the bar never appears with stale
        // colours.
        yield return ChangeHPImage();
        SetUID(uID);
        UpdateVisable();
        m_Inited = true;
    }

    void SetUID(long uID)
    {
        // The same UID is a no-op and keeps existing subscriptions; a new one first drops the old
        // subscriptions and any running drop.
        if (m_UID != uID)
        {
            if (m_UID != 0)
            {
                StopBloodEffect();
            }
            m_UID = uID;
            RegisterBloodPropertyChangeEvent();
        }
    }

    //设置血量
    public void SetCurrentHP(float curHP)
    {
        if (m_FillSprite != null)
        {
            if (IsPersonBlood)//玩家
            {
                m_newPercent = curHP;

                // First value or a rise snaps; a drop from 0.8 to 0.5 gives totalHurt 0.3 and, at
                // 0.5 s, a speed of 0.6 per second.
                if (m_currentPercent < 0f || m_currentPercent <= m_newPercent)
                {
                    m_currentPercent = m_newPercent;
                    Change3DBlood(curHP);
                }
                else
                {
                    float totalHurt = m_currentPercent - m_newPercent;
                    delayedHurtSpeed = totalHurt / m_DelayedHurtDuration;

                    // While inactive no animation starts; only m_newPercent and the speed are
                    // recorded.
                    if (gameObject.activeInHierarchy)
                    {
                        if (!bIsChangeFillAmountOn)
                            changeFillAmountCoroutine = StartCoroutine(ChangeFillAmount());
                    }

                }
            }
            else//怪物
            {
                Change3DBlood(curHP);
            }
        }
    }

    // 用于临时修改一下材质的颜色
    public void SetColor(Color col)
    {
        if (m_FillSprite != null)
        {
            m_FillSprite.color = col;
        }
    }

    public void SetVisable(bool visable)
    {
        // Only a change acts; before init the flag is just stored and FristLoadData applies it.
        if (m_Visable != visable)
        {
            m_Visable = visable;
            if (m_Inited)
            {
                UpdateVisable();
            }
        }
    }

    public void UpdateVisable()
    {
        IEntity ent = GHelp.GetEntityByUID(m_UID);
        // A visible bar whose entity no longer exists is hidden instead.
        if (m_Visable)
        {
            if (ent == null)
            {
                gameObject.SetActive(false);
                return;
            }
            UpdateDataAndView();
        }
        gameObject.SetActive(m_Visable);

        if (!m_Visable && moveEffectRect != null)
        {
            moveEffectRect.gameObject.SetActive(false);
        }

    }

    public void SetHpColorFlag(uint pHPColor)
    {
        // Identical flags skip the sprite reload; without an attached MonoBehaviour the new flags
        // are not stored either.
        if (pHPColor != m_hpColorFlags && m_attachedMono != null)
        {
            m_hpColorFlags = pHPColor;

            // 改变血条图标
            m_attachedMono.StartCoroutine(ChangeHPImage());
        }
    }

    public IEnumerator ChangeHPImage()
    {

        if (IsPersonBlood)
        {
            yield return SetIconAsync(m_FillSprite, m_heroColor, m_MoveEffectSprite, m_EffectColor, m_hpColorFlags);
        }
        else
        {
            // Monster bars have no marker sprite.
            yield return SetIconAsync(m_FillSprite, m_MonsterColor, null, "", m_hpColorFlags);
        }
    }

    public void OnEnable()
    {
        // Refreshes from the entity and resubscribes; existing subscriptions are kept, so repeated
        // enables don't duplicate them.
        UpdateDataAndView();
        RegisterBloodPropertyChangeEvent();
    }

    public void OnDisable()
    {
        StopBloodEffect();
    }

    public void StopBloodEffect()
    {
        UnRegisterBloodPropertyChangeEvent();
        // The marker is hidden and the flag cleared only when a coroutine handle is held.
        if (changeFillAmountCoroutine != null)
        {
            StopCoroutine(changeFillAmountCoroutine);
            changeFillAmountCoroutine = null;
            if (moveEffectRect) moveEffectRect.gameObject.SetActive(false);
            bIsChangeFillAmountOn = false;
        }
    }

    void RegisterBloodPropertyChangeEvent()
    {
        IEntity ent = GlobalGame.Instance.EntityClient.Get(m_UID);
        // Subscribes only if the entity exists right now; otherwise the bar gets no updates until
        // the next enable or UID change.
        if (m_UID != 0 && ent != null)
        {
            if (m_SubscriberCurHP == null)
            {
                m_SubscriberCurHP = PropertySubscriberManager.Instance.Subscribe(m_UID, (uint)eActorProp.AP_HEALTH, OnBloodPropertyChanged);
            }
            if (m_SubscriberMaxHp == null)
            {
                m_SubscriberMaxHp = PropertySubscriberManager.Instance.Subscribe(m_UID, (uint)eActorProp.AP_MAX_HEALTH, OnBloodPropertyChanged);
            }
        }
    }

    void UnRegisterBloodPropertyChangeEvent()
    {
        if (m_SubscriberCurHP != null)
        {
            PropertySubscriberManager.Instance.UnSubscribe(m_SubscriberCurHP);
            m_SubscriberCurHP = null;
        }
        if (m_SubscriberMaxHp != null)
        {
            PropertySubscriberManager.Instance.UnSubscribe(m_SubscriberMaxHp);
            m_SubscriberMaxHp = null;
        }

    }

    public void OnBloodPropertyChanged(uint nProp)
    {
        if (nProp == (uint)(eActorProp.AP_HEALTH))
        {
            UpdateCurHPData();
        }
        else if (nProp == (uint)(eActorProp.AP_MAX_HEALTH))
        {
            UpdateMaxHpData();
        }
        // Redraws after either property, using the cached value of the other one.
        UpdateHPView();
    }

    public void UpdateCurHPData()
    {
        if (m_UID != 0)
        {
            m_CurHP = GHelp.GetEntityNumProp(m_UID, (uint)(eActorProp.AP_HEALTH));
        }
    }

    public void UpdateMaxHpData()
    {
        if (m_UID != 0)
        {
            m_MaxHP = GHelp.GetEntityNumProp(m_UID, (uint)(eActorProp.AP_MAX_HEALTH));
        }
    }

    public void Recycle()
    {
        StopBloodEffect();
        m_UID = 0;

        if (m_FillSprite != null)
        {
            // Zero x scale hides the fill while the object sits in a pool.
            m_FillSprite.transform.localScale = new Vector3(0, 1, 1);
        }
    }

    void UpdateDataAndView()
    {
        UpdateCurHPData();
        UpdateMaxHpData();
        UpdateHPView();
    }

    void UpdateHPView()
    {
        // Skips when max health is zero or less, which avoids dividing by it; 250 of 1000 gives
        // 0.25.
        if (m_MaxHP > 0f)
            SetCurrentHP(m_CurHP / (float)m_MaxHP);
    }

    public IEnumerator ChangeFillAmount()
    {
        bIsChangeFillAmountOn = true;
        moveEffectRect.gameObject.SetActive(true);

        // Steps down each frame: at 0.6 per second and 0.016 s per frame that is 0.0096, so a 0.3
        // drop takes about 31 frames.
        while (m_currentPercent > m_newPercent)
        {
            m_currentPercent -= delayedHurtSpeed * Time.deltaTime;
            Change3DBlood(m_currentPercent);
            var tmpPos = moveEffectRect.anchoredPosition;
            tmpPos.x = m_currentPercent * _MoveLenght + _MoveStart;
            moveEffectRect.anchoredPosition = tmpPos;
            yield return null;
        }
        // The last step can overshoot below the target, so the value is set to it exactly.
        m_currentPercent = m_newPercent;
        moveEffectRect.gameObject.SetActive(false);
        bIsChangeFillAmountOn = false;
    }

    void Change3DBlood(float percent)
    {
        // The scale follows the fraction and the offset moves the sprite left by the lost length,
        // e.g. 0.5 gives x = -0.335 and scale 0.5.
        m_FillSprite.transform.localPosition = new Vector3(_HPLenght * percent - _HPLenght, m_FillSprite.transform.localPosition.y, m_FillSprite.transform.localPosition.z);
        m_FillSprite.transform.localScale = new Vector3(percent, 1, 1);
    }

}
