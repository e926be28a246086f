/*
 * Plays the intro flight for the legion battlefield along the iTween path "CameraPath_39". In
 * Start it also loads the player's avatar model, which is then shown running under a gate-tower
 * anchor. When the flight ends, adjustComplete sets LegionWarScene.mBol to 3 and asks the loading
 * window to fade in. It passes ToLegionSceneFadeInSceneLoadingEnd as the callback that sends
 * notification 1245187, switches the cameras under "AllCameras" to MajorMoveCamera3 and opens
 * PlayerLegionCityBattleWnd. The remaining methods build a hero, an optional mount and a shadow
 * under modelPar1 from a loaded asset set. The hero must be created before the mount, because the
 * mount step re-parents heroModel1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
//此脚本用于军团战场镜头移动
public class LegionCameraMove : MonoBehaviour 
{
    public GameObject m_majorSelectObject;
    public float m_time;
    private Camera m_mainCamera;        //主摄像机
    /// <summary>
    /// Parent that receives the hero, the mount and the shadow instances; CreateHeroModel1 empties
    /// it before adding a new hero.
    /// </summary>
    private GameObject modelPar1;       //模型父——
    /// <summary>
    /// SetHeroModel stores the anchor object here rather than the loaded model, while
    /// CreateHeroModel1 stores the instantiated model; CreateMountModel1 expects the latter.
    /// </summary>
    private GameObject heroModel1;      //英雄模型
    /// <summary>
    /// Filled by CreateMountModel1; the hero is re-parented onto its actorMeshPosPoint.
    /// </summary>
    private GameObject mountModel1;     //坐骑模型

    void Start()
    {
        GameObject uMC = m_majorSelectObject.gameObject;
        Vector2 vc = Game.GetUIRootSize();
        MainSceneWndComponent.TweenColbol = false;
        Hashtable ht = new Hashtable();		//创建Hashtable为参数传递做准备
        ht.Add("time", m_time);					//设定动画持续时间
        // Path nodes are resolved by name from the scene's iTweenPath components, and "islocal"
        // makes the movement use local coordinates.
        ht.Add("path", iTweenPath.GetPath("CameraPath_39"));	//设定运动路径
        ht.Add("islocal", true);				//运动路径采用相对坐标
        // iTween calls this method by name on this GameObject, so the string must match
        // adjustComplete exactly.
        ht.Add("oncomplete", "adjustComplete");	//设置完成动作后将要调用的方法名称
        ht.Add("oncompletetarget", gameObject);	//设置完成动作时调用那个对象的动作
        ht.Add("easetype", iTween.EaseType.linear);	//设置动画类型    
        iTween.MoveTo(uMC, ht);    //进行移动动画
        ht.Clear();
        // Model loading starts alongside the flight; the model appears only when the resource
        // manager invokes SetHeroModel.
        CloneModel1();
    }
    void adjustComplete()
    {
        Debug.Log("Move Over!");
        //发送切到军团场景通知
        GameObject uiCameraGo = GameObject.Find("AllCameras");
        // Without "AllCameras" no fade is requested, so ToLegionSceneFadeInSceneLoadingEnd never
        // runs and the battle window never opens.
        if (uiCameraGo != null)
        {
            LegionWarScene.mBol = 3;
            // The camera switch and the window opening are deferred to this callback, which the
            // loading window invokes once its fade-in ends.
            Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(ToLegionSceneFadeInSceneLoadingEnd));
        }
        else
            Debug.LogWarning("AllCameras is null !!");
    }

    /// <summary>
    /// 前往军团摄像机转场结束
    /// </summary>
    public void ToLegionSceneFadeInSceneLoadingEnd()
    {
        // The notification is sent before the lookup, so it goes out even when "AllCameras" is not
        // found. Only the camera switch and the window depend on the lookup.
        Facade.Instance.SendNotification(1245187);
        GameObject uiCameraGo = GameObject.Find("AllCameras");
        if (uiCameraGo != null)
        {
            GameObject uiCameraGo1 = PublicFunction.GetComponentByLocalPath<Transform>(uiCameraGo.gameObject, "MajorMoveCamera1").gameObject;
            uiCameraGo1.gameObject.SetActive(false);
            GameObject uiCameraGo2 = PublicFunction.GetComponentByLocalPath<Transform>(uiCameraGo.gameObject, "MajorMoveCamera2").gameObject;
            uiCameraGo2.gameObject.SetActive(false);
            GameObject uiCameraGo3 = PublicFunction.GetComponentByLocalPath<Transform>(uiCameraGo.gameObject, "MajorMoveCamera3").gameObject;
            uiCameraGo3.gameObject.SetActive(true);

            // The window opens on the max UI layer only after MajorMoveCamera3 is the sole active
            // camera of the three.
            Game.GetUIManager().OpenWnd(PlayerLegionCityBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
        }
    }

    /// <summary>
    /// 克隆模型1（左边玩家）
    /// </summary>
    private void CloneModel1()
    {
        PlayerProxy uPProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string uRoleModel;
        //克隆玩家
        if (SanGuo.DB.DBStore.instance.RoleAvatarDic().ContainsKey((int)uPProxy.playerBaseInfo.playerPicID))
            uRoleModel = SanGuo.DB.DBStore.instance.RoleAvatarDic()[(int)uPProxy.playerBaseInfo.playerPicID].Model;
        else
            uRoleModel = SanGuo.DB.DBStore.instance.HeroDic()[(int)uPProxy.playerBaseInfo.playerPicID].Model;
        
        
        // SetHeroModel receives the loaded asset; its id and userData arguments are ignored.
        Game.GetResourceManager().LoadResByKey(uRoleModel, new ResourceManager.ResLoadFinishDelegate(SetHeroModel));
    }

    /// <summary>
    /// 设置英雄模型
    /// </summary>
    /// <param name="id"></param>
    /// <param name="obj"></param>
    /// <param name="userData"></param>
    private void SetHeroModel(string id, UnityEngine.Object obj, System.Object userData = null)
    {
        // The anchor is the child "3" of "GateTowerPatrol_right" on this object, and the model is
        // placed there rather than under modelPar1.
        heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "GateTowerPatrol_right/3").gameObject;
        if (heroModel1 == null)
        {
            Debug.LogWarning("heroModel1 == null");
            return;
        }
        // A null asset, meaning the load produced nothing, leaves the anchor empty.
        if (obj != null)
        {
            GameObject model = Instantiate(obj) as GameObject;
            float scale = model.transform.localScale.x;
            model.transform.parent = heroModel1.transform;
            model.transform.localEulerAngles = new Vector3(0, 0, 0);
            // Resetting to unit scale makes the instance take the anchor's scale in place of the
            // prefab's own scale.
            model.transform.localScale = new Vector3(1, 1, 1);
            model.transform.localPosition = new Vector3(0, 0, 0);

            // CrossFade blends into Run, PlayQueued lines up another Run after it, and setting
            // clip makes Run the default animation for later Play calls.
            Animation modelAnimation = PublicFunction.GetComponentByLocalPath<Animation>(model.gameObject, "Mesh");
            modelAnimation.CrossFade("Run");
            modelAnimation.PlayQueued("Run");
            modelAnimation.clip = modelAnimation.GetClip("Run");//setting run as the default animation
            
        }
    }

    /// <summary>
    /// 加载资源列表完成回调
    /// </summary>
    /// <param name="objDic"></param>
    /// <param name="userData"></param>
    private void OnAssetListLoadFinish1(Dictionary<string, UnityEngine.Object> objDic, System.Object userData)
    {
        // Assets whose key contains the userData string go to slot 0 (the hero), and all others go
        // to slot 1 (the mount). With userData "hero" and keys "hero_body" and "horse", those
        // become slots 0 and 1.
        Dictionary<int, UnityEngine.Object> onObjDic = new Dictionary<int, UnityEngine.Object>();
        bool check=false;
        foreach (KeyValuePair<string, UnityEngine.Object> item in objDic)
        {           
            // Dictionary.Add throws on a repeated key, so objDic may hold at most one matching
            // asset and at most one other asset.
            if (item.Key.Contains(userData.ToString()))
            {
                onObjDic.Add(0, item.Value);
            }
            else
            {
                onObjDic.Add(1, item.Value);
            }
        }

        // If no key contained userData, slot 0 is absent and the indexer throws
        // KeyNotFoundException.
        CreateHeroModel1(userData.ToString(), onObjDic[0]);
        // The mount is built only when a second asset was present, and it runs after the hero
        // because it moves heroModel1 onto the mount.
        if (onObjDic.Count > 1)
        {
            CreateMountModel1(userData.ToString(), onObjDic[1]);
        }
    }

    /// <summary>
    /// 创建主角模型
    /// </summary>
    /// <param name="key">预模板key</param>
    /// <param name="obj">预模板</param>
    /// <param name="userData"></param>
    private void CreateHeroModel1(string key, UnityEngine.Object obj, System.Object userData = null)
    {
        List<GameObject> childObj = new List<GameObject>();
        // GetComponentsInChildren returns modelPar1's own transform first, which is why the loop
        // below starts at index 1 and keeps the parent.
        foreach (var item in modelPar1.gameObject.GetComponentsInChildren<Transform>())
        {
            childObj.Add(item.gameObject);
        }
        //摧毁子物体
        for (int i = 1; i < childObj.Count; i++)
        {
            if (childObj.Count > 1)
            {
                // DestroyImmediate removes the old models at once, before the new instance is
                // attached in the same call.
                DestroyImmediate(childObj[i]);
            }
        }

        GameObject model = Instantiate(obj) as GameObject;
        // The world scale is read before re-parenting and then applied as the local scale under
        // modelPar1. A prefab whose world scale is 1.5 therefore gets a local scale of 1.5.
        float scale = model.transform.lossyScale.x;
        float tmpscale = scale;
        model.transform.parent = modelPar1.transform;
        model.transform.localRotation = new Quaternion(0, 0, 0, 0);
        model.transform.localPosition = Vector3.zero;
        model.transform.localScale = new Vector3(tmpscale, tmpscale, tmpscale);

        heroModel1 = model;
        //设置阴影模型
        Game.GetResourceManager().LoadResByKey("ActorShadow", CreateHeroShadow1);
    }

    //设置坐骑模型
    private void CreateMountModel1(string key, UnityEngine.Object obj, System.Object userData = null)
    {
        GameObject model = Instantiate(obj) as GameObject;
        float scale = model.transform.localScale.x;
        float tmpscale = 1f;
        model.transform.parent = modelPar1.transform;
        model.transform.localRotation = new Quaternion(0, 0, 0, 0);
        model.transform.localPosition = Vector3.zero;
        mountModel1 = model;

        //坐骑站在外层
        heroModel1.transform.parent = mountModel1.GetComponent<Battle.MountCfg>().actorMeshPosPoint;
        heroModel1.transform.localPosition = Util.zeroVec3;
        heroModel1.transform.localRotation = Util.indentityQuaternion;

        // The mount is forced to unit scale after the hero has been moved onto it.
        model.transform.localScale = new Vector3(tmpscale, tmpscale, tmpscale);

        // Both models expect a "Mesh" child that carries an Animation component. Both play Run
        // with Run as the default clip so that they move in step.
        Animation hModel = heroModel1.transform.FindChild("Mesh").GetComponent<Animation>();
        Animation mModel = mountModel1.transform.FindChild("Mesh").GetComponent<Animation>();
        hModel.CrossFade("Run");
        mModel.CrossFade("Run");
        hModel.PlayQueued("Run");
        hModel.clip = hModel.GetClip("Run");//setting run as the default animation
        mModel.PlayQueued("Run");
        mModel.clip = mModel.GetClip("Run");//setting run as the default animation
    }
    //设置英雄阴影
    private void CreateHeroShadow1(string key, UnityEngine.Object obj, System.Object userData)
    {
        GameObject shadow = Instantiate(obj) as GameObject;
        shadow.transform.parent = modelPar1.transform;
        shadow.transform.localPosition = Vector3.zero;
        // The shadow gets a fixed stretched scale that does not depend on the hero's scale.
        shadow.transform.localScale = new Vector3(1.8f, 1.2f, 3);
    }
}
