/*
 * Shows how many of a hero's star-up item the player holds and lets the player convert a shared
 * source item into it, once or up to ten times per request. Refresh reads the star table row for
 * the hero's current star and takes its first required item. It reads that item's count from the
 * player's bag, fills the progress label and slider, and rebuilds the destination and source
 * icons. It hides the object and returns false when the star row has no required item or no
 * conversion rule exists for that item. The fields wnFragCount, wnFragConvert and lastFragCount
 * carry values into the button handlers and into the next Refresh, so Refresh must run before the
 * buttons are used.
 */
using System;
using SanGuo.DB;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class HeroFragTransComponent : MonoBehaviour
{
    public GameObject oneTransBtn;
    public GameObject tenTransBtn;
    public GameObject srcNode;
    public GameObject destNode;
    public UISlider fragSlider;
    public UILabel fragProgressLabel;
    /// <summary>
    /// Inspector default id for the source item; Refresh replaces it with the Value of HeroBase row
    /// 42 when that row exists.
    /// </summary>
    public int wnHeroFragTid = 400338;

    private HeroBaseInfo heroInfo;
    public GameObject closeBtn;
    public UISprite bgSprite;
    private int wnFragCount;
    private int wnFragConvert;
    private GameObject srcIcon;
    private GameObject destIcon;
    /// <summary>
    /// Count shown on the destination icon after the last Refresh; it is the starting number of the
    /// change animation.
    /// </summary>
    private int lastFragCount;

    private void Start()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject go)
            {
                Game.GetAudioManager().PlayUIAudio(700039, 0.0f);
                Game.GetUIManager().CloseWnd(HeroFragConvertWnd.NAME, false);
            };
        }

        if (bgSprite != null)
        {
            UIEventListener.Get(bgSprite.gameObject).onClick = delegate (GameObject go)
            {
                Game.GetAudioManager().PlayUIAudio(700039, 0.0f);
                Game.GetUIManager().CloseWnd(HeroFragConvertWnd.NAME, false);
            };
        }
    }

    /// <summary>
    /// heroInfo supplies the hero id and star. When change is true, the counts update with an
    /// animation, as after a conversion; when false, they update at once.
    /// </summary>
    public bool Refresh(RecruitHero heroInfo, bool change)
    {
        HeroBase wnHeroBaseInfo = DBStore.instance.getHeroBase(42);
        if (wnHeroBaseInfo != null)
        {
            wnHeroFragTid = (int)wnHeroBaseInfo.Value;
        }

        HeroStar heroStarDB = DBStore.instance.getHeroStarbyHeroIDAndStar(heroInfo.HeroDB.HeroID, heroInfo.Star);
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

        // starNeedTid stays 0 when the star row or its item list is missing, and the conversion
        // lookup later uses that value.
        int starNeedTid = 0;
        int curFragCount = 0;
        int convert = 0;
        bool findDestIcon = false;
        bool fullStar = false;
        // A missing star row leaves this null and reaches the 0/0 branch below.
        var giftItemClient = heroStarDB != null ? heroStarDB.GiftItemClient : null;

        if (heroStarDB != null)
        {
            if (heroStarDB.GiftItemClient.Count > 0)
            {
                starNeedTid = heroStarDB.GiftItemClient[0].id;
                if (DBStore.instance.getItem(starNeedTid) != null)
                {
                    // Items of type 4 are counted from the hero fragment store and shown with a
                    // debris icon; every other type is counted from the normal pack.
                    if (DBStore.instance.getItem(starNeedTid).ItemType != 4)
                    {
                        if (bagProxy.packItems.ContainsKey((uint)starNeedTid))
                        {
                            curFragCount = (int)bagProxy.packItems[(uint)starNeedTid].serverInfo.count;
                        }
                        else
                        {
                            curFragCount = 0;
                        }
                    }
                    else   // 武将碎片
                    {
                        findDestIcon = true;
                        if (bagProxy.heroFragmentItems.ContainsKey((uint)starNeedTid))
                        {
                            curFragCount = (int)bagProxy.heroFragmentItems[(uint)starNeedTid].serverInfo.count;
                        }
                        else
                        {
                            curFragCount = 0;
                        }
                    }

                    // A positive required count gives a progress ratio, so 30 held of 50 shows
                    // "30/50" with the slider at 0.6. A zero count only shows what is held and
                    // fills the slider.
                    if(giftItemClient[0].count > 0)
                    {
                        convert = heroStarDB.GiftItemClient[0].count;
                        fragProgressLabel.text = string.Format("[b]{0}/{1}", curFragCount, convert);
                        fragSlider.value = (float)curFragCount / convert;
                        fullStar = true;
                    }
                    else
                    {
                        if(curFragCount > 0)
                        {
                            fragProgressLabel.text = string.Format("[b]{0}", curFragCount);
                        }
                        else
                        {
                            fragProgressLabel.text = string.Empty;
                        }  
                        fragSlider.value = 1;
                    }
                }
                else
                {
                    // An item id with no item row shows 0/0 and sets fullStar, so the max-star
                    // text below is not applied.
                    fragProgressLabel.text = "[b]0/0";
                    fragSlider.value = 1;
                    fullStar = true;
                }
            }                    
        }
        else
        {
            fragProgressLabel.text = "[b]0/0";
            fragSlider.value = 1;
        }

        // When fullStar is still false and the hero is at or above its max star, the label shows
        // the HeroUI000081 text instead.
        if (!fullStar && heroInfo.Star >= DBStore.instance.getHero(heroInfo.HeroDB.HeroID).MaxStar)
        {
            fragProgressLabel.text = Game.GetLanguageByKey("HeroUI000081");
            fragSlider.value = 1;
        }

        // The old destination icon is destroyed before the early return below, so a hidden
        // component does not keep a stale icon.
        if (destIcon != null)
        {
            UnityEngine.Object.Destroy(destIcon);
            destIcon = null;
        }
        // A missing star row or an empty item list hides the component and returns false to the
        // caller.
        if (giftItemClient == null || giftItemClient.Count == 0)
        {
            this.gameObject.SetActive(false);
            return false;
        }
        if (findDestIcon)
        {
            // Every path reaching here has a non-empty GiftItemClient.
            destIcon = Game.GetResourceManager().GetIconByKey(destIcon, heroStarDB.GiftItemClient[0].id, IconType.HeroDebrisIcon, 10, IconSize.Thick);
        }
        else
        {
            destIcon = Game.GetResourceManager().GetIconByKey(destIcon, heroStarDB.GiftItemClient[0].id, IconType.ItemIcon, 10, IconSize.Thick);
        }

        destIcon.transform.parent = destNode.transform;
        destIcon.transform.localPosition = Vector3.zero;
        destIcon.transform.localScale = Vector3.one;

        // The icon first shows the count from the previous Refresh. A TimeDelay then switches it
        // to the new count after 0.25 seconds while the node's scale tween replays. Each animated
        // Refresh adds another TimeDelay component.
        if (change)
        {
            destIcon.GetComponent<UIIconManager>().SetIconQuantity(lastFragCount.ToString());
            TimeDelay transFragTimeDelay = this.gameObject.AddComponent<TimeDelay>();
            transFragTimeDelay.Init(0.25f,
                delegate ()
                {
                    destIcon.GetComponent<UIIconManager>().SetIconQuantity(curFragCount.ToString());
                    lastFragCount = curFragCount;
                }
            );
            destNode.GetComponent<TweenScale>().enabled = true;
            destNode.GetComponent<TweenScale>().ResetToBeginning();
        }
        else
        {
            destIcon.GetComponent<UIIconManager>().SetIconQuantity(curFragCount.ToString());
            // Storing the count here lets the next animated Refresh start from it.
            lastFragCount = curFragCount;
        }

        if (srcIcon != null)
        {
            UnityEngine.Object.Destroy(srcIcon);
            srcIcon = null;
        }
        // The source icon is rebuilt on every Refresh, and its held count is read from the normal
        // pack only.
        srcIcon = Game.GetResourceManager().GetIconByKey(srcIcon, wnHeroFragTid, IconType.ItemIcon, 10, IconSize.Thick);
        srcIcon.transform.parent = srcNode.transform;
        srcIcon.transform.localPosition = Vector3.zero;
        srcIcon.transform.localScale = Vector3.one;

        if (bagProxy.packItems.ContainsKey((uint)wnHeroFragTid))
        {
            wnFragCount = (int)bagProxy.packItems[(uint)wnHeroFragTid].serverInfo.count;
        }
        else
        {
            wnFragCount = 0;
        }
	
        // The conversion rule is keyed by the destination item id. Without a rule the component
        // hides and returns false, even though both icons have already been built.
        FragConvert fragConvert = DBStore.instance.getFragConvert(starNeedTid);
        if (fragConvert != null)
        {
            // Cost in source items for one destination item; both button handlers read it when
            // clicked.
            wnFragConvert = fragConvert.Convert;
            srcIcon.GetComponent<UIIconManager>().SetIconQuantity(wnFragCount.ToString());
            if (change)
            {
                srcNode.GetComponent<TweenScale>().enabled = true;
                srcNode.GetComponent<TweenScale>().ResetToBeginning();
            }
        }
        else
        {
            this.gameObject.SetActive(false);
            return false;
        }

        if (oneTransBtn != null)
        {
            // The handlers are reassigned on every Refresh, so they use this call's starNeedTid.
            // They read wnFragCount and wnFragConvert at click time.
            UIEventListener.Get(oneTransBtn.gameObject).onClick = delegate(GameObject go)
            {
                Game.GetAudioManager().PlayUIAudio(700039, 0.0f);
                // One conversion is sent only if the held source count covers one cost; otherwise
                // a text tip is shown and nothing is sent.
                if (wnFragConvert <= wnFragCount)
                {
                    HeroProxy.SendReqChangeFragConvert(starNeedTid, 1);
                }
                else
                {
                    ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FragConvert06"));
                }
            };
        }

        if (tenTransBtn != null)
        {
            UIEventListener.Get(tenTransBtn.gameObject).onClick = delegate(GameObject go)
            {
                Game.GetAudioManager().PlayUIAudio(700039, 0.0f);
                if (wnFragConvert <= wnFragCount)
                {
                    // Integer division gives the number of whole conversions the player can
                    // afford: 25 held at a cost of 3 gives 8, and 40 held at a cost of 3 gives 13,
                    // which is capped to 10 below.
                    int maxCount = Mathf.FloorToInt(wnFragCount / wnFragConvert);

                    if (maxCount > 10)
                    {
                        maxCount = 10;
                    }
                    HeroProxy.SendReqChangeFragConvert(starNeedTid, maxCount);
                }
                else
                {
                    ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FragConvert06"));
                }
            };
        }

        return true;
    }
}
