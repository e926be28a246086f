/*
 * Fills one arena opponent row from an NGTRoleFormInfo and wires its clicks. Init writes the
 * league label and flag, rank, name, level, power and avatar icon, then picks one of two layouts
 * from isSelf. On the player's own row the name comes from PlayerProxy, the power from
 * EmbattleProxy's arena formation, and the button runs the promotion check in MSGPromoted. On any
 * other row the shown data comes from the row itself and the button runs OnClickPk. OnClickPk
 * opens the attack formation window while challenges remain, and otherwise offers a paid extra
 * challenge priced from ArenaBase config. Init must run before any click, because the handlers
 * read the m_player and m_arenaMatch it stores.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class ArenaSingleMatchInfo : MonoBehaviour
{
    public UILabel m_name;
    public UILabel m_juntuan;
    public UISprite m_icon;
    public UILabel m_ranking;
    public UILabel m_fighting;
    public GameObject m_fightButton;
    public UILabel m_level;
    public UISprite m_juntuanSpr;
    public UISprite m_juntuanBg;
    public GameObject SG_Eft_UI_UpStar;
    /// <summary>
    /// Row data kept by Init so that OnClickIcon and OnClickPk can pass it on later.
    /// </summary>
    private NGTRoleFormInfo m_player;
    /// <summary>
    /// Owner list that receives the row click through SeePlayerMsg.
    /// </summary>
    private ArenaMatch m_arenaMatch;
    /// <summary>
    /// Avatar icon attached under m_icon; it is renamed "BtnIcon" so a later Init finds it and
    /// reuses it.
    /// </summary>
    private GameObject m_iconObj;

    public ArenaSingleMatchInfo()
    {
    }

    /// <summary>
    /// isSelf chooses the layout; topArena and promotionBl only matter on the own row. That branch
    /// only ever hides the button and never shows it, so when both flags are true the button keeps
    /// whatever active state it already had.
    /// </summary>
    public void Init(NGTRoleFormInfo player, ArenaMatch am, bool isSelf, bool promotionBl, bool topArena)
    {
        m_player = player;
        m_arenaMatch = am;
        m_juntuan.gameObject.SetActive(true);
        if (!string.IsNullOrEmpty(player.showInfo.leagueName))
        {
            m_juntuanSpr.gameObject.SetActive(true);
            m_juntuanBg.gameObject.SetActive(false);
            m_juntuan.text = "[b]" + player.showInfo.leagueName;
            int iconId = player.showInfo.leagueFlag;
            // leagueFlag is zero-based, while sprite names are one-based and padded to three
            // digits: a leagueFlag of 4 gives "Flag005".
            m_juntuanSpr.spriteName = string.Format("Flag{0:000}", iconId + 1);
        }
        else
        {
            // With no league name, the flag is hidden, a plain background is shown instead, and a
            // localized placeholder replaces the league text.
            m_juntuanSpr.gameObject.SetActive(false);
            m_juntuanBg.gameObject.SetActive(true);
            m_juntuan.text = Game.GetLanguageByKey("IngameUI0024");
        }
        m_ranking.text = string.Format("[b]{0}", player.showInfo.arenaZoneRank);
        // The button's child "Name" holds the label whose text and outline colour each branch
        // below overrides.
        GameObject labelGo = PublicFunction.GetComponentByLocalPath<Transform>(m_fightButton, "Name").gameObject;
        if (isSelf)
        {
            if (!topArena)
                m_fightButton.gameObject.SetActive(false);
            if (!promotionBl)
                m_fightButton.gameObject.SetActive(false);
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // The own row takes the name from the local player's base info rather than from the
            // row data.
            m_name.text = string.Format("[b]{0}", playerProxy.playerBaseInfo.name);
            m_level.text = "[b]" + player.showInfo.level;
            EmbattleProxy emProxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
            // Power is recomputed from the current arena formation rather than read from the row's
            // mainFormPower.
            m_fighting.text = string.Format("[b]{0}", emProxy.EmbattleFight(EmbattleProxy.EmbattleType.kArenaFormId));
            ArenaProxy ap = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            labelGo.GetComponent<UILabel>().text = Game.GetLanguageByKey("Arena00000037");
            m_fightButton.GetComponent<UISprite>().spriteName = "Sanguo_UI_BTY_TZBtn";
            labelGo.GetComponent<UILabel>().effectColor = new Color(0.88235295f, 0.3764706f, 0.07450981f);
            SG_Eft_UI_UpStar.SetActive(false);
            // On the own row the button runs the promotion check instead of a normal challenge.
            UIEventListener.Get(m_fightButton).onClick = MSGPromoted;
        }
        else
        {
            labelGo.GetComponent<UILabel>().text = Game.GetLanguageByKey("Arena00000012");       
            m_fightButton.gameObject.SetActive(true);
            m_name.text = string.Format("[b]{0}", player.showInfo.roleName);
            m_level.text = "[b]" + player.showInfo.level;
            m_fighting.text = string.Format("[b]{0}", player.showInfo.mainFormPower);
            m_fightButton.GetComponent<UISprite>().spriteName = "Sanguo_UI_BTY_Btn";
            labelGo.GetComponent<UILabel>().effectColor = new Color(0.5176471f, 0.6117647f, 0f);
            // On other rows the button starts a challenge against this row's player.
            UIEventListener.Get(m_fightButton).onClick = OnClickPk;  
        }

        bool isHadBtnIcon = false;
        GameObject tmpIconGo = null;
        Transform tmpIconT = m_icon.transform;
        // Looks for an icon left by an earlier Init, then passes it to GetIconByKey to be reused.
        // If none is found, tmpIconGo is still null and a new PlayerIcon is requested instead of a
        // HeroIcon.
        for (int i = 0; i < tmpIconT.childCount; i++)
        {
            GameObject tmpGo = tmpIconT.GetChild(i).gameObject;
            if (tmpGo.name == "BtnIcon")
            {
                tmpIconGo = Game.GetResourceManager().GetIconByKey(tmpGo, (int)player.showInfo.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
                isHadBtnIcon = true;
            }
        }
        if (!isHadBtnIcon)
        {
            tmpIconGo = Game.GetResourceManager().GetIconByKey(tmpIconGo, (int)player.showInfo.avatarId, IconType.PlayerIcon, 10, IconSize.Thick);
        }
        tmpIconGo.transform.parent = m_icon.transform;
        tmpIconGo.transform.localPosition = Vector3.zero;
        tmpIconGo.transform.localScale = Vector3.one;
        // The fixed name lets the search loop above find this icon on the next Init.
        tmpIconGo.name = "BtnIcon";       
        m_iconObj = tmpIconGo;
        if (m_iconObj != null)
        {
            UIIconManager iconManager = m_iconObj.GetComponent<UIIconManager>();
            iconManager.SetPlayerIcon((int)player.showInfo.avatarId, player.showInfo.campTitle);
            // The placeholder sprite is turned off because the attached icon now covers its spot.
            m_icon.enabled = false;
            BoxCollider collider = m_iconObj.GetComponent<BoxCollider>();
            if (collider != null)
            {
                // With its collider disabled, the icon does not catch clicks meant for the row.
                collider.enabled = false;
            }
            Transform itemTransform = m_iconObj.transform;
            itemTransform.parent = m_icon.gameObject.transform;
            itemTransform.localPosition = Vector3.zero;
            itemTransform.localRotation = Quaternion.identity;
            // Overrides the unit scale set just above, so the icon ends up at 70% size.
            itemTransform.localScale = Vector3.one * 0.7f;
        }
        gameObject.GetComponent<UISprite>().spriteName = isSelf ? "sanguo_UI_Bleitai_jinji _di" : "SG2_UI_BTower_di";
        // A click anywhere on the row opens the player's details; a click on the button uses the
        // handler chosen above.
        UIEventListener.Get(gameObject).onClick = OnClickIcon;
    }

    public void OnClickIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        m_arenaMatch.SeePlayerMsg(m_player);
    }

    /// <summary>
    /// When called with go set to null, the window data is flagged isOne. When called from a
    /// button, isOne keeps its default.
    /// </summary>
    public void OnClickPk(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        // While challenges remain, the attack formation window opens with this row's player as the
        // enemy. Otherwise the code below builds a purchase offer.
        if (arenaProxy.PropArenaBaseInfo.remainderCount > 0)
        {
            AttackEmbattleWnd.OpenEmbattleData eb = new AttackEmbattleWnd.OpenEmbattleData();
            eb.embattleType = EmbattleProxy.EmbattleType.AttackArena;
            eb.arenaEnemyHero = m_player;
            if (go == null)
            {
                eb.isOne = true;
            }
            Game.GetUIManager().OpenWnd(AttackEmbattleWnd.NAME, true, false, eb, EUILayer.MaxLayer);
        }
        else
        {
            List<IDCount> reward = new List<IDCount>();
            reward.Clear();
            // The Value of ArenaBase 42 is read as comma-separated "id:count" pairs. For example,
            // "7:20,7:50,7:100" yields three entries. Pairs without exactly two parts are skipped,
            // and parts that fail to parse become 0.
            ArenaBase arenaData = DBStore.instance.getArenaBase(42);
            if (arenaData != null)
            {
                string[] strReward = arenaData.Value.Split(',');
                reward.Clear();
                for (int i = 0; i < strReward.Length; ++i)
                {
                    string[] pair = strReward[i].Split(':');
                    if (pair.Length == 2)
                    {
                        IDCount award = new IDCount();
                        int id = 0;
                        int count = 0;
                        int.TryParse(pair[0], out id);
                        int.TryParse(pair[1], out count);
                        award.id = id;
                        award.count = count;
                        reward.Add(award);
                    }
                }
            }
            ArenaProxy ap = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            // With no entries, or no Coin for the first entry's id, the method returns without
            // showing any prompt.
            if (reward.Count == 0)
            {
                return;
            }
            Coin coin = DBStore.instance.getCoin(reward[0].id);
            if (coin == null)
            {
                return;
            }
            int arg = (int)ap.PropArenaBaseInfo.payTimes;
            int price = 0;
            // payTimes indexes the list, clamped to the last entry. With counts 20, 50 and 100,
            // payTimes 0 costs 20, 1 costs 50, and 2 or more costs 100.
            if (arg >= reward.Count - 1)
            {
                price = reward[reward.Count - 1].count;
            }
            else
            {
                price = reward[arg].count;
            }
            // The purchase request is sent only from the confirmation callback, that is, after the
            // player accepts.
            ErrorCodeWnd.Callback actFunc = () => { ap.SendReqPayFighttimes(); };
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("Arena00000044"), price, Game.GetLanguageByKey(coin.CoinName), 1.ToString()), actFunc);
            PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // This runs as soon as the dialog opens, outside the callback, using the same price
            // and payTimes.
            pp.SetDiamondUse(PlayerProxy.DiamondUse.ARENA_BUY_COUNT, 1, price, (int)ap.PropArenaBaseInfo.payTimes);
        }
    }

    /// <summary>
    /// The current zone's Arena config gives UpgradeNum, the worst rank allowed to attempt
    /// promotion. With UpgradeNum 10, a rank of 12 shows a tip containing 10 and stops. A rank of
    /// 10 passes on to the challenge-count check.
    /// </summary>
    private void MSGPromoted(GameObject go)
    {
        ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        Arena arena = DBStore.instance.getArena((int)arenaProxy.PropArenaBaseInfo.zone);
        if (arena.UpgradeNum < (int)arenaProxy.PropArenaBaseInfo.rank)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Arena00000039", (object)arena.UpgradeNum));
            return;
        }
        // With challenges left, the formation window opens for a promotion fight with no enemy
        // set; with none left, only a text tip is shown.
        if (arenaProxy.PropArenaBaseInfo.remainderCount > 0)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            AttackEmbattleWnd.OpenEmbattleData eb = new AttackEmbattleWnd.OpenEmbattleData();
            eb.embattleType = EmbattleProxy.EmbattleType.AttackPromotedArena;
            Game.GetUIManager().OpenWnd(AttackEmbattleWnd.NAME, true, false, eb, EUILayer.MaxLayer);
        }
        else
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Arena00000040"));
    }
}
