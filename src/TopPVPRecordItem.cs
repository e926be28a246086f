/*
 * Fills one entry of the peak-arena battle log from a FightLogData record. Init sets the level,
 * name and avatar icon, then handleTimeStamp shows the elapsed time and handleAboutResult shows
 * the win or loss and the rank change. The replay button sends a fight report request for the
 * stored entry through ClickSeeResult.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using UnityEngine;

public class TopPVPRecordItem : MonoBehaviour
{
    public UISprite m_resMask;
    public UILabel m_UpDownLabel;
    public UISprite m_UpDownMask;
    public UISprite m_icon;
    public UILabel m_lv;
    public UILabel m_name;
    public UILabel m_timeTip;
    public GameObject m_seeresult;

    private TopPVPRecordWndComponent recordComp;

    /// <summary>
    /// Taken from byBeAttack == 1; after a loss it decides whether the rank change is shown.
    /// </summary>
    private bool selfIsAttacker;
    private TopArenaProxy.FightLogData logdata = new TopArenaProxy.FightLogData();
    private GameObject m_iconObj;
    
    void Start()
    {
        UIEventListener.Get(m_seeresult).onClick = ClickSeeResult;
    }

    public void Init(TopArenaProxy.FightLogData data, TopPVPRecordWndComponent comp)
    {
        logdata = data;
        recordComp = comp;
        PlayerProxy p = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        selfIsAttacker = data.fightLog.byBeAttack == 1 ? true : false;
        m_lv.text = string.Format("[b]Lv.{0}", data.showInfo.level);
        m_name.text = string.Format("[b]{0}", data.showInfo.roleName);
        bool result = false;
        bool isFind = false;
        GameObject icon = null;

        // Reuses a child named BtnIcon if there is one, otherwise asks the resource manager for a
        // new icon. The result is renamed BtnIcon so the next Init finds it.
        Transform iconChild = m_icon.transform;
        for (int i = 0; i < iconChild.childCount; i++)
        {
            GameObject childIcon = iconChild.GetChild(i).gameObject;
            if (childIcon.name == "BtnIcon")
            {
                icon = Game.GetResourceManager().GetIconByKey(childIcon, (int)data.showInfo.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
                isFind = true;
            }
        }
        if (!isFind)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)data.showInfo.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
        }
        icon.transform.parent = m_icon.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
        icon.name = "BtnIcon";
        m_iconObj = icon;
        if (m_iconObj != null)
        {
            // Hides the underlying sprite and disables the icon's collider so the icon takes no
            // clicks.
            m_icon.enabled = false;
            BoxCollider box = m_iconObj.GetComponent<BoxCollider>();
            if (null != box)
            {
                box.enabled = false;
            }
            m_iconObj.GetComponent<UIIconManager>().SetPlayerIcon((int)data.showInfo.avatarId, data.showInfo.campTitle);
            // Reparents again and scales to 0.7, overriding the unit scale set above.
            Transform t = m_iconObj.transform;
            t.parent = m_icon.gameObject.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one * 0.7f;
        }
        handleTimeStamp(data.fightLog.dwTime);
        result = data.fightLog.byWin == 1 ? true : false;
        handleAboutResult(result);
    }

    private void handleTimeStamp(ulong timeStamp)
    {
        // Elapsed time is handled in seconds, matching the 60, 3600 and 86400 steps below.
        long overTime = Game.GetTimeManager().serverTime - (long)timeStamp;
        string time = string.Empty;
        GameObject seeobj = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SeeRecord").gameObject;
        // The replay button shows only while the elapsed time does not exceed the configured
        // limit; int.Parse throws if that value is not numeric.
        if (overTime > int.Parse(DBStore.instance.getArenaBase(16).Value))
        {
            seeobj.gameObject.SetActive(false);
        }
        else
        {
            seeobj.gameObject.SetActive(true);
        }

        // The largest whole unit is used, rounded down: 90000 s → 1 day, 7200 s → 2 hours, 125 s →
        // 2 minutes, and 60 s or less → a fixed localized text.
        if (overTime > 24 * 3600)
        {
            time = string.Format("{0}{1}", overTime / (24 * 3600), Game.GetLanguageByKey("Arena00000028"));
        }
        else if (overTime > 3600)
        {
            time = string.Format("{0}{1}", overTime / 3600, Game.GetLanguageByKey("Arena00000027"));
        }
        else if (overTime > 60)
        {
            time = string.Format("{0}{1}", overTime / 60, Game.GetLanguageByKey("Arena00000026"));
        }
        else
        {
            time = string.Format("{0}", Game.GetLanguageByKey("Arena00000036"));

        }
        m_timeTip.text = string.Format("[b]{0}", time);
    }

    private void handleAboutResult(bool result)
    {
        int deltaMoney = Mathf.Abs((int)(logdata.showInfo.arenaZoneRank - logdata.showInfo.arenaZoneRank));
        // A win shows the green up arrow with dwRank. A loss shows the red down arrow only when
        // selfIsAttacker is false, and hides it otherwise.
        if (result)
        {
            m_UpDownMask.gameObject.SetActive(true);
            m_UpDownLabel.color = result ? new Color(0, 1, 0, 1) : new Color(1, 0, 0, 1);
            m_UpDownMask.spriteName = result ? "Sanguo_UI_Bleitai_up" : "Sanguo_UI_Bleitai_down";

            m_UpDownLabel.text = string.Format("[b]{0}", Math.Abs(logdata.fightLog.dwRank));
        }
        else
        {
            if (!selfIsAttacker)
            {
                m_UpDownMask.gameObject.SetActive(true);
                m_UpDownLabel.color = result ? new Color(0, 1, 0, 1) : new Color(1, 0, 0, 1);
                m_UpDownMask.spriteName = result ? "Sanguo_UI_Bleitai_up" : "Sanguo_UI_Bleitai_down";

                m_UpDownLabel.text = string.Format("[b]{0}", Math.Abs(logdata.fightLog.dwRank));
            }
            else
            {
                m_UpDownMask.gameObject.SetActive(false);
                m_UpDownLabel.text = string.Format("[b]{0}", string.Empty);
            }
        }

        

        // A rank change of 0 hides the arrow and the text, whatever the result.
        if (logdata.fightLog.dwRank == 0)
        {
            m_UpDownMask.gameObject.SetActive(false);
            m_UpDownLabel.text = string.Format("[b]{0}", string.Empty);
        }
        m_resMask.spriteName = result ? "Sanguo_UI_Bleitai_win" : "Sanguo_UI_Bleitai_lose";
    }

    public void ClickSeeResult(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Requests the report by the entry's dwIndex; the button is visible only while the entry
        // is within the configured age limit.
        TopArenaProxy.SendReqTopArenaFightReport((uint)logdata.fightLog.dwIndex);
    }

}
