/*
 * Drives the hero details window. On open it reads the hero proxy, picks which hero to show from
 * the passed HeroWndData, and hands the display work to the HeroSceneWndComponent on the window
 * root. After that it answers the server replies in its interest list by asking that component to
 * refresh attributes, artifacts, skins or effects, and by opening or closing related windows.
 * Button handlers wired in AddEventListener close the window, may reopen the hero list, or open
 * currency tips and the recharge window. The component reference and the data object are set in
 * OnOpen and are read by the later handlers, so notifications and clicks rely on OnOpen having run
 * first.
 */
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using System;
using System.Collections;

//信息详情界面
public class HeroSceneWnd : BaseWnd
{

    /// <summary>
    /// Set in OnOpen, either from transData or as an object reused with index forced to 0. Its type
    /// field later chooses the close handler. A freshly created HeroWndData has type 0, which
    /// matches no HeroWndType member, so it gets ReturnHero rather than Return.
    /// </summary>
    private HeroWndData data;
    /// <summary>
    /// Looked up on WndRootGameobject in OnOpen. Several notification blocks below call it without
    /// a null test, so they depend on OnOpen having found it.
    /// </summary>
    public HeroSceneWndComponent mHeroSceneWndComp;

    /// <summary>
    /// The ids HandleNotification answers: hero list, level, breakthrough, star, fragment convert,
    /// soul, fashion, artifact, equipment, skill, talent, awake, arms and rebirth replies.
    /// </summary>
    private List<int> mListNotification = new List<int> {
        (int)NET_ID_DEFINE.ID.AckHeroList, (int)NET_ID_DEFINE.ID.AckHeroLevelUp,
        (int)NET_ID_DEFINE.ID.AckHeroEvolve, (int)NET_ID_DEFINE.ID.AckHeroStarUp,
        (int)NET_ID_DEFINE.ID.AckChangeFragConvert, (int)NET_ID_DEFINE.ID.AckHeroFightSoulUpLevel,
        (int)NET_ID_DEFINE.ID.AckHeroFashionInfo, (int)NET_ID_DEFINE.ID.AckBuyHeroFashion,
        (int)NET_ID_DEFINE.ID.AckWearHeroFashion, (int)NET_ID_DEFINE.ID.AckWearEquip, 56607, 56609,
        56582, 56595, 56584, 56588, 56599, (int)NET_ID_DEFINE.ID.AckGiftLevelUp,
        (int)NET_ID_DEFINE.ID.AckGiftAutoLevelUp, (int)NET_ID_DEFINE.ID.AckEquipUpgrade,
        (int)NET_ID_DEFINE.ID.NotifyBagItem, (int)NET_ID_DEFINE.ID.AckEquipGemInsert, 56605,
        (int)NET_ID_DEFINE.ID.AckCombineFrag, (int)NET_ID_DEFINE.ID.AckTalentLevelUp,
        (int)NET_ID_DEFINE.ID.AckHeroAwake, (int)NET_ID_DEFINE.ID.AckHeroArmsLevelUp,
        (int)NET_ID_DEFINE.ID.AckHeroArmsSkillSel, (int)NET_ID_DEFINE.ID.AckHeroRebirth };
    /// <summary>
    /// Key passed to the UI manager, including by this window's own close handlers to close itself.
    /// </summary>
    public static string NAME = "HeroSceneWnd";

