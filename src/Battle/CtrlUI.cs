/*
 * Runs the in-battle control menu. Init must run first: it caches the GameObject and hides the
 * menu. After that, each button handler plays a UI sound and reports which control was pressed
 * through battleCtrlUIBtnClickEvent. Exit and continue also hide the menu before notifying, while
 * audio, music and restart leave it open. RefreshAudioAndMusic redraws the sound and music toggles
 * from the audio manager's current flags.
 */
using UnityEngine;


namespace Battle
{
    public class CtrlUI : MonoBehaviour
    {
        /// <summary>
        /// Values passed to battleCtrlUIBtnClickEvent, one per menu button; listeners can tell the
        /// buttons apart only by this value.
        /// </summary>
        public enum BattleCtrlType
        {
            ExitBattle,
            BattleAudio,
            BattleMusic,
            ContinueBattle,
            ReStartBattle,
        }
        public delegate void BattleCtrlUIBtnClickDelegate(BattleCtrlType theType);
        /// <summary>
        /// Raised by the click handlers after the UI sound. With no subscriber, a click only plays
        /// the sound and, for exit and continue, hides the menu.
        /// </summary>
        public event BattleCtrlUIBtnClickDelegate battleCtrlUIBtnClickEvent = null;
        //当前控制菜单是否激活;
        private GameObject cachedGameObject;
        //退出战斗按钮UIButton组件;
        public UIButton exitBattleBtn;
        //开启关闭战斗音效;
        public UISprite battleAudioSprite;
        public UILabel audioLabel;
        //开启关闭战斗音乐;
        public UISprite battleMusicSprite;
        public UILabel musicLabel;
        //继续回战UIButton组件;
        public UIButton continueBattleBtn;

        /// <summary>
        /// Must run before SetActive or any click handler, since both read cachedGameObject, which
        /// stays null until here. When BattleGlobal.disableExitBtn is set, the exit button is drawn
        /// disabled and its BoxCollider is turned off so it stops receiving clicks.
        /// </summary>
        public void Init()
        {
            cachedGameObject = gameObject;
            //默认情况下先把Ctrl菜单组件隐藏;
            this.SetActive(false);
            if (BattleGlobal.disableExitBtn)
            {
                exitBattleBtn.state = UIButtonColor.State.Disabled;
                exitBattleBtn.GetComponent<BoxCollider>().enabled = false;
            }
        }

        /// <summary>
        /// Checking activeSelf first means a repeated call with the same value does not call
        /// SetActive again.
        /// </summary>
        public void SetActive(bool active)
        {
            if (cachedGameObject.activeSelf != active)
            {
                cachedGameObject.SetActive(active);
            }
        }

        /// <summary>
        /// An enabled channel gets a white sprite and an outlined label; a disabled one gets a
        /// black sprite and a plain label. The click handlers never call this, so the toggles
        /// change only when it is called again.
        /// </summary>
        public void RefreshAudioAndMusic()
        {
            AudioManager mAudioManager = Game.GetAudioManager();
            //关于游戏音效设置;
            if (mAudioManager.isPlayEffectAudio)
            {
                battleAudioSprite.color = Color.white;
                audioLabel.text = Game.GetLanguageByKey("OpenBattleAudioEffectBT");
                audioLabel.effectStyle = UILabel.Effect.Outline;
            }
            else
            {
                battleAudioSprite.color = Color.black;
                audioLabel.text = Game.GetLanguageByKey("CloseBattleAudioEffectBT");
                audioLabel.effectStyle = UILabel.Effect.None;
            }
            //关于游戏音乐设置; 
            if (mAudioManager.isPlayMusic)
            {
                battleMusicSprite.color = Color.white;
                musicLabel.text = Game.GetLanguageByKey("OpenBattleAudioBT");
                musicLabel.effectStyle = UILabel.Effect.Outline;
            }
            else
            {
                battleMusicSprite.color = Color.black;
                musicLabel.text = Game.GetLanguageByKey("CloseBattleAudioBT");
                musicLabel.effectStyle = UILabel.Effect.None;
            }
        }

        #region 对于事件响应处理;
        public void onExitBtnClick()
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The menu is hidden before the event is raised, so a listener that shows it again is
            // not undone afterwards.
            this.SetActive(false);
            if (battleCtrlUIBtnClickEvent != null)
            {
                battleCtrlUIBtnClickEvent(BattleCtrlType.ExitBattle);
            }
            
        }

        public void onAudioBtnClick()
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (battleCtrlUIBtnClickEvent != null)
            {
                battleCtrlUIBtnClickEvent(BattleCtrlType.BattleAudio);
            }
        }

        public void onMusicBtnClick()
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (battleCtrlUIBtnClickEvent != null)
            {
                battleCtrlUIBtnClickEvent(BattleCtrlType.BattleMusic);
            }
        }

        public void onContinueBtnClick()
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            this.SetActive(false);
            if (battleCtrlUIBtnClickEvent != null)
            {
                battleCtrlUIBtnClickEvent(BattleCtrlType.ContinueBattle);
            }
        }

        public void onReStartBtnClick()
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (battleCtrlUIBtnClickEvent != null)
            {
                battleCtrlUIBtnClickEvent(BattleCtrlType.ReStartBattle);
            }
        }
        #endregion
    }
}
