/*
 * Draws one scene point on a chapter map and runs its reveal animation. ShowPointInfo must run
 * first. It caches child objects, the starting position and the light sprite template, applies the
 * player's level gate and sets the earned stars. It then calls HandlePointIcon, which styles the
 * point by its open state. For an open scene that IsNewScene reports as new, ShowOpenPoint shakes
 * the point and darkens its icon. OnFinishShake, the ShowPointIcon coroutine and OnLightEnd then
 * run as a timed chain that flashes a light, restores the icon colour and finally shows the stars,
 * the current-fight marker and the connecting line.
 */
using CALNEREN.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

public class ChapterPointInfoComponent : MonoBehaviour
{
    public UIButton bigPointBtn;
    public UISprite pointIcon;
    public UISprite currentFight;
    public List<UISprite> spriteStars;

    /// <summary>
    /// Stars container under "Shake/clickButton/Stars", looked up by HandlePointIcon. It stays null
    /// when that child is missing, and star toggling is then skipped.
    /// </summary>
    private GameObject starsObj;

    /// <summary>
    /// Holds pointIcon once ShowOpenPoint starts a new-scene shake for a scene with stars.
    /// ShowPointIcon reads it to undo the black tint.
    /// </summary>
    private UISprite iconBGSprite;
    int chapterId;
    PVEProxy.ChapterScene mSceneInfo;
    UISprite mPointLightSprite;
    /// <summary>
    /// Local position captured by ShowPointInfo; OnFinishShake puts the point back here after the
    /// shake.
    /// </summary>
    Vector3 srcLocalPos;

    UISprite pointLineSp; //关卡连接线的图片 显示此关卡是否开启或能否向下一个关卡过度

    /// <summary>
    /// Child "Shake" that the new-scene shake animates. Without it no shake starts and the reveal
    /// chain never runs.
    /// </summary>
    Transform Shaketrans;

