/*
 * Shows a hero's artifact in a main view alongside one of three sub-panels (intensify, star,
 * wash), with only one sub-panel active at a time. Init finds the artifact worn in a given slot
 * from HeroProxy's recruited-hero data and keeps it in equipBase; the Set methods switch
 * sub-panels and slide them in, while the Refresh methods redraw after data changes. Each
 * panel-switching method does nothing while equipBase is null, so Init or RefreshArtifact with an
 * id must run first. Both the close button and the background close the window registered as
 * HeroArtifactWnd.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 英雄神器的强化操作与预览
/// </summary>
public class UI_ArtifactWnd : MonoBehaviour {

    /*强化操作界面*/
    public ArtifactMainWnd mainWnd;
    public ArtifactIntensifyWnd intensifyWnd;
    public ArtifactStarWnd starWnd;
    public ArtifactWashWnd washWnd;

    public GameObject intensifyBtn;
    public GameObject starBtn;
    public GameObject washBtn;
    public GameObject close;
    public GameObject bg;

    /// <summary>
    /// State shared by all methods: the selected artifact, its hero, and the slot it is worn in.
    /// </summary>
    ArtifactProxy.EquipBase equipBase;
    int mHeroID;
    int mPos;
    ulong mArtifactID;

    void Start() {
        UIEventListener.Get(close).onClick = MSGClose;
        UIEventListener.Get(bg).onClick = MSGClose;
    }

    void Update() {
    }

    //初始化打开指定的神器信息
    public void Init(int heroID, int pos) {
        mHeroID = heroID;
        mPos = pos;

        HeroProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Scans every artifact of the hero; if none sits at pos, equipBase stays
        // null, and if several do, the last one enumerated wins.
        equipBase = null;
        Dictionary<ulong, ArtifactProxy.EquipBase>.Enumerator itEnum = proxy.GetRecruitHero((ulong)heroID).ArtifactBaseDic.GetEnumerator();
        while (itEnum.MoveNext()) {
            if (itEnum.Current.Value.ServerEquipInfo.dwWearPosition == pos) {
                equipBase = itEnum.Current.Value;
            }
        }

        mainWnd.SetArtifactBase(heroID, pos, false);
    }

    //刷新神器布局
    public void RefreshArtifact(ulong artifactID, bool isStarUp = false) {
        HeroProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // The indexer throws if the id is not among the hero's artifacts; the slot is then taken
        // from the artifact itself, so later main-view refreshes use it.
        equipBase = proxy.GetRecruitHero((ulong)mHeroID).ArtifactBaseDic[artifactID];
        mPos = (int)equipBase.ServerEquipInfo.dwWearPosition;

        intensifyWnd.SetIntensifyData(equipBase, mHeroID);
        starWnd.SetStarData(equipBase, isStarUp);
        washWnd.SetWash(equipBase);

    }

    //刷新神器布局
    public void RefreshArtifact() {
        // Redraws with the stored artifact without looking it up again, so it reflects whatever
        // object equipBase already holds.
        intensifyWnd.SetIntensifyData(equipBase, mHeroID);
        starWnd.SetStarData(equipBase);
        washWnd.SetWash(equipBase);
        mainWnd.SetArtifactBase(mHeroID, mPos,false,false);
    }

    //刷新强化
    public void RefreshIntensify() {
        if (equipBase!=null) {
            starWnd.gameObject.SetActive(false);
            intensifyWnd.gameObject.SetActive(true);
            washWnd.gameObject.SetActive(false);
            // Data is set before the main view refresh and level-up animation so both show the new
            // values.
            intensifyWnd.SetIntensifyData(equipBase, mHeroID);
            mainWnd.SetArtifactBase(mHeroID, mPos, true, false);
            mainWnd.ShowLevelUpAnim();
        }
    
    }

    //进入强化界面
    public void SetIntensifyWnd() {
        if (equipBase != null) {
            starWnd.gameObject.SetActive(false);
            intensifyWnd.gameObject.SetActive(true);
            washWnd.gameObject.SetActive(false);
            intensifyWnd.SetIntensifyData(equipBase, mHeroID);

            HandleWndMove(intensifyWnd.gameObject);
        }
    }

    //刷新升星
    public void RefreshStar() {
        if (equipBase != null) {
            starWnd.gameObject.SetActive(true);
            intensifyWnd.gameObject.SetActive(false);
            washWnd.gameObject.SetActive(false);
            mainWnd.SetArtifactBase(mHeroID, mPos, false, true);
        }
    }

    //进入升星界面
    public void SetUpgradeStar() {
        if (equipBase != null) {
            starWnd.gameObject.SetActive(true);
            intensifyWnd.gameObject.SetActive(false);
            washWnd.gameObject.SetActive(false);

            // Called without the star-up flag, so this takes the default false.
            starWnd.SetStarData(equipBase);

            HandleWndMove(starWnd.gameObject);
        }
    }

    //刷新洗练
    public void RefreshWash() {
        if (equipBase != null) {
            starWnd.gameObject.SetActive(false);
            intensifyWnd.gameObject.SetActive(false);
            washWnd.gameObject.SetActive(true);
            washWnd.SetWash(equipBase);
            mainWnd.SetArtifactBase(mHeroID, mPos, false);
        }
    }
    //进入洗练界面
    public void SetWash() {
        if (equipBase != null) {
            starWnd.gameObject.SetActive(false);
            intensifyWnd.gameObject.SetActive(false);
            washWnd.gameObject.SetActive(true);
            washWnd.SetWash(equipBase);

            HandleWndMove(washWnd.gameObject);
        }
    }

    /// <summary>
    /// 统一处理左右两边wnd的移动
    /// </summary>
    void HandleWndMove(GameObject go) {
        // Each tween is reset and replayed so the panel slides in again even if it has finished
        // before; the panel must carry both a TweenPosition and a TweenAlpha.
        TweenPosition wndPos = go.GetComponent<TweenPosition>();
        wndPos.ResetToBeginning();
        wndPos.PlayForward();

        TweenAlpha wndAlpha = go.GetComponent<TweenAlpha>();
        wndAlpha.ResetToBeginning();
        wndAlpha.PlayForward();

        // NGUI tweens disable themselves when they finish, so this only starts the main view's
        // tween if it is not already running.
        if (!mainWnd.gameObject.GetComponent<TweenPosition>().enabled){
            mainWnd.gameObject.GetComponent<TweenPosition>().enabled = true;
            mainWnd.gameObject.GetComponent<TweenPosition>().PlayForward();
        }
    }

    /// <summary>
    /// true plays the main view's tween forward and false plays it in reverse, both only when it is
    /// not running.
    /// </summary>
    public void MainMove(bool bl) {
        if (bl) {
            if (!mainWnd.gameObject.GetComponent<TweenPosition>().enabled){
                mainWnd.gameObject.GetComponent<TweenPosition>().enabled = true;
                mainWnd.gameObject.GetComponent<TweenPosition>().PlayForward();
            }
        }
        else{
            if (!mainWnd.gameObject.GetComponent<TweenPosition>().enabled){
                mainWnd.gameObject.GetComponent<TweenPosition>().enabled = true;
                mainWnd.gameObject.GetComponent<TweenPosition>().PlayReverse();
            }
        }
    }

    void MSGClose(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(700007);
        // Closes the window registered as HeroArtifactWnd, after the shared UI close sound.
        Game.GetUIManager().CloseWnd(HeroArtifactWnd.NAME);
    }
}
