/*
 * Shows both sides' starting values at the opening of a battle and highlights the larger one.
 * SetValue writes both labels. Reset shows both backgrounds and plays their transform tweens
 * forward. PlayUIEffect parses the labels and starts the winning side's sprite animation and scale
 * tween. Hide rewinds the transform tweens and hides both backgrounds.
 */
using UnityEngine;

//每场战斗双方最初血量展示;
namespace Battle
{
	public class FirstAttack : MonoBehaviour {

		//攻方值;
		public UILabel mAttackerValue;
		//守方值;
		public UILabel mDefenderValue;
		
		//攻方缩放动画;
		public TweenScale mAttackerScale;
		//守方缩放动画;
		public TweenScale mDefenderScale;
		//攻方背景图;
		public GameObject mAttacker;
		//守方背景图;
		public GameObject mDefender;

		public GameObject mAttackerAnim;
		public GameObject mDefenderAnim;
		
		// Use this for initialization
		void Start ()
        {	
		}
		
		// Update is called once per frame
		void Update ()
        {
		}

        /// <summary>
        /// Clearing delay makes the reverse start at once instead of waiting out the tween's
        /// configured delay again.
        /// </summary>
        public void AttackerScaleFinish()
        {
            mAttackerScale.delay = 0f;
            mAttackerScale.PlayReverse();
        }
        public void DefenderScaleFinish()
        {
            mDefenderScale.delay = 0f;
            mDefenderScale.PlayReverse();
        }
        //播放双方最初血量展示动画结束后隐藏背景;
        public void PlayUIEffect()
        {
            // Skips the first three characters of each label and parses the rest as an integer, so
            // SetValue must have stored text in that form; for example "abc150" gives 150. Text
            // shorter than three characters or a non-numeric remainder makes Substring or
            // int.Parse throw.
            int attacker = int.Parse(mAttackerValue.text.Substring(3));
            int defender = int.Parse(mDefenderValue.text.Substring(3));
            // Ties go to the attacker: values 150 and 150 play the attacker's animation and scale,
            // and the defender's stay hidden.
            if (attacker >= defender)
            {
                mAttackerAnim.SetActive(true);
                UISpriteAnimation mAnim = mAttackerAnim.GetComponent<UISpriteAnimation>();
                if (mAnim != null)
                {
                    mAnim.Reset();
                }
                // Rewinding tweenFactor to 0 makes PlayForward start from the beginning even if an
                // earlier run left the tween part-way or finished.
                mAttackerScale.tweenFactor = 0;
                mAttackerScale.PlayForward();
            }
            else
            {
                mDefenderAnim.SetActive(true);
                UISpriteAnimation mAnim = mDefenderAnim.GetComponent<UISpriteAnimation>();
                if (mAnim != null)
                {
                    mAnim.Reset();
                }
                mDefenderScale.tweenFactor = 0;
                mDefenderScale.PlayForward();
            }
        }

		public void SetValue(string attackerValue, string defenderValue){
			mAttackerValue.text = attackerValue;
			mDefenderValue.text = defenderValue;
		}

        public void Reset()
        {
            // Hides the highlight animations that PlayUIEffect may have switched on, so the next
            // PlayUIEffect shows only its own winner.
            mAttackerAnim.SetActive(false);
            mAttacker.SetActive(true);
            TweenTransform[] mAttackerTweens = mAttacker.GetComponents<TweenTransform>();
            if (mAttackerTweens != null)
            {
                foreach (var temp in mAttackerTweens)
                {
                    temp.PlayForward();
                }
            }
            mDefenderAnim.SetActive(false);
            mDefender.SetActive(true);
            TweenTransform[] mDefenderTweens = mDefender.GetComponents<TweenTransform>();
            if (mDefenderTweens != null)
            {
                foreach (var temp in mDefenderTweens)
                {
                    temp.PlayForward();
                }
            }
        }

        public void Hide()
        {
            TweenTransform[] mAttackerTweens = mAttacker.GetComponents<TweenTransform>();
            if (mAttackerTweens != null)
            {
                foreach (var temp in mAttackerTweens)
                {
                    // Rewinding to the start before hiding means the next Reset plays the
                    // transform tweens forward from their beginning.
                    temp.ResetToBeginning();
                }
            }
            mAttacker.SetActive(false);
            mDefender.SetActive(false);
            TweenTransform[] mDefenderTweens = mDefender.GetComponents<TweenTransform>();
            if (mDefenderTweens != null)
            {
                foreach (var temp in mDefenderTweens)
                {
                    temp.ResetToBeginning();
                }
            }
        }
	}
}
