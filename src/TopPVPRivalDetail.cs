/*
 * Fills a top-arena rival detail panel from a TopArenaTargetData: the header labels and avatar,
 * then one or more cloned team rows whose layout depends on the match format. InitDetail stores
 * the zone id, the rank and the format's win and hero counts from the peak-arena config in fields,
 * then clones m_team for each row and passes each clone to teamHandle, which sends it to OneHero,
 * ThreeHero or SixHero. Those helpers read embattleData by row index, ask TopArenaTroopsHide
 * whether a lineup is concealed, and build slot icons through InstanIcon and the two ShowIcon
 * overloads. InitDetail must run before any row helper, because the helpers rely on the fields it
 * sets. Clones are tracked in cloneObjList so that onClickClose can destroy them.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class TopPVPRivalDetail : MonoBehaviour {

    public GameObject m_close;
    public UISprite m_background;
    public GameObject m_icon;
    public UILabel m_name;
    public UILabel m_rank;
    public UILabel m_wins;
    public UILabel m_motto;
    public UILabel m_guild;
    public UILabel m_level;
    public GameObject m_team;
    /// <summary>
    /// The zone id and rank are kept so that each row helper can ask TopArenaTroopsHide about a
    /// lineup without being handed the target data again.
    /// </summary>
    private int zoneID;
    private int rank = 0;
    /// <summary>
    /// Set from the format's MatchHeroNum. ThreeHero pads empty slots up to this count, and hidden
    /// lineups get covered cards only for slots below it.
    /// </summary>
    private int typeHeroCount = 0;
    /// <summary>
    /// Set from the format's WinTimes. OneHero draws covered cards only for hidden lineups whose
    /// index is below this count.
    /// </summary>
    private int typeWinCount = 0;

    /// <summary>
    /// Holds the row clones made by InitDetail. Only onClickClose destroys them.
    /// </summary>
    private List<GameObject> cloneObjList = new List<GameObject>();

    List<RoleFormInfoWithPowerStar> embattleData = new List<RoleFormInfoWithPowerStar>();

	// Use this for initialization
	void Start () {
	
	}


    /// <summary>
    /// type picks the layout: 3 shows one hidden/visible card row, 1 one row per lineup with three
    /// heroes, 2 one row per lineup with six.
    /// </summary>
    public void InitDetail(TopArenaProxy.TopArenaTargetData data, int type, int zoneId)
    {
        zoneID = zoneId;
        // The avatar is drawn at 0.85 scale with no hero info, so only the camp-title player-icon
        // branch of ShowIcon applies.
        ShowIcon(m_icon, (int)data.showInfo.avatarId, IconType.HeroIcon, 1, 0.85f, null,(int)data.showInfo.campTitle);
        m_name.text = "[b]" + data.showInfo.roleName;
        m_rank.text = "[b]" + data.targetInfo.dwRank;
        m_wins.text = "[b]" + data.targetInfo.dwVictoryNum;
        m_level.text = string.Format("[b]{0}", data.showInfo.level);

        rank = (int)data.targetInfo.dwRank;

        m_motto.text = "[b]" + data.targetInfo.strSelfNotify;

        if (data.showInfo.leagueName == string.Empty)
        {// 军团为空的玩家 军团显示无
            m_guild.text = "[b]" + Game.GetLanguageByKey("IngameUI0024");
        }
        else
        {
            m_guild.text = "[b]" + data.showInfo.leagueName;
        }

        // Only the list is cleared here; earlier clones are destroyed in onClickClose, so closing
        // before reopening keeps rows from piling up.
        cloneObjList.Clear();
        embattleData.Clear();
        // The field is replaced by the caller's list, so the Clear above empties the old list, not
        // the incoming one.
        this.embattleData = data.targetEmbattleList;
        // The format is looked up by the same type value that selects the layout. Its WinTimes and
        // MatchHeroNum drive the slot and card counts in the row helpers.
        var configData = DBStore.instance.getPeakArenaFormat(type);
        typeWinCount = configData.WinTimes;
        typeHeroCount = configData.MatchHeroNum;
        // These two children of the panel are moved differently for each layout below.
        Transform item = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Item");
        UISprite interv = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Interval");
        // 不同模式显示评价也要不一样
        switch (type)
        {
            // Builds a single row at y = -20 - 12 = -32 and passes -1 as dataID. teamHandle needs
            // that -1 to choose OneHero, which then loops over every lineup inside this one row.
            case 3:
                // 修改位置 这时候不显示 墙体 也就是将墙体缩小
                this.m_background.transform.localPosition = new Vector3(9, 60);
                this.m_background.SetDimensions(477, 276);
                item.localPosition = new Vector3(62, -37);//元宝挑战 修改位置 
                interv.transform.localPosition = new Vector3(0, 40);
                GameObject itemClone = NGUITools.AddChild(gameObject, m_team);
                itemClone.SetActive(true);
                itemClone.transform.localPosition = new Vector3(-100, -20 - 12, 0);
                cloneObjList.Add(itemClone);
                teamHandle(-1, type, itemClone);
                break;
            case 1:
                this.m_background.transform.localPosition = new Vector3(0, 31);
                item.localPosition = new Vector3(50 , 31 - 5);//公共离最左边30为 元宝30   
                this.m_background.SetDimensions(485, 460);
                for (int i = 0; i < embattleData.Count; i++)
                {
                    // Each row is cloned from the m_team template as a child of this panel. The x
                    // offset 0 + 75 / 2 uses integer division and gives 37, and for i = 2 the row
                    // lands 160 below the template's y.
                    GameObject itemClone2 = NGUITools.AddChild(gameObject, m_team);
                    itemClone2.SetActive(true);
                    // Each lineup row sits 80 units below the previous one, starting from the
                    // template row's y.
                    itemClone2.transform.localPosition = new Vector3(0 + 75 / 2, m_team.transform.localPosition.y - 80 * i, 0);
                    cloneObjList.Add(itemClone2);
                    teamHandle(i, type, itemClone2);
                }
                break;
            case 2:
                this.m_background.transform.localPosition = new Vector3(18, 13);
                this.m_background.SetDimensions(667, 410);
                item.localPosition = new Vector3(0, -2 - 4);
                // Uses the same 80-unit row spacing as type 1, but x stays at 0. Each row is
                // filled by SixHero.
                for (int i = 0; i < embattleData.Count; i++)
                {
                    GameObject itemClone2 = NGUITools.AddChild(gameObject, m_team);
                    itemClone2.SetActive(true);
                    itemClone2.transform.localPosition = new Vector3(0, m_team.transform.localPosition.y - 80 * i, 0);
                    cloneObjList.Add(itemClone2);
                    teamHandle(i, type, itemClone2);
                }
                break;
            // For any other type, only the header labels and avatar are filled and no rows are
            // built.
            default: break;

        }
    }


    /// <summary>
    /// Reuses a child named "IconPrefab(Clone)" under iconPar as the target for GetIconByKey and
    /// destroys every other child, so repeated calls leave a single icon per parent. If no such
    /// child exists, a fresh icon is requested by passing null. The resulting icon is reparented,
    /// given zero position and identity rotation, scaled, and renamed so that the next call finds
    /// it again.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count, float scale, HeroShowInfo heroinfo, int camptitle = -1)
    {
        GameObject iconTemp = null;
        Transform _parentTransform = iconPar.transform;
        bool isFound = false;
        for (int i = 0; i < _parentTransform.childCount; ++i)
        {
            GameObject child = _parentTransform.GetChild(i).gameObject;
            if (child.name == "IconPrefab(Clone)")
            {
                iconTemp = Game.GetResourceManager().GetIconByKey(child, heroId, iconType, 10, IconSize.Fine);
                isFound = true;
            }
            else
            {
                NGUITools.Destroy(child);
            }
        }
        if (!isFound)
        {
            iconTemp = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }
        // A fashion id replaces the hero icon with the fashion icon, reusing the same object.
        if (heroinfo != null && heroinfo.dwFashionId != 0)
        {
            iconTemp = Game.GetResourceManager().GetIconByKey(iconTemp, (int)heroinfo.dwFashionId, iconType, 10, IconSize.Fine);
        }
        if (iconTemp != null)
        {
            BoxCollider box = iconTemp.GetComponent<BoxCollider>();
            if (box != null)
            {
                // With its collider disabled, the icon itself receives no clicks.
                box.enabled = false;
            }

            var _transform = iconTemp.transform;
            _transform.parent = iconPar.transform;
            _transform.localPosition = Vector3.zero;
            _transform.localRotation = Quaternion.identity;
            _transform.localScale = new Vector3(scale, scale, scale);
            iconTemp.name = "IconPrefab(Clone)";
            // When hero info is given, it overlays the star, evolve frame, awake level, arms icon
            // and level on the icon.
            if (heroinfo != null)
            {
                _transform.GetComponent<UIIconManager>().SetStar((int)heroinfo.star, false);
                _transform.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroinfo.evolveid);
                _transform.GetComponent<UIIconManager>().SetHeroAwake((int)heroinfo.awakeLv);
                _transform.GetComponent<UIIconManager>().SetArmsIcon((int)heroinfo.tid, (int)heroinfo.armsLv);
                _transform.GetComponent<UIIconManager>().SetNewHeroLv(heroinfo.level);
            }
            // A camptitle of -1 skips the player-icon setup. Calls made for heroes in formation
            // pass -1.
            if (camptitle != -1)
            {
                _transform.GetComponent<UIIconManager>().SetPlayerIcon(heroId, camptitle);
            }
        }
    }

    /// <summary>
    /// Destroys every row clone made by InitDetail, which removes the icons parented under them as
    /// well, and then hides the panel. The list is cleared by the next InitDetail.
    /// </summary>
    public void onClickClose(GameObject obj)
    {
        foreach (var item in cloneObjList)
        {
            Destroy(item);
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Finds the Property block and the IconList with its Icon template inside the clone, then
    /// dispatches on type. Type 3 acts only when dataID is -1, which matches the single row
    /// InitDetail builds for that type.
    /// </summary>
    private void teamHandle(int dataID, int type, GameObject itemClone)
    {
        var property = (PublicFunction.GetComponentByLocalPath<Transform>(itemClone, "Property"));
        GameObject iconList = PublicFunction.FindChildByNameInTager(itemClone, "IconList");
        Transform iconObj = PublicFunction.GetComponentByLocalPath<Transform>(iconList, "Icon");
        if (type == 3 && dataID == -1)
        {
            OneHero(property, iconList, iconObj);
        }
        else if (type == 1)
        {
            ThreeHero(dataID,  property, iconList, iconObj);
        }
        else if (type == 2)
        {
            SixHero(dataID, property, iconList, iconObj);
        }
    }

    /// <summary>
    /// dataID indexes embattleData directly, so it must be below the list's count.
    /// </summary>
    private void ThreeHero(int dataID, Transform property, GameObject iconList, Transform iconObj)
    {
        // Lineups are numbered from 1 for the hide check, so dataID 0 asks about troop 1.
        bool isHide = TopArenaProxy.TopArenaTroopsHide(zoneID, rank, dataID + 1);
        HeroProperty(dataID, property, isHide);  
        // changze counts only filled slots, so icons pack left with no gaps for empty formation
        // entries.
        int changze = 0;
        for (int i = 0; i < embattleData[dataID].form.Count; ++i)
        {
            if (embattleData[dataID].form[i] != 0)
            {
                GameObject icon;
                Transform hideObj;
                // Filled slots are spaced 85 apart by changze, so the third filled hero sits at x
                // = 170 even if empty entries come before it in the form.
                int sum = 85;
                ShowIcon(dataID,  iconList, iconObj, isHide, changze, i, out icon, out hideObj, sum);
                changze++;            
            }
        }

        //如果头像小于选择数量  就会把空白象姐的头像显示出来
        if (changze<typeHeroCount)
        {
            // For example, with typeHeroCount 3 and two filled slots, one placeholder is made at k
            // = 2, x = 170. Its Icon sprite is turned off and its BG is switched to the
            // empty-frame sprite.
            for (int k = changze; k < typeHeroCount; ++k)
            {
                GameObject icon;
                Transform hideObj;
                int sum2 = 85;
                InstanIcon(iconList,iconObj, out icon, out hideObj, k, sum2);
                UISprite sprite = PublicFunction.GetComponentByLocalPath<UISprite>(hideObj.gameObject, "Icon");
                UISprite bgKuang = PublicFunction.GetComponentByLocalPath<UISprite>(hideObj.gameObject, "BG");
                sprite.gameObject.SetActive(false);
                bgKuang.spriteName = "SG2_UI_Meiwujiang";
                hideObj.gameObject.SetActive(true);  
            }
        }
    }

    /// <summary>
    /// Unlike ThreeHero, empty slots are neither skipped nor padded, and slot i sits at x = 70 * i,
    /// so form entry 5 lands at 350.
    /// </summary>
    private void SixHero(int dataID, Transform property, GameObject iconList, Transform iconObj)
    {
        bool isHide = TopArenaProxy.TopArenaTroopsHide(zoneID, rank, dataID + 1);
        HeroProperty(dataID, property, isHide);
        for (int i = 0; i < embattleData[dataID].form.Count; ++i)
        {
            GameObject icon;
            Transform hideObj;
            int sum = 70;
            // Six-hero rows keep slot positions, 70 units apart, even where a slot is empty.
            ShowIcon(dataID, iconList, iconObj, isHide, i, i, out icon, out hideObj, sum);
        }
    }

    /// <summary>
    /// Creates the slot icon at position iconcount with spacing sum. For a visible lineup it then
    /// fills the icon with the hero whose tid equals form[i]; for a hidden one it turns on the Hide
    /// child. iconcount sets the position while i picks the formation entry, which lets ThreeHero
    /// pack filled slots together.
    /// </summary>
    private void ShowIcon(int dataID, GameObject iconList, Transform iconObj, bool ishide, int iconcount, int i, out GameObject icon, out Transform hideObj,int sum)
    {
        InstanIcon(iconList, iconObj, out icon, out hideObj, iconcount, sum);
        if (!ishide)
        {
            if (embattleData[dataID].form.Count > 0 && embattleData[dataID].form[i] != 0)
            {
                // Every hero whose tid matches draws into the same icon object, because the inner
                // ShowIcon reuses the existing "IconPrefab(Clone)" child rather than adding
                // another.
                foreach (var item in embattleData[dataID].heros)
                {
                    if (item.tid == embattleData[dataID].form[i])
                    {
                        // Formation heroes are drawn at 0.6 scale with hero details and no camp
                        // title.
                        ShowIcon(icon, (int)embattleData[dataID].form[i], IconType.HeroIcon, 1, 0.6f, item, -1);
                    }
                }
               
            }
        }
        else
        {
            // Hidden lineups show a covered card only for slots under the format's hero count.
            if (i < typeHeroCount)
            {
                UISprite spriteIcon = PublicFunction.GetComponentByLocalPath<UISprite>(hideObj.gameObject, "Icon");
                UISprite bgKuang = PublicFunction.GetComponentByLocalPath<UISprite>(hideObj.gameObject, "BG");
                spriteIcon.gameObject.SetActive(true);
                bgKuang.spriteName = "Sanguo_UI_BFuben_bzbk";
                hideObj.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Makes the Property block visible and fills in the formation's power and speed, or shows "? ?
    /// ?" in both when the lineup is hidden.
    /// </summary>
    private void HeroProperty(int dataID, Transform property, bool ishide)
    {
        property.gameObject.SetActive(true);
        UILabel power = PublicFunction.GetComponentByLocalPath<UILabel>(property.gameObject, "BattlePower");
        UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(property.gameObject, "BattleSpeed");
        if (!ishide)
        {
            power.GetComponent<UILabel>().text = "[b]" + embattleData[dataID].dwFormPower;
            speed.GetComponent<UILabel>().text = "[b]" + embattleData[dataID].dwFormSpeed;
        }
        else
        {
            power.GetComponent<UILabel>().text = "[b] ? ? ?";
            speed.GetComponent<UILabel>().text = "[b] ? ? ?";
        }
        var spriteRank = PublicFunction.GetComponentByLocalPath<UISprite>(property.gameObject, "RankSprite");
        // The rank sprite name is built from the 1-based lineup number, so sprites SG_UI_BTOPPVP_1
        // and up must exist for every lineup.
        spriteRank.spriteName = "SG_UI_BTOPPVP_" + (dataID + 1).ToString();
    }

    /// <summary>
    /// 无敌模式图片处理
    /// </summary>
    private void OneHero(Transform property, GameObject iconList, Transform iconObj)
    {
        // The property block is turned off because this single row stands for all lineups at once.
        property.gameObject.SetActive(false);
        // Places one icon per lineup, 85 apart, and labels each with its 1-based troop sprite.
        for (int k = 0; k < embattleData.Count; k++)
        {
            GameObject cloneIcon;
            Transform hide;
            InstanIcon(iconList,iconObj, out cloneIcon, out hide, k, 85);
            UISprite troops = PublicFunction.GetComponentByLocalPath<UISprite>(cloneIcon, "troops");
            troops.spriteName = "SG_UI_BTOPPVP_" + (k + 1).ToString();
            troops.gameObject.SetActive(true);
            if (TopArenaProxy.TopArenaTroopsHide(zoneID, rank, k + 1) == false)//如果对玩家是隐藏的  就不讲英雄头像显示出来
            {
                // Only the second formation slot is shown, with the first hero's info, and only
                // when the form has more than two entries.
                if (embattleData[k].form.Count > 2 && embattleData[k].form[1] != 0)
                {
                    ShowIcon(cloneIcon, (int)embattleData[k].form[1], IconType.HeroIcon, 1, 0.7f, embattleData[k].heros[0]);
                }
            }
            else
            {
                // Covered cards are shown only for the first typeWinCount lineups; later hidden
                // lineups stay blank.
                if (k < typeWinCount)
                {// 比如挑战次数3 而如果玩家胜利了两次  就显示前两张胜利  第三张为未挑战的牌
                    hide.gameObject.SetActive(true);
                    // The covered card is shrunk to 0.75 of the icon's size.
                    hide.transform.localScale = Vector3.one * 0.75f;
                }
            }
        }
    }

    /// <summary>
    /// 实例化英雄头像 和 未挑战的英雄头像 
    /// </summary>
    private void InstanIcon(GameObject iconList, Transform iconObj, out GameObject icon, out Transform hideObj, int i, int sum)
    {
        // Clones the Icon template and parents it under iconList. Callers then customise the
        // clone's children.
        icon = GameObject.Instantiate(iconObj.gameObject) as GameObject;
        hideObj = PublicFunction.GetComponentByLocalPath<Transform>(icon, "Hide");
        icon.transform.parent = iconList.transform;
        // Icons are laid out horizontally sum units apart; slot i sits at x = sum * i.
        icon.transform.localPosition = Vector3.zero + new Vector3(sum * i, 0, 0);
        icon.transform.localScale = Vector3.one;
        icon.SetActive(true);
        // Hide starts inactive, and callers turn it on only for covered or empty slots.
        hideObj.gameObject.SetActive(false);
    }
}
