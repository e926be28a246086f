/*
 * Drives the tower-climbing screen: it draws up to three enemies per floor as UI panels and 3D
 * models, shows the player's model, pops up floor rewards, and runs the milestone gift list, the
 * daily reward panel and the sweep and reset buttons. Start hooks one click handler and one press
 * handler onto every BoxCollider under this window, finds the UI and scene nodes, requests the
 * player model and asks GetStarProxy for the floor data. InitGetStarData() compares the shown
 * floor with the current floor and then either opens a reward popup or does a plain redraw. The
 * redraw in InitGetStarData(bool) reads the static snapshot mGetStarBaseInfo and pairs each
 * vecMonster entry with the UI panel and scene slot named after its one-based position. Floor
 * changes and sweeps play a gear animation whose end calls OverMove or OverMove1 by name, and both
 * of those sync the shown floor and rebuild the snapshot from proxy data.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class HRSceneGetStarWndComponent : MonoBehaviour
{
    /// <summary>
    /// Holds the tower state this window reads: the current floor, the shown floor, the server base
    /// info, the milestone award list, the record of beaten monsters and the slot last fought. It
    /// is fetched in Start, so public methods reached before Start would find it null.
    /// </summary>
    private GetStarProxy mGetStarProxy;

    /// <summary>
    /// The floor title. It is written with the TowerTitle00001 format by InitGetStarData(bool) and
    /// Callback, and rewritten on every tween step by FightMove during a sweep.
    /// </summary>
    private UILabel mTipsLabel;
    /// <summary>
    /// Wrap list inside the GiftShow panel. It is bound in the BtnLeft4 handler, and its rows are
    /// filled by InitItemData1.
    /// </summary>
    private PUIWrapContent giftwrap;
    private GameObject mGiftShow;
    private GameObject mPanelListShow;

    /// <summary>
    /// Hidden in Start and shown only when the last floor allowed by role-base key 155 has every
    /// enemy beaten.
    /// </summary>
    private UILabel mTopLabel;

    /// <summary>
    /// The scene root and its children are looked up from the scene root rather than from this
    /// window, because the 3D scene is not part of the window's hierarchy.
    /// </summary>
    private GameObject mScene;
    private GameObject mModel1050;
    private GameObject mBattleCamera;

    /// <summary>
    /// The sweep button. InitGetStarData(bool) strips its collider and darkens it once no sweep
    /// time is left.
    /// </summary>
    private UISprite mBtnDown1;

    /// <summary>
    /// Remaining sweep count from GetSweepGetStarLessTime. It is refreshed on each redraw and
    /// checked again when BtnDown1 is clicked.
    /// </summary>
    private int LessVIPTime;
    private UILabel TopLeftText;
    /// <summary>
    /// Marker sprite whose visibility follows CanGetGiftGetStar, so it appears only while some
    /// milestone gift can be claimed.
    /// </summary>
    private UISprite BtnLeft4Spr;
    private PlayerProxy mPlayerProxy;

    /// <summary>
    /// Static copy of the floor data used for drawing. It can differ from the proxy's copy because
    /// the reward paths force every status to 2 here only. SetHeroModel and the BtnNPC click both
    /// index it by slot number minus one.
    /// </summary>
    public static NGAckGetStarBaseInfo mGetStarBaseInfo;  

    /// <summary>
    /// NPC1 to NPC3 are the UI panels under MainPanel/1 to 3. NPC11 to NPC33 are the scene slots
    /// Scene/1 to 3. Each pair n belongs to vecMonster[n - 1].
    /// </summary>
    private GameObject NPC1;
    private GameObject NPC2;
    private GameObject NPC3;
    private Dictionary<uint, GameObject> NPCobjdic = new Dictionary<uint, GameObject>();
    private GameObject NPC11;
    private GameObject NPC22;
    private GameObject NPC33;

    /// <summary>
    /// Win awards for the snapshot's current layer. It is set near the end of
    /// InitGetStarData(bool).
    /// </summary>
    private List<IDCount> WinAwardlist;
    private GameObject heroModel1;
    /// <summary>
    /// The player's display model, set when its load callback places it under Model1050.
    /// </summary>
    private GameObject heroModel;
    private Camera m_mainCamera;
    private GameObject modelPar1;
    private GameObject mountModel1;
    /// <summary>
    /// Animation on the player model's Mesh. It is assigned only when the model load callback runs,
    /// and Callback and SendAckGetStarSweetBack play clips on it.
    /// </summary>
    private Animation ani1;
    private ChatProxy proxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
    /// <summary>
    /// A single collect description that is reused for every claim. RecyclingListRef refills it,
    /// and it is then passed with the BtnGetGift request.
    /// </summary>
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
    public bool DebugSign = true;
    /// <summary>
    /// Wiring happens before anything else, so every button present now already routes to
    /// DealClickUIButton and DealPressUIButton. Icons created later by SetPic register their own
    /// click listener.
    /// </summary>
    private void Start()
    {
        mGetStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        DebugSign = false;
        // Inactive children are included, so buttons in hidden panels also get the click and press
        // handlers.
        BoxCollider[] list = gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider item in list)
        {
            UIEventListener listener = UIEventListener.Get(item.gameObject);
            listener.onClick = DealClickUIButton;
            listener.onPress = DealPressUIButton;
        }
        // The player proxy must be set before CloneModel1 and before any VIP-level comparison.
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The fields used below, such as mModel1050, mTopLabel and the NPC objects, are null until
        // this lookup has run.
        FindAllChild();
        // The model root and battle camera are switched on before CloneModel1 loads the player
        // model under them.
        mModel1050.SetActive(true);
        mBattleCamera.SetActive(true);
        // The 0.8 scale on the root is what sizes the player model, because SetHeroModelAdd gives
        // the model itself a local scale of 1.
        mModel1050.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        // Only the request is sent here. The slots stay hidden by InitNPCState until
        // InitGetStarData draws them.
        mGetStarProxy.SendAckGetStarBaseInfo();
        // The "10" inside the VIP label is replaced with the role-base value at key 154, the same
        // VIP level used for the VIP award checks.
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelListShow/SpriteBG/VIP").text = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelListShow/SpriteBG/VIP").text.Replace("10", DBStore.instance.getRoleBase(154).Value);
        mTopLabel.gameObject.SetActive(false);
        // All six enemy objects start hidden, so no stale floor shows before the data is drawn.
        InitNPCState();
        CloneModel1();

        // When the proxy asks for the fight log on entry, the flag is cleared first so it opens
        // only once.
        if (mGetStarProxy.mOpenGetStarFightLog)
        {
            mGetStarProxy.mOpenGetStarFightLog = false;
            Game.GetUIManager().OpenWnd(TopPVPRecordWnd.NAME, true, true, 1, EUILayer.MaxLayer);
            mGetStarProxy.SendAckGetStarFightLog((uint)mGetStarProxy.mGetStarNowFloor);
        }
        // The marker starts off and is switched on only from the proxy check in InitGetStarGift or
        // InitGetStarData(bool).
        BtnLeft4Spr.enabled = false;
    }
    /// <summary>
    /// Hides the three UI panels and the three scene slots together. Any enemy models parented
    /// under the scene slots are hidden with them but not destroyed, which is why callers that need
    /// them gone also call DestroyHero.
    /// </summary>
    private void InitNPCState()
    {
        NPC1.gameObject.SetActive(false);
        NPC2.gameObject.SetActive(false);
        NPC3.gameObject.SetActive(false);
        NPC11.gameObject.SetActive(false);
        NPC22.gameObject.SetActive(false);
        NPC33.gameObject.SetActive(false);
    }
    /// <summary>
    /// Every node is found by fixed path. The paths under MainPanel and Bottom are relative to this
    /// window, and a null parent searches from the scene root.
    /// </summary>
    private void FindAllChild()
    {
        mScene = PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene").gameObject;
        mModel1050 = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "Model1050").gameObject;
        mBattleCamera = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "BattleCamera").gameObject;
        TopLeftText = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/TopLeft/Text");
        BtnLeft4Spr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/TopLeft/BtnLeft4Spr");

        mGiftShow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "GiftShow").gameObject;
        mPanelListShow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelListShow").gameObject;
        giftwrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(mGiftShow.gameObject, "PanelShow/Items");
        mTipsLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Top/Label");
        mTopLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/TopLabel");

        mBtnDown1 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Bottom/BtnDown1");

        // The slot names "1", "2" and "3" carry meaning: the BtnNPC click parses the UI panel's
        // name, and SetHeroModel parses the scene slot's name, to get the vecMonster position.
        NPC1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/1").gameObject;
        NPC2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/2").gameObject;
        NPC3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/3").gameObject;

        NPC11 = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "1").gameObject;
        NPC22 = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "2").gameObject;
        NPC33 = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "3").gameObject;
    }
    /// <summary>
    /// Lighter refresh than InitGetStarData. It updates only the claimable-gift marker and, when
    /// the gift panel is open, redraws its rows so claimed states show.
    /// </summary>
    public void InitGetStarGift()
    {
        // The marker follows the proxy's check on every call, so a claim that leaves nothing
        // claimable hides it again.
        BtnLeft4Spr.enabled = mGetStarProxy.CanGetGiftGetStar();
        if (mGiftShow.gameObject.activeSelf)
        {
            giftwrap.RefreshList();
        }
    }
    /// <summary>
    /// Public entry point for a redraw. It chooses between an advanced floor, the final floor just
    /// cleared, and a plain redraw. For example, with shown floor 4 and current floor 5 it takes
    /// the first branch and pays out floor 4's rewards. With both at 5 it goes on to the
    /// final-floor check.
    /// </summary>
    public void InitGetStarData()
    {
        // A shown floor that differs from the current floor means the player has just advanced.
        // The reward popup is shown first, and then the old floor is redrawn with every enemy
        // marked as beaten.
        if (mGetStarProxy.mGetStarNowFloorShow != mGetStarProxy.mGetStarNowFloor)
        {
            // All three award lists come from the same table row, keyed by the shown floor,
            // meaning the floor that was just finished rather than the new one.
            List<IDCount> WinAwardlistNormal = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).WinAward;
            List<IDCount> FirstWinAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).FirstWinAward;
            List<IDCount> VipAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).VipAward;
            RecyclingProxy recyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
            // Completion is judged on the proxy's data, which has the server's real statuses, not
            // on the snapshot.
            bool allCleared = true;
            for (int i = 0; i < mGetStarProxy.mGetStarBaseInfo.vecMonster.Count; i++)
            {
                if (mGetStarProxy.mGetStarBaseInfo.vecMonster[i].unMosterStatus != 2)
                {
                    allCleared = false;
                }
            }
            // The floor-transition Callback is handed to PlayerBagProxy only below the role-base
            // floor limit (key 155), and only while some enemy on the server data is not yet at
            // status 2.
            if (mGetStarProxy.mGetStarNowFloorShow < int.Parse(DBStore.instance.getRoleBase(155).Value) && !allCleared)
            {
                PlayerBagProxy.mCallback = Callback;
            }
            // The popup list is rebuilt from scratch in a fixed order: win awards, then first-win
            // awards, then VIP awards.
            recyclingProxy.mRecyclingGoodsList.Clear();
            recyclingProxy.mRecyclingGoodsLabelText = Game.GetLanguageByKey("TrialUI00000027");

            for (int i = 0; i < WinAwardlistNormal.Count; i++)
            {
                HeroBaseInfo.RecycleItem mRecyclingGoods = new HeroBaseInfo.RecycleItem();
                mRecyclingGoods.tid = WinAwardlistNormal[i].id;
                mRecyclingGoods.count = WinAwardlistNormal[i].count;
                recyclingProxy.mRecyclingGoodsList.Add(mRecyclingGoods);
            }
            for (int i = 0; i < FirstWinAward.Count; i++)
            {
                HeroBaseInfo.RecycleItem mRecyclingGoods = new HeroBaseInfo.RecycleItem();
                mRecyclingGoods.tid = FirstWinAward[i].id;
                mRecyclingGoods.count = FirstWinAward[i].count;
                recyclingProxy.mRecyclingGoodsList.Add(mRecyclingGoods);
            }
            PlayerBaseInfo playerData = mPlayerProxy.playerBaseInfo;
            // VIP awards are added only at or above the role-base value at key 154. If that value
            // parses to 5, VIP level 5 gets them and level 4 does not.
            if (playerData.vipLevel >= int.Parse(DBStore.instance.getRoleBase(154).Value))
            {
                for (int i = 0; i < VipAward.Count; i++)
                {
                    HeroBaseInfo.RecycleItem mRecyclingGoods = new HeroBaseInfo.RecycleItem();
                    mRecyclingGoods.tid = VipAward[i].id;
                    mRecyclingGoods.count = VipAward[i].count;
                    recyclingProxy.mRecyclingGoodsList.Add(mRecyclingGoods);
                }
            }
            PlayerBagProxy.CampResSign = false;
            Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);

            // This changes the static snapshot, not the proxy data, so the redraw shows every
            // enemy as beaten while the server state stays as received.
            for (int i = 0; i < mGetStarBaseInfo.vecMonster.Count; i++)
            {
                mGetStarBaseInfo.vecMonster[i].unMosterStatus = 2;
            }
            // Passing true keeps the snapshot just edited instead of cloning the proxy data over
            // it.
            InitGetStarData(true);
        }
        else
        {
            // Same floor as shown, so this is either a fight on the last allowed floor or an
            // ordinary refresh.
            bool allCleared = true;
            for (int i = 0; i < mGetStarProxy.mGetStarBaseInfo.vecMonster.Count; i++)
            {
                if (mGetStarProxy.mGetStarBaseInfo.vecMonster[i].unMosterStatus != 2)
                {
                    allCleared = false;
                }
            }
            // At or past the floor limit, the reward popup is shown only right after a fight that
            // left every enemy at status 2.
            if (mGetStarProxy.mGetStarNowFloorShow >= int.Parse(DBStore.instance.getRoleBase(155).Value) && allCleared && mGetStarProxy.inFight)
            {
                // This popup repeats the reward build from the first branch but uses a different
                // label key, TrialUI00000006.
                List<IDCount> WinAwardlistNormal = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).WinAward;
                List<IDCount> FirstWinAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).FirstWinAward;
                List<IDCount> VipAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).VipAward;
                RecyclingProxy recyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                if (mGetStarProxy.mGetStarNowFloorShow < int.Parse(DBStore.instance.getRoleBase(155).Value) && !allCleared)
                {
                    PlayerBagProxy.mCallback = Callback;
                }

                recyclingProxy.mRecyclingGoodsList.Clear();
                recyclingProxy.mRecyclingGoodsLabelText = Game.GetLanguageByKey("TrialUI00000006");
                
                for (int i = 0; i < WinAwardlistNormal.Count; i++)
                {
                    HeroBaseInfo.RecycleItem mRecyclingGoods = new HeroBaseInfo.RecycleItem();
                    mRecyclingGoods.tid = WinAwardlistNormal[i].id;
                    mRecyclingGoods.count = WinAwardlistNormal[i].count;
                    recyclingProxy.mRecyclingGoodsList.Add(mRecyclingGoods);
                }
                for (int i = 0; i < FirstWinAward.Count; i++)
                {
                    HeroBaseInfo.RecycleItem mRecyclingGoods = new HeroBaseInfo.RecycleItem();
                    mRecyclingGoods.tid = FirstWinAward[i].id;
                    mRecyclingGoods.count = FirstWinAward[i].count;
                    recyclingProxy.mRecyclingGoodsList.Add(mRecyclingGoods);
                }
                PlayerBaseInfo playerData = mPlayerProxy.playerBaseInfo;
                if (playerData.vipLevel >= int.Parse(DBStore.instance.getRoleBase(154).Value))
                {
                    for (int i = 0; i < VipAward.Count; i++)
                    {
                        HeroBaseInfo.RecycleItem mRecyclingGoods = new HeroBaseInfo.RecycleItem();
                        mRecyclingGoods.tid = VipAward[i].id;
                        mRecyclingGoods.count = VipAward[i].count;
                        recyclingProxy.mRecyclingGoodsList.Add(mRecyclingGoods);
                    }
                }
                PlayerBagProxy.CampResSign = false;
                Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);

                for (int i = 0; i < mGetStarBaseInfo.vecMonster.Count; i++)
                {
                    mGetStarBaseInfo.vecMonster[i].unMosterStatus = 2;
                }
                InitGetStarData(true);
            }
            else
            {
                // Ordinary refresh: the snapshot is rebuilt from proxy data and each enemy is
                // posed by its real status.
                InitGetStarData(false);
            }
        }
        // This is cleared on every call, so a later refresh without a new fight never repeats the
        // reward popup.
        mGetStarProxy.inFight = false;
    }
    /// <summary>
    /// Floor transition sequence, run through PlayerBagProxy.mCallback after the reward popup. It
    /// clears the enemy models and slots, plays the player's SpeIdle followed by Idle, starts the
    /// camera tween, hides the bottom bar and runs the gear for 3 seconds. OverMove then finishes
    /// the transition.
    /// </summary>
    private void Callback()
    {
        // The end action is named by string, so the gear component calls OverMove through this
        // delegate even though OverMove is private.
        EventDelegate iTweenCallback = new EventDelegate();
        iTweenCallback.target = this;
        iTweenCallback.methodName = "OverMove";

        DestroyHero();
        // This relies on ani1 having been set by the player model's load callback.
        ani1.CrossFade("SpeIdle");
        ani1.PlayQueued("Idle");
        Game.GetAudioManager().PlayUIAudio(700037);
        SetBattleCameraTweenPos(true);
        InitNPCState();
        // The bottom buttons stay hidden during the transition so no fight, sweep or reset can
        // start partway through.
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Bottom").gameObject.SetActive(false);
        // The gear animation calls OverMove by name when it ends, which brings the bottom bar
        // back.
        PublicFunction.GetComponentByLocalPath<UICHILUN>(null, "Scene/chilun").InitData(1, 3f, iTweenCallback);

        // The title still shows the floor just finished. RefreshOverMove moves the shown floor
        // forward before it redraws.
        mTipsLabel.text = string.Format(Game.GetLanguageByKey("TowerTitle00001"), mGetStarProxy.mGetStarNowFloorShow);
    }
    /// <summary>
    /// Turns the battle camera's TweenPosition on during transitions and off in RefreshOverMove. A
    /// camera without that component is left alone.
    /// </summary>
    private void SetBattleCameraTweenPos(bool show)
    {
        if (PublicFunction.GetComponentByLocalPath<TweenPosition>(null, "Scene/BattleCamera") != null)
        {
            PublicFunction.GetComponentByLocalPath<TweenPosition>(null, "Scene/BattleCamera").enabled = show;
        }
    }
    /// <summary>
    /// Draws the floor. The argument true keeps the current snapshot and poses every enemy as
    /// beaten through the four-argument SetNPCData. The argument false rebuilds the snapshot and
    /// poses each enemy by its status.
    /// </summary>
    public void InitGetStarData(bool bol)
    {
        // The sweep count is read again on every redraw, so a sweep made in between is reflected.
        LessVIPTime = mGetStarProxy.GetSweepGetStarLessTime();
        // With true, the earlier snapshot is kept as is, even when statuses were forced to 2
        // above. With false, it is rebuilt from the proxy data.
        if (!bol)
        {
            mGetStarBaseInfo = PublicFunction.Clone(mGetStarProxy.mGetStarBaseInfo);
        }
        mTipsLabel.text = string.Format(Game.GetLanguageByKey("TowerTitle00001"), mGetStarProxy.mGetStarNowFloorShow);

        // This check uses the proxy's real statuses while the slots below are drawn from the
        // snapshot. The two can differ right after a reward popup.
        bool allCleared = true;
        for (int i = 0; i < mGetStarProxy.mGetStarBaseInfo.vecMonster.Count; i++)
        {
            if (mGetStarProxy.mGetStarBaseInfo.vecMonster[i].unMosterStatus != 2)
            {
                allCleared = false;
            }
        }
        // At or past the floor limit with every enemy beaten, there is no next floor to move to,
        // so the reset button is hidden and the top label is shown.
        if (mGetStarProxy.mGetStarNowFloorShow >= int.Parse(DBStore.instance.getRoleBase(155).Value) && allCleared)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Bottom/BtnDown2").gameObject.SetActive(false);
            mTopLabel.gameObject.SetActive(true);
        }

        // The claimable-gift marker is refreshed along with the floor.
        BtnLeft4Spr.enabled = mGetStarProxy.CanGetGiftGetStar();
        // The tip text is rebuilt from empty on each redraw. Enemies whose TipsLanguage is null or
        // empty add no line, so the label stays empty when none of them has a tip.
        TopLeftText.text = null;

        // Slots are filled from index 2 down to 0, and each tip is appended after the text so far.
        // The tip lines therefore read enemy 3, then 2, then 1.
        if (mGetStarBaseInfo.vecMonster.Count > 2)
        {
            Tower NPC3Tower = DBStore.instance.getTower((int)mGetStarBaseInfo.vecMonster[2].unMosterID);
            if (NPC3Tower.TipsLanguage != null && NPC3Tower.TipsLanguage != string.Empty)
            {
                TopLeftText.text = string.Format("{0}{1}: {2}\n", TopLeftText.text, Game.GetLanguageByKey(NPC3Tower.NameLanguageId), Game.GetLanguageByKey(NPC3Tower.TipsLanguage));
            }
            // The UI panel and the scene slot are activated before the model load is requested, so
            // the model is placed under an active slot.
            NPC3.SetActive(true);
            NPC33.SetActive(true);
            if (NPC33 != null)
            {
                // Passing false selects the overload that always shows the model in the Dizzy
                // pose.
                if (bol)
                {
                    SetNPCData(mGetStarBaseInfo.vecMonster[2], NPC3, NPC33, false);
                }
                else
                {
                    SetNPCData(mGetStarBaseInfo.vecMonster[2], NPC3, NPC33);
                }
            }
            else
            {
                Debug.LogWarning("未找到场景");
            }
        }
        else
        {
            // Fewer than three enemies hides slot 3. For example, with two entries slot 3 is
            // hidden and slots 2 and 1 are drawn.
            NPC3.SetActive(false);
            NPC33.SetActive(false);
        }



        // Slot 2 follows the same steps with vecMonster[1], and its tip line is appended after
        // slot 3's.
        if (mGetStarBaseInfo.vecMonster.Count > 1)
        {
            Tower NPC3Tower = DBStore.instance.getTower((int)mGetStarBaseInfo.vecMonster[1].unMosterID);
            if (NPC3Tower.TipsLanguage != null && NPC3Tower.TipsLanguage != string.Empty)
            {
                TopLeftText.text = string.Format("{0}{1}: {2}\n", TopLeftText.text, Game.GetLanguageByKey(NPC3Tower.NameLanguageId), Game.GetLanguageByKey(NPC3Tower.TipsLanguage));;
            }
            NPC2.SetActive(true);
            NPC22.SetActive(true);
            if (NPC22 != null)
            {
                if (bol)
                {
                    SetNPCData(mGetStarBaseInfo.vecMonster[1], NPC2, NPC22, false);
                }
                else
                {
                    SetNPCData(mGetStarBaseInfo.vecMonster[1], NPC2, NPC22);
                }
            }
            else
            {
                Debug.LogWarning("未找到场景");
            }
        }
        else
        {
            NPC2.SetActive(false);
            NPC22.SetActive(false);
        }




        // Slot 1 is drawn last. With an empty vecMonster all three pairs end up hidden.
        if (mGetStarBaseInfo.vecMonster.Count > 0)
        {
            Tower NPC3Tower = DBStore.instance.getTower((int)mGetStarBaseInfo.vecMonster[0].unMosterID);
            if (NPC3Tower.TipsLanguage != null && NPC3Tower.TipsLanguage != string.Empty)
            {
                TopLeftText.text = string.Format("{0}{1}: {2}\n", TopLeftText.text, Game.GetLanguageByKey(NPC3Tower.NameLanguageId), Game.GetLanguageByKey(NPC3Tower.TipsLanguage)); 
            }
            NPC1.SetActive(true);
            NPC11.SetActive(true);
            if (NPC11 != null)
            {
                if (bol)
                {
                    SetNPCData(mGetStarBaseInfo.vecMonster[0], NPC1, NPC11, false);
                }
                else
                {
                    SetNPCData(mGetStarBaseInfo.vecMonster[0], NPC1, NPC11);
                }
            }
            else
            {
                Debug.LogWarning("未找到场景");
            }
        }
        else
        {
            NPC1.SetActive(false);
            NPC11.SetActive(false);
        }
        // The award list comes from the snapshot's unCurLayer, not from mGetStarNowFloorShow.
        // InitItemData indexes into this list.
        WinAwardlist = DBStore.instance.getTowerNormalAward((int)mGetStarBaseInfo.unCurLayer).WinAward;

        // With no sweep time left, the sweep button loses its collider and is drawn black, so it
        // can no longer be clicked.
        if (LessVIPTime <= 0)
        {
            mBtnDown1.GetComponent<BoxCollider>().enabled = false;
            mBtnDown1.color = new Color(0, 0, 0);
            // The label outline is set to the same grey as the comment gives, so the disabled
            // button reads as inactive.
            PublicFunction.GetComponentByLocalPath<UILabel>(mBtnDown1.gameObject, "Label").effectColor = new Color(0.2784314f, 0.2784314f, 0.2784314f); //（71 71 71）
        }
        // This UI sound plays on every redraw, including the redraws that follow a reward popup.
        Game.GetAudioManager().PlayUIAudio(700036);
    }
    /// <summary>
    /// Load callback for the player model. The model is placed under Model1050 with zero rotation
    /// and position and unit scale, so its size comes from the parent's 0.8. A null asset leaves
    /// ani1 unset.
    /// </summary>
    private void SetHeroModelAdd(string id, UnityEngine.Object obj, object userData = null)
    {
        heroModel1 = mModel1050;
        if (obj != null)
        {
            GameObject hero = GameObject.Instantiate(obj) as GameObject;
            float vScale = hero.transform.localScale.x;
            hero.transform.parent = heroModel1.transform;
            hero.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            hero.transform.localScale = new Vector3(1f, 1f, 1f);
            hero.transform.localPosition = new Vector3(0, 0, 0);

            heroModel = hero;
            // The collider is removed at once so the display model cannot catch clicks.
            if (heroModel.GetComponent<CapsuleCollider>() != null) GameObject.DestroyImmediate(heroModel.GetComponent<CapsuleCollider>());
            // Inactive renderers are included, so every skinned part gets the same fixed bounds.
            SkinnedMeshRenderer[] smrs = heroModel.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer smr in smrs)
            {
                Bounds bounds = smr.localBounds;
                // Bounds are fixed at half a unit in each direction, whatever the model's size.
                bounds.extents = new Vector3(0.5f, 0.5f, 0.5f);
                smr.localBounds = bounds;
            }

            // The Animation is found on a descendant named "Mesh" anywhere in the model's
            // hierarchy, not only on a direct child.
            ani1 = Util.FindTransformByName(heroModel.gameObject.transform, "Mesh").GetComponent<Animation>();
        }
    }
    /// <summary>
    /// The player's picture id is looked up first in the hero table and then in the role avatar
    /// table. When neither has it, no model loads and ani1 stays unset.
    /// </summary>
    private void CloneModel1()
    {
        Hero hero = DBStore.instance.getHero((int)mPlayerProxy.playerBaseInfo.playerPicID);
        if (hero != null)
        {
            Game.GetResourceManager().LoadResByKey(hero.Model, SetHeroModelAdd);
        }
        else
        {
            RoleAvatar rolehero = DBStore.instance.getRoleAvatar((int)mPlayerProxy.playerBaseInfo.playerPicID);
            if (rolehero != null)
            {
                Game.GetResourceManager().LoadResByKey(rolehero.Model, SetHeroModelAdd);
            }
        }
    }
    private void OnAssetListLoadFinish1(Dictionary<string, UnityEngine.Object> objDic, object userData)
    {
        Dictionary<int, UnityEngine.Object> objList = new Dictionary<int, UnityEngine.Object>();
        foreach (KeyValuePair<string, UnityEngine.Object> item in objDic)
        {
            // A key that contains userData fills slot 0 (the hero), and any other key fills slot 1
            // (the mount). Two keys landing in the same slot make Dictionary.Add throw.
            if (item.Key.Contains(userData.ToString()))
            {
                objList.Add(0, item.Value);
            }
            else
            {
                objList.Add(1, item.Value);
            }
        }
        CreateHeroModel1(userData.ToString(), objList[0]);
        if (objList.Count > 1)
        {
            CreateMountModel1(userData.ToString(), objList[1]);
        }
    }
    private void CreateHeroModel1(string key, UnityEngine.Object obj, object userData = null)
    {
        List<GameObject> objs = new List<GameObject>();
        foreach (Transform item in modelPar1.gameObject.GetComponentsInChildren<Transform>())
        {
            objs.Add(item.gameObject);
        }
        // Index 0 is skipped because GetComponentsInChildren includes modelPar1 itself. Only its
        // children are destroyed.
        for (int i = 1; i < objs.Count; i++)
        {
            if (objs.Count > 1) GameObject.DestroyImmediate(objs[i]);
        }
        GameObject hero = GameObject.Instantiate(obj) as GameObject;
        float vScale = hero.transform.lossyScale.x;
        float vSetScale = vScale;
        hero.transform.parent = modelPar1.transform;
        hero.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
        hero.transform.localPosition = Vector3.zero;
        hero.transform.localScale = new Vector3(vSetScale, vSetScale, vSetScale);

        heroModel1 = hero;
        Game.GetResourceManager().LoadResByKey("ActorShadow", CreateHeroShadow1);
    }
    private void CreateMountModel1(string key, UnityEngine.Object obj, object userData = null)
    {
        GameObject monut = GameObject.Instantiate(obj) as GameObject;
        float vScale = monut.transform.localScale.x;
        float vSetScale = 1f;
        monut.transform.parent = modelPar1.transform;
        monut.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
        monut.transform.localPosition = Vector3.zero;

        mountModel1 = monut;

        // The hero is reparented onto the mount's seat point and zeroed there, so it rides with
        // the mount.
        heroModel1.transform.parent = mountModel1.GetComponent<Battle.MountCfg>().actorMeshPosPoint;
        heroModel1.transform.localPosition = Util.zeroVec3;
        heroModel1.transform.localRotation = Util.indentityQuaternion;

        monut.transform.localScale = new Vector3(vSetScale, vSetScale, vSetScale);
        ani1 = heroModel1.transform.FindChild("Mesh").GetComponent<Animation>();
    }
    private void CreateHeroShadow1(string key, UnityEngine.Object obj, object userData)
    {
        GameObject shadow = GameObject.Instantiate(obj) as GameObject;
        shadow.transform.parent = modelPar1.transform;
        shadow.transform.localPosition = Vector3.zero;
        shadow.transform.localScale = new Vector3(1.8f, 1.2f, 3f);
    }
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();

        IDCount info = WinAwardlist[index];
        GameObject fineIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon/Background").gameObject;
        SetPic(fineIcon, info.id, 25, info.count);
    }
    /// <summary>
    /// Fills one milestone row. Row index i takes its status from mTowerAwardList[i] and its icons
    /// and caption from table row i + 1. For example, row 0 shows TowerAward 1.
    /// </summary>
    private void InitItemData1(GameObject item, int index)
    {
        // The index stored in the label is read back by the BtnGetGift click to know which row was
        // pressed.
        item.GetComponent<UILabel>().text = index.ToString();

        TGiftList info = mGetStarProxy.mTowerAwardList[index];
        UISprite GiftBtn = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BtnGetGift");
        UISprite HasGift = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "HasGift");
        UILabel GiftLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "GiftLabel");

        // All three icon slots are hidden first, so a reused row shows only as many icons as this
        // milestone has awards.
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);

        TowerAward tower = DBStore.instance.getTowerAward(index + 1);
        // The caption shows the milestone's TowerId through the TowerTitle00029 format.
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text").text = string.Format(Game.GetLanguageByKey("TowerTitle00029"), tower.TowerId);

        for (int i = 0; i < tower.WinAward.Count; i++)
        {
            UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i + 1));
            Icon.gameObject.SetActive(true);
            GameObject giftIcon = SetPic(Icon.gameObject, tower.WinAward[i].id, 20, tower.WinAward[i].count);
            // The drag forwarder is added once per icon, so dragging on an icon still scrolls the
            // list.
            if (giftIcon.GetComponent<UIDragScrollView>() == null) giftIcon.AddComponent<UIDragScrollView>();
        }
        // Status 0 shows the text label, 1 shows the claim button, and 2 shows the claimed mark.
        // Any other value leaves the previous row state.
        if (info.unStatus == 0)
        {
            HasGift.gameObject.SetActive(false);
            GiftBtn.gameObject.SetActive(false);
            GiftLabel.gameObject.SetActive(true);
        }
        else if (info.unStatus == 1)
        {
            HasGift.gameObject.SetActive(false);
            GiftBtn.gameObject.SetActive(true);
            GiftLabel.gameObject.SetActive(false);
        }
        else if (info.unStatus == 2)
        {
            HasGift.gameObject.SetActive(true);
            GiftBtn.gameObject.SetActive(false);
            GiftLabel.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Draws one enemy for a normal redraw. The UI panel is recorded under the monster id. The
    /// model is requested with the scene slot as userData, so SetHeroModel can parent it there and
    /// pose it by status. The panel's labels, sprite and click area are then set from the tower
    /// table row.
    /// </summary>
    private void SetNPCData(TCurMonsterList mTCurMonsterList, GameObject obj, GameObject objwait)
    {
        Tower NPC1s = DBStore.instance.getTower((int)mTCurMonsterList.unMosterID);
        NPCobjdic[mTCurMonsterList.unMosterID] = obj;
        // The model is placed and animated by SetHeroModel when the load callback runs, not here.
        Game.GetResourceManager().LoadResByKey(NPC1s.Model, SetHeroModel, objwait);
        UILabel NPCName = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name");
        UILabel NPCName1 = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name1");
        UILabel NPCPower = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Power");
        UISprite NPCSprite = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Sprite");
        BoxCollider NPCBoxCollider = PublicFunction.GetComponentByLocalPath<BoxCollider>(obj.gameObject, "BtnNPC");
        // Status 1 shows name, type, power and a clickable slot. Status 2 hides them and disables
        // the click. Other values only log.
        if (mTCurMonsterList.unMosterStatus == 1)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Die").gameObject.SetActive(false);
            // The "[b]" prefix is passed into the label text together with the localized name.
            NPCName.text = string.Format("[b]{0}", Game.GetLanguageByKey(NPC1s.NameLanguageId));
            NPCName1.text = string.Format("[b]{0}", Game.GetLanguageByKey(NPC1s.TypeName)); 
            NPCPower.gameObject.SetActive(true);
            NPCPower.text = string.Format("[b]{0}", NPC1s.Power);
            NPCSprite.enabled = true;
            NPCBoxCollider.enabled = true;
        }
        else if (mTCurMonsterList.unMosterStatus == 2)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Die").gameObject.SetActive(false);
            NPCBoxCollider.enabled = false;
            NPCName.text = null;
            NPCPower.gameObject.SetActive(false);
            NPCSprite.enabled = false;
        }
        else
        {
            Debug.LogWarning("状态异常 mTCurMonsterList.unMosterStatus = " + mTCurMonsterList.unMosterStatus);
        }
    }
    /// <summary>
    /// Variant used when InitGetStarData runs with true. It loads the model through SetHeroModel1,
    /// which always uses the Dizzy pose, and it also clears Name1 for a beaten enemy.
    /// </summary>
    private void SetNPCData(TCurMonsterList mTCurMonsterList, GameObject obj, GameObject objwait, bool bol)
    {
        Tower NPC1s = DBStore.instance.getTower((int)mTCurMonsterList.unMosterID);
        NPCobjdic[mTCurMonsterList.unMosterID] = obj;
        Game.GetResourceManager().LoadResByKey(NPC1s.Model, SetHeroModel1, objwait);
        UILabel NPCName = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name");
        UILabel NPCName1 = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name1");
        UILabel NPCPower = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Power");
        UISprite NPCSprite = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Sprite");
        BoxCollider NPCBoxCollider = PublicFunction.GetComponentByLocalPath<BoxCollider>(obj.gameObject, "BtnNPC");
        if (mTCurMonsterList.unMosterStatus == 1)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Die").gameObject.SetActive(false);
            NPCName.text = string.Format("[b]{0}", Game.GetLanguageByKey(NPC1s.NameLanguageId));
            NPCName1.text = string.Format("[b]{0}", Game.GetLanguageByKey(NPC1s.TypeName));
            NPCPower.gameObject.SetActive(true);
            NPCPower.text = string.Format("[b]{0}", NPC1s.Power);
            NPCSprite.enabled = true;
            NPCBoxCollider.enabled = true;
        }
        else if (mTCurMonsterList.unMosterStatus == 2)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Die").gameObject.SetActive(false);
            NPCBoxCollider.enabled = false;
            NPCName.text = null;
            NPCName1.text = null;
            NPCPower.gameObject.SetActive(false);
            NPCSprite.enabled = false;
        }
        else
        {
            Debug.LogWarning("状态异常 mTCurMonsterList.unMosterStatus = " + mTCurMonsterList.unMosterStatus);
        }
    }
    /// <summary>
    /// Load callback for an enemy model in normal redraws. It parents the model to the scene slot
    /// passed as userData, turns it 180 degrees and poses it from the snapshot status.
    /// </summary>
    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (obj != null)
        {
            GameObject hero = GameObject.Instantiate(obj) as GameObject;
            hero.transform.parent = ((GameObject)userData).transform;
            hero.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            hero.transform.localScale = new Vector3(1, 1, 1);
            hero.transform.localPosition = new Vector3(0, 0, 0);
            // DestroyHero finds enemy models at Scene/n/Hero, so this name has to stay "Hero".
            hero.name = "Hero";
            // Scene slot nodes are named "1" to "3", and the name minus one is the index into
            // vecMonster. Renaming a slot breaks this lookup.
            TCurMonsterList mTCurMonsterBaseInfo = mGetStarBaseInfo.vecMonster[int.Parse(((GameObject)userData).transform.name) - 1];
            // The status is read from the snapshot when the callback runs, not when the load was
            // requested.
            if (mTCurMonsterBaseInfo.unMosterStatus == 2)
            {
                Animation ani = PublicFunction.GetComponentByLocalPath<Animation>(hero.gameObject, "Mesh");
                if (ani != null)
                {
                    // The first time a given monster is seen beaten, it cross-fades into Dizzy and
                    // is recorded. Later loads snap straight to Dizzy, so the fade is not
                    // replayed.
                    if (mGetStarProxy.mNPCDieList.ContainsKey(mTCurMonsterBaseInfo.unMosterID))
                    {
                        ani.Play("Dizzy");
                        ani.clip = ani.GetClip("Dizzy");
                    }
                    else
                    {
                        // The beaten-monster record is kept on the proxy, not on this component,
                        // and it is keyed by monster id. A duplicate id cannot be added twice,
                        // because ContainsKey is checked first.
                        mGetStarProxy.mNPCDieList.Add(mTCurMonsterBaseInfo.unMosterID, mTCurMonsterBaseInfo.unMosterID);
                        ani.CrossFade("Dizzy");
                        ani.clip = ani.GetClip("Dizzy");
                    }
                }
            }
            else
            {
                Animation ani = PublicFunction.GetComponentByLocalPath<Animation>(hero.gameObject, "Mesh");
                bool bol = false;
                // Not every model has a FallDown clip, so its presence is checked before it is
                // played. Idle is queued either way.
                foreach (AnimationState item in ani)
                {
                    if (item.name == "FallDown")
                    {
                        bol = true;
                        break;
                    }
                }
                if (bol)
                {
                    ani.Play("FallDown");
                }
                else
                {
                    ani.Play("Idle");
                }
                // Whichever clip played first, Idle is queued after it and becomes the default
                // clip.
                ani.PlayQueued("Idle");
                ani.clip = ani.GetClip("Idle");
            }
        }
    }

    /// <summary>
    /// Load callback used after a win or an advance. Every enemy model in it is posed as Dizzy,
    /// whatever its status.
    /// </summary>
    private void SetHeroModel1(string id, UnityEngine.Object obj, object userData = null)
    {
        if (obj != null)
        {
            GameObject hero = GameObject.Instantiate(obj) as GameObject;
            hero.transform.parent = ((GameObject)userData).transform;
            hero.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            hero.transform.localScale = new Vector3(1, 1, 1);
            hero.transform.localPosition = new Vector3(0, 0, 0);
            hero.name = "Hero";

            Animation ani = PublicFunction.GetComponentByLocalPath<Animation>(hero.gameObject, "Mesh");
            if (ani != null)
            {
                // Only the slot the player just fought cross-fades into Dizzy. The other slots
                // snap into it.
                if (((GameObject)userData).transform.name == mGetStarProxy.mNowWartoNPC.ToString())
                {
                    ani.CrossFade("Dizzy");
                    ani.clip = ani.GetClip("Dizzy");
                }
                else
                {
                    ani.Play("Dizzy");
                    ani.clip = ani.GetClip("Dizzy");
                }
            }
        }
    }
    /// <summary>
    /// Opens the daily reward panel with a pop-in scale from 0 to 1.
    /// </summary>
    private void OpenGiftPanel()
    {
        mPanelListShow.gameObject.SetActive(true);
        GameObject SpriteBG = PublicFunction.GetComponentByLocalPath<Transform>(mPanelListShow.gameObject, "SpriteBG").gameObject;
        // The curve runs from (0,0) with slope 2 to (1,1) with slope 0. Growth is fast at first
        // and eases into full size.
        Keyframe[] keyFrames = new Keyframe[2];
        keyFrames[0] = new Keyframe(0, 0);
        keyFrames[0].inTangent = 2;
        keyFrames[0].outTangent = 2;
        keyFrames[1] = new Keyframe(1, 1);
        keyFrames[1].inTangent = 0;
        keyFrames[1].outTangent = 0;

        // Scale starts at zero so the panel does not flash at full size before the tween's first
        // update.
        SpriteBG.transform.localScale = Vector3.zero;
        TweenScale ts = SpriteBG.AddComponent<TweenScale>();
        ts.animationCurve = new AnimationCurve(keyFrames);
        ts.from = new Vector3(0f, 0f, 0f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.duration = 0.2f;
        ts.delay = 0;
        ts.ignoreTimeScale = false;
        // The tween is removed once its 0.2 second run is over, so reopening the panel adds a
        // fresh one.
        GameObject.Destroy(ts, 0.2f);
    }
    /// <summary>
    /// Fills the daily reward panel for the proxy's current layer. The First row gets the first-win
    /// awards. The Day row gets the normal win awards followed by the VIP awards.
    /// </summary>
    private void SetDayGift()
    {
        OpenGiftPanel();
        TowerNormalAward info = DBStore.instance.getTowerNormalAward((int)mGetStarProxy.mGetStarBaseInfo.unCurLayer);
        SetDayGiftLess(info.FirstWinAward, PublicFunction.GetComponentByLocalPath<Transform>(mPanelListShow.gameObject, "SpriteBG/First").gameObject);
        SetDayGiftLess(info.WinAward, info.VipAward, PublicFunction.GetComponentByLocalPath<Transform>(mPanelListShow.gameObject, "SpriteBG/Day").gameObject);
    }
    private void InitIconState(GameObject obj)
    {
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon5").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon6").gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows one icon per entry in slots Icon1 upward, after InitIconState has hidden all six.
    /// </summary>
    private void SetDayGiftLess(List<IDCount> list, GameObject obj)
    {
        InitIconState(obj);
        for (int i = 0; i < list.Count; i++)
        {
            UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, string.Format("Icon{0}", i + 1));
            Icon.gameObject.SetActive(true);
            SetPic(Icon.gameObject, list[i].id, 20, list[i].count);
        }
    }
    /// <summary>
    /// Places normal awards first and VIP awards after them. For example, two normal and three VIP
    /// entries fill Icon1 and Icon2 normally and Icon3 to Icon5 as VIP.
    /// </summary>
    private void SetDayGiftLess(List<IDCount> list, List<IDCount> VIPlist, GameObject obj)
    {
        InitIconState(obj);
        for (int i = 0; i < list.Count; i++)
        {
            UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, string.Format("Icon{0}", i + 1));
            Icon.gameObject.SetActive(true);
            SetPic(Icon.gameObject, list[i].id, 20, list[i].count);
            SetPic(Icon, false);
        }
        for (int j = 0; j < VIPlist.Count; j++)
        {
            // VIP icons continue in the slots after the normal ones. Normal plus VIP entries must
            // fit the six slots that InitIconState knows.
            UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, string.Format("Icon{0}", j + 1 + list.Count));
            Icon.gameObject.SetActive(true);
            SetPic(Icon.gameObject, VIPlist[j].id, 20, VIPlist[j].count);
            SetPic(Icon, true);
        }
    }
    /// <summary>
    /// Marks an icon as VIP or normal. A normal icon is always at full alpha with its VIP label
    /// hidden. The label text is written either way.
    /// </summary>
    private void SetPic(UISprite Icon, bool bol)
    {
        UILabel vip = PublicFunction.GetComponentByLocalPath<UILabel>(Icon.gameObject, "VIP");
        PlayerBaseInfo playerData = mPlayerProxy.playerBaseInfo;
        // A VIP icon is drawn at half alpha while the player's VIP level is below the role-base
        // value at key 154.
        if (playerData.vipLevel < int.Parse(DBStore.instance.getRoleBase(154).Value) && bol)
        {
            Icon.color = new Color(Icon.color.r, Icon.color.g, Icon.color.b, 0.5f);
        }
        else
        {
            Icon.color = new Color(Icon.color.r, Icon.color.g, Icon.color.b, 1f);
        }
        vip.gameObject.SetActive(bol);
        vip.text = string.Format("[b]VIP {0}", DBStore.instance.getRoleBase(154).Value);
    }
    /// <summary>
    /// Places or reuses an item icon under a slot, sets its count and routes its clicks to
    /// DealClickUIButton. It returns the icon so callers can add components to it. If a slot
    /// somehow has several BtnIcon children, the last one found is the one used.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int ph, int count)
    {
        bool Sign = false;
        GameObject Item = null;
        Transform parent = objs.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject tt = parent.GetChild(i).gameObject;
            if (tt.name == "BtnIcon")
            {
                // An icon already placed under this slot is reused rather than stacking a new one
                // on each refresh.
                Item = Game.GetResourceManager().GetIconByKey(tt, id, IconType.ItemIcon, ph, IconSize.Fine);
                Sign = true;
            }
        }
        // Item is still null at this point, so GetIconByKey is given no existing object to reuse.
        if (!Sign)
            Item = Game.GetResourceManager().GetIconByKey(Item, id, IconType.ItemIcon, ph, IconSize.Fine);
        Item.transform.parent = objs.transform;
        Item.transform.localPosition = new Vector3(0, 0, 0);
        Item.transform.localScale = Vector3.one;
        // The BtnIcon name is how DealClickUIButton recognises the icon and how later SetPic calls
        // find it again.
        Item.name = "BtnIcon";
        // The listener is set on every call so that clicks on reused icons still reach
        // DealClickUIButton as BtnIcon.
        Item.GetComponent<BoxCollider>().enabled = true;
        Item.GetComponent<UIIconManager>().SetIconCount(count);
        UIEventListener listener = UIEventListener.Get(Item.gameObject);
        listener.onClick = DealClickUIButton;
        return Item;
    }
    /// <summary>
    /// The tip currently open. The press handler uses it to keep only one tip visible.
    /// </summary>
    GameObject clickobj;
    /// <summary>
    /// Runs for every collider wired in Start. A press reacts only to BtnTip, while a release from
    /// any wired button hides the open tip.
    /// </summary>
    private void DealPressUIButton(GameObject clickBtn, bool state)
    {
        if (state)
        {
            if (clickBtn.name.Equals("BtnTip"))
            {
                if (clickobj != null)
                {
                    clickobj.gameObject.SetActive(false);
                }
                // Only one tip is shown at a time. Pressing another tip hides the previous one,
                // and release hides it.
                clickobj = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "Tip").gameObject;
                clickobj.gameObject.SetActive(true);
            }
        }
        else
        {
            if (clickobj != null)
            {
                clickobj.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Builds the fly-to-bag animation for a milestone claim. Each award starts at the world
    /// position of its icon in the pressed row and flies toward the right-anchored bag.
    /// </summary>
    private void RecyclingListRef(TowerAward recycleSoulList, List<GameObject> obj)
    {
        // The collect list is rebuilt for each claim. Award i flies from icon i, so a milestone
        // can have at most three awards here.
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.WinAward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo getItemAni = new ErrorCodeWnd.ItemCoinCollectInfo();
            getItemAni.tid = (uint)recycleSoulList.WinAward[i].id;
            getItemAni.pos = obj[i].transform.position;
            getItemAni.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            getItemAni.type = 0;
            getItemAni.count = recycleSoulList.WinAward[i].count;
            itemCoinCollect.collects.Add(getItemAni);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }
    /// <summary>
    /// Single dispatcher for every click. It is reached from the Start listeners, from icons made
    /// by SetPic and from wrap-list rows, and it chooses the action by the clicked object's name. A
    /// name that matches no branch does nothing.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnBack"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            // FadeInSceneLoadingEnd is passed as the delegate that closes this window and switches
            // to the main scene.
            Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;

            // The item id comes from the icon component that SetPic configured.
            int tid = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001);
            vipProxy.OpenTipById(tid);
        }
        else if (clickBtn.name.Equals("BtnNPC"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The parent of BtnNPC is the UI panel named "1" to "3", so this value is a slot
            // number, not a monster id. It is kept in mNowWartoNPC so that SetHeroModel1 can later
            // tell which slot was fought.
            int UMosterID = int.Parse(clickBtn.transform.parent.name);
            mGetStarProxy.mNowWartoNPC = UMosterID;
            EmbattleSceneWnd.OpenEmbattleData openEmbattleData = new EmbattleSceneWnd.OpenEmbattleData();
            openEmbattleData.embattleType = EmbattleProxy.EmbattleType.TowerFormId;
            // value1 carries the slot number, and value2 the monster id looked up from the
            // snapshot.
            openEmbattleData.value1 = UMosterID;
            // The button's parent is named after the slot number, so slot "2" fights
            // vecMonster[1].
            openEmbattleData.value2 = (int)mGetStarBaseInfo.vecMonster[UMosterID - 1].unMosterID;

            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, openEmbattleData, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("BtnLeft1"))
        {
            CampProxy cProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;

            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Tower, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("BtnLeft2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(GuildWarRankWnd.NAME, true, true, null, EUILayer.MaxLayer);
            // Opens the rank window and requests rank data with 0 as the argument.
            mGetStarProxy.SendAckGetStarRank(0);
        }
        else if (clickBtn.name.Equals("BtnLeft3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(TopPVPRecordWnd.NAME, true, true, 1, EUILayer.MaxLayer);
            // This is the same fight-log request that Start makes on entry, for the current floor.
            mGetStarProxy.SendAckGetStarFightLog((uint)mGetStarProxy.mGetStarNowFloor);
        }
        else if (clickBtn.name.Equals("BtnLeft4"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            mGiftShow.SetActive(true);
            // The first pass looks for a claimable row, and the second pass runs only when there
            // is none.
            for (int i = 0; i < mGetStarProxy.mTowerAwardList.Count; i++)
            {
                if (mGetStarProxy.mTowerAwardList[i].unStatus == 1)
                {
                    // The list opens scrolled to the first claimable milestone (status 1).
                    PublicFunction.SetPUIWrapContent(giftwrap, true, mGetStarProxy.mTowerAwardList.Count, 5, DealClickUIButton, InitItemData1, i);
                    return;
                }
            }
            for (int i = 0; i < mGetStarProxy.mTowerAwardList.Count; i++)
            {
                if (mGetStarProxy.mTowerAwardList[i].unStatus == 0)
                {
                    // Otherwise it scrolls to one row before the first locked milestone. For
                    // example, if the first status-0 row is index 3, the list opens at 2. Index 0
                    // or 1 opens at 0.
                    int j = i - 1;
                    if (j <= 0)
                    {
                        j = 0;
                    }
                    PublicFunction.SetPUIWrapContent(giftwrap, true, mGetStarProxy.mTowerAwardList.Count, 5, DealClickUIButton, InitItemData1, j);
                    return;
                }
            }
            // When every milestone is already claimed, the list opens at the top.
            PublicFunction.SetPUIWrapContent(giftwrap, false, mGetStarProxy.mTowerAwardList.Count, 5, DealClickUIButton, InitItemData1, 0);
        }
        else if (clickBtn.name.Equals("BtnGetGift"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // A label that does not parse leaves id at 0, so the press would claim row 0.
            int id = 0;
            // InitItemData1 stores the row index in the row's label text. Milestone table ids are
            // one-based, hence id + 1.
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out id);

            TowerAward recycleSoulList = DBStore.instance.getTowerAward(id + 1);
            List<GameObject> icons = new List<GameObject>();
            icons.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject);
            icons.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject);
            icons.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject);
            RecyclingListRef(recycleSoulList, icons);
            // The server request names the row's unLayer, not the table id, and it carries the
            // prepared collect animation.
            mGetStarProxy.SendAckGetStarGift(mGetStarProxy.mTowerAwardList[id].unLayer, itemCoinCollect);
        }
        else if (clickBtn.name.Equals("BtnCloseGift"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            // Closing only hides the panel, and InitGetStarGift refreshes the list only while it
            // is visible.
            mGiftShow.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnCloseListShow"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mPanelListShow.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnDown1"))
        {
            // Sweeping needs a floor above 1 and some sweep time left. Each failure gives its own
            // message.
            if (mGetStarProxy.mGetStarNowFloor <= 1)
            {
                // A floor of 1 or less means there is nothing to sweep. It gets the error sound
                // and the TowerTitle00027 tip.
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TowerTitle00027"));
            }
            else
            {
                if (LessVIPTime <= 0)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TowerTitle00026"));
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(1001);
                    // The sweep is sent only after the player confirms. SendAckGetStarSweet is the
                    // confirm action.
                    ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TowerTitle00019"), SendAckGetStarSweet, null, null);
                }
            }
        }
        else if (clickBtn.name.Equals("BtnDown2"))
        {
            // A reset is offered only once at least one enemy on the floor is beaten.
            for (int i = 0; i < mGetStarProxy.mGetStarBaseInfo.vecMonster.Count; i++)
            {
                if (mGetStarProxy.mGetStarBaseInfo.vecMonster[i].unMosterStatus == 2)
                {
                    Game.GetAudioManager().PlayUIAudio(1001);
                    ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TowerTitle00020"), SendAckGetStarReset, null, null);
                    return;
                }
            }
            // No enemy beaten yet, so no reset is offered, only the TowerTitle00025 tip.
            Game.GetAudioManager().PlayUIAudio(1002);
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TowerTitle00025"));
        }
        else if (clickBtn.name.Equals("BtnDown3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            SetDayGift();
        }
    }
    /// <summary>
    /// Removes the enemy models named "Hero" from the three scene slots. The player model under
    /// Model1050 is not touched.
    /// </summary>
    private void DestroyHero()
    {

        // Destroy takes effect at the end of the frame, so the model slots are still populated for
        // the rest of this frame.
        if (PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/1/Hero") != null)
        {
            GameObject.Destroy(PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/1/Hero").gameObject);
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/2/Hero") != null)
        {
            GameObject.Destroy(PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/2/Hero").gameObject);
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/3/Hero") != null)
        {
            GameObject.Destroy(PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/3/Hero").gameObject);
        }
    }
    private void SendAckGetStarReset()
    {
        // The models and NPC panels are cleared before the request, so the old floor is not left
        // showing while the reply is pending.
        DestroyHero();
        InitNPCState();
        mGetStarProxy.SendAckGetStarReset();
    }
    /// <summary>
    /// Confirm action for the sweep dialog. It only forwards the request to the proxy.
    /// </summary>
    private void SendAckGetStarSweet()
    {
        mGetStarProxy.SendAckGetStarSweet();
    }
    /// <summary>
    /// Plays the sweep result sequence. It is like Callback, but it plays SpeIdle twice before
    /// Idle, counts the floor title up, runs the gear for 5 seconds and ends in OverMove1, which
    /// also opens the sweep result window.
    /// </summary>
    public void SendAckGetStarSweetBack()
    {
        EventDelegate iTweenCallback = new EventDelegate();
        iTweenCallback.target = this;
        iTweenCallback.methodName = "OverMove1";

        DestroyHero();
        ani1.Play("SpeIdle");
        ani1.PlayQueued("SpeIdle");
        ani1.PlayQueued("Idle");
        Game.GetAudioManager().PlayUIAudio(700037);
        SetBattleCameraTweenPos(true);
        InitNPCState();

        // iTween counts the title from 1 up to the current floor over 4 seconds. FightMove adds
        // the field fight to each value, and on completion ModifyFight sets fight to 0.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", mGetStarProxy.mGetStarNowFloor, "time", 4.0f, "onupdate", "FightMove", "oncomplete", "ModifyFight", "oncompleteparams", 0));


        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Bottom").gameObject.SetActive(false);
        // The gear animation calls OverMove1 by name when it ends. Renaming that method breaks the
        // callback.
        PublicFunction.GetComponentByLocalPath<UICHILUN>(null, "Scene/chilun").InitData(3, 5f, iTweenCallback);
    }
    /// <summary>
    /// Offset added to the counted value in FightMove. It starts at 0 and ModifyFight only ever
    /// sets it to 0, so the title shows the counted value itself. For example, with current floor 8
    /// the title runs from 1 to 8.
    /// </summary>
    private int fight;
    /// <summary>
    /// The tween value is truncated toward zero, so 7.9 shows as 7 until it reaches 8.
    /// </summary>
    private void FightMove(float value)
    {
        mTipsLabel.text = string.Format(Game.GetLanguageByKey("TowerTitle00001"), fight + (int)value);
    }
    private void ModifyFight(object value)
    {
        fight = Convert.ToInt32(value);
    }
    /// <summary>
    /// Shared end of both transitions. It syncs the floor, returns the player to Idle, stops the
    /// camera tween, brings back the bottom bar, redraws and stops the gear.
    /// </summary>
    private void RefreshOverMove()
    {
        // Syncing the shown floor first makes the next InitGetStarData() call take the no-advance
        // branch.
        mGetStarProxy.mGetStarNowFloorShow = mGetStarProxy.mGetStarNowFloor;
        // The Idle reset applies only when an Animation sits on a child named Mesh directly under
        // Model1050.
        if (PublicFunction.GetComponentByLocalPath<Animation>(null, "Scene/Model1050/Mesh") != null)
        {
            Animation ani = PublicFunction.GetComponentByLocalPath<Animation>(null, "Scene/Model1050/Mesh");
            ani.CrossFade("Idle");
            ani.PlayQueued("Idle");
            ani.clip = ani.GetClip("Idle");
        }
        SetBattleCameraTweenPos(false);
        
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Bottom").gameObject.SetActive(true);
        // False makes the snapshot rebuild from fresh proxy data for the new floor.
        InitGetStarData(false);
        // Stopping the gear comes after the redraw, so the new floor is already drawn when the
        // gear stops.
        PublicFunction.GetComponentByLocalPath<UICHILUN>(mScene.gameObject, "chilun").StopCHILUNSign();
    }
    /// <summary>
    /// Called by name from the gear's end delegate set in Callback.
    /// </summary>
    private void OverMove()
    {
        RefreshOverMove();
    }

    /// <summary>
    /// Called by name from the gear's end delegate set in SendAckGetStarSweetBack. The sweep window
    /// opens before the floor is redrawn.
    /// </summary>
    private void OverMove1()
    {
        Game.GetUIManager().OpenWnd(GetStarSweepWnd.NAME, true, true, null, EUILayer.MaxLayer);
        RefreshOverMove();
    }
    #region 关闭
    /// <summary>
    /// Closes the tower window first, then switches to the main scene and opens the main window on
    /// the top layer.
    /// </summary>
    private void FadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseWnd(PlayerGetStarWnd.NAME, false);
        
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }
    #endregion
}
