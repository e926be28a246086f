/*
 * Keeps the client's copy of the player's heroes and turns server replies about them into state
 * changes and UI broadcasts. Recruited heroes are kept by uid in mHeroDataDic and unrecruited
 * heroes by fragment item id in mDRecruitHeroDic; mHeroBaseInfo and mHeroFragmentItem hold
 * per-hero summaries and fragment stacks. HandleMSG checks a reply's error code, parses its body
 * and passes it to a Handle or Alter method. That method updates the hero, usually recomputes
 * battle power through EmbattlePower, refreshes the hero red dot through SetHeroPromot and
 * re-broadcasts the same message id. The hero list reply must be handled first, since most
 * handlers look heroes up in mHeroDataDic. The SendReq methods serialise requests to the game
 * server, and GetServerHeroList turns heroes back into the server's list format.
 */
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[Serializable]
public class HeroProxy : NetProxy
{
	/// <summary>
	/// Key under which this proxy is registered and looked up; the other proxies here are fetched
	/// the same way, through Facade.RetrieveProxy with their NAME.
	/// </summary>
	public static string							NAME				= "HeroProxy";

	/// <summary>
	/// Creates the collections that handlers call ContainsKey or Clear on, so a reply arriving
	/// before the hero list does not hit a null. mHeroFettersDic, mPlayerHeadIcon, mHeroEquipList
	/// and consumeItem are not created here.
	/// </summary>
	public HeroProxy() : base(NAME)
	{
		mHeroBaseInfo = new Dictionary<ulong, HeroBaseInfo>();
		mHeroFragmentItem = new Dictionary<uint, PlayerBagProxy.HeroPackItem>();
		embattleHero = new List<RecruitHero>();
		fetterList = new List<int>();
		mHeroDataDic = new Dictionary<ulong, RecruitHero>();
		mDRecruitHeroDic = new Dictionary<uint, DRecruitHero>();
		mHeroSkillList = new List<IDCount>();
		// ListMSGInterests returns this list. A new case added to HandleMSG should also have its
		// id listed here.
		mListMSGInitersts = new List<int> {
			(int)NET_ID_DEFINE.ID.GSTNotifyDelHero, (int)NET_ID_DEFINE.ID.AckChangeFragConvert,
			(int)NET_ID_DEFINE.ID.AckHeroFashionInfo, (int)NET_ID_DEFINE.ID.AckBuyHeroFashion,
			(int)NET_ID_DEFINE.ID.AckWearHeroFashion, (int)NET_ID_DEFINE.ID.AckHeroList,
			(int)NET_ID_DEFINE.ID.GSTNotifyAddHero, (int)NET_ID_DEFINE.ID.AckHeroLevelUp,
			(int)NET_ID_DEFINE.ID.AckHeroStarUp, (int)NET_ID_DEFINE.ID.AckGiftLevelUp,
			(int)NET_ID_DEFINE.ID.AckHeroEvolve, (int)NET_ID_DEFINE.ID.AckFashionIdList,
			(int)NET_ID_DEFINE.ID.AckGiftAutoLevelUp, (int)NET_ID_DEFINE.ID.AckTalentLevelUp,
			(int)NET_ID_DEFINE.ID.AckHeroAwake, (int)NET_ID_DEFINE.ID.AckHeroFightSoulUpLevel,
			(int)NET_ID_DEFINE.ID.AckHeroRebirth, (int)NET_ID_DEFINE.ID.AckHeroArmsLevelUp,
			(int)NET_ID_DEFINE.ID.AckHeroArmsSkillSel };
	}

	bool											mIsInfoUpdata;
    /// <summary>
    /// Per-hero summary records keyed by hero id. RefreshHeroList, AlterGrade and AlterStar
    /// recompute their flags, and HeroUpgrade and EquipUpgrade count them.
    /// </summary>
    Dictionary<ulong, HeroBaseInfo>                 mHeroBaseInfo;
	/// <summary>
	/// Hero fragment stacks keyed by fragment item tid. isRecruit marks whether the hero the
	/// fragment belongs to is already owned, and HeroOperation reads it.
	/// </summary>
	Dictionary<uint, PlayerBagProxy.HeroPackItem>	mHeroFragmentItem;
	/// <summary>
	/// Number of summaries whose starBl is set, as counted by the last HeroUpgrade call.
	/// </summary>
	int												heroOperation;
	/// <summary>
	/// Number of equipment entries with an available action, as counted by the last EquipUpgrade
	/// call.
	/// </summary>
	int												equipOperation;
	NGAckFashionBuyInfo								fashionBuyInfo;
	/// <summary>
	/// Heroes whose pos was nonzero in the last full hero list. DealAckHeroList rebuilds this list
	/// and EmbattleBl subtracts its count from the slot total.
	/// </summary>
	List<RecruitHero>								embattleHero;
	List<int>										mHeroEquipList;
	List<int> fetterList;																				//存储做进阶的武将,以及刷新进阶红点
	/// <summary>
	/// HandleAddHero fills this with the tid of each added hero, and HandleHeroStarUp replaces it
	/// with the single uid that was starred up. Each of them clears the list first, so it only
	/// reflects the latest reply.
	/// </summary>
	public List<int> FetterHeroList																			//访问做进阶的武将
	{
		get
        {
            return fetterList;

		}
		set
		{
			fetterList = value;
		}
	}

    #region 保存初始化武将协议
    /// <summary>
    /// 获取服务端格式武将信息
    /// </summary>
    /// <returns></returns>
    public NGAckHeroList GetServerHeroList()
    {
        // Builds a new message on each call, so the result is never null; with no heroes its
        // heroList is empty. Heroes appear in the order the dictionary enumerates its keys.
        NGAckHeroList list = new NGAckHeroList();
        // The keys are copied into a list first, so the loop indexes a stable snapshot.
        List<ulong> hero = new List<ulong>(mHeroDataDic.Keys);
        if (hero.Count > 0)
        {
            for (int i = 0; i < hero.Count; i++)
            {
                list.heroList.Add(GetServerTHeroCard(mHeroDataDic[hero[i]]));
            }
        }
        return list;
    }

    /// <summary>
    /// 把角色列表协议存储到客户端
    /// </summary>
    /// <returns></returns>  
    public ClientWriteCacheDataItem SaveHeroServerList()
    {
        // Packs the hero list into a cache record under the fixed key 45314. GetServerHeroList
        // always returns an object, so len and data are always filled.
        ClientWriteCacheDataItem write = new ClientWriteCacheDataItem();
        write.key = 45314;
        NGAckHeroList msg = GetServerHeroList();
        if (msg != null)
        {
            // The serialiser leaves the stream position at the end of the written bytes. It is
            // rewound to 0 so that Read copies the whole payload into the buffer sized to its
            // length.
            MemoryStream buf = CommonFunc.GetMSGStream<NGAckHeroList>(msg);
            buf.Seek(0, SeekOrigin.Begin);
            byte[] content = new byte[buf.Length];
            buf.Read(content, 0, content.Length);
            // len is a ushort, so a payload longer than 65535 bytes wraps: 70000 bytes would be
            // recorded as 4464 while data keeps all 70000.
            write.len = (ushort)content.Length;
            write.data = content;
        }
        return write;
    }

    /// <summary>
    ///武将结构转换为服务端格式
    /// </summary>
    /// <param name="hero"></param>
    /// <returns></returns>
    THeroCard GetServerTHeroCard(RecruitHero hero)
    {
        // Copies one RecruitHero into the server card format. Null equipment slots are skipped,
        // and only bonds with a star above 0 and gifts with a level above 0 are written. A card
        // therefore lists progressed entries only.
        THeroCard card = new THeroCard();
        card.awakeLv = (uint)hero.HeroTalentData.AwakeLevel; //觉醒等级
        card.dwFashionId = hero.GetFashionId; //时装
        if (hero.HeroEquipList.Count > 0)
        {
            for (int c = 0; c < hero.HeroEquipList.Count; c++)
            {
                if (hero.HeroEquipList[c] != null)
                {
                    card.equips.Add(GetServerEquipKv(hero.HeroEquipList[c]));
                }
            }
        }
        // The evolution id, the exp and the talent fields are copied as they stand. is_leader,
        // quenchCount, tid and uuid come from ServerInfo, the copy last received from the server.
        card.evolveid = hero.EvolutionID; //进阶等级
        card.exp = hero.SeverExp; //经验
        // The keys are copied to a list so the loop can index HeroFettersDic by position.
        List<int> idLsit = new List<int>(hero.HeroFettersDic.Keys); //羁绊
        if (idLsit.Count > 0)
        {
            for (int i = 0; i < idLsit.Count; i++)
            {
                if (hero.HeroFettersDic[idLsit[i]].FettersStar > 0)
                {
                    card.fetters.Add(ServerFetters(hero.HeroFettersDic[idLsit[i]]));
                }
            }
        }
        if (hero.HeroSkillList.Count > 0) //技能列表
        {
            for (int j = 0; j < hero.HeroSkillList.Count; j++)
            {
                if (hero.HeroSkillList[j].Level > 0)
                {
                    card.gifts.Add(ServerGift(hero.HeroSkillList[j]));
                }
            }
        }
        card.is_leader = hero.ServerInfo.is_leader;
        // level and pos are narrowed to byte, so values above 255 wrap, for example 260 becomes 4.
        card.level = (byte)hero.Level;//等级
        card.pos = (byte)hero.MainEmbattlePos;//武将位置
        card.quenchCount = hero.ServerInfo.quenchCount;
        card.star = (uint)hero.Star;
        // state mirrors MainEmbattleBL, the same flag that EmbattlePower uses to count a hero
        // toward battle power.
        card.state = hero.MainEmbattleBL;
        card.talentExp = (uint)hero.HeroTalentData.CurrentTalentExp;
        card.talentLv = (uint)hero.HeroTalentData.TalentLevel;
        card.tid = hero.ServerInfo.tid;
        #region 战魂等级
        // Each fight-soul entry becomes a new IdCount with the same id and count, so later changes
        // to the card do not touch the hero's list.
        card.umapSkillLevel.AddRange(hero.GetSoulList.ConvertAll(soul => new IdCount { id = soul.id, count = soul.count }));

        #endregion
        card.uuid = hero.ServerInfo.uuid;
        return card;
    }

    /// <summary>
    /// 获取单个装备信息
    /// </summary>
    /// <param name="equip"></param>
    /// <returns></returns>
    EquipKV GetServerEquipKv(HeroEquip equip)
    {
        // tid and the gem ids come from the client-side HeroEquip, while level, quenches and pos
        // come from its ServerEquip copy. Quench entries are appended as the same objects, and
        // each gem contributes its GemID in GemList order.
        EquipKV eqyipKv = new EquipKV();
        eqyipKv.equipment = new Equipment();
        eqyipKv.equipment.tid = (uint)equip.Tid;
        eqyipKv.equipment.level = equip.ServerEquip.equipment.level;
        if (equip.ServerEquip.equipment.quenches.Count > 0)
        {
            for (int i = 0; i < equip.ServerEquip.equipment.quenches.Count; i++)
            {
                eqyipKv.equipment.quenches.Add(equip.ServerEquip.equipment.quenches[i]);
            }
        }
        if (equip.GemList.Count > 0)
        {
            for (int j = 0; j < equip.GemList.Count; j++)
            {
                eqyipKv.equipment.stones.Add((uint)equip.GemList[j].GemID);
            }
        }
        eqyipKv.pos = equip.ServerEquip.pos;
        return eqyipKv;
    }

