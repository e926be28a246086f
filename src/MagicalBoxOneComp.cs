/*
 * Drives the result panel shown after a single box draw, with its draw-again and return buttons.
 * Init picks normal mode (type 1, silver) or rare mode, shows the first reward and the remaining
 * draws, and sets the cost through RefreshDiam. OnClickAgain checks the pending-request flag and
 * bag space on magicalBoxComp, then spends silver, diamonds, a free draw or a voucher, sends
 * HeroRecruitProxy.SendReqMagicalBox and hides this panel. OnClickReturn clears the reward,
 * requests fresh box info and brings back the main window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class MagicalBoxOneComp : MonoBehaviour
{
    public GameObject m_return;
    public GameObject m_again;
    public UILabel m_oneUse;
    public UILabel m_remainTimes;
    public GameObject cItem;
    public GameObject m_itemPrefab;
    public UILabel m_coin;
    /// <summary>
    /// Reward cell created by Init; both buttons later find it under cItem by its clone name and
    /// destroy it.
    /// </summary>
    GameObject m_itemClone;
    GameObject OneChooseObj;
    public MagicalBoxWndComponent magicalBoxComp;

    /// <summary>
    /// True when Init got type 1; selects the silver branch in RefreshDiam and OnClickAgain.
    /// </summary>
    bool isNomal;
    PlayerProxy playerProxy;
    /// <summary>
    /// Set by IsHaveVouchers on each RefreshDiam; OnClickAgain reads it to choose the voucher
    /// request.
    /// </summary>
    bool isHaveVouchers;
    int VouchersID;
    void Start()
    {
        UIEventListener.Get(m_again.gameObject).onClick = OnClickAgain;
        UIEventListener.Get(m_return.gameObject).onClick = OnClickReturn;
    }

    /// <summary>
    /// Fly origin is (-220, -20) for normal draws and (220, -20) for rare ones, ending at the
    /// reward cell; nothing happens without magicalBoxComp.
    /// </summary>
    public void FlyAni(bool isnomal)
    {
        if (magicalBoxComp != null)
        {
            if(isnomal)
            {
                magicalBoxComp.Fly(new Vector3(-220,-20,0),cItem.transform.localPosition);
            }
            else
            {
                magicalBoxComp.Fly(new Vector3(220, -20, 0), cItem.transform.localPosition);
            }
        }
    }

    /// <summary>
    /// Only itemList[0] is displayed, so the list must hold at least one entry; remaining time
    /// comes from the recruit proxy for the chosen mode.
    /// </summary>
    public void Init(int type, List<NGTMagicalBoxIdCount> itemList)
    {
        int time = 0;
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (type == 1)
        {
            isNomal = true;
            time = magicalBoxComp.recruitProxy.MagicalNomalRemainTime;
        }
        else
        {
            isNomal = false;
            time = magicalBoxComp.recruitProxy.MagicalRareRemainTime;
        }

        m_itemClone = NGUITools.AddChild(cItem, m_itemPrefab);
        m_itemClone.SetActive(true);
        m_itemClone.GetComponent<MagicalBoxItem>().Init(magicalBoxComp, (int)itemList[0].id, (int)itemList[0].count);
        if (isNomal)
        {
            m_remainTimes.text = string.Format(Game.GetLanguageByKey("Artifact00116"),time.ToString());
        }
        else
        {
            m_remainTimes.text = string.Format(Game.GetLanguageByKey("Artifact00110"),time.ToString());
        }

        RefreshDiam();
        // Coin label appears only in rare mode.
        m_coin.gameObject.SetActive(isNomal?false:true);
        // 元宝背景颜色 "[f9f3c9]是"  "[5ce10f]为颜色
        RoleBase BaseDB = DBStore.instance.getRoleBase(179);
        // Role base 179's value must parse as an integer or int.Parse throws.
        int count = int.Parse(BaseDB.Value);
        m_coin.text = "[f9f3c9]" + Game.GetLanguageByKey("Artifact00123") + "  [5ce10f]" + count;
    }
    /// <summary>
    /// Normal mode shows the Icon_2 sprite and oneUseN against silver; rare mode shows free-draw
    /// text with the icon hidden, or the voucher icon and owned count, or Icon_1 and oneUseR
    /// against diamonds. Costs the player can't cover get a red NGUI colour tag.
    /// </summary>
    public void RefreshDiam()
    {
        GameObject diamond = PublicFunction.FindChildByNameInTager(m_oneUse.gameObject, "diamond");
        IsHaveVouchers();
        if (isNomal)
        {
            diamond.GetComponent<UISprite>().spriteName = "Icon_2";
            if (diamond != null)
            {
                diamond.gameObject.SetActive(true);
            }
            if (playerProxy.silver >= magicalBoxComp.oneUseN)
            {
                m_oneUse.text = "[b]" + magicalBoxComp.oneUseN.ToString();
            }
            else
            {
                m_oneUse.text = "[b][ff0000]" + magicalBoxComp.oneUseN.ToString();
            }
        }
        else
        {
            if(magicalBoxComp.isFreeR)
            {
                m_oneUse.text = "[b][9bed53]" + Game.GetLanguageByKey("RecruitUI00000018");
                if (diamond != null)
                {
                    diamond.gameObject.SetActive(false);
                }
            }
            else
            {
                if (diamond != null)
                {
                    diamond.gameObject.SetActive(true);
                }
                if(isHaveVouchers)
                {
                    diamond.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    OneChooseObj = diamond.gameObject;
                    // Starts the voucher icon's rotation at once and repeats it every second until
                    // a button cancels it.
                    InvokeRepeating("InvockRepeadOnePlay", 0, 1);
                    Item VouchersItemDB = DBStore.instance.getItem(VouchersID);
                    diamond.GetComponent<UISprite>().spriteName = VouchersItemDB.ItemIcon;
                    PlayerBagProxy playerBag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                    m_oneUse.text = "[b]" + playerBag.GetItemCountByID(VouchersID).ToString();
                    // Voucher path returns early so the diamond price never replaces the voucher
                    // count.
                    return;
                } 
                else
                {
                    diamond.transform.localScale = new Vector3(1f, 1f, 1f);
                    diamond.GetComponent<UISprite>().spriteName = "Icon_1";
                }
                if (playerProxy.diamond >= magicalBoxComp.oneUseR)
                {
                    m_oneUse.text = "[b]" + magicalBoxComp.oneUseR.ToString();
                }
                else
                {
                    m_oneUse.text = "[b][ff0000]" + magicalBoxComp.oneUseR.ToString();
                }
            }
        }
    }
    /// <summary>
    /// Replays the TweenRotation on OneChooseObj from its start; the object must carry that
    /// component.
    /// </summary>
    void InvockRepeadOnePlay()
    {
        TweenRotation RotationTween = OneChooseObj.GetComponent<TweenRotation>();
        RotationTween.enabled = true;
        RotationTween.ResetToBeginning();
        RotationTween.PlayForward();
    }

    /// <summary>
    /// 是否有抽卡凭证
    /// </summary>
    void IsHaveVouchers()
    {
        // Voucher item ID comes from role base 222; the flag turns true if any bag entry with
        // client info has that ItemID.
        PlayerBagProxy playerBag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        RoleBase BaseDB = DBStore.instance.getRoleBase(222);
        VouchersID = int.Parse(BaseDB.Value);
        isHaveVouchers = false;

        foreach (PlayerBagProxy.PackItem pitem in playerBag.packItems.Values) 
        {
            if (pitem.clientInfo != null)
            {
                if (pitem.clientInfo.ItemID == VouchersID)
                {
                    isHaveVouchers = true;
                }
            }
        }
    }

    /// <summary>
    /// Nothing happens while magicalBoxComp.sendNews marks a request in flight or while the
    /// equipment bag is full. Each sending branch destroys the shown reward, sends the request,
    /// hides this panel and sets sendNews.
    /// </summary>
    void OnClickAgain(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (magicalBoxComp.sendNews == true)
        {
            return;
        }
        if (magicalBoxComp.IsBagFull(SANGUO_ITEM_TYPE.SANGUO_ITEM_EQUIP))
        {
            return;
        }
        if (IsInvoking("InvockRepeadOnePlay"))
        {
            CancelInvoke("InvockRepeadOnePlay");
        }
        if (isNomal)
        {
            // With SilverTotal below 1 the draw is refused with an error; short silver instead
            // opens a confirmation that calls HandleTwoSureNomal.
            if(magicalBoxComp.recruitProxy.SilverTotal<1)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(NotifyTypes.ErrorCodeWnd, Game.GetLanguageByKey("Artifact00112"));
            }
            else if (playerProxy.silver >= magicalBoxComp.oneUseN)
            {
                if(cItem.transform.FindChild("itemPrefab(Clone)")!=null)
                {
                    GameObject.DestroyImmediate(cItem.transform.FindChild("itemPrefab(Clone)").gameObject);
                }
                // Mode 1 is the normal draw; rare draws use mode 3, with second argument 1 only
                // when paid by voucher.
                HeroRecruitProxy.SendReqMagicalBox(1, 0);
                gameObject.SetActive(false);
                magicalBoxComp.sendNews = true;
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                //错误的回调二次确认
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00113"), magicalBoxComp.HandleTwoSureNomal);
            }
        }
        else
        {
            if(magicalBoxComp.isFreeR)
            {
                // Free-draw flag is cleared before sending so a second click cannot reuse it.
                magicalBoxComp.isFreeR = false;
                if (cItem.transform.FindChild("itemPrefab(Clone)") != null)
                {
                    GameObject.DestroyImmediate(cItem.transform.FindChild("itemPrefab(Clone)").gameObject);
                }
                HeroRecruitProxy.SendReqMagicalBox(3, 0);
                gameObject.SetActive(false);
                magicalBoxComp.sendNews = true;
            }
            else
            {
                if (!isHaveVouchers)
                {
                    if (playerProxy.diamond >= magicalBoxComp.oneUseR)
                    {
                        if (cItem.transform.FindChild("itemPrefab(Clone)") != null)
                        {
                            GameObject.DestroyImmediate(cItem.transform.FindChild("itemPrefab(Clone)").gameObject);
                        }
                        // Diamond spend is recorded with the player proxy before the request goes
                        // out.
                        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.MAGICALBOX_ONE, 1, magicalBoxComp.oneUseR);
                        magicalBoxComp.sendNews = true;
                        HeroRecruitProxy.SendReqMagicalBox(3, 0);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(1002);
                        // Short diamonds hand the price to HandleTwoSure instead of sending.
                        magicalBoxComp.HandleTwoSure(magicalBoxComp.oneUseR);
                    }
                }
                else
                {
                    if (cItem.transform.FindChild("itemPrefab(Clone)") != null)
                    {
                        GameObject.DestroyImmediate(cItem.transform.FindChild("itemPrefab(Clone)").gameObject);
                    }
                    magicalBoxComp.sendNews = true;
                    HeroRecruitProxy.SendReqMagicalBox(3, 1);
                    gameObject.SetActive(false);
                }
            }
        }
        // Reached after every branch past the two guards, including the refused and confirmation
        // ones.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Clears the reward, requests box info through HeroRecruitProxy, swaps back to the main
    /// window, calls HideBox(5) on the scene and stops the voucher rotation.
    /// </summary>
    void OnClickReturn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);

        if (cItem.transform.FindChild("itemPrefab(Clone)") != null)
        {
            GameObject.DestroyImmediate(cItem.transform.FindChild("itemPrefab(Clone)").gameObject);
        }

        HeroRecruitProxy.SendReqMagicalBoxInfo();
        this.gameObject.SetActive(false);
        magicalBoxComp.m_mainShowWnd.SetActive(true);
        magicalBoxComp.magicalSceneComp.HideBox(5);
        if (IsInvoking("InvockRepeadOnePlay"))
        {
            CancelInvoke("InvockRepeadOnePlay");
        }
    }
}
