using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// View of the mail window: the mails MailProxy holds, newest first, each row with its sender,
/// title and date and whether it carries attachments to claim or is unread. A system mail opens in the prize
/// view (its attachments and the claim button), a player's mail in the read view, where delete asks
/// first; the write button opens the compose view. The read panel keeps a reference to it.
/// </summary>
public class PlayerMailWndComponent : MonoBehaviour
{
    public GameObject closeBtn;
    public GameObject writeBtn;
    public UILabel emptyLabel;
    public PUIWrapContent wrap;
    public PrizeMailItemComponent prizeMailItem;
    public ReadMailWndComponent readMail;
    public WriteMailWndComponent writeMail;

    private List<NGTMailEntity> mMailList = new List<NGTMailEntity>();

    void Start()
    {
        UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
        UIEventListener.Get(writeBtn).onClick = OnClickWriteBtn;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(readMail.delateWnd, "sureBtn").gameObject).onClick = OnClickDelateSureBtn;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(readMail.delateWnd, "cancelBtn").gameObject).onClick = OnClickDelateCancelBtn;
    }

    /// <summary>
    /// The window as it opens: the list, and none of the views.
    /// </summary>
    public void Init()
    {
        prizeMailItem.gameObject.SetActive(false);
        readMail.gameObject.SetActive(false);
        readMail.delateWnd.SetActive(false);
        writeMail.gameObject.SetActive(false);
        ShowMails();
    }

    /// <summary>
    /// The list as the proxy holds it now.
    /// </summary>
    public void ShowMails()
    {
        MailProxy proxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
        mMailList = new List<NGTMailEntity>(proxy.mails.Values);
        mMailList.Sort(CompareMail);
        emptyLabel.text = mMailList.Count == 0 ? Game.GetLanguageByKey("MailUI0001") : string.Empty;
        PublicFunction.SetPUIWrapContent(wrap, true, mMailList.Count, PUIWrapContent.ShowType.UpDown, OnClickMail, InitMailItem);
    }

    /// <summary>
    /// Newest first.
    /// </summary>
    private int CompareMail(NGTMailEntity a, NGTMailEntity b)
    {
        return b.time.CompareTo(a.time);
    }

    private void InitMailItem(GameObject item, int index)
    {
        NGTMailEntity mail = mMailList[index];
        string sender;
        string title;
        string body;
        ReadMailText(mail, out sender, out title, out body);
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Sender").text = "[b]" + sender;
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Title").text = "[b]" + title;
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Date").text = "[b]" + CommonDefine.SeverTimeCDate((long)mail.time).ToString("yyyy/MM/dd");
        // Status 2: the attachments have been claimed.
        PublicFunction.GetComponentByLocalPath<Transform>(item, "Prize").gameObject.SetActive(mail.attachs.Count > 0 && mail.status != 2);
        PublicFunction.GetComponentByLocalPath<Transform>(item, "New").gameObject.SetActive(mail.status == 0);
    }

    /// <summary>
    /// Sender, title and text of a mail: a system mail names language keys (a template mail those
    /// of its Email row), a player's mail holds them as written.
    /// </summary>
    private void ReadMailText(NGTMailEntity mail, out string sender, out string title, out string body)
    {
        if (mail.type == (uint)MailProxy.MailType.eSystem && (mail.tag & (uint)MailProxy.MailTag.eTemplate) != 0)
        {
            NGTMailTemplate sysMail = new NGTMailTemplate();
            CommonFunc.ReadMSGByStream<NGTMailTemplate>(sysMail, mail.info);
            Email emailTemplateInfo = DBStore.instance.getEmail((int)sysMail.templateID);
            sender = emailTemplateInfo != null ? Game.GetLanguageByKey(emailTemplateInfo.SenderName) : string.Empty;
            title = emailTemplateInfo != null ? Game.GetLanguageByKey(emailTemplateInfo.Titile) : string.Empty;
            body = string.Empty;
            return;
        }
        NGTMailText text = new NGTMailText();
        CommonFunc.ReadMSGByStream<NGTMailText>(text, mail.info);
        if (mail.type == (uint)MailProxy.MailType.eSystem)
        {
            sender = Game.GetLanguageByKey(text.senderName);
            title = Game.GetLanguageByKey(text.title);
        }
        else
        {
            sender = text.senderName;
            title = text.title;
        }
        body = text.body;
    }

    /// <summary>
    /// A system mail opens in the prize view; a player's mail in the read view, and an unread one is
    /// marked read.
    /// </summary>
    private void OnClickMail(GameObject go)
    {
        int index = wrap.GetIndex(go);
        if (index < 0 || index >= mMailList.Count)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        NGTMailEntity mail = mMailList[index];
        if (mail.type == (uint)MailProxy.MailType.eSystem)
        {
            prizeMailItem.gameObject.SetActive(true);
            // The last mail claimed closes the window once its rewards have flown to the bag.
            prizeMailItem.lastOver = mMailList.Count == 1;
            prizeMailItem.ShowMailItem(mail);
            return;
        }
        string sender;
        string title;
        string body;
        ReadMailText(mail, out sender, out title, out body);
        readMail.gameObject.SetActive(true);
        readMail.ShowReadMail(mail, this);
        readMail.senderName.text = "[b]" + sender;
        readMail.theme.text = "[b]" + title;
        readMail.content.text = "[b]" + body;
        if (mail.status == 0)
        {
            MailProxy proxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
            proxy.SendReqOperateMail(MailProxy.MailOperateType.kRead, mail.id);
        }
    }

    private void OnClickDelateSureBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        readMail.delateWnd.SetActive(false);
        readMail.gameObject.SetActive(false);
        MailProxy proxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
        proxy.SendReqOperateMail(MailProxy.MailOperateType.kDelete, readMail.mailInfo.id);
    }

    private void OnClickDelateCancelBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        readMail.delateWnd.SetActive(false);
    }

    private void OnClickWriteBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        writeMail.gameObject.SetActive(true);
    }

    private void OnClickCloseBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PlayerMailWnd.NAME);
    }
}
