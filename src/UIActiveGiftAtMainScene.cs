/*
 * Keeps a main scene online reward icon in step with the VIP proxy. Setup looks up the labels, the
 * proxy and the reward record, and Update retries that setup each frame until all are present.
 * Once ready, each frame checks whether server time has reached the last claim time plus the
 * reward's wait. DoRunTime then shows either a claimable state or the remaining seconds. When the
 * activity is over, the icon hides itself and the parent grid is re-laid out.
 */
using UnityEngine;
using ProtoBuf;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using SanGuo.DB;
public class UIActiveGiftAtMainScene:MonoBehaviour 
{

    private VIPProxy proxy;
    private ActiveReward activeReward;

    private UILabel mUILabel;
    private UISprite mSprite;
    private TweenRotation mbg;

	void Start () 
	{
        DoStartLatter();
	}

    private void DoStartLatter() //延时事件
    {
        mUILabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Label");
        mSprite = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Sprite");
        mbg = PublicFunction.GetComponentByLocalPath<TweenRotation>(gameObject, "bg");

        this.proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (this.proxy == null)
            return;

        // A zero reward id means the activity has ended, so the icon hides and the grid closes the
        // gap.
        if (proxy.nowOnlineRewardD == 0)
        {
            Debug.Log("活动已结束");
            this.gameObject.SetActive(false);
            this.transform.parent.GetComponent<UIGrid>().Reposition();
        }

        if (DBStore.instance.ActiveRewardDic().ContainsKey(proxy.nowOnlineRewardD))
        {
            activeReward = (DBStore.instance).getActiveReward(proxy.nowOnlineRewardD);
            DoRunTime((Game.GetTimeManager().serverTime >= proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time));           
        }
        else
        {
            Debug.LogWarning("proxy.nowOnlineRewardD 异常 = " + proxy.nowOnlineRewardD);
        }
    }

	void Update ()
	{
        if (this.proxy != null)
        {
            if (this.proxy.mNGAckOnlineRewardBaseInfo != null && Game.GetTimeManager() != null && activeReward != null)
            {
                // The reward record is refreshed only when the current id exists in the table;
                // otherwise the previous record is kept.
                if (DBStore.instance.ActiveRewardDic().ContainsKey(proxy.nowOnlineRewardD))
                {
                    activeReward = (DBStore.instance).getActiveReward(proxy.nowOnlineRewardD);
                }
                DoRunTime((Game.GetTimeManager().serverTime >= proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time));
            }
            else
            {
                // Setup errors here are caught and ignored, so the next frame simply tries again.
                try
                {
                    DoStartLatter();
                }
                catch 
                {
                }              
            }                   
        }
        else
        {
            try
            {
                DoStartLatter();
            }
            catch 
            {
            }
        }
	}

    private void DoRunTime(bool bol)
    {       
        if(proxy.isOverActGift()||proxy.nowOnlineRewardD==0)
        {
            // The activeSelf check makes the hide and grid reposition happen once.
            if (!gameObject.activeSelf)
                return;
            Debug.Log("活动已结束");
            this.gameObject.SetActive(false);
            this.transform.parent.GetComponent<UIGrid>().Reposition();
            return;
        }

        mSprite.gameObject.SetActive(bol);
        mbg.enabled = bol;

        if (bol)
        {
            mUILabel.text = Game.GetLanguageByKey("ActiviteReward00001");
        }
        else
        {
            // Remaining seconds until the reward is ready. Example: last claim 1000, wait 300 and
            // server time 1200 show 100 seconds, formatted.
            mUILabel.text = PublicFunction.TransTimeSecondIntToString(proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time - (uint)Game.GetTimeManager().serverTime);
        }       
    }
}
