/*
 * Shared overlay for the legion war screens. Start wires every child collider's click to one
 * dispatcher, caches labels found by path, picks a mode from the parent hierarchy and starts a
 * once-per-second tick. The mode (LegionSign 1, 2 or 3) decides the countdown title, whether the
 * revive panel appears and what leaving does. Both countdowns are seeded from LeagueFightProxy in
 * Start and again in InitDataMainScene, then decremented by oneSecondRun. Revive purchases and
 * leaving go out as LeagueFightProxy requests, and leaving fades into a scene load whose end
 * callback does the actual switch; owning windows pass chat and camp point notifications to
 * HandleWarNotification.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILegionWarCommonPart : MonoBehaviour
{
    private LeagueFightProxy proxy;
    private PlayerProxy proxy1;
    private PlayerBaseInfo info;
    /// <summary>
    /// Mode set once in Start from the hierarchy: 3 when the grandparent has
    /// HRSceneLegionCityBattleWndComponent, 1 when the parent has GuildWarMainWndComponent,
    /// otherwise 2.
    /// </summary>
    private int LegionSign;
    public GameObject[] guildBattleItem;
    public GameObject guildBattlePESPar;
    public GameObject battlePESEff;
    public HRSceneChatWndComponent ChatWndComponent;
    /// <summary>
    /// Activity countdown in seconds; oneSecondRun updates labels while it is zero or above and
    /// leaves it at -1 after showing the zero state.
    /// </summary>
    public int ActCountDownTime;
    /// <summary>
    /// Revive countdown in seconds; any negative value stops the revive panel updates, which
    /// UserAlive uses to end it early.
    /// </summary>
    public int ResurrectionCountDownTime;
    private UILabel ActCountDownLabel;
    /// <summary>
    /// The first timer label may be null, and so may labels 2 and 3, because they are looked up
    /// under the parent object; each use checks for null.
    /// </summary>
    private UILabel ActCountDownLabel1;
    private UILabel ActCountDownLabel2;
    private UILabel ActCountDownLabel3;
    private UILabel ResurrectionCountDownLabel;
    private UILabel BtnResurrectionLabel;
    private UILabel mResurrectionLabel;
    private UILabel Ranking1Label;
    private UILabel Ranking2Label;
    private UISprite mMyIcon;
    /// <summary>
    /// Start and end positions of the battle panel position tween; opening moves from org to move
    /// and closing reverses it.
    /// </summary>
    private Vector3 org = new Vector3(150f, -135f, 0f);
    private Vector3 move = new Vector3(280f, -260f, 0f);
    /// <summary>
    /// Scale at the small end of the panel tween, so opening grows from 0.3 to full size and
    /// closing shrinks back to 0.3.
    /// </summary>
    private float size = 0.3f;
    /// <summary>
    /// Alpha at the faded end of the panel tween, used as the opening start and the closing target.
    /// </summary>
    private float alpha = 0.4f;
    /// <summary>
    /// Position tween duration, also used as the delay before ClosePES hides the panel after the
    /// close tween starts.
    /// </summary>
    private float pTime = 0.1f;
    private float mTime = 0.1f;
    private float aTime = 0.1f;

    private void Start()
    {
        // Every child BoxCollider, inactive ones included, sends its clicks to DealClickUIButton,
        // which tells them apart only by GameObject name.
        foreach (BoxCollider current in base.gameObject.GetComponentsInChildren<BoxCollider>(true))
        {
            UIEventListener listener = UIEventListener.Get(current.gameObject);
            listener.onClick = new UIEventListener.VoidDelegate(this.DealClickUIButton);
        }
        this.proxy = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
        this.ActCountDownLabel = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "Top/Time");
        this.ActCountDownLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "TopLeft/Time1");
        // Some layouts put the first timer label under TopLeft and others under TopRight; if
        // neither path exists it stays null.
        if (this.ActCountDownLabel1 == null)
        {
            this.ActCountDownLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "TopRight/Time1");
        }
        // These two are searched from the parent, so they depend on sibling panels named
        // offensivePar and guardPar being present.
        this.ActCountDownLabel2 = PublicFunction.GetComponentByLocalPath<UILabel>(base.transform.parent.gameObject, "offensivePar/Left/Time1");
        this.ActCountDownLabel3 = PublicFunction.GetComponentByLocalPath<UILabel>(base.transform.parent.gameObject, "guardPar/Left/Time1");
        this.ResurrectionCountDownLabel = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "Resurrection/ResurrectionLabel");
        this.BtnResurrectionLabel = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "Resurrection/BtnResurrection/Gold");
        this.mMyIcon = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "Resurrection/Icon");
        this.Ranking1Label = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "TopLeft/Ranking1Button/RankingLabel");
        this.Ranking2Label = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "TopLeft/Ranking2Button/RankingLabel");
        this.proxy1 = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        this.info = this.proxy1.playerBaseInfo;
        // The own icon is built with the cached rank from CampProxy.mLastSelfRank, the same rank
        // SetPic uses for the player card.
        this.InitIcon((int)this.proxy1.playerBaseInfo.playerPicID, this.mMyIcon.gameObject, CampProxy.mLastSelfRank);
        // The city battle check comes first, so a hierarchy matching both component checks ends up
        // as mode 3.
        if (base.transform.parent.parent.GetComponent<HRSceneLegionCityBattleWndComponent>() != null)
        {
            this.LegionSign = 3;
        }
        else
        {
            if (base.transform.parent.GetComponent<GuildWarMainWndComponent>() != null)
            {
                this.LegionSign = 1;
            }
            else
            {
                this.LegionSign = 2;
            }
        }
        GameObject battlePESButton = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "TopLeft/BattlePESButton").gameObject;
        // Seeds both countdowns and the revive panel from the proxy; InitDataMainScene repeats
        // exactly these three steps later.
        this.ActCountDownTime = (int)this.proxy.countDown;
        this.ResurrectionCountDownTime = (int)this.proxy.reviveTime;
        this.InitResurrectionData(this.proxy.reviveString);
        // The first tick runs immediately, then one follows every second, each decrementing
        // whichever countdowns are still running.
        base.InvokeRepeating("oneSecondRun", 0f, 1f);
        this.RefreshGolds();
    }

    private void Update()
    {
    }

    private void oneSecondRun()
    {
        // Example: with ActCountDownTime 2, the first two ticks write 2 and 1 seconds into the
        // timer labels. The third tick clears them and overwrites the title with
        // GuildBattleTitle00002. The value then ends at -1, so later ticks skip this block
        // entirely.
        if (this.ActCountDownTime >= 0)
        {
            if (this.LegionSign == 3)
            {
                this.ActCountDownLabel.text = Game.GetLanguageByKey("GuildBattleTitle00004");
            }
            else if (this.LegionSign == 2)
            {
                this.ActCountDownLabel.text = Game.GetLanguageByKey("GuildBattleTitle00003");
            }
            else
            {
                // Mode 1 gets an empty title while the countdown runs.
                this.ActCountDownLabel.text = string.Format("", new object[0]);
            }
            if (this.ActCountDownTime > 0)
            {
                if (this.ActCountDownLabel1 != null)
                {
                    this.ActCountDownLabel1.text = string.Format(Game.GetLanguageByKey("LingKai1015022"), PublicFunction.TransTimeSecondIntToString(this.ActCountDownTime));
                }
                if (this.ActCountDownLabel2 != null)
                {
                    this.ActCountDownLabel2.text = string.Format(Game.GetLanguageByKey("LingKai1015022"), PublicFunction.TransTimeSecondIntToString(this.ActCountDownTime));
                }
                if (this.ActCountDownLabel3 != null)
                {
                    this.ActCountDownLabel3.text = string.Format(Game.GetLanguageByKey("LingKai1015022"), PublicFunction.TransTimeSecondIntToString(this.ActCountDownTime));
                }
            }
            else
            {
                if (this.ActCountDownLabel1 != null)
                {
                    this.ActCountDownLabel1.text = null;
                }
                if (this.ActCountDownLabel2 != null)
                {
                    this.ActCountDownLabel2.text = null;
                }
                if (this.ActCountDownLabel3 != null)
                {
                    this.ActCountDownLabel3.text = null;
                }
            }
            // This runs after the mode title is set above, so at zero the final title replaces it.
            if (this.ActCountDownTime == 0)
            {
                this.ActCountDownLabel.text = Game.GetLanguageByKey("GuildBattleTitle00002");
            }
            this.ActCountDownTime--;
        }
        // Mode 1 never shows the revive panel; in the other modes it stays visible while the
        // revive countdown is zero or above.
        if (this.LegionSign != 1 && this.ResurrectionCountDownTime >= 0)
        {
            this.ResurrectionCountDownLabel.transform.parent.gameObject.SetActive(true);
            // BtnResurrection1 shows only when dwBuyAliveNum is zero, since the comparison is
            // unsigned.
            if (this.proxy.userDead.dwBuyAliveNum <= 0u)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Resurrection/BtnResurrection1").gameObject.SetActive(true);
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Resurrection/BtnResurrection1").gameObject.SetActive(false);
            }
            // Shows the remaining seconds each tick; at zero the text is cleared and the panel
            // hidden, and the decrement below makes the value -1 so it stays hidden.
            this.ResurrectionCountDownLabel.text = string.Format("[b]{0}", this.ResurrectionCountDownTime);
            if (this.ResurrectionCountDownTime == 0)
            {
                this.ResurrectionCountDownLabel.text = string.Format("", new object[0]);
                this.ResurrectionCountDownLabel.transform.parent.gameObject.SetActive(false);
            }
            this.ResurrectionCountDownTime--;
        }
    }

    public void RefreshGolds()
    {
        // Reads the diamond count from the PlayerBaseInfo cached in Start, so before Start has run
        // info is null and nothing changes. The label is looked up by path twice, once to check it
        // exists and once to write it.
        if (this.info != null && PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "TopRight/Gold2/Label") != null)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "TopRight/Gold2/Label").text = string.Format("[b]{0}", this.info.diamond.ToString());
        }
    }

    public void RefreshSelfInfo()
    {
    }

    public void InitSelfData()
    {
        // Fills the player card under TopLeft/NPC from the cached player info and the fight
        // proxy's HP and debuff values.
        PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "TopLeft/NPC").gameObject.SetActive(true);
        UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "TopLeft/NPC/Icon");
        UILabel levelLabel = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "TopLeft/NPC/Level");
        UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "TopLeft/NPC/Name");
        UILabel powerLabel = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "TopLeft/NPC/Text");
        UISprite hpSprite = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "TopLeft/NPC/Spr");
        GameObject gameObject = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "TopLeft/NPC/BtnFatigue").gameObject;
        // The fatigue button is shown only while PropDebuff is above 0.
        if (gameObject != null)
        {
            gameObject.gameObject.SetActive(this.proxy.PropDebuff > 0f);
        }
        this.SetPic(iconSprite.gameObject, (int)this.info.playerPicID, 10);
        levelLabel.text = string.Format("[b]{0}", this.info.level);
        nameLabel.text = string.Format("[b]{0}", this.info.name);
        powerLabel.text = string.Format("[b]{0}", this.info.battlePower);
        // Zero HP hides the bar rather than sizing it to width 0.
        if (this.proxy.heroCurrentHp <= 0u)
        {
            hpSprite.enabled = false;
        }
        else
        {
            hpSprite.enabled = true;
            // Bar width is 150 times the current to max HP ratio, truncated; for example 300 of
            // 1200 HP gives 37.5, so 37. The height stays 14.
            hpSprite.SetDimensions((int)(150f * ((float)this.proxy.heroCurrentHp / (float)this.proxy.heroHpMax)), 14);
        }
    }

    /// <summary>
    /// Gets a hero icon for id from the resource manager, reusing a child named BtnIcon when there
    /// is one. The icon is then parented under objs at 0.8 scale with its collider off and set with
    /// CampProxy.mLastSelfRank. The loop does not break, so with several children named BtnIcon the
    /// last one decides the result.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int ph)
    {
        bool found = false;
        GameObject result = null;
        Transform transform = objs.transform;
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject gameObject = transform.GetChild(i).gameObject;
            if (gameObject.name == "BtnIcon")
            {
                result = Game.GetResourceManager().GetIconByKey(gameObject, id, IconType.HeroIcon, ph, IconSize.Thick);
                found = true;
            }
        }
        if (!found)
        {
            result = Game.GetResourceManager().GetIconByKey(result, id, IconType.HeroIcon, ph, IconSize.Thick);
        }
        result.transform.parent = objs.transform;
        result.transform.localPosition = new Vector3(0f, 0f, 0f);
        result.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        result.name = "BtnIcon";
        result.GetComponent<BoxCollider>().enabled = false;
        result.GetComponent<UIIconManager>().SetPlayerIcon(id, CampProxy.mLastSelfRank);
        return result;
    }

    /// <summary>
    /// Reloads both countdowns and the revive panel from LeagueFightProxy. Every revive request
    /// path calls this just before sending its request.
    /// </summary>
    public void InitDataMainScene()
    {
        this.ActCountDownTime = (int)this.proxy.countDown;
        this.ResurrectionCountDownTime = (int)this.proxy.reviveTime;
        this.InitResurrectionData(this.proxy.reviveString);
    }

    public void InitResurrectionData(string str)
    {
        int itemId = 0;
        // The revive item id comes from entry 106 of GuildBaseDic; if the value does not parse,
        // TryParse leaves itemId at 0.
        int.TryParse(DBStore.instance.GuildBaseDic()[106].Value, out itemId);
        uint itemCount = 0u;
        PlayerBagProxy playerBagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        // The bag scan does not break, so the last matching entry wins. The hero fragment scan
        // below stops at its first match and overrides any count found here.
        foreach (PlayerBagProxy.PackItem packItem in playerBagProxy.packItems.Values)
        {
            if ((long)((ulong)packItem.serverInfo.tid) == (long)itemId)
            {
                itemCount = packItem.serverInfo.count;
            }
        }
        foreach (PlayerBagProxy.HeroPackItem heroPackItem in playerBagProxy.heroFragmentItems.Values)
        {
            if ((long)((ulong)heroPackItem.serverInfo.tid) == (long)itemId)
            {
                itemCount = heroPackItem.serverInfo.count;
                break;
            }
        }
        // With at least one item, BtnResurrection2 is shown and its label gets the count; with
        // none, it is hidden. In both cases this happens only if the button exists in this layout.
        if (itemCount > 0u)
        {
            if (PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Resurrection/BtnResurrection2") != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Resurrection/BtnResurrection2").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "Resurrection/BtnResurrection2/Label").text = string.Format(Game.GetLanguageByKey("LingKai1015062"), itemCount);
            }
        }
        else
        {
            if (PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Resurrection/BtnResurrection2") != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Resurrection/BtnResurrection2").gameObject.SetActive(false);
            }
        }
        if (this.BtnResurrectionLabel != null)
        {
            // The gold button shows dwBuyAliveNum, the same amount checked against the player's
            // diamonds before a paid revive.
            this.BtnResurrectionLabel.text = string.Format("[b]{0}", this.proxy.userDead.dwBuyAliveNum);
        }
        // The main revive button's label, gold amount and icon are reset to visible each time the
        // panel is reloaded.
        PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "Resurrection/BtnResurrection/Label").text = Game.GetLanguageByKey("TrialUI00000019");
        PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Resurrection/BtnResurrection/Gold").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Resurrection/BtnResurrection/Icon").gameObject.SetActive(true);
        // str is the proxy's reviveString when called from Start or InitDataMainScene, and it is
        // shown as-is in bold.
        this.mResurrectionLabel = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "Resurrection/Label");
        if (this.mResurrectionLabel != null)
        {
            this.mResurrectionLabel.text = string.Format("[b]{0}", str);
        }
    }

    /// <summary>
    /// Works like SetPic but passes 25 and IconSize.Fine to GetIconByKey, keeps full scale, forces
    /// the icon active and uses the rank given by the caller. As there, the last child named
    /// BtnIcon is the one reused.
    /// </summary>
    private GameObject InitIcon(int idd, GameObject mIcon, int tld)
    {
        bool found = false;
        GameObject result = null;
        Transform transform = mIcon.transform;
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject gameObject = transform.GetChild(i).gameObject;
            if (gameObject.name == "BtnIcon")
            {
                result = Game.GetResourceManager().GetIconByKey(gameObject, idd, IconType.HeroIcon, 25, IconSize.Fine);
                found = true;
            }
        }
        if (!found)
        {
            result = Game.GetResourceManager().GetIconByKey(result, idd, IconType.HeroIcon, 25, IconSize.Fine);
        }
        result.GetComponent<BoxCollider>().enabled = false;
        result.transform.parent = mIcon.transform;
        result.transform.localPosition = Vector3.zero;
        result.transform.localScale = Vector3.one;
        result.name = "BtnIcon";
        result.SetActive(true);
        result.GetComponent<UIIconManager>().SetPlayerIcon(idd, tld);
        return result.gameObject;
    }

    /// <summary>
    /// One click handler for every child collider; it branches on the clicked object's name, and a
    /// name with no match does nothing.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0f);
            // Outside mode 1, leaving goes straight to SendClose when bySelfState is 1 and
            // otherwise asks for confirmation first, with SendClose as the confirm callback. Mode
            // 1 starts the fade-in directly.
            if (this.LegionSign != 1)
            {
                if (this.proxy.innerCityInfo.bySelfState == 1)
                {
                    this.SendClose();
                }
                else
                {
                    ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("GuildBattleDes00001"), new object[0]), new ErrorCodeWnd.Callback(this.SendClose), null, null);
                }
            }
            else
            {
                Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(this.FadeInSceneLoadingEnd));
            }
        }
        else
        {
            if (clickBtn.name.Equals("Chat Button"))
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0f);
                this.ChatWndComponent.OpenChat();
            }
            else
            {
                // The two ranking buttons only play a sound.
                if (clickBtn.name.Equals("Ranking1Button"))
                {
                    Game.GetAudioManager().PlayUIAudio(1001, 0f);
                }
                else
                {
                    if (clickBtn.name.Equals("Ranking2Button"))
                    {
                        Game.GetAudioManager().PlayUIAudio(1001, 0f);
                    }
                    else
                    {
                        if (clickBtn.name.Equals("BtnResurrection"))
                        {
                            Game.GetAudioManager().PlayUIAudio(700039, 0f);
                            this.SendResurrection();
                        }
                        else
                        {
                            // BtnResurrection2 revives with the bag item: it sends 1 as the second
                            // argument and does no diamond check.
                            if (clickBtn.name.Equals("BtnResurrection2"))
                            {
                                Game.GetAudioManager().PlayUIAudio(700039, 0f);
                                // The panel is reloaded from the proxy as it stands now, before
                                // the buy request is sent.
                                this.InitDataMainScene();
                                LeagueFightProxy.SendReqBuyAlive((byte)this.proxy.byCityId, 1);
                            }
                            else
                            {
                                if (clickBtn.name.Equals("BtnResurrection1"))
                                {
                                    Game.GetAudioManager().PlayUIAudio(700039, 0f);
                                    // BtnResurrection1 sends 0 after the same diamond check as
                                    // SendResurrection, but unlike that method it does not record
                                    // the diamond use.
                                    if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, (int)this.proxy.userDead.dwBuyAliveNum, false))
                                    {
                                        this.InitDataMainScene();
                                        LeagueFightProxy.SendReqBuyAlive((byte)this.proxy.byCityId, 0);
                                    }
                                }
                                else
                                {
                                    if (clickBtn.name.Equals("RuleButton"))
                                    {
                                        Game.GetAudioManager().PlayUIAudio(1001, 0f);
                                        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, true, true, CampSys.GuildWar, EUILayer.MaxLayer);
                                    }
                                    else
                                    {
                                        if (clickBtn.name.Equals("RefleshButton"))
                                        {
                                            Game.GetAudioManager().PlayUIAudio(1001, 0f);
                                            // History and rank requests go out before the window
                                            // opens, so the window is open while the reply is
                                            // pending.
                                            LeagueFightProxy.SendReqFightHistory();
                                            Game.GetUIManager().OpenWnd(GuildWarRecordWnd.NAME, true, true, null, EUILayer.MaxLayer);
                                        }
                                        else
                                        {
                                            if (clickBtn.name.Equals("RankingButton"))
                                            {
                                                Game.GetAudioManager().PlayUIAudio(1001, 0f);
                                                LeagueFightProxy.SendReqLeagueFightRank(2, 0u, LeagueFightProxy.SendListType.One);
                                                Game.GetUIManager().OpenWnd(GuildWarRankWnd.NAME, true, true, LeagueFightProxy.LeagueFightType.personageAll, EUILayer.MaxLayer);
                                            }
                                            else
                                            {
                                                if (clickBtn.name.Equals("BtnFatigue"))
                                                {
                                                    // Each click flips the tips' visibility, but they
                                                    // stay hidden while PropDebuff is 0 or less. The
                                                    // percent shown is PropDebuff times 100, truncated;
                                                    // for example 0.155 gives 15.
                                                    Transform fatigueTips = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "FatigueTips");
                                                    if (fatigueTips != null)
                                                    {
                                                        if (this.proxy.PropDebuff > 0f)
                                                        {
                                                            PublicFunction.GetComponentByLocalPath<UILabel>(fatigueTips.gameObject, "Label").text = string.Format(Game.GetLanguageByKey("GuildBattle01002"), (int)(100f * this.proxy.PropDebuff));
                                                        }
                                                        else
                                                        {
                                                            PublicFunction.GetComponentByLocalPath<UILabel>(fatigueTips.gameObject, "Label").text = null;
                                                        }
                                                        fatigueTips.gameObject.SetActive(this.proxy.PropDebuff > 0f && !fatigueTips.gameObject.activeSelf);
                                                    }
                                                }
                                                else
                                                {
                                                    if (clickBtn.name.Equals("BtnCloseFatigue"))
                                                    {
                                                        // Closing the fatigue tips hides the close button's
                                                        // parent, the tips object itself.
                                                        clickBtn.transform.parent.gameObject.SetActive(false);
                                                    }
                                                    else
                                                    {
                                                        if (clickBtn.name.Equals("BattlePESButton"))
                                                        {
                                                            // The panel is activated before its tweens start, so
                                                            // the entry animation is visible, and a self info
                                                            // request goes to the server.
                                                            this.guildBattlePESPar.SetActive(true);
                                                            LeagueFightProxy.SendReqSelfInfo();
                                                            TweenAlpha tweenAlpha = this.battlePESEff.GetComponent<TweenAlpha>();
                                                            TweenPosition tweenPosition = this.battlePESEff.GetComponent<TweenPosition>();
                                                            TweenScale tweenScale = this.battlePESEff.GetComponent<TweenScale>();
                                                            // Each tween is reset before its from and to values
                                                            // change, so every open restarts from the start
                                                            // state.
                                                            tweenAlpha.ResetToBeginning();
                                                            tweenPosition.ResetToBeginning();
                                                            tweenScale.ResetToBeginning();
                                                            tweenAlpha.to = 1f;
                                                            tweenAlpha.from = this.alpha;
                                                            tweenAlpha.duration = this.aTime;
                                                            tweenAlpha.PlayForward();
                                                            tweenPosition.to = this.move;
                                                            tweenPosition.from = this.org;
                                                            tweenPosition.duration = this.pTime;
                                                            tweenPosition.PlayForward();
                                                            tweenScale.to = Vector3.one;
                                                            tweenScale.from = Vector3.one * this.size;
                                                            tweenScale.duration = this.mTime;
                                                            tweenScale.PlayForward();
                                                            LeagueFightProxy leagueFightProxy = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
                                                            // The city list is built from the selfInfo the proxy
                                                            // holds when the click is handled.
                                                            this.ShowGuildBattlePES(leagueFightProxy.selfInfo.wCity);
                                                        }
                                                        else
                                                        {
                                                            if (clickBtn.name.Equals("BattlePESClose"))
                                                            {
                                                                // Closing plays the same three tweens with from and
                                                                // to swapped.
                                                                TweenAlpha closeAlpha = this.battlePESEff.GetComponent<TweenAlpha>();
                                                                TweenPosition closePosition = this.battlePESEff.GetComponent<TweenPosition>();
                                                                TweenScale closeScale = this.battlePESEff.GetComponent<TweenScale>();
                                                                closeAlpha.ResetToBeginning();
                                                                closePosition.ResetToBeginning();
                                                                closeScale.ResetToBeginning();
                                                                closeAlpha.to = this.alpha;
                                                                closeAlpha.from = 1f;
                                                                closeAlpha.duration = this.aTime;
                                                                closeAlpha.PlayForward();
                                                                closePosition.to = this.org;
                                                                closePosition.from = this.move;
                                                                closePosition.duration = this.pTime;
                                                                closePosition.PlayForward();
                                                                closeScale.to = Vector3.one * this.size;
                                                                closeScale.from = Vector3.one;
                                                                closeScale.duration = this.mTime;
                                                                closeScale.PlayForward();
                                                                // The panel is hidden by ClosePES after pTime, the
                                                                // position tween's duration, so the shrink animation
                                                                // can play first.
                                                                base.Invoke("ClosePES", this.pTime);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private void ClosePES()
    {
        this.guildBattlePESPar.SetActive(false);
    }

    public void OpenRefleshButton()
    {
        // LegionWarScene.mBol is set to 1 before EnterScene is called.
        LegionWarScene.mBol = 1;
        LegionWarScene legionWarScene = Game.GetScenesManager().GetLegionWarScene();
        legionWarScene.EnterScene(LegionWarScene.NAME);
    }

    /// <summary>
    /// Paid revive: only when PlayerInfoCheck passes for dwBuyAliveNum diamonds does it record the
    /// diamond use, reload the panel and send a buy request with 0.
    /// </summary>
    private void SendResurrection()
    {
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, (int)this.proxy.userDead.dwBuyAliveNum, false))
        {
            PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_FUHUO, 1, (int)this.proxy.userDead.dwBuyAliveNum, 0);
            this.InitDataMainScene();
            LeagueFightProxy.SendReqBuyAlive((byte)this.proxy.byCityId, 0);
        }
    }

    /// <summary>
    /// Ends the revive countdown early: -1 makes oneSecondRun skip the revive block, and the panel
    /// is hidden at once without waiting for a tick.
    /// </summary>
    public void UserAlive()
    {
        this.ResurrectionCountDownTime = -1;
        this.ResurrectionCountDownLabel.text = string.Format("", new object[0]);
        this.ResurrectionCountDownLabel.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Used directly and as the confirmation callback; the exit itself happens in
    /// FadeInSceneLoadingEnd once the fade-in ends.
    /// </summary>
    private void SendClose()
    {
        Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(this.FadeInSceneLoadingEnd));
    }

    /// <summary>
    /// Mode 1 leaves for the main scene and opens the lobby window when leagueID is nonzero, or
    /// else the guild list window plus a list request. Modes 3 and 2 keep the current scene: each
    /// sends a leave city request, closes its own city window and requests self info.
    /// </summary>
    private void FadeInSceneLoadingEnd()
    {
        if (this.LegionSign == 1)
        {
            PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            Game.GetUIManager().CloseWnd(GuildWarMainWnd.NAME, false);
            Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
            GuildProxy guildProxy = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
            if (playerProxy.playerBaseInfo.leagueID != 0)
            {
                Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);
            }
            else
            {
                Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false, null, EUILayer.MaxLayer);
                guildProxy.SendReqProGuildList();
            }
        }
        else
        {
            if (this.LegionSign == 3)
            {
                LeagueFightProxy.SendReqLeaveCity();
                Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME, false);
                LeagueFightProxy.SendReqSelfInfo();
            }
            else
            {
                if (this.LegionSign == 2)
                {
                    LeagueFightProxy.SendReqLeaveCity();
                    Game.GetUIManager().CloseWnd(LeagueCityWnd.NAME, false);
                    LeagueFightProxy.SendReqSelfInfo();
                }
            }
        }
    }

    /// <summary>
    /// Fills one item per city entry and hides the unused slots. This needs infoList.Count to be no
    /// larger than guildBattleItem.Length.
    /// </summary>
    private void ShowGuildBattlePES(List<STCityInfo> infoList)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            this.ShowGuilBattleItem(i, infoList[i]);
        }
        for (int j = infoList.Count; j < this.guildBattleItem.Length; j++)
        {
            this.guildBattleItem[j].SetActive(false);
        }
    }

    private void ShowGuilBattleItem(int index, STCityInfo info)
    {
        // City id 0 marks an empty entry and hides its slot.
        if (info.byCityId != 0)
        {
            this.guildBattleItem[index].SetActive(true);
            UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(this.guildBattleItem[index], "Icon");
            GuildBattleCity guildBattleCity = DBStore.instance.getGuildBattleCity((int)info.byCityId);
            // City types 3, 2 and 1 map to map1, map2 and map3; any other type keeps the sprite
            // the slot already had.
            if (guildBattleCity.CityType == 3)
            {
                iconSprite.spriteName = "SG_UI_BARMY_map1";
            }
            else
            {
                if (guildBattleCity.CityType == 2)
                {
                    iconSprite.spriteName = "SG_UI_BARMY_map2";
                }
                else
                {
                    if (guildBattleCity.CityType == 1)
                    {
                        iconSprite.spriteName = "SG_UI_BARMY_map3";
                    }
                }
            }
            UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.guildBattleItem[index], "Name");
            nameLabel.text = Game.GetLanguageByKey(guildBattleCity.CityNameLangId);
            UILabel typeLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.guildBattleItem[index], "Type");
            // Step 1 is shown in orange-red and any other step in green; the text itself comes
            // from GuildWarMainWndComponent.
            if (info.byCityStep == 1)
            {
                typeLabel.color = new Color32(254, 105, 46, 255);
            }
            else
            {
                typeLabel.color = new Color32(181, 239, 98, 255);
            }
            typeLabel.text = GuildWarMainWndComponent.embattleTypeLabel(info.byCityStep);
            UILabel numLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.guildBattleItem[index], "Num");
            numLabel.text = string.Format("[b]{0}", info.dwUserNum);
            UILabel hpLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.guildBattleItem[index], "HP");
            // Gate HP percent uses integer math: 450 of 1800 gives 45000 / 1800 = 25%. A max of 0
            // shows the current value times 100 instead of dividing.
            if (info.dwGateMaxHp != 0u)
            {
                hpLabel.text = string.Format("[b]{0}%", info.dwGateCurrenHp * 100u / info.dwGateMaxHp);
            }
            else
            {
                hpLabel.text = string.Format("[b]{0}%", info.dwGateCurrenHp * 100u);
            }
        }
        else
        {
            this.guildBattleItem[index].SetActive(false);
        }
    }

    /// <summary>
    /// The chat and camp-point notifications that the legion war windows pass on to their common part.
    /// </summary>
    public void HandleWarNotification(int id)
    {
        switch (id)
        {
            // Role exit clears the ClearAllData10 list and then the shared data.
            case NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT_ROLE:
                ChatWndComponent.ClearAllData10();
                ChatWndComponent.ClearAllData(false);
                break;
            case NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT:
                ChatProxy chatProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
                // GunMain3 decides which of the two list clears runs before the common
                // ClearAllData(false).
                if (chatProxy.GunMain3)
                {
                    ChatWndComponent.ClearAllData10();
                }
                else
                {
                    ChatWndComponent.ClearAllData11();
                }
                ChatWndComponent.ClearAllData(false);
                break;
            case NotifyConst.NOTIFY_ADD_LG_WAR_CHAT:
                ChatWndComponent.InitRPGData();
                break;
            case NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT:
                ChatWndComponent.AckRolesShowInfo();
                break;
            case NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT_ROLE:
                // A role update clears with true, unlike the false used by both exit cases.
                ChatWndComponent.ClearAllData1(true);
                break;
            // Camp point updates only refresh the diamond label.
            case NotifyConst.RefreshLegionCampPoint:
                RefreshGolds();
                break;
        }
    }
}
