/*
 * Drives the team stronghold challenge window by keeping on-screen labels, buttons and 3D models
 * in step with the room, member and monster lists held by TeamPVEProxy. Start-up needs two things:
 * Start marks the network side ready, and LateUpdate searches each frame for the
 * "SceneMainTeamStronghold" scene object until it finds it. InitDataMain runs only once both are
 * ready. It fills the title, then starts two coroutines that build member and monster slots, one
 * per frame. Refresh methods, public Go/Die/Win flags and button clicks then update single slots.
 * Every slot index is shared across the BossUIs/HeroUIs arrays and the scene's model transform
 * arrays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.View.UI.TeamRoomPVE;
using SanGuo.DB;
using ProtoBuf;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class HRSceneTeamStrongholdWndComponent : MonoBehaviour
{
    /// <summary>
    /// Static so other code can read it. Start resets it to 0, and a BtnChooseBoss click sets it to
    /// the clicked monster's ID.
    /// </summary>
    public static int PNowKillMonsterID = 0;

    /// <summary>
    /// Start forces this to false, so the click debug logs only print if it is turned back on
    /// later.
    /// </summary>
    public bool DebugSign = true;

    public Transform[] BossUIs; // boss血条

    private Transform mBtnStart;

    private Transform mBtnReset;

    public Transform[] NPCUIs;// 玩家名字

    public Transform[] HeroUIs;

    public HRSceneChatWndComponent ChatWndComponent;

    public float RunSpeed;

    /// <summary>
    /// Colour for labels that belong to the local player; other is used for everyone else.
    /// </summary>
    private Color self = new Color(18f / 255f, 246 / 255f, 151 / 255f);

    private Color other = new Color(48 / 255f, 237 / 255f, 254 / 255f);

    private GameObject mTipsPanel;

    private List<TeamPlayerOneself> mTeamPlayerOneself = new List<TeamPlayerOneself>();

    private List<TeamPVECheckPoint.MonsterData> mMonsterData = new List<TeamPVECheckPoint.MonsterData>();

    private Dictionary<int, int> HeroUIsDic = new Dictionary<int, int>();

    private TeamPVEProxy mTeamPVEProxy;
    private PlayerProxy mPlayerProxy;

    /// <summary>
    /// From is a member (NPC) slot index and To is a monster slot index. Update reads both when Go,
    /// Die or Win is set.
    /// </summary>
    public int From;
    public int To;
    /// <summary>
    /// Passed to BuildHeroModel when Go fires: true makes the hero run from its member slot, false
    /// puts it straight into attack.
    /// </summary>
    public bool Run = false;
    /// <summary>
    /// Go, Die and Win are one-shot requests. Update handles each on the next frame and clears it,
    /// so setting one twice before a frame runs acts only once.
    /// </summary>
    public bool Go = false;

    public bool Die = false;
    public bool Win = false;

    /// <summary>
    /// NetBack is set by AckRoomInfo and SceneBack by LateUpdate once the scene object is found.
    /// AllReady needs both.
    /// </summary>
    bool NetBack = false;
    bool SceneBack = false;
    SceneMainTeamStronghold mSceneMainTeamStronghold;
    /// <summary>
    /// Last size given to SetUISize. BuildHeroModel reapplies it so a newly shown hero label gets
    /// the same scale.
    /// </summary>
    public float pSize;
    void Start()
    {
        PNowKillMonsterID = 0;
        mBtnStart = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UIPanel/Bottom/BtnStart");
        mBtnReset = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UIPanel/BottomLeft/BtnReset");

        // Both arrays are rebuilt with exactly 20 slots. Each child whose name is "0" to "19" goes
        // into the slot of that number, so the hierarchy must supply all twenty for the loops over
        // Length elsewhere to find a Transform in every slot.
        BossUIs = new Transform[20];
        HeroUIs = new Transform[20];
        Transform BossPanel = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MovePanel/Boss");
        for (int i = 0; i < BossPanel.childCount; i++)
        {

            for (int j = 0; j < 20; j++)
            {
                // Only exact names match. A child named "05" or "Boss1" is skipped and its slot
                // stays empty.
                if (BossPanel.GetChild(i).name == string.Format("{0}", j))
                {
                    BossUIs.SetValue(BossPanel.GetChild(i), j);
                }
            }
        }
        Transform HeroPanel = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MovePanel/Hero");
        for (int i = 0; i < HeroPanel.childCount; i++)
        {

            for (int j = 0; j < 20; j++)
            {
                if (HeroPanel.GetChild(i).name == string.Format("{0}", j))
                {
                    HeroUIs.SetValue(HeroPanel.GetChild(i), j);
                }
            }
        }
        mTeamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Turns debug logging off for this window, whatever the inspector value was.
        DebugSign = false;

        // 将button挂入事件处理中心
        BoxCollider[] childColliders = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        // Every BoxCollider child, inactive ones included, routes clicks to DealClickUIButton. The
        // handler then tells buttons apart by GameObject name.
        for (int i = 0; i < childColliders.Length; i++)
        {
            UIEventListener uiListener = UIEventListener.Get(childColliders[i].gameObject);
            uiListener.onClick = DealClickUIButton;
        }


        mTipsPanel = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "TipsPanel").gameObject;




        // Counts as the network-ready signal. If the scene object is already known, this starts
        // the first full build right away.
        AckRoomInfo();

    }

    void Update()
    {
        if (Go)
        {
            // Runs on the main thread in Update, so the flags can be set from a callback and
            // handled safely in the next frame.
            BuildHeroModel(Run, From, To);
            Go = false;
        }

        if (Die)
        {
            // To is the monster slot whose hero is cleared back to the empty state.
            DoResetOneData(To);
            Die = false;
        }

        if (Win)
        {
            ChangeHeroModel(To, UIOneTeamStrongholdHero.HeroState.Win, false);
            Win = false;
        }
    }

    void AllReady()
    {
        // InitDataMain waits for both signals because it reads room data from the proxy and also
        // touches mSceneMainTeamStronghold's model arrays.
        if(NetBack && SceneBack){
            InitDataMain();
        }
    }

    public void AckRoomInfo()
    {
        NetBack = true;
        AllReady();
    }

    public void TeamMonsterRefresh(int index)
    {

        // Takes the proxy's current monster list first, so InitDataOne counts survivors and reads
        // entries from fresh data.
        mMonsterData = mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.MonsterList;

        // bol=true asks for the run animation when a hero is locked onto this monster;
        // isfirst=false means a dead monster's hero model is not reloaded.
        InitDataOne(mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.GetMonsterIDInIndex(index), true, false);

        TeamPlayerDataRefresh();

    }

    public void TeamPlayerRefresh()
    {

        StartCoroutine(InitDataNPC());
    }

    public void TeamPlayerDataRefresh()
    {
        // Fetches the proxy again if Start has not run yet, and returns quietly if it is still
        // unavailable.
        if (mTeamPVEProxy == null)
        {
            mTeamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        }
        if (mTeamPVEProxy == null)
        {
            return ;
        }
        mTeamPlayerOneself = mTeamPVEProxy.TeamChallenge.Room.MemberList;
        StartCoroutine(InitDataNPC());

        // Slot "2" of the member panel shows only when the room has more than one member.
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UIPanel/BottomRight/2").gameObject.SetActive(mTeamPlayerOneself.Count > 1);
    }
    public void TeamRoomReset()  //重置房间
    {
        InitDataMain();
    }

    public void TeamRoomAward()
    {
        // The reward window opens only when the proxy reports a reward is available, so
        // InitDataMain can call this on every rebuild.
        if (mTeamPVEProxy.TeamChallenge.GetIsOneAward)
        {
            Game.GetUIManager().OpenWnd(TeamPVERewardsWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
    }

    public void InitDataMain()
    {
        
        
        // When the room has an advance ID above zero, the title is prefixed with that item's
        // localized name in brackets before the level name. Otherwise it shows only the level
        // name, looked up by the challenge point's BossID.
        if (mTeamPVEProxy.TeamChallenge.Room.GetAdvanceID>0)
        {
            string LeadName = string.Format("[b]【{0}】{1}", Game.GetLanguageByKey(DBStore.instance.getItem((int)mTeamPVEProxy.TeamChallenge.Room.GetAdvanceID).ItemName), Game.GetLanguageByKey(DBStore.instance.TeamChallengeLevelDic()[mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.BossID].Name));
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "UIPanel/Top/Label").text = LeadName;
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "UIPanel/Top/Label").text = Game.GetLanguageByKey(DBStore.instance.TeamChallengeLevelDic()[mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.BossID].Name);
        }
        // The two coroutines run side by side, each building one slot per frame, so member and
        // monster slots may fill in alternately.
        StartCoroutine(InitDataNPC());

        StartCoroutine(InitDataBoss());

        TeamRoomAward();
    }


    public IEnumerator InitDataNPC()
    {
        // Replaces the cached member list, which InitRPGData, DoBtnData, DoBtnLook and DoBtnOut
        // index by slot.
        mTeamPlayerOneself = mTeamPVEProxy.TeamChallenge.Room.MemberList;

        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UIPanel/BottomRight/2").gameObject.SetActive(mTeamPlayerOneself.Count > 1);

        UILabel TopReady = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "UIPanel/Top/Ready");
        UILabel BottomReady = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "UIPanel/Bottom/Ready");
        // Only the leader sees Start (while waiting) or Reset (while fighting). Other members see
        // only the bottom ready label, and only while waiting.
        if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Wait && mTeamPVEProxy.TeamChallenge.Room.IsMyLeader())
        {
            BottomReady.gameObject.SetActive(false);
            mBtnReset.gameObject.SetActive(false);
            mBtnStart.gameObject.SetActive(true);
        
        }
        else if ( mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Figth && mTeamPVEProxy.TeamChallenge.Room.IsMyLeader())
        {
            BottomReady.gameObject.SetActive(false);
            mBtnReset.gameObject.SetActive(true);
            mBtnStart.gameObject.SetActive(false);
            
        }
        else
        {
            BottomReady.gameObject.SetActive(mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Wait);
            mBtnReset.gameObject.SetActive(false);
            mBtnStart.gameObject.SetActive(false);
        }
        
        // The top label text comes from one of two language keys by state. Any other state leaves
        // the old text and logs a warning.
        if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Figth)
        {
            TopReady.text = Game.GetLanguageByKey("TeamChallenge00073");
        }
        else if(mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Wait)
        {
            TopReady.text = Game.GetLanguageByKey("TeamChallenge00072");
        }
        else
        {
            Debug.LogWarning("Statue Error = " + mTeamPVEProxy.TeamChallenge.Room.RoomStatue);
        }

        // First hides every member slot and resets it to the invite view. The loop below then
        // reveals only as many slots as there are members.
        for (int i = 0; i < NPCUIs.Length; i++)
        {
            mSceneMainTeamStronghold.m_NPCmodelTransforms[i].gameObject.SetActive(false);
            NPCUIs[i].gameObject.SetActive(false);
            InitRPGData(i, false);
            UISprite mAdd = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,string.Format("UIPanel/BottomRight/{0}/Invite/Name/Add",i));
            // During a fight the invite "+" becomes a faded lock icon at 0.7 scale with its colour
            // tween stopped. Otherwise the add icon comes back with its tween running and alpha
            // 217/255.
            if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Figth)
            {
                mAdd.spriteName = "SG_UI_BGEMUP_lock";
                mAdd.MakePixelPerfect();
                mAdd.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                if (mAdd.GetComponent<TweenColor>() != null)
                {
                    mAdd.GetComponent<TweenColor>().enabled = false;
                }

              

                mAdd.color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                mAdd.spriteName = "SG_UI_BBag_add";
                mAdd.MakePixelPerfect();
                if (mAdd.GetComponent<TweenColor>() != null)
                {
                    mAdd.GetComponent<TweenColor>().enabled = true;
                }
                mAdd.color = new Color(1f, 1f, 1f, 217/255f);
            }
        
        }

        // Member i fills slot i, so the member count must not go beyond the NPC model and UI
        // arrays.
        for (int i = 0; i < mTeamPlayerOneself.Count; i++)
        {
            mSceneMainTeamStronghold.m_NPCmodelTransforms[i].gameObject.SetActive(true);

            // The member's pic ID is looked up in the hero table first, then in the avatar table.
            // If neither has it, a warning is logged and no model is loaded, but the slot still
            // shows.
            if (DBStore.instance.HeroDic().ContainsKey((int)mTeamPlayerOneself[i].MemberInfo.pic))
            {
                LoadResByKey(DBStore.instance.HeroDic()[(int)mTeamPlayerOneself[i].MemberInfo.pic].Model, mSceneMainTeamStronghold.m_NPCmodelTransforms[i]);
            }
            else if (DBStore.instance.RoleAvatarDic().ContainsKey((int)mTeamPlayerOneself[i].MemberInfo.pic))
            {
                LoadResByKey(DBStore.instance.RoleAvatarDic()[(int)mTeamPlayerOneself[i].MemberInfo.pic].Model, mSceneMainTeamStronghold.m_NPCmodelTransforms[i]);
            }
            else
            {
                Debug.LogWarning("Error!!" + mTeamPlayerOneself[i].MemberInfo.pic);
            }

            NPCUIs[i].gameObject.SetActive(true);

            InitRPGData(i, true);
            // Yields one frame per member so model loads and UI setup are spread over frames.
            yield return 1;
        }

    }
    public IEnumerator InitDataBoss()
    {
        mMonsterData = mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.MonsterList;

        // Hides all 20 boss, hero and label slots before showing one per monster in the current
        // list.
        for (int i = 0; i < BossUIs.Length; i++)
        {
            mSceneMainTeamStronghold.m_BossmodelTransforms[i].gameObject.SetActive(false);
            mSceneMainTeamStronghold.m_HeromodelTransforms[i].gameObject.SetActive(false);
            BossUIs[i].gameObject.SetActive(false);
            HeroUIs[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < mMonsterData.Count; i++)
        {

            mSceneMainTeamStronghold.m_BossmodelTransforms[i].gameObject.SetActive(true);
            mSceneMainTeamStronghold.m_HeromodelTransforms[i].gameObject.SetActive(true);
            BossUIs[i].gameObject.SetActive(true);
            HeroUIs[i].gameObject.SetActive(true);
            // A monster ID missing from the monster table leaves its slot shown with no model and
            // no InitDataOne, and that slot does not yield a frame.
            if (DBStore.instance.TeamChallengeMonsterDic().ContainsKey(mMonsterData[i].MonsetID))
            {
                LoadResByKey(DBStore.instance.TeamChallengeMonsterDic()[mMonsterData[i].MonsetID].Model, mSceneMainTeamStronghold.m_BossmodelTransforms[i]);
                // bol=false places a locked hero straight into attack, and isfirst=true loads the
                // hero model of an already-dead monster.
                InitDataOne(i, false, true);
                yield return 1;
            }
            
        }


    }

    /// <summary>
    /// Redraws monster slot index. bol chooses animated (true) or instant (false) hero placement,
    /// and isfirst decides whether a dead monster's hero model is reloaded.
    /// </summary>
    public void InitDataOne(int index, bool bol, bool isfirst)
    {
        // Counts monsters whose DieBl is false for the remaining-count label, e.g. 5 monsters with
        // 2 dead shows 3.
        int Leftnum = 0;
        for (int i = 0; i < mMonsterData.Count; i++)
        {
            if (!mMonsterData[i].DieBl)
            {
                Leftnum++;
            }
            
        }
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "UIPanel/BottomLeft/LessNum").text = string.Format(Game.GetLanguageByKey("TeamChallenge00034"), Leftnum);
        UILabel Battle = PublicFunction.GetComponentByLocalPath<UILabel>(BossUIs[index].gameObject, "Battle");
        UISprite HP = PublicFunction.GetComponentByLocalPath<UISprite>(BossUIs[index].gameObject, "hp");
        TeamPVECheckPoint.MonsterData MdData = mMonsterData[index];
        TeamChallengeMonster BossCMdata = DBStore.instance.TeamChallengeMonsterDic()[MdData.MonsetID];
        if (mSceneMainTeamStronghold.m_BossmodelTransforms[index] == null)
        {
            return;
        }

        if (mSceneMainTeamStronghold.m_BossmodelTransforms.Length < index)
        {
            return;
        }

        // Moves the boss model to the table's X/Z position while keeping its current height.
        mSceneMainTeamStronghold.m_BossmodelTransforms[index].localPosition = new Vector3(BossCMdata.LocationX, mSceneMainTeamStronghold.m_BossmodelTransforms[index].localPosition.y, BossCMdata.LocationZ);

        HeroUIs[index].GetComponent<UILabel>().text = string.Format("[b]{0}{1}", MdData.AttackName, Game.GetLanguageByKey("TeamChallenge00064"));

        // The hero label under the boss is coloured by whether the attacker's UID is the local
        // player's.
        if (MdData.AttackUID == mPlayerProxy.playerBaseInfo.userID)
        {
            HeroUIs[index].GetComponent<UILabel>().color = self;
        }
        else
        {
            HeroUIs[index].GetComponent<UILabel>().color = other;
        }

        BossUIs[index].GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("TeamChallenge00067"), BossCMdata.AvailableHeroNum, Game.GetLanguageByKey(BossCMdata.NameLanguageId));


        Battle.text = string.Format("[b]{0}", BossCMdata.Power);



        // A monster with no HP, no max HP or the dead flag hides its HP bar, and its name label
        // drops to alpha 0.1.
        if (MdData.HP <= 0 || MdData.MAXHP <= 0 || MdData.DieBl)
        {
            HP.gameObject.SetActive(false);
            BossUIs[index].GetComponent<UILabel>().color = new Color(HP.color.r, HP.color.g, HP.color.b,0.1f);
        }
        else
        {
            HP.gameObject.SetActive(true);
            BossUIs[index].GetComponent<UILabel>().color = new Color(HP.color.r, HP.color.g, HP.color.b, 1f);
            // The bar width scales to 220 pixels at full health, e.g. HP 50 of MAXHP 200 gives
            // (int)(220*0.25) = 55 pixels, at a fixed height of 25.
            HP.SetDimensions((int)(220 * ((float)MdData.HP / MdData.MAXHP)), 25);
        }



        // Locked means a player is currently fighting this monster, so the attacker's hero model
        // is loaded and placed by BuildHeroModel. A hero ID missing from the hero table stops here
        // with only a log.
        if (MdData.LockBl)
        {
            if (!DBStore.instance.HeroDic().ContainsKey(MdData.AttackPic))
            {
                Debug.Log("武将表里不存在 id=" + MdData.AttackPic);
                return;
            }
            LoadResByKey(DBStore.instance.HeroDic()[MdData.AttackPic].Model, mSceneMainTeamStronghold.m_HeromodelTransforms[index]);
            // From is whatever the public field holds, so the run tween starts from that member
            // slot.
            BuildHeroModel(bol, From, index);

        }
        else
        {
            if (MdData.DieBl)
            {
                if (!DBStore.instance.HeroDic().ContainsKey(MdData.AttackPic))
                {
                    Debug.Log("武将表里不存在 id=" + MdData.AttackPic);
                    return;
                }
                // On a refresh the dead monster's hero model is already there, so it is loaded
                // only on the first build.
                if (isfirst)
                {
                    LoadResByKey(DBStore.instance.HeroDic()[MdData.AttackPic].Model, mSceneMainTeamStronghold.m_HeromodelTransforms[index]);
                }
                // The first build shows the hero standing normally and then dying. A refresh shows
                // the win pose.
                if (!bol)
                {
                    ChangeHeroModel(index, UIOneTeamStrongholdHero.HeroState.Normal, true);
                }
                else
                {
                    ChangeHeroModel(index, UIOneTeamStrongholdHero.HeroState.Win);
                }
     
            }
            else
            {
                // An unlocked, living monster has no challenger, so its hero model is removed and
                // the slot reset.
                PublicFunction.DestoryTargeAllChildren(mSceneMainTeamStronghold.m_HeromodelTransforms[index].gameObject);
                DoResetOneData(index);
            }
        }

    }

    void LoadResByKey(string model, Transform tran)
    {

        // Old children are removed at once. The new model arrives later through SetHeroModel, with
        // the holder GameObject passed as userData.
        PublicFunction.DestoryTargeAllChildren(tran.gameObject);
        Game.GetResourceManager().LoadResByKey(model, SetHeroModel, tran.gameObject);
    }


    private void SetHeroModel(string id, Object obj, object userData = null)
    {
        // Unity's overloaded null check makes this != null false once the component is destroyed,
        // so a load that finishes after the window closes does nothing.
        if (obj != null && userData != null && this != null)
        {
            GameObject target = Instantiate(obj) as GameObject;
            if (target == null)
            {
                return;
            }
            if ((GameObject)userData == null)
            {
                return;
            }
            target.transform.parent = ((GameObject)userData).transform;

            // Clears the holder's other children with the new instance passed in. A model loaded
            // twice for the same holder therefore does not pile up.
            PublicFunction.DestoryTargeAllChildren((GameObject)userData, target);


            target.transform.localEulerAngles = new Vector3(0, 0, 0);
            target.transform.localScale = new Vector3(1, 1, 1);
            target.transform.localPosition = new Vector3(0, 0.02f, 0);
            target.name = "Model";

            // The prefab must have a "Mesh" child with an Animation that has an "Idle" clip.
            Animation anim = PublicFunction.GetComponentByLocalPath<Animation>(target.gameObject, "Mesh");

            anim.CrossFade("Idle");
            anim.clip = anim.GetClip("Idle");


            ((GameObject)userData).GetComponent<UIOneTeamStrongholdHero>().anim = anim;
            ((GameObject)userData).GetComponent<UIOneTeamStrongholdHero>().GetAnimation();

            // Once the model is in place, a shadow prefab is loaded under the same holder.
            Game.GetResourceManager().LoadResByKey("UIModel10001", SetHeroModelshadow, ((GameObject)userData).gameObject);

        }
    }

    private void SetHeroModelshadow(string id, Object obj, object userData = null)
    {
        if (obj != null && userData != null && this != null)
        {
            GameObject target = Instantiate(obj) as GameObject;
            if (target == null)
            {
                return;
            }
            if ((GameObject)userData == null)
            {
                return;
            }
            target.transform.parent = ((GameObject)userData).transform;


            target.transform.localEulerAngles = new Vector3(0, 0, 0);
            target.transform.localScale = new Vector3(1, 1, 1);
            // The shadow sits at 0.01 height, just under the model at 0.02.
            target.transform.localPosition = new Vector3(0, 0.01f, 0);
            target.name = "shadow";


        }
    }
    /// <summary>
    /// The scale applied is size squared, e.g. size 0.8 gives a local scale of 0.64 on every boss,
    /// member and hero label.
    /// </summary>
    public void SetUISize(float size)
    {
        pSize = size;
        for (int i = 0; i < BossUIs.Length; i++)
        {
            BossUIs[i].transform.localScale = Vector3.one * size * size;
        }
        for (int i = 0; i < NPCUIs.Length; i++)
        {
            NPCUIs[i].transform.localScale = Vector3.one * size * size;
        }
        for (int i = 0; i < HeroUIs.Length; i++)
        {
            HeroUIs[i].transform.localScale = Vector3.one * size * size;
        }
    }

    void LateUpdate()
    {
        if (mSceneMainTeamStronghold != null)
        {
            // Hands the three label arrays to the scene each frame so it can move them to follow
            // their models.
            mSceneMainTeamStronghold.ShowBosslateUpdate(BossUIs);
            mSceneMainTeamStronghold.ShowNPClateUpdate(NPCUIs);
            mSceneMainTeamStronghold.ShowHerolateUpdate(HeroUIs);


            // Monster i's countdown is written to hero label i, so the monster list must fit
            // within the 20 hero labels.
            for (int i = 0; i < mMonsterData.Count; i++)
            {
                if (mMonsterData[i].LockTime > 0)
                {
                    if (mMonsterData[i].LockBl)
                    {
                        // Only a locked monster whose lock time has already started shows a
                        // countdown. Every other case falls through and clears the label.
                        if (Game.GetTimeManager().serverTime - mMonsterData[i].LockTime >= 0)
                        {
                            // Remaining seconds equal the first value of parameter entry 5 minus
                            // the seconds since LockTime. For example, 300 with 120 elapsed shows
                            // 180. The value can go below zero if the lock outlasts it.
                            int time = DBStore.instance.ParametersDic()[5].Value[0] - (int)(Game.GetTimeManager().serverTime - mMonsterData[i].LockTime);

                            PublicFunction.GetComponentByLocalPath<UILabel>(HeroUIs[i].gameObject, "Time").text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHourNozero(time));
                            continue;
                        }
                    }

                }

                PublicFunction.GetComponentByLocalPath<UILabel>(HeroUIs[i].gameObject, "Time").text = null;
            }

        }
        else
        {
            // Searches by name every frame until the scene object exists. It then links both
            // components, clears the scene's objects, turns on its camera and hero list, and
            // signals scene readiness.
            GameObject SceneMainTeamStrongholdTar = GameObject.Find("SceneMainTeamStronghold");
            if (SceneMainTeamStrongholdTar!=null)
            {
                mSceneMainTeamStronghold = SceneMainTeamStrongholdTar.GetComponent<SceneMainTeamStronghold>();
                mSceneMainTeamStronghold.mHRSceneTeamStrongholdWndComponent = this;
                mSceneMainTeamStronghold.DoRemoveObj();
                PublicFunction.GetComponentByLocalPath<Transform>(mSceneMainTeamStronghold.gameObject, "MajorMoveCamera1").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<Transform>(mSceneMainTeamStronghold.gameObject, "HeroList").gameObject.SetActive(true);
                SceneBack = true;
                AllReady();
            }
        }
    }

    /// <summary>
    /// bol=true makes the hero run from member slot from to monster slot index. bol=false places it
    /// in front of the boss in attack. Both paths end with the hero facing the boss.
    /// </summary>
    private void BuildHeroModel(bool bol, int from, int index)
    {

        if (mSceneMainTeamStronghold == null)
        {
            Debug.LogWarning("mSceneMainTeamStronghold == null ");
            return;
        }

        GameObject mNpcBuildPoint = mSceneMainTeamStronghold.m_NPCmodelTransforms[from].gameObject;
        GameObject mBossBuildPoint = mSceneMainTeamStronghold.m_BossmodelTransforms[index].gameObject;
        // Hero label and hero object are found by slot name, so names "0" to "19" must match the
        // monster slot index.
        GameObject mBuildPointHero = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MovePanel/Hero/" + index).gameObject;
        GameObject hero = PublicFunction.GetComponentByLocalPath<Transform>(mSceneMainTeamStronghold.gameObject, "HeroList/" + index).gameObject;
        mBuildPointHero.gameObject.SetActive(true);

        hero.SetActive(true);
        UIOneTeamStrongholdHero mHeroState = hero.GetComponent<UIOneTeamStrongholdHero>();
        if (bol)
        {
            // Adds a fresh TweenPosition on every run. ChangeHeroModel removes it when the fight
            // result arrives.
            TweenPosition mTweener = hero.AddComponent<TweenPosition>();

            hero.transform.position = mNpcBuildPoint.transform.position;
            mTweener.from = mNpcBuildPoint.transform.localPosition;
            // Heroes stop 2 units short of the boss on local Z, the same spot that ChangeHeroModel
            // and the instant branch use.
            mTweener.to = mBossBuildPoint.transform.localPosition - new Vector3(0, 0, 2);
            // Duration grows with distance, e.g. 10 units with RunSpeed 0.3 takes 3 seconds. At
            // the end, OverMove is called on the hero's state component.
            mTweener.duration = PublicFunction.GetDistance(mNpcBuildPoint.transform.position, mBossBuildPoint.transform.position) * RunSpeed;
            mTweener.delay = 0;
            mTweener.ignoreTimeScale = false;
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = mHeroState;
            eventDelegate.methodName = "OverMove";
            // The boss idles while the hero runs. Both switch to attack at once only in the
            // instant branch.
            SetState(mBossBuildPoint.GetComponent<UIOneTeamStrongholdHero>(), UIOneTeamStrongholdHero.HeroState.Normal);
            SetState(mHeroState, UIOneTeamStrongholdHero.HeroState.Run);
            mTweener.onFinished.Add(eventDelegate);
        }
        else
        {
           
            hero.transform.localPosition = mBossBuildPoint.transform.localPosition - new Vector3(0, 0, 2);
            SetState(mBossBuildPoint.GetComponent<UIOneTeamStrongholdHero>(), UIOneTeamStrongholdHero.HeroState.Attack);
            SetState(mHeroState, UIOneTeamStrongholdHero.HeroState.Attack);
        }
        hero.transform.LookAt(mBossBuildPoint.transform);
        SetUISize(pSize);
        // Records that this monster slot has an active hero. DoResetOneData removes the entry.
        HeroUIsDic[index] = index;
    }
    /// <summary>
    /// Snaps the hero of slot index in front of its boss and sets State. bol=true also plays its
    /// death.
    /// </summary>
    void ChangeHeroModel(int index, UIOneTeamStrongholdHero.HeroState State,bool bol = false)
    {
        // Can run before LateUpdate has linked the scene, so it looks the scene object up itself
        // and gives up if it is absent.
        if (mSceneMainTeamStronghold == null)
        {
            GameObject SceneMainTeamStrongholdTar = GameObject.Find("SceneMainTeamStronghold");
            if (SceneMainTeamStrongholdTar != null)
            {
                mSceneMainTeamStronghold = SceneMainTeamStrongholdTar.GetComponent<SceneMainTeamStronghold>();
            }
            if (mSceneMainTeamStronghold == null)
            {
                return;
            }

        }
        GameObject hero = PublicFunction.GetComponentByLocalPath<Transform>(mSceneMainTeamStronghold.gameObject, "HeroList/" + index).gameObject;
        UIOneTeamStrongholdHero mHeroState = hero.GetComponent<UIOneTeamStrongholdHero>();
        // Removes the run tween added by BuildHeroModel so it stops moving the hero, then snaps it
        // to its final spot.
        if (hero.GetComponent<TweenPosition>() != null)
        {
            Destroy(hero.GetComponent<TweenPosition>());
        }
        hero.transform.localPosition = mSceneMainTeamStronghold.m_BossmodelTransforms[index].localPosition - new Vector3(0, 0, 2);
        mHeroState.Dostate(State);

        if (bol)
        {
            mHeroState.DoDie();
        }


    }

    /// <summary>
    /// Puts one monster slot back to no challenger: the boss goes to Normal, the hero holder to
    /// Nobody, and the hero label is hidden.
    /// </summary>
    public void DoResetOneData(int index)
    {
        HeroUIsDic.Remove(index);
        mSceneMainTeamStronghold.m_BossmodelTransforms[index].GetComponent<UIOneTeamStrongholdHero>().Dostate(UIOneTeamStrongholdHero.HeroState.Normal);
        mSceneMainTeamStronghold.m_HeromodelTransforms[index].GetComponent<UIOneTeamStrongholdHero>().Dostate(UIOneTeamStrongholdHero.HeroState.Nobody);
        HeroUIs[index].gameObject.SetActive(false);
    }



    /// <summary>
    /// Sets the state field, then calls the no-argument Dostate so the component acts on that
    /// field.
    /// </summary>
    public void SetState(UIOneTeamStrongholdHero Spr, UIOneTeamStrongholdHero.HeroState state)
    {
        Spr.state = state;
        Spr.Dostate();
    }

    /// <summary>
    /// 初始化显示NPC data,第二个参数为false时表示没有挑战者，为true时为是有挑战者
    /// </summary>
    public void InitRPGData(int index ,bool bol)
    {
        // Targets the member panel entry named by the slot number, which must exist for every
        // index passed in.
        Transform target = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("UIPanel/BottomRight/{0}",index));
        if (!bol)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(target.gameObject, "Data").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(target.gameObject, "Invite").gameObject.SetActive(true);
            return;
        }
        // index must be a valid position in the member list, so callers pass only indexes below
        // its count.
        TeamPlayerOneself data = mTeamPlayerOneself[index];
        mMonsterData = mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.MonsterList;
        PublicFunction.GetComponentByLocalPath<Transform>(NPCUIs[index].gameObject, "Battle").gameObject.SetActive(false);
        // The battle marker above the member shows while any living monster has this member as its
        // attacker.
        for (int i = 0; i < mMonsterData.Count; i++)
        {
            if (mMonsterData[i].AttackUID == data.MemberInfo.uid)
            {

               

                if (!mMonsterData[i].DieBl)
                {
                    PublicFunction.GetComponentByLocalPath<Transform>(NPCUIs[index].gameObject, "Battle").gameObject.SetActive(true);
                }
            }
        }
        NPCUIs[index].GetComponent<UILabel>().text = string.Format("[b]{0}", data.MemberInfo.name);
        PublicFunction.GetComponentByLocalPath<Transform>(target.gameObject, "Data").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(target.gameObject, "Invite").gameObject.SetActive(false);
        UILabel LV = PublicFunction.GetComponentByLocalPath<UILabel>(target.gameObject, "Data/Lv");
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(target.gameObject, "Data/Name");
        UILabel Name1 = PublicFunction.GetComponentByLocalPath<UILabel>(target.gameObject, "Data/Name/lab");

        UILabel Name2 = PublicFunction.GetComponentByLocalPath<UILabel>(target.gameObject, "Data/Name1");

        LV.text = string.Format("[b]{0}", data.MemberInfo.level);

        Name.text = string.Format("[b]{0}", data.MemberInfo.name);

        Name2.text = string.Format("[b]{0}", data.MemberInfo.name);


        if (data.MemberInfo.uid == mPlayerProxy.playerBaseInfo.userID)
        {
            Name.color = self;
            Name1.color = self;
            NPCUIs[index].GetComponent<UILabel>().color = self;
        }
        else
        {
            Name.color = other;
            Name1.color = other;
            NPCUIs[index].GetComponent<UILabel>().color = other;
        }

        // Shows the member's attack count from GetAttackNum.
        PublicFunction.GetComponentByLocalPath<UILabel>(target.gameObject, "Data/Kill").text = string.Format("[b]{0}", data.GetAttackNum);



        GameObject Icon = PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(target.gameObject, "Data/Icon").gameObject, (int)(data.MemberInfo.pic), 20, 0, 0, IconType.PlayerIcon);
        // The icon gets a leader mark when this member's UID matches the room's leader ID.
        Icon.GetComponent<UIIconManager>().ShowIfLeader(data.MemberInfo.uid == mTeamPVEProxy.TeamChallenge.Room.Leaberid);
        // Name and Name2 carry the same text, so comparing their widths decides whether the extra
        // "lab" label under Name is shown.
        Name1.gameObject.SetActive(Name2.width > Name.width);
    }



    // 响应点击事件
    void DealClickUIButton(GameObject clickBtn)
    {



        // Buttons are told apart only by GameObject name, so renaming one in the hierarchy breaks
        // its handler.
        if (clickBtn.name.Equals("BtnClose"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00045"), DoBtnClose);
        }
        else if (clickBtn.name.Equals("BtnChooseBoss"))
        {
            // The boss slot index is the parent's name parsed as an int. A parent not named with a
            // number makes int.Parse throw.
            int index = int.Parse(clickBtn.transform.parent.name);


            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // A locked monster only shows a tip. A dead one shows a different tip but still goes
            // on to request the monster's details.
            if (mMonsterData[index].LockBl)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xF80c"));
                return;
            }

            if (mMonsterData[index].DieBl)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xF812"));
            }
            mTeamPVEProxy.TeamChallenge.SendMonterDetail((uint)mMonsterData[index].MonsetID);

            PNowKillMonsterID = mMonsterData[index].MonsetID;


            if (DebugSign)
            {
                Debug.Log("点击怪物" + mMonsterData[index].MonsetID);
            }

        }

        else if (clickBtn.name.Equals("BtnReset"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00054"), DoBtnReset);
        }

        // 出战按钮
        else if (clickBtn.name.Equals("BtnStart"))
        {
            // Sends the ready request only. The buttons change when the room state later refreshes
            // InitDataNPC.
            mTeamPVEProxy.TeamChallenge.SendRoomReady();//出战按钮
        }

        // 邀请按钮
        else if (clickBtn.name.Equals("BtnInvite"))
        {
            // Invites are refused during a fight with a tip and a different sound. Otherwise the
            // friend-invite window opens at the button's "Point" child.
            if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Figth)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TeamChallenge00066"));
                Game.GetAudioManager().PlayUIAudio(700007, 0);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Vector3 Pos = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "Point").position;
            Game.GetUIManager().OpenWnd(TeamInviteFriendWnd.NAME, true, false, Pos, EUILayer.MaxLayer);

            if (DebugSign)
            {
                Debug.Log("点击邀请");
            }
        }

        else if (clickBtn.name.Equals("BtnData"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // Here the member slot index is the name of the grandparent, set into NowChooseNPC
            // before DoBtnData reads it.
            int index = int.Parse(clickBtn.transform.parent.parent.name);

            NowChooseNPC = index;

            mTipsPanel.transform.position = clickBtn.transform.position;

            DoBtnData();
        }
        else if (clickBtn.name.Equals("BtnCloseTips"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            mTipsPanel.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnLook"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            DoBtnLook();
        }

        else if (clickBtn.name.Equals("BtnOut"))
        {
            Game.GetAudioManager().PlayUIAudio(70013, 0);
            // The tips panel closes right away. The kick waits for the confirmation answer, which
            // reaches DoBtnOut.
            ErrorCodeWnd.OpenSecondaryConfirmationhook(string.Format(Game.GetLanguageByKey("TeamChallenge00043")), DoBtnOut);
            mTipsPanel.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("Chat Button"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            ChatWndComponent.OpenChat1(8);
        }
        else if (clickBtn.name.Equals("BtnRule"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Team, EUILayer.MaxLayer);
        }
    }
    /// <summary>
    /// Sends the leave request, then asks for a scene fade, passing FadeInSceneLoadingEnd to be
    /// called when the fade-in ends.
    /// </summary>
    private void DoBtnClose()
    {
        TeamPVEProxy.SendRoomLeave();
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }

    void FadeInSceneLoadingEnd()
    {
        // Swaps to the main scene and main window, then plays background music whose ID is parsed
        // from role base entry 120.
        Game.GetUIManager().CloseWnd(PlayerTeamStrongholdWnd.NAME, false);
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        int bgm = int.Parse(DBStore.instance.getRoleBase(120).Value);
        Game.GetAudioManager().PlayBackgroundMusic(bgm);
    }

    // 重置
    public void DoBtnReset()
    {
        // Sends the reset request, then clears every boss slot locally without waiting for a
        // reply. This requires the scene link from LateUpdate.
        mTeamPVEProxy.TeamChallenge.SendReset();

        if (DebugSign)
        {
            Debug.Log("点击重置");
        }

        if (mSceneMainTeamStronghold == null)
        {
            Debug.LogWarning("mSceneMainTeamStronghold == null ");
            return;
        }

        for (int i = 0; i < mSceneMainTeamStronghold.m_BossmodelTransforms.Length; i++)
        {
            DoResetOneData(i);
        }

    }

    /// <summary>
    /// Member slot chosen by the last BtnData click. DoBtnData, DoBtnLook and DoBtnOut index
    /// mTeamPlayerOneself with it.
    /// </summary>
    public int NowChooseNPC = 0;
    // NPC框点击
    private void DoBtnData()
    {

        mTipsPanel.gameObject.SetActive(true);
        Transform mBtnLook = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "TipsPanel/BtnLook");
        Transform mBtnOut = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "TipsPanel/BtnOut");
        UISprite mbg = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "TipsPanel/bg");

        // The kick button shows, and the background widens from 100 to 150, only when the local
        // player is leader and the chosen member is someone else.
        if (mTeamPlayerOneself[NowChooseNPC].MemberInfo.uid != mPlayerProxy.playerBaseInfo.userID && mTeamPVEProxy.TeamChallenge.Room.IsMyLeader())
        {
            mbg.SetDimensions(150, 188);
            mBtnOut.gameObject.SetActive(true);
        }
        else
        {
            mbg.SetDimensions(100, 188);
            mBtnOut.gameObject.SetActive(false);
        }
    }
    private void DoBtnLook()
    {
        if (DebugSign)
        {
            Debug.Log("查看玩家" + mTeamPlayerOneself[NowChooseNPC].MemberInfo.name);
        }
        // Opens the player window first, then asks ChatProxy for the chosen member's info by UID.
        Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
        ChatProxy mChatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        mChatProxy.SendReqChatInfo(mTeamPlayerOneself[NowChooseNPC].MemberInfo.uid);


        mTipsPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// bol is the confirmation dialog's answer. It is sent to the kick request as 1 for true and 0
    /// for false.
    /// </summary>
    private void DoBtnOut(bool bol)
    {
        if (bol)
        {
            mTeamPVEProxy.TeamChallenge.SendRoomKick(mTeamPlayerOneself[NowChooseNPC].MemberInfo.uid, 1);
        }
        else
        {
            mTeamPVEProxy.TeamChallenge.SendRoomKick(mTeamPlayerOneself[NowChooseNPC].MemberInfo.uid, 0);
        }
    }
}
