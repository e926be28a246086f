/*
 * Drives the main-city scene. Init either flies the camera in or snaps it into place, picks a day
 * or night look from timed DB entries, and sets up the special vendor. Update turns screen taps
 * into building highlight and click handling. The static isRunOnce flag makes the fly-in play only
 * once, and later Init calls raise adjustCompleteEvent at once. A click goes through
 * OnClickModelByName to handleByModelName, which checks data loading, modal windows and the level
 * gate before opening the building's window. ShowSpecialShop caches the proxies that fiveSecondRun
 * then reuses on a one-second repeat.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.DB;

public class MajorCityClick : MonoBehaviour 
{
    /// <summary>
    /// Camera end position used when screen height divided by width is at most 0.75 (e.g. 750/1334
    /// ≈ 0.56). m_cameraNo34Pos is used above that (e.g. 1024/1280 = 0.8).
    /// </summary>
    public Vector3 m_camera34Pos = new Vector3(0, 1005.7f, 46.55f);
    public Vector3 m_cameraNo34Pos = new Vector3(0, 1005.75f, 49.9f);
    /// <summary>
    /// When set, the postman click only goes ahead while this transform's local x equals -12.
    /// </summary>
    public Transform m_postmanT;
    public MajorDoorplate m_majorDoopplate;
    public MajorSelectObject m_majorSelectObject;
    public Vector3 m_cameraInitAngle;
    public Vector3 m_cameraTargetAngle;
    public float m_time;
    private MallProxy Mallproxys;
    private PlayerProxy proxy;
    private PlayerBaseInfo info;
    /// <summary>
    /// Seconds left for the special vendor: the shop entry's timestamp plus a config value minus
    /// server time. The NPC shows while this is above zero.
    /// </summary>
    private long Lesstime;
    /// <summary>
    /// Static, so it survives scene reloads. True means the next Init plays the camera fly-in. It
    /// is cleared after the first Init, by adjustComplete, and whenever a forced guide step is
    /// active.
    /// </summary>
    public static bool isRunOnce = true;
    #region 主城场景参数
    public GameObject mScene;
    #endregion
    #region 特惠商贩参数
    public GameObject SpecialShopNPC;
    /// <summary>
    /// Template that EndLessTimeDo copies for a temporary vendor effect, destroyed after 18
    /// seconds.
    /// </summary>
    public GameObject SpecialShopNPCClone;
    #endregion
    public delegate void adjustCompleteDelegate();
    /// <summary>
    /// Raised by adjustComplete once the camera reaches its final pose, either when the iTween move
    /// ends or straight away when Init snaps the camera.
    /// </summary>
    public event adjustCompleteDelegate adjustCompleteEvent;
    
    public void Init()
    {
        GameObject tempProcedureObj = m_majorSelectObject.gameObject;

        Transform cameraT = tempProcedureObj.transform;
        int cityLightNo = 0;
        Vector2 size = Game.GetUIRootSize();
        GuideProxy gp = Facade.Instance.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
        // A forced guide step in progress skips the fly-in and snaps the camera instead.
        if (gp != null && gp.topForceGuideStep !=null)
        {
            isRunOnce = false;
        }
        if (isRunOnce)
        {
            MainSceneWndComponent.TweenColbol = false; ;
            Hashtable table = new Hashtable();
            table.Add("time", m_time);
            table.Add("path", iTweenPath.GetPath(size.y / size.x <= 0.75f ? "MajorCamera_34" : "MajorCamera_34"));
            table.Add("islocal", true);
            // iTween calls adjustComplete on this object by message when the move ends, so the
            // private method still receives it and the event fires only after the flight.
            table.Add("oncomplete", "adjustComplete");
            table.Add("oncompletetarget", gameObject);
            table.Add("easetype", iTween.EaseType.linear);
            iTween.MoveTo(tempProcedureObj, table);
            // The same table is reused for the rotation tween, so the move keys are removed first.
            table.Clear();

            // An attached TweenRotation drives the turn when present. Otherwise iTween rotates to
            // m_cameraTargetAngle over the same m_time, so turn and move finish together.
            if (m_majorSelectObject.gameObject.GetComponent<TweenRotation>() != null)
            {
                m_majorSelectObject.gameObject.GetComponent<TweenRotation>().enabled = true;
            }
            else
            {
                table.Add("rotation", m_cameraTargetAngle);
                table.Add("time", m_time);
                table.Add("easetype", iTween.EaseType.linear);
                iTween.RotateTo(tempProcedureObj, table);
            }
            

            isRunOnce = false;
        }
        else
        {
            cameraT.localPosition = size.y / size.x <= 0.75f ? m_camera34Pos : m_cameraNo34Pos;
            cameraT.localEulerAngles = m_cameraTargetAngle;
            
            // Without the fly-in, the completion event is raised immediately, so listeners get the
            // same call on both paths.
            adjustComplete();
        }
        
        m_majorSelectObject.Init(m_majorDoopplate);
        // Each Rising entry whose Time is below the server remaining time triggers a draw from its
        // State list, with each id weighted by its count. A later matching entry overwrites an
        // earlier one, and if none match, cityLightNo stays 0.
        List<Rising> tempRisingList = new List<Rising>(DBStore.instance.RisingDic().Values);
        int tempTime = 0;
        tempTime = Game.GetTimeManager().serverRemainTime();
        for(int i = 0;i < tempRisingList.Count;i++)
        {
            if(tempTime > tempRisingList[i].Time)
            {
                List<Advert> tempAdvertList = new List<Advert>();
                for(int j = 0;j < tempRisingList[i].State.Count;j++)
                {
                    Advert tempAdvert = new Advert();
                    tempAdvert.id = tempRisingList[i].State[j].id;
                    tempAdvert.Weight = tempRisingList[i].State[j].count;
                    tempAdvertList.Add(tempAdvert);
                }
                cityLightNo = PublicFunction.GetRandomList(tempAdvertList, 1)[0].id;
            }
        }
        // Vendor visibility and its polling are set up on every Init, whichever camera path was
        // taken.
        ShowSpecialShop();
        if(mScene != null)
        {
            GameObject tempObjSun = PublicFunction.GetComponentByLocalPath<Transform>(mScene.gameObject,"MainScene_Winter_Sun").gameObject;
            GameObject tempObjMoon =  PublicFunction.GetComponentByLocalPath<Transform>(mScene.gameObject,"MainScene_Winter_Moon").gameObject;
            Renderer tempRenderSky = PublicFunction.GetComponentByLocalPath<Renderer>(mScene.gameObject,"MainScene_Winter_Sky");
            Renderer tempRenderSkySnow = PublicFunction.GetComponentByLocalPath<Renderer>(mScene.gameObject, "SG_Env_MainScene_Snow");
            // Id 1 shows the sun, hides the moon and shifts the sky texture to offset (0, 0.5).
            if(cityLightNo == 1)
            {
                if( tempObjSun != null)
                {
                    tempObjSun.SetActive(true);
                }
                if( tempObjMoon != null)
                {
                    tempObjMoon.SetActive(false);
                }
                if( tempRenderSky != null)
                {
                    tempRenderSky.material.mainTextureOffset = new Vector2(0,0.5f);
                }
            }
            else if(cityLightNo == 2)
            {
                // Id 2 swaps the first two lightmaps. The array is read, swapped and assigned
                // back, since only the assignment applies the new order to the scene.
                if ( 1 < LightmapSettings.lightmaps.Length) 
                {
                    LightmapData[] lightmaps = LightmapSettings.lightmaps;
                    LightmapData tempLightMap = lightmaps[0];
                    lightmaps[0] = lightmaps[1];
                    lightmaps[1] = tempLightMap;
                    LightmapSettings.lightmaps = lightmaps;
                } 
                else 
                {
                    Debug.LogWarning("场景没有足够多的lightmap");
                }
                // Id 2 also shows the moon, hides the sun and puts the sky texture back to offset
                // (0, 0).
                if( tempObjSun != null)
                {
                    tempObjSun.SetActive(false);
                }
                if( tempObjMoon != null)
                {
                    tempObjMoon.SetActive(true);
                }
                if( tempRenderSky != null)
                {
                    tempRenderSky.material.mainTextureOffset = new Vector2(0,0);
                }

            }
            else
            {
                // Reached when no entry matched (id 0) or the draw returned any id other than 1 or
                // 2. The scene is left as loaded.
                Debug.Log ("Random Error");
            }
        }
    }
    public void ShowSpecialShop()
    {
        // Server time truncated to 32 bits, then compared with the shop timestamp.
        UInt32 i = (uint)Game.GetTimeManager().serverTime;
        // fiveSecondRun reuses Mallproxys without fetching it again, so this method must run
        // before the repeat starts.
        proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy.playerBaseInfo;
        Mallproxys = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        // Below the VIP threshold the vendor appears only while time remains; at or above it, it
        // is shown. Example: timestamp 1000, config value 3600 and server time 4000 give Lesstime
        // 600, so the NPC shows. Without a 2015 entry, Lesstime is 0 and the NPC is hidden.
        if(info.vipLevel < DBStore.instance.getSpeBase(3).Value)
        {
            if(Mallproxys.mSpecialShopList.ContainsKey(2015))
            {
                Lesstime = (Int64)Mallproxys.mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - (Int64)i;
            }
            else
            {
                Lesstime = 0;
            }
            if(Lesstime > 0)
            {
                SpecialShopNPC.gameObject.SetActive(true);
            }
            else
            {
                SpecialShopNPC.gameObject.SetActive(false);
            }
        }
        else
        {
            SpecialShopNPC.gameObject.SetActive(true);
        }

        // The level gate runs last and overrides the VIP result. Below the open level, the NPC is
        // hidden and no polling starts; otherwise fiveSecondRun starts now and repeats every
        // second.
        if(info.level >= DBStore.instance.getFunctionOpen(12).OpenLevel)
        {
            InvokeRepeating("fiveSecondRun", 0, 1);
        }
        else
        {
            SpecialShopNPC.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Repeats the VIP and time check each second. Unlike ShowSpecialShop, it leaves the NPC as it
    /// is when the time has run out.
    /// </summary>
    private void fiveSecondRun()
    {
        // Skipped entirely while no time manager is available.
        if(Game.GetTimeManager() != null)
        {
            UInt32 i = (uint)Game.GetTimeManager().serverTime;
            proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            info = proxy.playerBaseInfo;
            if (info.vipLevel < DBStore.instance.getSpeBase(3).Value)
            {
                
                if(Mallproxys.mSpecialShopList.ContainsKey(2015))
                {
                    Lesstime = (Int64)Mallproxys.mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - (Int64)i;
                }
                else
                {
                    Lesstime = 0;
                }
                if(Lesstime > 0)
                {
                    SpecialShopNPC.gameObject.SetActive(true);
                }
                else
                { 
                }
            }
            else
            {
                SpecialShopNPC.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fires listeners, then clears isRunOnce so later Init calls snap the camera.
    /// </summary>
    void adjustComplete()
    {
        if( adjustCompleteEvent != null)
        {
            adjustCompleteEvent();
        }
        isRunOnce = false;
    }

    /// <summary>
    /// Update calls this on press and CheckMouseExit on release. The select object decides what
    /// they show.
    /// </summary>
    public void CheckMouseEnter(string name)
    {
        m_majorSelectObject.CheckMouseEnter(name);
    }

    public void CheckMouseExit()
    {
        m_majorSelectObject.CheckMouseExit();
    }

    //method--------------------------------------------------------------------------
    
    public void OnClickModelByName(string name)
    {
        // Null or empty names are dropped before any sound is played.
        if (string.IsNullOrEmpty(name))
            return;
        
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        
        handleByModelName(name);
    }

    private void handleByModelName(string name)
    {
        // Until all initial data is loaded, a loading tip is shown instead of opening anything.
        if (!PlayerProxy.allInitDataLoaded)
        {
            Facade.Instance.SendNotification((int)UIEvent.WND_TIPSWORD_SHOW, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        
        // The model name maps to a function-open key, e.g. procedure_need_fight becomes
        // FUNCTIONOPEN_PROCEDURE_NEED_FIGHT.
        string functionKey = name.ToUpper();
        functionKey = string.Format("FUNCTIONOPEN_{0}", functionKey);
        //锁定状态点击无反应
        if(Game.GetUIManager().IsOpenModelWnd())
        {
            return;
        }
        
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // When the key names a FunctionOpen enum value, the player's level must reach that row's
        // OpenLevel, or a tip with the required level is shown. A name with no enum value is
        // ignored unless it is procedure_need_bun, which has no level gate here.
        if (Array.IndexOf(Enum.GetNames(typeof(FunctionOpen.EnumKeys)), functionKey) >= 0)
        {
            FunctionOpen.EnumKeys funKey = (FunctionOpen.EnumKeys)Enum.Parse(typeof(FunctionOpen.EnumKeys), functionKey);
            FunctionOpen funcItem = DBStore.instance.getFunctionOpen((int)funKey);
            if (playerProxy.level < funcItem.OpenLevel)
            {
                Facade.Instance.SendNotification((int)UIEvent.WND_TIPSWORD_SHOW, PublicFunction.JPGetLanguageByNameAndLv(funcItem.OpenLevel, Game.GetLanguageByKey(funcItem.Name)));
                return;
            }
        }
        else if (!name.Equals("procedure_need_bun"))
        {
            return;
        }


        switch (name)
        {
            case "procedure_need_fight":
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                pveProxy.SendReqChapterList(false);
                Game.GetUIManager().CloseAllWndExceptTop();
                // The saved chapter card position is stored per user id. It is deleted and
                // lastSelectLevel is set to 1 before the PVE window opens.
                string chapterCardPosKey = "ChapterCardPos" + playerProxy.playerBaseInfo.userID.ToString();
                if (PlayerPrefs.HasKey(chapterCardPosKey))
                {
                    PlayerPrefs.DeleteKey(chapterCardPosKey);
                }
                pveProxy.lastSelectLevel = 1;
                Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null);
                break;
            case "procedure_need_team":
                CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                if (campProxy != null)
                {
                    campProxy.SendGetCampDatas();
                }
                PlayerBaseInfo playerBaseInfo = playerProxy.playerBaseInfo;
                // A campID of 0 opens the camp choice window with mBianType set false. Any other
                // id opens the camp main window.
                if (playerBaseInfo.campID == 0)
                {
                    campProxy.mBianType = false;
                    Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, true, null);
                    
                }
                else
                {
                    Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true, null);
                }
                break;
            case "procedure_need_trial":
                MountProxy mp = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
                mp.SendReqGetMount();
                MainSceneWnd main = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                main.OpenHeroTrial(null);
                break;
            case "procedure_need_recruit"://招募所
                HeroRecruitProxy.SendReqGetRecruitInfo();         
                Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, null);
                break;
            case "procedure_need_arena":
                EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
                Game.GetUIManager().OpenWnd(ArenaWnd.NAME, true, true, null);
                break;
            case "procedure_need_armyGroup":
                GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

                // A nonzero leagueID opens the guild lobby. Otherwise the guild list window opens
                // and the list is requested.
                if (playerProxy.playerBaseInfo.leagueID != 0)
                {
                    Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null);
                }
                else
                {
                    Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false, null);
                    guildProxy.SendReqProGuildList();
                }
                break;
            case "procedure_need_refiningAndChemicals":
                Game.GetUIManager().OpenWnd(PlayerRecyclingWnd.NAME, true, true, null);
                break;
            case "procedure_need_shop":
                Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null);
                MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (mallProxy != null)
                {
                    // The receive flag is reset and the shop type set to 1 before the request,
                    // after the window is opened.
                    mallProxy.isRecvData = false;
                    PlayerShopWnd.mTypeSign = 1;
                    mallProxy.SendShopDatasItems();
                }
                break;
            case "procedure_need_mount":
                MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
                mountProxy.SendReqGetMount();
                Game.GetUIManager().OpenWnd(MountWnd.NAME, true, true, null);
                break;
            case "procedure_need_postMan":
                // If the postman transform exists and its local x is anything but -12, the click
                // does nothing.
                if (m_postmanT != null)
                {
                    if (m_postmanT.transform.localPosition.x != -12)
                        break;
                }
                MailProxy mailProxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
                if (mailProxy != null)
                {
                    mailProxy.isRecvData = false;
                    mailProxy.SendReqMailIDs();
                }
                Game.GetUIManager().OpenWnd(PlayerMailWnd.NAME, true, true, null);
                break;
            case "procedure_need_rank":
                Game.GetUIManager().OpenWnd(PlayerRankingWnd.NAME, true, false, null);
                break;
            case "procedure_need_battle":
                Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null);
                ActivityProxy.SendReqActivityList(ActivityProxy.ActType._ACTIVITY);
                break;
            case "procedure_need_crusade":
                Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null);
                ActivityProxy.SendReqActivityList(ActivityProxy.ActType._MATERIAL);
                break;
            case "procedure_need_PeakArena":
                Game.GetUIManager().OpenWnd(TopArenaMainWnd.NAME, true, true, null);
                TopArenaProxy.SendReqTopArenaSelfInfo();
                break;
            case "procedure_need_SpecialShop":
                Game.GetUIManager().OpenWnd(PlayerShopSpecialWnd.NAME, true, true, null);
                // The vendor mesh cross-fades to ShowPose, then Idle is queued after it and made
                // the default clip.
                Animation tempAnimation = PublicFunction.GetComponentByLocalPath<Animation>(SpecialShopNPC.gameObject,"Mesh");
                tempAnimation.CrossFade("ShowPose");
                tempAnimation.PlayQueued("Idle");
                tempAnimation.clip = tempAnimation.GetClip("Idle");
                break;
            case "procedure_need_Tower":
                GetStarProxy tGetStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
                // The floor to show is reset to 0 before the tower window opens.
                tGetStarProxy.mGetStarNowFloorShow = 0;
                MainSceneWnd main2 = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                main2.OpenGetStar(null);
                break;

            case "procedure_need_Artifact":
                // Opens the scene-loading overlay. The delegate runs when its fade-in ends,
                // closing all windows except the top one and entering the artifact scene.
                Facade.Instance.SendNotification((int)UIEvent.WND_SCENELOADING_OPEN, new TopLoadingWnd.SceneLoadingFadeInEnd( delegate()
                {
                    Game.GetUIManager().CloseAllWndExceptTop();

                    MagicalBoxScene magicalBoxScene = Game.GetScenesManager().GetMagicalBoxScene();
                    magicalBoxScene.EnterScene(MagicalBoxScene.NAME);
                }));
                
                break;
            /**
             * 
             * 吃包子功能
             * 
             * **/
            case "procedure_need_bun":
              	// The bun request is sent on every click; the checks below only pick which tip to
              	// show.
              	playerProxy.SendReqGetBun();
                int curHour = Game.GetTimeManager().serverDataTime().Hour ;
                // Role base rows 139 and 140 each hold two comma-separated times, and only the
                // hour before each colon is used. If 139 held 11:00,13:00 and 140 held
                // 17:00,19:00, int1 to int4 would be 11, 13, 17 and 19.
                string[] timeArr = DBStore.instance.getRoleBase (139).Value.Split (new char[]{ ',' });
                string[] timeArrNew = DBStore.instance.getRoleBase (140).Value.Split (new char[]{ ',' });
                string[] timeCutAM1 = timeArr [0].Split (new char[]{ ':' });
                string[] timeCutAM2 = timeArr [1].Split (new char[]{ ':' });
                string[] timeCutPM1 = timeArrNew [0].Split (new char[]{ ':' });
                string[] timeCutPM2 = timeArrNew [1].Split (new char[]{ ':' });
                int int1 = int.Parse (timeCutAM1 [0]);
                int int2 = int.Parse (timeCutAM2 [0]);
                int int3 = int.Parse (timeCutPM1 [0]);
                int int4 = int.Parse (timeCutPM2 [0]);
                // The server hour falls into five bands: before int1, the first window [int1,
                // int2), the gap [int2, int3), the second window [int3, int4), and after int4.
                // With the hours above, hour 12 is in the first window and shows no tip once
                // bunStateAM is enough; hour 20 shows the after-window tip.
                if (curHour >= 0 && curHour < int1) {
                    //点击提示回复时间
                    Facade.Instance.SendNotification ((int)UIEvent.WND_TIPSWORD_SHOW, Game.GetLanguageByKey ("RecoverSpiritcode1"));
                } else if (curHour >= int1 && curHour < int2) {
                    if (playerProxy.bunState.bunStateAM == (int)BunState.enough) {
						//界面里面有已经吃过包子的悬浮提示
                    } else {
                        Facade.Instance.SendNotification((int)UIEvent.WND_TIPSWORD_SHOW, Game.GetLanguageByKey("RecoverSpiritcode2"));
                    }
                } else if (curHour >= int2 && curHour < int3) {
                    Facade.Instance.SendNotification ((int)UIEvent.WND_TIPSWORD_SHOW, Game.GetLanguageByKey ("RecoverSpiritcode2"));
                }else if(curHour >= int3 && curHour < int4){
                    if (playerProxy.bunState.bunStatePM == (int)BunState.enough) {
						//界面里面有已经吃过包子的悬浮提示
                    } else {
                        Facade.Instance.SendNotification((int)UIEvent.WND_TIPSWORD_SHOW, Game.GetLanguageByKey("0xD007"));
                    }
                }else{
                    //点击提示回复时间
                    Facade.Instance.SendNotification ((int)UIEvent.WND_TIPSWORD_SHOW, Game.GetLanguageByKey ("0xD007"));
                }
                break;
            case "procedure_need_Snowman":
                SnowManProxy.SendReqSnowBaseInfo();
                Game.GetUIManager().OpenWnd(SnowManWnd.NAME, true, true, null);
                break;
            default:
                break;
        }
    }

    /**
	 * 特惠商贩
	 * **/
    public void EndLessTimeDo()
    {
        // Hides the vendor and spawns a copy of the clone template under the same parent with its
        // scale and position. The copy is destroyed after 18 seconds.
        SpecialShopNPC.SetActive(false);
        GameObject hintBegin = Instantiate(SpecialShopNPCClone.gameObject) as GameObject;
        hintBegin.transform.parent = SpecialShopNPCClone.transform.parent;
        hintBegin.transform.localScale = SpecialShopNPCClone.transform.localScale;
        hintBegin.transform.localPosition = SpecialShopNPCClone.transform.localPosition;
        hintBegin.SetActive(true);
        GameObject.Destroy(hintBegin, 18);
    }
    
    /// <summary>
    /// A tap off the UI lights the building it presses, and opens it when it is released there.
    /// </summary>
    private void Update()
    {
        // The press is ignored when it lands on UI. The ray reaches 1500 units.
        if (Input.GetMouseButtonDown(0) && !UI3DButton.isHandClickUI())
        {
            GameObject model = UI3DButton.GetRayModel(1500f);
            if (model != null)
            {
                CheckMouseEnter(model.name);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // The highlight is cleared on every release. The click only counts if the release is
            // also off the UI and over a model.
            CheckMouseExit();
            GameObject model = UI3DButton.isHandClickUI() ? null : UI3DButton.GetRayModel(1500f);
            if (model != null)
            {
                OnClickModelByName(model.name);
            }
        }
    }

}
