/*
 * Drives a pop-up for a camp resource mine that offers two paid speed-up tiers and two mine type
 * choices. InitData fills labels from the mine speed and camp base tables, restarts the open
 * animation on both tier panels and picks which tier-1 button shows. Start routes every collider
 * click to DealClickUIButton, which dispatches on the clicked object's name to requests on the
 * owner window's proxy and then hides the window. A paid click stores its tier in mFlyShowSign,
 * which FlyShow later reads to play the card animations for the current resource slot. FlyShow
 * sets closebol so the close button is ignored until CloseThis clears it.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Globalization;
using UnityEngine;
public class HRUICampResEntry : MonoBehaviour
{
    /// <summary>
    /// Owner window; supplies the proxy, the current resource slot mMainResSignNow, the buff
    /// objects and CardCloseShow. It must be assigned before InitData or any click, since both
    /// dereference it.
    /// </summary>
    public HRSceneCampNewResWndComponent mHRSceneCampNewResWndComponent;
    private GameObject mUpLv;
    private GameObject mBtnStartCollect1;
    private GameObject mBtnStartCollectA;
    /// <summary>
    /// Set by InitData; the value 2 makes IsFullUpTime swap the tier-1 button for its alternate.
    /// </summary>
    public int mMainType = 1;
    public int mUpTime = 2;
    /// <summary>
    /// Stays 0 until a tier-1 or tier-2 purchase click sets it to 1 or 2; while it is 0, FlyShow
    /// plays no card animation.
    /// </summary>
    private int mFlyShowSign;
    /// <summary>
    /// True between FlyShow and CloseThis; while true, the CloseChoose button does not hide the
    /// window.
    /// </summary>
    private bool closebol;


    private void Start()
    {
        // Passing true includes colliders on inactive children, so buttons hidden at this point
        // still get the handler once they are shown.
        BoxCollider[] boxArray = base.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider collider in boxArray)
        {
            UIEventListener listener = UIEventListener.Get(collider.gameObject);
            // Assignment replaces any earlier onClick handler on that object rather than adding to
            // it.
            listener.onClick = new UIEventListener.VoidDelegate(this.DealClickUIButton);
        }
    }

    private void Update()
    {
    }

   public void InitData(int type)
    {
        // Nodes are looked up by path on every call, so the hierarchy under UpLv must keep these
        // names.
        mUpLv = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UpLv").gameObject;
        mBtnStartCollectA = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UpLv/Single_11/BtnStartCollectA").gameObject;
        mBtnStartCollect1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UpLv/Single_11/BtnStartCollect1").gameObject;
        UILabel RemainCount1 = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "UpLv/Single_11/RemainCount");
        UILabel RemainCount2 = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "UpLv/Single_22/RemainCount");
        UILabel Lb_Time1 = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "UpLv/Single_11/Label");
        UILabel Lb_Time2 = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "UpLv/Single_22/Label");
        // Re-enables the purchase colliders that DealClickUIButton disables on click, so a
        // reopened window is clickable again.
        PublicFunction.GetComponentByLocalPath<BoxCollider>(base.gameObject, "UpLv/Single_11/BtnStartCollect1").enabled = true;
        PublicFunction.GetComponentByLocalPath<BoxCollider>(base.gameObject, "UpLv/Single_22/BtnStartCollect2").enabled = true;
        PublicFunction.GetComponentByLocalPath<BoxCollider>(base.gameObject, "UpLv/Single_11/BtnStartCollectA").enabled = true;
        UILabel Lb_A = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "UpLv/Single_11/BtnStartCollectA/Label");
        UILabel Lb_2 = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "UpLv/Single_22/BtnStartCollect2/Label");
        // Hours shown are LastTime divided by 3600 and truncated by the int cast, e.g. 5400 gives
        // 1 and 7200 gives 2.
        Lb_Time1.text = string.Format(Game.GetLanguageByKey("CampMineTitle00029"), (int)((DBStore.instance.MineSpeedDic()[1].LastTime) / 3600f));
        Lb_Time2.text = string.Format(Game.GetLanguageByKey("CampMineTitle00029"), (int)(DBStore.instance.MineSpeedDic()[2].LastTime / 3600f));
        // Camp base entry 99 is parsed with the invariant culture so a '.' decimal reads the same
        // under any locale, then divided by 1000, e.g. "2500" shows 2.5. Both tiers show this same
        // value.
        RemainCount1.text = string.Format(Game.GetLanguageByKey("CampMineTitle00030"), float.Parse(DBStore.instance.getCampBase(99).Value, CultureInfo.InvariantCulture) / 1000);
        RemainCount2.text = string.Format(Game.GetLanguageByKey("CampMineTitle00030"), float.Parse(DBStore.instance.getCampBase(99).Value, CultureInfo.InvariantCulture) / 1000);
        mMainType = type;
        mUpTime = mHRSceneCampNewResWndComponent.proxy.freeUpLvtimeNum;
        mUpLv.SetActive(true);
        // Must come after the assignment of mMainType, which it reads.
        IsFullUpTime();
        // The parents of the time labels are the two tier panels, so both pop in again on each
        // InitData.
        showopenSitgn(Lb_Time1.transform.parent.gameObject);
        showopenSitgn(Lb_Time2.transform.parent.gameObject);
        // Captions show the count of the first price entry for each tier, the same count the click
        // handler checks and charges.
        Lb_A.text = string.Format(Game.GetLanguageByKey("CampMineTitle00031"), DBStore.instance.MineSpeedDic()[1].Price[0].count);
        Lb_2.text = string.Format(Game.GetLanguageByKey("CampMineTitle00031"), DBStore.instance.MineSpeedDic()[2].Price[0].count);
    }
    /// <summary>
    /// Replaces any TweenScale and TweenColor on obj with fresh ones so each call restarts the
    /// effect from its from values. Scale runs from 0.5 to 1 over 0.3 seconds along a curve that
    /// peaks at 1.2 at 79% of the duration, i.e. 0.5 + 0.5 × 1.2 = 1.1, before settling at 1; alpha
    /// runs from 0 to 1 over 0.2 seconds. With ignoreTimeScale false, both follow Time.timeScale.
    /// </summary>
    void showopenSitgn(GameObject obj)
    {
        Keyframe[] keys = new Keyframe[] { new Keyframe(0f, 0f), new Keyframe(0.79f, 1.2f), new Keyframe(1f, 1f) };
        keys[0].inTangent = 0;
        keys[0].outTangent = 1;
        keys[1].inTangent = 0.2f;
        keys[1].outTangent = 0.2f;
        keys[2].inTangent = -3.5f;
        keys[2].outTangent = -3.5f;
        AnimationCurve curve = new AnimationCurve(keys);
        TweenScale tw = obj.GetComponent<TweenScale>();
        if (tw != null)
            UnityEngine.Object.Destroy(obj.GetComponent<TweenScale>());
        tw = obj.AddComponent<TweenScale>();
        tw.from = new Vector3(0.5f, 0.5f, 0.5f);
        tw.to = Vector3.one;
        tw.duration = 0.3f;
        tw.ignoreTimeScale = false;
        tw.animationCurve = curve;

        TweenColor tween = obj.GetComponent<TweenColor>();
        if (tween != null)
            UnityEngine.Object.Destroy(obj.GetComponent<TweenColor>());
        tween = obj.AddComponent<TweenColor>();
        tween.from = new Color(1, 1, 1, 0);
        tween.to = new Color(1, 1, 1, 1);
        tween.duration = 0.2f;
        tween.ignoreTimeScale = false;
    }
    /// <summary>
    /// For type 2 shows BtnStartCollectA in place of BtnStartCollect1; any other type leaves both
    /// buttons as they are.
    /// </summary>
    private void IsFullUpTime()
    {
        if (mMainType == 2)
        {
            mBtnStartCollect1.SetActive(false);
            mBtnStartCollectA.SetActive(true);
        }
    }

    /// <summary>
    /// Dispatches on the clicked GameObject's name; names not matched below are ignored.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("Single_1"))
        {
            Game.GetAudioManager().PlayUIAudio(700015, 0);
            // A mine the proxy already has info for gets a type change; one it lacks is unlocked
            // with the chosen type.
            if (mHRSceneCampNewResWndComponent.proxy.mMineInfoDic.ContainsKey(mHRSceneCampNewResWndComponent.mMainResSignNow))
            {
                mHRSceneCampNewResWndComponent.proxy.SendReqChangeType(mHRSceneCampNewResWndComponent.mMainResSignNow, 1);
            }
            else
            {
                mHRSceneCampNewResWndComponent.proxy.SendReqUnlockMine(mHRSceneCampNewResWndComponent.mMainResSignNow, 1);
            }
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("LingKai1015036"));
            base.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("Single_2"))
        {
            Game.GetAudioManager().PlayUIAudio(700015, 0);
            if (mHRSceneCampNewResWndComponent.proxy.mMineInfoDic.ContainsKey(mHRSceneCampNewResWndComponent.mMainResSignNow))
            {
                mHRSceneCampNewResWndComponent.proxy.SendReqChangeType(mHRSceneCampNewResWndComponent.mMainResSignNow, 2);
            }
            else
            {
                mHRSceneCampNewResWndComponent.proxy.SendReqUnlockMine(mHRSceneCampNewResWndComponent.mMainResSignNow, 2);
            }
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("LingKai1015037"));
            base.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("CloseChoose"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // Skipped while the fly animation is running, until CloseThis resets the flag.
            if (!closebol)
            {
                base.gameObject.SetActive(false);
            }
        }
        else if (clickBtn.name.Equals("BtnStartCollect1") || clickBtn.name.Equals("BtnStartCollectA"))
        {
            // Both tier-1 buttons charge the first price of speed entry 1. When diamonds are
            // short, only an error sound plays and the window stays open.
            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, DBStore.instance.MineSpeedDic()[1].Price[0].count, false))
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);
                return;
            }
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // The diamond use is recorded before the speed-up request is sent.
            proxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_HIGH_LEVE_MINE, 1, DBStore.instance.MineSpeedDic()[1].Price[0].count);
            Game.GetAudioManager().PlayUIAudio(700015, 0);
            
            // Disabled to block a second paid click; InitData re-enables it.
            clickBtn.GetComponent<BoxCollider>().enabled = false;
            mHRSceneCampNewResWndComponent.proxy.ReqMineSpeedUp(mHRSceneCampNewResWndComponent.mMainResSignNow, 1);
            // Read by FlyShow to pick the animation for this purchase.
            mFlyShowSign = 1;
            base.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnStartCollect2"))
        {
            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, DBStore.instance.MineSpeedDic()[2].Price[0].count, false))
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);
                return;
            }
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            proxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_HIGH_LEVE_MINE, 1, DBStore.instance.MineSpeedDic()[2].Price[0].count);
            Game.GetAudioManager().PlayUIAudio(700015, 0);
            clickBtn.GetComponent<BoxCollider>().enabled = false;
            // If the mine's harvest is due, a harvest is requested before the tier-2 speed-up. Due
            // means harvesttime plus the level's DropRatio is at or before server time, e.g.
            // harvesttime 1000 with DropRatio 600 is due from server time 1600.
            if (mHRSceneCampNewResWndComponent.proxy.mNewCampResDataDic.ContainsKey(mHRSceneCampNewResWndComponent.mMainResSignNow))
            {
                NewCampResData itemData = mHRSceneCampNewResWndComponent.proxy.mNewCampResDataDic[mHRSceneCampNewResWndComponent.mMainResSignNow];
                MineProduction DBdata = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(itemData.id), (int)itemData.leve);
                if (itemData.harvesttime + DBdata.DropRatio <= (uint)Game.GetTimeManager().serverTime)
                {
                    mHRSceneCampNewResWndComponent.proxy.ReqMineHarvest(mHRSceneCampNewResWndComponent.mMainResSignNow);
                }
            }
            mHRSceneCampNewResWndComponent.proxy.ReqMineSpeedUp(mHRSceneCampNewResWndComponent.mMainResSignNow, 2);
            mFlyShowSign = 2;
            base.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Looks up the mine's type in the unlock table; an unknown id logs an error and returns type
    /// 1.
    /// </summary>
    private int GetTypeByMineid(UInt32 id)
    {
        if (DBStore.instance.MineUnlockDic().ContainsKey((int)id))
        {
            return DBStore.instance.MineUnlockDic()[(int)id].Type;
        }
        else
        {
            Debug.LogError("MineId Error id = " + id);
            return 1;
        }
    }

    //飞动画
    public void FlyShow()
    {
        // Copied once so every check below uses the same value.
        int FlyShowSign = mFlyShowSign;
        GameObject SpriteOne = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UpLv/Single_11").gameObject;
        GameObject SpriteTwo = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UpLv/Single_22").gameObject;
        // Makes CloseChoose ineffective until CloseThis runs.
        closebol = true;
        // Scene objects are found by name; a missing Res1 only logs a warning, and any missing
        // object's toggle is skipped by the null checks below.
        GameObject objResFab1 = GameObject.Find("Res1");
        GameObject objResFab2 = GameObject.Find("Res2");
        GameObject objResFab3 = GameObject.Find("Res3");
        if (objResFab1 == null)
        {
            UnityEngine.Debug.LogWarning("场景尚未加载出来");
        }
        // Slot 1 uses Res1 and mObjBuff1, slot 2 uses Res2 and mObjBuff2, and any other value uses
        // Res3 and mObjBuff3.
        if (mHRSceneCampNewResWndComponent.mMainResSignNow == 1)
        {
            if (objResFab1 != null)
            {
                // Deactivating then reactivating restarts the object so its enable-time behaviour
                // runs again.
                objResFab1.SetActive(false);
                objResFab1.SetActive(true);
            }
            // For sign 1 or 2 this branch ends up calling CardCloseShow for panel one, then panel
            // two, with the slot's buff object.
            if (FlyShowSign == 2)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteOne, false, mHRSceneCampNewResWndComponent.mObjBuff1);
            }
            if (FlyShowSign == 2)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteTwo, false, mHRSceneCampNewResWndComponent.mObjBuff1);
            }
            if (FlyShowSign == 1)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteOne, false, mHRSceneCampNewResWndComponent.mObjBuff1);
            }
            if (FlyShowSign == 1)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteTwo, false, mHRSceneCampNewResWndComponent.mObjBuff1);
            }
        }
        else if (mHRSceneCampNewResWndComponent.mMainResSignNow == 2)
        {
            if (objResFab2 != null)
            {
                objResFab2.SetActive(false);
                objResFab2.SetActive(true);
            }
            if (FlyShowSign == 2)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteOne, false, mHRSceneCampNewResWndComponent.mObjBuff2);
            }
            if (FlyShowSign == 2)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteTwo, false, mHRSceneCampNewResWndComponent.mObjBuff2);
            }
            if (FlyShowSign == 1)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteOne, false, mHRSceneCampNewResWndComponent.mObjBuff2);
            }
            if (FlyShowSign == 1)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteTwo, false, mHRSceneCampNewResWndComponent.mObjBuff2);
            }
        }
        else
        {
            if (objResFab3 != null)
            {
                objResFab3.SetActive(false);
                objResFab3.SetActive(true);
            }
            if (FlyShowSign == 2)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteOne, false, mHRSceneCampNewResWndComponent.mObjBuff3);
            }
            if (FlyShowSign == 2)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteTwo, false, mHRSceneCampNewResWndComponent.mObjBuff3);
            }
            if (FlyShowSign == 1)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteOne, false, mHRSceneCampNewResWndComponent.mObjBuff3);
            }
            if (FlyShowSign == 1)
            {
                mHRSceneCampNewResWndComponent.CardCloseShow(SpriteTwo, false, mHRSceneCampNewResWndComponent.mObjBuff3);
            }
        }
    }
    //关闭特效
    public void CloseThis() {
        // Ends the fly state started by FlyShow so the close button works again, then hides the
        // window.
        closebol = false;
        base.gameObject.SetActive(false);
    }
}
