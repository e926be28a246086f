/*
 * Plays the anger-skill splash. Reset queues the skill's sounds, restarts every child tween and
 * the anger sprite animation, sets the skill name and loads the hero image asynchronously. Update
 * waits about 1.5 seconds of game time from that Reset, then OnAngerAttackHide replays the root
 * object's own TweenPosition. Hide turns the splash off and passes 0 to the callback stored by the
 * last Reset.
 */
using UnityEngine;
using System;

namespace Battle
{
	public class AngerAttack : MonoBehaviour
	{
		public UISpriteAnimation mAngerAnim;
		public UILabel mSkillName;
		public UITexture mHeroTex2D;
		public UITexture mHeroTex2D1;

		 
		private EventDelegate mAngerTweenScaleFinishED;
		private Action<int> mActionFinish;


		/// <summary>
		/// Start time of the current splash; float.MaxValue means the hide has already been
		/// triggered for this Reset.
		/// </summary>
		private float mCurTime=0;
		void Start ()
		{	
			mCurTime=Time.realtimeSinceStartup;
		}
		
		void Update ()
		{	
			// The delay is divided by timeScale so it follows game speed: at timeScale 2 the hide
			// starts after 0.75 seconds instead of 1.5.
			if(RealTime.time-mCurTime>1.5f/Time.timeScale)
			{
				OnAngerAttackHide();
				// Pushing the start time to float.MaxValue keeps the difference negative, so the
				// hide fires only once per Reset.
				mCurTime=float.MaxValue;
			}
        }

		

	    public void Reset(string skillName, string angerHeroIcon, Action<int> callback,int skillid)
        {
            if (SanGuo.DB.DBStore.instance.SkillDic().ContainsKey(skillid))
            {
                SanGuo.DB.Skill skillTable = SanGuo.DB.DBStore.instance.getSkill(skillid);
                // Each sound is played with the delay stored at the same index.
                for (int i = 0; i < skillTable.SkillSound.Count; i++)
                {
                    Game.GetAudioManager().PlayUIAudio(skillTable.SkillSound[i], skillTable.Delay[i]);
                }
            }
            else
            {
                Debug.LogWarning("Skill表里未找到该id = " + skillid);
            }
			mCurTime=Time.realtimeSinceStartup;//赋值获取开始播放时间
		    mActionFinish = callback;
			base.transform.localPosition = Vector3.zero;//对象恢复到原始位置
			
			mSkillName.color = new Color (1, 1, 1, 0);
			mHeroTex2D.transform.localScale = Vector3.zero;//模型恢复原始尺寸
			mHeroTex2D1.transform.localScale = Vector3.zero;//模型恢复原始尺寸
			
			// Cleared so the previous hero's picture is not shown while the new texture loads.
			mHeroTex2D.mainTexture = null;
			mHeroTex2D1.mainTexture = null;

			//重置所有会动的组件，主要是Tween开头的所有东西，把他们的状态设为true
			var tweenPositionList = transform.GetComponentsInChildren<TweenPosition> ();
			foreach (TweenPosition tmp in tweenPositionList) 
			{
				// Tweens on objects named "AngerAttack" are left alone here; the root's
				// TweenPosition is replayed later by OnAngerAttackHide.
				if (tmp.gameObject.name != "AngerAttack") 
				{
					tmp.ResetToBeginning();//此函数把动作从头开始播,但是不开始播放
					tmp.PlayForward();//重新开始播放此Tween
				}
			}
			var tweenAlphaList = transform.GetComponentsInChildren<TweenAlpha> ();
			foreach (TweenAlpha tmp in tweenAlphaList) 
			{
				if (tmp.gameObject.name != "AngerAttack") 
				{
					tmp.ResetToBeginning();//此函数把动作从头开始播,但是不开始播放
					tmp.PlayForward();//重新开始播放此Tween
				}
			}
			var tweenColorList = transform.GetComponentsInChildren<TweenColor> ();
			foreach (TweenColor tmp in tweenColorList) 
			{
				if (tmp.gameObject.name != "AngerAttack") 
				{
					tmp.ResetToBeginning();//此函数把动作从头开始播,但是不开始播放
					tmp.PlayForward();//重新开始播放此Tween
				}
			}
			var tweenScaleList = transform.GetComponentsInChildren<TweenScale> ();
			foreach (TweenScale tmp in tweenScaleList) 
			{
				if (tmp.gameObject.name != "AngerAttack") 
				{
					tmp.ResetToBeginning();//此函数把动作从头开始播,但是不开始播放
					tmp.PlayForward();//重新开始播放此Tween
				}
			}
			
			mAngerAnim.gameObject.SetActive(true);//播放怒气动画
			mAngerAnim.PlayUIEff();//播放怒气动画
			mSkillName.text =skillName;//设置怒气技的名字
			//加载英雄图片
			Game.GetResourceManager().LoadTexture2D(angerHeroIcon, OnFinishAngerHeroTexture2D, null);
		}


		/// <summary>
		/// Load callback: a null object leaves both textures empty, otherwise both UITextures get
		/// the same picture.
		/// </summary>
		void OnFinishAngerHeroTexture2D(string key, UnityEngine.Object obj, object userData)
		{
			if(obj != null)
			{
				mHeroTex2D.mainTexture = (obj as Texture2D);
				mHeroTex2D1.mainTexture = (obj as Texture2D);
			}
		}


		public  void  OnAngerAttackHide()
		{
			// Expects the root object itself to carry a TweenPosition.
			TweenPosition tweenPos= gameObject.GetComponent<TweenPosition>();
			tweenPos.ResetToBeginning();//动画重置
			tweenPos.PlayForward();//播放动画
		}
		//回调函数，怒气技播放完毕后执行
		public void Hide() 
		{
			mAngerAnim.gameObject.SetActive(false);
			gameObject.SetActive(false);
			if (mActionFinish != null)
            {
                mActionFinish(0);
            }
            else if (BattleHudSys.BattleDebugSign)
            {
                Debug.LogWarning("mActionFinish != null");
            }
		}
	}
}
