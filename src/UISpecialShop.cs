/*
 * Shows the special shop's countdown label and its NPC in the main scene. Initdata sets the NPC's
 * visibility from MallProxy and computes the seconds left on shop entry 2015 for players below a
 * VIP threshold. If the player's level meets the function's open level, it starts a once-a-second
 * tick that recounts the time. When the time runs out, the tick hides NPC15, clones Post/Fly and
 * hides this object. Setting EndTest runs the same end step from Update.
 */
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;

public class UISpecialShop : MonoBehaviour {
    private UILabel mLabel;
    /// <summary>
    /// Seconds left on the countdown; zero or below means it has ended.
    /// </summary>
    public long Lesstime;
    private MallProxy Mallproxys;
    private PlayerProxy proxy;
    private PlayerBaseInfo info;
    public bool EndTest;
    private GameObject MainSceneModel;

    // Use this for initialization
    void Start()
    {
        Initdata();
    }

    public void Initdata()
    {
        Mallproxys = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (MainSceneModel == null)
        {
            MainSceneModel = GameObject.Find("MainSceneModel");
        }
        if (MainSceneModel != null)
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "Post/NPC15");
            if (tran != null)
            {
                tran.gameObject.SetActive(Mallproxys.GetSpecialShopIsOpen());
            }
        }
        mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Time");
        uint now = (uint)Game.GetTimeManager().serverTime;
        proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy.playerBaseInfo;
        if (info.vipLevel < DBStore.instance.getSpeBase(3).Value)
        {
            if(Mallproxys.mSpecialShopList.ContainsKey(2015))
            {
                // Remaining = unRemianTimestamp + spe base 5 value - now; for example, 1000 + 600
                // - 1300 leaves 300. A missing entry gives 0, which hides the object.
                Lesstime = (long)Mallproxys.mSpecialShopList[2015].unRemianTimestamp
                    + DBStore.instance.getSpeBase(5).Value - now;
            }else
            {
                Lesstime = 0;
            }
            if (Lesstime > 0)
            {
                mLabel.text = PublicFunction.TransTimeSecondIntToString(Lesstime);
                gameObject.gameObject.SetActive(true);
            }
            else
            {
                gameObject.gameObject.SetActive(false);
            }
        }
        else
        {
            // At or above the VIP threshold no time is shown, but the object stays visible.
            mLabel.text = null;
            gameObject.gameObject.SetActive(true);
        }
        if (info.level >= DBStore.instance.getFunctionOpen(12).OpenLevel)
        {
            // The tick starts at once and repeats every second; below the open level the object is
            // hidden and no tick runs.
            InvokeRepeating("fiveSecondRun", 0f, 1);
        }
        else
        {
            gameObject.gameObject.SetActive(false);
        }
    }
    void Update()
    {
        // Code that sets EndTest runs the end sequence once, and the flag is reset afterwards.
        if (EndTest)
        {
            EndMove();
            gameObject.SetActive(false);
            EndTest = false;
        }
    }
    private void fiveSecondRun()
    {
        if (mLabel != null)
        {
            // Recounts only while time is left and the player is below the VIP threshold. A
            // missing entry keeps the previous Lesstime, which is still shown.
            if (Lesstime > 0 && info.vipLevel < DBStore.instance.getSpeBase(3).Value)
            {
                uint now = (uint)Game.GetTimeManager().serverTime;
                if (Mallproxys.mSpecialShopList.ContainsKey(2015))
                {
                    Lesstime = (long)Mallproxys.mSpecialShopList[2015].unRemianTimestamp
                        + DBStore.instance.getSpeBase(5).Value - now;
                }
                mLabel.text = PublicFunction.TransTimeSecondIntToString(Lesstime);
                if (Lesstime <= 0)
                {
                    EndMove();
                    gameObject.SetActive(false);
                }
            }
            // Once the threshold is reached, the label is blanked on every tick.
            if (info.vipLevel >= DBStore.instance.getSpeBase(3).Value)
            {
                mLabel.text = null;
            }
        }
    }

    /// <summary>
    /// 气球消失时的广播出现效果
    /// </summary>
    private void EndMove()
    {
        if (MainSceneModel == null)
        {
            MainSceneModel = GameObject.Find("MainSceneModel");
        }
        if (MainSceneModel == null)
            return;
        Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "Post/NPC15");
        Transform tran1 = PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "Post/Fly");
        if (tran == null)
            return;

        if (tran1 == null)
            return;
        // Hides NPC15 and shows a copy of Post/Fly under the same parent, destroyed 18 seconds
        // later; if MainSceneModel or either child is missing, nothing happens.
        tran.gameObject.SetActive(false);
        GameObject FlyDownClone = Instantiate(tran1.gameObject) as GameObject;
        FlyDownClone.transform.parent = tran1.transform.parent;
        FlyDownClone.transform.localScale = tran1.transform.localScale;
        FlyDownClone.transform.localPosition = tran1.transform.localPosition;
        FlyDownClone.SetActive(true);
        Destroy(FlyDownClone, 18);
    }
}
