/*
 * Holds two recruit-result display behaviours. HeroInfo shows one result as an icon with a
 * coloured name, choosing hero or item data by the result's type. It plays the up-star effect
 * after a short delay for a single result, or at once for a ten-result display. Its Change method
 * can slide the icon out and, through a tween callback, bring item 400338 back in its place.
 * HeroModelInfo loads a hero model by key, then instantiates, scales and parents it in the load
 * callback, hides its particles and adjusts weapon materials.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CALNEREN;
using CALNEREN.Interfaces;

public class HeroInfo : MonoBehaviour
{
    public GameObject heroIcon;
   
    public UILabel name;
    public UILabel tips;
    public GameObject SG_Eft_UI_UpStar;
    /// <summary>
    /// This flag is reset to false by every ShowHeroInfo, and Change animates the icon only while
    /// it is true.
    /// </summary>
    private bool ischange;
    /// <summary>
    /// This is the table id of the last result shown. It is updated only when the table record is
    /// found, so a missing record keeps the previous id and icon type.
    /// </summary>
    private int tid;
    private IconType icontype;
    private int count;
    /// <summary>
    /// This offset is stored by Change: the outgoing tween ends at -pos, and the incoming one in
    /// continiuShow starts there.
    /// </summary>
    private Vector3 pos;
    
    public void ShowHeroInfo(SanGuo.Protocol.NGTRecruitHero info, bool isTen,ShowTenHeroWndComponent tenComp=null)
    {
        ischange = false;
        SG_Eft_UI_UpStar.SetActive(false);
        count = (int)info.count;
        // Type 0 is read from the hero table. Any other type is read from the item table and gets
        // an "X" count suffix, so a count of 3 appends "X3" to the name.
        if (info.type == 0)
        {
            SanGuo.DB.Hero model = SanGuo.DB.DBStore.instance.getHero((int)info.tid);
            if (model != null)
            {
                tid = (int)info.tid;
                icontype = IconType.HeroIcon;
                name.text = "[b]"+Game.GetLanguageByKey(model.NameID);
                name.color = CommonDefine.HeroEquipColor(model.ItemColor).itemColor;
            }
        }
        else
        {
            SanGuo.DB.Item model = SanGuo.DB.DBStore.instance.getItem((int)info.tid);
            if (model != null)
            {
                tid = (int)info.tid;
                icontype = IconType.HeroDebrisIcon;
                name.text = "[b]"+Game.GetLanguageByKey(model.ItemName) + "X" + info.count;
                name.color = CommonDefine.HeroEquipColor(model.ItemColor).itemColor;
            }
        }
        heroIcon.transform.localPosition = new Vector3(0, 52.0f, 0);
        heroIcon.transform.localScale = new Vector3(0.95f,0.95f,1.0f);
        heroIcon.SetActive(true);

        GameObject go = null;
		// The first call creates an icon and parents it under heroIcon, and later calls pass that
		// existing child to GetIconByKey so it is reused.
		if(heroIcon.transform.childCount == 0)
		{
			go = Game.GetResourceManager().GetIconByKey(null, tid, icontype, 6,IconSize.Fine);
			if(go != null)
			{
				go.transform.parent = heroIcon.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
			}
		}
		else
		{
			go = Game.GetResourceManager().GetIconByKey(heroIcon.transform.GetChild(0).gameObject, tid, icontype, 6,IconSize.Fine);
		}

        if (info.type == 0)
        {
            SanGuo.DB.Hero model = SanGuo.DB.DBStore.instance.getHero((int)info.tid);
            go.GetComponent<UIIconManager>().SetStar(model.StartStar, false);
            // A single result turns on the effect after a 0.01 second wait, while a ten-result
            // display turns it on at once. Either way, mInitFlag on the parent PFixParticle is
            // cleared before activation.
            if ( !isTen)
            {
                StartCoroutine(refreashEffects());
            }
            else
            {
                SG_Eft_UI_UpStar.transform.parent.GetComponent<PFixParticle>().mInitFlag = false;
                SG_Eft_UI_UpStar.SetActive(true);
            }
           
        }
        // The same effect also plays for id 400338 and for type-1 results with status 1.
        if (info.tid == 400338 || (info.type==1&&info.status==1))
        {
            if (!isTen)
            {
                StartCoroutine(refreashEffects());
            }
            else
            {
                SG_Eft_UI_UpStar.transform.parent.GetComponent<PFixParticle>().mInitFlag = false;
                SG_Eft_UI_UpStar.SetActive(true);
            }
        }
        if (info.status == 0)
        {
            go.GetComponent<UIIconManager>().SetRotateLight(PlayerBagProxy.BagItemType.ITEM_NORMAL, 0);
        }
        // For a single result, the sendNews flag on the parent HeroRecruitWndComponent is cleared.
        if (!isTen && gameObject.GetComponentInParent<HeroRecruitWndComponent>() != null)
        {
            gameObject.GetComponentInParent<HeroRecruitWndComponent>().sendNews = false;
        }
        
    }

    /// <summary>
    /// Waits 0.01 seconds of scaled time, then resets the particle fixer and shows the up-star
    /// effect.
    /// </summary>
    IEnumerator refreashEffects()
    {
        yield return new WaitForSeconds(0.01f);
        SG_Eft_UI_UpStar.transform.parent.GetComponent<PFixParticle>().mInitFlag = false;
        SG_Eft_UI_UpStar.SetActive(true);
    }

    public void Change(Vector3 infoPos)
    {
        pos = infoPos;
        // Nothing moves for tid 400338 or while ischange is false, but sendNews is still cleared
        // below.
        if (ischange && tid!=400338 )
        {
            GameObject heroIconGo = null;
            if (heroIcon.transform.childCount != 0)
            {
                heroIconGo = heroIcon.transform.GetChild(0).gameObject;
                foreach (Transform child in heroIconGo.GetComponentsInChildren<Transform>(false))
                {
                    if (child.GetComponent<UISprite>() != null)
                    {
                        UISprite sprite = child.GetComponent<UISprite>();
                        // Each sprite in the icon is drawn 10 depth steps higher while it moves.
                        sprite.depth = sprite.depth + 10;
                    }
                }
                // Slides the icon from its origin to -pos in 0.5 seconds. The callback flag makes
                // the tween call continiuShow when it finishes.
                TweenPosition(heroIconGo.gameObject, Vector3.zero, -pos, 0.5f, true); 

            }

        }

        if (gameObject.GetComponentInParent<HeroRecruitWndComponent>() != null)
        {
            gameObject.GetComponentInParent<HeroRecruitWndComponent>().sendNews = false;
        }
    }
    /// <summary>
    /// This method is called by name from the tween's onFinished delegate, so renaming it breaks
    /// the hand-off. It turns the icon into item 400338 and slides it back from -pos to the origin.
    /// </summary>
    void continiuShow()
    {
        GameObject heroIconGo = null;
        if (heroIcon.transform.childCount == 0)
        {
            heroIconGo = Game.GetResourceManager().GetIconByKey(null, 400338, IconType.ItemIcon, 6, IconSize.Fine);
            if (heroIconGo != null)
            {
                heroIconGo.transform.parent = heroIcon.transform;
                heroIconGo.transform.localPosition = Vector3.zero;
                heroIconGo.transform.localScale = Vector3.one;
            }
        }
        else
        {
            heroIconGo = Game.GetResourceManager().GetIconByKey(heroIcon.transform.GetChild(0).gameObject, 400338, IconType.ItemIcon, 6, IconSize.Fine);

        }
        SanGuo.DB.Item model = SanGuo.DB.DBStore.instance.getItem(400338);
        // Here the count follows the name with no separator, unlike the "X" form used in
        // ShowHeroInfo.
        name.text = "[b]" + Game.GetLanguageByKey(model.ItemName) + count;
        TweenPosition(heroIconGo.gameObject, -pos,Vector3.zero, 0.5f);

    }
    void TweenPosition(GameObject obj, Vector3 from, Vector3 to, float time, bool isCallback = false)
    {
        TweenPosition tw;
        if (obj.GetComponent<TweenPosition>() == null)
        {
            tw = obj.AddComponent<TweenPosition>();
        }
        else
        {
            // Any previous tween is destroyed and a fresh one is added, so an old onFinished
            // callback is not carried over.
            Destroy(obj.GetComponent<TweenPosition>());
            tw = obj.AddComponent<TweenPosition>();
        }
        // The curve starts flat (tangent 0 at 0,0) and reaches 1,1 with slope 2, so the motion
        // starts slowly and speeds up toward the end.
        Keyframe[] keyframes = new Keyframe[2];
        keyframes[0] = new Keyframe(0, 0);

        keyframes[0].inTangent = 0;
        keyframes[0].outTangent = 0;

        keyframes[1] = new Keyframe(1, 1);
        keyframes[1].inTangent = 2f;
        keyframes[1].outTangent = 2f;
        tw.animationCurve = new AnimationCurve(keyframes);
        tw.from = from;
        tw.to = to;
        tw.duration = time;
        // With ignoreTimeScale false, the tween follows Time.timeScale, so it stops while time is
        // scaled to zero.
        tw.ignoreTimeScale = false;
        if (isCallback)
        {
            EventDelegate continueDelegate = new EventDelegate();
            continueDelegate.target = this;
            continueDelegate.methodName = "continiuShow";

            tw.onFinished.Add(continueDelegate);
        }
       
        
    }
    /// <summary>
    /// Uses the same replace-then-configure steps and ease-in curve as TweenPosition, applied to
    /// alpha and with no completion callback.
    /// </summary>
    void TweenAlpha(GameObject obj, float from, float to, float time)
    {
        TweenAlpha tw;
        if (obj.GetComponent<TweenAlpha>() == null)
        {
            tw = obj.AddComponent<TweenAlpha>();
        }
        else
        {
            Destroy(obj.GetComponent<TweenAlpha>());
            tw = obj.AddComponent<TweenAlpha>();
        }
        Keyframe[] keyframes = new Keyframe[2];
        keyframes[0] = new Keyframe(0, 0);

        keyframes[0].inTangent = 0;
        keyframes[0].outTangent = 0;

        keyframes[1] = new Keyframe(1, 1);
        keyframes[1].inTangent = 2f;
        keyframes[1].outTangent = 2f;
        tw.animationCurve = new AnimationCurve(keyframes);
        tw.from = from;
        tw.to = to;
        tw.duration = time;
        tw.ignoreTimeScale = false;

    }
}

public class HeroModelInfo : MonoBehaviour
{
    public GameObject mEffct;
    private SanGuo.Protocol.NGTRecruitHero data = new SanGuo.Protocol.NGTRecruitHero(); 
    private GameObject heroModel;
    private int tid;
    public GameObject heroObj;
    public GameObject tenWnd;
    byte herostatu = 4;
    private HeroInfo heroinfo;
    /// <summary>
    /// This flag is false from each ShowHeroModelInfo until SetHeroModel has placed the new model.
    /// </summary>
    private bool isModelDone;
    private int mcountID = -1;
    void Awake()
    {
        isModelDone = false;
    }
    /// <summary>
    /// 初始化武将显示
    /// </summary>
    public void ShowHeroModelInfo(SanGuo.DB.Hero hero, byte status,int countID =-1)
    {
		mcountID = countID;
        isModelDone = false;
        herostatu = status;
        tid = hero.HeroID;
        // SetHeroModel receives the loaded asset, and tid must already be set because it reads the
        // hero's Scale by tid.
        Game.GetResourceManager().LoadResByKey(hero.Model, SetHeroModel);
    }

    void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (heroObj != null)
        {
            NGUITools.DestroyImmediate(heroModel);
            GameObject go =  UnityEngine.Object.Instantiate(obj) as GameObject;
            float initScale = go.transform.localScale.x;
            int scale = SanGuo.DB.DBStore.instance.getHero(tid).Scale;
            // For example, with an original scale of 1 and Scale 10000, the model gets 90 * 1 *
            // 10000 / 100000 = 9 on every axis.
            float finalScale = 90.0f * initScale * scale / 100000.0f;
            heroModel = go;
            go.transform.parent = heroObj.transform;
            heroObj.layer = 9;
            go.transform.localRotation = new Quaternion(0,180.0f, 0, 0);
            go.transform.localScale = new Vector3(finalScale, finalScale, finalScale);
            go.transform.localPosition = Vector3.zero;
            FindWeaponMatAndModify(go);
            // From here heroObj refers to the new model, and the layer change below is applied to
            // it.
            heroObj = go;
            isModelDone = true;
            CommonFunc.SetLayer(heroObj.transform, LayerMask.NameToLayer("Player"));
            // Particle systems are collected, including inactive ones, and all of them are
            // switched off.
            ParticleSystem[] particleSystemses = heroModel.GetComponentsInChildren<ParticleSystem>(true);
            if (particleSystemses != null)
            {
                for (int i = 0; i < particleSystemses.Length; i++)
                {
                    particleSystemses[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 根据武器shader处理武器特效角度
    /// </summary>
    private void FindWeaponMatAndModify(GameObject model)
    {
        string charWeapon = "SanGuo/CharWeapon";
        // Reading .material gives each renderer its own material instance, so _HideHeight changes
        // per renderer rather than on the shared asset.
        MeshRenderer[] meshrender = model.GetComponentsInChildren<MeshRenderer>(true);
        foreach (MeshRenderer mr in meshrender)
        {
            if (mr.material.shader.name.CompareTo(charWeapon) == 0)
            {
                mr.material.SetFloat("_HideHeight", -90000.0f);
            }
        }

        SkinnedMeshRenderer[] skinnedMeshRenderers = model.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer skin in skinnedMeshRenderers)
        {
            if (skin.material.shader.name.CompareTo(charWeapon) == 0)
            {
                skin.material.SetFloat("_HideHeight", -90000.0f);
            }
        }
    }

}
