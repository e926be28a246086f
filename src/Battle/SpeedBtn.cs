/*
 * Battle speed button that sets Time.timeScale to one of three static multipliers and keeps the
 * player's choice in PlayerPrefs, under a key made from the user ID followed by "BattleSpeed".
 * Init wires the click handler and loads the saved speed into msStoredSpeed, a static field shared
 * by every instance. Init then calls SetInUse, which is where the speed first reaches
 * Time.timeScale. Each click cycles the speed within the tier allowed by BattleGlobal.mFightSpeed
 * and saves it, and Update keeps the sprite animation rate in step with the current speed. A
 * hand-tip guide stays visible until the player first raises the speed above the lowest level.
 */
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

namespace Battle
{
    /**
     * \ingroup Battle
     * \brief 倍速按钮
     */
    public class SpeedBtn : MonoBehaviour
    {
        public UIEventListener btnEvtListener;
        public UILabel UILable;                                       // 倍速计数显示
        public UISpriteAnimationEx SpriteAnim;
        public UISprite AutoSprite;
        public GameObject uiHandTip;

        /// <summary>
        /// The three selectable time scales sit 0.3 apart, so the ±0.1 windows used with speedJ
        /// never overlap: 1.3 covers 1.2–1.4 and 1.6 covers 1.5–1.7. Levels 1–3 are shown on the
        /// label as "x1" to "x3".
        /// </summary>
        public static float speed1 = 1.3f;
        public static float speed2 = 1.6f;
        public static float speed3 = 1.9f;

        public BattleHudSys mBattleHudSys;

        /// <summary>
        /// Suffix added to the player's user ID to build the PlayerPrefs key, so each account on a
        /// device keeps its own speed.
        /// </summary>
        private static string msSpeedKey = "BattleSpeed";

        /// <summary>
        /// Starts false so that the first SetInUse(true, ...) call from Init counts as a change and
        /// applies the stored speed. SetInUse ignores calls that repeat the current state.
        /// </summary>
        private bool mInUse = false;                                    // 是否在战斗中可用
        private GameObject mCachedGameobj;
        public GameObject cachedGameobj
        {
            get { return mCachedGameobj; }
        }

        /// <summary>
        /// The value is static, so it outlives a single button and is shared by all of them. It
        /// stays 0 until LoadStoredSpeed runs.
        /// </summary>
        private static float msStoredSpeed = 0;                       // 静态变量，保留当前设置的倍速
        public static float storedSpeed
        {
            get { return msStoredSpeed; }
        }

        /// <summary>
        /// Tolerance used when matching msStoredSpeed to a level in SetInUse and the click handler.
        /// For example, 1.35 still counts as speed1 because |1.35 − 1.3| ≤ 0.1.
        /// </summary>
        private float speedJ = 0.1f;                                  // 浮点数最小单位值，值相等判断
        private Vector3 mTmpBackVec3 = Vector3.back;


        /// <summary>
        /// Maps the current speed to a frame rate: speed1 → 8, speed2 → 16 and speed3 → 24 frames
        /// per second. Because of the frame-rate check, Reset runs only on the frame the speed
        /// changes. The match uses float.Epsilon, so only an exact level value changes the
        /// animation; values assigned in this class are copied straight from the level fields.
        /// </summary>
        private void Update()
        {
            if(Mathf.Abs(msStoredSpeed - speed1) < float.Epsilon && SpriteAnim.framesPerSecond != 8)
            {
                SpriteAnim.framesPerSecond = 8;
                SpriteAnim.Reset();
            }
            else if (Mathf.Abs(msStoredSpeed - speed2) < float.Epsilon && SpriteAnim.framesPerSecond != 16)
            {
                SpriteAnim.framesPerSecond = 16;
                SpriteAnim.Reset();
            }
            else if (Mathf.Abs(msStoredSpeed - speed3) < float.Epsilon && SpriteAnim.framesPerSecond != 24)
            {
                SpriteAnim.framesPerSecond = 24;
                SpriteAnim.Reset();
            }
        }

        /// <summary>
        /// A saved value below speed1 is raised to speed1 (for example, 1.0 becomes 1.3), and a
        /// missing key defaults to speed1. Higher values are kept as saved. A registered
        /// PlayerProxy is needed because the key is built from its user ID.
        /// </summary>
        public static void LoadStoredSpeed()
        {
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            string key = playerProxy.playerBaseInfo.userID.ToString() + msSpeedKey;
            if(PlayerPrefs.HasKey(key))
            {
                msStoredSpeed = PlayerPrefs.GetFloat(key);
                if (msStoredSpeed < speed1)
                {
                    msStoredSpeed = speed1;
                }
            }
            else
            {
                msStoredSpeed = SpeedBtn.speed1;
            }
        }

