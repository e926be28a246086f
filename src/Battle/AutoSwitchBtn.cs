/*
 * Drives the auto-battle toggle button. Init wires its click and shifts it aside for low-level
 * players. Set picks the sprite and animation for a SkillOperatorMode. A click plays a sound and
 * raises autoSwitchEvent, so subscribers can change the mode and call Set back.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

namespace Battle
{

	public class AutoSwitchBtn : MonoBehaviour
	{
		public UIEventListener autoSwitchBtnEvtListener;
		public UISprite AutoSprite;
		public UISprite BGSprite;
		public UISpriteAnimationEx SpriteAnim;

		public delegate void AutoSwitchDelegate();
		
		public event AutoSwitchDelegate autoSwitchEvent;

		public void Init()
        {
		    var playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		    // Players at level 1 or below get the button moved 2000 units along -x; it stays
		    // active.
		    if (playerPro.level <= 1)
		    {
                transform.localPosition -= new Vector3(2000f, 0f, 0f);
            }
            autoSwitchBtnEvtListener.onClick = onAutoSwitchBtnClick;
		}
		
		void Update ()
		{

		}
		
		public void Restore()
		{
            // Restore shows the lock sprite and then hides the whole button.
            Set(SkillOperatorMode.RePlay);
            SetActive(false);
        }
		
		public void Set(SkillOperatorMode selectSkillMode)
		{
            switch (selectSkillMode)
			{
                // Only Auto runs the sprite animation, played in reverse at 16 frames per second
                // from its start; the other modes stop it.
                case SkillOperatorMode.Auto:
					NGUITools.SetActive(AutoSprite.cachedGameObject, true);
                    AutoSprite.spriteName = "SG2_UI_Fight_Autolight";
                    AutoSprite.color = new Color(1f, 1f, 1f);
                    AutoSprite.MakePixelPerfect();
			        SpriteAnim.framesPerSecond = 16;
			        SpriteAnim.mIsReversePlay = true;
			        SpriteAnim.Reset();

			        break;
                case SkillOperatorMode.Manual:
					NGUITools.SetActive(AutoSprite.cachedGameObject, true);
                    AutoSprite.spriteName = "SG2_UI_Fight_Autounlight";
                    AutoSprite.color = new Color(1f, 1f, 1f);
                    AutoSprite.MakePixelPerfect();
                    SpriteAnim.isPlaying = false;
                    break;
                case SkillOperatorMode.PVP:
                // PVP and RePlay share the lock sprite. Modes not listed leave the button as it
                // was.
                case SkillOperatorMode.RePlay:
					NGUITools.SetActive(AutoSprite.cachedGameObject, true);
                    AutoSprite.spriteName = "SG2_UI_Fight_Lock";
                    AutoSprite.color = new Color(1f, 1f, 1f);
                    AutoSprite.MakePixelPerfect();
                    SpriteAnim.isPlaying = false;
                    break;
			}
		}
		
		void onAutoSwitchBtnClick(GameObject go)
		{
            Game.GetAudioManager().PlayUIAudio(1001, 0f);//点击自动战斗音效 id=1001
            //通知切换Auto状态
            if (autoSwitchEvent != null)
			{
				autoSwitchEvent();
			}	
		}
            
        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void SetDepth(int value)
        {
            AutoSprite.depth = value;
        }
    }
}