    /// <summary>
    /// Returns the list instance itself, so every id in mListNotification is routed to
    /// HandleNotification.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// The base handler runs first. After that each reply id is tested by its own if, not else-if,
    /// and most of them only ask the component for RefreshHeroAttrubuteWnd.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        // The hero list reply does no refresh. HandleNtyLoginInitInfo only reactivates the window
        // root.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroList)
        {
            HandleNtyLoginInitInfo();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroLevelUp)
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // Guarded by both null checks. It re-shows the root, refreshes attributes, then plays
            // the upgrade display on the current hero's level panel.
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
                    mHeroSceneWndComp.currentHeroInfo.heroUpgradeLevelWnd.ShowUpgrade();
                }
            }
        }

        // Same guard and refresh as level up, but the follow-up display is the evolution on the
        // equip panel.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroEvolve)
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
                    mHeroSceneWndComp.heroEquip.ShowEvoluation();
                }
            }
        }

        // Star up also turns on the shade object after the upgrade display on the current hero
        // info.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroStarUp)
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
                    mHeroSceneWndComp.currentHeroInfo.ShowUpgrade();
                    mHeroSceneWndComp.shade.gameObject.SetActive(true);
                }
            }
        }

        // This reply refreshes from the proxy's HeroDataDic and Type with the flag true, instead
        // of calling RefreshHeroAttrubuteWnd.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckChangeFragConvert)
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    mHeroSceneWndComp.RefreshHeroAttribute(heroProxy.HeroDataDic, heroProxy.Type, true);
                }
            }
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroFightSoulUpLevel)
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
                }
            }
        }

        // The three fashion replies call the component with no null guard: show the skin list,
        // refresh after a purchase, refresh the worn skin.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroFashionInfo)
        {
            mHeroSceneWndComp.ShowSkinHero();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckBuyHeroFashion)
        {
            mHeroSceneWndComp.RefreshSkinHero();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckWearHeroFashion)
        {
            mHeroSceneWndComp.RefreshHeroSkin();
        }

        // Body is read through its string form, so a boxed number or numeric string works, and a
        // non-numeric body makes int.Parse throw FormatException. The artifact slot is refreshed
        // before both artifact windows are closed.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckWearEquip && notification.Body != null)
        {
            int bodyId = int.Parse(notification.Body.ToString());
            mHeroSceneWndComp.RefreshHeroArtifactItem(bodyId);
            Game.GetUIManager().CloseWnd(SelectArtifactWnd.NAME);
            Game.GetUIManager().CloseWnd(HeroArtifactWnd.NAME);

        }

        if (notification.ID == 56607)
        {
            mHeroSceneWndComp.RefreshHeroArtifact();
        }

        // Same artifact refresh as the block above, plus a localized text tip sent through the
        // facade.
        if (notification.ID == 56609)
        {
            mHeroSceneWndComp.RefreshHeroArtifact();
            Facade.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Artifact00145"));
        }

        if (notification.ID == 56582)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == 56595)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == 56584)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == 56588)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == 56599)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckGiftLevelUp)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckGiftAutoLevelUp)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckEquipUpgrade)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.NotifyBagItem)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckEquipGemInsert)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
            // The static flag is cleared as the tip is sent, so the tip appears once per automatic
            // gem insert and not on manual inserts.
            if (EquipmentProxy.autoEquipGem)
            {
                EquipmentProxy.autoEquipGem = false;
                Facade.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GemUI0000019"));
            }
        }

        // Besides the refresh, this id also runs the current hero panel's UI effect.
        if (notification.ID == 56605)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
            mHeroSceneWndComp.currentHeroInfo.UIEff();
        }


        // Body must be a boxed uint. A boxed int or any other type makes this unboxing cast throw
        // InvalidCastException. The recruit window opens on the top layer with that id, then the
        // details view switches to the same hero.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckCombineFrag)
        {
            uint id = (uint)notification.Body;
            Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, (int)id, EUILayer.MaxLayer);
            mHeroSceneWndComp.TaskHeroAttribute((int)id, 0);
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckTalentLevelUp)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroAwake)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroArmsLevelUp)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        // After a skill selection the selection window is closed once the attributes are
        // refreshed.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroArmsSkillSel)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
            Game.GetUIManager().CloseWnd(HeroArmsSkillSelWnd.NAME);
        }

        // The rebirth window is closed even when Body is null. Only a non-null Body switches the
        // view to that hero, parsed the same way as the wear-equip reply.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroRebirth)
        {
            if (notification.Body != null)
            {
                int heroId = int.Parse(notification.Body.ToString());
                mHeroSceneWndComp.TaskHeroAttribute(heroId, 0);
            }
            Game.GetUIManager().CloseWnd(HeroRebirthWnd.NAME);
        }
    }


    /// <summary>
    /// Only makes the window root visible again when it exists. The inner component branch does
    /// nothing.
    /// </summary>
    private void HandleNtyLoginInitInfo()
    {
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);
            if (mHeroSceneWndComp != null)
            {
            }
        }
    }

    /// <summary>
    /// Calls base.OnOpen, takes the component from the root and refreshes the proxy's hero list,
    /// then chooses what to show. With transData, a recruited hero is shown by TaskHeroAttribute.
    /// Otherwise an id known to GetDRectuitHeroID goes to TaskDHeroAttribute, which leaves the
    /// root's active state as is. Otherwise the root is hidden and an error is logged. Without
    /// transData, hero 0 is shown. Listeners are wired last in every case.
    /// </summary>
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mHeroSceneWndComp = WndRootGameobject.GetComponent<HeroSceneWndComponent>();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        heroProxy.RefreshHeroList();
        if (heroProxy != null)
        {
            if (mHeroSceneWndComp != null)
            {
                if (transData != null)
                {
                    //查看武将的详情信息
                    HeroProxy _heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    // transData must be a HeroWndData. Any other type makes this cast throw
                    // InvalidCastException before anything is shown.
                    data = (HeroWndData)transData;
                    if (_heroProxy.GetRecruitHero((ulong)data.index) != null)
                    {

                        int tempIndex = 0;
                        WndRootGameobject.SetActive(true);
                        mHeroSceneWndComp.TaskHeroAttribute(data.index, tempIndex);
                    }
                    else if (_heroProxy.GetDRectuitHeroID(data.index) != null)
                    {
                        mHeroSceneWndComp.TaskDHeroAttribute((ulong)data.index);
                    }
                    else
                    {
                        WndRootGameobject.SetActive(false);
                        UnityEngine.Debug.LogError("武将ID错误" + data.index);

                    }
                }
                else
                {
                    // When reopened without data, an earlier HeroWndData is kept, with its type,
                    // and only its index is reset to 0.
                    if (data == null)
                    {
                        data = new HeroWndData();
                    }
                    data.index = 0;
                    WndRootGameobject.SetActive(true);
                    mHeroSceneWndComp.TaskHeroAttribute(0, 0);
                }
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }

        // AddEventListener reads data.type, so it has to run after data is assigned above.
        AddEventListener();
    }

    /// <summary>
    /// Re-reads the hero list on every refresh, but redraws attributes only when the root and
    /// component exist and the current scene is MainScene.
    /// </summary>
    public override void OnRefresh()
    {
        base.OnRefresh();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        heroProxy.RefreshHeroList();
        if (WndRootGameobject != null && mHeroSceneWndComp != null && Game.GetScenesManager().CurrentScene.SceneName == MainScene.NAME)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// The close button depends on the window type. Sign only closes this window, while any other
    /// type goes through ReturnHero back to the hero list. Both currency buttons are found by the
    /// same child path "addsilverBtn", under the silver and diamond objects respectively.
    /// </summary>
    private void AddEventListener()
    {
        if (mHeroSceneWndComp != null)
        {
            if (data.type == HeroWndType.Sign)
                UIEventListener.Get(mHeroSceneWndComp.close.gameObject).onClick = Return;
            else
                UIEventListener.Get(mHeroSceneWndComp.close.gameObject).onClick = ReturnHero;

            Transform addSilverBtn = PublicFunction.GetComponentByLocalPath<Transform>(mHeroSceneWndComp.sliver.gameObject, "addsilverBtn");
            Transform addDiamondBtn = PublicFunction.GetComponentByLocalPath<Transform>(mHeroSceneWndComp.diamond.gameObject, "addsilverBtn");
            UIEventListener.Get(addSilverBtn.gameObject).onClick = OnClickAddSilverBtn;
            UIEventListener.Get(addDiamondBtn.gameObject).onClick = OnClickAddDiamondBtn;
        }
    }

    ///<summary>
    /// 关闭当前wnd
    /// </summary>
    private void OnCloseHero(GameObject go)
    {
        // Plays the UI sound, then closes this window by NAME.
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }

    /// <summary>
    /// Closes this window first, then asks the server for a fresh hero list before opening
    /// AllHeroWnd on the top layer.
    /// </summary>
    private void ReturnHero(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (heroProxy != null)
        {
            heroProxy.SendReqHeroList();
        }
        Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    /// <summary>
    //关闭呈现以及怎么返回上一层
    /// </summary>
    /// <param name="go"></param>
    private void Return(GameObject go)
    {
        // Plays the same sound as the other close paths but opens nothing afterwards.
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }

    public void OnClickAddSilverBtn(GameObject obj)
    {
        // Plays the button sound, then sends ShowCoinGetTips with 2 as the body. No window is
        // opened here.
        Game.GetAudioManager().PlayUIAudio(1001);

        SendNotification(NotifyEnum.ShowCoinGetTips, 2);
    }

    public void OnClickAddDiamondBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The VIP window opens only when PlayerInfoCheck passes for diamonds with an amount of 1.
        // The static recharge flag is set before OpenWnd, so it is already set while PlayerVIPWnd
        // opens.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }
    /// <summary>
    /// Values start at 1, so default(HeroWndType), which is 0, equals none of them.
    /// </summary>
    public enum HeroWndType
    {
        Hero = 1,
        Details = 2,
        Sign = 3
    }
    /// <summary>
    /// Carried in transData to OnOpen. index is the hero id given to the proxy lookups, cast to
    /// ulong for GetRecruitHero, and given to TaskHeroAttribute.
    /// </summary>
    public class HeroWndData
    {
        public HeroWndType type;
        public int index;
    }
}
