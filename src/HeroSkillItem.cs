/*
 * Drives one hero's skill slot in the battle HUD. InitData binds a HeroSkillInfo and loads its
 * icon, and setters toggle the death tint, forbid mask, selection pose, spell flash and full-anger
 * effects. Update animates the anger bar through the UTweenFloat that SetAngerValue starts, and it
 * shows an order badge when this hero is in HeroSkillMgr's selected list. Update reads
 * mHeroSkillInfo whenever that list is non-empty, so InitData must have run by then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Battle;

/// <summary>
/// 横列单位行为类
/// </summary>
public class HeroSkillItem : MonoBehaviour
{
    private UILabel AngLabel;
    private UISprite AngSprite;
    //何时开启通用技能解析模式
    //技能UI模块所有操作：
    //1、选中技能，
    //2、释放技能，
    //3、怒气变化，
    //4、死亡，
    //5、禁用

    //禁用蒙版;
    public GameObject mForbid;
    //选中
    public GameObject mSelectAnim;
    //释放技能;
    public GameObject mSpellAnim;
    //满怒气
    public GameObject mAngerAnim;
    //头像
    public UISprite mHeroIcon;
    public UISprite mHeroIconBG;
    //怒气进度条
    public UISprite mAngerFGSprite;
    //怒气头部流动光效;
    public GameObject mAngerBarAnim;
    //深度;
    public UISprite mDepthSprite;

    //是否显示怒气动画;
    private bool mhasAnger;
    private HeroSkillInfo mHeroSkillInfo;
    //当前怒气值
    private float mAngerBarValue = float.MinValue;
    private UTweenFloat mAngerBarTween = new UTweenFloat();


    private bool AngLabelbol = false;
    /// <summary>
    /// Played once when the hero first becomes full of anger; ResetAngerBarRate swaps in
    /// AngerAnimResNext and loops it.
    /// </summary>
    private string[] AngerAnimResFront =
    {
        "UIEffect100907_0",
        "UIEffect100907_1",
        "UIEffect100907_2",
        "UIEffect100907_3",
    };

    private string[] AngerAnimResNext =
    {
        "UIEffect100902_0",
        "UIEffect100902_1",
        "UIEffect100902_2",
        "UIEffect100902_3",
        "UIEffect100902_4"
    };

    private static Vector4 mTempVec4 = new Vector4();

    /// <summary>
    /// Turning the label object off and on makes its components run their disable and enable
    /// callbacks again; it does nothing before Start has found the label.
    /// </summary>
    public void OverMove()
    {
        if (AngLabel!=null) {
            AngLabel.gameObject.SetActive(false);
            AngLabel.gameObject.SetActive(true);
        }
    }

    void Start()
    {
        // Finds the order badge under child "Lab" and its sprite under "Lab/LabSpr"; if either is
        // missing, Update skips the badge.
        AngLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Lab");

        AngSprite = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Lab/LabSpr");

        UISpriteAnimationEx mAnim = mSelectAnim.GetComponent<UISpriteAnimationEx>();
        if (mAnim != null)
        {
            mAnim.framesPerSecond = 8;
            mAnim.loop = true;
        }
        UISpriteAnimationEx spellAnim = mSpellAnim.GetComponent<UISpriteAnimationEx>();
        if (spellAnim != null)
        {
            spellAnim.framesPerSecond = 8;
            spellAnim.loop = false;
        }
        UISpriteAnimationEx angerAnim = mAngerAnim.GetComponent<UISpriteAnimationEx>();
        if (angerAnim != null)
        {
            angerAnim.framesPerSecond = 8;
            angerAnim.loop = false;
        }
        UISpriteAnimationEx angerBarAnim = mAngerBarAnim.GetComponent<UISpriteAnimationEx>();
        if (angerBarAnim != null)
        {
            angerBarAnim.framesPerSecond = 8;
            angerBarAnim.loop = true;
        }

        

    }
    void Update()
    {
        //更新怒气值进度;
        if (mAngerBarTween.IsChanging())
        {
            mAngerBarTween.Update();
            // drawRegion holds left, bottom, right and top as fractions of the sprite, so the
            // tween value is the right edge: 0.25 draws the left quarter of the bar. A value
            // within float.Epsilon of zero hides the sprite object instead.
            mTempVec4.Set(0, 0, mAngerBarTween.current, 1);
            mAngerFGSprite.drawRegion = mTempVec4;
            if (Mathf.Abs(mAngerBarTween.current) < float.Epsilon)
            {
                mAngerFGSprite.gameObject.SetActive(false);
            }
            else
            {
                mAngerFGSprite.gameObject.SetActive(true);
            }
            mAngerBarTween.CheckFinish();
        }


        if (AngLabel != null && AngSprite!=null) {

            AngLabelbol = false;
            // The badge follows the order of the selected list: the hero at index 0 gets sprite
            // Fight_1 and index 1 gets Fight_2. The text is cleared so only the sprite shows, and
            // a hero not in the list has the badge hidden.
            for (int i = 0; i < HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Count; i++)
            {

                if (HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo[i].mHeroID == mHeroSkillInfo.mHeroID)
                {
                    AngLabelbol = true;
                    AngLabel.gameObject.SetActive(true);
                    AngLabel.text = null;
                    AngSprite.spriteName = "Fight_"+(i+1);

                    AngSprite.MakePixelPerfect();

                }
            }
            if (!AngLabelbol)
            {
                AngLabel.gameObject.SetActive(false);
            }

        }

        
        
    }

    //初始化
    public void InitData(HeroSkillInfo obj)
    {
        // The icon comes from the monster table when the hero ID is a monster key, otherwise from
        // the hero table.
        mHeroSkillInfo = obj;

        if (DBStore.instance.MonsterBaseDic().ContainsKey((int)obj.mHeroID))
        {
            MonsterBase mb = DBStore.instance.getMonsterBase((int)obj.mHeroID);
            mHeroIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(mb.HeroIcon);
            mHeroIcon.spriteName = mb.HeroIcon;
        }
        else
        {
            SanGuo.DB.Hero hero = DBStore.instance.getHero((int)obj.mHeroID);
            mHeroIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(hero.Icon);
            mHeroIcon.spriteName = hero.Icon;
        }
    }

    public void InitHead()
    {
        mHeroIcon.color = Color.white;
    }

    //设置武将死亡状态;
    public void SetDeath(bool value)
    {
        // Death is kept only as the icon tint, because HasDeath compares the icon colour to black;
        // InitHead, which sets it white, therefore also clears death as HasDeath sees it.
        Color temp = value ? Color.black : Color.white;
        mHeroIcon.color = temp;
        mHeroIconBG.color = temp;
    }

    public bool HasDeath()
    {
        return mHeroIcon.color == Color.black;
    }

    //设置武将禁用状态;
    public void SetForbid(bool value)
    {
        mForbid.SetActive(value);
        TweenAlpha mTweenAlpha = mForbid.GetComponent<TweenAlpha>();
        if (mTweenAlpha != null) {
            mTweenAlpha.ResetToBeginning();
            mTweenAlpha.PlayForward();
        }
    }

    public bool HasForbid()
    {
        return mForbid.activeSelf;
    }

    //设置武将选中状态;
    public void SetSelect(bool value)
    {
        // Selecting plays the slot's position and scale tweens forward, and deselecting plays them
        // in reverse. HasSelect reads this animation's active state, not HeroSkillMgr's Selected
        // flag.
        mSelectAnim.SetActive(value);
        if (value == true)
        {
            TweenPosition mTweenPos = this.gameObject.GetComponent<TweenPosition>();
            if (mTweenPos != null)
            {
                mTweenPos.PlayForward();
            }
            TweenScale mTweenScale = this.gameObject.GetComponent<TweenScale>();
            if (mTweenScale != null)
            {
                mTweenScale.PlayForward();
            }
        }
        else
        {
            TweenPosition mTweenPos = this.gameObject.GetComponent<TweenPosition>();
            if (mTweenPos != null)
            {
                mTweenPos.PlayReverse();
            }
            TweenScale mTweenScale = this.gameObject.GetComponent<TweenScale>();
            if (mTweenScale != null)
            {
                mTweenScale.PlayReverse();
            }
        }
    }

    public bool HasSelect()
    {
        return mSelectAnim.activeSelf;
    }

    //释放与战报播完技能;
    public void SpellSkill(bool value = false)
    {
        // The default false just hides the spell animation. True restarts it and schedules
        // FinishSpell by name after one second of scaled time, so renaming FinishSpell breaks that
        // call.
        mSpellAnim.SetActive(value);
        if (value == true)
        {
            UISpriteAnimationEx mAnim = mSpellAnim.GetComponent<UISpriteAnimationEx>();
            mAnim.Reset();
            //1秒钟关闭播放技能动画;
            this.Invoke("FinishSpell", 1.0f);
        }
    }
    public void FinishSpell()
    {
        mSpellAnim.SetActive(false);
        // If the slot is still selected, the hero is removed from HeroSkillMgr's selected list,
        // its Selected flag is cleared and its pose is reversed; an unselected slot only hides the
        // animation.
        if (HasSelect())
        {
            if (Battle.BattleHudSys.BattleDebugSign)
            {
                Debug.Log("释放完成" + mHeroSkillInfo.mHeroID);
            }
            HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Remove(mHeroSkillInfo);
            mHeroSkillInfo.mStatus &= ~HeroSkillItemStatus.Selected;
            SetSelect(false);
        }
    }

    public void SetAnger(bool value)
    {
        // Acts only when the value changes, so repeated calls do not restart the full-anger
        // animation. Turning anger off hides the flowing bar effect but leaves the bar value
        // alone.
        if (mhasAnger != value)
        {
            mhasAnger = value;
            mAngerAnim.SetActive(value);
            if (value)
            {
                UISpriteAnimationEx mAnim = mAngerAnim.GetComponent<UISpriteAnimationEx>();
                mAnim.mSpriteNames = new List<string>(AngerAnimResFront);
                mAnim.loop = false;
                mAnim.Reset();
            }
            else
            {
                mAngerBarAnim.SetActive(false);
            }
        }
    }

    public bool HasAnger()
    {
        return mhasAnger;
    }

    public void SetAngerValue(float value)
    {
        mAngerBarTween.from = mAngerBarValue;
        mAngerBarTween.to = value;
        // Reaching zero takes 0.4 seconds and any other target 0.5. The target is passed as user
        // data so ChangeFinishDelegate can store it when the tween ends.
        float duration = Mathf.Abs(value) < float.Epsilon ? 0.4f : 0.5f;
        mAngerBarTween.Start(duration, true, UTween.TweenMode.Linear, ChangeFinishDelegate, value);
    }

    public void ChangeFinishDelegate(System.Object userData)
    {
        mAngerBarValue = (float)userData;
        if (Mathf.Abs(mAngerBarValue) < float.Epsilon)
        {
            mAngerFGSprite.gameObject.SetActive(false);
        }
    }

    public bool HasAngerTween()
    {
        return mAngerBarTween.IsChanging();
    }

    public float GetAngerValue()
    {
        return mAngerBarValue;
    }

    public void ResetAngerBarRate()
    {
        // Does nothing unless anger was last set on. In that case it shows the looping bar flow
        // and switches the full-anger animation to the looping second sequence.
        if (HasAnger())
        {
            mAngerBarAnim.SetActive(true);
            UISpriteAnimationEx mAnimBar = mAngerBarAnim.GetComponent<UISpriteAnimationEx>();
            mAnimBar.Reset();
            //将满怒图播放按前后顺序播放;
            UISpriteAnimationEx mAnim = mAngerAnim.GetComponent<UISpriteAnimationEx>();
            mAnim.mSpriteNames = new List<string>(AngerAnimResNext);
            mAnim.loop = true;
            mAnim.Reset();
        }
    }

    public void SetDepth(int value)
    {
        mDepthSprite.depth = value;
    }
}