    /// <summary>
    /// 获取羁绊信息
    /// </summary>
    /// <param name="fetters"></param>
    /// <returns></returns>
    IDCCampRes ServerFetters(HeroFetters fetters)
    {
        // A bond is sent as an id/count pair in which count carries the bond's star.
        IDCCampRes fett = new IDCCampRes();
        fett.id = (uint)fetters.FettersID;
        fett.count = (uint)fetters.FettersStar;
        return fett;
    }

    /// <summary>
    /// 获取天赋结构
    /// </summary>
    /// <param name="skill"></param>
    /// <returns></returns>
    IDCCampRes ServerGift(HeroSkill skill)
    {
        // A gift is sent as an id/count pair in which count carries the skill level.
        IDCCampRes gift = new IDCCampRes();
        gift.id = (uint)skill.GiftID;
        gift.count = (uint)skill.Level;
        return gift;
    }
    #endregion

    #region 编队
    public int EmbattleBl() 
    {
        // Returns the number of free lineup slots: the FormNum of the last unlocked tier minus the
        // heroes already placed. Example: tiers at RoleLevel 1, 10 and 20 with FormNum 3, 4 and 5,
        // and a player at level 15, give formNum 4. With 3 heroes placed, the result is 1. The
        // result goes negative if more heroes are placed than slots allow.
        int count = 0;
        int formNum = 0;
        //配置編隊個數
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The loop stops at the first tier whose RoleLevel exceeds the player level, so it relies
        // on FormDic enumerating tiers in ascending RoleLevel order. If the first tier is already
        // locked, formNum stays 0.
        foreach (var f in DBStore.instance.FormDic())
        {
            if (player.level < f.Value.RoleLevel)
            {
                break;
            }
            formNum = f.Value.FormNum;
		}		

		return formNum - embattleHero.Count;
	}

	#endregion

	/// <summary>
	/// Null until an AckHeroFashionInfo reply is stored. The AckBuyHeroFashion branch of HandleMSG
	/// reads and extends this object.
	/// </summary>
	public NGAckFashionBuyInfo FashionBuyInfo
	{
		get
		{
			return this.fashionBuyInfo;
		}
	}

	/// <summary>
	/// The setter replaces the list reference. DealAckHeroList clears and refills whichever list is
	/// held at that time.
	/// </summary>
	public List<RecruitHero> EmbattleHero
	{
		get
		{
			return this.embattleHero;
		}
		set
		{
			this.embattleHero = value;
		}
	}

