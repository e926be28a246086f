/*
 * Fills one row of the arena battle record. Init compares the local userID with the attacker's
 * roleId to decide which side the local player was on, shows the other side's name, level and
 * avatar, then calls handleTimeStamp and handleAboutResult. handleTimeStamp shows the elapsed time
 * and decides whether the replay button is visible. handleAboutResult sets the win or lose marks
 * and a rank-change indicator from the local player's point of view. ClickSeeResult hands the
 * stored result back to the ArenaRecord.
 */
using System;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class ArenaSingleResultInfo : MonoBehaviour
{
    public UISprite m_resMask;
    public UILabel m_UpDownLabel;
    public UISprite m_UpDownMask;
    public UISprite m_icon;
    public UILabel m_name;
    public UILabel m_level;
    public UILabel m_timeTip;
    private NGTArenaResult m_arenaResultInfo;
    private RoleFormInfo myFormInfo;
    private RoleFormInfo enemyFormInfo;
    private ArenaRecord m_arenaRecord;
    private GameObject m_iconObj;
    /// <summary>
    /// Set by Init; handleAboutResult reads it to blank the indicator for lost attacks.
    /// </summary>
    bool selfIsAttacker = false;
    public ArenaSingleResultInfo()
    {
    }

    public void Init(NGTArenaResult ari, ArenaRecord am)
    {

        m_arenaResultInfo = ari;
        m_arenaRecord = am;

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        bool tmpResult;
        // ari.win is taken from the attacker's side, so tmpResult is negated when the local player
        // defended.
        if (playerProxy.playerBaseInfo.userID == ari.attacker.showInfo.roleId)
        {
            myFormInfo = ari.attacker;
            enemyFormInfo = ari.defender;
            tmpResult = ari.win;
            selfIsAttacker = true;
        }
        else
        {
            enemyFormInfo = ari.attacker;
            myFormInfo = ari.defender;
            tmpResult = !ari.win;
            selfIsAttacker = false;
        }

        m_name.text = string.Format("[b]{0}", enemyFormInfo.showInfo.roleName);
        m_level.text = "[b]" + enemyFormInfo.showInfo.level;

        bool isHadBtnIcon = false;
        GameObject tmpIconGo = null;
        Transform tmpIconT = m_icon.transform;
        for (int i = 0; i < tmpIconT.childCount; i++)
        {
            GameObject tmpGo = tmpIconT.GetChild(i).gameObject;
            if (tmpGo.name == "BtnIcon")
            {
                tmpIconGo = Game.GetResourceManager().GetIconByKey(tmpGo, (int)enemyFormInfo.showInfo.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
                isHadBtnIcon = true;
            }
        }
        if (!isHadBtnIcon)
        {
            tmpIconGo = Game.GetResourceManager().GetIconByKey(tmpIconGo, (int)enemyFormInfo.showInfo.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
        }
        tmpIconGo.transform.parent = m_icon.transform;
		tmpIconGo.transform.localPosition = Vector3.zero;
		tmpIconGo.transform.localScale = Vector3.one;
        tmpIconGo.name = "BtnIcon";
        m_iconObj = tmpIconGo;
        if (m_iconObj != null)
        {
            m_icon.enabled = false;
            BoxCollider collider = m_iconObj.GetComponent<BoxCollider>();
            if (collider != null)
            {
                collider.enabled = false;
            }
            UIIconManager iconManager = m_iconObj.GetComponent<UIIconManager>();
            iconManager.SetPlayerIcon((int)enemyFormInfo.showInfo.avatarId, enemyFormInfo.showInfo.campTitle);   //多加一个玩家形象id显示
            iconManager.IconFrame.gameObject.SetActive(false);
            Transform itemTransform = m_iconObj.transform;
            itemTransform.parent = m_icon.gameObject.transform;
            itemTransform.localPosition = Vector3.zero;
            itemTransform.localRotation = Quaternion.identity;
            itemTransform.localScale = Vector3.one * 0.7f;
        }
        // handleAboutResult relies on myFormInfo, enemyFormInfo and selfIsAttacker, which are all
        // set earlier in this method.
        handleTimeStamp(ari.timeStamp);
        handleAboutResult(tmpResult);
        // The row's replay button (SeeRecord) plays this record, as the row's prefab wires it.
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SeeRecord").gameObject).onClick = delegate(GameObject go)
        {
            ClickSeeResult();
        };
    }

    private void handleTimeStamp(ulong timeStamp)
    {
        // Age of the record in seconds: server time minus the record's timestamp.
        long seconds = (long)((ulong)Game.GetTimeManager().serverTime - timeStamp);
        string timeStr = string.Empty;
        GameObject gameobj = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SeeRecord").gameObject;
        // The replay button is hidden once the age exceeds the integer in the Value of ArenaBase
        // 16.
        if (seconds > int.Parse(DBStore.instance.getArenaBase(16).Value))
            gameobj.gameObject.SetActive(false);
        else
            gameobj.gameObject.SetActive(true);
        
        // The bounds are strict. For example, 7200 s shows "2" with the Arena00000027 text, 86400
        // s falls to that same branch as 24, and 60 s or less shows only the Arena00000036 text.
        if (seconds > 86400)
        {
            timeStr = string.Format("{0}{1}", seconds / 86400, Game.GetLanguageByKey("Arena00000028"));
        }
        else if (seconds > 3600)
        {
            timeStr = string.Format("{0}{1}", seconds / 3600, Game.GetLanguageByKey("Arena00000027"));
        }
        else if (seconds > 60)
        {
            timeStr = string.Format("{0}{1}", seconds / 60, Game.GetLanguageByKey("Arena00000026"));
        }
        else
        {
            timeStr = string.Format("{0}", Game.GetLanguageByKey("Arena00000036"));
        }
        m_timeTip.text = string.Format("[b]{0}", timeStr);
    }

    /// <summary>
    /// result is the outcome for the local player. fontSize is reset to 24 first, so the size of 16
    /// applies only to the zone-change texts. For ranks 15 and 8, cutRank is 7. On a win, a lower
    /// own zone id than the enemy's shows the Arena00000041 text, a higher one shows a blank, and
    /// the same zone shows cutRank only when the own rank is not numerically lower. Inside each
    /// branch the result ternaries resolve to one fixed colour and sprite.
    /// </summary>
    private void handleAboutResult(bool result)
    {

        int cutRank = Mathf.Abs((int)(myFormInfo.showInfo.arenaZoneRank - enemyFormInfo.showInfo.arenaZoneRank));
        
        m_UpDownLabel.fontSize = 24;
        if (result == true)
        {
            if (myFormInfo.showInfo.arenaZoneId < enemyFormInfo.showInfo.arenaZoneId)
            {
                m_UpDownMask.gameObject.SetActive(true);
                m_UpDownLabel.color = result? new Color(86f/255f, 150f / 255f, 0f / 255f, 1f) : new Color(210f / 255f, 3f / 255f, 3f / 255f, 1f);
                m_UpDownMask.spriteName = result? "Sanguo_UI_Bleitai_up" : "Sanguo_UI_Bleitai_down";
                m_UpDownLabel.fontSize = 16;
                m_UpDownLabel.text = Game.GetLanguageByKey("Arena00000041");
            }
            else if (myFormInfo.showInfo.arenaZoneId > enemyFormInfo.showInfo.arenaZoneId)
            {
                m_UpDownMask.gameObject.SetActive(false);
                m_UpDownLabel.text = string.Format("[b]{0}", string.Empty);  
            }
            else
            {
                if (myFormInfo.showInfo.arenaZoneRank < enemyFormInfo.showInfo.arenaZoneRank)
                {
                    m_UpDownMask.gameObject.SetActive(false);
                    m_UpDownLabel.text = string.Format("[b]{0}", string.Empty);
                }
                else
                {
                    m_UpDownMask.gameObject.SetActive(true);
                    m_UpDownLabel.color = result? new Color(86f/255f, 150f / 255f, 0f / 255f, 1f) : new Color(210f / 255f, 3f/ 255f, 3f / 255f, 1f);
                    m_UpDownMask.spriteName = result ? "Sanguo_UI_Bleitai_up" : "Sanguo_UI_Bleitai_down";
                    m_UpDownLabel.text = string.Format("[b]{0}", Math.Abs(cutRank));
                }
            }
        }
        else
        {
            // A lost attack always shows a blank. A lost defence shows the Arena00000042 text when
            // the own zone id is higher, shows cutRank when the zones match and the own rank is
            // numerically lower, and shows a blank otherwise.
            if (selfIsAttacker == false)
            {
                if (myFormInfo.showInfo.arenaZoneId < enemyFormInfo.showInfo.arenaZoneId)
                {
                    m_UpDownMask.gameObject.SetActive(false);
                    m_UpDownLabel.text = string.Format("[b]{0}", string.Empty);
                }
                else if (myFormInfo.showInfo.arenaZoneId > enemyFormInfo.showInfo.arenaZoneId)
                {
                    m_UpDownMask.gameObject.SetActive(true);
                    m_UpDownLabel.color = result ? new Color(86f / 255f, 150f / 255f, 0f / 255f, 1f) : new Color(210f / 255f, 3f / 255f, 3f / 255f, 1f);
                    m_UpDownMask.spriteName = result ? "Sanguo_UI_Bleitai_up" : "Sanguo_UI_Bleitai_down";
                    m_UpDownLabel.fontSize = 16;
                    m_UpDownLabel.text = Game.GetLanguageByKey("Arena00000042");
                }
                else
                {
                    if (myFormInfo.showInfo.arenaZoneRank < enemyFormInfo.showInfo.arenaZoneRank)
                    {
                        m_UpDownMask.gameObject.SetActive(true);
                        m_UpDownLabel.color = result ? new Color(86f / 255f, 150f / 255f, 0f / 255f, 1f) : new Color(210f / 255f, 3f / 255f, 3f / 255f, 1f);
                        m_UpDownMask.spriteName = result ? "Sanguo_UI_Bleitai_up" : "Sanguo_UI_Bleitai_down";
                        m_UpDownLabel.text = string.Format("[b]{0}", Math.Abs(cutRank));
                    }
                    else
                    {
                        m_UpDownMask.gameObject.SetActive(false);
                        m_UpDownLabel.text = string.Format("[b]{0}", string.Empty);
                    }
                }
            }
            else 
            {
                m_UpDownMask.gameObject.SetActive(false);
                m_UpDownLabel.text = m_UpDownLabel.text = string.Format("[b]{0}", string.Empty);
            }
        }
        // The result mark and the row background both follow result, whichever branch ran above.
        m_resMask.spriteName = result ? "Sanguo_UI_Bleitai_win" : "Sanguo_UI_Bleitai_lose";
        gameObject.GetComponent<UISprite>().spriteName = result ? "SG2_UI_BTower_di" : "SG2_UI_BCamp_di";
    }

    public void ClickSeeResult()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Passes the stored result, not the row, so the ArenaRecord receives the same
        // NGTArenaResult given to Init.
        m_arenaRecord.SeeResult(m_arenaResultInfo);
    }
}
