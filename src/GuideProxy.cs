/*
 * Tracks which beginner guides the player has completed and decides which forced guide runs next.
 * The record lives in guideDataTable, a hashtable holding the last forced guide ID as a string, an
 * end flag and string-ID lists for tips, hands, functions and fight skills. When a get-buffer ack
 * arrives for GUIDE_DATA_ID, the server record and a local copy (PlayerPrefs on mobile, a file
 * elsewhere) are merged. ReadyForGuide then picks the next forced guide and GUIDE_OPEN is sent.
 * Later changes go through SaveGuideStepInfo, which writes the local copy and also sends the
 * record to the server.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo;
using UnityEngine;
using IniParser;
using System.Text;
using SanGuo.Protocol;
using System.Linq;

public class GuideProxy : NetProxy
{
    /// <summary>
    /// Position within a forced guide: the guide row, the index into its SubStep list and the
    /// sub-step ID at that index; force is true for steps built by _GetWillForceGuide.
    /// </summary>
    public class CurGuideStep
    {
        public int guideID;
        public GuideStep guideStep;
        public bool force;
        public int curSubGuideID;
        public int curSubGuideIndex;

        /// <summary>
        /// Shallow copy: the clone shares the same GuideStep reference, so only the index and ID
        /// fields can change independently.
        /// </summary>
        public CurGuideStep Clone()
        {
            CurGuideStep cur = new CurGuideStep();
            cur.guideID = guideID;
            cur.guideStep = guideStep;
            cur.force = force;
            cur.curSubGuideID = curSubGuideID;
            cur.curSubGuideIndex = curSubGuideIndex;

            return cur;
        }
    }

    // Events of the windows that a forced guide step waits for (fresh ids, 0x304700 block).
    public enum ForceGuideEventEnum
    {
        chujibaozhihouguanbi_EVENT = 0x304701,	// the recruit window closed during guide 101103
    }
    public const string NAME = "GuideProxy";
    // Key-buffer messages (NET_ID_DEFINE.ID): the guide record is saved and read under GUIDE_DATA_ID.
    private const int MSG_REQ_KEY_BUFF = (int)NET_ID_DEFINE.ID.ReqRecordBuffByKey;
    private const int MSG_ACK_KEY_BUFF = (int)NET_ID_DEFINE.ID.AckRecordBuffByKey;
    private const int MSG_REQ_GET_BUFF_BY_KEY = (int)NET_ID_DEFINE.ID.ReqGetBuffByKey;
    private const int MSG_ACK_GET_BUFF_BY_KEY = (int)NET_ID_DEFINE.ID.AckGetBuffByKey;
    /// <summary>
    /// Key under which the guide record is stored on the server; HandleMSG ignores acks that carry
    /// any other key.
    /// </summary>
    private const uint GUIDE_DATA_ID = 10000;
    /// <summary>
    /// Players above this level have the forced guide marked finished when the record is loaded.
    /// </summary>
    private const int FORCE_GUIDE_LEVEL = 52;
    /// <summary>
    /// Recording this guide ID as done also sets the ForceGuideEnd flag.
    /// </summary>
    private const int FORCE_GUIDE_END_ID = 101141;
    public bool guidePath ;
    public static bool inHeroGuide;
    #region 弱引导相关变量
    /// <summary>
    /// Non-forced guide sub-steps keyed by ID; the pickers below choose the one with the highest
    /// OpenLV not above the player's level.
    /// </summary>
    public Dictionary<int, GuideSubStep> nonForceTipsDic;
    public Dictionary<int, GuideSubStep> nonForceHandDic;
    public Dictionary<int, GuideSubStep> nonForceFuncDic;
    #endregion
    #region 强引导相关变量
    /// <summary>
    /// Forced guide currently running; null when none is active, and ToNextForceSubGuide sets it
    /// back to null after its last sub-step.
    /// </summary>
    public CurGuideStep topForceGuideStep;	
    #endregion



    /// <summary>
    /// Set once by _readyForGuide, so the non-forced dictionaries are cleared only on the first
    /// call after the record arrives.
    /// </summary>
    bool guideInit;
    /// <summary>
    /// Persisted guide record; InitGuideDataTable fills its default keys, and lookups made before
    /// that return null.
    /// </summary>
    Hashtable guideDataTable;

    string mGuideFilePath = string.Empty;

    /// <summary>
    /// Set when the server's guide record has been received; _readyForGuide does nothing until
    /// then.
    /// </summary>
    bool guideBack;
    string forceGuideEndStrKey = "ForceGuideEnd";
    string forceGuideIDStrKey = "ForceGuideID";

    string nf_TipsStrKey = "NF_Tips";
    string nf_HandsStrKey = "NF_Hand";
    string nf_FuncsStrKey = "NF_FUNC";
    string fightSkillsGuideStrKey = "FightSkillsGuide";

    /// <summary>
    /// When true, the next record load ignores the server data, deletes the local copy, starts from
    /// defaults and then clears this flag.
    /// </summary>
    public bool isNewUserGuide = false;
    public GuideProxy() : base(NAME)
    {
        nonForceTipsDic = new Dictionary<int, GuideSubStep>();
        nonForceHandDic = new Dictionary<int, GuideSubStep>();
        nonForceFuncDic = new Dictionary<int, GuideSubStep>();
        guideDataTable = new Hashtable();
        // ListMSGInterests returns this list, so these two acks are the messages HandleMSG
        // receives.
        mListMSGInterests = new List<int>();
        mListMSGInterests.Add(MSG_ACK_KEY_BUFF);
        mListMSGInterests.Add(MSG_ACK_GET_BUFF_BY_KEY);
    }

    /// <summary>
    /// Acts only after the server record has arrived, and only once.
    /// </summary>
    void _readyForGuide()
    {
        if (guideBack && !guideInit)
        {
            nonForceTipsDic.Clear();
            nonForceHandDic.Clear();
            nonForceFuncDic.Clear();
            guideInit = true;
        }
    }

    /// <summary>
    /// Picks the tip with the highest OpenLV not above the player's level; on equal OpenLV the
    /// first one enumerated wins because the comparison is strict. Example: at level 10 with tips
    /// at OpenLV 3, 8 and 12, the tip at 8 is chosen. It is recorded as shown (saved only if new)
    /// and removed from the dictionary, so the next call yields the next tip. Returns null when
    /// none qualifies.
    /// </summary>
    public GuideSubStep PopTopLevelNFTips()
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int level = playerProxy.level;
        GuideSubStep ret = null;
        foreach (var subStep in nonForceTipsDic.Values)
        {
            if (null == ret)
            {
                if (subStep.OpenLV <= level)
                {
                    ret = subStep;
                }
            } 
            else
            {
                if (subStep.OpenLV <= level && subStep.OpenLV > ret.OpenLV)
                {
                    ret = subStep;
                }
            }
        }
        if (null != ret)
        {
            // Record lists keep IDs as strings, so the lookup and the add use ToString.
            ArrayList arrayRheckList = guideDataTable[nf_TipsStrKey] as ArrayList;
            if (null != arrayRheckList)
            {
                if (!arrayRheckList.Contains(ret.ID.ToString()))
                {
                    arrayRheckList.Add(ret.ID.ToString());
                    SaveGuideStepInfo();
                }
            }
            nonForceTipsDic.Remove(ret.ID);
        }
        return ret;
    }

    #region 引导记录

    /// <summary>
    /// Marks a hand guide as done. Only when the NF_Hand list exists and lacks the ID is the entry
    /// removed from nonForceHandDic and the record saved; an ID that is already recorded leaves the
    /// dictionary untouched.
    /// </summary>
    public void RemenberNFHand(int guideID)
    {
        ArrayList arrayRheckList = guideDataTable[nf_HandsStrKey] as ArrayList;
        if (null != arrayRheckList && !arrayRheckList.Contains(guideID.ToString()))
        {
            if (nonForceHandDic.ContainsKey(guideID))
            {
                nonForceHandDic.Remove(guideID);
            }
            arrayRheckList.Add(guideID.ToString());
            SaveGuideStepInfo();
        }
    }

    /// <summary>
    /// Same as RemenberNFHand for function guides, using the NF_FUNC list and nonForceFuncDic.
    /// </summary>
    public void RemenberNFFunc(int guideID)
    {
        ArrayList arrayRheckList = guideDataTable[nf_FuncsStrKey] as ArrayList;
        if (null != arrayRheckList && !arrayRheckList.Contains(guideID.ToString()))
        {
            if (nonForceFuncDic.ContainsKey(guideID))
            {
                nonForceFuncDic.Remove(guideID);
            }
            arrayRheckList.Add(guideID.ToString());
            SaveGuideStepInfo();
        }
    } 
    #endregion

    /// <summary>
    /// Uses the same selection as PopTopLevelNFTips but over hand guides, and removes or records
    /// nothing; RemenberNFHand does that once the hand guide is finished.
    /// </summary>
    public GuideSubStep GetTopLevelNFHand()
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int level = playerProxy.level;
        GuideSubStep ret = null;

        foreach (var subStep in nonForceHandDic.Values)
        {
            if (null == ret)
            {
                if (subStep.OpenLV <= level)
                {
                    ret = subStep;
                }
            }
            else
            {
                if (subStep.OpenLV <= level && subStep.OpenLV > ret.OpenLV)
                {
                    ret = subStep;
                }
            }
        }
        return ret;
    }

    #region 强引导

    /// <summary>
    /// Returns true only when neither a tip nor a hand guide is open at the player's level, using
    /// the same selection rule as the pickers.
    /// </summary>
    public bool TopHandAndTipsIsNull()
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int level = playerProxy.level;
        GuideSubStep ret = null;
        foreach (var subStep in nonForceTipsDic.Values)
        {
            if (null == ret)
            {
                if (subStep.OpenLV <= level)
                {
                    ret = subStep;
                }
            }
            else
            {
                if (subStep.OpenLV <= level && subStep.OpenLV > ret.OpenLV)
                {
                    ret = subStep;
                }
            }
        }

        if (null != ret)
        {
            return false;
        }

        // ret is still null here, because a non-null result from the tips loop has already
        // returned.
        foreach (var subStep in nonForceHandDic.Values)
        {
            if (null == ret)
            {
                if (subStep.OpenLV <= level)
                {
                    ret = subStep;
                }
            }
            else
            {
                if (subStep.OpenLV <= level && subStep.OpenLV > ret.OpenLV)
                {
                    ret = subStep;
                }
            }
        }

        if (null != ret)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Looks for a forced guide that has sub-steps, whose ID is above the recorded ForceGuideID and
    /// whose OpenLV equals the given level exactly. The first such step met in the dictionary's
    /// enumeration is returned at once, positioned at its first sub-step. Example: with recorded ID
    /// 101103 at level 12, guide 101104 with OpenLV 12 and two sub-steps yields index 0 and the ID
    /// of its first sub-step.
    /// </summary>
    private CurGuideStep _GetWillForceGuide(int level)
    {
        CurGuideStep nextForceStep = null;
        foreach (var forceStep in DBStore.instance.GuideStepDic().Values)
        {
            // The recorded ID is stored as a string ("0" by default), so Convert.ToInt32 turns it
            // into a number for the comparison.
            if (null != forceStep.SubStep && forceStep.SubStep.Count > 0 && forceStep.ID > Convert.ToInt32(guideDataTable[forceGuideIDStrKey]) && level == forceStep.OpenLV)
            {
                if (null == nextForceStep)
                {
                    nextForceStep = new CurGuideStep();
                    nextForceStep.guideID = forceStep.ID;
                    nextForceStep.guideStep = forceStep;
                    nextForceStep.force = true;
                    nextForceStep.curSubGuideIndex = 0;
                    nextForceStep.curSubGuideID = forceStep.SubStep[nextForceStep.curSubGuideIndex];
                    return nextForceStep;
                }
                else
                {
                    if (nextForceStep.guideID > forceStep.ID)
                    {
                        nextForceStep = new CurGuideStep();
                        nextForceStep.guideID = forceStep.ID;
                        nextForceStep.guideStep = forceStep;
                        nextForceStep.force = true;
                        nextForceStep.curSubGuideIndex = 0;
                        nextForceStep.curSubGuideID = forceStep.SubStep[nextForceStep.curSubGuideIndex];
                        return nextForceStep;
                    }
                }
            }
        }
        return nextForceStep;
    }

    /// <summary>
    /// A running forced guide is kept. Only when none is active is a new one looked up for the
    /// player's current level, and nothing changes when no guide qualifies.
    /// </summary>
    public void ReadyForGuide()
    {
        _readyForGuide();
        if (null == topForceGuideStep || !topForceGuideStep.force)
        {
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            int level = playerProxy.level;
            CurGuideStep nextForceStep = _GetWillForceGuide(level); 

            if (null != nextForceStep)
            {
                topForceGuideStep = nextForceStep;
            }
        }
    }

    /// <summary>
    /// Advances the forced guide by one sub-step. While sub-steps remain, the record is updated if
    /// the sub-step just left has Remember set to 1, and GUIDE_OPEN shows the next one when
    /// showNext is true. After the last sub-step the guide ID is recorded and the guide cleared.
    /// Saving happens only for guides whose Force is 1. Example: with three sub-steps, index 2
    /// becomes 3, which equals the count, so the guide ends.
    /// </summary>
    public void ToNextForceSubGuide(bool showNext = true)
    {
        if (null != topForceGuideStep)
        {
            topForceGuideStep.curSubGuideIndex++;
            if (topForceGuideStep.curSubGuideIndex < topForceGuideStep.guideStep.SubStep.Count)
            {
                // curSubGuideID still holds the sub-step being left, so its Remember flag decides
                // whether leaving it counts as completing the guide.
                GuideSubStep subGuide = DBStore.instance.getGuideSubStep(topForceGuideStep.curSubGuideID);
                if (subGuide.Remember == 1)
                {
                    guideDataTable[forceGuideIDStrKey] = topForceGuideStep.guideID.ToString();
                    if (topForceGuideStep.guideID == FORCE_GUIDE_END_ID)
                    {
                        guideDataTable[forceGuideEndStrKey] = true;
                    }
                    if (topForceGuideStep.guideStep.Force == 1)
                    {
                        SaveGuideStepInfo();
                    }
                }
                // Updated only after the Remember check, because that check needs the previous ID.
                topForceGuideStep.curSubGuideID = topForceGuideStep.guideStep.SubStep[topForceGuideStep.curSubGuideIndex];
                if (showNext)
                {
                    SendNotification(GuideMediator.GUIDE_OPEN);
                }
            }
            else
            {
                guideDataTable[forceGuideIDStrKey] = topForceGuideStep.guideID.ToString();
                if (topForceGuideStep.guideID == FORCE_GUIDE_END_ID)
                {
                    guideDataTable[forceGuideEndStrKey] = true;
                }
                if (topForceGuideStep.guideStep.Force == 1)
                {
                    SaveGuideStepInfo();
                }
                topForceGuideStep = null;
            }
        }
    }

    /// <summary>
    /// True once ForceGuideEnd has been set true; false when the key is missing.
    /// </summary>
    public bool IsForeceEnd()
    {
        if (guideDataTable.ContainsKey(forceGuideEndStrKey))
        {
            return (bool)guideDataTable[forceGuideEndStrKey];
        }
        return false;
    }

    public bool IsNonForceEnd()
    {
        return false;
    }
    #endregion
    /// <summary>
    /// Serializes the whole record to JSON and stores it under the player's user ID: in PlayerPrefs
    /// on Android and iPhone, and in a file under Application.dataPath elsewhere. It then sends the
    /// same record to the server. Requires the player base info for the user ID.
    /// </summary>
    public void SaveGuideStepInfo()
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string userID = playerProxy.playerBaseInfo.userID.ToString();
        string jsonStr = guideDataTable.toJson();
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            PlayerPrefs.SetString("GuideData" + userID, jsonStr);
        }
        else
        {
            mGuideFilePath = Application.dataPath + "/" + userID + "GuideData";
            Debug.Log("mGuideFilePath " + mGuideFilePath);
            File.WriteAllText(mGuideFilePath, jsonStr);
        }
        SendReqRecordGuideBuffByKey();
        Debug.Log("jsonStr --->" + jsonStr);
    }

    #region 网络协议接口
    private List<int> mListMSGInterests ;
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        // Only a get-buffer ack with error code 0 and key GUIDE_DATA_ID loads the record.
        NetEventData data = notification.Body as NetEventData;
        if (notification.ID == MSG_ACK_GET_BUFF_BY_KEY && 0 == data.head.uMsgErrno)
        {
            NGAckKeyBuff buff = new NGAckKeyBuff();
            CommonFunc.ReadMSGByStream<NGAckKeyBuff>(buff,data.buf); 
            if (buff.key == GUIDE_DATA_ID)
            {
                HandleAckGetGuideData(buff); 
            }
        }
        if (notification.ID == MSG_ACK_KEY_BUFF && 0 == data.head.uMsgErrno)
        { 

        }
    }

    #region messages

    /// <summary>
    /// Rebuilds the record from defaults, then merges the server copy and the local copy. Server
    /// values are used only when the player is not flagged new, the buffer is not empty, the stored
    /// forced guide ID exists in the guide table and its OpenLV is not above the player's level.
    /// guideBack is set first so that the closing ReadyForGuide call can clear the non-forced
    /// dictionaries.
    /// </summary>
    public void HandleAckGetGuideData(NGAckKeyBuff keyBuff)
    {
        guideBack = true;
        InitGuideDataTable();
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (keyBuff.buff.Length > 0 && !isNewUserGuide)
        {
            NGTGuideData nGTGuideData = new NGTGuideData();
            CommonFunc.ReadMSGByStream<NGTGuideData>(nGTGuideData, keyBuff.buff); 
            //如果强引导ID有效
            if (DBStore.instance.GuideStepDic().ContainsKey((int)nGTGuideData.forceID))
            {
                GuideStep guideStep = DBStore.instance.getGuideStep((int)nGTGuideData.forceID);
                if (guideStep.OpenLV <= playerProxy.level)
                {
                    guideDataTable[forceGuideEndStrKey] = nGTGuideData.forceEnd == 1 ? true : false;
                    guideDataTable[forceGuideIDStrKey] = nGTGuideData.forceID.ToString();
                    guideDataTable[fightSkillsGuideStrKey] = new ArrayList();

                    // The lists are named out of step with their keys: arrayRheckList is NF_FUNC,
                    // arrayTipsList is NF_Hand and arrayFuncList is NF_Tips.
                    ArrayList arrayRheckList = (guideDataTable[nf_FuncsStrKey] as ArrayList);
                    ArrayList arrayTipsList = (guideDataTable[nf_HandsStrKey] as ArrayList);
                    ArrayList arrayFuncList = (guideDataTable[nf_TipsStrKey] as ArrayList);

                    // Server IDs are added as strings and skipped when already present, so
                    // duplicates in the buffer collapse into one entry.
                    for (int i = 0; i < nGTGuideData.nf_tips.Count; i++)
                    {
                        if (!arrayFuncList.Contains(nGTGuideData.nf_tips[i].ToString()))
                        {
                            arrayFuncList.Add(nGTGuideData.nf_tips[i].ToString());
                        }
                    }
                    for (int i = 0; i < nGTGuideData.nf_hands.Count; i++)
                    {
                        if (!arrayTipsList.Contains(nGTGuideData.nf_hands[i].ToString()))
                        {
                            arrayTipsList.Add(nGTGuideData.nf_hands[i].ToString());
                        }
                    }
                    for (int i = 0; i < nGTGuideData.nf_funcs.Count; i++)
                    {
                        if (!arrayRheckList.Contains(nGTGuideData.nf_funcs[i].ToString()))
                        {
                            arrayRheckList.Add(nGTGuideData.nf_funcs[i].ToString());
                        }
                    }
                    // Fight skill IDs go into the fresh list created above without a duplicate
                    // check, so they are kept exactly as sent.
                    for (int i = 0; i < nGTGuideData.fightSkills.Count; i++)
                    {
                        (guideDataTable[fightSkillsGuideStrKey] as ArrayList).Add(nGTGuideData.fightSkills[i].ToString());
                    }
                }
            }
        }
        string userID = playerProxy.playerBaseInfo.userID.ToString();
        Hashtable localGuideData = null;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // A new user's local record is deleted and the table reset again, so neither copy
            // survives; clearing the flag makes this happen only once.
            if (isNewUserGuide)
            {
                if(PlayerPrefs.HasKey("GuideData"+userID))
                {
                    PlayerPrefs.DeleteKey("GuideData"+userID);
                }
                InitGuideDataTable();
                isNewUserGuide = false;
            }
            if (PlayerPrefs.HasKey("GuideData" + userID)) 
            {
                string localGuideString = PlayerPrefs.GetString("GuideData" + userID);
                localGuideData = localGuideString.hashtableFromJson();
            }
        }
        else
        {
            mGuideFilePath = Application.dataPath + "/" + userID + "GuideData";

            if (isNewUserGuide)
            {
                if (File.Exists(mGuideFilePath)) File.Delete(mGuideFilePath);
                InitGuideDataTable();
                isNewUserGuide = false;
            }

            if (File.Exists(mGuideFilePath))
            {
                string localGuideString = File.ReadAllText(mGuideFilePath);
                localGuideData = localGuideString.hashtableFromJson();
            }
        }

        // Past FORCE_GUIDE_LEVEL the end flag is set on the table built so far.
        if (playerProxy.level > FORCE_GUIDE_LEVEL)
        {
            guideDataTable[forceGuideEndStrKey] = true;
        }
        // The local copy replaces the whole table only when its forced guide ID is higher, and is
        // then saved so the server receives it too. Example: server 101120 and local 101130 keep
        // the local record, while equal IDs keep the server-derived one. Convert.ToUInt32 of a
        // missing key gives 0.
        if (null != localGuideData && Convert.ToUInt32(localGuideData[forceGuideIDStrKey]) > Convert.ToUInt32(guideDataTable[forceGuideIDStrKey]))
        {
            guideDataTable = localGuideData;
            SaveGuideStepInfo();
        }
        // A forced guide that is already running is left alone; otherwise the next one is chosen
        // and the guide view is told to open.
        if (null == topForceGuideStep)
        {
            //强制引导
            ReadyForGuide();
            SendNotification(GuideMediator.GUIDE_OPEN);
        }

    }

    #endregion

    #endregion

    /// <summary>
    /// Clear must come first because Hashtable.Add throws on a key that is already present. The
    /// forced guide ID starts as the string "0", so every guide with a positive ID counts as not
    /// yet done.
    /// </summary>
    private void InitGuideDataTable()
    {
        guideDataTable.Clear();
        guideDataTable.Add(forceGuideIDStrKey, "0");
        guideDataTable.Add(forceGuideEndStrKey, false);
        guideDataTable.Add(nf_TipsStrKey, new ArrayList());
        guideDataTable.Add(nf_HandsStrKey, new ArrayList());
        guideDataTable.Add(nf_FuncsStrKey, new ArrayList());
        guideDataTable.Add(fightSkillsGuideStrKey, new ArrayList());
    }




    #region 协议发送
    public void SendReqGetGuideBuffByKey()
    {
        SendReqGetBuffByKey(GUIDE_DATA_ID);
    }
    //发送记录数据
    public void SendReqRecordGuideBuffByKey()
    {
        // Converts the record into the protocol message. forceEnd becomes 1 or 0 from the flag,
        // and 1 when the key is missing. Each string ID list is parsed to uint with duplicates
        // dropped; Convert.ToUInt32 throws on a non-numeric string.
        NGTGuideData nGTGuideData = new NGTGuideData();
        if (guideDataTable.ContainsKey(forceGuideEndStrKey))
        {
            nGTGuideData.forceEnd = (byte)((bool)guideDataTable[forceGuideEndStrKey]?1:0);
        }
        else
        {
            nGTGuideData.forceEnd = 1;
        }
        nGTGuideData.forceID = Convert.ToUInt32(guideDataTable[forceGuideIDStrKey]);
        ArrayList arrayRheckList = guideDataTable[nf_FuncsStrKey] as ArrayList;
        ArrayList arrayTipsList = guideDataTable[nf_HandsStrKey] as ArrayList;
        // As in HandleAckGetGuideData, arrayFuncList holds NF_Tips and arrayTipsList holds
        // NF_Hand.
        ArrayList arrayFuncList = guideDataTable[nf_TipsStrKey] as ArrayList;
        if (null != arrayFuncList)
        {
            foreach (string nf_tip in arrayFuncList)
            {
                uint tip = Convert.ToUInt32(nf_tip);
                if (!nGTGuideData.nf_tips.Contains(tip))
                {
                    nGTGuideData.nf_tips.Add(tip);
                }

            }
        }
        if (null != arrayTipsList)
        {
            foreach (string nf_hand in arrayTipsList)
            {
                uint hand = Convert.ToUInt32(nf_hand);
                if (!nGTGuideData.nf_hands.Contains(hand))
                {
                    nGTGuideData.nf_hands.Add(hand);
                }

            }
        }
        if (null != arrayRheckList)
        {
            foreach (string nf_func in arrayRheckList)
            {
                uint func = Convert.ToUInt32(nf_func);
                if (!nGTGuideData.nf_funcs.Contains(func))
                {
                    nGTGuideData.nf_funcs.Add(func);
                }

            }
        }
        ArrayList arrayFightSkillList = guideDataTable[fightSkillsGuideStrKey] as ArrayList;
        if (null != arrayFightSkillList)
        {
            foreach (string fightSkillStr in arrayFightSkillList)
            {
                uint fightSkill = Convert.ToUInt32(fightSkillStr);
                if (!nGTGuideData.fightSkills.Contains(fightSkill))
                {
                    nGTGuideData.fightSkills.Add(fightSkill);
                }
            }
        }
        // The stream is rewound before reading, so the copy starts at its first byte whatever
        // position serialization left it at.
        MemoryStream retStream = CommonFunc.GetMSGStream(nGTGuideData);
        byte[] buff = new byte[retStream.Length];
        retStream.Seek(0,SeekOrigin.Begin);
        retStream.Read(buff, 0, buff.Length);

        SendReqRecordBuffByKey(GUIDE_DATA_ID, buff);
    }

    /// <summary>
    /// Asks the server for the buffer stored under key; the matching ack is handled in HandleMSG.
    /// </summary>
    private void SendReqGetBuffByKey(uint key)
    { 
        NGReqAckKey req = new NGReqAckKey();
        req.key = key;
        MemoryStream ms = CommonFunc.GetMSGStream(req);
        Game.GetNetManager().SendProtocolToGS(ms, MSG_REQ_GET_BUFF_BY_KEY, 4);
        ms = null;
        req = null;
    }
    /// <summary>
    /// Stores buff under key on the server, with its length carried in a 16-bit field.
    /// </summary>
    private void SendReqRecordBuffByKey(uint key, byte[] buff)
    { 
        NGReqKeyBuff req = new NGReqKeyBuff();
        req.key = key;
        req.buffLen = (ushort)buff.Length;
        req.buff = buff;
        MemoryStream ms = CommonFunc.GetMSGStream(req);
        Game.GetNetManager().SendProtocolToGS(ms, MSG_REQ_KEY_BUFF, 4);
        ms = null;
        req = null;
    }
    #endregion

    /// <summary>
    /// True when the skill ID was already recorded as guided. Needs the record loaded first,
    /// because before InitGuideDataTable the list lookup yields null.
    /// </summary>
    public bool isSkillIDGuide(int skillID)
    {
        
        if ((guideDataTable[fightSkillsGuideStrKey] as ArrayList).Contains(skillID.ToString()))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Records a skill as guided only once; saving runs only for a new ID, so repeated calls do not
    /// resend the record.
    /// </summary>
    public void SaveSkillIDGuide(int skillID)
    {
        if (!(guideDataTable[fightSkillsGuideStrKey] as ArrayList).Contains(skillID.ToString()))
        {
            (guideDataTable[fightSkillsGuideStrKey] as ArrayList).Add(skillID.ToString());
            SaveGuideStepInfo();
        }
    }
}
