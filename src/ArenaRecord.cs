/*
 * Lists arena battle results in a recycled wrap-content list and shows a scroll arrow while rows
 * remain below. A chosen result is passed to the owning ArenaWndComponent.
 */
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class ArenaRecord : MonoBehaviour 
{
    public PUIWrapContent m_resultWrapContent;
    public UIScrollView m_resultScrollView;
    public GameObject arrowsObj;

    private ArenaWndComponent m_arenaWndComponent;
    public ArenaWndComponent PropArenaWndComponent
    {
        set {
            this.m_arenaWndComponent = value;
        }
    }

    float localSViewY;
    int itemCount;
    void Update()
    {
        // The arrow is tracked only with more than five results.
        if (itemCount != 0 && itemCount > 5)
        {
            float nowLocalPy = m_resultScrollView.transform.localPosition.y;
            float limitLocalPy = 0;

            // With a start Y of 0 and 8 results, the limit is 52 + 2 × 100 = 252, and the arrow
            // hides once the scroll view's Y reaches 252.
            limitLocalPy = localSViewY + 52 + (itemCount - 6) * 100;
            arrowsObj.SetActive(nowLocalPy < limitLocalPy);
        }
    
    }

    public void InitResult()
    {
        ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;

        this.m_resultWrapContent.maxNum = arenaProxy.arenaResultInfos.Count;
        m_resultWrapContent.first = 0;
        m_resultWrapContent.updateItemCallback = initRankingItemData;
        m_resultWrapContent.Reset(true);

        itemCount = m_resultWrapContent.maxNum;

        this.m_resultScrollView.enabled = (m_resultWrapContent.maxNum) > 5;
        arrowsObj.SetActive(m_resultWrapContent.maxNum > 5);
        // Baseline for the arrow limit in Update, so InitResult must run first.
        localSViewY = m_resultScrollView.transform.localPosition.y;
    }

    // 根据index设置生成的数据
    void initRankingItemData(GameObject obj, int index)
    {
        ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;

        GameObject singleObj = obj.transform.GetChild(0).gameObject;

        ArenaSingleResultInfo asri = singleObj.GetComponent<ArenaSingleResultInfo>();

        asri.Init(arenaProxy.arenaResultInfos[index], this);
    }
    public void SeeResult(NGTArenaResult result) 
    {
        // m_arenaWndComponent must already be set through PropArenaWndComponent.
        m_arenaWndComponent.SeeResult(result);
    }
}
