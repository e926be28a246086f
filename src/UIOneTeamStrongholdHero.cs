/*
 * Drives one hero's animation in a paired fight. A hero can point at an opponent through
 * HowIsEnemy, and state changes spread across the pair. A hero entering Die sets its opponent to
 * Win, one entering Win sets its opponent to Die, and OverMove sets both to Attack. Calls made
 * before an Animation is assigned are remembered in two flags and replayed by GetAnimation. Update
 * keeps the attack looping, returns a winner to Normal and hides a dead hero once their clips are
 * nearly finished.
 */
using UnityEngine;

public class UIOneTeamStrongholdHero : MonoBehaviour
{
    public enum HeroState
    {
        Normal = 1,// 空闲，还有不要攻击的
        Run = 2,
        Die = 3,
        Attack = 4,
        Win = 5,
        Nobody = 6,
    }

    /// <summary>
    /// The link does not have to point both ways. DoDie checks whether the opponent points back at
    /// this hero.
    /// </summary>
    public UIOneTeamStrongholdHero HowIsEnemy;
    public HeroState state;

    public Animation anim;
    public bool Do;

    /// <summary>
    /// hasgofirst records a DoDie and hasgo records a Dostate made while anim was null.
    /// GetAnimation replays the DoDie first if both are set.
    /// </summary>
    bool hasgofirst = false;
    bool hasgo = false;


    public void Dostate(HeroState da)
    {
        state = da;
        Dostate();
    }
    public void DoDie()
    {
        // 标志位用来解决没有 anim时，先记下，拿到 anim 后再补执行
        if (anim == null)
        {
            if (!hasgofirst)
            {
                hasgofirst = true;
            }
            return;
        }

        // If the opponent points at some other hero, the death goes to the opponent instead. For
        // example, if A points at B and B points at C, A.DoDie calls B.DoDie.
        if(HowIsEnemy != null && HowIsEnemy.HowIsEnemy != this)
        {
            HowIsEnemy.DoDie();
            return;
        }

        hasgo = false;
        state = HeroState.Die;
        anim.Play("Die");
        // This jumps to the last frame of Die, so the hero appears already dead without the clip
        // playing through.
        anim["Die"].normalizedTime = 1;
    }

    public void GetAnimation()
    {
        if (hasgofirst)
        {
            DoDie();
            hasgofirst = false;
        }
        else if (hasgo)
        {
            Dostate();
            hasgo = false;
        }
    }

    public void Dostate()
    {
        if (anim == null)
        {
            if (!hasgo)
            {
                hasgo = true;
            }
            return;
        }

        // 重置
        if (gameObject.GetComponent<TweenPosition>() != null && state != HeroState.Run)
        {
            // Any leftover movement tween is removed for every state except Run.
            Destroy(gameObject.GetComponent<TweenPosition>());
        }

        // Die, Attack and Win cross-fade to their own clip but set Idle as the default clip. Die
        // and Win only push the opponent to the opposite state if it is not already there, which
        // stops the two heroes from calling each other forever.
        switch (state)
        {
            case HeroState.Normal:
                anim.CrossFade("Idle");
                anim.clip = anim.GetClip("Idle");
                break;
            case HeroState.Run:
                anim.CrossFade("Run");
                anim.clip = anim.GetClip("Run");
                break;
            case HeroState.Die:
                anim.CrossFade("Die");
                anim.clip = anim.GetClip("Idle");
                if(HowIsEnemy != null && HowIsEnemy.state != HeroState.Win)
                {
                    HowIsEnemy.Dostate(HeroState.Win);
                }
                
                break;
            case HeroState.Attack:
                anim.CrossFade("Attack01");
                anim.clip = anim.GetClip("Idle");
                break;
            case HeroState.Win:
                if (HowIsEnemy != null)
                {
                    if (HowIsEnemy.state != HeroState.Die)
                    {
                        HowIsEnemy.Dostate(HeroState.Die);
                    }
                }
                else
                {
                    Debug.LogWarning("HowIsEnemy == null");
                }
                anim.CrossFade("SpeIdle");
                anim.clip = anim.GetClip("Idle");
                break;
            case HeroState.Nobody:
                gameObject.SetActive(false);
                break;
        }
    }


    void Start()
    {
    }
    void Update()
    {
        // Do is a one-shot trigger: it is cleared and the current state is applied once.
        if (Do)
        {
            Do = false;
            Dostate();
        }
        if (anim != null)
        {
            // While attacking, Attack01 is faded in and queued again whenever Idle is playing,
            // which keeps the attack looping.
            if (state == HeroState.Attack && anim.IsPlaying("Idle"))
            {
                anim.CrossFade("Attack01");
                anim.PlayQueued("Attack01");
            }
            // At 90% of Attack01, Idle is queued, which lets the branch above restart the attack.
            // At 95% of SpeIdle a winner goes back to Normal. At 95% of Die, a hero with an
            // opponent is hidden.
            if (AnimationStillPlaying("Attack01", 0.9f) && state == HeroState.Attack)
            {
                anim.PlayQueued("Idle");
            }
            else if (AnimationStillPlaying("SpeIdle", 0.95f) && state == HeroState.Win)
            {
                Dostate(HeroState.Normal);
            }
            else if (AnimationStillPlaying("Die", 0.95f) && state == HeroState.Die && HowIsEnemy != null)
            {
                gameObject.SetActive(false);
            }
        }
    }
    public void OverMove()
    {
        if (HowIsEnemy != null)
        {
            HowIsEnemy.Dostate(HeroState.Attack);
        }
        else
        {
            Debug.LogWarning("HowIsEnemy == null");
        }

        // The opponent is switched to Attack first, then this hero.
        state = HeroState.Attack;
        Dostate(HeroState.Attack);
    }
    bool AnimationStillPlaying(string animationName)
    {
        return AnimationStillPlaying(animationName, 1);
    }
    bool AnimationStillPlaying(string animationName, float flo)
    {
        // This is true only while the clip is playing and at least flo of it has elapsed; for
        // example, 0.9 means the last tenth.
        return anim.IsPlaying(animationName) && anim[animationName].normalizedTime >= flo;
    }
}