	/// <summary>
	/// Adds heroOperation from the last HeroUpgrade to the number of fragment stacks that could be
	/// combined now. A stack counts when its hero is not recruited, the hero's Quality is at most 2
	/// and the owned count reaches CombineCount. Example: heroOperation 2 plus one unrecruited
	/// quality-2 stack holding 30 of 30 gives 3.
	/// </summary>
	public int HeroOperation()
	{
		int combinable = 0;
		using (Dictionary<uint, PlayerBagProxy.HeroPackItem>.Enumerator enumerator = this.mHeroFragmentItem.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<uint, PlayerBagProxy.HeroPackItem> current = enumerator.Current;
				// The count is widened to long so it can be compared with CombineCount without
				// overflow.
				if (!current.Value.isRecruit && current.Value.clientInfo.Quality <= 2 && (long)current.Value.serverInfo.count >= current.Value.itemInfo.CombineCount)
				{
					combinable++;
				}
			}
		}
		return this.heroOperation + combinable;
	}

	/// <summary>
	/// Recount from zero, so HeroUpgrade must run after the starBl flags have been recomputed, as
	/// RefreshHeroList does at its end.
	/// </summary>
	public void HeroUpgrade()
	{
		this.heroOperation = 0;
		using (Dictionary<ulong, HeroBaseInfo>.Enumerator enumerator = this.mHeroBaseInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<ulong, HeroBaseInfo> current = enumerator.Current;
				if (current.Value.starBl)
				{
					this.heroOperation++;
				}
			}
		}
	}

	/// <summary>
	/// Counts each equipment entry at most once. Parts above 4 count when visible and either gem
	/// inlay or god cast is available. Parts 4 and below count when visible and either both quench
	/// flags are set or god cast is available. The result is stored in equipOperation, read through
	/// EquipOperation.
	/// </summary>
	public void EquipUpgrade()
	{
		this.equipOperation = 0;
		using (Dictionary<ulong, HeroBaseInfo>.Enumerator enumerator = this.mHeroBaseInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<ulong, HeroBaseInfo> current = enumerator.Current;
				for (int i = 0; i < current.Value.equipBaseInfo.Count; i++)
				{
					if (current.Value.equipBaseInfo[i].equipData.Part > 4)
					{
						if (current.Value.equipBaseInfo[i].equipLook && (current.Value.equipBaseInfo[i].gemInlayBl || current.Value.equipBaseInfo[i].godCastBl))
						{
							this.equipOperation++;
						}
					}
					else if (current.Value.equipBaseInfo[i].equipLook && ((current.Value.equipBaseInfo[i].quenchesBl && current.Value.equipBaseInfo[i].quenchBl) || current.Value.equipBaseInfo[i].godCastBl))
					{
						this.equipOperation++;
					}
				}
			}
		}
	}

	public int EquipOperation
	{
		get
		{
			return this.equipOperation;
		}
	}

	public override void OnRegister()
	{
		base.OnRegister();
	}


	/// <summary>
	/// Reads role base row 11 into roleMaxLevel. If the row is missing, the old value stays. If its
	/// Value is not a number, TryParse sets roleMaxLevel to 0. DealAckHeroList calls this before it
	/// rebuilds the heroes.
	/// </summary>
	void Init()                                         //武将开始加载方法
	{
		RoleBase roleBase = DBStore.instance.getRoleBase(11);
		if (roleBase != null)
		{
			int.TryParse(roleBase.Value, out roleMaxLevel);
		}
	}
	public Dictionary<ulong, HeroBaseInfo> heroBaseInfo
	{
		get
		{
			return this.mHeroBaseInfo;
		}
	}
	public Dictionary<uint, PlayerBagProxy.HeroPackItem> heroFragmentItemDic
	{
		get
		{
			return this.mHeroFragmentItem;
		}
	}
	/// <summary>
	/// Stays null until HandleAckFashionIdList builds it, so PlayerHeadIcon returns null before
	/// that reply.
	/// </summary>
	List<ulong> mPlayerHeadIcon;										                //账户头像存储集合
	public List<ulong> PlayerHeadIcon											            //访问账户头像存储集合
	{
		get
		{
			return this.mPlayerHeadIcon;
		}
	}

	public void RemoveHeroData(int id)
	{
	}

    private Dictionary<uint, uint> consumeItem;
    /// <summary>
    /// 存储消耗材料类型ID
    /// </summary>
    public Dictionary<uint, uint> ConsumeItem
    {
        get { return consumeItem; }
        set { consumeItem = value; }
    }

	/// <summary>
	/// Filled by Init from role base row 11 when each hero list is processed.
	/// </summary>
	public int roleMaxLevel;                                //角色最大等级
	/// <summary>
	/// Builds a trial attribute message for a recruited hero. An unknown id returns the message
	/// with its defaults untouched. The id is used both as the dictionary key and as unHeroTid. The
	/// current and original HP both take the same HP value, and npos is always 0.
	/// </summary>
	public TTrialsAttr getHeroAttr(ulong id)            //获取发送信息到服务端
	{
		TTrialsAttr msg = new TTrialsAttr();
		if (this.HeroDataDic.ContainsKey(id))
		{
			msg.nAnger = (uint)this.HeroDataDic[id].AllProperty[CommonDefine.HeroProperty.Anger];
			msg.nCurHp = (uint)this.HeroDataDic[id].AllProperty[CommonDefine.HeroProperty.HP];
			msg.nLevel = (ushort)this.HeroDataDic[id].Level;
			msg.nOriHp = (uint)this.HeroDataDic[id].AllProperty[CommonDefine.HeroProperty.HP];
			msg.npos = (byte)0;
			msg.unHeroTid = (uint)id;
		}
		return msg;
	}

	public bool isInfoUpdata
	{
		get
		{
			return this.mIsInfoUpdata;
		}
	}

	/// <summary>
	/// Set to 2 when an AckChangeFragConvert reply succeeds; nothing here resets it.
	/// </summary>
	int type;
	public int Type
	{
		get
		{
			return type;
		}
	}

	/// <summary>
	/// 判断武将是否在列表中
	/// </summary>
	/// <param name="tid"></param>
	/// <returns></returns>
	public bool InHeroList(int tid)
	{
		// Treats tid as a HeroDataDic key. Other code here passes these uids to DBStore.getHero,
		// so the two ids are used interchangeably. A negative tid wraps to a huge ulong and is not
		// found.
		return HeroDataDic.ContainsKey((ulong)tid);
	}

	/// <summary>
	/// Static, so every HeroProxy shares this list of cultivation entry points.
	/// </summary>
	public static List<UpdateSytemType> CultivateModule = new List<UpdateSytemType>               //培养模块类型存储集合
	{
			UpdateSytemType.UP_HERO,                                                              //入口==武将培养
			UpdateSytemType.UP_NEWEQUIP,                                                          //入口==宝物
			UpdateSytemType.UP_EQUIP,                                                             //入口==装备
			UpdateSytemType.UI_HERO_OFFICE,                                                       //入口==武将官职
			UpdateSytemType.UI_HERO_TALENT,                                                       //入口==武将天赋
			UpdateSytemType.UI_RELICS,                                                            //入口==神器
	};
	/// <summary>
	/// Static flags paired with the same six entry points as CultivateModule; code outside this
	/// class decides what they gate.
	/// </summary>
	public static Dictionary<UpdateSytemType, bool> CultivateModuleBL = new Dictionary<UpdateSytemType, bool>()   //培养模块类型存储集合
	{
			{UpdateSytemType.UP_HERO,true},                                                       //入口==武将培养
			{UpdateSytemType.UP_NEWEQUIP,false},                                                  //入口==宝物
			{UpdateSytemType.UP_EQUIP,true},                                                      //入口==装备
			{UpdateSytemType.UI_HERO_OFFICE,false},                                               //入口==武将官职
			{UpdateSytemType.UI_HERO_TALENT,true},                                                //入口==武将天赋
			{UpdateSytemType.UI_RELICS,false},                                                    //入口==神器
	};
	/// <summary>
	/// Recomputes every hero and equipment flag from the stored fields, then forces features off
	/// where the player level is below the equip base rows 11, 12 and 13. The level checks must
	/// come after the Judge and If calls, or the computed values would overwrite them. HeroUpgrade
	/// and EquipUpgrade run last, so their counts see the new flags.
	/// </summary>
	public void RefreshHeroList()
	{
		using (Dictionary<ulong, HeroBaseInfo>.Enumerator enumerator = this.mHeroBaseInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<ulong, HeroBaseInfo> current = enumerator.Current;
				current.Value.intensifyBl = current.Value.ExceedHero(current.Value.heroLevel, current.Value.skinHeroGift, current.Value.Star);
				current.Value.upgradeBl = current.Value.UpgradeHero(current.Value.heroLevel, current.Value.heroData, (int)current.Value.curLevelExpDiff);
				current.Value.starBl = current.Value.HeroStarUpgrade(current.Value.Star, (int)current.Value.tid, current.Value.heroLevel);
				for (int i = 0; i < current.Value.equipBaseInfo.Count; i++)
				{
					current.Value.equipBaseInfo[i].quenchBl = current.Value.equipBaseInfo[i].JudgeQuench(current.Value.equipBaseInfo[i].tid, current.Value.equipBaseInfo[i].quenches);
					current.Value.equipBaseInfo[i].intensifyBl = current.Value.equipBaseInfo[i].JudgeIntensify((int)current.Value.equipBaseInfo[i].level, current.Value.equipBaseInfo[i].tid, current.Value.heroLevel);
					current.Value.equipBaseInfo[i].equipLook = current.Value.equipBaseInfo[i].EquipLook(current.Value.equipBaseInfo[i].pos);
					current.Value.equipBaseInfo[i].godCastBl = current.Value.equipBaseInfo[i].JudgeGodCast((int)current.Value.equipBaseInfo[i].level, current.Value.heroLevel, current.Value.equipBaseInfo[i].tid);
					// gemUpgrade must have an entry for each gem slot, because it is written by
					// the same index. An empty slot (0) is set to false without asking
					// JudgeGemUpgrade.
					for (int j = 0; j < current.Value.equipBaseInfo[i].gem.Count; j++)
					{
						if (current.Value.equipBaseInfo[i].gem[j] != 0u)
						{
							current.Value.equipBaseInfo[i].gemUpgrade[j] = current.Value.equipBaseInfo[i].JudgeGemUpgrade((int)current.Value.equipBaseInfo[i].gem[j]);
						}
						else
						{
							current.Value.equipBaseInfo[i].gemUpgrade[j] = false;
						}
					}
					current.Value.equipBaseInfo[i].gemInlayBl = current.Value.equipBaseInfo[i].IfGemInlay(current.Value.equipBaseInfo[i].gem, current.Value.equipBaseInfo[i].tid);
					current.Value.equipBaseInfo[i].quenchesBl = current.Value.equipBaseInfo[i].IfQuenches(current.Value.equipBaseInfo[i].quenches, current.Value.equipBaseInfo[i].tid);
					current.Value.equipBaseInfo[i].gemUpgradeBl = current.Value.equipBaseInfo[i].ifGemUpgrade(current.Value.equipBaseInfo[i].gemUpgrade, current.Value.equipBaseInfo[i].tid);
					// PlayerProxy is fetched again for each equipment entry; the player level it
					// supplies gates the three features below.
					PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					if (playerProxy.level < DBStore.instance.getEquipBase(11).Value)
					{
						current.Value.equipBaseInfo[i].godCastBl = false;
					}
					if (playerProxy.level < DBStore.instance.getEquipBase(12).Value)
					{
						current.Value.equipBaseInfo[i].quenchesBl = false;
						current.Value.equipBaseInfo[i].quenchBl = false;
					}
					if (playerProxy.level < DBStore.instance.getEquipBase(13).Value)
					{
						current.Value.equipBaseInfo[i].gemInlayBl = false;
						current.Value.equipBaseInfo[i].gemUpgradeBl = false;
					}
					// Runs once per equipment entry, after that entry's flags are final, so a hero
					// with no equipment never reaches this call.
					current.Value.SetPromptOpen();
				}
			}
		}
		this.HeroUpgrade();
		this.EquipUpgrade();
	}

	/// <summary>
	/// Applies a new grade to a hero summary; an id that is not present makes the dictionary
	/// indexer throw KeyNotFoundException. heroProperty must be computed before allProperty, which
	/// takes it as input. The exp clamp must follow the new curLevelExpMax. Example: with a max of
	/// 800 and a current exp of 1000, the exp becomes 800 and curLevelExpDiff becomes 0.
	/// </summary>
	public void AlterGrade(ulong id, int grade_id)
	{
		HeroBaseInfo heroBaseInfo = new HeroBaseInfo();
		heroBaseInfo = this.mHeroBaseInfo[id];
		// Captured before the skin gift is reloaded below.
		int skin_Gift_ID = (int)heroBaseInfo.skin_Gift_ID;
		heroBaseInfo.grade = (uint)grade_id;
		HeroGift heroGift = DBStore.instance.getHeroGift((int)heroBaseInfo.gift_id);
		heroBaseInfo.skinHeroGift = DBStore.instance.getHeroGift((int)heroBaseInfo.skin_Gift_ID);
		heroBaseInfo.heroProperty = CommonDefine.CalculateHeroBasisData(heroBaseInfo.skinID, heroBaseInfo.heroLevel, heroBaseInfo.skinHeroGift, heroBaseInfo.serverInfo.umapSkillLevel, (int)heroBaseInfo.grade, heroBaseInfo.Star);
		heroBaseInfo.allProperty = heroBaseInfo.CalculateHeroAllProperty(heroBaseInfo.heroProperty, heroBaseInfo.equipmentProperty, heroBaseInfo.mountProperty, heroBaseInfo.guildFlagProperty, heroBaseInfo.artifactProperty);
		heroBaseInfo.curLevelExpMax = heroBaseInfo.CurLevelExpMax(heroBaseInfo.heroData, heroBaseInfo.heroLevel);
		heroBaseInfo.heroCurLevelExp = ((heroBaseInfo.heroCurLevelExp > heroBaseInfo.curLevelExpMax) ? heroBaseInfo.curLevelExpMax : heroBaseInfo.heroCurLevelExp);
		heroBaseInfo.curLevelExpDiff = heroBaseInfo.curLevelExpMax - heroBaseInfo.heroCurLevelExp;
		heroBaseInfo.DealHeroMaxfighting();
		heroBaseInfo.upgradeBl = heroBaseInfo.UpgradeHero(heroBaseInfo.heroLevel, heroBaseInfo.heroData, (int)heroBaseInfo.curLevelExpDiff);
		heroBaseInfo.intensifyBl = heroBaseInfo.ExceedHero(heroBaseInfo.heroLevel, heroBaseInfo.skinHeroGift, heroBaseInfo.Star);
		heroBaseInfo.starBl = heroBaseInfo.HeroStarUpgrade(heroBaseInfo.Star, (int)heroBaseInfo.tid, heroBaseInfo.heroLevel);
		PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// Battle power is summed over the maxfighting of summaries marked mainState and written to
		// the player. It is the int total cast to uint.
		int battlePower = 0;
		using (Dictionary<ulong, HeroBaseInfo>.Enumerator enumerator = this.mHeroBaseInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<ulong, HeroBaseInfo> current = enumerator.Current;
				if (current.Value.mainState)
				{
					battlePower += (int)current.Value.maxfighting;
				}
			}
		}
		playerProxy.playerBaseInfo.battlePower = (uint)battlePower;
		heroBaseInfo.CalculateRecycle(heroBaseInfo);
		string format = string.Format("{0}_{1}_{2}", 1, id, skin_Gift_ID);
	}

	/// <summary>
	/// Like AlterGrade, but the three flags are recomputed from the new star before the properties,
	/// and the exp fields are left as they are.
	/// </summary>
	public void AlterStar(ulong id, byte star)
	{
		HeroBaseInfo heroBaseInfo = new HeroBaseInfo();
		heroBaseInfo = this.mHeroBaseInfo[id];
		heroBaseInfo.Star = star;
		heroBaseInfo.upgradeBl = heroBaseInfo.UpgradeHero(heroBaseInfo.heroLevel, heroBaseInfo.heroData, (int)heroBaseInfo.curLevelExpDiff);
		heroBaseInfo.intensifyBl = heroBaseInfo.ExceedHero(heroBaseInfo.heroLevel, heroBaseInfo.skinHeroGift, heroBaseInfo.Star);
		heroBaseInfo.starBl = heroBaseInfo.HeroStarUpgrade(heroBaseInfo.Star, (int)heroBaseInfo.tid, heroBaseInfo.heroLevel);
		heroBaseInfo.heroProperty = CommonDefine.CalculateHeroBasisData(heroBaseInfo.skinID, heroBaseInfo.heroLevel, heroBaseInfo.skinHeroGift, heroBaseInfo.serverInfo.umapSkillLevel, (int)heroBaseInfo.grade, heroBaseInfo.Star);
		heroBaseInfo.allProperty = heroBaseInfo.CalculateHeroAllProperty(heroBaseInfo.heroProperty, heroBaseInfo.equipmentProperty, heroBaseInfo.mountProperty, heroBaseInfo.guildFlagProperty, heroBaseInfo.artifactProperty);
		heroBaseInfo.DealHeroMaxfighting();
		int battlePower = 0;
		using (Dictionary<ulong, HeroBaseInfo>.Enumerator enumerator = this.mHeroBaseInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<ulong, HeroBaseInfo> current = enumerator.Current;
				if (current.Value.mainState)
				{
					battlePower += (int)current.Value.maxfighting;
				}
			}
		}
		PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		playerProxy.playerBaseInfo.battlePower = (uint)battlePower;
		heroBaseInfo.CalculateRecycle(heroBaseInfo);
		string format = string.Format("{0}_{1}", 5, id);
	}

	/// <summary>
	/// Sets every fight-soul entry whose id equals skillID to the new level. An unknown skillID
	/// changes no entry, but the properties and battle power are still recomputed.
	/// </summary>
	public void AlterHeroSoul(ulong id, uint skillID, uint SkillLevel)
	{
		HeroBaseInfo heroBaseInfo = new HeroBaseInfo();
		heroBaseInfo = this.mHeroBaseInfo[id];
		for (int i = 0; i < heroBaseInfo.serverInfo.umapSkillLevel.Count; i++)
		{
			if (heroBaseInfo.serverInfo.umapSkillLevel[i].id == skillID)
			{
				heroBaseInfo.serverInfo.umapSkillLevel[i].count = SkillLevel;
			}
		}
		heroBaseInfo.heroProperty = CommonDefine.CalculateHeroBasisData(heroBaseInfo.skinID, heroBaseInfo.heroLevel, heroBaseInfo.skinHeroGift, heroBaseInfo.serverInfo.umapSkillLevel, (int)heroBaseInfo.grade, heroBaseInfo.Star);
		heroBaseInfo.allProperty = heroBaseInfo.CalculateHeroAllProperty(heroBaseInfo.heroProperty, heroBaseInfo.equipmentProperty, heroBaseInfo.mountProperty, heroBaseInfo.guildFlagProperty, heroBaseInfo.artifactProperty);
		heroBaseInfo.DealHeroMaxfighting();
		int battlePower = 0;
		using (Dictionary<ulong, HeroBaseInfo>.Enumerator enumerator = this.mHeroBaseInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<ulong, HeroBaseInfo> current = enumerator.Current;
				if (current.Value.mainState)
				{
					battlePower += (int)current.Value.maxfighting;
				}
			}
		}
		PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		playerProxy.playerBaseInfo.battlePower = (uint)battlePower;
		heroBaseInfo.CalculateRecycle(heroBaseInfo);
	}

	/// <summary>
	/// The lookup uses the heroBaseInfo property; inside the block, a local of the same name holds
	/// the summary. skin_Gift_ID is copied from the skinHeroGift already loaded, because this
	/// method does not reload it.
	/// </summary>
	public void AlterHeroFashion(uint heroID, uint primaryKey)
	{
		if (heroBaseInfo.ContainsKey(heroID))
		{
			HeroBaseInfo heroBaseInfo = this.heroBaseInfo[heroID];
			heroBaseInfo.skinID = primaryKey;
			heroBaseInfo.skin_Gift_ID = (uint)heroBaseInfo.skinHeroGift.GiftID;
		}
		// The recruited hero wears the skin: its row, name and skills become the skin's.
		RecruitHero recruitHero = this.GetRecruitHero((ulong)heroID);
		// The recruited hero is updated even when no summary exists, and its properties are
		// recalculated after the skin swap.
		if (recruitHero != null)
		{
			recruitHero.ReplaceHeroSkin(primaryKey);
			recruitHero.CalculateAllHeroProperty();
		}
	}

	/// <summary>
	/// Applies new exp at the hero's current level; an unknown id does nothing.
	/// </summary>
	public void SetHeroExp(ulong id, uint exp)
	{
		RecruitHero recruitHero = new RecruitHero();
		if (this.HeroDataDic.ContainsKey(id))
		{
			recruitHero = this.HeroDataDic[id];
			recruitHero.UpHeroLevel(id, recruitHero.Level, exp);
		}
	}

	/// <summary>
	/// Calls UpHeroLevel twice: first with the current level through SetHeroExp, then with lv
	/// through AlterLevel, which also recomputes battle power. exp goes through int and back to
	/// uint on the way.
	/// </summary>
	public void SetAccountValue(ulong id, int lv, uint exp)
	{
		this.SetHeroExp(id, exp);
		this.AlterLevel(id, lv, (int)exp);
	}

	Dictionary<ulong, RecruitHero> mHeroDataDic;
	public Dictionary<ulong, RecruitHero> HeroDataDic
	{
		get
		{
			return this.mHeroDataDic;
		}
	}

	/// <summary>
	/// Server time recorded when a rebirth request is sent, exposed through GetRetireTime.
	/// </summary>
	double retire;
	public double GetRetireTime
	{
		get
		{
			return retire;
		}
	}

	/// <summary>
	/// Keyed by fragment item id rather than by hero id; HandleAddHero, HandleDeleHero and
	/// HandleAckHeroRebirth add and remove entries by getHero(uid).Frag.
	/// </summary>
	Dictionary<uint, DRecruitHero> mDRecruitHeroDic;
	public Dictionary<uint, DRecruitHero> DRecruitHeroDic
	{
		get
		{
			return this.mDRecruitHeroDic;
		}
	}

	Dictionary<int, HeroFetters> mHeroFettersDic;
	public Dictionary<int, HeroFetters> HeroFettersDic
	{
		get
		{
			return this.mHeroFettersDic;
		}
	}

	/// <summary>
	/// Cleared before each gift level-up reply is applied. AlterHeroGiftLevel then appends one
	/// entry per gift, holding the gift id and the skill level before the upgrade.
	/// </summary>
	List<IDCount> mHeroSkillList;
	public List<IDCount> HeroSkillList
	{
		get
		{
			return this.mHeroSkillList;
		}
	}

	public List<IDCount> upSoulSkill;

	/// <summary>
	/// 设置未招募的武将
	/// </summary>
	public void SetDRecruitHero()
	{
		// Rebuilds the unrecruited-hero table from the hero table. Rows with Display 0 are
		// skipped, and owned heroes only get HeroStarFetters without being added. Every other hero
		// is keyed by its fragment item id, with the owned fragment count or 0. If two heroes
		// share a fragment id, the later one replaces the earlier.
		PlayerBagProxy playerBagProxy = this.Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		this.mDRecruitHeroDic = new Dictionary<uint, DRecruitHero>();
		this.mDRecruitHeroDic.Clear();
        Dictionary<int, Hero> dic = DBStore.instance.HeroDic();
        foreach (KeyValuePair<int, Hero> current in dic)
		{
			DRecruitHero dRecruitHero = new DRecruitHero(current.Key);
			if (current.Value.Display == 0)
			{
				 continue;//隐藏武将不显示
			}
			else
			{
				// An owned hero is detected by its table id being a key of mHeroDataDic, so this
				// must run after the recruited heroes are loaded.
				if (this.mHeroDataDic != null && this.mHeroDataDic.Count > 0 && this.mHeroDataDic.ContainsKey((ulong)current.Key))
				{
					this.mHeroDataDic[(ulong)current.Key].HeroStarFetters();
				}
				else
				{
					// Without a bag fragment table, or without this fragment in it, the count is
					// set to 0 rather than left unset.
					if (playerBagProxy.heroFragmentItems != null)
					{
						if (playerBagProxy.heroFragmentItems.ContainsKey((uint)current.Value.Frag))
						{
							dRecruitHero.HeroDebris.id = current.Value.Frag;
							dRecruitHero.HeroDebris.count = (int)playerBagProxy.heroFragmentItems[(uint)current.Value.Frag].serverInfo.count;
						}
						else
						{
							dRecruitHero.HeroDebris.id = current.Value.Frag;
							dRecruitHero.HeroDebris.count = 0;
						}
					}
					else
					{
						dRecruitHero.HeroDebris.id = current.Value.Frag;
						dRecruitHero.HeroDebris.count = 0;
					}
					if (this.mDRecruitHeroDic.ContainsKey((uint)dRecruitHero.HeroDebris.id))
					{
						this.mDRecruitHeroDic[(uint)dRecruitHero.HeroDebris.id] = dRecruitHero;
					}
					else
					{
						this.mDRecruitHeroDic.Add((uint)dRecruitHero.HeroDebris.id, dRecruitHero);
					}
				}
			}
		}
	}

	/// <summary>
	/// Logs and returns for an unknown id; otherwise applies the server's level and exp and
	/// recomputes battle power.
	/// </summary>
	public void AlterHeroLevel(ulong id, uint lv, uint exp)
	{
		RecruitHero recruitHero = new RecruitHero();
		if (!this.mHeroDataDic.ContainsKey(id))
		{
			UnityEngine.Debug.LogError("武将ID错误");
			return;
		}
		recruitHero = this.mHeroDataDic[id];
		recruitHero.UpHeroLevel(id, lv, exp);
		this.EmbattlePower();
	}

	/// <summary>
	/// The id is widened to ulong for the lookup. talentLevelUp is taken before TalentUpdate
	/// changes the level: current 3 and reply 4 give true, while a reply of 3 that only adds exp
	/// gives false. That bool is the notification's body.
	/// </summary>
	void TalentUpdate(uint id, uint level, uint exp)
	{
		RecruitHero recruitHero = new RecruitHero();
		if (!this.mHeroDataDic.ContainsKey(id))
		{
			UnityEngine.Debug.LogError("武将ID错误>>>>" + id);
			return;
		}
		bool talentLevelUp = false;
		recruitHero = this.mHeroDataDic[id];
		talentLevelUp = ((long)recruitHero.HeroTalentData.TalentLevel < (long)level);
		recruitHero.TalentUpdate(level, exp);
		this.EmbattlePower();
		this.SendNotification((int)NET_ID_DEFINE.ID.AckTalentLevelUp, talentLevelUp);
	}

	/// <summary>
	/// After the level change, the awake window is closed and the upgrade window is opened at the
	/// top layer, typed Awake and carrying the hero id in Value1.
	/// </summary>
	void HeroAwakeUpdate(uint id, uint level)
	{
		RecruitHero recruitHero = new RecruitHero();
		if (!this.mHeroDataDic.ContainsKey(id))
		{
			UnityEngine.Debug.LogError("武将ID错误>>>>" + id);
			return;
		}
		recruitHero = this.mHeroDataDic[id];
		recruitHero.HeroAwakeUpdate(level);
		this.EmbattlePower();
		Game.GetUIManager().CloseWnd(HeroAwakeWnd.NAME, false);
		PlayerLvUpProxy.UpgradeData upgradeData = default(PlayerLvUpProxy.UpgradeData);
		upgradeData.typeWnd = UI_UpgradeWnd.TypeWnd.Awake;
		upgradeData.Value1 = id;
		Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, upgradeData, EUILayer.MaxLayer);
	}

	/// <summary>
	/// Applies the soul skill's new level from the reply, then recomputes battle power.
	/// </summary>
	void HeroSoulUpdata(NGAckFightSoulLevelUp data)
	{
		RecruitHero recruitHero = new RecruitHero();
		if (!this.mHeroDataDic.ContainsKey(data.dwHeroId))
		{
			UnityEngine.Debug.LogError("武将ID错误>>>>" + data.dwHeroId);
			return;
		}
		recruitHero = this.mHeroDataDic[data.dwHeroId];
		recruitHero.HeroSoulLevelUp(data.dwSkillId, data.dwCurrentLevel);
		this.EmbattlePower();
	}

	/// <summary>
	/// Sums MaxFight twice: into guardPower for heroes in the six arena lineup ids, and into
	/// battlePower for heroes in the main lineup. A hero in both counts in both. Example: A at 1000
	/// in both and B at 500 in main only give battle 1500 and guard 1000. Without an arena lineup,
	/// guardPower is 0.
	/// </summary>
	public void EmbattlePower()
	{
		EmbattleProxy embattleProxy = this.Facade.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
		PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		int battlePower = 0;
		int guardPower = 0;
		List<ulong> arenaHeroIds = new List<ulong>();
		if (embattleProxy.ArenaEmbattle != null)
		{
			arenaHeroIds = new List<ulong>
				{
					embattleProxy.ArenaEmbattle.heros.id1,
					embattleProxy.ArenaEmbattle.heros.id2,
					embattleProxy.ArenaEmbattle.heros.id3,
					embattleProxy.ArenaEmbattle.heros.id4,
					embattleProxy.ArenaEmbattle.heros.id5,
					embattleProxy.ArenaEmbattle.heros.id6
				};
		}
		using (Dictionary<ulong, RecruitHero>.Enumerator enumerator = this.HeroDataDic.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<ulong, RecruitHero> current = enumerator.Current;
				if (arenaHeroIds.Count > 0 && arenaHeroIds.Contains(current.Key))
				{
					guardPower += current.Value.MaxFight;
				}
				if (current.Value.MainEmbattleBL)
				{
					battlePower += current.Value.MaxFight;
				}
			}
		}
		playerProxy.playerBaseInfo.battlePower = (uint)battlePower;
		playerProxy.playerBaseInfo.guardPower = (uint)guardPower;
		// The red dot is refreshed and message 2097202 is broadcast after the player's totals are
		// written, so listeners read the new values.
		this.SetHeroPromot();
		this.SendNotification(2097202);
	}

	/// <summary>
	/// Logs and returns for an unknown id; otherwise applies the star through UpHeroStar before
	/// battle power is recomputed.
	/// </summary>
	public void AlterHeroStar(ulong id, byte star)
	{
		RecruitHero recruitHero = new RecruitHero();
		if (!this.mHeroDataDic.ContainsKey(id))
		{
			UnityEngine.Debug.LogError("武将ID错误");
			return;
		}
		recruitHero = this.mHeroDataDic[id];
		recruitHero.UpHeroStar(id, star);
		// The call below sets battle power correctly, and the local then records that value.
		int battlePower = 0;
		this.EmbattlePower();
		PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		battlePower = (int)playerProxy.playerBaseInfo.battlePower;
		string format = string.Format("{0}_{1}", 5, id);
	}

	/// <summary>
	/// The old evolution id is captured before EvolutionUpgrade so the upgrade window can show it
	/// in Value2 next to the hero id. The window opens at the top layer with waitTime 1.
	/// </summary>
	public void AlterHeroEvolution(ulong id, int grade_id)
	{
		PlayerLvUpProxy.UpgradeData upgradeData = default(PlayerLvUpProxy.UpgradeData);
		RecruitHero recruitHero = new RecruitHero();
		if (!this.mHeroDataDic.ContainsKey(id))
		{
			UnityEngine.Debug.LogError("武将ID错误");
			return;
		}
		recruitHero = this.mHeroDataDic[id];
		int oldEvolutionID = (int)recruitHero.EvolutionID;
		recruitHero.EvolutionUpgrade((uint)grade_id);
		this.EmbattlePower();
		upgradeData.typeWnd = UI_UpgradeWnd.TypeWnd.HeroGrade;
		upgradeData.Value1 = (uint)id;
		upgradeData.Value2 = (uint)oldEvolutionID;
		upgradeData.waitTime = 1f;
		Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, upgradeData, EUILayer.MaxLayer);
	}

	/// <summary>
	/// For each skill whose GiftID matches, it records that skill's level before SkillUp and then
	/// applies the new level. If no skill matches, a default IDCount is still appended. The hero's
	/// properties and battle power are recomputed either way.
	/// </summary>
	public void AlterHeroGiftLevel(uint uid, uint giftID, uint level)
	{
		IDCount iDCount = new IDCount();
		RecruitHero recruitHero = new RecruitHero();
		if (!this.mHeroDataDic.ContainsKey((ulong)uid))
		{
			UnityEngine.Debug.LogError("武将ID错误");
			return;
		}
		recruitHero = this.mHeroDataDic[(ulong)uid];
		if (recruitHero.HeroSkillList.Count > 0)
		{
			for (int i = 0; i < recruitHero.HeroSkillList.Count; i++)
			{
				if (recruitHero.HeroSkillList[i].GiftID == (long)((ulong)giftID))
				{
					iDCount.count = recruitHero.HeroSkillList[i].GiftSkillDB.SkillLevel;
					iDCount.id = (int)giftID;
					recruitHero.HeroSkillList[i].SkillUp((int)level, (int)giftID, recruitHero.Grade, (int)recruitHero.Level, recruitHero.HeroTalentData.AwakeLevel);
				}
			}
		}
		this.mHeroSkillList.Add(iDCount);
		recruitHero.CalculateAllHeroProperty();
		this.EmbattlePower();
	}

	/// <summary>
	/// Same path as AlterHeroLevel but with int inputs, cast to uint before UpHeroLevel.
	/// </summary>
	public void AlterLevel(ulong id, int lv, int exp)
	{
		RecruitHero recruitHero = new RecruitHero();
		if (!this.mHeroDataDic.ContainsKey(id))
		{
			UnityEngine.Debug.LogError("武将ID错误");
			return;
		}
		recruitHero = this.mHeroDataDic[id];
		recruitHero.UpHeroLevel(id, (uint)lv, (uint)exp);
		this.EmbattlePower();
	}

	/// <summary>
	/// Looks up by fragment item id, the key of mDRecruitHeroDic; returns null when absent.
	/// </summary>
	public DRecruitHero GetDRecruitHero(uint tid)
	{
		if (this.mDRecruitHeroDic.ContainsKey(tid))
		{
			return this.mDRecruitHeroDic[tid];
		}
		return null;
	}

	/// <summary>
	/// Scans the unrecruited heroes by their table HeroID and returns the first match, or null.
	/// </summary>
	public DRecruitHero GetDRectuitHeroID(int tid)
	{
		List<DRecruitHero> recruits = new List<DRecruitHero>(this.mDRecruitHeroDic.Values);
		if (recruits.Count > 0)
		{
			for (int i = 0; i < recruits.Count; i++)
			{
				if (recruits[i].HeroDB.HeroID == tid)
				{
					return recruits[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns null for an unknown uid instead of throwing.
	/// </summary>
	public RecruitHero GetRecruitHero(ulong uid)
	{
		if (this.mHeroDataDic.ContainsKey(uid))
		{
			return this.mHeroDataDic[uid];
		}
		return null;
	}

	/// <summary>
	/// Copies bag fragment counts onto unrecruited and recruited heroes, using 0 for fragments not
	/// in the bag. If the bag table is null, the counts are left unchanged, though
	/// RefreshHeroConsume still runs for every recruited hero. Relic costs are refreshed, and
	/// NotifyBagItem is broadcast last.
	/// </summary>
	public void SetHeroFragment()
	{
		PlayerBagProxy playerBagProxy = this.Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		using (Dictionary<uint, DRecruitHero>.Enumerator enumerator = this.mDRecruitHeroDic.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<uint, DRecruitHero> current = enumerator.Current;
				if (playerBagProxy.heroFragmentItems != null)
				{
					if (playerBagProxy.heroFragmentItems.ContainsKey((uint)current.Value.HeroDB.Frag))
					{
						current.Value.HeroDebris.count = (int)playerBagProxy.heroFragmentItems[(uint)current.Value.HeroDB.Frag].serverInfo.count;
					}
					else
					{
						current.Value.HeroDebris.count = 0;
					}
				}
			}
		}
		List<RecruitHero> heroes = new List<RecruitHero>(this.mHeroDataDic.Values);
		for (int i = 0; i < heroes.Count; i++)
		{
			heroes[i].RefreshHeroConsume();
			if (playerBagProxy.heroFragmentItems != null)
			{
				if (playerBagProxy.heroFragmentItems.ContainsKey((uint)heroes[i].HeroDB.Frag))
				{
					heroes[i].HeroDebris.count = (int)playerBagProxy.heroFragmentItems[(uint)heroes[i].HeroDB.Frag].serverInfo.count;
				}
				else
				{
					heroes[i].HeroDebris.count = 0;
				}
			}
		}
		RelicsProxy relicsProxy = Facade.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
		relicsProxy.RefreshCost();
		this.SendNotification((int)NET_ID_DEFINE.ID.NotifyBagItem, null);
	}

	/// <summary>
	/// Stops at the first recruited hero whose prompt is showing.
	/// </summary>
	bool ShowRecruitHeroPrompt()
	{
		using (Dictionary<ulong, RecruitHero>.Enumerator enumerator = this.mHeroDataDic.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<ulong, RecruitHero> current = enumerator.Current;
				if (current.Value.IsShowHeroPrompt())
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Stops at the first unrecruited hero whose prompt is showing.
	/// </summary>
	bool ShowDRecruitHeroPrompt()
	{
		using (Dictionary<uint, DRecruitHero>.Enumerator enumerator = this.mDRecruitHeroDic.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<uint, DRecruitHero> current = enumerator.Current;
				if (current.Value.IsShowDHeroPrompt())
				{
					return true;
				}
			}
		}
		return false;
	}

	bool ShowHeroPrompt()
	{
		// The || short-circuits, so the unrecruited heroes are scanned only when no recruited hero
		// shows a prompt.
		return this.ShowRecruitHeroPrompt() || this.ShowDRecruitHeroPrompt();
	}

	/// <summary>
	/// Writes the hero red-dot flag into the player's prompt table, adding the key on first use. It
	/// then broadcasts 1179655 with UP_HERO as the body.
	/// </summary>
	public void SetHeroPromot()
	{
		PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if (playerProxy.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_HERO))
		{
			playerProxy.ShowMainPrompt[UpdateSytemType.UP_HERO] = this.ShowHeroPrompt();
		}
		else
		{
			playerProxy.ShowMainPrompt.Add(UpdateSytemType.UP_HERO, this.ShowHeroPrompt());
		}
		this.SendNotification(1179655, UpdateSytemType.UP_HERO);
	}

	/// <summary>
	/// Cache of equip recycle rows, filled on first use by SetEquipRecycleDB.
	/// </summary>
	Dictionary<int, EquipRecycle> equipRecycle = new Dictionary<int, EquipRecycle>();

	/// <summary>
	/// Builds the cache once, keyed by Part*10000 + Job*100 + Star. For example, Part 3, Job 2,
	/// Star 5 gives 30205. The first row wins for a repeated key, and keys collide if Job or Star
	/// reaches 100. An empty table leaves the cache empty, so every call tries the build again.
	/// </summary>
	Dictionary<int, EquipRecycle> SetEquipRecycleDB()
	{
		if (equipRecycle.Count == 0)
		{
			List<EquipRecycle> recycleRows = new List<EquipRecycle>(DBStore.instance.EquipRecycleDic().Values);
			for (int i = 0; i < recycleRows.Count; i++)
			{
				int key = recycleRows[i].Part * 10000 + recycleRows[i].Job * 100 + recycleRows[i].Star;
				if (!equipRecycle.ContainsKey(key))
				{
					equipRecycle.Add(key, recycleRows[i]);
				}
			}
		}
		return equipRecycle;
	}

	public Dictionary<int, EquipRecycle> GetEquipRecycleDB
	{
		get
		{
			return SetEquipRecycleDB();
		}
	}
	/// <summary>
	/// Set only after a hero list reply without an error code; SendReqHeroList stops requesting
	/// once it is true, and nothing here clears it.
	/// </summary>
	bool hasAckHeroList = false;
	public bool HasAckHeroList { get { return hasAckHeroList; } }

	List<int> mListMSGInitersts;
	public override IList<int> ListMSGInterests()
	{
		return this.mListMSGInitersts;
	}

	public override void HandleMSG(INotification notification)
	{
		// Error codes are checked before any body is parsed; the same message id can be handled
		// both by an if block above and by the switch below, as with GSTNotifyDelHero.
		NetEventData netEventData = notification.Body as NetEventData;
		// Removes the deleted heroes' summaries and marks their fragment stacks unrecruited, then
		// recounts and broadcasts. Each id must have a hero table row, since its Frag is read. The
		// switch below also runs HandleDeleHero for this id, so the notification goes out twice.
		if (notification.ID == (int)NET_ID_DEFINE.ID.GSTNotifyDelHero)
		{
			if (netEventData.head.uMsgErrno != 0u)
			{
				return;
			}
			NGNtyDelHero nGNtyDelHero = new NGNtyDelHero();
			CommonFunc.ReadMSGByStream<NGNtyDelHero>(nGNtyDelHero, netEventData.buf);
			for (int i = 0; i < nGNtyDelHero.heroIdList.Count; i++)
			{
				if (this.mHeroBaseInfo.ContainsKey(nGNtyDelHero.heroIdList[i]))
				{
					this.mHeroBaseInfo.Remove(nGNtyDelHero.heroIdList[i]);
				}
				if (this.mHeroFragmentItem.ContainsKey((uint)DBStore.instance.getHero((int)nGNtyDelHero.heroIdList[i]).Frag))
				{
					this.mHeroFragmentItem[(uint)DBStore.instance.getHero((int)nGNtyDelHero.heroIdList[i]).Frag].isRecruit = false;
				}
			}
			this.HeroUpgrade();
			this.EquipUpgrade();
			this.SendNotification((int)NET_ID_DEFINE.ID.GSTNotifyDelHero);
		}
		// The reply is parsed but only sets type to 2 before broadcasting with no body.
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckChangeFragConvert)
		{
			if (netEventData.head.uMsgErrno != 0u)
			{
				return;
			}
			this.type = 2;
			ReqAckChangeFragConvert reqAckChangeFragConvert = new ReqAckChangeFragConvert();
			CommonFunc.ReadMSGByStream<ReqAckChangeFragConvert>(reqAckChangeFragConvert, netEventData.buf);
			this.SendNotification((int)NET_ID_DEFINE.ID.AckChangeFragConvert, null);
		}
		// Replaces the cached fashion info with the whole reply; the buy branch below depends on
		// it.
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroFashionInfo)
		{
			if (netEventData.head.uMsgErrno != 0u)
			{
				return;
			}
			NGAckFashionBuyInfo nGAckFashionBuyInfo = new NGAckFashionBuyInfo();
			CommonFunc.ReadMSGByStream<NGAckFashionBuyInfo>(nGAckFashionBuyInfo, netEventData.buf);
			this.fashionBuyInfo = nGAckFashionBuyInfo;
			this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroFashionInfo);
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckBuyHeroFashion)
		{
			if (netEventData.head.uMsgErrno != 0u)
			{
				return;
			}
			NGAckBuyHeroFashion nGAckBuyHeroFashion = new NGAckBuyHeroFashion();
			CommonFunc.ReadMSGByStream<NGAckBuyHeroFashion>(nGAckBuyHeroFashion, netEventData.buf);
			// Ownership is added only when the reply targets the hero whose fashion info is
			// cached; owned is never reset, so after a match no later entry is added.
			if (this.fashionBuyInfo.dwHeroId == nGAckBuyHeroFashion.dwHeroId)
			{
				bool owned = false;
				for (int j = 0; j < this.fashionBuyInfo.vecHeroFashionInfo.Count; j++)
				{
					if (this.fashionBuyInfo.vecHeroFashionInfo[j].dwPrimaryKey == nGAckBuyHeroFashion.dwPaimaryKey)
					{
						for (int k = 0; k < this.fashionBuyInfo.vecFashionHas.Count; k++)
						{
							if (this.fashionBuyInfo.vecHeroFashionInfo[j].dwFashionHeroId == this.fashionBuyInfo.vecFashionHas[k].dwFashionId)
							{
								owned = true;
							}
						}
						if (!owned)
						{
							// The new ownership entry takes the forever flag of the shop entry,
							// the fashion id and a remaining time of 99999. The notification is
							// sent only when an entry is added.
							SFashionHas sFashionHas = new SFashionHas();
							sFashionHas.byForeverFlag = this.fashionBuyInfo.vecHeroFashionInfo[j].byForeverFlag;
							sFashionHas.dwFashionId = this.fashionBuyInfo.vecHeroFashionInfo[j].dwFashionHeroId;
							sFashionHas.dwTimeRemain = 99999u;
							this.fashionBuyInfo.vecFashionHas.Add(sFashionHas);
							this.SendNotification((int)NET_ID_DEFINE.ID.AckBuyHeroFashion);
						}
					}
				}
			}
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckWearHeroFashion)
		{
			if (netEventData.head.uMsgErrno != 0u)
			{
				return;
			}
			// Applies the worn fashion to the hero and re-broadcasts; AlterHeroFashion works even
			// if the hero has no summary.
			NGAckWearHeroFashion nGAckWearHeroFashion = new NGAckWearHeroFashion();
			CommonFunc.ReadMSGByStream<NGAckWearHeroFashion>(nGAckWearHeroFashion, netEventData.buf);
			this.AlterHeroFashion(nGAckWearHeroFashion.dwHeroID, nGAckWearHeroFashion.dwFashionID);
			this.SendNotification((int)NET_ID_DEFINE.ID.AckWearHeroFashion);
		}
		// Runs after the if blocks above; an early return there for an error code skips it.
		// HandleAddHero already calls SetHeroPromot itself, so that case runs it twice.
		switch (notification.ID)
		{
			case (int)NET_ID_DEFINE.ID.AckHeroList:
				this.HandleAckHeroList(netEventData);
				break;
			case (int)NET_ID_DEFINE.ID.GSTNotifyAddHero:
				this.HandleAddHero(netEventData);
				this.SetHeroPromot();
				break;
			case (int)NET_ID_DEFINE.ID.GSTNotifyDelHero:
				this.HandleDeleHero(netEventData);
				break;
			case (int)NET_ID_DEFINE.ID.AckHeroLevelUp:
				this.HandleHeroLevelUp(netEventData);
				this.SetHeroPromot();
				break;
			case (int)NET_ID_DEFINE.ID.AckHeroStarUp:
				this.HandleHeroStarUp(netEventData);
				this.SetHeroPromot();
				break;
			case (int)NET_ID_DEFINE.ID.AckGiftLevelUp:
				this.HandleGiftLevelUp(netEventData);
				this.SetHeroPromot();
				break;
			case (int)NET_ID_DEFINE.ID.AckHeroEvolve:
				this.HandleHeroEvolutionUp(netEventData);
				this.SetHeroPromot();
				break;
			case (int)NET_ID_DEFINE.ID.AckFashionIdList:
				this.HandleAckFashionIdList(netEventData);
				break;
			case (int)NET_ID_DEFINE.ID.AckGiftAutoLevelUp:
				this.HandleGiftAutoLevelUp(netEventData);
				this.SetHeroPromot();
				break;
			case (int)NET_ID_DEFINE.ID.AckTalentLevelUp:
				this.HandleTalentUpdate(netEventData);
				this.SetHeroPromot();
				break;
			case (int)NET_ID_DEFINE.ID.AckHeroAwake:
				this.HandleHeroAwakeUpdate(netEventData);
				this.SetHeroPromot();
				break;
			case (int)NET_ID_DEFINE.ID.AckHeroFightSoulUpLevel:
				this.HandleHeroSoulUpdata(netEventData);
				break;
			case (int)NET_ID_DEFINE.ID.AckHeroRebirth:
				this.HandleAckHeroRebirth(netEventData);
				break;
			case (int)NET_ID_DEFINE.ID.AckHeroArmsLevelUp:
				this.HandleAckHeroArmsLevelUp(netEventData);
				break;
			case (int)NET_ID_DEFINE.ID.AckHeroArmsSkillSel:
				this.HandleAckHeroArmsSkillID(netEventData);
				break;
		}
	}

	private void HandleAckFashionIdList(NetEventData data)
	{
		if (data.head.uMsgErrno != 0u)
		{
			return;
		}
		// The head icon list starts with the uids of all recruited heroes, and the icon ids from
		// the reply are appended after them. Duplicates are not removed.
		NGAckFashionICon nGAckFashionICon = new NGAckFashionICon();
		CommonFunc.ReadMSGByStream<NGAckFashionICon>(nGAckFashionICon, data.buf);
		this.mPlayerHeadIcon = new List<ulong>(this.mHeroDataDic.Keys);
		for (int i = 0; i < nGAckFashionICon.heroIcon.Count; i++)
		{
			mPlayerHeadIcon.Add((ulong)nGAckFashionICon.heroIcon[i]);
		}
		this.SendNotification((int)NET_ID_DEFINE.ID.AckFashionIdList, null);
	}

	/// <summary>
	/// Rebuilds the recruited heroes and the lineup from a full list. Dictionary.Add throws
	/// ArgumentException on a repeated uuid. Each RecruitHero also receives the whole list.
	/// SetDRecruitHero must come after the rebuild, because it skips heroes found in mHeroDataDic.
	/// </summary>
	public void DealAckHeroList(NGAckHeroList msg)
	{
		this.Init();
		this.mHeroDataDic.Clear();
		this.embattleHero.Clear();
		for (int i = 0; i < msg.heroList.Count; i++)
		{
			RecruitHero recruitHero = new RecruitHero(msg.heroList[i], msg.heroList);
			this.mHeroDataDic.Add(msg.heroList[i].uuid, recruitHero);
			if (msg.heroList[i].pos != 0)
			{
				this.embattleHero.Add(recruitHero);
			}
		}
		this.SetDRecruitHero();
		this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroList);
		this.SetHeroPromot();
	}
	private void HandleAckHeroList(NetEventData data)
	{
		if (data != null)
		{
			// Start and end times of handling are logged around the rebuild.
			Debug.LogWarning("HandleAckHeroList " + DateTime.Now.ToString("  yyyy:MM:dd hh:mm:ss.fff"));
			if (data.head.uMsgErrno != 0u) return;

			NGAckHeroList msg = new NGAckHeroList();
			CommonFunc.ReadMSGByStream<NGAckHeroList>(msg, data.buf);
			DealAckHeroList(msg);
			// When the feature behind UP_NEWEQUIP is unlocked, each artifact is attached to its
			// owning hero by equip id, replacing any earlier entry. The hero's properties and
			// battle power are recomputed after each artifact. Otherwise message 56578 is
			// broadcast.
			if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP))
			{
				ArtifactProxy artifactProxy = this.Facade.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
				if (artifactProxy.HeroArtifactDic.Count > 0)
				{
					foreach (var element in artifactProxy.HeroArtifactDic)
					{
						if (HeroDataDic.ContainsKey(element.Value.ServerEquipInfo.dwHeroId))
						{
							RecruitHero hero = HeroDataDic[element.Value.ServerEquipInfo.dwHeroId];
							if (hero.ArtifactBaseDic.ContainsKey(element.Value.ServerEquipInfo.qwEquipId))
							{
								hero.ArtifactBaseDic[element.Value.ServerEquipInfo.qwEquipId] = element.Value;
							}
							else
							{
								hero.ArtifactBaseDic.Add(element.Value.ServerEquipInfo.qwEquipId, element.Value);
							}
							hero.CalculateAllHeroProperty();
							this.EmbattlePower();
						}
					}

				}
			}
			else
			{
				this.SendNotification(56578, null);
			}
			// Reached only when the error code is 0, so a failed reply lets SendReqHeroList ask
			// again.
			hasAckHeroList = true;
			Debug.LogWarning("HandleAckHeroList End " + DateTime.Now.ToString("  yyyy:MM:dd hh:mm:ss.fff"));
		}
	}

	private void HandleAddHero(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno != 0u)
			{
				return;
			}
			// Each added hero replaces or inserts its entry and leaves the unrecruited table under
			// its fragment id. Its tid goes into fetterList. Battle power is recomputed once after
			// the whole batch.
			this.fetterList.Clear();
			NGNtyAddHero nGNtyAddHero = new NGNtyAddHero();
			CommonFunc.ReadMSGByStream<NGNtyAddHero>(nGNtyAddHero, data.buf);
			for (int i = 0; i < nGNtyAddHero.heroList.Count; i++)
			{
				RecruitHero recruitHero = new RecruitHero(nGNtyAddHero.heroList[i]);
				if (this.mHeroDataDic.ContainsKey(recruitHero.Uid))
				{
					this.mHeroDataDic[recruitHero.Uid] = recruitHero;
				}
				else
				{
					this.mHeroDataDic.Add(recruitHero.Uid, recruitHero);
				}
				if (this.mDRecruitHeroDic.ContainsKey((uint)DBStore.instance.getHero((int)recruitHero.Uid).Frag))
				{
					this.mDRecruitHeroDic.Remove((uint)DBStore.instance.getHero((int)recruitHero.Uid).Frag);
				}
				recruitHero.RefreshHeroFetters();
				this.fetterList.Add((int)nGNtyAddHero.heroList[i].tid);
			}
			this.EmbattlePower();
			this.SendNotification((int)NET_ID_DEFINE.ID.GSTNotifyAddHero);
			this.SetHeroPromot();
		}
	}

	private void HandleDeleHero(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno != 0u)
			{
				return;
			}
			// Removes each hero from the recruited table and adds a fresh unrecruited entry under
			// its fragment id if none exists. Each id needs a hero table row for its Frag.
			NGNtyDelHero nGNtyDelHero = new NGNtyDelHero();
			CommonFunc.ReadMSGByStream<NGNtyDelHero>(nGNtyDelHero, data.buf);
			for (int i = 0; i < nGNtyDelHero.heroIdList.Count; i++)
			{
				if (this.mHeroDataDic.ContainsKey(nGNtyDelHero.heroIdList[i]))
				{
					this.mHeroDataDic.Remove(nGNtyDelHero.heroIdList[i]);
				}
				if (!this.mDRecruitHeroDic.ContainsKey((uint)DBStore.instance.getHero((int)nGNtyDelHero.heroIdList[i]).Frag))
				{
					this.mDRecruitHeroDic.Add((uint)DBStore.instance.getHero((int)nGNtyDelHero.heroIdList[i]).Frag, new DRecruitHero((int)nGNtyDelHero.heroIdList[i]));
				}
			}
			this.SendNotification((int)NET_ID_DEFINE.ID.GSTNotifyDelHero, null);
		}
	}

	private void HandleTalentUpdate(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == 0u)
			{
				// Parsed only when the error code is 0; TalentUpdate sends the AckTalentLevelUp
				// notification itself.
				NGAckTalentLevelUp nGAckTalentLevelUp = new NGAckTalentLevelUp();
				CommonFunc.ReadMSGByStream<NGAckTalentLevelUp>(nGAckTalentLevelUp, data.buf);
				this.TalentUpdate(nGAckTalentLevelUp.heroID, nGAckTalentLevelUp.talentLv, nGAckTalentLevelUp.talentExp);
			}
		}
	}

	private void HandleHeroAwakeUpdate(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0u)
		{
			// The notification follows HeroAwakeUpdate, so listeners see the upgrade window
			// already open.
			NGAckHeroAwake nGAckHeroAwake = new NGAckHeroAwake();
			CommonFunc.ReadMSGByStream<NGAckHeroAwake>(nGAckHeroAwake, data.buf);
			this.HeroAwakeUpdate(nGAckHeroAwake.heroID, nGAckHeroAwake.awakeLv);
			this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroAwake);
		}
	}

	private void HandleHeroSoulUpdata(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0u)
		{
			// The fight-soul level is applied before AckHeroFightSoulUpLevel is broadcast.
			NGAckFightSoulLevelUp nGAckFightSoulLevelUp = new NGAckFightSoulLevelUp();
			CommonFunc.ReadMSGByStream<NGAckFightSoulLevelUp>(nGAckFightSoulLevelUp, data.buf);
			this.HeroSoulUpdata(nGAckFightSoulLevelUp);
			this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroFightSoulUpLevel);
		}
	}

	private void HandleHeroLevelUp(NetEventData data)
	{
		if (data.head.uMsgErrno == 0u)
		{
			// Applies the server's level and exp, which also recomputes battle power, before the
			// broadcast.
			NGAckHeroLevelUp nGAckHeroLevelUp = new NGAckHeroLevelUp();
			CommonFunc.ReadMSGByStream<NGAckHeroLevelUp>(nGAckHeroLevelUp, data.buf);
			this.AlterHeroLevel(nGAckHeroLevelUp.uid, nGAckHeroLevelUp.level, nGAckHeroLevelUp.exp);
			this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroLevelUp, null);
		}
	}

	private void HandleHeroStarUp(NetEventData data)
	{
		// On an error the shade of the hero scene window is hidden; this needs that mediator to be
		// registered.
		if (data.head.uMsgErrno != 0u)
		{
			HeroSceneWnd heroSceneWnd = ( this.Facade.RetrieveMediator(HeroSceneWnd.NAME)as HeroSceneWnd);
			heroSceneWnd.mHeroSceneWndComp.shade.gameObject.SetActive(false);
		}
		else
		{
			NGAckHeroStarUp nGAckHeroStarUp = new NGAckHeroStarUp();
			CommonFunc.ReadMSGByStream<NGAckHeroStarUp>(nGAckHeroStarUp, data.buf);
			// fetterList is reset to just this hero's uid before the star is applied.
			this.fetterList.Clear();
			this.fetterList.Add((int)nGAckHeroStarUp.uid);
			this.AlterHeroStar(nGAckHeroStarUp.uid, (byte)nGAckHeroStarUp.star);
			this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroStarUp, null);
		}
	}

	private void HandleGiftLevelUp(NetEventData data)
	{
		if (data.head.uMsgErrno != 0u)
		{
			return;
		}
		NGAckGiftLevelUp nGAckGiftLevelUp = new NGAckGiftLevelUp();
		CommonFunc.ReadMSGByStream<NGAckGiftLevelUp>(nGAckGiftLevelUp, data.buf);
		// The skill list is cleared so it holds only this reply's single gift.
		this.mHeroSkillList.Clear();
		this.AlterHeroGiftLevel(nGAckGiftLevelUp.dwHeroID, nGAckGiftLevelUp.dwGiftId, nGAckGiftLevelUp.dwGiftLv);
		this.SendNotification((int)NET_ID_DEFINE.ID.AckGiftLevelUp, null);
	}

	private void HandleGiftAutoLevelUp(NetEventData data)
	{
		if (data.head.uMsgErrno != 0u)
		{
			return;
		}
		NGAckGiftAutoLevelUp nGAckGiftAutoLevelUp = new NGAckGiftAutoLevelUp();
		CommonFunc.ReadMSGByStream<NGAckGiftAutoLevelUp>(nGAckGiftAutoLevelUp, data.buf);
		// One AlterHeroGiftLevel call per gift in the reply, so the hero's properties and battle
		// power are recomputed for each gift. An empty reply leaves the list empty and still
		// broadcasts.
		this.mHeroSkillList.Clear();
		if (nGAckGiftAutoLevelUp.giftS.Count > 0)
		{
			for (int i = 0; i < nGAckGiftAutoLevelUp.giftS.Count; i++)
			{
				this.AlterHeroGiftLevel(nGAckGiftAutoLevelUp.dwHeroID, nGAckGiftAutoLevelUp.giftS[i].dwGiftId, nGAckGiftAutoLevelUp.giftS[i].dwGiftLv);
			}
		}
		this.SendNotification((int)NET_ID_DEFINE.ID.AckGiftAutoLevelUp, null);
	}

	private void HandleHeroEvolutionUp(NetEventData data)
	{
		if (data.head.uMsgErrno != 0u)
		{
			return;
		}
		if (data.head.uMsgErrno != 0u)
		{
			return;
		}
		// The evolution is applied, which opens the upgrade window, before AckHeroEvolve is
		// broadcast.
		NGAckHeroEvolve nGAckHeroEvolve = new NGAckHeroEvolve();
		CommonFunc.ReadMSGByStream<NGAckHeroEvolve>(nGAckHeroEvolve, data.buf);
		this.AlterHeroEvolution(nGAckHeroEvolve.dwHeroID, (int)nGAckHeroEvolve.evolveid);
		this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroEvolve, null);
	}

	private void HandleAckBagList(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno != 0u)
			{
				return;
			}
			NGAckBagList nGAckBagList = new NGAckBagList();
			CommonFunc.ReadMSGByStream<NGAckBagList>(nGAckBagList, data.buf);
			PlayerBagProxy.PackItemChange packItemChange = new PlayerBagProxy.PackItemChange();
			// Only items of ItemType 4 are kept. An existing stack takes the new count and is
			// marked recruited. A new stack is marked recruited only if a summary exists under the
			// item's tid, and its hero row comes from the item's CombineResult.
			foreach (TPackItem current in nGAckBagList.items)
			{
				Item item = DBStore.instance.getItem((int)current.tid);
				if (item != null && item.ItemType == 4)
				{
					if (this.mHeroFragmentItem.ContainsKey(current.tid))
					{
						this.mHeroFragmentItem[current.tid].serverInfo.count = current.count;
						this.mHeroFragmentItem[current.tid].isRecruit = true;
					}
					else
					{
						PlayerBagProxy.HeroPackItem heroPackItem = new PlayerBagProxy.HeroPackItem();
						heroPackItem.serverInfo = new TPackItem();
						heroPackItem.serverInfo.count = current.count;
						heroPackItem.serverInfo.tid = current.tid;
						if (this.mHeroBaseInfo.ContainsKey((ulong)current.tid))
						{
							heroPackItem.isRecruit = true;
						}
						else
						{
							heroPackItem.isRecruit = false;
						}
						heroPackItem.itemInfo = item;
						heroPackItem.clientInfo = DBStore.instance.getHero(item.CombineResult);
						this.mHeroFragmentItem.Add(current.tid, heroPackItem);
					}
				}
			}
		}
	}

	private void HandleAckHeroRebirth(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno != 0u)
			{
				return;
			}
			NGAckHeroRebirth nGAckHeroRebirth = new NGAckHeroRebirth();
			CommonFunc.ReadMSGByStream<NGAckHeroRebirth>(nGAckHeroRebirth, data.buf);
			// The old hero's recycle items are copied before the entry is replaced, since
			// afterwards only the reborn hero is reachable. They are shown in the gift window
			// under the Retire0002 text. The notification carries the uid cast to int.
			RecruitHero recruitHero = new RecruitHero(nGAckHeroRebirth.heroData);
			if (this.mHeroDataDic.ContainsKey(recruitHero.Uid))
			{
				List<IdCount> recycleItems = new List<IdCount>();
				if (this.mHeroDataDic[recruitHero.Uid].GetAllRecycleItem.Count > 0)
				{
					for (int i = 0; i < this.mHeroDataDic[recruitHero.Uid].GetAllRecycleItem.Count; i++)
					{
						IdCount idCount = new IdCount();
						idCount.id = (uint)this.mHeroDataDic[recruitHero.Uid].GetAllRecycleItem[i].id;
						idCount.count = (uint)this.mHeroDataDic[recruitHero.Uid].GetAllRecycleItem[i].count;
						recycleItems.Add(idCount);
					}
				}
				PlayerBagProxy playerBagProxy = this.Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
				playerBagProxy.OpenShowGiftWnd(recycleItems, false, false, null, null, Game.GetLanguageByKey("Retire0002"), null);
				this.mHeroDataDic[recruitHero.Uid] = recruitHero;
			}
			else
			{
				this.mHeroDataDic.Add(recruitHero.Uid, recruitHero);
			}
			if (this.mDRecruitHeroDic.ContainsKey((uint)DBStore.instance.getHero((int)recruitHero.Uid).Frag))
			{
				this.mDRecruitHeroDic.Remove((uint)DBStore.instance.getHero((int)recruitHero.Uid).Frag);
			}
			recruitHero.RefreshHeroFetters();
			this.EmbattlePower();
			this.SetHeroPromot();
			this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroRebirth, (int)recruitHero.Uid);
		}
	}

	private void HandleAckHeroArmsLevelUp(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno != 0u)
			{
				return;
			}
			NGAckHeroArmsLevelUp nGAckHeroArmsLevelUp = new NGAckHeroArmsLevelUp();
			CommonFunc.ReadMSGByStream<NGAckHeroArmsLevelUp>(nGAckHeroArmsLevelUp, data.buf);
			// The notification, the upgrade window, the battle power and the red dot all run even
			// when the hero is not found; only the level change is skipped.
			RecruitHero recruitHero = this.GetRecruitHero(nGAckHeroArmsLevelUp.hid);
			if (recruitHero != null)
			{
				recruitHero.HeroArmsUpdate(nGAckHeroArmsLevelUp.hid, nGAckHeroArmsLevelUp.level);
			}
			this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroArmsLevelUp);
			Game.GetUIManager().OpenWnd(HeroArmsUpGradeWnd.NAME, false, true, null, EUILayer.MaxLayer);
			this.EmbattlePower();
			this.SetHeroPromot();
			Debug.Log(string.Concat(new object[]
			{
				"arms| UID:",
				nGAckHeroArmsLevelUp.hid,
				">>>>>>>>>>Level:",
				nGAckHeroArmsLevelUp.level
			}));
		}
	}

	private void HandleAckHeroArmsSkillID(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno != 0u)
			{
				return;
			}
			NGAckHeroArmsSkillSel nGAckHeroArmsSkillSel = new NGAckHeroArmsSkillSel();
			CommonFunc.ReadMSGByStream<NGAckHeroArmsSkillSel>(nGAckHeroArmsSkillSel, data.buf);
			// The skill choice is applied only when the hero exists, but battle power is
			// recomputed and the reply is broadcast either way.
			RecruitHero recruitHero = this.GetRecruitHero(nGAckHeroArmsSkillSel.hid);
			if (recruitHero != null)
			{
				recruitHero.HeroArmsSkill(nGAckHeroArmsSkillSel.skillid);
			}
			this.EmbattlePower();
			this.SendNotification((int)NET_ID_DEFINE.ID.AckHeroArmsSkillSel);
		}
	}


	public void SendReqHeroList()
	{
		// Sends message 45313 with no body, only until a hero list has been handled.
		if (!hasAckHeroList)
		{
			Game.GetNetManager().SendProtocolToGS(null, 45313, 4);
		}
	}

	public void SendReqHeroBreakUp(ulong uid)
	{
		NGReqHeroEvolve nGReqHeroEvolve = new NGReqHeroEvolve();
		// The uid is truncated to uint in the evolve request sent as 45350. Each SendReq method
		// serialises one message and passes it to SendProtocolToGS with its id and 4.
		nGReqHeroEvolve.dwHeroID = (uint)uid;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqHeroEvolve>(nGReqHeroEvolve);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45350, 4);
		nGReqHeroEvolve = null;
		msgStream = null;
	}

	public static void SendReqHeroLevelUp(ulong uid, int max_lv)
	{
		NGReqHeroLevelUp nGReqHeroLevelUp = new NGReqHeroLevelUp();
		nGReqHeroLevelUp.uid = uid;
		// max_lv is narrowed to ushort, so values above 65535 wrap.
		nGReqHeroLevelUp.max_lv = (ushort)max_lv;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqHeroLevelUp>(nGReqHeroLevelUp);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45321, 4);
		nGReqHeroLevelUp = null;
		msgStream = null;
	}

	public static void SendReqHeroStarUp(ulong uid)
	{
		NGReqHeroStarUp nGReqHeroStarUp = new NGReqHeroStarUp();
		// Sends a star-up request for the given uid as message 45335.
		nGReqHeroStarUp.uid = uid;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqHeroStarUp>(nGReqHeroStarUp);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45335, 4);
		nGReqHeroStarUp = null;
		msgStream = null;
	}

	public static void SendReqChangeFragConvert(int fragItemID, int count)
	{
		ReqAckChangeFragConvert reqAckChangeFragConvert = new ReqAckChangeFragConvert();
		// Sends a fragment id and count as message 45263; the reply only sets type and broadcasts.
		reqAckChangeFragConvert.fragmentID = (uint)fragItemID;
		reqAckChangeFragConvert.count = (uint)count;
		MemoryStream msgStream = CommonFunc.GetMSGStream<ReqAckChangeFragConvert>(reqAckChangeFragConvert);
		Game.GetNetManager().SendProtocolToGS(msgStream, 53263, 4);
		reqAckChangeFragConvert = null;
		msgStream = null;
	}

	public static void SendReqHeroFightSoulUp(uint dwHeroId, uint dwSkillId, uint dwCurrentLevel)
	{
		NGReqFightSoulLevelUp nGReqFightSoulLevelUp = new NGReqFightSoulLevelUp();
		// Sends the hero, soul skill and current level as message 45337.
		nGReqFightSoulLevelUp.dwCurrentLevel = dwCurrentLevel;
		nGReqFightSoulLevelUp.dwHeroId = dwHeroId;
		nGReqFightSoulLevelUp.dwSkillId = dwSkillId;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqFightSoulLevelUp>(nGReqFightSoulLevelUp);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45337, 4);
		nGReqFightSoulLevelUp = null;
		msgStream = null;
	}

	public static void SendReqHeroFashionInfo(uint dwHeroID)
	{
		NGReqFashionBuyInfo nGReqFashionBuyInfo = new NGReqFashionBuyInfo();
		// The reply becomes fashionBuyInfo, which the buy reply is matched against, so this
		// request should come before a purchase.
		nGReqFashionBuyInfo.dwHeroId = dwHeroID;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqFashionBuyInfo>(nGReqFashionBuyInfo);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45339, 4);
		nGReqFashionBuyInfo = null;
		msgStream = null;
	}

	public static void SendReqBuyHeroFashion(uint dwHeroID, uint dwPaimaryKey)
	{
		NGReqBuyHeroFashion nGReqBuyHeroFashion = new NGReqBuyHeroFashion();
		nGReqBuyHeroFashion.dwHeroId = dwHeroID;
		// Sends the hero id and the shop entry's primary key; HandleMSG matches the reply against
		// the cached fashionBuyInfo.
		nGReqBuyHeroFashion.dwPaimaryKey = dwPaimaryKey;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqBuyHeroFashion>(nGReqBuyHeroFashion);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45341, 4);
		nGReqBuyHeroFashion = null;
		msgStream = null;
	}

	public static void SendReqWearHeroFashion(uint dwHeroID, uint dwFashionID)
	{
		NGReqWearHeroFashion nGReqWearHeroFashion = new NGReqWearHeroFashion();
		// Sends the hero and fashion ids as message 45344; the reply goes to AlterHeroFashion.
		nGReqWearHeroFashion.dwHeroID = dwHeroID;
		nGReqWearHeroFashion.dwFashionID = dwFashionID;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqWearHeroFashion>(nGReqWearHeroFashion);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45344, 4);
		nGReqWearHeroFashion = null;
		msgStream = null;
	}

	public static void SendReqFashionIcon()
	{
		// Sends a request with no body; the reply rebuilds mPlayerHeadIcon.
		Game.GetNetManager().SendProtocolToGS(null, 45346, 4);
	}

	public static void SendReqGiftLevelUp(uint heroID, uint giftId, uint times = 1u)
	{
		NGReqGiftLevelUp nGReqGiftLevelUp = new NGReqGiftLevelUp();
		nGReqGiftLevelUp.dwHeroID = heroID;
		nGReqGiftLevelUp.dwGiftId = giftId;
		// times defaults to 1.
		nGReqGiftLevelUp.times = times;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqGiftLevelUp>(nGReqGiftLevelUp);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45348, 4);
		nGReqGiftLevelUp = null;
		msgStream = null;
	}

	public static void SendReqGiftAutoLevelUp(uint heroID)
	{
		NGReqGiftAutoLevelUp nGReqGiftAutoLevelUp = new NGReqGiftAutoLevelUp();
		nGReqGiftAutoLevelUp.dwHeroID = heroID;
		// Sends the hero id as message 45352; the reply may list several gifts.
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqGiftAutoLevelUp>(nGReqGiftAutoLevelUp);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45352, 4);
		nGReqGiftAutoLevelUp = null;
		msgStream = null;
	}

	public static void SendReqEquipAutoStrength(uint hero, ulong equipID, byte all)
	{
		NGReqEquipAutoStrength nGReqEquipAutoStrength = new NGReqEquipAutoStrength();
		// Sends the hero, equipment id and all flag as message 56604.
		nGReqEquipAutoStrength.heroid = hero;
		nGReqEquipAutoStrength.equipID = equipID;
		nGReqEquipAutoStrength.all = all;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqEquipAutoStrength>(nGReqEquipAutoStrength);
		Game.GetNetManager().SendProtocolToGS(msgStream, 56604, 4);
		nGReqEquipAutoStrength = null;
		msgStream = null;
	}

	public static void SendReqTalentLevelUp(uint heroID, List<IDCount> item)
	{
		NGReqTalentLevelUp nGReqTalentLevelUp = new NGReqTalentLevelUp();
		nGReqTalentLevelUp.heroID = heroID;
		// Each IDCount becomes an IdCount with both fields cast to uint; an empty list sends no
		// items.
		if (item.Count > 0)
		{
			for (int i = 0; i < item.Count; i++)
			{
				IdCount idCount = new IdCount();
				idCount.id = (uint)item[i].id;
				idCount.count = (uint)item[i].count;
				nGReqTalentLevelUp.useItem.Add(idCount);
			}
		}
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqTalentLevelUp>(nGReqTalentLevelUp);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45354, 4);
		nGReqTalentLevelUp = null;
		msgStream = null;
	}

	public static void SendReqHeroAwake(uint heroID)
	{
		NGReqHeroAwake nGReqHeroAwake = new NGReqHeroAwake();
		// Sends the hero id as message 45356; the reply swaps the awake window for the upgrade
		// window.
		nGReqHeroAwake.heroID = heroID;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqHeroAwake>(nGReqHeroAwake);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45356, 4);
		nGReqHeroAwake = null;
		msgStream = null;
	}

	public void SendReqHeroRebirth(uint heroid)
	{
		// The server time is recorded before sending, so GetRetireTime returns when the latest
		// rebirth was requested.
		retire = Game.GetTimeManager().serverTime;
		NGReqHeroRebirth nGReqHeroRebirth = new NGReqHeroRebirth();
		nGReqHeroRebirth.heroID = heroid;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqHeroRebirth>(nGReqHeroRebirth);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45358, 4);
		nGReqHeroRebirth = null;
		msgStream = null;
	}

	public void SendReqHeroArmsLevelUp(uint heroid)
	{
		NGReqHeroArmsLevelUp nGReqHeroArmsLevelUp = new NGReqHeroArmsLevelUp();
		// Sends the hero id as message 45360.
		nGReqHeroArmsLevelUp.hid = heroid;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqHeroArmsLevelUp>(nGReqHeroArmsLevelUp);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45360, 4);
		nGReqHeroArmsLevelUp = null;
		msgStream = null;
	}

	public void SendReqHeroArmsSkillSel(uint heroid, uint skillID)
	{
		NGReqHeroArmsSkillSel nGReqHeroArmsSkillSel = new NGReqHeroArmsSkillSel();
		// Sends the hero id and chosen skill as message 45362.
		nGReqHeroArmsSkillSel.hid = heroid;
		nGReqHeroArmsSkillSel.skillid = skillID;
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqHeroArmsSkillSel>(nGReqHeroArmsSkillSel);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45362, 4);
		nGReqHeroArmsSkillSel = null;
		msgStream = null;
	}
	/// <summary>
	/// 8.内政武将数据
	/// </summary>
	/// <param name="heroID"></param>
	/// <returns></returns>
	public int SetHeroIndex(uint heroID)
	{
		// Sorts a copy of the recruited heroes with CommonDefine.SortHeroList and returns the
		// position of heroID. Example: sorted uids 7, 3, 9 give 2 for heroID 9. A missing heroID
		// also returns 0, the same as the first hero.
		List<RecruitHero> heroes = new List<RecruitHero>(this.HeroDataDic.Values);
		heroes.Sort(CommonDefine.SortHeroList);
		for (int i = 0; i < heroes.Count; i++)
		{
			if (heroes[i].Uid == heroID)
			{
				return i;
			}
		}
		return 0;
	}
}
