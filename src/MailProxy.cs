/*
 * Caches the player's mail on the client and keeps the postman indicator in step with it.
 * SendReqMailIDs asks for the ID list, HandleMailIDList requests details only for IDs not yet
 * cached, and HandleMailsInfo stores those details and clears them from newMailIDs. Server pushes
 * add IDs to newMailIDs, and operate replies mark cached mails read or received or remove them.
 * The handlers share mails, newMailIDs and the static MajorPostManHandle.isOpen, which is set true
 * or false from these collections.
 */
using System.Collections.Generic;
using SanGuo.Protocol;
using System.IO;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using System.Collections;

public class MailProxy : NetProxy
{
    public static string NAME = "MailProxy";

    public MailProxy() : base(NAME)
    {
        newMailIDs = new List<ulong>();
        mails = new Dictionary<ulong, NGTMailEntity>();
        mListMSGInterests = new List<int> { (int)PROTO_ID.PROTO_NG_ACK_MAIL_LIST, (int)PROTO_ID.PROTO_NG_ACK_MAIL_INFO, (int)PROTO_ID.PROTO_NG_ACK_SEND_MAIL,
            (int)PROTO_ID.PROTO_NG_NTY_UPDATE_MAIL, (int)PROTO_ID.PROTO_NG_ACK_OPERATE_MAIL };
    }

    public bool isRecvData = false;

    /// <summary>
    /// IDs the server has announced whose details are not yet cached; HandleMailsInfo removes an ID
    /// once it stores that mail.
    /// </summary>
    public List<ulong> newMailIDs;
    /// <summary>
    /// Mail details keyed by mail id.
    /// </summary>
    public Dictionary<ulong, NGTMailEntity> mails;

