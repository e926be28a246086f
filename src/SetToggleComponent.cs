/*
 * Runs one on/off row of the settings list. InitItemData names the row from the SysSwitch table,
 * draws its state with the kaiguan1 and kaiguan2 sprites (row 3 uses a rotated kaiguan3 sprite
 * with the perfect and smooth labels) and, if the row is enabled, hooks its click handlers once.
 * Each click first runs OnclickAlltog, which flips the sprite and nowState. A handler chosen by ID
 * then either toggles a flag on the audio manager or game config, or records the new value in the
 * AudioSetWndComponent change list. Row 12 draws its sprites the other way round.
 */
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class SetToggleComponent : MonoBehaviour {
	public UILabel  togname;
	public UISprite toggleSp;
	/// <summary>
	/// Row ID; it also becomes the tid of the entry written to the change list.
	/// </summary>
	private int SysSwitchID;
	/// <summary>
	/// Set only by OnclickAlltog; OnclickOtherTog reads it later in the same click.
	/// </summary>
	private bool nowState;
	private bool initState=true;
	public  UILabel perfect;
	public  UILabel smooth;
	private AudioSetWndComponent audioComp;
	/// <summary>
	/// Guards against stacking duplicate handlers when InitItemData runs more than once on this
	/// row.
	/// </summary>
	private bool isEnentListenAdd = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void InitItemData(bool isOpen,bool togstate,int index,AudioSetWndComponent comp)
	{
		SysSwitchID = index;
		audioComp   = comp;
		initState=togstate;
		// These two hard-coded names are overwritten whenever the SysSwitch table has an entry for
		// the ID.
		if( SysSwitchID==0)
		{
			togname.text=Game.GetLanguageByKey("SystemSettingsID1000041");//"幻灵同屏显示";
		}else if(SysSwitchID==20)
		{
			togname.text=Game.GetLanguageByKey("SystemSettingsID1000042");//"本地地貌同步";
		}

		SysSwitch sysswi=DBStore.instance.getSysSwitch(SysSwitchID);
		if(sysswi!=null)
		{
			togname.text=Game.GetLanguageByKey(sysswi.Name);
		}


		// Disabled rows get no handlers and are drawn at half alpha.
		if (isOpen)
		{
			if (!isEnentListenAdd)
			{
				isEnentListenAdd = true;
				// Subscribed before the per-ID handler, and a multicast delegate runs in
				// subscription order, so the sprite and nowState flip before the specific handler
				// acts.
				UIEventListener.Get(gameObject).onClick += OnclickAlltog; 
				
				if (SysSwitchID == 1)
				{
					UIEventListener.Get(gameObject).onClick += OnClickAudioBg ;
				}else if (SysSwitchID == 2) 
				{
					UIEventListener.Get(gameObject).onClick += OnClickAudioEff ;
				}else if (SysSwitchID == 3) 
				{
					UIEventListener.Get(gameObject).onClick += OnClickBattleEff ;
					
				}else if(SysSwitchID==0){
					UIEventListener.Get(gameObject).onClick += OnClickMaskPlayer;
				}else if(SysSwitchID==20)//20 天气的开关
				{
					UIEventListener.Get(gameObject).onClick += OnClickWeather;
				}
				else 
				{
					UIEventListener.Get(gameObject).onClick += OnclickOtherTog; 
				}
			}
		}else{
			togname.alpha=0.5f;
			toggleSp.alpha=0.5f;
		}

		// On Android, rows 4 and 5 lose their collider and are always drawn as off with a black
		// tint, whatever togstate says.
		if(SysSwitchID==4 || SysSwitchID==5)
		{
			if(Application.platform==RuntimePlatform.Android)
			{
				if(togstate)
				{
					NGTCodeBackItem item=new NGTCodeBackItem();
					item.tid=(uint)SysSwitchID;
					item.count=0;
				}
				gameObject.GetComponent<BoxCollider> ().enabled = false;
				toggleSp.spriteName="SG2_UI_BSet_kaiguan2";
				toggleSp.color=new Color(0,0,0,1);

			}
			else
			{
				gameObject.GetComponent<BoxCollider> ().enabled = true;

				toggleSp.color=new Color(1,1,1,1);
				if(togstate)
				{
					toggleSp.spriteName="SG2_UI_BSet_kaiguan1";
				}
				else
				{
					toggleSp.spriteName="SG2_UI_BSet_kaiguan2";
				}
			}
		}
		else
		{
			if(togstate)
			{
				toggleSp.spriteName="SG2_UI_BSet_kaiguan1";
			}
			else
			{
				toggleSp.spriteName="SG2_UI_BSet_kaiguan2";
			}
		}
		// Row 3 replaces the sprite with kaiguan3. On means no rotation with perfect outlined, and
		// off means the rotated sprite with smooth outlined.
		if(index==3)
		{
			toggleSp.spriteName="SG2_UI_BSet_kaiguan3";

			if(togstate)
			{
				toggleSp.transform.localRotation=new Quaternion(0,0,0,0);
				if(perfect!=null && smooth!=null)
				{
					perfect.color=new Color(1,1,1);
					perfect.effectStyle=UILabel.Effect.Outline;
					smooth.color=new Color(0.64f,0.47f,0.24f);
					smooth.effectStyle=UILabel.Effect.None;
				}
			}
			else
			{
				toggleSp.transform.localRotation=new Quaternion(0,180f,0,0);
				if(perfect!=null && smooth!=null)
				{
					perfect.color=new Color(0.64f,0.47f,0.24f);
					perfect.effectStyle=UILabel.Effect.None;
					smooth.color=new Color(1,1,1);
					smooth.effectStyle=UILabel.Effect.Outline;
				}
			}
		}
		// Row 12 is reversed, so a false togstate draws kaiguan1.
		if(index==12)//压缩包下载开关，默认为关闭
		{
			if(!togstate)
			{
				toggleSp.spriteName="SG2_UI_BSet_kaiguan1";
			}
			else
			{
				toggleSp.spriteName="SG2_UI_BSet_kaiguan2";
			}			
		}
	}

	/// <summary>
	/// Both checks compare the row GameObject's name with the ID as text, so rows must be named by
	/// ID. Row 3's kaiguan3 sprite matches neither name, so only the rotation check below sets its
	/// state.
	/// </summary>
	private void OnclickAlltog(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio( 700039, 0f ); 

		if(obj.name.Equals("12"))//压缩包下载
		{
			// Row 12 inverts the mapping: kaiguan2 to kaiguan1 sets nowState false here but true
			// on other rows.
			if (toggleSp.spriteName == "SG2_UI_BSet_kaiguan2")
			{
				nowState=false;
				toggleSp.spriteName = "SG2_UI_BSet_kaiguan1";
			}else if (toggleSp.spriteName == "SG2_UI_BSet_kaiguan1")
			{
				nowState=true;
				toggleSp.spriteName = "SG2_UI_BSet_kaiguan2";
			}
		}else{
			if (toggleSp.spriteName == "SG2_UI_BSet_kaiguan2")
			{
				nowState=true;
				toggleSp.spriteName = "SG2_UI_BSet_kaiguan1";
			}else if (toggleSp.spriteName == "SG2_UI_BSet_kaiguan1")
			{
				nowState=false;
				toggleSp.spriteName = "SG2_UI_BSet_kaiguan2";
			}
		}
		if(obj.name.Equals("3"))//战斗画面
		{
			if(toggleSp.transform.localRotation==new Quaternion(0,180f,0,0))
			{
				nowState=true;
				toggleSp.transform.localRotation=new Quaternion(0,0,0,0);
				if(perfect!=null && smooth!=null)
				{
					perfect.color=new Color(1,1,1);
					perfect.effectStyle=UILabel.Effect.Outline;
					smooth.color=new Color(0.64f,0.47f,0.24f);
					smooth.effectStyle=UILabel.Effect.None;
				}
			}
			else
			{
				nowState=false;
				toggleSp.transform.localRotation=new Quaternion(0,180f,0,0);
				if(perfect!=null && smooth!=null)
				{
					perfect.color=new Color(0.64f,0.47f,0.24f);
					perfect.effectStyle=UILabel.Effect.None;
					smooth.color=new Color(1,1,1);
					smooth.effectStyle=UILabel.Effect.Outline;
				}
			}
		}
	}
	/// <summary>
	/// Stores the row's new state, 1 for on and 0 for off, under tid SysSwitchID.
	/// </summary>
	private void OnclickOtherTog(GameObject obj)
	{


		bool hasData=false;
		NGTCodeBackItem item=new NGTCodeBackItem();
		item.tid=(uint)SysSwitchID;
		item.count=(uint)(nowState==true?1:0);
		int SystemSettingsID=0;
		// If the name is not a number, TryParse leaves the ID at 0.
		int.TryParse(obj.name,out SystemSettingsID);


		bool result=false;

		// For rows 13 to 16, turning one on is refused when any yyChatList channel already has
		// count 1.
		if(SystemSettingsID==13 || SystemSettingsID==14 || SystemSettingsID==15 || SystemSettingsID==16)//YY聊天设置
		{
			if(nowState)
			{
				foreach (NGTCodeBackItem channel in audioComp.yyChatList) 
				{
					if (channel.count == 1)
					{
						result=true;
						break;
					}
				}
			}
		}

		if (result)
		{
			// Calling OnclickAlltog again flips the sprite and nowState back; for example,
			// switching on 14 while 13 is on leaves 14 off.
			OnclickAlltog(obj);
			Facade.Instance.SendNotification(NotificationID.UI_SHOW_LEFT_INFO, "自动播放语音设置，频道同时只能开启一个");
		}
		else
		{
			// Updates the entry with the same tid, or appends one, so this method keeps one entry
			// per tid.
			foreach (NGTCodeBackItem changed in audioComp.changeList) 
			{
				if (changed.tid == item.tid)
				{
					hasData = true ;
					changed.count=item.count;
				}
			}
			if(!hasData)
			{
				audioComp.changeList.Add(item);
			}

			// Mirrors the value into yyChatList so the next exclusivity check sees it.
			foreach (NGTCodeBackItem channel in audioComp.yyChatList) 
			{
				if ((int)channel.tid == SystemSettingsID)
				{
					channel.count = item.count;
				}
			}

		}

	}

	/// <summary>
	/// These handlers flip the manager's current flag without reading nowState, so the flag alone
	/// decides the new value.
	/// </summary>
	void OnClickAudioBg(GameObject obj)
	{
		//背景音乐
		if(Game.GetAudioManager().isPlayMusic)
		{
			Game.GetAudioManager().isPlayMusic=false;
			Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.BkgMusic, false);
		}
		else
		{
			Game.GetAudioManager().isPlayMusic=true;
			Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.BkgMusic, true);
		}
	}
	void OnClickAudioEff(GameObject obj)
	{
		if(Game.GetAudioManager().isPlayEffectAudio)
		{
			// The effects switch also controls UI audio and both the EffectSound and ModelSound
			// volumes.
			Game.GetAudioManager().isPlayEffectAudio=false;
			Game.GetAudioManager().isPlayUIAudio=false;
			Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.EffectSound, false);
			Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.ModelSound, false);
		}
		else
		{
			Game.GetAudioManager().isPlayEffectAudio=true;
			Game.GetAudioManager().isPlayUIAudio=true;
			Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.EffectSound, true);
			Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.ModelSound, true);
		}
	}

	void OnClickBattleEff(GameObject obj)
	{
		if (GameConfig.Instance.graphicPerformanceMode == GameConfig.GraphicPerformanceMode.Smooth)
		{
			GameConfig.Instance.graphicPerformanceMode = GameConfig.GraphicPerformanceMode.Perfect;
		}
		else
		{
			GameConfig.Instance.graphicPerformanceMode = GameConfig.GraphicPerformanceMode.Smooth;
		}
	}
		
	void OnClickMaskPlayer(GameObject obj)
	{
		if(Game.GetAudioManager().isMaskPlayer)
		{
			Game.GetAudioManager().isMaskPlayer=false;
		}
		else
		{
			Game.GetAudioManager().isMaskPlayer=true;
		}
		
	}

	void OnClickWeather(GameObject obj)
	{
		if(Game.GetAudioManager().isWeather)
		{
			Game.GetAudioManager().isWeather=false;
		}
		else
		{
			Game.GetAudioManager().isWeather=true;
		}
		
	}
}
