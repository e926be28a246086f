using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using CALNEREN.Interfaces;

/// <summary>
/// Shows the result of a ten treasure-box draw (silver or diamond) and handles drawing ten
/// again or returning to the main box panel. Another draw may be asked for once the box's fly-out
/// ends.
/// </summary>
public class MagicalBoxTenComp : MonoBehaviour
{
    public GameObject m_return;
    public GameObject m_again;
    public UILabel m_tenUse;
    public UILabel m_remainTimes;
    public GameObject cItem;
    public GameObject m_itemPrefab;
    public MagicalBoxWndComponent magicalBoxComp;

    // 一行5个
    private const int ROW_NUM = 5;
    private const float ITEM_SPACE_X = 150f;
    private const float ITEM_SPACE_Y = 180f;

    private List<GameObject> m_itemClones = new List<GameObject>();
    bool isNomal;
    PlayerProxy playerProxy;

    void Start()
    {
        UIEventListener.Get(m_again.gameObject).onClick = OnClickAgain;
        UIEventListener.Get(m_return.gameObject).onClick = OnClickReturn;
    }

    /// <summary>
    /// type 2 is the silver ten draw; 4 and 5 (first free) the diamond ten draw.
    /// </summary>
    public void Init(int type, List<NGTMagicalBoxIdCount> itemList)
    {
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        isNomal = type == 2;
        DestroyItems();
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject item = NGUITools.AddChild(cItem, m_itemPrefab);
            item.transform.localPosition = new Vector3((i % ROW_NUM - (ROW_NUM - 1) * 0.5f) * ITEM_SPACE_X, (0.5f - i / ROW_NUM) * ITEM_SPACE_Y, 0f);
            item.SetActive(true);
            item.GetComponent<MagicalBoxItem>().Init(magicalBoxComp, (int)itemList[i].id, (int)itemList[i].count);
            m_itemClones.Add(item);
        }

        if (isNomal)
        {
            m_remainTimes.text = string.Format(Game.GetLanguageByKey("Artifact00116"), magicalBoxComp.recruitProxy.MagicalNomalRemainTime.ToString());
        }
        else
        {
            m_remainTimes.text = string.Format(Game.GetLanguageByKey("Artifact00110"), magicalBoxComp.recruitProxy.MagicalRareRemainTime.ToString());
        }
        RefreshDiam();
        magicalBoxComp.Fly(new Vector3(isNomal ? -220 : 220, -20, 0), cItem.transform.localPosition);
    }

    /// <summary>
    /// The fly-out has ended: another draw may be asked for.
    /// </summary>
    public void SetItemActive()
    {
        magicalBoxComp.sendNews = false;
    }

    /// <summary>
    /// Price of ten more: red when the silver or diamonds are short; the replacement items when
    /// the diamond draw has them.
    /// </summary>
    public void RefreshDiam()
    {
        if (isNomal)
        {
            m_tenUse.text = (playerProxy.silver >= magicalBoxComp.tenUseN ? "[b]" : "[b][ff0000]") + magicalBoxComp.tenUseN;
        }
        else if (magicalBoxComp.GetBagNum() > 0)
        {
            m_tenUse.text = "[b]" + magicalBoxComp.GetBagNum();
        }
        else
        {
            m_tenUse.text = (playerProxy.diamond >= magicalBoxComp.tenUseR ? "[b]" : "[b][ff0000]") + magicalBoxComp.tenUseR;
        }
    }

    void OnClickAgain(GameObject obj)
    {
        if (isNomal)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (magicalBoxComp.sendNews || magicalBoxComp.IsBagFull(10))
            {
                return;
            }
            // SilverTotal is the number of silver draws left.
            if (magicalBoxComp.recruitProxy.SilverTotal < 10)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(NotifyTypes.ErrorCodeWnd, Game.GetLanguageByKey("Artifact00112"));
            }
            else if (playerProxy.silver >= magicalBoxComp.tenUseN)
            {
                DestroyItems();
                HeroRecruitProxy.SendReqMagicalBox(2, 0);
                magicalBoxComp.sendNews = true;
                gameObject.SetActive(false);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00113"), magicalBoxComp.HandleTwoSureNomal);
            }
        }
        else
        {
            // The main panel's diamond ten draw: first free, replacement items, then diamonds.
            magicalBoxComp.OnClickRareTen(obj);
            if (magicalBoxComp.sendNews)
            {
                DestroyItems();
                gameObject.SetActive(false);
            }
        }
    }

    void OnClickReturn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        DestroyItems();
        HeroRecruitProxy.SendReqMagicalBoxInfo();
        gameObject.SetActive(false);
        magicalBoxComp.m_mainShowWnd.SetActive(true);
        magicalBoxComp.magicalSceneComp.HideBox(5);
    }

    void DestroyItems()
    {
        foreach (GameObject item in m_itemClones)
        {
            GameObject.DestroyImmediate(item);
        }
        m_itemClones.Clear();
    }
}