        public static void SaveSpeed()
        {
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            string key = playerProxy.playerBaseInfo.userID.ToString() + msSpeedKey;
            PlayerPrefs.SetFloat(key, msStoredSpeed);
        }

        /// <summary>
        /// Call this before the button is used. It stores the HUD that the click handler reads,
        /// caches the GameObject that SetActive and Restore use, and loads the speed before
        /// SetInUse applies it.
        /// </summary>
        public void Init(BattleHudSys sys)
        {
            mBattleHudSys = sys;
            mCachedGameobj = this.gameObject;
            btnEvtListener.onClick = new UIEventListener.VoidDelegate(this.onSpeedBtnClick);
            LoadStoredSpeed();
            SetInUse(true, true);

            // While the guide is pending, it is shown only if the speed is still at or below
            // speed1. Otherwise the guide is cancelled and marked done in PlayerPrefs under the
            // user ID plus "hasGuidedSpeedBtn".
            if (BattleGlobal.guideSpeedBtn)
            {
                if (msStoredSpeed <= speed1)
                {
                    showOrHideGuideSpeedBtn(true);
                }
                else
                {
                    BattleGlobal.guideSpeedBtn = false;
                    PlayerProxy _playerProxy;
                    _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    string key = _playerProxy.playerBaseInfo.userID.ToString() + "hasGuidedSpeedBtn"; // 建议: key值长度控制在16位以内。
                    PlayerPrefs.SetInt(key, 1);

                    showOrHideGuideSpeedBtn(false);
                }
            }
            else
            {
                showOrHideGuideSpeedBtn(false);
            }
        }

        /// <summary>
        /// SetInUse returns early when mInUse is already true, so Time.timeScale is reapplied here
        /// only if the button had been taken out of use.
        /// </summary>
        public void Restore()
        {
            // 解决玩家正在引导过程中，被系统踢出游戏的问题。
            BattleGlobal.guideSpeedBtn = false;
            showOrHideGuideSpeedBtn(false);

            mCachedGameobj.SetActive(true);
            SetInUse(true, true);
        }

        /// <summary>
        /// On a change to in use, this applies the stored speed and derives the label count from
        /// it, falling back to 1 when no level lies within speedJ. On a change to not in use, time
        /// runs at speed1 and the count is 1. The label is rewritten only when changeUI is true.
        /// </summary>
        public void SetInUse(bool inUse, bool changeUI = false)
        {

            if (mInUse != inUse)
            {
                int iClickedCount = 1;
                mInUse = inUse;
                if (inUse)
                {
                    Time.timeScale = msStoredSpeed;
                    if (Mathf.Abs(msStoredSpeed - speed1) <= speedJ)
                    {
                        iClickedCount = 1;
                    }
                    else if (Mathf.Abs(msStoredSpeed - speed2) <= speedJ)
                    {
                        iClickedCount = 2;
                    }
                    else if (Mathf.Abs(msStoredSpeed - speed3) <= speedJ)
                    {
                        iClickedCount = 3;
                    }
                }
                else
                {
					Time.timeScale = SpeedBtn.speed1;
					iClickedCount=1;
                }

                if (changeUI)
                {
                    UILable.text = "x" + iClickedCount.ToString();
                    UILable.depth = 10;
                }
            }
        }

        public void SetActive(bool active)
        {
            if (mCachedGameobj.activeSelf != active)
            {
                mCachedGameobj.SetActive(active);
            }
        }

		/// <summary>
		/// Only works while the button is in use. A level other than 1–3 leaves the speed unchanged
		/// and shows "x1". This method does not call SaveSpeed, so the choice is not persisted.
		/// </summary>
		public void SetSpeed(int level )
		{
			if (mInUse)
			{
				int iClickedCount=1;
				if(level==1)
				{
					msStoredSpeed = speed1;
					iClickedCount=1;
				}
				else if(level==2)
				{
					msStoredSpeed = speed2;
					iClickedCount=2;
				}
				else if(level==3)
				{
					msStoredSpeed = speed3;
					iClickedCount=3;
				}
				UILable.text = "x" + iClickedCount.ToString();
				UILable.MakePixelPerfect();
				Time.timeScale = msStoredSpeed;        		
			}
		}
       

