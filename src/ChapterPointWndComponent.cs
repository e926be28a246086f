/*
 * Shows one chapter's scene points for a map and difficulty, along with its prize boxes,
 * background and page buttons. ShowPoints is the entry point: it stores the caller, proxy and map
 * ID, and RefreshLevel then looks up the chapter and rebuilds the points container. RefreshLevel
 * also updates the prize boxes and requests the points prefab, which PointsLoadFinish instantiates
 * and fills with one scene per point. The page buttons call ShowPoints again for the neighbouring
 * map, and the return button hides this window and refreshes the world map.
 */
using SanGuo.DB;
using CALNEREN.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChapterPointWndComponent : MonoBehaviour
{
    public UIButton returnBtn;
    public List<GameObject> boxObjList;
    public UILabel pointsDescLabel;
    public UILabel levelDescLabel;

    public GameObject boxRewardWnd;
    /// <summary>
    /// Card component of the parent's stateWnd; its return button is shown again on return.
    /// </summary>
    ChapterCardComponent mStateWndComp;
    List<PVEProxy.ChapterPrizeBox> mPrizeBoxs;
    /// <summary>
    /// Parent of the loaded points prefab, rebuilt on every RefreshLevel.
    /// </summary>
    GameObject mPointsAttachObj;
    List<PVEProxy.ChapterScene> mChapterScenes;
    int chapterID;
    public UISprite pointLightSprite;

    int curLevel = 1;
    private int curMapID = 1;
    PVEProxy mProxy;

    public PVEUIWndComponent mPveUIWndCmp;

    public UITexture bgTex;
    public GameObject prePage;
    public GameObject nextPage;

    void Start()
    {

        UIEventListener.Get(returnBtn.gameObject).onClick = OnClickReturnBtn;
    }

    /// <summary>
    /// 点击上一章
    /// </summary>
    /// <param name="go"></param>
    public void OnClickPrePage(GameObject go)
    {
        //播放UI音效
        Game.GetAudioManager().PlayUIAudio(1001);
        // Paging keeps the difficulty from lastSelectLevel and always plays the scale-in
        // animation.
        ShowPoints(mPveUIWndCmp, this.mProxy, curMapID - 1, this.mProxy.lastSelectLevel, true);
    }

    /// <summary>
    /// 点击下一章
    /// </summary>
    /// <param name="go"></param>
    public void OnClickNextPage(GameObject go)
    {
        //播放UI音效
        Game.GetAudioManager().PlayUIAudio(1001);
        ShowPoints(mPveUIWndCmp, this.mProxy, curMapID + 1, this.mProxy.lastSelectLevel, true);
    }

    void Update()
    {
    }

    public void OnClickReturnBtn(GameObject obj)
    {   //音效
        Game.GetAudioManager().PlayUIAudio(700007);
        boxRewardWnd.gameObject.SetActive(false);
        gameObject.SetActive(false);
        if (this.mStateWndComp != null)
        {
            // Shows the card's return button again, which PVEUIWndComponent hides when it opens
            // this window.
            this.mStateWndComp.returnBtn.gameObject.SetActive(true);
        }
        if (Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
        {
            PVEUIWnd pveUi = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
            if (pveUi != null)
            {
                //重新排序小章节
                pveUi.RefreshPVEWorldMap();
            }
        }
    }
    public void ShowOpenBoxAnim()
    {
        // Runs only while the reward window is open. The boxes are fetched again so they show
        // their state after opening.
        if (boxRewardWnd.activeSelf)
        {
            boxRewardWnd.GetComponent<ChapterPointBoxWndComponent>().ShowGetRewardAnim();
            List<PVEProxy.ChapterPrizeBox> prizeBoxs = this.mProxy.GetPrizeBoxByChapterID(this.chapterID);
            UpdatePrizeBox(prizeBoxs);
        }
    }


    public void ShowPoints(PVEUIWndComponent pveUIWndCmp, PVEProxy proxy, int mapID, int level = 1, bool showAnim = false)
    {
        mPveUIWndCmp = pveUIWndCmp;

        this.curMapID = mapID;
        if (mPveUIWndCmp.stateWnd != null)
        {
            this.mStateWndComp = mPveUIWndCmp.stateWnd.GetComponent<ChapterCardComponent>();
        }
        this.mProxy = proxy;
        RefreshLevel(level, showAnim);

        if (bgTex != null)
        {
            // The background is chosen by lastSelectLevel, not by the level argument. It is sized
            // to the UI root plus 4 wide and 24 tall, e.g. 1284 x 744 for a 1280 x 720 root.
            Texture2D bgTex2d = (Texture2D)Resources.Load(string.Format(@"Textures/Sanguo_UI_BFuben_map{0}", proxy.lastSelectLevel), typeof(Texture2D));
            if (bgTex2d != null)
            {
                bgTex.mainTexture = bgTex2d;
                Vector2 screenSize = Game.GetUIRootSize();
                int height = (int)screenSize.y + 24;
                int width = (int)screenSize.x + 4;
                bgTex.SetDimensions(width, height);
            }
        }
        this.prePage.SetActive(true);
        this.nextPage.SetActive(true);
        if (prePage != null)
        {
            // Map 1 has no previous page.
            if (curMapID == 1)//第一个地图  不显示上一章
            {
                prePage.SetActive(false);
            }
            UIEventListener.Get(prePage).onClick = OnClickPrePage;
        }
        if (nextPage != null)
        {
            // Map 20 has no next page. Below it, the next page shows only when map curMapID + 1
            // has a chapter for the selected level and the player has reached its OpenLv. That map
            // must exist in GetMapInfo, because the indexer is read directly.
            if (curMapID == 20)
            {
                this.nextPage.SetActive(false);
            }
            else
            {
                if (proxy.GetMapInfo()[curMapID + 1].levelChpaterDic.ContainsKey(proxy.lastSelectLevel))
                {
                    Chapter chapter = proxy.GetMapInfo()[curMapID + 1].levelChapterInfoDic[proxy.lastSelectLevel];

                    PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    //未开启该功能，需要等级大于指定等级
                    if (playerProxy.level < chapter.OpenLv)
                    {
                        this.nextPage.SetActive(false);
                    }
                }
                else
                {
                    this.nextPage.SetActive(false);
                }
            }
            UIEventListener.Get(nextPage).onClick = OnClickNextPage;
        }
    }

    void RefreshLevel(int level, bool showAnim = false)
    {
        curLevel = level;
        // The map's chapter is looked up by difficulty level, so the level must be a key for this
        // map.
        Chapter chapter = mProxy.GetMapInfo()[curMapID].levelChapterInfoDic[curLevel];//管理2 使用难度为key查询2的应出字典
        chapterID = chapter.ChapterID;//关卡

        pointsDescLabel.text = "[b]" + Game.GetLanguageByKey(chapter.ChapterName);
        // Levels other than 1 and 2 leave the difficulty label unchanged.
        if (curLevel == 1)
        {
            levelDescLabel.text = Game.GetLanguageByKey("PVENormalText");
        }
        else if (curLevel == 2)
        {
            levelDescLabel.text = Game.GetLanguageByKey("PVEHardText");
        }

        mChapterScenes = mProxy.GetScenesByChpaterID(chapterID);
        // Destroying the old container drops the previously loaded points. PointsLoadFinish
        // attaches the new prefab to the fresh container.
        if (mPointsAttachObj != null)
        {
            Destroy(mPointsAttachObj);
            mPointsAttachObj = null;
        }

        mPointsAttachObj = new GameObject();
        mPointsAttachObj.layer = LayerMask.NameToLayer("UI");
        mPointsAttachObj.transform.parent = gameObject.transform;
        mPointsAttachObj.transform.localPosition = Vector3.zero;
        mPointsAttachObj.transform.localScale = Vector3.one;
        mPointsAttachObj.name = "mPointsAttachObj"; 

        List<PVEProxy.ChapterPrizeBox> prizeBoxs = mProxy.GetPrizeBoxByChapterID(chapterID);
        UpdatePrizeBox(prizeBoxs);

        // The prefab key repeats every three maps. Difficulty 1 on map 4 gives "ChpaterPoints101",
        // and on map 6 gives "ChpaterPoints103".
        string key = string.Format("ChpaterPoints{0}0{1}", chapter.Difficulty, curMapID % 3 == 0 ? 3 : curMapID % 3);

        // showAnim travels as user data and comes back to PointsLoadFinish.
        Game.GetResourceManager().LoadResByKey(key, PointsLoadFinish, showAnim);
        pointLightSprite.gameObject.SetActive(false);
    }

    private void UpdatePrizeBox(List<PVEProxy.ChapterPrizeBox> prizeBoxs)
    {
        mPrizeBoxs = prizeBoxs;
        // Boxes beyond the chapter's prize count are hidden; the rest get a 1-based index.
        for (int i = 0; i < boxObjList.Count; i++)
        {
            if (i < prizeBoxs.Count)
            {
                ChapterPointBoxComponent component = boxObjList[i].GetComponent<ChapterPointBoxComponent>();
                if (component != null)
                {
                    component.ShowPrizeBox(i + 1, prizeBoxs[i], boxRewardWnd);
                }
            }
            else
            {
                boxObjList[i].SetActive(false);
            }
        }
    }

    public void OpenPrizeBox(int prizeBoxIndex)
    {
        // prizeBoxIndex is 1-based, matching the index given to each box in UpdatePrizeBox.
        if (mPrizeBoxs != null && mPrizeBoxs.Count > 0 && prizeBoxIndex <= mPrizeBoxs.Count)
        {
            boxRewardWnd.SetActive(true);
            boxRewardWnd.GetComponent<ChapterPointBoxWndComponent>().ShowReward(prizeBoxIndex, mPrizeBoxs[prizeBoxIndex - 1]);
        }
    }

    public void PointsLoadFinish(string key, UnityEngine.Object obj, object userData)
    {
        if (obj != null)
        {
            GameObject newPointsObj = NGUITools.AddChild(mPointsAttachObj.gameObject, (GameObject)obj);
            // userData is the bool that RefreshLevel passed to LoadResByKey.
            bool isShowAnim = (bool)userData;
            if (isShowAnim)
            {
                newPointsObj.transform.localScale = Vector3.zero;
                UIManager.AddWndScaleInAnim(newPointsObj.gameObject);
            }
            ChapterPointListComponent listCmp = newPointsObj.GetComponent<ChapterPointListComponent>();
            if (listCmp != null)
            {
                // Point i gets scene i. Points with no matching scene are hidden, and scenes
                // beyond the point count get no point.
                for (int i = 0; i < listCmp.points.Count; i++)
                {
                    if (i < mChapterScenes.Count)
                    {
                        ChapterPointInfoComponent pointInfoComponent = listCmp.points[i].GetComponent<ChapterPointInfoComponent>();
                        if (pointInfoComponent != null)
                        {
                            pointInfoComponent.ShowPointInfo(mChapterScenes[i], chapterID, pointLightSprite);
                        }
                    }
                    else
                    {
                        listCmp.points[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