    /// <summary>
    /// Opens the scene window for this point. It is wired as the click handler only in the OPEN
    /// branch and the starred PASS branch.
    /// </summary>
    public void OnClickPointBtn(GameObject obj)
    {
        //播放UI音效
        Game.GetAudioManager().PlayUIAudio(1001);

        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // Re-fetches the scene by its ID so the window gets whatever the proxy now holds for this
        // scene.
        this.mSceneInfo = pveProxy.GetSceneBySceneID(this.mSceneInfo.scene.ID);

        if (pveProxy != null)
        {
            // Clears the cached sweep item info before the window opens.
            pveProxy.cacheSweepItemInfo = null;
        }
        Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, this.mSceneInfo, EUILayer.MaxLayer);
    }

    public void ShowPointInfo(PVEProxy.ChapterScene sceneInfo, int chapterId, UISprite pointLightSprite)
    {
        pointLineSp = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "line");
        Shaketrans = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Shake");

        // Saved before any shake moves the point, so OnFinishShake can restore it.
        this.srcLocalPos = transform.localPosition;
        this.mPointLightSprite = pointLightSprite;

        this.chapterId = chapterId;
        Chapter chapter = DBStore.instance.getChapter(chapterId);

        this.mSceneInfo = sceneInfo;

        // A chapter missing from DBStore skips the level gate and keeps the scene's state as
        // given.
        if (chapter != null)
        {
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // Forces CLOSE when the player is below the chapter's opening level, e.g. OpenLv 20
            // with player level 15, whatever state the proxy reported.
            if (chapter.OpenLv > playerProxy.level)
            {
                //等级不足未开放
                this.mSceneInfo.openSate = PVEProxy.ChapterScene.OpenSate.CLOSE;
            }
        }
        // Stars are only touched for scenes with a nonzero star total. With curStar 2 and three
        // star sprites, sprites 0 and 1 are shown and sprite 2 is hidden.
        if (spriteStars != null && this.mSceneInfo.totalStar != 0)
        {
            for (int i = 0; i < spriteStars.Count; i++)
            {
                if (i < this.mSceneInfo.curStar)
                {
                    spriteStars[i].gameObject.SetActive(true);
                }
                else
                {
                    spriteStars[i].gameObject.SetActive(false);
                }
            }
        }

        HandlePointIcon();//设置页面状态

    }

    public void HandlePointIcon()
    {
        PVEProxy mPveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        Transform stars = gameObject.transform.FindChild("Shake/clickButton/Stars");
        if (stars != null)
        {
            starsObj = stars.gameObject;
        }

        // States other than CLOSE, OPEN and PASS fall through with no visual change.
        switch (this.mSceneInfo.openSate)
        {
            case PVEProxy.ChapterScene.OpenSate.CLOSE:
                // A closed scene with no stars shows the plain point sprite tinted black. One with
                // stars gets the lock sprite, hidden stars and no big icon.
                if (mSceneInfo.totalStar <= 0)
                {
                    pointIcon.spriteName = "Sanguo_UI_BFuben_pointover";
                    pointIcon.color = new Color32(0, 0, 0, (byte)255);
                }
                else
                {
                    if (starsObj != null)
                    {
                        starsObj.SetActive(false);
                    }
                    pointIcon.spriteName = "Sanguo_UI_BFuben_LOCKpoint";
                    ShowBigPointIcon(false);

                }
                // Resizes to the atlas sprite's native size, since the sprite name may have just
                // changed. Disabling the collider stops clicks on closed points.
                pointIcon.width = pointIcon.GetAtlasSprite().width;
                pointIcon.height = pointIcon.GetAtlasSprite().height;
                currentFight.gameObject.SetActive(false);
                bigPointBtn.GetComponent<BoxCollider>().enabled = false;
                break;
            case PVEProxy.ChapterScene.OpenSate.OPEN:
                bigPointBtn.GetComponent<BoxCollider>().enabled = true;
                ShowOpenPoint(mPveProxy);
                break;
            case PVEProxy.ChapterScene.OpenSate.PASS:
                // Passed scenes show the connecting line at once and never show the current-fight
                // marker.
                ShowPointLine(true);
                currentFight.gameObject.SetActive(false);
                // Only passed scenes with stars stay clickable and show the big icon. Star-less
                // passed points show the plain sprite in white with the collider off.
                if (mSceneInfo.totalStar > 0)
                {
                    pointIcon.spriteName = "Sanguo_UI_BFuben_Bpoint";
                    UIEventListener.Get(bigPointBtn.gameObject).onClick = OnClickPointBtn;
                    ShowBigPointIcon(true);
                    bigPointBtn.GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    pointIcon.spriteName = "Sanguo_UI_BFuben_pointover";
                    pointIcon.color = new Color32(255, 255, 255, (byte)255);
                    bigPointBtn.GetComponent<BoxCollider>().enabled = false;
                }
                if ((pointIcon != null) && (pointIcon.GetAtlasSprite() != null))
                {
                    pointIcon.width = pointIcon.GetAtlasSprite().width;
                    pointIcon.height = pointIcon.GetAtlasSprite().height;
                }
                break;
        }
    }

    public void OnFinishShake(GameObject go)
    {
        // go is this point's own object, given as oncompleteparams in ShowOpenPoint, so this
        // undoes any offset the shake left.
        go.transform.localPosition = this.srcLocalPos;

        // Clones the light sprite template under the button, grows it from zero to twice its scale
        // and fades it to alpha 0.5, both over 0.2 s. OnLightEnd receives the clone when the scale
        // ends.
        UISprite subLight = NGUITools.AddChild(bigPointBtn.gameObject, mPointLightSprite.gameObject).GetComponent<UISprite>();
        subLight.gameObject.SetActive(true);
        subLight.transform.localPosition = Vector3.zero;
        subLight.transform.localScale = Vector3.zero;
        Hashtable ht = new Hashtable();
        ht.Add("scale", Vector3.one * 2f);
        ht.Add("time", 0.2f);
        ht.Add("islocal", true);
        ht.Add("oncomplete", "OnLightEnd");
        ht.Add("oncompletetarget", this.gameObject);
        ht.Add("oncompleteparams", subLight.gameObject);
        ht.Add("looptype", iTween.LoopType.none);
        iTween.ScaleTo(subLight.gameObject, ht);

        ht = new Hashtable();
        ht.Add("amount", 0.5);
        ht.Add("time", 0.2f);
        ht.Add("looptype", iTween.LoopType.none);
        iTween.FadeTo(subLight.gameObject, ht);


        // ShowPointIcon's 0.1 s wait lands halfway through the 0.2 s light flash.
        StartCoroutine(ShowPointIcon());
    }

    public IEnumerator ShowPointIcon()
    {
        yield return new WaitForSeconds(0.1f);
        // Undoes the black tint from ShowOpenPoint. Scenes without stars get the small point
        // sprite at native size. Scenes with stars also clear iconBGSprite, which ShowOpenPoint
        // set to pointIcon on that same branch, and show the big icon.
        if (this.mSceneInfo.totalStar <= 0)
        {
            pointIcon.color = new Color(1, 1, 1);
            pointIcon.spriteName = "Sanguo_UI_BFuben_Spoint";
            pointIcon.width = pointIcon.GetAtlasSprite().width;
            pointIcon.height = pointIcon.GetAtlasSprite().height;
        }
        else
        {
            iconBGSprite.color = new Color(1, 1, 1);
            pointIcon.color = new Color(1, 1, 1);
            ShowBigPointIcon(true);
        }
    }

    #region 显示/关闭点之间一条线
    private void ShowPointLine(bool show)
    {
        // Does nothing when the point has no "line" child.
        if (pointLineSp != null)
        {
            pointLineSp.spriteName = "Sanguo_UI_BFuben_line";
            pointLineSp.gameObject.SetActive(show);
        }
    }
    #endregion

    /// <summary>
    /// Last step of the reveal: shows any earned stars, the current-fight marker and the line, and
    /// destroys the light clone passed from OnFinishShake.
    /// </summary>
    public void OnLightEnd(GameObject go)
    {
        if (starsObj != null && mSceneInfo.curStar > 0)
        {
            starsObj.SetActive(true);
        }
        currentFight.gameObject.SetActive(true);
        Destroy(go);
        ShowPointLine(true);
    }

    /// <summary>
    /// 关卡大图标
    /// </summary>
    /// <param name="show"></param>
    private void ShowBigPointIcon(bool show)
    {
        // These locals are found under "Shake" on each call and are separate from the iconBGSprite
        // field.
        UISprite iconBGSprite = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Shake/iconBG1");
        UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Shake/icon");
        // An empty Icon, "0", or "null" in any letter case hides both sprites even when show is
        // true.
        if (!string.IsNullOrEmpty(mSceneInfo.scene.Icon))
        {
            if (mSceneInfo.scene.Icon.Equals("0") || mSceneInfo.scene.Icon.ToLower().Equals("null"))
            {
                show = false;
            }
        }
        else
        {
            show = false;
        }
        if (iconBGSprite != null)
        {
            iconBGSprite.gameObject.SetActive(show);
        }
        if (iconSprite != null)
        {
            iconSprite.gameObject.SetActive(show);
        }
        if (show && iconSprite != null)
        {
            // When no atlas matches the icon key, the sprite keeps its previous atlas and name but
            // stays active.
            UIAtlas iconIAtlas = Game.GetResourceManager().GetIconAtlasByKey(mSceneInfo.scene.Icon);
            if (iconIAtlas != null)
            {
                iconSprite.atlas = iconIAtlas;
                iconSprite.spriteName = mSceneInfo.scene.Icon;
            }
        }
    }

    private void ShowOpenPoint(PVEProxy pveProxy)
    {
        // The big icon, stars and marker start off and stay off until the reveal chain or the
        // not-new branch below shows them. currentFight ends up hidden after the next lines.
        ShowBigPointIcon(false);
        currentFight.gameObject.SetActive(true);
        UIEventListener.Get(bigPointBtn.gameObject).onClick = OnClickPointBtn;
        if (starsObj != null)
        {
            starsObj.SetActive(false);
        }
        currentFight.gameObject.SetActive(false);
        if (pointIcon != null)
        {
            // Scenes with no stars use the small point sprite and the others the big one; both are
            // then resized to their native size.
            if (this.mSceneInfo.totalStar <= 0)
            {
                pointIcon.spriteName = "Sanguo_UI_BFuben_Spoint";
            }
            else
            {
                pointIcon.spriteName = "Sanguo_UI_BFuben_Bpoint";
            }
            pointIcon.width = pointIcon.GetAtlasSprite().width;
            pointIcon.height = pointIcon.GetAtlasSprite().height;
        }

        // A new scene plays the shake reveal. A scene seen before shows its stars, marker, big
        // icon and line immediately.
        if (pveProxy.IsNewScene((uint)this.chapterId, this.mSceneInfo.scene.ID))
        {
            if (this.mSceneInfo.totalStar <= 0)
            {
                if (Shaketrans != null)
                {
                    // Shakes "Shake" 5 units along x for 0.8 s after a 0.2 s delay, then calls
                    // OnFinishShake on this object. The icon stays black until ShowPointIcon
                    // restores it.
                    Hashtable ht = new Hashtable();
                    ht.Add("amount", new Vector3(5.0f, 0, 0f));
                    ht.Add("time", 0.8f);
                    ht.Add("delay", 0.2f);
                    ht.Add("islocal", true);
                    ht.Add("oncomplete", "OnFinishShake");
                    ht.Add("oncompletetarget", this.gameObject);
                    ht.Add("oncompleteparams", this.gameObject);
                    ht.Add("looptype", iTween.LoopType.none);
                    iTween.ShakePosition(Shaketrans.gameObject, ht);
                    pointIcon.color = new Color(0, 0, 0);
                }
            }
            else
            {
                // Kept in the field so ShowPointIcon can reset its colour after the shake.
                this.iconBGSprite = pointIcon;
                if (iconBGSprite != null && Shaketrans != null)
                {
                    Hashtable ht = new Hashtable();
                    ht.Add("amount", new Vector3(5.0f, 0, 0f));
                    ht.Add("time", 0.8f);
                    ht.Add("delay", 0.2f);
                    ht.Add("islocal", true);
                    ht.Add("oncomplete", "OnFinishShake");
                    ht.Add("oncompletetarget", this.gameObject);
                    ht.Add("oncompleteparams", this.gameObject);
                    ht.Add("looptype", iTween.LoopType.none);
                    iTween.ShakePosition(Shaketrans.gameObject, ht);
                    pointIcon.color = new Color(0, 0, 0);
                    iconBGSprite.color = new Color(0, 0, 0);
                }
            }
        }
        else
        {
            if (starsObj != null && mSceneInfo.curStar > 0)
            {
                starsObj.SetActive(true);
            }
            currentFight.gameObject.SetActive(true);

            ShowBigPointIcon(true);
            ShowPointLine(true);
        }
    }
}