        /**
         * \brief 倍速按钮的点击处理，按已开放的倍速等级循环切换倍速
         */
        private void onSpeedBtnClick(GameObject go)
        {
            // Hides the HUD's hand tip, which is a different object from this button's uiHandTip,
            // and resets the button depth through the HUD's speedBtn reference.
            if (mBattleHudSys.uiHandTip.activeSelf)
            {
                mBattleHudSys.speedBtn.SetDepth(0);
                mBattleHudSys.uiHandTip.SetActive(false);
            }

            int iClickedCount = 1;
            // With no speed tier unlocked, the speed never changes: the system sound plays and a
            // SHOWDIALOG notification carries the localized "FightSpeedBT" text.
            if (BattleGlobal.mFightSpeed == BattleGlobal.FightSpeedType.None) // 等级不足
            {
                // 没开启倍数加速功能
                AudioManager audioManager = Game.GetAudioManager();
                audioManager.PlayUIAudio((int)AudioManager.SoundIDUI.BT_SYS);
                string dialogContent = Game.GetLanguageByKey("FightSpeedBT");
                Facade.Instance.SendNotification((int)DialogEvent.SHOWDIALOG, dialogContent);
            }
            else
            {
                // Tier 1 toggles between speed1 and speed2, and stepping back to speed1 also shows
                // the "FightSpeedBT2" dialog. The first raise above speed1 ends the guide and
                // records it in PlayerPrefs.
                if (BattleGlobal.mFightSpeed == BattleGlobal.FightSpeedType.FightSpeedLV1)
                {
                    if (mInUse)
                    {
                        if (Mathf.Abs(msStoredSpeed - speed1) <= speedJ)
                        {
                            msStoredSpeed = speed2;
                            iClickedCount = 2;
                            if (BattleGlobal.guideSpeedBtn)
                            {
                                showOrHideGuideSpeedBtn(false);
                                BattleGlobal.guideSpeedBtn = false;
                                PlayerProxy _playerProxy;
                                _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                                string key = _playerProxy.playerBaseInfo.userID.ToString() + "hasGuidedSpeedBtn"; // 建议: key值长度控制在16位以内。
                                PlayerPrefs.SetInt(key, 1);
                            }
                        }
                        else if (Mathf.Abs(msStoredSpeed - speed2) <= speedJ)
                        {
                            msStoredSpeed = speed1;
                            iClickedCount = 1;
                            string dialogContent = Game.GetLanguageByKey("FightSpeedBT2");
                            Facade.Instance.SendNotification((int)DialogEvent.SHOWDIALOG, dialogContent);
                        }

                        // The label, Time.timeScale and the saved value are updated together, so
                        // the display, the running speed and the next LoadStoredSpeed all agree.
                        UILable.text = "x" + iClickedCount.ToString();
                        UILable.MakePixelPerfect();
                        Time.timeScale = msStoredSpeed;
                        SaveSpeed();
                    }
                    else
                    {
                        Debug.Log("mInUse == false!!!!!!!!!!!");
                    }

                    AudioManager audioManager = Game.GetAudioManager();
                    audioManager.PlayUIAudio((int)AudioManager.SoundIDUI.BT_COMMON);
                }
                else if (BattleGlobal.mFightSpeed == BattleGlobal.FightSpeedType.FightSpeedLV2)
                {
                    if (mInUse)
                    {
                        if (Mathf.Abs(msStoredSpeed - speed1) <= speedJ)
                        {
                            msStoredSpeed = speed2;
                            iClickedCount = 2;
                            if (BattleGlobal.guideSpeedBtn)
                            {
                                showOrHideGuideSpeedBtn(false);
                                BattleGlobal.guideSpeedBtn = false;
                                PlayerProxy _playerProxy;
                                _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                                string key = _playerProxy.playerBaseInfo.userID.ToString() + "hasGuidedSpeedBtn"; // 建议: key值长度控制在16位以内。
                                PlayerPrefs.SetInt(key, 1);
                            }
                        }
                        else if (Mathf.Abs(msStoredSpeed - speed2) <= speedJ)
                        {
                            msStoredSpeed = speed3;
                            iClickedCount = 3;
                        }
                        else if (Mathf.Abs(msStoredSpeed - speed3) <= speedJ)
                        {
                            msStoredSpeed = speed1;
                            iClickedCount = 1;
                        }
                        else
                        {
                            // Reached when the stored speed lies within speedJ of no level. The
                            // value is logged and saved unchanged.
                            Debug.Log("***********spriteNumber = "+ iClickedCount +"//msStoredSpeed = "+ msStoredSpeed);
                        }
                        UILable.text = "x" + iClickedCount.ToString();
                        UILable.MakePixelPerfect();
                        Time.timeScale = msStoredSpeed;
                        SaveSpeed();
                    }
                    else
                    {
                        Debug.Log("mInUse == false!!!!!!!!!!!");
                    }

                    AudioManager audioManager = Game.GetAudioManager();
                    audioManager.PlayUIAudio((int)AudioManager.SoundIDUI.BT_COMMON);
                }
            }
        }

        void showOrHideGuideSpeedBtn(bool show)
        {
            uiHandTip.SetActive(show);
        }

        public void SetDepth(int value)
        {
            AutoSprite.depth = value;
        }
    }
}
