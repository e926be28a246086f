/*
 * Shows the guild's event log as a flat, scrollable list. SetLogData walks each entry of the
 * incoming dictionary. For each it adds one header row (type 1) with a month and day built from
 * the first record's ctime, then one row (type 2) per record. Each record row gets a "HH:mm" time
 * and text built by SetLogText from the log type and its parameters. ShowGuildLog sizes the wrap
 * list and binds InitHeroData, which fills each reused row and stripes record rows. Clicking a
 * content label can open an item tip through MSGLabel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

public class GuildLogWnd : MonoBehaviour
{

    public PUIWrapContent wrap;
    public NewGuildPreLobbyComponent mainWndComp;
    protected int EachTypeNum;
    protected int EachTypeSpacing;
    /// <summary>
    /// Rebuilt on every SetLogData call. InitHeroData indexes into it by wrap position.
    /// </summary>
    List<LogData> logList;
    /// <summary>
    /// type 1 is a day header that only uses name. type 2 is a record that uses name, time and
    /// content.
    /// </summary>
    private struct LogData
    {
        public string name;
        public int type;
        public string content;
        public string time;
    }

    public GameObject BG;
    GuildProxy guildProxy;
    /// <summary>
    /// Counts record rows shown since the last header. Its parity picks the row background colour.
    /// </summary>
    int bgchage=0;

    void Start()
    {
        UIEventListener.Get(BG).onClick=MSGClose;
    }
    void Update() { }
    
    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        this.gameObject.SetActive(false);
        // Closing the log shows the main guild window held by mainWndComp again.
        mainWndComp.mainWnd.SetActive(true);
    }

    public void SetLogData(Dictionary<string, List<GuildProxy.LeagueLog>> data)
    {
        // The proxy is kept in a field because SetLogText reads its member pages for log type 15.
        guildProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        this.gameObject.SetActive(true);
        logList = new List<LogData>();
        foreach (KeyValuePair<string, List<GuildProxy.LeagueLog>> log in data)
        {
            LogData logDataInfo = new LogData();
            logDataInfo.type = 1;
            // If a day's list is empty, the header row is still added but its name stays null.
            // InitHeroData then shifts the content label to x = -286.
            if (log.Value.Count != 0)
            {
                DateTime time = CommonDefine.SeverTimeCDate(log.Value[0].ctime);
                // For a first record on 14 March, the header reads the month 3, the
                // AdditionalWord12 text, the day 14 and the AdditionalWord13 text, all bold in
                // colour 4F392C.
                logDataInfo.name = string.Format("[b][4F392C]{0}{1}{2}{3}[-]", time.Month, Game.GetLanguageByKey("AdditionalWord12"), time.Day, Game.GetLanguageByKey("AdditionalWord13")); 
            }
            logList.Add(logDataInfo);
            //每日记录
            for (int i = 0; i < log.Value.Count; i++)
            {
                LogData logDataInfo1 = new LogData();
                logDataInfo1.name = log.Value[i].name;
                logDataInfo1.type = 2;
                logDataInfo1.time = SetLogTime(log.Value[i]);
                logDataInfo1.content = SetLogText(log.Value[i]);
                logList.Add(logDataInfo1);
            }
        }
        this.ShowGuildLog(logList);
    }

    //记录内容
    private string SetLogText(GuildProxy.LeagueLog data)
    {
        string logText = string.Empty;
        string itemLink=string.Empty;
        GuildLog logData=DBStore.instance.getGuildLog((int)data.type);
        // Picks the localisation key from the GuildLog row for this type. It then fills the
        // placeholders from params1 to params3, depending on the type. A type not listed here
        // returns an empty string.
        switch (data.type)
        {
            case 1:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language);
                break;
            case 2:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language);
                break;
            case 3:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case 4:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case 5:
                // For type 5, params1 is a guild member position id, and its localised position
                // name is passed as the argument.
                string name = Game.GetLanguageByKey(DBStore.instance.getGuildMember((int)data.params1).PositionName);
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, name);
                break;
            case 6:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case 7:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case 8:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case 9:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case 10:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language);
                break;
            case 11:
                SanGuo.DB.Item itemInfo1 = DBStore.instance.getItem((int)data.params2);
                // For type 11, the text is built only when params2 names an item. It is filled
                // with the chapter name from params1, the item name and params3.
                if (itemInfo1 != null)
                {
                    itemLink = string.Format("[url={0}]{1}", (int)data.params2, Game.GetLanguageByKey(itemInfo1.ItemName));
                    logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, Game.GetLanguageByKey(DBStore.instance.getGuildChapter((int)data.params1).Name), Game.GetLanguageByKey(itemInfo1.ItemName), data.params3);
                }
                break;
            case 12:
                SanGuo.DB.Item itemInfo2 = DBStore.instance.getItem((int)data.params1);
                // For type 12, params1 is the item id and params2 is the second argument. A
                // missing item leaves the text empty.
                if (itemInfo2 != null)
                {
                    itemLink = string.Format("[url={0}]{1}", (int)data.params1, Game.GetLanguageByKey(itemInfo2.ItemName));
                    logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, Game.GetLanguageByKey(itemInfo2.ItemName), data.params2);
                }
                break;
            case 13:
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language);
                break;
            case 14:
                // For type 14, params1 selects the kick-out reason row, and its localised text is
                // the argument.
                logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, Game.GetLanguageByKey(DBStore.instance.getKickOutReason((int)data.params1).Language));
                break;

            case 15:
                SanGuo.DB.Item itemInfo3 = DBStore.instance.getItem((int)data.params1);
                // The uid as a string is the fallback when no loaded member page has that uid. If
                // several match, the last match wins.
                string uidName=data.params3.ToString();
                for (int i = 0; i < guildProxy.guildMemberPages.data.Count; i++)
                {
                    if (guildProxy.guildMemberPages.data[i].serverInfo.uid == (int)data.params3)
                    {
                        uidName = guildProxy.guildMemberPages.data[i].serverInfo.name;
                    }
                }
                if (itemInfo3 != null)
                {
                    itemLink = string.Format("[url={0}]{1}", (int)data.params2, Game.GetLanguageByKey(itemInfo3.ItemName));
                    // For type 15, the arguments are params2, the name of the item from params1
                    // and the resolved member name, in that order.
                    logText = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params2, Game.GetLanguageByKey(itemInfo3.ItemName), uidName);
                }
                break;
        }
        return logText;
    }

    //记录时间
    private string SetLogTime(GuildProxy.LeagueLog data)
    {
        string time = string.Empty;
        // The server timestamp is converted and formatted in 24-hour time, for example 09:05.
        time = CommonDefine.SeverTimeCDate(data.ctime).ToString("HH:mm");
        
        return time;
    }
    private void MSGLabel(GameObject go)
    {
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            // Looks for a url tag under the last UI hit point. The url text is parsed as an item
            // id and 0 is used if parsing fails.
            string url = label.GetUrlAtPosition(UICamera.lastHit.point);
            if (!CommonDefine.StringNull(url))
            {
                int itemId = 0;
                int.TryParse(url, out itemId);
                VIPProxy vIPProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME)
                        as VIPProxy;
                // The tip only opens, with its click sound, when the VIP proxy is registered.
                if (vIPProxy != null)
                {
                    Game.GetAudioManager().PlayUIAudio(1001, 0f);
                    vIPProxy.OpenTipById(itemId);
                }
            }
        }
    }
    void ShowGuildLog(List<LogData> info)
    {
        wrap.maxNum = info.Count;
        wrap.first = 0f;
        wrap.updateItemCallback = InitHeroData;
        wrap.Reset(false);
        // With fewer than 12 rows the scroll view is turned off, so a short log cannot be dragged.
        if (wrap.maxNum < 12)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    void InitHeroData(GameObject item, int index)
    {
        // The row is renamed to its data index each time the wrap list reuses it.
        item.name = index.ToString();
        Transform itemTransform = item.GetComponent<Transform>();
        LogData data = logList[index];
        GameObject time = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Time").gameObject;
        GameObject nameLabel = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Name").gameObject;
        GameObject day = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Day").gameObject;
        GameObject content = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Content").gameObject;
        GameObject bg = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BG").gameObject;
        // Rows without a name move the content label left to -286, taking the place the name
        // column would use.
        if (CommonDefine.StringNull(data.name))
        {
            
            content.transform.localPosition = new Vector3(-286, 0, 0);
        }
        else
        {
            content.transform.localPosition = new Vector3(-208, 0, 0);
        }
            
        // A header resets the stripe counter, so the first record after each day header is always
        // white.
        if (data.type == 1)
        {
            bgchage = 0;
            day.GetComponent<UILabel>().text = data.name;
            time.gameObject.SetActive(false);
            nameLabel.gameObject.SetActive(false);
            content.gameObject.SetActive(false);
            day.gameObject.SetActive(true);
            bg.gameObject.SetActive(false);
        }
        else
        {

            bg.gameObject.SetActive(true);
            bgchage++;
            time.GetComponent<UILabel>().text = data.time;
            nameLabel.GetComponent<UILabel>().text = data.name;
            content.GetComponent<UILabel>().text = data.content;
            time.gameObject.SetActive(true);
            nameLabel.gameObject.SetActive(true);
            content.gameObject.SetActive(true);
            day.gameObject.SetActive(false);
            // Odd counts give white and even counts give the tan colour 234/221/209. For example,
            // the records after a header go white, tan, white.
            if (bgchage % 2 != 0)
            {
                bg.GetComponent<UISprite>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            }
            else
            {
                bg.GetComponent<UISprite>().color = new Color(234f / 255f, 221f / 255f, 209f / 255f);
            }
        }


        // The click handler is added to every row, including headers, whose content label is
        // hidden.
        UIEventListener.Get(content).onClick = MSGLabel;
    }
}
