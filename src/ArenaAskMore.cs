/*
 * Builds the arena rules panel from localized text and groups arena rank rewards from the
 * database. InitData reads keys ArenaRule2 through ArenaRule33 and splits each on commas. By part
 * count it adds a plain label row, a three-column reward row or a four-column tip row under
 * m_table, then repositions the table once. The rows are created only on the first call, guarded
 * by isDataInitFinished, but SetArenaReward rebuilds the reward grouping on every call.
 * OnClickClose only hides the panel, so the rows stay for the next opening.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

public class ArenaAskMore : MonoBehaviour {
    public UITable m_table;
    public GameObject m_labelItem;
    public GameObject m_rankWardItem;
    public GameObject m_rankWardTipItem;
    public GameObject m_divided;

    /// <summary>
    /// Holds every created row; dividers are never added to it.
    /// </summary>
    private List<GameObject> m_list = new List<GameObject>();
    bool isDataInitFinished;

    /// <summary>
    /// Rewards keyed by RankShow, each key holding every row that shares that value; SetArenaReward
    /// replaces the whole dictionary.
    /// </summary>
    private Dictionary<int, List<ArenaReward>> arenaRewardDic = new Dictionary<int, List<ArenaReward>>();
    public void InitData()
    {
        SetArenaReward();

        if (!isDataInitFinished)
        {
            int tageNum = 2;
            // Thirty-two passes give tageNum 2 through 33, so the keys read are ArenaRule2 to
            // ArenaRule33.
            for (int j = 0; j < 32; j++)
            {
                tageNum = j + 2;
                string languageStrKey = string.Format("ArenaRule{0}", tageNum);
                string rule = Game.GetLanguageByKey(languageStrKey);
                // Text with no comma is one part and becomes a plain label; part counts other than
                // 1, 3 or 4 add no row.
                string[] strArr = rule.Split(',');

                if (strArr.Length == 1)
                {
                    // These three tags get a divider placed before their label.
                    if (tageNum == 10 || tageNum == 21 || tageNum == 32)
                    {
                        GameObject divided3 = NGUITools.AddChild(m_table.gameObject, m_divided);
                        divided3.SetActive(true);
                    }
                    GameObject item = NGUITools.AddChild(m_table.gameObject, m_labelItem);
                    item.SetActive(true);
                    UILabel label = item.GetComponent<UILabel>();
                    // Heading style: for example ArenaRule12, a single part, gets size 24, white,
                    // centered text and no divider after it.
                    if (tageNum == 2 || tageNum == 10 || tageNum == 12 || tageNum == 20 || tageNum == 27)
                    {
                        label.fontSize = 24;
                        label.color = Color.white;
                    }

                    // Centered headings skip the trailing divider, and every other plain label
                    // gets one added after it.
                    if (tageNum == 12 || tageNum == 20 || tageNum == 27)
                    {
                        label.alignment = NGUIText.Alignment.Center;
                    }
                    else
                    {
                        GameObject divided = NGUITools.AddChild(m_table.gameObject, m_divided);
                        divided.SetActive(true);
                    }
                    label.text = rule;
                    m_list.Add(item);
                }
                else if (strArr.Length == 3)
                {
                    GameObject item = NGUITools.AddChild(m_table.gameObject, m_rankWardItem);
                    item.SetActive(true);


                    Transform itemTrans = item.transform;

                    // getLabel expects each named child to exist on the new row.
                    getLabel(itemTrans, "Rank").text = strArr[0];
                    getLabel(itemTrans, "Reputation").text = string.Format("[b]{0}", strArr[1]);
                    getLabel(itemTrans, "Item").text = string.Format("[b]{0}", strArr[2]);

                    m_list.Add(item);
                }
                else if (strArr.Length == 4)
                {
                    GameObject item = NGUITools.AddChild(m_table.gameObject, m_rankWardTipItem);
                    item.SetActive(true);

                    Transform itemTrans = item.transform;

                    getLabel(itemTrans, "Tip_1").text = strArr[0];
                    getLabel(itemTrans,"Value_1").text = string.Format("[b]{0}", strArr[1]);

                    getLabel(itemTrans, "Tip_2").text = string.Format("[b]{0}", strArr[2]);
                    getLabel(itemTrans, "Value_2").text = string.Format("[b]{0}", strArr[3]);

                    m_list.Add(item);
                }
            }
            // Runs once after all rows exist, so the table lays them out in a single pass.
            m_table.Reposition();

            isDataInitFinished = true;
        }
    }

    /// <summary>
    /// 设置排行奖励dictionary
    /// </summary>
    private void SetArenaReward()
    {
        // Starting from an empty dictionary keeps repeated calls from appending the same rewards
        // twice.
        arenaRewardDic = new Dictionary<int, List<ArenaReward>>();
        Dictionary<int, ArenaReward> dic = DBStore.instance.ArenaRewardDic();
        foreach (KeyValuePair<int, ArenaReward> item in dic)
        {
            // Rows whose RankShow is 0 are left out of the grouping.
            if (item.Value.RankShow != 0)
            {
                if (arenaRewardDic.ContainsKey(item.Value.RankShow))
                {
                    arenaRewardDic[item.Value.RankShow].Add(item.Value);
                }
                else
                {
                    arenaRewardDic.Add(item.Value.RankShow, new List<ArenaReward>() { item.Value });
                }
            }
        }
    }

    /// <summary>
    /// Searches only t's children by name; a missing child throws at .gameObject.
    /// </summary>
    UILabel getLabel(Transform t, string childName)
    {
        return t.Find(childName).gameObject.GetComponent<UILabel>();
    }

    public void OnClickClose()
    {
		Game.GetAudioManager().PlayUIAudio(700007, 0);

        gameObject.SetActive(false);
    }
}
