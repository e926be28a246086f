/*
 * Fills the arena opponent list and routes its actions. FillArenaApponents reads the player's zone
 * and rank from ArenaProxy and derives the topArena and promotionBl flags. It then sets up a
 * recycled wrap-content list whose callback, initRankingItemData, binds each visible row to an
 * opponent and passes those flags on. The row at index 0 is remembered so ClickFristPK can
 * challenge it. Other methods send a challenge through ArenaProxy, forward a profile view to the
 * owning ArenaWndComponent or open the formation screen.
 */
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class ArenaMatch : MonoBehaviour {

    public PUIWrapContent m_apponentWrapContent;                // 最初版本是使用动态生成Gameobject的方法，我们这里直接改用WrapContent
    public UIScrollView m_apponentScrollView;

    /// <summary>
    /// 所属的ArenaWnd组件，目的是为了进行组件变量访问而引用
    /// </summary>
    private ArenaWndComponent m_arenaWndComponent;

    public GameObject embattlePromptSpr;

    bool promotionBl = false;               //是否促销
    bool topArena = false;
    private ArenaSingleMatchInfo fristAri;

    /// <summary>
    /// Set by the owner; while it is unset, SeePlayerMsg does nothing.
    /// </summary>
    public ArenaWndComponent PropArenaWndComponent
    {
        set 
        {
            this.m_arenaWndComponent = value;
        }
    }

	// Use this for initialization
	void Start () 
    {
		
	}

    /// <summary>
    /// 填充竞争对手item设置推荐成员
    /// </summary>
    public void FillArenaApponents()
    {
        ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;

        Arena area = DBStore.instance.getArena((int)arenaProxy.PropArenaBaseInfo.zone);
        
        // Zones below the value in arena base row 24 count as top arenas. With UpgradeNum 10, rank
        // 3 gives promotionBl true, while rank 10 or 12 gives false. In other zones promotionBl
        // keeps whatever an earlier call left.
        if (arenaProxy.PropArenaBaseInfo.zone < int.Parse(DBStore.instance.getArenaBase(24).Value))
        {
            topArena = true;

            if (area.UpgradeNum <= arenaProxy.PropArenaBaseInfo.rank)
            {
                promotionBl = false;
            }
            else
            {
                promotionBl = true;
            }
        }
        else
        {
            topArena = false;
        }

        /// 调整为WarpContent方法
        this.m_apponentWrapContent.maxNum = arenaProxy.ArenaApponents.Count;
        // Rewinds to the first opponent and binds the row callback before Reset rebuilds the rows.
        m_apponentWrapContent.first = 0;
        m_apponentWrapContent.updateItemCallback = initRankingItemData;
        m_apponentWrapContent.Reset(true);

        // Scrolling is enabled only with more than four opponents.
        this.m_apponentScrollView.enabled = (m_apponentWrapContent.maxNum) > 4;

        SetPromptSpr();
    }

    // 根据index设置生成的数据
    void initRankingItemData(GameObject obj, int index)
    {
        ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;

        // Each wrap cell carries its ArenaSingleMatchInfo on its first child.
        GameObject singleObj = obj.transform.GetChild(0).gameObject;

        ArenaSingleMatchInfo ari = singleObj.GetComponent<ArenaSingleMatchInfo>();

        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo ppbi = pp.playerBaseInfo;

        // True only for the row whose role id equals the player's own user id.
        bool showPingming = false;

        if (ppbi.userID == arenaProxy.ArenaApponents[index].showInfo.roleId)
            showPingming = true;


        ari.Init(arenaProxy.ArenaApponents[index], this, showPingming, promotionBl, topArena);

        // Index 0 is kept so ClickFristPK can challenge the first opponent. It is null while
        // that row is not filled in or its object shows another opponent.
        if (index == 0) {
            fristAri = ari;
        } else if (fristAri == ari) {
            fristAri = null;
        }
    }
    // 前端发协议!
    public void ClickFristPK() {
		if( fristAri != null )
		{
			fristAri.OnClickPk(null);
		}
	}
    public void ClickPk(NGTRoleFormInfo player)
    {
        // 挑战对手;
        // 发协议，获取数据;
        ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        // Sends the opponent's zone rank and role id, with the last argument fixed at 0.
        arenaProxy.SendReqArenaBattle(player.showInfo.arenaZoneRank, player.showInfo.roleId, 0);        // 发送竞技场战斗
    }

    public void SeePlayerMsg(NGTRoleFormInfo player)
    {
        if (null != m_arenaWndComponent) 
        {
            m_arenaWndComponent.OnClickSeeMore(player);
        }
    }

    public void SetPromptSpr()
    {
        EmbattleProxy ep = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
        // The prompt sprite shows while OtherEmbattleNum for the arena formation is above zero.
        if (ep.OtherEmbattleNum(EmbattleProxy.EmbattleType.kArenaFormId) > 0)
        {
            embattlePromptSpr.SetActive(true);
        }
        else 
        {
            embattlePromptSpr.SetActive(false);
        }
    }

    public void SetFormation()
    {
		Game.GetAudioManager().PlayUIAudio(1001, 0);
        // Sends the arena formation request before opening the embattle scene on the top UI layer.
        EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);

        var obenEmbattle = new EmbattleSceneWnd.OpenEmbattleData();
        obenEmbattle.embattleType = EmbattleProxy.EmbattleType.kArenaFormId;

        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, obenEmbattle, EUILayer.MaxLayer);
    }

    public void MSGEmbattle()
    {
		Game.GetAudioManager().PlayUIAudio(1001, 0);
        EmbattleSceneWnd.OpenEmbattleData obenEmbattle = new EmbattleSceneWnd.OpenEmbattleData();
        // Same window, opened for the main formation and without sending a request first.
        obenEmbattle.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, obenEmbattle, EUILayer.MaxLayer);
    }
}
