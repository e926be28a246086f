/*
 * Shows, in a tip window, the artifact whose id VIPProxy.mMainShowId holds, together with its
 * localized description. InitData looks the id up in ArtifactProxy.AllArtifactDic; an unknown id
 * is logged, clears the request fields and closes the window. Closing by CloseBtn clears the same
 * fields, so no request stays pending after the window goes.
 */
using UnityEngine;
using CALNEREN.Patterns;
using System;

using SanGuo.DB;

public class HRSceneTipEQWndComponent : MonoBehaviour 
{
    private ArtifactInheritItemWnd m_itemDetail;

	// Use this for initialization
	void Start ()
	{
        InitData();
	}
	
	// Update is called once per frame
    void Update()
    {
    }

    public void InitData()
    {
        m_itemDetail = PublicFunction.GetComponentByLocalPath<ArtifactInheritItemWnd>(gameObject, "Info");

        BoxCollider[] uiCollider = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider item in uiCollider)
        {
            UIEventListener uiDelegate = UIEventListener.Get(item.gameObject);
            uiDelegate.onClick = DealClickUIButton;
        }
 
        //查找神兵
        VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        int equipType = proxy.mMainShowId;
        int equipNum = proxy.mMainShowIdNum;
        UILabel lockText = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Text");

        ArtifactProxy mArtProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        if (mArtProxy.AllArtifactDic.ContainsKey(equipType))
        {
            // The description text is taken from DBStore's item record for the same id.
            lockText.text = Game.GetLanguageByKey(DBStore.instance.getItem(equipType).ItemDes);
            m_itemDetail.SetArtifact(mArtProxy.AllArtifactDic[equipType], 0.75f, false, false, false, 20, 0);
        }

        else
        {
            UnityEngine.Debug.LogWarning("未查找到神兵，id = " + equipType);
            // Resetting both ids to 0 before closing leaves no pending request in VIPProxy.
            proxy.mMainShowId = 0;
            proxy.mMainShowIdNum = 0;
            Game.GetUIManager().CloseWnd(PlayerTIPEQWnd.NAME);
        }
    }
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {

            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerTIPEQWnd.NAME);
            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            // Cleared after closing, matching the not-found path in InitData.
            proxy.mMainShowId = 0;
            proxy.mMainShowIdNum = 0;
        }
    }
}
