/*
 * Drives the PVE world-map chapter card strip: a level tab pair (normal = 1, hard = 2), a
 * horizontally wrapped list of up to totalMapCount map cards, and a return button. ShowPVEWorldMap
 * must run first because it stores the proxy, map dictionary, window component and selected level
 * that every click and the item callback InitItemData read. The first scroll position is saved in
 * PlayerPrefs under a per-user key. When that key is missing, the strip opens with an iTween
 * widening animation. When it exists, the strip is restored instantly. Switching level or
 * returning deletes the key, so the next display re-centres and animates again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class ChapterCardComponent : MonoBehaviour
{
    /// <summary>
    /// Upper bound for the map indices scanned (1..20) and the item count handed to the wrap list.
    /// </summary>
    public const int totalMapCount = 20;

    public UIButton returnBtn;

    public GameObject normalLevelBtn;
    public GameObject hardLevelBtn;

    public UILabel normalLabel;
    public UILabel hardLabel;

    public PUIWrapContent m_PUI;

    /// <summary>
    /// Set by ShowPVEWorldMap; while it is null, ShowPVEMapByLevel does nothing.
    /// </summary>
    PVEProxy proxy;
    int mGoToMapID = 0;
    PVEUIWndComponent mPVEUIWndComp;
    /// <summary>
    /// Map info keyed by map index starting at 1, matching the card item names set in InitItemData.
    /// </summary>
    Dictionary<int, PVEProxy.PVEMapInfo> mPveMapInfo;

    public UIAtlas card01Atlas;
    public UIAtlas card02Atlas;
    public UIAtlas card03Atlas;

    public UITexture bgTexture;

    public UISprite leftSpr;
    public UISprite rightSpr;

    public UIPanel cardPanel;

    /// <summary>
    /// How many cards fit across the clipped panel width, computed on a non-refresh display and
    /// used to centre showIndex.
    /// </summary>
    float screenCardCount;


    /// <summary>
    /// Copied from proxy.lastSelectLevel on each ShowPVEWorldMap; selects the entry of
    /// levelChpaterDic / levelChapterInfoDic used for every card.
    /// </summary>
    public int lastSelectLevel = 1;


    /// <summary>
    /// PlayerPrefs key "ChapterCardPos" plus the user ID, holding the saved first-card index as a
    /// float.
    /// </summary>
    string cardSaveKey;

    /// <summary>
    /// Highest map index (1-based) whose chapter for the selected level is already open for the
    /// player; its card gets the Effect highlight.
    /// </summary>
    int showIndex;

    void Start()
    {
        if (returnBtn != null)
        {
            UIEventListener.Get(returnBtn.gameObject).onClick = OnClickReturnBtn;
        }
        if (normalLevelBtn != null)
        {
            UIEventListener.Get(normalLevelBtn.gameObject).onClick = OnClickNormalLevelBtn;
        }
        if (hardLevelBtn != null)
        {
            UIEventListener.Get(hardLevelBtn.gameObject).onClick = OnClickHardLevelBtn;
        }
    }
    public void OnClickNormalLevelBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700038, 0.0f);
        ShowPVEMapByLevel(1);
    }

    public void OnClickHardLevelBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700038, 0.0f);
        ShowPVEMapByLevel(2);
    }

    /// <summary>
    /// Acts only once a proxy is stored and the level actually changes, so clicking the active tab
    /// is a no-op. The saved scroll key is deleted and the list hidden, so the redraw requested
    /// from the window component recomputes the centred position.
    /// </summary>
    public void ShowPVEMapByLevel(int level)
    {
        if (null != proxy && proxy.lastSelectLevel != level)
        {
            PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            cardSaveKey = "ChapterCardPos" + playerProxy.playerBaseInfo.userID.ToString();
            PlayerPrefs.DeleteKey(cardSaveKey);

            m_PUI.gameObject.SetActive(false);
            proxy.lastSelectLevel = level;
            if (null != mPVEUIWndComp)
            {
                mPVEUIWndComp.ShowPVEWorldMap(proxy, false);
            }
        }
    }

    public void OnClickReturnBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0.0f);

        if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) == false)
        {
            Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
        }
        else
        {
            Game.GetUIManager().CloseWnd(PVEUIWnd.NAME, false);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false);
        }

        PlayerPrefs.DeleteKey(cardSaveKey);


        Game.GetAudioManager().PlayBackgroundMusic(101);
    }

    public void FadeInSceneLoadingEnd()
    {
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().CloseWnd(PVEUIWnd.NAME, false);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false);
    }

    /// <summary>
    /// True when the chapter mapped to the selected level has at least one prize box in the OPEN
    /// state; a map without a chapter for that level, or an empty box list, gives false.
    /// </summary>
    private bool HasPrizeBox(PVEProxy.PVEMapInfo pveMapInfo)
    {
        if (pveMapInfo.levelChpaterDic.ContainsKey(lastSelectLevel))
        {
            int chapterID = pveMapInfo.levelChpaterDic[lastSelectLevel];
            List<PVEProxy.ChapterPrizeBox> list = proxy.GetPrizeBoxByChapterID(chapterID);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].openSate == PVEProxy.ChapterPrizeBox.OpenSate.OPEN)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Builds the "[b]lit/total" star text (NGUI bold markup) for the selected level's chapter,
    /// e.g. "[b]5/9". Stars are only counted when the chapter's OpenLv is at or below the player
    /// level; otherwise the result is "[b]0/0".
    /// </summary>
    private string StarLabel(PVEProxy.PVEMapInfo pveMapInfo)
    {
        int allStar = 0;
        int lightStar = 0;

        // Uses a locally fetched PVEProxy rather than the stored field.
        PVEProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        int chapterID = 0;
        if (pveMapInfo.levelChpaterDic.ContainsKey(lastSelectLevel))
        {
            chapterID = pveMapInfo.levelChpaterDic[lastSelectLevel];
            SanGuo.DB.Chapter chapter = DBStore.instance.getChapter(chapterID);

            if (chapter.OpenLv <= playerProxy.level)
            {
                allStar += chapter.Stars ;

                if (null != chapter)
                {
                    lightStar += proxy.GetChapterStars(chapter.Fights);
                }
            }
        }

        return string.Format("[b]{0}/{1}", lightStar, allStar);
    }
    /// <summary>
    /// Handles a click on a card background. The map index is recovered from the parent item name,
    /// which InitItemData sets to index + 1.
    /// </summary>
    public void OnClickState(GameObject obj)
    {
        Debug.Log("OnClickState  name = " + obj.transform.parent.name);
        string strKey = obj.transform.parent.name;

        int indexKey = 0;
        // A name that fails to parse leaves indexKey at 0, which then proceeds only if the
        // dictionary has key 0.
        int.TryParse(strKey, out indexKey);

        if (mPveMapInfo.ContainsKey(indexKey))
        {
            PVEProxy.PVEMapInfo pveMapInfo = mPveMapInfo[indexKey];

            // With no chapter mapped for the selected level, a passing level check on the chapter
            // info shows the "StateMapNotOpen" bubble. With a chapter mapped, a passing check
            // opens that map's chapter points and hides the return button.
            if (!pveMapInfo.levelChpaterDic.ContainsKey(lastSelectLevel))
            {
                if (null != pveMapInfo.levelChapterInfoDic[lastSelectLevel])
                {
                    Chapter chapter = pveMapInfo.levelChapterInfoDic[lastSelectLevel];
                    if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, chapter.OpenLv))
                    {
                        Facade.Instance.SendNotification(UIRootProxy.SHOW_WORLD_BUBBLE, Game.GetLanguageByKey("StateMapNotOpen"));
                        Game.GetAudioManager().PlayUIAudio(1002);
                        return;
                    }
                }
            }
            else
            {
                if (null != pveMapInfo.levelChapterInfoDic[lastSelectLevel])
                {
                    Chapter chapter = pveMapInfo.levelChapterInfoDic[lastSelectLevel];
                    if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, chapter.OpenLv))
                    {
                        mPVEUIWndComp.ShowPVEChapterPoints(indexKey);
                        returnBtn.gameObject.SetActive(false);
                        Game.GetAudioManager().PlayUIAudio(1001);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lays out the world map for proxy.lastSelectLevel. With isRefresh the wrap list is rebuilt
    /// from its current scroll offset and the panel and side sprites are left alone. Otherwise
    /// background, clip region and edge sprites are sized to the UI root, and the first visible
    /// card is either computed and animated in or restored from PlayerPrefs.
    /// </summary>
    public void ShowPVEWorldMap(PVEUIWndComponent pveUIWndComp, PVEProxy proxy, Dictionary<int, PVEProxy.PVEMapInfo> pveMapInfo, bool isRefresh = false)
    {
        lastSelectLevel = proxy.lastSelectLevel;
        mPveMapInfo = pveMapInfo;
        this.proxy = proxy;
        mPVEUIWndComp = pveUIWndComp;

        PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Missing map keys are skipped, but the scan stops at the first existing map with no
        // chapter for the selected level.
        for (int i = 1; i <= totalMapCount; i++)
        {
            if (mPveMapInfo.ContainsKey(i))
            {
                PVEProxy.PVEMapInfo pveMapInfoIndex = mPveMapInfo[i];
                if (pveMapInfoIndex.levelChpaterDic.ContainsKey(lastSelectLevel))
                {
                    Chapter chapter = DBStore.instance.getChapter(pveMapInfoIndex.levelChpaterDic[lastSelectLevel]);
                    if (chapter.OpenLv <= playerProxy.level)
                    {
                        showIndex = i;
                    }
                }
                else
                {
                    break;
                }
            }
        }

        // The level tabs are shown only when at least one map's hard (level 2) chapter is already
        // open for the player.
        bool hardMap = false;
        for (int i = 1; i <= totalMapCount; i++)
        {
            if (mPveMapInfo.ContainsKey(i))
            {
                PVEProxy.PVEMapInfo pveMapInfoIndex = mPveMapInfo[i];
                if (pveMapInfoIndex.levelChpaterDic.ContainsKey(2))
                {
                    Chapter chapter = DBStore.instance.getChapter(pveMapInfoIndex.levelChpaterDic[2]);
                    if (chapter.OpenLv <= playerProxy.level)
                    {
                        hardMap = true;
                        break;
                    }
                }
            }
        }

        if (hardMap)
        {
            normalLevelBtn.gameObject.SetActive(true);
            hardLevelBtn.gameObject.SetActive(true);
        }
        else
        {
            normalLevelBtn.gameObject.SetActive(false);
            hardLevelBtn.gameObject.SetActive(false);

        }


        // The selected tab gets the yellow gradient, full scale, full opacity and its "select"
        // child. The other tab gets the white gradient, 0.9 scale and alpha 180.
        if (proxy.lastSelectLevel == 1)
        {
            hardLabel.gradientTop = new Color32(255, 255, 255, 255);
            hardLabel.gradientBottom = new Color32(255, 244, 230, 255);

            normalLabel.gradientTop = new Color32(255, 249, 188, 255);
            normalLabel.gradientBottom = new Color32(255, 226, 124, 255);


            normalLevelBtn.gameObject.transform.FindChild("select").gameObject.SetActive(true);
            hardLevelBtn.gameObject.transform.FindChild("select").gameObject.SetActive(false);

            normalLevelBtn.transform.localScale = new Vector3(1, 1, 1);
            hardLevelBtn.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            hardLevelBtn.GetComponent<UISprite>().color = new Color32(255, 255, 255, 180);
            normalLevelBtn.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);

        }
        else if (proxy.lastSelectLevel == 2)
        {
            normalLabel.gradientTop = new Color32(255, 255, 255, 255);
            normalLabel.gradientBottom = new Color32(255, 244, 230, 255);

            hardLabel.gradientTop = new Color32(255, 249, 188, 255);
            hardLabel.gradientBottom = new Color32(255, 226, 124, 255);

            hardLevelBtn.gameObject.transform.FindChild("select").gameObject.SetActive(true);
            normalLevelBtn.gameObject.transform.FindChild("select").gameObject.SetActive(false);


            hardLevelBtn.transform.localScale = new Vector3(1f, 1f, 1f);
            normalLevelBtn.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            normalLevelBtn.GetComponent<UISprite>().color = new Color32(255, 255, 255, 180);
            hardLevelBtn.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
        }

        float firstCardIndex = 0f;
        if (isRefresh)
        {
            // Keeps the list at its current horizontal position instead of re-centring.
            firstCardIndex = m_PUI.GetNowSizeX();
            PublicFunction.SetPUIWrapContent(m_PUI, false, totalMapCount, 5, null, InitItemData, firstCardIndex);
        }
        else
        {

            Vector2 uiSize = Game.GetUIRootSize();
            int cardContentSizeY = (int)uiSize.y + 24;
            int cardContentSizeX = (int)uiSize.x + 4;

            if (bgTexture != null)
            {
                bgTexture.SetDimensions(cardContentSizeX, cardContentSizeY);
            }

            if (null != cardPanel)
            {
                cardPanel.baseClipRegion = new Vector4(0, 0, uiSize.x - 60f, 640);
            }
            leftSpr.SetDimensions(leftSpr.width, (int)uiSize.y + totalMapCount);
            rightSpr.SetDimensions(rightSpr.width, (int)uiSize.y + totalMapCount);

            // Counts how many 256-unit-wide cards fit in the panel, which is the UI width minus
            // 60.
            screenCardCount = (uiSize.x - 60f) / 256f;

            cardSaveKey = "ChapterCardPos" + playerProxy.playerBaseInfo.userID.ToString();

            if (!PlayerPrefs.HasKey(cardSaveKey))
            {
                // Centres the showIndex card. Example: width 1136 gives screenCardCount (1136 -
                // 60) / 256 = 4.2; showIndex 7 gives 7 - 0.5 - 2.1 = 4.4. With showIndex 1 the
                // result is negative and clamps to 0.
                firstCardIndex = showIndex - 0.5f - screenCardCount / 2;
                if (firstCardIndex < 0)
                {
                    firstCardIndex = 0f;
                }

                // Upper clamp so half a screen of cards past the first index does not exceed the
                // 20-card strip.
                if (firstCardIndex + screenCardCount / 2 > 20)
                {
                    firstCardIndex = 20f - screenCardCount / 2;
                }

                PlayerPrefs.SetFloat(cardSaveKey, firstCardIndex);

                // Tweens a width from 30 up to the full UI width over 0.2 s after a 0.03 s delay,
                // feeding OnBGTextureUpdate each step to open the background clip and slide the
                // edge sprites outward.
                Hashtable paramHT = new Hashtable();
                paramHT.Add("from", 30);
                paramHT.Add("to", uiSize.x + 4);
                paramHT.Add("time", 0.2f);
                paramHT.Add("delay", 0.03f);
                paramHT.Add("onupdate", "OnBGTextureUpdate");
                paramHT.Add("onupdatetarget", gameObject);
                paramHT.Add("looptype", iTween.LoopType.none);
                iTween.ValueTo(bgTexture.gameObject, paramHT);

                // Starts both edge sprites near the centre so the tween can push them out to the
                // screen edges.
                leftSpr.transform.localPosition = new Vector3(-15, 0, 0);
                rightSpr.transform.localPosition = new Vector3(15, 0, 0);
                // The list is enabled only after 0.3 s, once the 0.23 s reveal tween has finished.
                Game.GetTimeManager().TimeDelay(0.3f, delegate ()
                {
                    m_PUI.gameObject.SetActive(true);
                    PublicFunction.SetPUIWrapContent(m_PUI, true, totalMapCount, 5, null, InitItemData, firstCardIndex);

                });
            }
            else
            {
                // A restored position skips the animation, so the clip region and edge sprites are
                // set directly to their final full-width state.
                firstCardIndex = PlayerPrefs.GetFloat(cardSaveKey);
                PublicFunction.SetPUIWrapContent(m_PUI, false, totalMapCount, 5, null, InitItemData, firstCardIndex);
                bgTexture.transform.parent.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, uiSize.x + 4, cardContentSizeY);
                leftSpr.transform.localPosition = new Vector3(-uiSize.x / 2 + 15, 0, 0);
                rightSpr.transform.localPosition = new Vector3(uiSize.x / 2 - 15, 0, 0);
                if (bgTexture != null)
                {
                    bgTexture.SetDimensions(cardContentSizeX, cardContentSizeY);
                }
            }
        }
    }

    /// <summary>
    /// iTween onupdate target: width is the current tweened value, applied to the background
    /// panel's clip width while each edge sprite sits 15 units inside its edge.
    /// </summary>
    public void OnBGTextureUpdate(float width)
    {
        Vector2 uiSize = Game.GetUIRootSize();
        int cardContentSizeY = (int)uiSize.y + 4;
        bgTexture.transform.parent.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, width, cardContentSizeY);


        leftSpr.transform.localPosition = new Vector3(-width / 2 + 15, 0, 0);
        rightSpr.transform.localPosition = new Vector3(width / 2 - 15, 0, 0);

    }

    /// <summary>
    /// Picks the atlas holding "SG2_UI_Drama_Main_&lt;index+1&gt;". The checks run in order, so a
    /// later atlas that also has the sprite wins (card03 over card02 over card01). If none has it,
    /// card01Atlas is kept.
    /// </summary>
    void HandleItemBGSprite(int index, GameObject item, UISprite bgSprite)
    {
        string picName = string.Format("SG2_UI_Drama_Main_{0}", index + 1);

        UIAtlas atlas = card01Atlas;
        if (null != card01Atlas && null != card01Atlas.GetSprite(picName))
        {
            atlas = card01Atlas;
        }
        if (null != card02Atlas && null != card02Atlas.GetSprite(picName))
        {
            atlas = card02Atlas;
        }
        if (null != card03Atlas && null != card03Atlas.GetSprite(picName))
        {
            atlas = card03Atlas;
        }

        bgSprite.atlas = atlas;
        bgSprite.spriteName = picName;
    }
    /// <summary>
    /// Shows the tips icon only while a prize box is open. The looping shake is attached only if
    /// the icon has no iTween yet, so repeated item refreshes do not stack tweens.
    /// </summary>
    void ShowPrizeBoxAndStar(PVEProxy.PVEMapInfo mapInfo, UISprite TipsIcon, bool showStar, UILabel mapStarLabel)
    {
        if (HasPrizeBox(mapInfo))
        {
            TipsIcon.gameObject.SetActive(true);

            if (TipsIcon.GetComponent<iTween>() == null)
            {
                Hashtable paramHT = new Hashtable();
                paramHT.Add("amount", new Vector3(0, 0, 15));
                paramHT.Add("time", 0.6f);
                paramHT.Add("delay", 1.5f);
                paramHT.Add("oncomplete", "OnFinishShake");
                paramHT.Add("oncompletetarget", gameObject);
                paramHT.Add("oncompleteparams", TipsIcon.gameObject);
                paramHT.Add("looptype", iTween.LoopType.loop);
                iTween.ShakeRotation(TipsIcon.gameObject, paramHT);
            }
        }
        else
        {
            TipsIcon.gameObject.SetActive(false);
        }

        // Hides or shows the star label's parent so the whole star group toggles together.
        if (showStar)
        {
            mapStarLabel.transform.parent.gameObject.SetActive(true);
            mapStarLabel.text = StarLabel(mapInfo);
        }
        else
        {
            mapStarLabel.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Wrap-list callback filling one card for 0-based index. It names the item index + 1 so
    /// OnClickState can map a click back to the map key, localises the names (index 0 reads
    /// "WorldMap00001"), and styles the card as locked, open or newly opened.
    /// </summary>
    void InitItemData(GameObject item, int index)
    {
        item.name = (index + 1).ToString();

        UISprite lv1 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "LV1");
        UISprite lv2 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "LV2");
        UISprite lv3 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "LV3");
        UISprite TipsIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item, "TipsIcon");
        UISprite lockSpr = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Lock");

        UILabel map = PublicFunction.GetComponentByLocalPath<UILabel>(item, "MapName");
        UISprite bgSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item, "bgSprite");
        UISprite light = PublicFunction.GetComponentByLocalPath<UISprite>(item, "light");

        UILabel map1 = PublicFunction.GetComponentByLocalPath<UILabel>(item, "MapName1");

        Transform effect = PublicFunction.GetComponentByLocalPath<Transform>(item, "Effect");


        UILabel mapStarLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item, "starLabel/star");

        lv1.gameObject.SetActive(false);
        lv2.gameObject.SetActive(false);
        lv3.gameObject.SetActive(false);
        HandleItemBGSprite(index, item, bgSprite);

        UIEventListener.Get(bgSprite.gameObject).onClick = OnClickState;

        if (map != null)
        {
            map.text = Game.GetLanguageByKey(string.Format("WorldMap000{0:D2}", index + 1));
        }
        if (map1 != null)
        {
            map1.text = Game.GetLanguageByKey(string.Format("WorldMapChapter000{0:D2}", index + 1));
        }

        if (mPveMapInfo.ContainsKey(index + 1))
        {
            PVEProxy.PVEMapInfo pveMapInfoIndex = mPveMapInfo[index + 1];
            PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            bool canShowStar = false;

            // Stars and the open look need a chapter info entry and a chapter ID for the selected
            // level, plus a player level at or above that chapter's OpenLv.
            if (pveMapInfoIndex.levelChapterInfoDic.ContainsKey(lastSelectLevel))
            {
                if (pveMapInfoIndex.levelChpaterDic.ContainsKey(lastSelectLevel) && playerProxy.level >= pveMapInfoIndex.levelChapterInfoDic[lastSelectLevel].OpenLv)
                {
                    canShowStar = true;
                }
            }

            // Reset to white first, because wrapped items are reused and may still carry a
            // previous card's black tint.
            bgSprite.color = new Color(1f, 1f, 1f, 1f);

            ShowPrizeBoxAndStar(pveMapInfoIndex, TipsIcon, canShowStar, mapStarLabel);

            effect.gameObject.SetActive(false);

            bool isNewChapter = false;
            if (canShowStar)
            {
                // A newly opened chapter plays an entry animation: the card fades from black to
                // white and the name from white to the normal dark yellow, both over 0.1 s after a
                // 0.4 s delay, with the light sprite turned on.
                isNewChapter = proxy.IsNewChapter((uint)pveMapInfoIndex.levelChpaterDic[lastSelectLevel]);

                //入场动画

                if (isNewChapter)
                {


                    bgSprite.color = new Color(0, 0, 0, 1f);

                    Hashtable paramHT = new Hashtable();
                    paramHT.Add("color", new Color(1f, 1f, 1f, 1f));
                    paramHT.Add("time", 0.1f);
                    paramHT.Add("delay", 0.4f);
                    iTween.ColorTo(bgSprite.gameObject, paramHT);

                    map.color = new Color(1f, 1f, 1f, 1f);

                    Hashtable paramHT1 = new Hashtable();
                    paramHT1.Add("color", new Color(0x6B / 255f, 0x5B / 255f, 0x0E / 255f, 1f));
                    paramHT1.Add("time", 0.1f);
                    paramHT1.Add("delay", 0.4f);
                    iTween.ColorTo(map.gameObject, paramHT1);

                    light.gameObject.SetActive(true);
                }
                else
                {
                    lockSpr.gameObject.SetActive(false);
                    map.color = new Color(0x6B / 255f, 0x5B / 255f, 0x0E / 255f, 1f);
                }

                // Only the showIndex card shows Effect. For a new chapter it waits 1 s, after the
                // entry fade, and the callback re-checks effect in case the item was destroyed
                // meanwhile.
                if (showIndex == (index + 1) && effect != null)
                {
                    if (isNewChapter)
                    {
                        Game.GetTimeManager().TimeDelay(1f, delegate ()
                        {
                            if (null != effect && null != effect.gameObject && null != effect.transform)
                            {
                                effect.gameObject.SetActive(true);
                            }
                        });
                    }
                    else
                    {
                        effect.gameObject.SetActive(true);
                    }

                }
            }
            else
            {
                // Locked look: black card, white name, lock sprite visible; no star or open
                // styling is applied.
                bgSprite.color = new Color(0, 0, 0, 1f);
                map.color = new Color(1f, 1f, 1f, 1f);
                lockSpr.gameObject.SetActive(true);
            }
        }
    }
    public void ChangeToState(int index)
    {
    }
}
