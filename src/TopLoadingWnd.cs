using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;

/// <summary>
/// Top-layer cover for scene changes. A fade-in request (body: the SceneLoadingFadeInEnd to run)
/// fades the "SceneLoadingWnd" child in and, once the screen is covered, runs every callback that
/// asked for it; the scene-loaded notification then fades the cover out. The "NetLoadingWnd" child
/// shows while the game waits for the server: until the battle result comes or the next scene has
/// loaded.
/// </summary>
public class TopLoadingWnd : BaseWnd
{
    public static string NAME = "TopLoadingWnd";

    public delegate void SceneLoadingFadeInEnd();

    //场景切换淡入，消息体为 SceneLoadingFadeInEnd
    public const int MSG_OPEN_SCENELOADING_FADEIN = 1245186;
    //场景加载完成，淡出
    private const int MSG_CLOSE_SCENELOADING = 1245187;

    private const float FADE_TIME = 0.3f;

    private enum FadeState
    {
        Hidden,
        FadingIn,
        Shown,
        FadingOut,
    }

    private List<int> mListNotification = new List<int>() { MSG_OPEN_SCENELOADING_FADEIN, MSG_CLOSE_SCENELOADING, PVEProxy.NOTIFICATION_BATTLE_DROPINFO_UPDATE };
    private GameObject mSceneLoading;
    private GameObject mNetLoading;
    private FadeState mFadeState = FadeState.Hidden;
    private bool mFadeOutWait = false;
    private bool mShowNetLoading = false;
    private List<SceneLoadingFadeInEnd> mFadeInEnds = new List<SceneLoadingFadeInEnd>();

    public bool showNetLoading
    {
        get { return mShowNetLoading; }
        set
        {
            mShowNetLoading = value;
            if (mNetLoading != null)
            {
                mNetLoading.SetActive(value);
            }
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == MSG_OPEN_SCENELOADING_FADEIN)
        {
            FadeIn(notification.Body as SceneLoadingFadeInEnd);
        }
        else if (notification.ID == MSG_CLOSE_SCENELOADING)
        {
            showNetLoading = false;
            FadeOut();
        }
        else if (notification.ID == PVEProxy.NOTIFICATION_BATTLE_DROPINFO_UPDATE)
        {
            showNetLoading = false;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mSceneLoading = WndRootGameobject.transform.Find("SceneLoadingWnd").gameObject;
        mNetLoading = WndRootGameobject.transform.Find("NetLoadingWnd").gameObject;
        mFadeState = FadeState.Hidden;
        mFadeOutWait = false;
        mSceneLoading.SetActive(false);
        mNetLoading.SetActive(mShowNetLoading);
    }

    protected override void OnClose()
    {
        base.OnClose();
        mFadeInEnds.Clear();
        mSceneLoading = null;
        mNetLoading = null;
    }

    /// <summary>
    /// A request that comes while the cover is fading in joins that fade; one that comes while it
    /// is up or fading out fades it in again, so every callback runs with the screen covered.
    /// </summary>
    private void FadeIn(SceneLoadingFadeInEnd fadeInEnd)
    {
        if (fadeInEnd != null)
        {
            mFadeInEnds.Add(fadeInEnd);
        }
        if (mFadeState == FadeState.FadingIn)
        {
            return;
        }
        if (mFadeState == FadeState.Hidden)
        {
            Game.GetUIManager().SetAlpha(mSceneLoading, 0f);
        }
        mFadeState = FadeState.FadingIn;
        mSceneLoading.SetActive(true);
        TweenAlpha.Begin(mSceneLoading, FADE_TIME, 1f).SetOnFinished(OnFadeInFinished);
    }

    private void OnFadeInFinished()
    {
        mFadeState = FadeState.Shown;
        // Callbacks may change scene, close this window or ask for another fade, so they run from
        // a copy.
        List<SceneLoadingFadeInEnd> fadeInEnds = new List<SceneLoadingFadeInEnd>(mFadeInEnds);
        mFadeInEnds.Clear();
        foreach (SceneLoadingFadeInEnd fadeInEnd in fadeInEnds)
        {
            fadeInEnd();
        }
        if (mFadeOutWait && mFadeState == FadeState.Shown)
        {
            mFadeOutWait = false;
            FadeOut();
        }
    }

    /// <summary>
    /// The end of a scene load often comes before the fade-in has finished; the fade-out then
    /// waits for it.
    /// </summary>
    private void FadeOut()
    {
        if (mFadeState == FadeState.FadingIn)
        {
            mFadeOutWait = true;
            return;
        }
        if (mFadeState != FadeState.Shown || mSceneLoading == null)
        {
            return;
        }
        mFadeState = FadeState.FadingOut;
        TweenAlpha.Begin(mSceneLoading, FADE_TIME, 0f).SetOnFinished(OnFadeOutFinished);
    }

    private void OnFadeOutFinished()
    {
        if (mFadeState != FadeState.FadingOut)
        {
            return;
        }
        mFadeState = FadeState.Hidden;
        if (mSceneLoading != null)
        {
            mSceneLoading.SetActive(false);
        }
    }
}
