/*
 * Plays the mount upgrade presentation. SetMountData sizes a background and a render texture to
 * the UI root and points the camera at that texture; 0.4 s later ShowOnEffect moves the model
 * holder and loads the skin's model. When the move ends, CheckAniOver plays the model's Choose
 * clip and sound if available, shows the stars and name, and wires a background click. That click
 * closes this window, requests mount data and reopens the mount window. ShowStar centres the stars
 * in a row and fades and scales in each earned star in turn, and a coroutine adds a spark to each.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using DB = SanGuo.DB;

public class UI_MountUpgradeWnd : MonoBehaviour {

    public UnityEngine.GameObject starSpark;
    public float starDelay = 0.5f;
    public float starScaleTime = 0.5f;
    public iTween.EaseType starScaleEaseType = iTween.EaseType.easeOutElastic;

    public UITexture   bg_purple;
    public Camera      camera;
    public GameObject  bg;
    public GameObject  eff;
    public Transform   model;
    public UISprite[]   stars;
    public UILabel     name;
    public GameObject  nameBg;
    public UITexture   renderTex;
    public UISprite    light;
    int mountId;
    int skinId;
    private GameObject mountObj;

	void Start () {
	}
	
	void Update () {
	
	}

    public void SetMountData(int tid)
    {
        MountProxy proxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
        // The skin comes from the proxy's current mount info, not from tid; a tid with no mount
        // record stops the setup right after this.
        skinId = (int)proxy.mountBaseInfo.NSkin;
        if (DB.DBStore.instance.getMounts(tid) == null)
        {
            return;
        }

        Vector2 UIRootSize = Game.GetUIManager().GetUIRootSize();
        // Both rects are 8 units larger than the UI root and centred on a point 6755 units below
        // the origin; e.g. a 1280x720 root gives a 1288x728 rect starting at (-644, -7119).
        bg_purple.SetRect(-(UIRootSize.x + 8) / 2, -6755 - (UIRootSize.y + 8) / 2, UIRootSize.x + 8, UIRootSize.y + 8);
        renderTex.SetRect(-(UIRootSize.x + 8) / 2 , -6755 - (UIRootSize.y + 8) / 2 , UIRootSize.x + 8 , UIRootSize.y + 8);
        // A new render texture of that size is created on each call; the camera draws into it and
        // renderTex displays it.
        RenderTexture render = new RenderTexture((int)UIRootSize.x + 8, (int)UIRootSize.y + 8, 6);
        renderTex.mainTexture = render;
        camera.targetTexture = render;
        mountId = tid;

        // Puts the effect on layer 9, the same layer SetMountModel uses for the loaded model.
        NGUITools.SetLayer(eff, 9);
        light.color            = new Color(80.0f / 255.0f, 239 / 255.0f, 253 / 255.0f);
        UISprite lightStar     = PublicFunction.FindChildByNameInTager(light.gameObject, "light").GetComponent<UISprite>();
        lightStar.color        = new Color(10.0f / 255.0f, 74 / 255.0f, 137.0f / 255.0f);
        
        eff.gameObject.SetActive(true);

        // Delays the model's entrance by 0.4 s after the effect is shown.
        Invoke("ShowOnEffect", 0.4f);

    }



    void ShowOnEffect()
    {
        model.gameObject.SetActive(true);
        // 弹出坐骑
        Hashtable ht = new Hashtable();
        // The skin's UpgradeScale values are used as the target local position of the model
        // holder.
        ht.Add("position", new Vector3((float)DB.DBStore.instance.getSkin(skinId).UpgradeScale[0], (float)DB.DBStore.instance.getSkin(skinId).UpgradeScale[1], (float)DB.DBStore.instance.getSkin(skinId).UpgradeScale[2]));
        ht.Add("time", 0.04f);
        ht.Add("easetype", iTween.EaseType.easeOutBack);
        ht.Add("oncomplete", "CheckAniOver");
        ht.Add("oncompletetarget", this.gameObject);
        ht.Add("islocal", true);
        iTween.MoveTo(model.gameObject, ht);

        // The model arrives through a callback; CheckAniOver checks mountObj for null in case it
        // is not set yet.
        Game.GetResourceManager().LoadResByKey(DB.DBStore.instance.getSkin(skinId).Model, SetMountModel);
    }

    void SetMountModel(string id, Object obj, object userData = null)
    {
        GameObject go = Instantiate(obj) as GameObject;
        float scaleOrg = go.transform.localScale.x;
        // The instance sits at the holder's origin with no rotation and a fixed scale of 256, and
        // starts its Run clip.
        float scaleTime = 256;
        mountObj = go;
        go.transform.parent = model.transform;
        NGUITools.SetLayer(go, 9);
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = new Vector3(scaleTime, scaleTime, scaleTime); ;
        go.transform.localPosition = Vector3.zero;

        go.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Run");
    }

    void CheckAniOver()
    {
        light.gameObject.SetActive(true);

        // Choose is played only when the clip exists and is not already playing. Only then is
        // CutAnimation scheduled to wire the close handler; otherwise it is wired at once.
        if (mountObj != null && !mountObj.transform.FindChild("Mesh").GetComponent<Animation>().IsPlaying("Choose") && mountObj.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("Choose") != null)
        {
            mountObj.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Choose");
            float aniTime1 = mountObj.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("Choose").length;
            Skin skin = DB.DBStore.instance.getSkin(skinId);
            if (skin != null && DB.DBStore.instance.getSound(skin.ModelSoundID) != null)
            {
                Game.GetAudioManager().PlayUIAudio(skin.ModelSoundID, skin.Delay);
            }
            Invoke("CutAnimation", aniTime1);
        }
        else
        {
            UIEventListener.Get(bg).onClick = OnCloseUpgradeWnd;
        }
        // Stars and name are shown on both branches.
        ShowStar(DB.DBStore.instance.getMounts(mountId).Star);
        name.text = Game.GetLanguageByKey(DB.DBStore.instance.getSkin(skinId).Language);
        name.gameObject.SetActive(true);
        nameBg.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs once the Choose clip's length has passed; it returns the model to Idle and only then
    /// allows the close click.
    /// </summary>
    void CutAnimation()
    {
        if (mountObj != null)
        {
            mountObj.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }

        UIEventListener.Get(bg).onClick = OnCloseUpgradeWnd;
    }	
    void OnCloseUpgradeWnd(GameObject go)
    {
        // Closes this window, sends a mount request through the proxy, and opens the mount window
        // on the top UI layer.
        Game.GetUIManager().CloseWnd(MountUpgradeWnd.Name, false);
        MountProxy proxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
        proxy.SendReqGetMount();
        Game.GetUIManager().OpenWnd(MountWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
    /// <summary>
    /// 显示星级，从左到右
    /// </summary>
    /// <param name="star"></param>
    public void ShowStar(int star)
    {
        // Example with 5 star sprites: middle = 2 * 40 = 80. For star = 3 (odd), even = 1 and
        // sprite i sits at 80 - 40 + 40i, so the three shown are at 40, 80, 120, centred on 80.
        // For star = 4, even = 2 and x = 80 - 20 - 40 + 40i gives 20, 60, 100, 140, also centred
        // on 80.
        int middle = (stars.Length / 2) * 40; //中间的x坐标
        int even = star / 2; //每列个数：除2然后取整
		for(int i = 0;i < stars.Length;i ++)
		{
		    //不同的行个数，对应不同的坐标
            if (star % 2 == 0)
            {
                stars[i].transform.localPosition = new Vector3(middle - 20 - 40 * (even - 1) + i * 40, 0, 0); ;
            }
            else
            {
                stars[i].transform.localPosition = new Vector3(middle - 40 * even + i * 40, 0, 0);
            }
			if( i < star) //显示星级
			{
                // Each earned star starts transparent at 0.6 scale and fades in over 0.05 s after
                // starDelay times its index. It then scales to 1 starting 0.05 s later, while
                // unearned sprites are hidden.
                stars[i].gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                stars[i].color = new Color(1, 1, 1, 0);
                NGUITools.SetActive(stars[i].gameObject, true);
                Hashtable ht = new Hashtable();
                ht.Add("alpha", 1f);
                ht.Add("delay", starDelay * i);
                ht.Add("time", 0.05f);
                ht.Add("easetype", iTween.EaseType.linear);
                ht.Add("islocal", true);
                ht.Add("loopType", "none");
                iTween.FadeTo(stars[i].gameObject, ht);
                //缩放一下
                Hashtable ht1 = new Hashtable();
                ht1.Add("scale", Vector3.one);
                ht1.Add("delay", 0.05f + starDelay * i);
                ht1.Add("time", starScaleTime);
                ht1.Add("easetype", starScaleEaseType);
                ht1.Add("islocal", true);
                ht1.Add("loopType", "none");
                iTween.ScaleTo(stars[i].gameObject, ht1);
                // One spark coroutine is started per star shown.
                StartCoroutine(ShowStarSpriteEnd(i));
            }
            else
            {
                stars[i].gameObject.SetActive(false);
            }
		}
	}
    /// <summary>
    /// 星星出现动画
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    public IEnumerator ShowStarSpriteEnd(int i)
    {
        // Fires two-thirds of the way through this star's scale-in; with default values, star
        // index 2 waits 0.5 * 2 / 3 + 2 * 0.5, about 1.33 s.
        yield return new WaitForSeconds(starScaleTime * 2 / 3 + i * starDelay);
        if (starSpark != null)
        {
            // The template is kept inactive, so only the new child copy under the star is switched
            // on.
            NGUITools.SetActive(starSpark, false);
            GameObject spark = NGUITools.AddChild(stars[i].gameObject, starSpark);
            NGUITools.SetActive(starSpark, false);
            NGUITools.SetActive(spark, true);
        }
        yield return new WaitForSeconds(0.3f);
    }
}
