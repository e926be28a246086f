/*
 * Builds one hero or avatar icon in a list and sends its clicks either to a model preview with a
 * confirm button or straight to an employ-change request. InitItemData must run first, because it
 * stores the id, the parent window and the VIP flag that every click handler reads later.
 * OnClickShow opens the window's "Show" panel, clears the camera holder and starts an asynchronous
 * model load. SetHeroModel places the loaded model. OnClickIcon then sends the stored id as the
 * new picture and hides both the window and the panel.
 */
using System;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

public class ChangeIconItem : MonoBehaviour
{
    ulong tid;
    bool misVippic;
    GameObject changeIconWnd;
    GameObject heroModel1;
    GameObject heroModel;

    /// <summary>
    /// data is both the icon key and the stored id, but a non-null avatardata replaces tid with its
    /// AvatarID at the end, so the click handlers act on that id.
    /// </summary>
    public void InitItemData(ulong data, GameObject wnd, int index, bool isBranch2, string officeName, bool changeIcon, bool isVippic,RoleAvatar avatardata)
    {
        changeIconWnd = wnd;
        tid = data;
        misVippic = isVippic;

        // An icon from an earlier call is found by the name set below and passed to GetIconByKey;
        // with none found, null is passed instead.
        GameObject iconC = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Icon").gameObject;
        GameObject icon = null;
        bool isFind = false;
        Transform parent = iconC.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            if (child.name.Equals("IconPrefab(Clone)"))
            {
                // If several children share the name, each is passed in and icon keeps only the
                // result for the last.
                icon = Game.GetResourceManager().GetIconByKey(child, (int)data, IconType.HeroIcon, 0, IconSize.Thick);
                isFind = true;
            }
        }
        if (!isFind)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, (int)data, IconType.HeroIcon, 0, IconSize.Thick);
        }

        if (icon != null)
        {
            BoxCollider boxc = icon.GetComponent<BoxCollider>();
            if (boxc != null)
            {
                icon.GetComponent<BoxCollider>().enabled = true;
            }
            Transform objTra = icon.transform;
            // Reparenting and resetting the local transform puts the icon at the origin of the
            // "Icon" holder at unit scale, whatever its earlier parent was.
            objTra.parent = iconC.gameObject.transform;
            objTra.localPosition = Vector3.zero;
            objTra.localRotation = Quaternion.identity;
            objTra.localScale = Vector3.one;

            // This name is what the search loop above matches on the next call.
            icon.name = "IconPrefab(Clone)";
            icon.AddComponent<UIDragScrollView>();   //增加滑动功能
            HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // A null result means the id is not a recruited hero, so the star, frame, awake, arms
            // and level decorations are left unset.
            RecruitHero rec = heroproxy.GetRecruitHero(data);
            if (rec != null)
            {
                icon.GetComponent<UIIconManager>().SetStar(rec.Star, false);
                icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)rec.EvolutionID);
                icon.GetComponent<UIIconManager>().SetHeroAwake(rec.HeroTalentData.AwakeLevel);
                icon.GetComponent<UIIconManager>().SetArmsIcon((int)rec.Uid, rec.GetHeroArms.GetLevel);
                icon.GetComponent<UIIconManager>().SetNewHeroLv((int)rec.Level); 
            }

            // changeIcon selects the flow: preview-and-confirm for picture changes, or an
            // immediate employ change.
            if (changeIcon)
            {
                UIEventListener.Get(icon).onClick = OnClickShow;
            }
            else
            {
                UIEventListener.Get(icon).onClick = OnClickChangeHero;
            }

            PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // In branch 2 the inner sprite shows officeName, and the "Cover" overlay and VIP text
            // are set only when the icon had a BoxCollider.
            if (isBranch2)
            {
                PublicFunction.FindChildByNameInTager(icon, "Icon").GetComponent<UISprite>().spriteName = officeName;
                if (boxc != null)
                {
                    PublicFunction.FindChildByNameInTager(icon, "Cover").SetActive(isVippic);
                    if (isVippic)
                    {
                        icon.GetComponent<UIIconManager>().SetIconCount(string.Format(Game.GetLanguageByKey(avatardata.DesID), avatardata.VIPLevel));
                    }
                }
            }
            else
            {
                PublicFunction.FindChildByNameInTager(icon, "Cover").SetActive(false);
            }

            if (avatardata != null)
            {
                tid = (ulong)avatardata.AvatarID;
            }
        }
    }
    void OnClickShow(GameObject obj)
    {
        // For VIP pictures both model buttons are hidden, so the preview opens without a confirm
        // button.
        PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show/ShowModBtn").gameObject.SetActive(!misVippic);
        PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show/NoModBtn").gameObject.SetActive(!misVippic);
        PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show").gameObject.SetActive(true);
        heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show/HeroModel/Camera").gameObject;

        // The avatar table is checked before the hero table, so an id present in both loads the
        // avatar model.
        if (DBStore.instance.RoleAvatarDic().ContainsKey((int)tid))
        {
            // Clearing the camera holder before each load leaves only the newly loaded model under
            // it.
            PublicFunction.DestoryTargeAllChildren(heroModel1);
            Game.GetResourceManager().LoadResByKey(DBStore.instance.RoleAvatarDic()[(int)tid].Model, SetHeroModel, null);
        }
        else if (DBStore.instance.HeroDic().ContainsKey((int)tid))
        {
            PublicFunction.DestoryTargeAllChildren(heroModel1);
            Game.GetResourceManager().LoadResByKey(DBStore.instance.HeroDic()[(int)tid].Model, SetHeroModel, null);
        }
        else
        {
            Debug.LogWarning("tid Error" + tid);
        }

        // Listeners are reassigned on every open, so the shared buttons act on the item clicked
        // last.
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<BoxCollider>(changeIconWnd.gameObject, "Show/ShowModBtn").gameObject).onClick = OnClickIcon;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<BoxCollider>(changeIconWnd.gameObject, "Show/CloseShowMod").gameObject).onClick = OnClickCloseShowMod;
    }
    void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (obj != null)
        {
            GameObject model = UnityEngine.Object.Instantiate(obj) as GameObject;
			float scale = 320.0f;
			model.transform.parent = heroModel1.transform;
            // Avatars face 130 degrees and every other model faces 150.
            if (DBStore.instance.RoleAvatarDic().ContainsKey((int)tid))
            {
                model.transform.localEulerAngles = new Vector3(0, 130, 0);
            }
            else
            {
                model.transform.localEulerAngles = new Vector3(0, 150, 0);
            }
			model.transform.localScale = new Vector3(scale,scale,scale);
            model.transform.localPosition = new Vector3(0, 0, 0);
            // The base position comes from the hero's NewScale, or (0, -220, 1600) otherwise. The
            // two offsets below then add 1200 to z and subtract 70 from y, so the default ends at
            // (0, -290, 2800).
            if (DBStore.instance.HeroDic().ContainsKey((int)tid))
            {
				model.transform.localPosition = new Vector3(DBStore.instance.getHero ((int)tid).NewScale [0], DBStore.instance.getHero ((int)tid).NewScale [1], DBStore.instance.getHero ((int)tid).NewScale [2]);
            }
            else
            {
                model.transform.localPosition = new Vector3(0, -220, 1600);
            }
            
            model.transform.localPosition = model.transform.localPosition + new Vector3(0, 0, 1200.0f);
            model.transform.localPosition = model.transform.localPosition - new Vector3(0, 70, 0);

            heroModel = model;
        }
    }
    void OnClickCloseShowMod(GameObject obj)
    {
        PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show").gameObject.SetActive(false);
    }
    void OnClickIcon(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(SFXID.SFX_UIButtonClick);
        PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // tid is the avatar id if one was given at init, otherwise the original data.
        playerproxy.ReqModPic(tid);

        if (changeIconWnd != null)
        {
            changeIconWnd.SetActive(false);
        }

        OnClickCloseShowMod(null);
    }

    void OnClickChangeHero(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(SFXID.SFX_UIButtonClick);
        FriendProxy frinedproxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        // The request is sent only when the id differs from the currently employed hero. The
        // window closes in either case.
        if (frinedproxy.EmpolyData.heroid != tid)
        {
            FriendProxy.SendReqEmployChange((uint)tid);
        }
        if (changeIconWnd != null)
        {
            changeIconWnd.SetActive(false);
        }
    }
}
