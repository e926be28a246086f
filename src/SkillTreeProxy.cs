/*
 * Keeps the talent tree for the current gift type and five equip slots for the player. A
 * NGACK_ROLESKILL reply is decoded in HandleMSG and passed to HandleGetRoleSkillList. That method
 * matches the reply against SkillTree table rows for the hero's sex, derives each node's state,
 * then rebuilds both dictionaries and moves to the skill tree scene. The static giftType is
 * written by that reply and read by the send methods. It also filters the share, reset and refresh
 * replies, so an ack for another gift type is ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Interfaces;
using SanGuo;
using CALNEREN.Patterns;

/// <summary>
/// 天赋树代理，实现角色天赋技能列表的管理
/// </summary>
public class SkillTreeProxy : NetProxy
{

    #region Define
    /// <summary>
    /// 角色天赋描述信息
    /// </summary>
    public class RoleSkill : IComparer<RoleSkill>
    {
        /// <summary>
        /// 开放状态
        /// </summary>
        public enum OpenSate
        {
            /// <summary>
            /// CLOSE is unlearned and locked; OPEN is learned below maximum; FULL has level at
            /// least SkillId.Count; ACTIVE is unlearned but learnable because a prior node is
            /// learned or the node is a root.
            /// </summary>
            CLOSE = 0,
            OPEN,
            FULL,
            ACTIVE,
        }

        /// <summary>
        /// 角色属性信息
        /// </summary>
        public SkillTree skilltree;
 
        /// <summary>
        /// 开放状态
        /// </summary>
        public OpenSate openSate;
        /// <summary>
        /// 当前点数
        /// </summary>
        public int level;

         
        /// <summary>
        /// Sorts ascending by PositionID.
        /// </summary>
        public int Compare(RoleSkill x, RoleSkill y)
        {
            if (x.skilltree.PositionID > y.skilltree.PositionID)
                return 1;
            return -1;
        }
    }

    /// <summary>
    /// 角色已装备天赋数据
    /// </summary>
    public class RoleEqSkill : IComparer<RoleEqSkill>
    {
        public enum OpenSate
        {
            /// <summary>
            /// CLOSE means the player level is below openLevel; OPEN is usable and empty; FILL
            /// holds a position present in roleSkillDic.
            /// </summary>
            CLOSE = 0,
            OPEN,
            FILL
        }

        /// <summary>
        /// 开放状态
        /// </summary>
        public OpenSate openSate;
        /// <summary>
        /// 天赋点
        /// </summary>
        public int skillPos;
        /// <summary>
        /// 开放等级
        /// </summary>
        public int openLevel;

        /// <summary>
        /// Sorts ascending by openLevel.
        /// </summary>
        public int Compare(RoleEqSkill x, RoleEqSkill y)
        {
            if (x.openLevel > y.openLevel)
                return 1;
            return -1;
        }
    }
    #endregion
    public static string NAME = "SkillTreeProxy";
    public SkillTreeProxy() : base(NAME)
    {
        roleSkillDic = new Dictionary<int, RoleSkill>();
        roleEqSkillDic = new Dictionary<int, RoleEqSkill>();
        mListMSGInterests = new List<int> { (int)GSCmdID.NGACK_ROLESKILL, (int)GSCmdID.NGACK_SKILLSHARE, (int)GSCmdID.NGACK_RESETSKILL,
            (int)GSCmdID.NGACK_REFRESHSKILL };
    }
    /// <summary>
    /// Static, so it is shared by the static send methods.
    /// </summary>
    public static int giftType = 1; //当前天赋 0天赋1 1天赋 2

    #region Fields
    /// <summary>
    /// Set after the first list build; nothing here clears it.
    /// </summary>
    public bool isRecvData = false;
    /// <summary>
    /// 角色天赋技能列表
    /// </summary>
    public Dictionary<int, RoleSkill> roleSkillDic;//计策表表
    /// <summary>
    /// Keyed by slot index, 0 to 4.
    /// </summary>
    public Dictionary<int, RoleEqSkill> roleEqSkillDic;//计策表表
    /// <summary>
    /// 已装备计策
    /// </summary>
    public List<byte> eqSkillList;

    /// <summary>
    /// Per-slot opening level, parsed from role-base entry 34.
    /// </summary>
    public int[] eqskillOpenLevel;

    /// <summary>
    /// Only the values 1 and 2 select any trees.
    /// </summary>
    public int role;

    /// <summary>
    /// Taken from the reply's skillPoint.
    /// </summary>
    public int giftPointCount;
    /// <summary>
    /// Also set from the reply, and set to giftPointCount after a share ack.
    /// </summary>
    static int endPointCount;

    #endregion

    private List<int> mListMSGInterests;
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    /// <summary>
    /// 技能系统是否开放
    /// </summary>
    public bool IsOpen()
    {

        // The Value of entry 72 is parsed as the minimum player level. The method returns false if
        // the entry or PlayerProxy is missing, and int.Parse throws on a non-numeric Value.
        RoleBase roleData = ((DBStore)DBStore.instance).getRoleBase(72);
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (roleData != null && playerProxy != null)
        {
            return playerProxy.level >= int.Parse(roleData.Value);
        }
        return false;
    }

    /// <summary>
    /// 检测计策点变化
    /// </summary>
    /// <returns></returns>
    public int CheckSkillUpdate()
    {
        // Adds CostPoint[0] through CostPoint[level-1] for every node and subtracts the total from
        // the level's point budget. For example, a node at level 2 with costs 1 and 3 spends 4, so
        // a budget of 10 leaves 6.
        int totalCost = 0;
        foreach (RoleSkill skill in roleSkillDic.Values)
        {
            if (skill.level != 0)
            { 
                for (int i = 0; i < skill.level; i++)
                {
 
                    totalCost += skill.skilltree.CostPoint[i];
                }
            }

        }

        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Uses playerBaseInfo.level, whereas IsOpen reads playerProxy.level.
        SkillPoint spdb = ((DBStore)DBStore.instance).getSkillPoint(playerProxy.playerBaseInfo.level);
        return spdb.Point - totalCost;

    }

    #region Handle Message
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = new NetEventData();
        //收到天赋
        if (notification.ID == (int)GSCmdID.NGACK_ROLESKILL)
        {
            data = notification.Body as NetEventData;
            if (data != null)
            {
                NGAckGetRoleSkill msg = new NGAckGetRoleSkill();
                CommonFunc.ReadMSGByStream<NGAckGetRoleSkill>(msg, data.buf);
                // Updated before the rebuild so the tree filter uses the reply's gift type.
                giftType = msg.giftType;
                HandleGetRoleSkillList(msg);
                SendNotification((int)GSCmdID.NGACK_ROLESKILL, msg);
            }

        }
        //天赋分享 btn
        else if (notification.ID == (int)GSCmdID.NGACK_SKILLSHARE)
        {
            data = notification.Body as NetEventData;
            if (data != null)
            {

                // Error replies are dropped with no notification.
                if (data.head.uMsgErrno == (uint)MSG_ERRNO.ERR_NONE)
                {

                    NGReqAckSkillShare msg = new NGReqAckSkillShare();
                    CommonFunc.ReadMSGByStream<NGReqAckSkillShare>(msg, data.buf);
                    if (msg.giftType == giftType)
                    {
                        SendNotification((int)GSCmdID.NGACK_SKILLSHARE);
                        endPointCount = giftPointCount;
                    }

                }
            }
        }
        //天赋重置
        else if (notification.ID == (int)GSCmdID.NGACK_RESETSKILL)
        {
            data = notification.Body as NetEventData;
            if (data != null)
            {
                if (data.head.uMsgErrno == (uint)MSG_ERRNO.ERR_NONE)
                {
                    NGReqAckSkillShare msg = new NGReqAckSkillShare();
                    CommonFunc.ReadMSGByStream<NGReqAckSkillShare>(msg, data.buf);
                    if (msg.giftType == giftType)
                    {
                        SendNotification((int)GSCmdID.NGACK_RESETSKILL);
                    }
                }
            }
        }
        //天赋刷新
        else if (notification.ID == (int)GSCmdID.NGACK_REFRESHSKILL)
        {
            data = notification.Body as NetEventData;
            if (data != null)
            {
                if (data.head.uMsgErrno == (uint)MSG_ERRNO.ERR_NONE)
                {
                    NGReqAckSkillShare msg = new NGReqAckSkillShare();
                    CommonFunc.ReadMSGByStream<NGReqAckSkillShare>(msg, data.buf);
                    if (msg.giftType == giftType)
                    {
                        // A refresh re-requests the skill list with the active giftType.
                        SendReqRoleSkills(giftType);
                        SendNotification((int)GSCmdID.NGACK_REFRESHSKILL);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The state starts as the enum default, CLOSE. A reply entry with this node's position sets
    /// its level. For example, with three SkillId entries, level 3 or more gives FULL, 1 or 2 gives
    /// OPEN, and 0 gives CLOSE.
    /// </summary>
    RoleSkill InitSkillInfo(NGAckGetRoleSkill msg, SkillTree skillTree)
    {
        RoleSkill roleSkill = new RoleSkill();
        roleSkill.level = 0;
        foreach (NGTRoleSkill nsk in msg.skills)
        {
            if (nsk.pos == skillTree.PositionID)
            {
                roleSkill.level = nsk.level;
                if (roleSkill.level >= skillTree.SkillId.Count)
                {
                    roleSkill.openSate = RoleSkill.OpenSate.FULL;
                }
                else if (roleSkill.level >= 1)
                {
                    roleSkill.openSate = RoleSkill.OpenSate.OPEN;
                }
                else
                {
                    roleSkill.openSate = RoleSkill.OpenSate.CLOSE;
                }
            }
        }

        // An empty skills list leaves every node at level 0 and CLOSE.
        if (msg.skills.Count == 0)
        {
            roleSkill.level = 0;
            roleSkill.openSate = RoleSkill.OpenSate.CLOSE;
        }
        

        roleSkill.skilltree = skillTree;
        return roleSkill;
    }

    void HandleGetRoleSkillList(NGAckGetRoleSkill msg)
    {
        endPointCount = (int)msg.skillPoint;
        giftPointCount  = (int)msg.skillPoint;
        PlayerProxy player = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        RoleBase roleDB = ((DBStore)DBStore.instance).getRoleBase(41);
        RoleBase roleDB2 = ((DBStore)DBStore.instance).getRoleBase(42);
        // The trees are kept by the lord's sex: that of the main role's hero (1 male, 2 female).
        role = ((DBStore)DBStore.instance).getHero((int)player.mainRoleID).Male;

        eqSkillList = msg.eqSkills;

        roleSkillDic.Clear();
        roleEqSkillDic.Clear();

        foreach (SkillTree skillTree in ((DBStore)DBStore.instance).SkillTreeDic().Values)
        {
            // Both branches keep rows whose Sex equals role and whose Gift equals giftType.
            // Dictionary.Add throws if two such rows share a PositionID.
            if (role == 1 && role.Equals(skillTree.Sex) && skillTree.Gift == giftType)
            {
                RoleSkill roleSkill = InitSkillInfo(msg, skillTree);
                roleSkillDic.Add(skillTree.PositionID, roleSkill);
            }
            else if (role == 2 && role.Equals(skillTree.Sex) && skillTree.Gift == giftType)
            {

                RoleSkill roleSkill = InitSkillInfo(msg, skillTree);
                roleSkillDic.Add(skillTree.PositionID, roleSkill);

            }
        }

        // One pass in dictionary order. Only OPEN or FULL nodes unlock their successors, so a node
        // made ACTIVE here unlocks nothing further.
        foreach (RoleSkill skill in roleSkillDic.Values)
        {
            //第一操作：已学技能解锁其后二级能力
            if (skill.openSate == RoleSkill.OpenSate.OPEN || skill.openSate== RoleSkill.OpenSate.FULL)
            {
                List<int> posList = skill.skilltree.PostPositionID;
                for (int i = 0; i < posList.Count; i++)
                {
                    RoleSkill nextSkill = null;
                    roleSkillDic.TryGetValue(posList[i], out nextSkill);
                    if (nextSkill!=null && nextSkill.openSate == RoleSkill.OpenSate.CLOSE)
                    {
                        nextSkill.openSate = RoleSkill.OpenSate.ACTIVE;
                    }
                }
            }
            //第二：无需依赖的能力开启
            if (skill.openSate == RoleSkill.OpenSate.CLOSE && skill.skilltree.PrePositionID == 0)
            {
                // Root nodes, those with PrePositionID 0, are learnable from the start.
                skill.openSate = RoleSkill.OpenSate.ACTIVE;
            }
        }

        //已拥有技能/可开放
        RoleBase roleskill = ((DBStore)DBStore.instance).getRoleBase(34);
        if (roleskill != null)
        {
            string[] value = new string[5];
            // Each comma-separated entry loses its first two characters before parsing. An entry
            // that fails to parse gives level 0.
            value = roleskill.Value.Split(',');
            int[] level = new int[5];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = value[i].Remove(0, 2);
                int.TryParse(value[i], out level[i]);
            }
            eqskillOpenLevel = level;
        }
        // Always builds five slots, so eqskillOpenLevel must hold at least five values or indexing
        // throws.
        for (int i = 0; i < 5; i++)
        {
            RoleEqSkill eqSkill = new RoleEqSkill();
            eqSkill.openLevel = eqskillOpenLevel[i];
            // Slot i takes the tree position at eqSkills[i].
            if (i < msg.eqSkills.Count)
            {
                eqSkill.skillPos = msg.eqSkills[i];

                if (player.level >= eqSkill.openLevel)
                {
                    if (roleSkillDic.ContainsKey(eqSkill.skillPos))
                    {
                        eqSkill.openSate = RoleEqSkill.OpenSate.FILL;
                    }
                    else
                    {
                        // An equipped position missing from the current tree is cleared, and the
                        // slot shows as empty and open.
                        eqSkill.skillPos = 0;
                        eqSkill.openSate = RoleEqSkill.OpenSate.OPEN;
                    }
                } //等级不够,就算填入了计策也没用
                else
                {
                    // The slot stays closed but keeps its equipped position.
                    eqSkill.openSate = RoleEqSkill.OpenSate.CLOSE;
                }
            }
            else//没有装备计策,则只处理是否开放
            {
                eqSkill.skillPos = 0;

                if (player.level >= eqSkill.openLevel)
                {
                    eqSkill.openSate = RoleEqSkill.OpenSate.OPEN;
                }
                else
                {
                    eqSkill.openSate = RoleEqSkill.OpenSate.CLOSE;
                }
            }

            roleEqSkillDic.Add(i, eqSkill);
        }


        // Marks data as loaded before listeners run.
        isRecvData = true;
        SendNotification((int)GSCmdID.NGACK_ROLESKILL, msg);
        // Every list reply ends with the skill tree scene.
        Facade.SendNotification((int)GameSceneProxy.CmdID.NoticeGotoSkillTreeScene);
    }

    #endregion

    #region Send
    /// <summary>
    /// 发送修改角色天赋请求
    /// </summary>
    /// <param name="upskList"> 升级天赋列表[TRoleSkillLevel结构体]  </param>
    /// <param name="eqskList"> 已装备天赋列表[u8unEqNum+u8unEqNum* u8EqpPos结构体] </param>
    public static void SendUpdateRoleSkills(List<NGTRoleSkill> upskList, List<byte> eqskList, int pointCount)
    {
        // Tags the request with the current static giftType and sends pointCount as an unsigned
        // point total.
        NGReqUpdateRoleSkill msg = new NGReqUpdateRoleSkill();
        msg.skills.AddRange(upskList);
        msg.eqSkills.AddRange(eqskList);
        msg.giftType = (byte)giftType;
        msg.skillPoint = (uint)pointCount;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqUpdateRoleSkill>(msg);

        Game.GetNetManager().SendProtocolToGS(ms, (int)GSCmdID.NGREQ_UPDATESKILL,4);
        ms = null;
        msg = null;
    }

	/// <summary>
	/// With no argument, the gift type sent is 0.
	/// </summary>
	public void SendReqRoleSkills(int giftID = 0)
    {
        NGReqAckSkillShare msg = new NGReqAckSkillShare();
        msg.giftType = (byte)giftID;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqAckSkillShare>(msg);

        Game.GetNetManager().SendProtocolToGS(ms, (int)GSCmdID.NGREQ_ROLESKILL, 4);
        ms = null;
        msg = null;
    }
    /// <summary>
    /// Resets the current giftType; the ack comes back under NGACK_RESETSKILL.
    /// </summary>
    public  static void SendResetRoleSkills()
    {
        NGReqAckSkillShare msg = new NGReqAckSkillShare();
        msg.giftType = (byte)giftType;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqAckSkillShare>(msg);

        Game.GetNetManager().SendProtocolToGS(ms, (int)GSCmdID.NGREQ_RESETSKILL, 4);
        ms = null;
        msg = null;
    }

    #endregion
}
