using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// Lord skill tree: the skill points left and a row for each skill of the active tree
/// (SkillTreeProxy.roleSkillDic) with its name and level. A tap on a skill learns its next level
/// (SendUpdateRoleSkills); the reset button gives every point back (SendResetRoleSkills). Both
/// replies ask for the skills again, and the new list is drawn.
/// </summary>
public class SkillTreeWnd : BaseWnd
{
    public static string NAME = "SkillTreeWnd";

    private List<int> mListNotification = new List<int>
    {
        (int)GSCmdID.NGACK_ROLESKILL,
        (int)GSCmdID.NGACK_SKILLSHARE,
        (int)GSCmdID.NGACK_RESETSKILL,
    };

    private UILabel mPointLab;
    private UIGrid mSkillGrid;
    private GameObject mSkillItem;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (WndRootGameobject == null)
        {
            return;
        }
        SkillTreeProxy proxy = Facade.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        if (notification.ID == (int)GSCmdID.NGACK_ROLESKILL)
        {
            ShowSkills();
        }
        else if (notification.ID == (int)GSCmdID.NGACK_SKILLSHARE || notification.ID == (int)GSCmdID.NGACK_RESETSKILL)
        {
            proxy.SendReqRoleSkills(SkillTreeProxy.giftType);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mPointLab = PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "pointLab");
        mSkillGrid = PublicFunction.GetComponentByLocalPath<UIGrid>(WndRootGameobject, "skillGrid");
        mSkillItem = PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "skillItem").gameObject;
        mSkillItem.SetActive(false);
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "resetBtn").gameObject).onClick = MSGReset;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "closeBtn").gameObject).onClick = MSGClose;

        SkillTreeProxy proxy = Facade.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        if (proxy.isRecvData)
        {
            ShowSkills();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// The points left, then a row for each skill in PositionID order: its name (the skill of its
    /// current level) and "level/max".
    /// </summary>
    private void ShowSkills()
    {
        SkillTreeProxy proxy = Facade.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        mPointLab.text = string.Format(Game.GetLanguageByKey("SkillTreeUI001"), proxy.giftPointCount);

        for (int i = mSkillGrid.transform.childCount - 1; i >= 0; i--)
        {
            NGUITools.DestroyImmediate(mSkillGrid.transform.GetChild(i).gameObject);
        }
        List<int> posList = new List<int>(proxy.roleSkillDic.Keys);
        posList.Sort();
        for (int i = 0; i < posList.Count; i++)
        {
            SkillTreeProxy.RoleSkill role = proxy.roleSkillDic[posList[i]];
            GameObject item = NGUITools.AddChild(mSkillGrid.gameObject, mSkillItem);
            item.name = role.skilltree.PositionID.ToString();
            item.SetActive(true);
            Skill skill = SkillItemComponent.HandleInfo(role).curskill;
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = skill != null ? Game.GetLanguageByKey(skill.NameID) : string.Empty;
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Level").text = string.Format("{0}/{1}", role.level, role.skilltree.SkillId.Count);
            UIEventListener.Get(item).onClick = MSGLearn;
        }
        mSkillGrid.Reposition();
    }

    /// <summary>
    /// Learns the next level of the tapped skill: it must be open to learning (its skill before it
    /// learned), not at its last level, and its cost in points must be left.
    /// </summary>
    private void MSGLearn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        SkillTreeProxy proxy = Facade.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        SkillTreeProxy.RoleSkill role;
        if (!proxy.roleSkillDic.TryGetValue(int.Parse(go.name), out role))
        {
            return;
        }
        if (role.openSate == SkillTreeProxy.RoleSkill.OpenSate.CLOSE)
        {
            SendNotification(Cmd.RequestDataFailed, Game.GetLanguageByKey("SkillTreeUI002"));
            return;
        }
        if (role.openSate == SkillTreeProxy.RoleSkill.OpenSate.FULL)
        {
            SendNotification(Cmd.RequestDataFailed, Game.GetLanguageByKey("SkillTreeUI003"));
            return;
        }
        int cost = role.skilltree.CostPoint[role.level];
        if (proxy.giftPointCount < cost)
        {
            SendNotification(Cmd.RequestDataFailed, Game.GetLanguageByKey("SkillTreeUI004"));
            return;
        }
        NGTRoleSkill learned = new NGTRoleSkill();
        learned.pos = (byte)role.skilltree.PositionID;
        learned.level = (byte)(role.level + 1);
        SkillTreeProxy.SendUpdateRoleSkills(new List<NGTRoleSkill> { learned }, proxy.eqSkillList, proxy.giftPointCount - cost);
    }

    private void MSGReset(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        SkillTreeProxy.SendResetRoleSkills();
    }

    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(ESoundDefine.EUAT_Click_Close, 0f);
        Game.GetUIManager().CloseWnd(NAME, false);
    }
}
