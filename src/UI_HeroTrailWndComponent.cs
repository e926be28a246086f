/*
 * Drives the hero-trial screen: it places the player and enemy models in a 3D scene, labels each
 * enemy slot, and routes button and model clicks to server requests. SetHeroTrailTollgateData must
 * run first. It caches the tollgate data, looks up the scene object and starts loading the player
 * model asynchronously. The load callbacks then create the hero and an optional mount, and call
 * GainEnemyModelPos to lay out, label and load every enemy slot. The fields enemyModel, mTollgate,
 * heroModel and enemyPos carry state between these callbacks and the click handlers. Each
 * LateUpdate keeps the name plates over their slots, and the treasure-box flow waits out an
 * animation before it shows rewards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo;
using SanGuo.DB;
using CALNEREN.Patterns;
using Battle;

public class UI_HeroTrailWndComponent : MonoBehaviour
{
    public UILabel degree;
    public UILabel resurgenceNum;

    public GameObject resetBtn;
    public GameObject closeBtn;
    public GameObject explainBtn;
    public GameObject exploitShop;
    public GameObject addResurgence;
    public GameObject nextBtn;
    public GameObject sweetBtn;

    public UI_ExplainoInfoWnd explainoInfo;
    public UI_TrialFightWnd fightWnd;
    public UI_ResetTrialWnd resetTrial;
    public UI_TreasureBox treasureBox;
    public UI_ExploitShopWnd exploitShopWnd;
    public UI_TrialVIPWnd trialVipWnd;
    public UI_ResurrectionTrialWnd resurrectionTrialWnd;

    public UISprite cutSp;

    /// <summary>
    /// Null until SetHeroTrailTollgateData replaces it with the component found in the scene;
    /// UpdateHandle skips plate positioning while it is null.
    /// </summary>
    public TrialEnemyCoordModel enemyModel;

    private GameObject heroModel;
    private GameObject mountModel;
    private Dictionary<int, GameObject> enemyDic = new Dictionary<int, GameObject>();
    private GameObject enemySelect;
    /// <summary>
    /// Index of the first enemy that is not dead, which is the current battle target. It stays -1
    /// until GainEnemyModelPos finds one, and MoveEnemy and MSGClickModel read it.
    /// </summary>
    private int enemyPos = -1;

    public GameObject topLeft;
    public GameObject topRight;
    public GameObject bottomLeft;
    public GameObject bottomRight;
    private Camera modelCamera;

    public UITexture sceneTexture;
    public UISprite sceneSp;

    public UILabel accmplish;
    public UI_TrailEnemyName trailEnemyName;

    private bool isBox;
    private bool moveModelBl;
    private int tollgate;
    private bool accomplish;
    private GameObject cam;
    private RenderTexture texture;

    private void Start()
    {
        // The music id is stored as text in role base entry 121, so int.Parse throws if that entry
        // is not an integer.
        int musicId = int.Parse(DBStore.instance.getRoleBase(121).Value);
        Game.GetAudioManager().PlayBackgroundMusic(musicId);
        AddEventListener();
    }

    private void Update()
    {
        // UI3DButton is polled here every frame, so the 3D objects registered through
        // UI3DButton.Add only react to clicks while this component is enabled.
        UI3DButton.Update();
    }

    void LateUpdate()
    {
        // Plate placement runs in LateUpdate so it reads camera and model positions after this
        // frame's Update movement.
        UpdateHandle();
    }

    private void UpdateHandle()
    {
        if (enemyModel != null)
        {
            ShowDiirplateUpdate();
        }
    }

    /// <summary>
    /// Loops over the name-plate array and indexes enemyCoord with the same index, so enemyCoord
    /// must be at least as long. Each slot is projected through the model camera with a (0, 120)
    /// offset and the UI root height, which places the plate above the model.
    /// </summary>
    private void ShowDiirplateUpdate()
    {
        for (int i = 0; i < trailEnemyName.enemyPos.Length; i++)
        {
            Vector2 pos_c = Util.CaculateNguiPos(enemyModel.modelCamera, enemyModel.enemyCoord[i].transform, new Vector2(0, 120), Game.GetUIRootSize().y);
            Vector3 curPos = new Vector3(pos_c.x, pos_c.y, 0);
            trailEnemyName.enemyPos[i].transform.localPosition = curPos;
        }
    }

    /// <summary>
    /// Cached so the asynchronous load callbacks can still read the enemy records and the
    /// accomplish flag after loading finishes.
    /// </summary>
    private HeroTrialProxy.TrialTollgate mTollgate;

    public void SetHeroTrailTollgateData(HeroTrialProxy.TrialTollgate tollgate)
    {
        mTollgate = tollgate;
        cutSp.gameObject.SetActive(false);
        // The scene object is found by name, so this throws if "KEY_spotGrp1" is not in the loaded
        // scene.
        enemyModel = GameObject.Find("KEY_spotGrp1").GetComponent<TrialEnemyCoordModel>();
        enemyModel.CloneMoveTilesComClone();
        enemyModel.clearance.SetActive(false);
        // The clearance object acts as a 3D button that runs the same reset flow as the reset
        // button.
        UI3DButton.Add(enemyModel.clearance.gameObject, MSGReset);
        enemyModel.heroTrialWndCom = this;
        // MSGClickBox turns this collider off, so it is turned back on each time new tollgate data
        // arrives.
        enemyModel.treasureCoord.GetComponent<BoxCollider>().enabled = true;

        //将新消息里的，totalcount修改为历史记录的挑战次数
        int totalTollgate = tollgate.nHistoryCount / int.Parse(DBStore.instance.getTrialBase(7).Value);
        // The history count is split by trial base entry 7 into whole tiers and a position inside
        // the tier. For example, with 10 per tier and nHistoryCount 23, totalTollgate is 2 and
        // this.tollgate is 3.
        this.tollgate = tollgate.nHistoryCount % int.Parse(DBStore.instance.getTrialBase(7).Value);

        // While the tier's box is neither open nor cleared, the tier is still in progress and
        // shows as totalTollgate + 1. Once the box is opened or cleared, the finished tier itself
        // is shown. With totalTollgate 2, that is "3" versus "2".
        if (tollgate.box.openSate != HeroTrialProxy.DropPrizeBox.OpenSate.OPEN && tollgate.box.openSate != HeroTrialProxy.DropPrizeBox.OpenSate.Cleared)
        {
            degree.text = Game.GetLanguageByKeyValue("TrialUI00000013", totalTollgate + 1);
        }
        else
        {
            degree.text = Game.GetLanguageByKeyValue("TrialUI00000013", totalTollgate);
        }

        // Starts the asynchronous chain: the model load leads to CreateHeroModel, which lays out
        // the enemies.
        HeroModelPos();
        SetResurgenceNum();

        GameObject bgGo = PublicFunction.GetComponentByLocalPath<Transform>(resetBtn, "BG").gameObject;
        Transform rebornArrow = PublicFunction.GetComponentByLocalPath<Transform>(resetBtn, "SG_Eft_UI_UpStar");
        Transform continueArrow = PublicFunction.GetComponentByLocalPath<Transform>(sweetBtn, "SG_Eft_UI_UpStar");

        // The reset button is bright with its arrow only when freeReliveUsedCount is above zero,
        // the same condition MSGReset uses before it offers a reset.
        if (0 < tollgate.freeReliveUsedCount)
        {
            ShowBtnAlpha(resetBtn.GetComponent<Transform>(), 1);
            rebornArrow.gameObject.SetActive(true);
        }
        else
        {
            ShowBtnAlpha(resetBtn.GetComponent<Transform>(), 0.5f);
            rebornArrow.gameObject.SetActive(false);
        }
        // When sweeping is allowed, the button is bright and shown. Otherwise it is dimmed, and it
        // stays visible only once lasttpoint is above 9: at 10 it shows dimmed, at 9 it is hidden.
        if (tollgate.ISSweep())
        {
            ShowBtnAlpha(sweetBtn.GetComponent<Transform>(), 1);
            continueArrow.gameObject.SetActive(true);
            sweetBtn.gameObject.SetActive(true);
        }
        else
        {
            ShowBtnAlpha(sweetBtn.GetComponent<Transform>(), 0.5f);
            continueArrow.gameObject.SetActive(false);
            if (tollgate.trialsInfo.lasttpoint > 9)
            {
                sweetBtn.gameObject.SetActive(true);
            }
            else
            {
                sweetBtn.gameObject.SetActive(false);
            }
        }

        ShowAccmplish();
    }

    /// <summary>
    /// Sets alpha only on direct children that have a UIWidget; deeper descendants and the button
    /// itself keep their alpha.
    /// </summary>
    private void ShowBtnAlpha(Transform btn, float alpha)
    {
        if (btn.childCount > 0)
        {
            for (int i = 0; i < btn.childCount; i++)
            {
                if (btn.GetChild(i).GetComponent<UIWidget>() != null)
                {
                    btn.GetChild(i).GetComponent<UIWidget>().alpha = alpha;
                }
            }
        }
    }

    /// <summary>
    /// Reads the proxy's current tollgate, not mTollgate. The completion label shows only when the
    /// tier is accomplished and its box is already cleared.
    /// </summary>
    public void ShowAccmplish()
    {
        HeroTrialProxy _proxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
        accmplish.gameObject.SetActive(_proxy.trialTollgate.accomplish && _proxy.trialTollgate.box.openSate == HeroTrialProxy.DropPrizeBox.OpenSate.Cleared);
    }

    private void SetDegreeData(int sum)
    {

    }

    /// <summary>
    /// Shows the current resurrections over the maximum from role base entry 51, wrapped in NGUI
    /// bold markup, for example "[b]3/5[-]".
    /// </summary>
    private void SetResurgenceNum()
    {
        PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        resurgenceNum.text = string.Format("[b]{0}/{1}[-]", _playerProxy.resurrection, DBStore.instance.getRoleBase(51).Value);
    }

    public void CutNode()
    {
        enemyModel.MoveModelCut();
    }

    public void SetInitSceneTextuer()
    {
        sceneTexture.gameObject.SetActive(false);
        sceneSp.gameObject.SetActive(false);
        sceneTexture.transform.localPosition = Vector3.zero;
        sceneSp.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Shows the transition sprite at full alpha, then calls ServerTrials 0.3 seconds later. Invoke
    /// finds the method by its string name, so renaming ServerTrials stops this call without any
    /// compile error.
    /// </summary>
    public void MoveNode()
    {
        cutSp.gameObject.SetActive(true);

        cutSp.alpha = 1;
        Invoke("ServerTrials", 0.3f);
    }

    private void ServerTrials()
    {
        PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        HeroTrialProxy.SendReqHeroTrials(2);
        HeroTrialProxy.SendReqTrialsStoreData(_playerProxy.playerBaseInfo.userID);
    }

    /// <summary>
    /// The model comes from the Hero table by the player's picture id, with RoleAvatar as a
    /// fallback. If neither has a row, nothing loads and the enemy layout that CreateHeroModel
    /// would start never runs.
    /// </summary>
    private void HeroModelPos()
    {
        PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        MountProxy _mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;

        Hero stdHero = DBStore.instance.getHero((int)_playerProxy.playerBaseInfo.playerPicID);
        Skin stdSkin = DBStore.instance.getSkin((int)_mountProxy.mountBaseInfo.NSkin);
        int heroID = (int)_playerProxy.playerBaseInfo.playerPicID;
        int mountId = CampProxy.mLastSelfRank;

        if (stdHero != null)
        {
            string heroModelPath = stdHero.Model;
            List<string> preloadAssetKeyList = new List<string>();

            preloadAssetKeyList.Add(heroModelPath);
            // The model path is passed as userData so OnAssetListLoadFinish can tell the hero
            // asset from any other returned asset. Only one key is requested, so the mount branch
            // there runs only if the loader returns more than one asset.
            Game.GetResourceManager().LoadResListByKeys(preloadAssetKeyList, OnAssetListLoadFinish, heroModelPath);
        }
        else
        {
            RoleAvatar stdRoleAvatar = DBStore.instance.getRoleAvatar((int)_playerProxy.playerBaseInfo.playerPicID);
            if (stdRoleAvatar != null)
            {
                string roleModelPath = stdRoleAvatar.Model;
                List<string> preloadAssetKeyList = new List<string>();

                preloadAssetKeyList.Add(roleModelPath);
                Game.GetResourceManager().LoadResListByKeys(preloadAssetKeyList, OnAssetListLoadFinish, roleModelPath);
            }
        }
    }

    /// <summary>
    /// userData is "path,slot", built in GainEnemyModelPos. For "Heroes/A,2", data[0] is "Heroes/A"
    /// and data[1] is "2". This split assumes the path contains no comma.
    /// </summary>
    private void OnAssetListLoadFinishEnemy(Dictionary<string, UnityEngine.Object> objDic, object userData)
    {
        Dictionary<int, UnityEngine.Object> dic = new Dictionary<int, UnityEngine.Object>();
        string[] data = userData.ToString().Split(',');
        bool b = false;
        foreach (KeyValuePair<string, UnityEngine.Object> obj in objDic)
        {
            // The asset whose key contains the requested path is the hero (key 0), and any other
            // is the mount (key 1). A second unmatched asset would make Add throw on a duplicate
            // key.
            if (obj.Key.Contains(data[0]))
            {
                dic.Add(0, obj.Value);
            }
            else
            {
                dic.Add(1, obj.Value);
            }
        }
        // dic[0] throws if no returned key contained the path. The slot string goes on as
        // userData, and the create methods convert it back with Convert.ToInt32.
        CreateEnemyHeroModel(userData.ToString(), dic[0],data[1]);

        // The hero is created before the mount, because CreateEnemyMountModel reparents the slot's
        // hero model onto the mount.
        if (dic.Count > 1)
        {
            CreateEnemyMountModel(userData.ToString(), dic[1], data[1]);
        }
    }

    /// <summary>
    /// Player-side version of the enemy callback. userData is just the model path, and the hero is
    /// created before the mount so that CreateMountModel finds heroModel set.
    /// </summary>
    private void OnAssetListLoadFinish(Dictionary<string, UnityEngine.Object> objDic, object userData)
    {
        Dictionary<int, UnityEngine.Object> dic = new Dictionary<int, UnityEngine.Object>();
        bool b = false;
        foreach (KeyValuePair<string, UnityEngine.Object> obj in objDic)
        {
            if (obj.Key.Contains(userData.ToString()))
            {
                dic.Add(0, obj.Value);
            }
            else
            {
                dic.Add(1, obj.Value);
            }

        }
        CreateHeroModel(userData.ToString(), dic[0]);

        if (dic.Count > 1)
        {
            CreateMountModel(userData.ToString(), dic[1]);
        }
    }

    /// <summary>
    /// Lays out one tier from its records. It enables living slots and hides dead ones, picks the
    /// first living enemy as the target, and places the player one slot behind it. It also loads
    /// every slot's model and registers each slot as a 3D button. It indexes enemyCoord and the
    /// name arrays by record index, so those arrays must be at least as long as the list.
    /// </summary>
    private void GainEnemyModelPos(List<TTrialsRecod> enemyID)
    {
        HeroTrialProxy _trailProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
        MountProxy _mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;

        // Number of the tier's first enemy. With tollgateCount 3 and role base entry 56 equal to
        // 5, this is 15, so the slots are labelled 16 to 20.
        int baseLocation = _trailProxy.trialTollgate.tollgateCount * int.Parse(DBStore.instance.getRoleBase(56).Value);
        modelCamera = enemyModel.modelCamera;
        bool playerPlaced = false;
        bool targetFound = false;
        List<string> names = new List<string>();

        for (int i = 0; i < enemyID.Count; i++)
        {
            enemyModel.enemyCoord[i].failure = false;
            if (enemyID[i].nState != (int)TrialRecodeState.ERS_DIE)
            {
                enemyModel.enemyCoord[i].gameObject.SetActive(true);
                trailEnemyName.enemyPos[i].gameObject.SetActive(true);
                trailEnemyName.enemyName[i].text = string.Format("[b]{0}[-]", enemyID[i].szName);
                
                trailEnemyName.enemyNum[i].text = Game.GetLanguageByKeyValue("TrialUI00000018", baseLocation + i + 1);
                trailEnemyName.enemyArrows[i].gameObject.SetActive(false);
                // Only the first living enemy becomes the target. It gets IsBattle, an enabled
                // collider, the path line up to its slot, the camera move and the arrow. enemyPos
                // records its index.
                if (targetFound == false)
                {
                    enemyModel.enemyCoord[i].IsBattle = true;
                    enemyModel.enemyCoord[i].GetComponent<BoxCollider>().enabled = true;
                    enemyPos = i;
                    enemyModel.moveTilesComClone.GetComponent<TrialSceneMoveTilesComponent>().PlayLineRise(i + 1);
                    if (i < enemyModel.enemyCoord.Length)
                    {
                        enemyModel.modelCamera.transform.localPosition = enemyModel.enemyCoord[i].movePos;
                        enemyModel.cameMove = enemyModel.enemyCoord[i].position;
                    }
                    trailEnemyName.enemyArrows[i].gameObject.SetActive(true);
                    targetFound = true;
                }

                // An enemy already in a fight marks the proxy as combating and hides its arrow,
                // even when it is the target.
                if (enemyID[i].nState == (int)TrialRecodeState.ERS_ONFIGHT)
                {
                    _trailProxy.isCombating = true;
                    trailEnemyName.enemyArrows[i].gameObject.SetActive(false);
                }

                // The player model stands on the slot before the first living enemy, or on the
                // hero spot when that enemy is the first one. Flag playerPlaced makes sure only the first
                // living enemy moves it.
                if (i != 0)
                {
                    if (playerPlaced == false)
                    {
                        enemyModel.model.transform.position = enemyModel.enemyCoord[i - 1].transform.position;
                        enemyModel.model.transform.localEulerAngles = enemyModel.enemyCoord[i - 1].rotate;
                        playerPlaced = true;
                    }
                }
                else
                {
                    if (playerPlaced == false)
                    {
                        enemyModel.model.transform.position = enemyModel.heroCoord.transform.position;
                        enemyModel.model.transform.localEulerAngles = enemyModel.heroCoord.rotate;
                        enemyModel.MoveModelOpen();
                        playerPlaced = true;
                    }
                }

            }

            else
            {
                // Dead slots are hidden, but the code below still loads their model and registers
                // them as 3D buttons.
                trailEnemyName.enemyPos[i].gameObject.SetActive(false);
                enemyModel.enemyCoord[i].gameObject.SetActive(false);
            }

            // The uid and slot index stored here are what MSGClickModel later reads from the
            // clicked object.
            enemyModel.enemyCoord[i].uid = enemyID[i].unUserID;

            enemyModel.enemyCoord[i].pos = i;
            List<string> preStrKey = new List<string>();
            Hero stdEnemyHero = DBStore.instance.getHero((int)enemyID[i].unPicID);

            if (stdEnemyHero != null)
            {
                string enemyModelPath = stdEnemyHero.Model;
                preStrKey.Add(enemyModelPath);
            }
            else
            {
                RoleAvatar strRoleAvatar = DBStore.instance.getRoleAvatar((int)enemyID[i].unPicID);
                if (strRoleAvatar != null)
                {
                    string roleModelPath = strRoleAvatar.Model;
                    preStrKey.Add(roleModelPath);
                }
            }
            if (preStrKey.Count != 0)
            {
                // Packs the path and slot index into one string so the shared callback knows which
                // slot the loaded asset belongs to.
                string ss = string.Format("{0},{1}", preStrKey[0], i);
                Game.GetResourceManager().LoadResListByKeys(preStrKey, OnAssetListLoadFinishEnemy, ss);
            }
                
            UI3DButton.Add(enemyModel.enemyCoord[i].gameObject, MSGClickModel);
        }

        //开启最后一关宝箱显示
        if (_trailProxy.trialTollgate.accomplish)
        {
            // In a completed tier, the player stands on the last slot and the camera moves to a
            // fixed spot.
            enemyModel.model.transform.position = enemyModel.enemyCoord[enemyModel.enemyCoord.Length - 1].transform.position;
            enemyModel.model.transform.localEulerAngles = enemyModel.enemyCoord[enemyModel.enemyCoord.Length - 1].rotate;
            enemyModel.modelCamera.transform.localPosition = new Vector3(37f, 30f, 4f);

            if (_trailProxy.trialTollgate.box.openSate == HeroTrialProxy.DropPrizeBox.OpenSate.Cleared)
            {
                // A box that is already cleared is hidden so it cannot be opened again.
                enemyModel.treasureCoord.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Parents the shadow under the player's root with a fixed flattened scale, then sends
    /// notification 1245187.
    /// </summary>
    private void CreateHeroShadow(string key, UnityEngine.Object obj, object userData)
    {
        GameObject go = GameObject.Instantiate(obj) as GameObject;
        go.transform.parent = enemyModel.model.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1.8f, 1.2f, 3f);
        Facade.Instance.SendNotification(1245187);
    }

    private void CreateHeroModel(string key, UnityEngine.Object obj, object userData = null)
    {
        //判断是否存在上一次的模型，如果存在，为了保险起见，先把上次模型销毁
        List<GameObject> heroContent = new List<GameObject>();
        foreach (Transform hero in enemyModel.model.gameObject.GetComponentsInChildren<Transform>())
        {
            heroContent.Add(hero.gameObject);
        }
        // Index 0 is skipped because GetComponentsInChildren includes the root's own transform
        // first, and the root must survive.
        for (int i = 1; i < heroContent.Count; i++)
        {
            if (heroContent.Count > 1)
            {
                UnityEngine.Object.DestroyImmediate(heroContent[i]);
            }
        }
        GameObject heroGo = (GameObject)GameObject.Instantiate(obj);

        // The x component of the new instance's scale is applied to all three axes.
        float yScale = heroGo.transform.lossyScale.x;
        float xScale = yScale;
        heroGo.transform.parent = enemyModel.model.transform;
        enemyModel.heroObj = heroGo;
        heroGo.transform.localRotation = new Quaternion(0, 0, 0, 0);
        heroGo.transform.localPosition = Vector3.zero;
        heroGo.transform.localScale = new Vector3(xScale, yScale, yScale);
        heroModel = heroGo;
        // The shadow loads asynchronously, so it may attach after the enemy layout below has
        // already run.
        Game.GetResourceManager().LoadResByKey("ActorShadow", CreateHeroShadow, null);

        heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");

        // GainEnemyModelPos runs here and again in CreateMountModel when a mount loads, so the
        // layout can run twice. Each per-slot create destroys the slot's previous model first, so
        // a rerun replaces models instead of stacking them.
        if (mTollgate.trialsRecordList != null)
            GainEnemyModelPos(mTollgate.trialsRecordList);

        // On a completed tier, the box-open request is sent automatically instead of waiting for a
        // click.
        if (mTollgate.accomplish)
        {
            MSGClickBox(null);
        }
    }

    /// <summary>
    /// Instantiates the selection object only the first time; in both cases it then lays out the
    /// enemies.
    /// </summary>
    private void CreateEnemySelect(string key, UnityEngine.Object obj, object userData)
    {
        if (enemySelect != null)
        {
            GainEnemyModelPos(mTollgate.trialsRecordList);
        }
        else
        {
            GameObject go = (GameObject)GameObject.Instantiate(obj);
            enemySelect = go;

            GainEnemyModelPos(mTollgate.trialsRecordList);
        }
    }

    private void CreateMountModel(string key, UnityEngine.Object obj, object userData = null)
    {
        GameObject mountGo = (GameObject)GameObject.Instantiate(obj);

        float yScale = mountGo.transform.localScale.x;
        float xScale = yScale;
        mountGo.transform.parent = enemyModel.model.transform;
        enemyModel.mountObj = mountGo;
        mountGo.transform.localRotation = new Quaternion(0, 0, 0, 0);
        mountGo.transform.localPosition = Vector3.zero;
        mountModel = mountGo;
        // The hero is moved onto the mount's rider point. This needs heroModel, which
        // OnAssetListLoadFinish guarantees by creating the hero before the mount.
        heroModel.transform.parent = mountModel.GetComponent<MountCfg>().actorMeshPosPoint;
        heroModel.transform.localPosition = Util.zeroVec3;
        heroModel.transform.localRotation = Util.indentityQuaternion;

        PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        HeroTrialProxy _heroProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;

        // The main role's hero plays Dizzy only when it is dead and the player has no
        // resurrections left; otherwise it plays Idle. If the main role is not in the list,
        // neither animation is changed.
        if (_heroProxy.trialOneselfHeroList.ContainsKey((ulong)_playerProxy.mainRoleID))
        {
            if (_heroProxy.trialOneselfHeroList[(ulong)_playerProxy.mainRoleID].isDie)
            {
                if (_playerProxy.playerBaseInfo.resurrection <= 0)
                {
                    heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Dizzy");
                    mountModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Dizzy");
                }
                else
                {
                    heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
                    mountModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
                }
            }
            else
            {
                heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
                mountModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
            }
        }

        if (mTollgate.trialsRecordList != null)
            GainEnemyModelPos(mTollgate.trialsRecordList);

        if (mTollgate.accomplish)
        {
            MSGClickBox(null);
        }
    }

    private void CreateEnemyHeroModel(string key, UnityEngine.Object obj,object userDate)
    {
        // The slot index arrives as the string from the packed userData.
        int slot = Convert.ToInt32(userDate);
        if (enemyModel.enemyCoord[slot].heroModel != null)
        {
            // Destroy is deferred to the end of the frame, but the field is overwritten right
            // away, so the old model stops being referenced at once.
            GameObject.Destroy(enemyModel.enemyCoord[slot].heroModel);
        }
       
        GameObject heroGo = (GameObject)GameObject.Instantiate(obj);

        float yScale = heroGo.transform.localScale.x;
        float xScale = yScale;
        xScale = 1.2f;//普通怪物的规格
        enemyModel.enemyCoord[slot].heroModel = heroGo;
        if (enemyModel.enemyCoord[slot].transform != null)
        {
            heroGo.transform.parent = enemyModel.enemyCoord[slot].transform;
        }
        heroGo.transform.localPosition = Vector3.zero;
        heroGo.transform.localEulerAngles = new Vector3(0, 0, 0);

        // The slot index travels as userData so the shadow lands on the same slot.
        Game.GetResourceManager().LoadResByKey("ActorShadow", CreateEnemyShadow,slot);
        enemyModel.enemyCoord[slot].heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
      
    }

    private void CreateEnemyShadow(string key, UnityEngine.Object obj, object userData)
    {
        int slot = Convert.ToInt32(userData);
        if (enemyModel.enemyCoord[slot].shadowModel != null)
        {
            GameObject.Destroy(enemyModel.enemyCoord[slot].shadowModel);
        }
        GameObject shadow = (GameObject)GameObject.Instantiate(obj);

        shadow.transform.parent = enemyModel.enemyCoord[slot].transform;
        enemyModel.enemyCoord[slot].shadowModel = shadow;
        shadow.transform.localEulerAngles = Vector3.zero;
        shadow.transform.localPosition = Vector3.zero;
        shadow.transform.localScale = new Vector3(1.8f, 1.2f, 3f);
    }

    private void CreateEnemyMountModel(string key, UnityEngine.Object obj,object userDate)
    {
         int slot = Convert.ToInt32(userDate);
         if (enemyModel.enemyCoord[slot].mountModel != null)
         {
             GameObject.Destroy(enemyModel.enemyCoord[slot].mountModel);
         }
        GameObject mountGo = (GameObject)GameObject.Instantiate(obj);

        float yScale = mountGo.transform.localScale.x;
        float xScale = yScale;
        enemyModel.enemyCoord[slot].mountModel = mountGo;
        mountGo.transform.parent = enemyModel.enemyCoord[slot].transform;
        mountGo.transform.localPosition = Vector3.zero;
        mountGo.transform.localEulerAngles = new Vector3(0, 0, 0);
        // The slot's hero model must already exist; the enemy load callback always creates it
        // before calling this method.
        enemyModel.enemyCoord[slot].heroModel.transform.parent = mountGo.GetComponent<MountCfg>().actorMeshPosPoint;
        enemyModel.enemyCoord[slot].heroModel.transform.localPosition = Util.zeroVec3;
        enemyModel.enemyCoord[slot].heroModel.transform.localRotation = Util.indentityQuaternion;

        enemyModel.enemyCoord[slot].heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
        enemyModel.enemyCoord[slot].mountModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
    }

    /// <summary>
    /// The collider is disabled first so repeated clicks cannot send several open requests. A box
    /// that is already cleared sends nothing.
    /// </summary>
    private void MSGClickBox(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        enemyModel.treasureCoord.GetComponent<BoxCollider>().enabled = false;
        HeroTrialProxy _heroTrialProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
        if (_heroTrialProxy.trialTollgate.box.openSate == HeroTrialProxy.DropPrizeBox.OpenSate.Cleared)
        {

        }
        else
        {
            HeroTrialProxy _heroProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
            HeroTrialProxy.SendReqTrialOpenBox(_heroProxy.trialTollgate.box.box.DropboxID);
        }
    }

    /// <summary>
    /// Plays the chest's "Gold" animation and effect, then waits the length of its "Take 001" clip
    /// before OpenTreasureBox runs. GetClip returns null if that clip is missing, which would throw
    /// here.
    /// </summary>
    public void ServerBoxData()
    {

        Game.GetAudioManager().PlayUIAudio(1004);
        enemyModel.treasureCoord.transform.FindChild("Gold").GetComponent<Animation>().Play();
        enemyModel.eff4.gameObject.SetActive(true);

        float clipDelayTime = enemyModel.treasureCoord.transform.FindChild("Gold").GetComponent<Animation>().GetClip("Take 001").length;

        Invoke("OpenTreasureBox", clipDelayTime);
    }

    private void OpenTreasureBox()
    {
        enemyModel.treasureCoord.SetActive(false);
        HeroTrialProxy _trialProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
        treasureBox.ShowReward(_trialProxy.trialTollgate.box, _trialProxy.trialTollgate.unDropBoxID);
    }

    /// <summary>
    /// Same chest sequence as ServerBoxData, but without the opening sound.
    /// </summary>
    public void ClearanceEnemy()
    {

        enemyModel.treasureCoord.transform.FindChild("Gold").GetComponent<Animation>().Play();
        enemyModel.eff4.gameObject.SetActive(true);

        float clipDelayTime = enemyModel.treasureCoord.transform.FindChild("Gold").GetComponent<Animation>().GetClip("Take 001").length;

        Invoke("OpenTreasureBox", clipDelayTime);
    }

    private void MSGClickModel(GameObject go)
    {
        PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        HeroTrialProxy _heroProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;

        // Only the current target, flagged in GainEnemyModelPos, reacts. Its uid is sent to the
        // server, and the line is set to enemyPos + 1, the same 1-based index that PlayLineRise
        // received.
        if (go.transform.GetComponent<TrailModelData>().IsBattle)
        {
            HeroModelMoveOver(go.GetComponent<TrailModelData>().uid);
            enemyModel.moveTilesComClone.GetComponent<TrialSceneMoveTilesComponent>().SetLinePos(enemyPos+1);
        }
    }

    /// <summary>
    /// Changes only the z coordinate. modelCamera is set in GainEnemyModelPos, so this throws if
    /// called before the layout runs.
    /// </summary>
    private void ModelCameraMove(float z)
    {
        modelCamera.transform.localPosition = new Vector3(modelCamera.transform.localPosition.x, modelCamera.transform.localPosition.y, z);
    }

    private void HeroModelMove(float z)
    {
        heroModel.transform.localPosition = new Vector3(heroModel.transform.localPosition.x, heroModel.transform.localPosition.y, z);
    }

    public void HeroModelMoveOver(UInt64 uid)
    {
        HeroTrialProxy.SendReqTrialsItemDetial(uid);
    }

    public void ShowEnemyWnd(HeroTrialProxy.TrialEnemyHero info)
    {
        string name;
        // A zone of 0 means no arena name; otherwise the name is the arena name followed by the
        // zone rank.
        if (info.nZone != 0)
        {
            name = DBStore.instance.getArena(info.nZone).Name + info.unZoneRank.ToString();
        }
        else
        {
            name = string.Empty;
        }
        string vipName = info.name;
        int battlePower = info.unBattlePower;
        HeroTrialProxy _heroProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;

        AttackEmbattleWnd.OpenEmbattleData data = new AttackEmbattleWnd.OpenEmbattleData();
        data.embattleType = EmbattleProxy.EmbattleType.kTrialsFormId;
        // The embattle window gets a new list built from the proxy's hero values, not the
        // dictionary itself.
        data.trialMyHero = new List<HeroTrialProxy.TrialOneselfHero>(_heroProxy.trialOneselfHeroList.Values);
        Game.GetUIManager().OpenWnd(AttackEmbattleWnd.NAME, true, false, data, EUILayer.MaxLayer);
        // After the window opens, the corner panels and scene colliders are turned off so clicks
        // do not reach the scene underneath.
        CloseBoxCollider();
    }

    public void ShowResurrectionWnd()
    {
        resurrectionTrialWnd.SetResurrectionTrialData();
    }

    private void AddEventListener()
    {
        UIEventListener.Get(resetBtn).onClick = MSGReset;
        UIEventListener.Get(explainBtn).onClick = MSGExplain;
        UIEventListener.Get(exploitShop).onClick = MSGExploitShop;
        UIEventListener.Get(sweetBtn).onClick = MSGSweet;
    }
    public void MSGSweet(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        HeroTrialProxy _heroTrialProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
        if (_heroTrialProxy.trialTollgate.ISSweep())
        {

            // The number of sweepable enemies is lasttpoint divided by role base entry 56, less
            // one tier when there are two or more. With lasttpoint 17 and 5 per tier, count goes
            // from 3 to 2, so 10 is shown. With lasttpoint 7, count stays 1, so 5 is shown.
            int count = ((int)_heroTrialProxy.trialTollgate.trialsInfo.lasttpoint / int.Parse(DBStore.instance.getRoleBase(56).Value));
            if (count >= 2)
            {
                count--;
            }

            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKeyValue("TrialSweep03", _heroTrialProxy.trialTollgate.trialsInfo.lasttpoint, count*int.Parse(DBStore.instance.getRoleBase(56).Value)), () => { HeroTrialProxy.SendReqTrialsSweet(); });
        }
        else
        {
            // The checks run in order, and the first one that fails shows its tip. If all three
            // pass, the TrialSweep05 tip is still shown.
            if (!_heroTrialProxy.trialTollgate.isSweepNum())
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TrialSweep05"));
                return;
            }
            else if (!_heroTrialProxy.trialTollgate.isLastSweepRecod())
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TrialSweep02", _heroTrialProxy.trialTollgate.trialsInfo.lasttpoint));
                return;
            }
            else if (!_heroTrialProxy.trialTollgate.isSweepRecod())
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TrialSweep04"));
                return;
            }
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TrialSweep05"));
        }
    }
    public void MSGReset(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        CommonDefine.Log("重置");
        Game.GetAudioManager().PlayUIAudio(1001);


        PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        HeroTrialProxy _heroProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
        int degree = _heroProxy.trialTollgate.freeReliveUsedCount;

        // A reset is offered only while free relives remain, and the count is shown in the
        // confirmation text. Otherwise only a tip appears.
        if (degree > 0)
        {

            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKeyValue("TrialUI00000015", degree), MSGConfirm);
        }
        else
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TrialUI00000030"));
        }
    }

    void MSGConfirm()
    {
        // The whole window is turned off before the diamond check, whatever that check returns.
        this.gameObject.SetActive(false);
        // The cost is role base entry 55 in diamonds, and the reset request is sent only if the
        // player check passes.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, int.Parse(DBStore.instance.getRoleBase(55).Value), false) )
        {
            HeroTrialProxy.SendTrialsRest();
        }
    }

    void MSGClose(GameObject go)
    {
        CommonDefine.Log("关闭");
    }

    public void MoveEnemy()
    {
        // Moves toward the current target. enemyPos is still -1 if GainEnemyModelPos found no
        // living enemy.
        enemyModel.MoveModel(enemyPos);
    }

    private void MSGExplain(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.HeroTrail, EUILayer.MaxLayer);
    }

    private void MSGExploitShop(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        CommonDefine.Log("商店");
        Game.GetAudioManager().PlayUIAudio(1001);

        Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, false, null, EUILayer.MaxLayer);
        MallProxy _mallpro = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (_mallpro != null)
        {
            // The received-data flag is cleared and the shop type is set before the request, so
            // the opened shop waits for fresh data of that type.
            _mallpro.isRecvData = false;
            PlayerShopWnd.mTypeSign = 5;
            _mallpro.SendShopDatasItems();
        }
    }

    private void MSGAddResurgence(GameObject go)
    {
        CommonDefine.Log("增加生命");
    }

    /// <summary>
    /// Paired with OpenBoxCollider. It hides the four corner panels and the scene colliders while
    /// another window is on top.
    /// </summary>
    public void CloseBoxCollider()
    {
        topLeft.gameObject.SetActive(false);
        topRight.gameObject.SetActive(false);
        bottomLeft.gameObject.SetActive(false);
        bottomRight.SetActive(false);

        enemyModel.CloseBoxCollider();
    }

    public void OpenBoxCollider()
    {
        topLeft.gameObject.SetActive(true);
        topRight.gameObject.SetActive(true);
        bottomLeft.gameObject.SetActive(true);
        bottomRight.SetActive(true);

        enemyModel.OpenBoxCollider();
    }

    private static ErrorCodeWnd.Callback wx = null;
    private ulong enemyUid;
    private bool ifNextBl;

}
