/*
 * Two world-boss popups driven by HRSceneWorldBossWndComponent and its world-boss proxy: one lists
 * per-level boss rewards with claim buttons, and the other lists the damage ranking plus the
 * player's own row. Each OpenUI stores the owning window component and routes clicks from every
 * BoxCollider beneath it to one name-based handler. It then fills a PUIWrapContent, which calls
 * back InitItemData with each row's list index. Both popups need OpenUI to run before their row
 * callbacks or SetBtnAct, since those read the stored window component and the list it filled. The
 * rank popup calls ReqWBSSDamangeRank when its extra trailing row is filled.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;

public class UIShowGiftWorldBoss : MonoBehaviour
{
    private HRSceneWorldBossWndComponent mHRSceneWorldBossWndComponent;
    private PUIWrapContent sPUIWrapContent;
    /// <summary>
    /// Reward rows for the current boss, refilled by SetBtnAct; a row index in the wrap content
    /// equals the index here.
    /// </summary>
    private List<WorldBossLevelRewardShow> uWorldBossLevelRewardShow = new List<WorldBossLevelRewardShow>();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Redraws the rows already bound to the wrap content; before OpenUI has found it, the call
    /// does nothing.
    /// </summary>
    public void InitData()
    {
        if (sPUIWrapContent != null)
        {
            sPUIWrapContent.RefreshList();
        }
    }

    public void OpenUI(HRSceneWorldBossWndComponent wnd) 
    {
        mHRSceneWorldBossWndComponent = wnd;

        // The true argument includes inactive children, so buttons that are hidden now still get
        // the click handler.
        BoxCollider[] mboxs = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider box in mboxs)
        {
            UIEventListener uil = UIEventListener.Get(box.gameObject);
            uil.onClick = DealClickUIButton;
        }
        gameObject.SetActive(true);
        sPUIWrapContent = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelShow/Items");
        // SetBtnAct must run before SetPUIWrapContent because it reloads the reward list whose
        // Count sizes the wrap content.
        SetBtnAct();
        PublicFunction.SetPUIWrapContent(sPUIWrapContent, true, uWorldBossLevelRewardShow.Count, 4, DealClickUIButton, InitItemData);
    }

    //初始化每行的内容
    void InitItemData(GameObject item, int index)
    {
        // The index comes from the wrap content and must lie within uWorldBossLevelRewardShow.
        WorldBossLevelRewardShow worldBossLevelRewardShow = uWorldBossLevelRewardShow[index];
        UILabel uLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        // The localized format receives the boss level as {0} and, as {1}, the boss's localized
        // name, looked up by BossId in the boss table.
        uLabel.text = string.Format(Game.GetLanguageByKey("WorldBoss00010"), worldBossLevelRewardShow.BossLevel, Game.GetLanguageByKey(DBStore.instance.WorldBossDic()[worldBossLevelRewardShow.BossId].Name));
        // Hide the four slots Icon1 to Icon4 first, so slots past this entry's reward count stay
        // hidden even if an earlier call on the same item showed them.
        for (int i = 1; i < 5; i++)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i)).gameObject.SetActive(false);
        }
        // Reward i goes into slot Icon(i+1); for example, three rewards fill Icon1 to Icon3 and
        // leave Icon4 hidden.
        for (int i = 0; i < worldBossLevelRewardShow.ServerReward.Count; i++)
        {
            UISprite uSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i + 1));
            uSprite.gameObject.SetActive(true);
            GameObject icon = PublicFunction.SetPic(uSprite.gameObject, worldBossLevelRewardShow.ServerReward[i].id, 20, worldBossLevelRewardShow.ServerReward[i].count, 0, IconType.ItemIcon);
            // The created icon gets an enabled collider and the shared click handler.
            icon.GetComponent<BoxCollider>().enabled = true;
            UIEventListener listener = UIEventListener.Get(icon.gameObject);
            listener.onClick = DealClickUIButton;
        }
        GameObject mGameObject = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BtnGetGift").gameObject;
        GameObject mGameObject2 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "HasGift").gameObject;
        // Button state comes from the proxy's reward info, keyed by boss level. Count 1 shows
        // BtnGetGift, count 2 shows HasGift, and any other count or a missing key hides both. For
        // example, level 30 with count 2 shows only HasGift.
        if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic().ContainsKey((uint)worldBossLevelRewardShow.BossLevel))
        {
            if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic()[(uint)worldBossLevelRewardShow.BossLevel].count == 1)
            {
                mGameObject.gameObject.SetActive(true);
                mGameObject2.gameObject.SetActive(false);
            }
            else if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic()[(uint)worldBossLevelRewardShow.BossLevel].count == 2)
            {
                mGameObject.gameObject.SetActive(false);
                mGameObject2.gameObject.SetActive(true);
            }
            else
            {
                mGameObject.gameObject.SetActive(false);
                mGameObject2.gameObject.SetActive(false);
            }
        }
        else
        {
            mGameObject.gameObject.SetActive(false);
            mGameObject2.gameObject.SetActive(false);
        }

    }

    public void SetBtnAct() 
    {
        // Besides setting the one-click button, this reloads uWorldBossLevelRewardShow for the
        // current boss, which is why OpenUI calls it before sizing the list.
        UISprite mBtnOneGetGift = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelGiftBg/BtnOneGetGift");
        uWorldBossLevelRewardShow = GetListFormXML();
        // When the proxy reports no gift, the button is dimmed to half alpha and its collider is
        // disabled, so it no longer receives clicks.
        if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetWorldBossHasGift())
        {
            mBtnOneGetGift.GetComponent<BoxCollider>().enabled = true;
            mBtnOneGetGift.color = new Color(1, 1, 1, 1);

        }
        else
        {
            mBtnOneGetGift.GetComponent<BoxCollider>().enabled = false;
            mBtnOneGetGift.color = new Color(1, 1, 1, 0.5f);
        }
    }

    public void CloseUI()
    {
        gameObject.SetActive(false);
    }

    private void DealClickUIButton(GameObject clickBtn)
    {
        // Buttons are told apart by GameObject name; a name that matches no branch is ignored.
        if (clickBtn.name.Equals("BtnCloseGift"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            CloseUI();
        }
        else if (clickBtn.name.Equals("BtnGetGift"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The row object's name must be its list index as a number, or int.Parse throws, and
            // that index must lie within uWorldBossLevelRewardShow. Example: a row named 2 claims
            // the third entry's BossLevel.
            int index = int.Parse(clickBtn.transform.parent.name);
            Debug.Log("领取" + index + "级boss奖励");
            List<uint> mList = new List<uint>();
            mList.Add((uint)uWorldBossLevelRewardShow[index].BossLevel);
            mHRSceneWorldBossWndComponent.mWorldBossProxy.ReqWBSSReward(mList);
        }
        else if (clickBtn.name.Equals("BtnOneGetGift"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Debug.Log("领取所有boss奖励");
            // GetAllGift may return an empty list, which is still sent to the proxy.
            mHRSceneWorldBossWndComponent.mWorldBossProxy.ReqWBSSReward(GetAllGift());
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy mVIPProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            // The clicked object must carry a UIIconManager; its tid picks the tip that VIPProxy
            // opens.
            int tid = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001);
            mVIPProxy.OpenTipById(tid);
        }
    }

    private List<WorldBossLevelRewardShow> GetListFormXML() 
    {
        List<WorldBossLevelRewardShow> mlist = new List<WorldBossLevelRewardShow>();
        // Keeps the table entries whose BossId matches the boss in the proxy's current base info,
        // in the dictionary's enumeration order; no match gives an empty list.
        foreach (WorldBossLevelRewardShow worldBossLevelRewardShow in DBStore.instance.WorldBossLevelRewardShowDic().Values)
        {
            if (worldBossLevelRewardShow.BossId == mHRSceneWorldBossWndComponent.mWorldBossProxy.GetNGAckWBossBaseInfo().bossid)
            {
                mlist.Add(worldBossLevelRewardShow);
            }
        }
        return mlist;
    }

    private List<uint> GetAllGift()
    {
        List<uint> mlist = new List<uint>();
        List<IdCount> mIdCountList = new List<IdCount>(mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic().Values);
        // Collects every boss level of the current boss whose reward count is exactly 1, the same
        // test that shows a row's BtnGetGift. Example: levels 10, 20 and 30 with counts 2, 1 and
        // missing yield only 20.
        for (int i = 0; i < uWorldBossLevelRewardShow.Count; i++)
        {
            if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic().ContainsKey((uint)uWorldBossLevelRewardShow[i].BossLevel))
            {
                if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic()[(uint)uWorldBossLevelRewardShow[i].BossLevel].count == 1)
                {
                    mlist.Add((uint)uWorldBossLevelRewardShow[i].BossLevel);
                }
            }
        }
        return mlist;
    }
}

public class UIShowRankWorldBoss : MonoBehaviour
{
    private HRSceneWorldBossWndComponent mHRSceneWorldBossWndComponent;
    private PUIWrapContent sPUIWrapContent;
    /// <summary>
    /// Ranking from the proxy, replaced on each OpenUI; list index i is shown as rank i+1.
    /// </summary>
    private List<WorldBossProxy.WorldBossRankInfo> uWorldBossRankInfoList = new List<WorldBossProxy.WorldBossRankInfo>();

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
 
    }

    public void InitData() 
    {
        if (sPUIWrapContent != null)
        {
            sPUIWrapContent.RefreshList();
        }
    }

    public void OpenUI(HRSceneWorldBossWndComponent wnd, bool isopenrand) 
    {
        mHRSceneWorldBossWndComponent = wnd;

        BoxCollider[] mboxs = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider box in mboxs)
        {
            UIEventListener uil = UIEventListener.Get(box.gameObject);
            uil.onClick = DealClickUIButton;
        }
        gameObject.SetActive(true);
        sPUIWrapContent = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelShow/Items");
        uWorldBossRankInfoList = mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRankInfoList();
        // The fixed row under PanelRankBg shows the player's own entry, filled through the self
        // branch of the second InitItemData.
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelRankBg/Item").gameObject, mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.info, true);
        // The start position comes from the wrap content's GetNowSize, is clamped to the range 0
        // through Count-1, and is forced to 0 when isopenrand is true. Example: with Count 20, a
        // size of 25 gives 19; with Count 0, the clamp gives -1 and then 0.
        float mPosition = sPUIWrapContent.GetNowSize();
        if (mPosition >= uWorldBossRankInfoList.Count)
        {
            mPosition = uWorldBossRankInfoList.Count - 1;
        }
        if(mPosition <= 0)
        {
            mPosition = 0;
        }
        if (isopenrand)
        {
            mPosition = 0;
        }
        // Count+1 rows are requested; the extra last row triggers a rank request in InitItemData
        // instead of showing data.
        PublicFunction.SetPUIWrapContent(sPUIWrapContent, false, uWorldBossRankInfoList.Count + 1, 4, DealClickUIButton, InitItemData, mPosition);
    }

    //初始化每行的内容
    void InitItemData(GameObject item, int index)
    {
        // The row one past the last entry is hidden and calls ReqWBSSDamangeRank(false); with 20
        // entries, that is index 20.
        if (uWorldBossRankInfoList.Count == index)
        {
            mHRSceneWorldBossWndComponent.mWorldBossProxy.ReqWBSSDamangeRank(false);
            item.gameObject.SetActive(false);
            return;
        }
        item.gameObject.SetActive(true);
        UILabel mLabelTop = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelTop");
        UISprite mSpriteTop = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteTop");
        UILabel mLabelFraction = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelFraction");

        mLabelFraction.text = string.Format("[b]{0}", uWorldBossRankInfoList[index].Score);
        // Indexes 0 to 2 show sprites nb1 to nb3, and later indexes show a label with the 1-based
        // rank; index 4 shows 5.
        mLabelTop.gameObject.SetActive(index > 2);
        mSpriteTop.gameObject.SetActive(!(index > 2));

        mLabelTop.text = string.Format("[b]{0}", index + 1);
        mSpriteTop.spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", index + 1);

        RoleShowInfo mRoleShowInfo = uWorldBossRankInfoList[index].info;

        InitItemData(item, mRoleShowInfo);
    }

    /// <summary>
    /// Fills name, camp flag, level, legion and avatar for any row; when self is set, it first
    /// fills rank and score from SelfWorldBossRankInfo instead of from a list index.
    /// </summary>
    void InitItemData(GameObject item, RoleShowInfo info, bool self = false)
    {
        if (self)
        {
            UILabel mLabelTop = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelTop");
            UISprite mSpriteTop = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteTop");
            UILabel mLabelFraction = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelFraction");
            // Rank 0 shows a localized text in the rank label and does not set the score label.
            // Otherwise, ranks above 3 use the label and ranks 1 to 3 use the sprite, so Rank 3
            // maps to nb3, the same as list index 2.
            if (mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank == 0)
            {
                mLabelTop.gameObject.SetActive(true);
                mSpriteTop.gameObject.SetActive(false);
                mLabelTop.text = string.Format(Game.GetLanguageByKey("CampWar00000009"));
            }
            else 
            {
                mLabelFraction.text = string.Format("[b]{0}", mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Score);
                mLabelTop.gameObject.SetActive(mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank > 3);
                mSpriteTop.gameObject.SetActive(!(mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank > 3));

                mLabelTop.text = string.Format("[b]{0}", mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank);
                mSpriteTop.spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank);
            }
        }
        UILabel mLabelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelName");
        UISprite mSpriteCamp = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "LabelName/SpriteSign");
        UILabel mLevel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Level");
        UISprite mIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        UILabel mLegionName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "JunTuan");
        UISprite mLegionIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "JunTuan/Sprite");
        UISprite mLegionIconBg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "JunTuan/bg");

        mLabelName.text = string.Format("[b]{0}", info.roleName);
        // Camp IDs 1 to 4 each pick a flag sprite; any other ID hides the flag.
        switch (info.campId)
        {
            case 1:
                mSpriteCamp.spriteName = "SG_UI_BCAMP_Flag_wei";
                mSpriteCamp.gameObject.SetActive(true);
                break;
            case 2:
                mSpriteCamp.spriteName = "SG_UI_BCAMP_Flag_shu";
                mSpriteCamp.gameObject.SetActive(true);
                break;
            case 3:
                mSpriteCamp.spriteName = "SG_UI_BCAMP_Flag_wu";
                mSpriteCamp.gameObject.SetActive(true);
                break;
            case 4:
                mSpriteCamp.spriteName = "SG_UI_BCAMP_Flag_qun";
                mSpriteCamp.gameObject.SetActive(true);
                break;
            default:
                mSpriteCamp.spriteName = "SG_UI_BCAMP_Flag";
                mSpriteCamp.gameObject.SetActive(false);
                break;
        }
        mLevel.text = string.Format("[b]{0}", info.level);
        RefreshLegionShow(!string.IsNullOrEmpty(info.leagueName), mLegionIcon, mLegionIconBg.gameObject, mLegionName, info.leagueName, info.leagueFlag);
        PublicFunction.SetPic(mIcon.gameObject, (int)info.avatarId, 20, 0, 0, IconType.PlayerIcon);
    }

    private void RefreshLegionShow(bool showShape, UISprite LegionSpr, GameObject LegionBg, UILabel LegionName, string Name, int shapeIndex)
    {
        if (showShape)
        {
            LegionSpr.gameObject.SetActive(true);
            LegionBg.SetActive(false);
            LegionName.text = string.Format("[b]{0}", Name);
            // The flag number is shapeIndex+1 padded to three digits: shapeIndex 0 gives Flag001,
            // and 11 gives Flag012.
            LegionSpr.spriteName = string.Format("Flag{0:000}", shapeIndex + 1);
        }
        else
        {
            LegionSpr.gameObject.SetActive(false);
            LegionBg.SetActive(true);
            LegionName.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000016"));
        }
    }

    public void CloseUI()
    {
        gameObject.SetActive(false);
    }

    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnCloseRank"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            CloseUI();
        }
        else if (clickBtn.name.Equals("BtnHero"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The parent row's name must parse to a list index, as in the reward popup.
            // PlayerRPGWnd is opened before the chat proxy is asked for that entry's info by its
            // Id.
            int index = int.Parse(clickBtn.transform.parent.name);
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
            ChatProxy mChatProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
            mChatProxy.SendReqChatInfo(uWorldBossRankInfoList[index].Id);
        }
    }
}
