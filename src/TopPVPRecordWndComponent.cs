/*
 * Builds the rows of three battle-record lists and the window part that feeds them.
 * TopPVPRecordWndComponent copies each incoming record set into its own fields. It then gives
 * PublicFunction.SetPUIWrapContent a row count, a page size and a callback, and that callback
 * binds the row component for a given row object and index. TopPVPRecordItemGetStar rows show a
 * fight log with two replay buttons, or, when given null, an unchallenged monster with placeholder
 * text. TopPVPRecordItemLegionPve rows show a player's spot record, star sprites and a clickable
 * icon that opens that player's info window.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
/// <summary>
/// 用于创建竞技场挑战记录界面中的战斗记录组件相关内容
/// </summary>
public class TopPVPRecordItemGetStar : MonoBehaviour
{
    /// <summary>
    /// 怪物名
    /// </summary>
    public UILabel m_monsterName;
    public UILabel m_myname1;
    public UILabel m_myname2;
    public UILabel m_power;
    public UILabel m_winNum;
    /// <summary>
    /// 未挑战怪物时，会有次文字
    /// </summary>
    public UILabel m_null;
    /// <summary>
    /// 观看挑战录像1按钮
    /// </summary>
    public GameObject m_record1;
    /// <summary>
    /// 观看挑战录像2按钮
    /// </summary>
    public GameObject m_record2;
    /// <summary>
    /// 默认时战力为空
    /// </summary>
    public GameObject m_labelParent;

    /// <summary>
    /// Kept from the last Init so the replay buttons can read the record ids; it is null for an
    /// unchallenged-monster row.
    /// </summary>
    private GetStarProxy.GetStarFightLog dataInfo;

    /// <summary>
    /// Handlers are registered once here. Both buttons share ClickSeeResult, which tells them apart
    /// by GameObject name.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(m_record1).onClick = ClickSeeResult;
        UIEventListener.Get(m_record2).onClick = ClickSeeResult;
    }

    public void Init(GetStarProxy.GetStarFightLog data, uint monsterID)
    {       
        dataInfo = data;
        // Colliders are turned back on at every bind because ClickSeeResult switches off the
        // pressed one and rows are reused by the wrap content.
        m_record1.GetComponent<BoxCollider>().enabled = true;
        m_record2.GetComponent<BoxCollider>().enabled = true;
        if (data != null)
        {
            m_labelParent.SetActive(true);
            // The monster name comes from the tower table, keyed by the lowpower entry's monster
            // id; when no row is found the raw id is shown instead.
            SanGuo.DB.Tower towertable = SanGuo.DB.DBStore.instance.getTower((int)data.lowpower.unMonster);
            if (towertable != null)
            {
                string name = Game.GetLanguageByKey(towertable.NameLanguageId);
                m_monsterName.text = "[b]" + name;
                // The red colour tag is stripped so the name takes the label's own colour; for
                // example "[ff0000]X" is shown as "[b]X".
                if(name.Contains("[ff0000]"))
                {
                    m_monsterName.text = "[b]" + name.Replace("[ff0000]", string.Empty);
                }
            }
            else
            {
                m_monsterName.text = "[b]" + data.lowpower.unMonster; ;
                
            }
            // The first column shows the lowpower entry's name and type value, and the second
            // column shows the lowround entry's.
            m_myname1.text = "[b]" + data.lowpower.szName;
            m_myname2.text = "[b]" + data.lowround.szName;
            m_power.text = "[b]" + data.lowpower.unTypeValue;
            m_winNum.text = "[b]" + data.lowround.unTypeValue;
            m_null.text = "[b]";
            m_null.gameObject.SetActive(false);
        }
        else
        {
            // With no log the value labels are hidden and the name is looked up from the monsterID
            // argument. If the table row is missing, no name text is set, so the label keeps
            // whatever it showed before.
            m_labelParent.SetActive(false);
            SanGuo.DB.Tower towertable = SanGuo.DB.DBStore.instance.getTower((int)monsterID);
            if (towertable != null)
            {
                string name = Game.GetLanguageByKey(towertable.NameLanguageId);
                m_monsterName.text = "[b]" + name;
                if (name.Contains("[ff0000]"))
                {
                    m_monsterName.text = "[b]" + name.Replace("[ff0000]", string.Empty);
                }
            }
            m_null.text = "[b]"+Game.GetLanguageByKey("TowerTitle00009");
            m_null.gameObject.SetActive(true);
           
        }

    }
    void ClickSeeResult(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        GetStarProxy mGetStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        // The first button requests the lowpower report and the second the lowround report, each
        // by layer, monster, id and type. A button with any other name sends nothing.
        if (obj.name == "SeeRecord1")
        {
            mGetStarProxy.SendAckGetStarBattleReport(dataInfo.lowpower.unLayer, dataInfo.lowpower.unMonster, dataInfo.lowpower.unID, dataInfo.lowpower.unType);
            // Disabling the collider stops repeat clicks from sending the same report request
            // twice; Init turns it back on when the row is bound again.
            obj.GetComponent<BoxCollider>().enabled = false;
        }
        else if (obj.name == "SeeRecord2")
        {           
            mGetStarProxy.SendAckGetStarBattleReport(dataInfo.lowround.unLayer, dataInfo.lowround.unMonster, dataInfo.lowround.unID, dataInfo.lowround.unType);
            obj.GetComponent<BoxCollider>().enabled = false;           
        }     
    }
}

/// <summary>
/// 用于创建竞技场挑战记录界面中的战斗记录组件相关内容
/// </summary>
public class TopPVPRecordItemLegionPve : MonoBehaviour
{
    /// <summary>
    /// 装载位置的玩家头像
    /// </summary>
    public GameObject m_icon;
    /// <summary>
    /// 玩家名字
    /// </summary>
    public UILabel m_name;

    /// <summary>
    /// 关卡名
    /// </summary>
    public UILabel m_nodeName;

    /// <summary>
    /// 玩家等级
    /// </summary>
    public UILabel m_level;

    /// <summary>
    /// 打了几次
    /// </summary>
    public UILabel m_damTimes;

    /// <summary>
    /// 星级
    /// </summary>
    public List<UISprite> m_starList;


    private int limit;

    /// <summary>
    /// 打过次关卡的玩家ID
    /// </summary>
    private uint roleID;


    /// <summary>
    /// Stores uid for the icon click and fills the labels. The spot name is left unchanged when the
    /// guild dungeon table has no row. The icon is drawn from picid and camptitleid at scale 0.55.
    /// </summary>
    public void Init(TLPVESPOTRecord data)
    {
        roleID = data.uid;
        m_name.text = "[b]" + data.name;
        m_level.text = "[b]" + data.level;
        m_damTimes.text = Game.GetLanguageByKey("GuildDungeonRule0011");

        SanGuo.DB.GuildDungeonSpot guildDungeonSpot = SanGuo.DB.DBStore.instance.getGuildDungeonSpot((int)data.spotid);
        if (guildDungeonSpot != null)
        {
            m_nodeName.text = Game.GetLanguageByKey(guildDungeonSpot.SpotName);
        }
        ShowIcon(m_icon, (int)data.picid, IconType.HeroIcon, 1, (int)data.camptitleid, 0.55f);

        // Stars are painted in two passes: indexes below data.stars get the filled sprite, and
        // indexes 4 down to data.stars get the empty one. For example, stars = 3 fills 0 to 2 and
        // empties 3 and 4.
        for (int i = 0; i < data.stars; i++)
        {
            m_starList[i].spriteName = "SG_UI_ACustomsPass_Star";
        }

        for (int i = 4; i >= data.stars; i--)
        {
            m_starList[i].spriteName = "SG_UI_ACustomsPass_StarB";
        }
    }

    /// <summary>
    /// Blanks the labels and destroys every child under the icon holder, so the next ShowIcon
    /// builds a new icon.
    /// </summary>
    public void ShowItemLoad()
    {
        m_name.text = string.Empty;
        m_level.text = string.Empty;
        m_nodeName.text = string.Empty;
        m_damTimes.text = string.Empty ;


        for (int i = 0; i < m_icon.transform.childCount; ++i)
        {
            Destroy(m_icon.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 展示玩家的icon
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count, int camptitle, float scale)
    {
        GameObject icon = null;
        Transform _parentTransform = iconPar.transform;
        bool isFound = false;
        for (int i = 0; i < _parentTransform.childCount; ++i)
        {
            GameObject child = _parentTransform.GetChild(i).gameObject;
            // A child named IconPrefab(Clone) is handed back to GetIconByKey for reuse, and every
            // other child is destroyed. If no such child exists, null is passed so a new icon is
            // requested.
            if (child.name == "IconPrefab(Clone)")
            {
                icon = Game.GetResourceManager().GetIconByKey(child, heroId, iconType, 10, IconSize.Thick);
                isFound = true;
            }
            else
            {
                NGUITools.Destroy(child);
            }
        }
        if (!isFound)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Thick);
        }
        if (icon != null)
        {
            // The collider is switched on so the click listener below can fire.
            BoxCollider box = icon.GetComponent<BoxCollider>();
            if (box != null)
            {
                box.enabled = true;
            }

            UIEventListener.Get(icon).onClick = onClickIcon;

            var _transform = icon.transform;
            _transform.parent = iconPar.transform;
            _transform.localPosition = Vector3.zero;
            _transform.localRotation = Quaternion.identity;
            _transform.localScale = new Vector3(scale, scale, scale);
            // Renamed so the next ShowIcon call finds and reuses this icon.
            icon.name = "IconPrefab(Clone)";

            _transform.GetComponent<UIIconManager>().SetPlayerIcon(heroId, camptitle);
        }
    }

    /// <summary>
    /// Opens PlayerRPGWnd on the top layer and asks ChatProxy for the info of the roleID stored by
    /// the last Init.
    /// </summary>
    private void onClickIcon(GameObject obj)
    {
        Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
        ChatProxy cp = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        cp.SendReqChatInfo(roleID);
    }
}
/// <summary>
/// 用于创建竞技场挑战记录界面中的战斗记录组件相关内容
/// </summary>
public class TopPVPRecordWndComponent : MonoBehaviour
{
    public GameObject m_closeBtn1;
    public GameObject m_closeBtn2;
    public GameObject m_closeBtn3;
    public GameObject m_background1;
    public GameObject m_background2;
    public GameObject m_background3;
    public PUIWrapContent m_puiwarp1;
    public PUIWrapContent m_puiwarp2;
    public PUIWrapContent m_puiwarp3;

    /// <summary>
    /// Page size for lists 1 and 3; list 2 passes 3 instead.
    /// </summary>
    private int PAGNUMMine = 5;
    private List<TopArenaProxy.FightLogData> dataList1 = new List<TopArenaProxy.FightLogData>();
    private List<GetStarProxy.GetStarFightLog> dataList2 = new List<GetStarProxy.GetStarFightLog>();
    private List<uint> monsterID = new List<uint>();
    /// <summary>
    /// Filled by Init3 and keyed by display row index.
    /// </summary>
    private Dictionary<int, TLPVESPOTRecord> dicdata = new Dictionary<int, TLPVESPOTRecord>();
    private List<TLPVESPOTRecord> dataListText = new List<TLPVESPOTRecord>();

    /// <summary>
    /// 显示一般战斗记录
    /// </summary>
    public void Init1(List<TopArenaProxy.FightLogData> record)
    {
        m_background1.SetActive(true);
        dataList1.Clear();
        dataList1.AddRange(record);
        // Newest records come first; see dataSort.
        dataList1.Sort(dataSort);
        PublicFunction.SetPUIWrapContent(m_puiwarp1, true, dataList1.Count, PAGNUMMine, null, inititem1);
    }

    /// <summary>
    /// 显示摸金校尉战斗记录
    /// </summary>
    public void Init2(List<GetStarProxy.GetStarFightLog> record)
    {
        // monsterNum stays 0 when the proxy has no base info, so the row count then equals the
        // record count.
        int monsterNum = 0;

        GetStarProxy _getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        if (_getStarProxy.mGetStarBaseInfo != null)
        {
            monsterNum = _getStarProxy.mGetStarBaseInfo.vecMonster.Count;
        }
        m_background2.SetActive(true);
        dataList2.Clear();
        dataList2.AddRange(record);
        monsterID.Clear();
        //如果小于当前怪物的个数,需要把未挑战的显示出来
        if (_getStarProxy.mGetStarBaseInfo != null)
        {
            foreach (TCurMonsterList item in _getStarProxy.mGetStarBaseInfo.vecMonster)
            {
                monsterID.Add(item.unMosterID);
            }
        }
        // After this loop monsterID holds only the current monsters with no record, matched by
        // lowpower.unMonster. Each record removes at most one matching entry.
        for (int i = 0; i < dataList2.Count; i++)
        {
            if (monsterID.Contains(dataList2[i].lowpower.unMonster))
            {
                monsterID.Remove(dataList2[i].lowpower.unMonster);
            }
        }
        // The row count is the larger of the two. For example, 2 records and 5 monsters give 5
        // rows: 2 record rows and 3 unchallenged rows.
        if (dataList2.Count < monsterNum)
        {
            PublicFunction.SetPUIWrapContent(m_puiwarp2, true, monsterNum, 3, null, inititem2);
        }
        else
        {
            PublicFunction.SetPUIWrapContent(m_puiwarp2, true, dataList2.Count, 3, null, inititem2);
        }
    }


     /// <summary>
    /// 显示军团每日挑战战斗记录
    /// </summary>
    /// <param name="record"></param>
    public void Init3(NGAckFigthSpotLog record)
    {
        m_background3.SetActive(true);
        if(record != null)
        {
            // Keys run from Count-1 down to 0, so index 0 in the list shows the last received
            // entry. dicdata is cleared first so a shorter later list leaves no older high keys.
            dicdata.Clear();
            int keyindex = record.SpotLogList.Count - 1;
            foreach(var item in record.SpotLogList)
            {
                dicdata[keyindex] = item;
                keyindex--;
            }
            PublicFunction.SetPUIWrapContent(m_puiwarp3, true, dicdata.Count, PAGNUMMine, null, inititem3);         
        }

    }

    private void inititem1(GameObject obj, int index)
    {
        obj.GetComponent<TopPVPRecordItem>().Init(dataList1[index], this);
    }
    private void inititem2(GameObject obj, int index)
    {
        // Rows past the records map to unchallenged monsters, because index + 1 - Count - 1
        // reduces to index - Count. With 2 records, index 2 reads monsterID[0] and index 4 reads
        // monsterID[2]. Record rows pass 0 as the monster id, which Init ignores when data is
        // present.
        if (index+1> dataList2.Count)
        {
            obj.GetComponent<TopPVPRecordItemGetStar>().Init(null, monsterID[index + 1 - dataList2.Count-1]);
        }
        else
        {
            obj.GetComponent<TopPVPRecordItemGetStar>().Init(dataList2[index], 0);
        }
    }
    private void inititem3(GameObject obj, int index)
    {
        // Relies on the dicdata keys running 0 to Count-1, matching the row indexes.
        obj.GetComponent<TopPVPRecordItemLegionPve>().Init(dicdata[index]);
    }

    //按照记录时间排序
    int dataSort(TopArenaProxy.FightLogData a, TopArenaProxy.FightLogData b)
    {
        // Equal times return 0. Otherwise CompareTo is negated, so a larger dwTime sorts first;
        // for example, times 5 and 9 are ordered 9, 5.
        if (a.fightLog.dwTime == b.fightLog.dwTime)
        {
            return 0;
        }
        return -a.fightLog.dwTime.CompareTo(b.fightLog.dwTime);
    }
    //按照记录时间排序
    int dataSort2(TopArenaProxy.FightLogData a, TopArenaProxy.FightLogData b)
    {
        if (a.fightLog.dwTime == b.fightLog.dwTime)
        {
            return 0;
        }
        return -a.fightLog.dwTime.CompareTo(b.fightLog.dwTime);
    }
}