    private List<int> mListMSGInterests;

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_MAIL_LIST)
        {
            NetEventData data = notification.Body as NetEventData;
            HandleMailIDList(data);
        }
        if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_MAIL_INFO)
        {
            NetEventData data = notification.Body as NetEventData;
            HandleMailsInfo(data);
        }
        if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_SEND_MAIL)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data != null)
            {
                if (data.head.uMsgErrno == 0)
                {
                    // The reply is parsed, but listeners get only the notification ID, with no
                    // body.
                    NGAckSendMail msg = new NGAckSendMail();
                    CommonFunc.ReadMSGByStream<NGAckSendMail>(msg, data.buf);
                    this.SendNotification((int)PROTO_ID.PROTO_NG_ACK_SEND_MAIL); // send success                  
                }
            }
        }
        if (notification.ID == (int)PROTO_ID.PROTO_NG_NTY_UPDATE_MAIL)
        {
            NetEventData data = notification.Body as NetEventData;
            HandleNtyUpdateMail(data);
        }

        if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_OPERATE_MAIL)
        {
            NetEventData data = notification.Body as NetEventData;
            HandleOperateMail(data);
        }
    }
    /// <summary>
    /// Applies an operate reply to each cached, nonzero ID: delete removes it, read sets status 1
    /// and receive sets status 2. A mail whose tag has the matching delete bit is removed instead.
    /// Example: tag 48 holds both bits 16 and 32, so either read or receive removes it. IDs not in
    /// the cache are skipped.
    /// </summary>
    private void HandleOperateMail(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckOperateMail msg = new NGAckOperateMail();
                CommonFunc.ReadMSGByStream<NGAckOperateMail>(msg, data.buf);
                foreach (ulong id in msg.mails)
                {
                    if (id > 0)
                    {
                        if (mails.ContainsKey(id))
                        {
                            // An operation value outside the enum matches no case and leaves the
                            // mail unchanged.
                            switch ((MailOperateType)msg.operation)
                            {
                                case MailOperateType.kDelete:
                                    mails.Remove(id);
                                    break;
                                case MailOperateType.kRead:
                                    if ((mails[id].tag & (uint)MailTag.eDeleteOnRead) != 0)
                                    {
                                        mails.Remove(id);
                                    }
                                    else
                                    {
                                        mails[id].status = 1;
                                    }
                                    break;
                                case MailOperateType.kRecv:
                                    if ((mails[id].tag & (uint)MailTag.eDeleteOnRecv) != 0)
                                    {
                                        mails.Remove(id);
                                    }
                                    else
                                    {
                                        mails[id].status = 2;
                                    }
                                    break;
                            }
                        }
                    }
                }
				// Only mails is checked here, not newMailIDs, so the indicator closes even while
				// announced IDs are still pending.
				if(mails.Count==0){
					MajorPostManHandle postManHandle=MajorPostManHandle.GetMajorPostManHandle();
					if(postManHandle!=null){
						postManHandle.ClosePost();
						// The UI refresh is sent only when a postman handle exists, but isOpen is
						// cleared either way.
						Facade.SendNotification((int)CommandList.CMD_UPDATEUI_FORPOSTMAN);//update postMan Show
					}
					MajorPostManHandle.isOpen=false;
				}					
                this.SendNotification((int)PROTO_ID.PROTO_NG_ACK_OPERATE_MAIL);                              
            }
        }
    }
    private void HandleNtyUpdateMail(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGNtyUpdateMail msg = new NGNtyUpdateMail();
                CommonFunc.ReadMSGByStream<NGNtyUpdateMail>(msg, data.buf);
                // IDs arrive as long and are cast to ulong; zero and negative IDs are skipped.
                foreach (long id in msg.mailsID)
                {
                    if (id > 0)
                    {
                        if (!newMailIDs.Contains((ulong)id))
                        {
                            newMailIDs.Add((ulong)id);
                        }
						// Sent once per positive ID, including duplicates already in the list.
						Facade.SendNotification((int)CommandList.CMD_UPDATEUI_FORPOSTMAN);//update postMan Show
                    }
                }
                //update io
				MajorPostManHandle postManHandle=MajorPostManHandle.GetMajorPostManHandle();
				// Opened whenever the error code is zero, even if the message held no positive
				// IDs.
				if(postManHandle!=null){
					postManHandle.OpenPost();
				}
				MajorPostManHandle.isOpen=true;
            }
        }
    }

    private void HandleMailsInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckMailInfo msg = new NGAckMailInfo();
                CommonFunc.ReadMSGByStream<NGAckMailInfo>(msg, data.buf);
                foreach (NGTMailEntity m in msg.mails)
                {
                    // Mails with status bit 4 set are skipped entirely: they are not cached and
                    // their IDs stay in newMailIDs.
                    if ((m.status & 4u) == 0)
                    {
                        // An existing entry is replaced by the server's latest copy.
                        if (mails.ContainsKey(m.id))
                        {
                            mails[m.id] = m;
                        }
                        else
                        {
                            mails.Add(m.id, m);
                        }
                        if (newMailIDs.Contains(m.id))
                        {
                            newMailIDs.Remove(m.id);
                        }
                    }
                }
                // The indicator stays open while either collection has entries, so one pending
                // announced ID keeps it open.
                if(CheckMailUpdate()!=0){
					MajorPostManHandle postManHandle=MajorPostManHandle.GetMajorPostManHandle();
					if(postManHandle!=null){
						postManHandle.OpenPost();
					}
					MajorPostManHandle.isOpen=true;
				}else{
					MajorPostManHandle postManHandle=MajorPostManHandle.GetMajorPostManHandle();
					if(postManHandle!=null){
						postManHandle.ClosePost();
					}
					MajorPostManHandle.isOpen=false;
				}
                this.SendNotification((int)PROTO_ID.PROTO_NG_ACK_MAIL_INFO);
				Facade.SendNotification((int)CommandList.CMD_UPDATEUI_FORPOSTMAN);//update postMan Show
            }
        }
    }

    /// <summary>
    /// The ID list is parsed without checking uMsgErrno. Cached mails missing from the list are
    /// kept. Example: list {1,2,3} with cache {2} requests {1,3}.
    /// </summary>
    private void HandleMailIDList(NetEventData data)
    {
        if (data != null)
        {
            NGAckMailList msg = new NGAckMailList();
            CommonFunc.ReadMSGByStream<NGAckMailList>(msg, data.buf);
            List<ulong> reqIDs = new List<ulong>();
            foreach (ulong id in msg.mailsID)
            {
                if (!mails.ContainsKey(id))
                {
                    reqIDs.Add(id);
                }
            }
            if (reqIDs.Count > 0)
            {                
                SendReqMailInfos(reqIDs);
				//update io
				MajorPostManHandle postManHandle=MajorPostManHandle.GetMajorPostManHandle();
				if(postManHandle!=null){
					postManHandle.OpenPost();
				}
				MajorPostManHandle.isOpen=true;		
            }
            else
            {
                // With nothing to fetch, listeners get the mail-info notification at once and can
                // refresh from the cache.
                this.SendNotification((int)PROTO_ID.PROTO_NG_ACK_MAIL_INFO);
            }
        }
    }
    /// <summary>
    /// The sum of both counts. A pushed ID that is already cached is added to newMailIDs, so that
    /// mail can be counted twice.
    /// </summary>
    public int CheckMailUpdate()
    {
        int sum = 0;
        sum = newMailIDs.Count + mails.Count;
        return sum;
    }
    /// <summary>
    /// True under the same condition as CheckMailUpdate returning nonzero.
    /// </summary>
    public bool IsHaveMail()
    {
        int sum = newMailIDs.Count + mails.Count;
        if (sum > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// The request has no body; the reply goes to HandleMailIDList.
    /// </summary>
    public void SendReqMailIDs()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PROTO_ID.PROTO_NG_REQ_MAIL_LIST);
    }

    /// <summary>
    /// All IDs go in one request, and the reply is handled by HandleMailsInfo.
    /// </summary>
    public void SendReqMailInfos(List<ulong> mailIDs)
    {
        NGReqMailInfo msg = new NGReqMailInfo();
        msg.mailsID.AddRange(mailIDs);
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqMailInfo>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)PROTO_ID.PROTO_NG_REQ_MAIL_INFO);
        ms = null;
        msg = null;
    }
    /// <summary>
    /// The caller builds the message; nothing here changes local state until the reply.
    /// </summary>
    public void SendReqSendMail(NGReqSendMail msg)
    {
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqSendMail>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)PROTO_ID.PROTO_NG_REQ_SEND_MAIL);
        ms = null;
    }
    /// <summary>
    /// Sends one mail ID per request, while HandleOperateMail accepts replies that list several.
    /// </summary>
    public void SendReqOperateMail(MailOperateType type, ulong mailID)
    {
        NGReqOperateMail msg = new NGReqOperateMail();
        msg.mails.Add(mailID);
        msg.operation = (uint)type;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqOperateMail>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)PROTO_ID.PROTO_NG_REQ_OPERATE_MAIL);
        ms = null;
        msg = null;
    }

    public enum MailType
    {
        eSystem = 0,
        eUser = 1,
    }

    /// <summary>
    /// Each value is a single bit tested with a mask, so one tag can hold several of them.
    /// </summary>
    public enum MailTag
    {
        eTemplate = 8,
        eDeleteOnRead = 16,
        eDeleteOnRecv = 32
    }

    /// <summary>
    /// Matched against the reply's operation value in HandleOperateMail.
    /// </summary>
    public enum MailOperateType
    {
        kRead = 1,
        kRecv = 2,
        kDelete = 4
    }
}
