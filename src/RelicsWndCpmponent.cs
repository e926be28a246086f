/*
 * Each view rebuilds from RelicsProxy on demand and keeps only the index of the chosen relic.
 * Start hides the three templates and wires the buttons. InitRelics returns the choice to the
 * first relic, and RefreshRelics then clears and refills the tab, slot and task grids. A tab click
 * finds its relic by the tab's name, and the three action buttons read the relic at that same
 * index. The Show methods restart one effect object each and hold no state, so they can be called
 * in any order.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

/// <summary>
/// Relics view: a tab for each relic the proxy holds (its grade, or locked); for the chosen relic
/// its grade, one RelicsStrongItem for each strengthen slot (property and level) and, while it is
/// locked, its unlock tasks with their progress. The strengthen, advance and unlock buttons send
/// their requests when the proxy's flags allow them, or tip; the effects play after the replies.
/// </summary>
public class RelicsWndCpmponent : MonoBehaviour
{
    public UIGrid relicsGrid;
    public GameObject relicsItem;
    public UILabel relicsLevel;
    public UIGrid strongGrid;
    public RelicsStrongItem strongItem;
    public UIGrid taskGrid;
    public GameObject taskItem;
    public GameObject strongBtn;
    public GameObject gradeBtn;
    public GameObject unlockBtn;
    public GameObject closeBtn;
    public GameObject strongEff;
    public GameObject relicsEff;
    public GameObject activateEff;

    /// <summary>
    /// Index into proxy.RelicsList of the relic shown. When it is past the end of the list,
    /// RefreshRelics draws nothing and CurRelics gives null, so the action buttons do nothing.
    /// </summary>
    private int mCurIndex = 0;

    void Start()
    {
        // The templates stay hidden because they are only cloned with NGUITools.AddChild, and each
        // clone is switched on by itself.
        relicsItem.SetActive(false);
        strongItem.gameObject.SetActive(false);
        taskItem.SetActive(false);
        UIEventListener.Get(strongBtn).onClick = MSGStrong;
        UIEventListener.Get(gradeBtn).onClick = MSGGrade;
        UIEventListener.Get(unlockBtn).onClick = MSGUnLock;
        UIEventListener.Get(closeBtn).onClick = MSGClose;
    }

    public void InitRelics()
    {
        mCurIndex = 0;
        RefreshRelics();
    }

    public void RefreshRelics()
    {
        RelicsProxy proxy = Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
        // This returns before any grid is cleared, so an empty list (index 0 against a count of 0)
        // leaves the old tabs and slots on screen.
        if (mCurIndex >= proxy.RelicsList.Count)
            return;

        ClearGrid(relicsGrid);
        for (int i = 0; i < proxy.RelicsList.Count; i++)
        {
            GameObject item = NGUITools.AddChild(relicsGrid.gameObject, relicsItem);
            // The tab's name is the relic id as text, and MSGSelect finds the chosen relic by
            // matching this name.
            item.name = proxy.RelicsList[i].RelicsID.ToString();
            item.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Label").text = GradeText(proxy.RelicsList[i]);
            UIEventListener.Get(item).onClick = MSGSelect;
        }
        relicsGrid.Reposition();

        RelicsProxy.RelicsData data = proxy.RelicsList[mCurIndex];
        relicsLevel.text = GradeText(data);
        // An open relic offers strengthen and advance, and a locked one offers only unlock.
        strongBtn.SetActive(data.IsOpen);
        gradeBtn.SetActive(data.IsOpen);
        unlockBtn.SetActive(!data.IsOpen);

        ClearGrid(strongGrid);
        for (int i = 0; i < data.StrengthProList.Count; i++)
        {
            RelicsProxy.RelicsData.StrengthProperty property = data.StrengthProList[i];
            RelicsStrongItem item = NGUITools.AddChild(strongGrid.gameObject, strongItem.gameObject).GetComponent<RelicsStrongItem>();
            item.gameObject.name = property.type.ToString();
            item.gameObject.SetActive(true);
            // The strength row is looked up by slot type and level. Without a row, the Name label
            // keeps the template's text; with one, only the first TotalValue entry is shown, as
            // bold "property name+count".
            RelicsStrength strength = DBStore.instance.getRelicsStrengthbyTypeAndLevel((int)property.type, (int)property.level);
            if (strength != null)
            {
                PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name").text = string.Format("[b]{0}+{1}",
                    Game.GetLanguageByKey(CommonDefine.PropertyType(strength.TotalValue[0].id).name), strength.TotalValue[0].count);
            }
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Level").text = string.Format("Lv{0}", property.level);
            // A slot raised by the last strengthen counts up from its old value.
            item.ShowNameEff(property);
        }
        strongGrid.Reposition();

        ClearGrid(taskGrid);
        // Tasks are listed only while the relic is locked. The grid is still cleared first, so an
        // open relic shows no tasks.
        if (!data.IsOpen)
        {
            for (int i = 0; i < data.RelicsDB.RelicsLevel.Count; i++)
            {
                // Each entry of RelicsLevel is the key for a task, and entries with no task row
                // are skipped.
                RelicsTask task = ((DBStore)DBStore.instance).getRelicsTask(data.RelicsDB.RelicsLevel[i]);
                if (task == null)
                    continue;
                GameObject item = NGUITools.AddChild(taskGrid.gameObject, taskItem);
                item.name = task.ID.ToString();
                item.SetActive(true);
                List<int> num = data.TaskNum(task);
                PublicFunction.GetComponentByLocalPath<UILabel>(item, "Des").text = Game.GetLanguageByKey(task.TaskDes, task.Value1, task.Value2, task.Value3);
                // Progress is num[0]/num[1], so values 3 and 5 show "3/5". A null result leaves
                // the label empty.
                PublicFunction.GetComponentByLocalPath<UILabel>(item, "Num").text = num != null ? string.Format("{0}/{1}", num[0], num[1]) : string.Empty;
            }
        }
        taskGrid.Reposition();
    }

    /// <summary>
    /// 强化: the chosen relic's slots below their last level, with the strengthen costs in hand.
    /// </summary>
    public void MSGStrong(GameObject go)
    {
        RelicsProxy.RelicsData data = CurRelics();
        if (data == null)
            return;
        if (!data.IsUpgrade)
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("RelicsUI004"));
            return;
        }
        RelicsProxy.SendReqRelicsStrong((uint)data.RelicsID, 1);
    }

    /// <summary>
    /// 进阶: every slot at the next grade's condition and its costs in hand.
    /// </summary>
    public void MSGGrade(GameObject go)
    {
        RelicsProxy.RelicsData data = CurRelics();
        if (data == null)
            return;
        if (!data.IsGrade)
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("RelicsUI005"));
            return;
        }
        RelicsProxy.SendReqRelicsGrade((uint)data.RelicsID);
    }

    /// <summary>
    /// 解锁: asks the server to unlock the relic shown once its tasks are done; its reply (62984)
    /// plays the activation.
    /// </summary>
    public void MSGUnLock(GameObject go)
    {
        RelicsProxy.RelicsData data = CurRelics();
        if (data == null)
            return;
        if (!data.IsActivate)
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("RelicsUI006"));
            return;
        }
        RelicsProxy.SendReqRelicsUnlock((uint)data.RelicsID);
    }

    public void ShowStrongEff()
    {
        PlayEff(strongEff);
    }

    public void ShowRelicsEff()
    {
        PlayEff(relicsEff);
    }

    public void ShowActivate()
    {
        PlayEff(activateEff);
    }

    private void MSGSelect(GameObject go)
    {
        RelicsProxy proxy = Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
        // The whole list is scanned without stopping, so if two relics share an id the later one
        // wins. If nothing matches, mCurIndex is left as it was and the same relic is simply
        // redrawn.
        for (int i = 0; i < proxy.RelicsList.Count; i++)
        {
            if (proxy.RelicsList[i].RelicsID.ToString() == go.name)
            {
                mCurIndex = i;
            }
        }
        RefreshRelics();
    }

    private void MSGClose(GameObject go)
    {
        Game.GetUIManager().CloseWnd(RelicsWnd.NAME, false);
    }

    private RelicsProxy.RelicsData CurRelics()
    {
        RelicsProxy proxy = Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
        // This guard covers a proxy list that became shorter than the index kept here.
        if (mCurIndex >= proxy.RelicsList.Count)
            return null;
        return proxy.RelicsList[mCurIndex];
    }

    private string GradeText(RelicsProxy.RelicsData data)
    {
        if (!data.IsOpen)
            return Game.GetLanguageByKey("RelicsUI002");
        // The grade text is the RelicsUI001 format filled with the upgrade row's level, or 0 when
        // the relic has no upgrade row.
        return string.Format(Game.GetLanguageByKey("RelicsUI001"), data.RelicsUpgradeDB != null ? data.RelicsUpgradeDB.RelicsLevel : 0);
    }

    private void ClearGrid(UIGrid grid)
    {
        for (int i = grid.transform.childCount - 1; i >= 0; i--)
        {
            // DestroyImmediate takes the children out at once, so the new items are the only ones
            // Reposition lays out. Destroy would wait until the frame ends, and the old children
            // would still be counted.
            NGUITools.DestroyImmediate(grid.transform.GetChild(i).gameObject);
        }
    }

    private void PlayEff(GameObject eff)
    {
        // Re-enabling restarts the effect.
        eff.SetActive(false);
        eff.SetActive(true);
    }
}
