/*
 * Runs a grain-transport window in which cars move along parallel lanes in the scene, each with an
 * NGUI label that follows it on screen. InitCampGrainMainWnd starts a coroutine that clears
 * leftover cars, reads the lanes under "CampGrainLines", and builds cars from the CampGrainProxy
 * dictionary: other players' cars are sorted by time left, and slot 8 is kept for the player's own
 * car. Car assets load asynchronously, so each CarAllMsg is added to m_carsList only inside its
 * model-load callback. A one-second timer counts down car times and cooldowns, and Update moves
 * the models and wraps them back to the start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;


/// <summary>
/// Awake expects m_refleshButton to carry a BoxCollider. The coroutine looks up the child paths
/// MainWindow/TopLeft/LessTime and MainWindow/Cars under this object.
/// </summary>
public class CampGrainWndComponent : MonoBehaviour
{
    public GameObject m_close;

    public GameObject mRuleButton;
    public GameObject mRankingButton;

    public UILabel m_downCount;

    public GameObject m_transBtn;
    public GameObject m_ing;

    public UISprite m_refleshButton;
    public GameObject m_refleshLabel;
    public UILabel m_cdLabel;

    public GameObject m_singleCarPrefab;
    public GameObject m_carsParent;

    //0812搬运窗口
    public CampGrainTrans m_trans;
    //0813自己的车信息窗口
    public CampGrainSelfCar m_selfCar;
    //点击他人车信息窗口
    public CampGrainOtherCar m_otherCar;
    //点击排行榜信息窗口
    public CampGrainRanking m_ranking;

    /// <summary>
    /// Screen offsets passed to Util.CaculateNguiPos, so a car's label sits beside its model rather
    /// than on its pivot.
    /// </summary>
    public float m_NGUIOffsetX = 5;
    public float m_NGUIOffsetY = 18;

    /// <summary>
    /// Local position and rotation of the flag relative to the car model. The flag-load callback
    /// applies them together with a 0.8 scale.
    /// </summary>
    public Vector3 m_flagPos = new Vector3(-60, 80, 5);
    public Vector3 m_flagE = new Vector3(-272, 11, -44);

    /// <summary>
    /// Distance per second along local z. createSelfCar also uses it to turn elapsed seconds
    /// (m_maxTimeOut - timeOut) into a distance from the start point.
    /// </summary>
    public float m_speed = 50f;
    /// <summary>
    /// Starting z for each slot 0..8, with three slots per depth: slots 0-2 at -73, 3-5 at -222 and
    /// 6-8 at -372. createOneCar indexes this with the slot id, not the lane.
    /// </summary>
    public float[] m_posZs = new float[] {-73, -73, -73, -222, -222, -222, -372, -372, -372 };

    /// <summary>
    /// Keyed by the car's carId cast to uint. An id outside 1..4 makes the indexer in createOneCar
    /// throw KeyNotFoundException.
    /// </summary>
    private Dictionary<uint, string> m_carModelNameDic = new Dictionary<uint, string>() { { 1, "CampGrain_Transport_1" }, { 2, "CampGrain_Transport_2" }, { 3, "CampGrain_Transport_3" }, { 4, "CampGrain_Transport_4" } };
    /// <summary>
    /// Keyed by the car's campId in the flag load. The same missing-key rule applies as for the car
    /// model table.
    /// </summary>
    private Dictionary<uint, string> m_mineFlagModelNameDic = new Dictionary<uint, string>() { { 1, "CampMine_Flag_Wei" }, { 2, "CampMine_Flag_Shu" }, { 3, "CampMine_Flag_Wu" }, { 4, "CampMine_Flag_Qun" } };

    /// <summary>
    /// Holds one entry per car whose model has finished loading. The entry is added at the end of
    /// the model callback, so the count can lag behind calls to createOneCar.
    /// </summary>
    private List<CarAllMsg> m_carsList = new List<CarAllMsg>();
    /// <summary>
    /// Groups the five objects that make up one car so that removeOneCarMsg can destroy them
    /// together. The flag, shadow and effect are parented to the model, and the label lives under
    /// m_carsParent.
    /// </summary>
    public class CarAllMsg
    {
        public GameObject m_UIObj;
        public GameObject m_modelObj;
        public GameObject m_flagObj;
        public GameObject m_shadowObj;
        public GameObject m_effectObj;
    }
    /// <summary>
    /// Other players' cars waiting to be placed. initGrainCar refills this list, then drops the
    /// cars already on screen, so only the ones that still need creating are left.
    /// </summary>
    private List<NGTCampGrainCar> m_NGTCampGrainCars = new List<NGTCampGrainCar>();

    /// <summary>
    /// Absolute z distance from start to end. Update uses it to wrap a model back to the start
    /// point.
    /// </summary>
    private float m_totalLength = 0;

    private Camera m_mainCamera = null;
    private Transform m_mainCameraT = null;

    /// <summary>
    /// Full length of a transport in seconds, read from camp base entry 25. A car's elapsed time is
    /// this value minus its remaining timeOut.
    /// </summary>
    private uint m_maxTimeOut = 0;

    private Transform m_lineParentT = null;
    private Transform m_endPointT = null;
    private Transform m_startPointT = null;
    private List<Transform> m_lines = new List<Transform>();

    private int m_refleshNeedCoin = 0;
    /// <summary>
    /// Seconds left on the player's own car. setTimeLabel decrements it once per tick while m_ing
    /// is active.
    /// </summary>
    private int m_selfTimeCount = 0;

    /// <summary>
    /// While this is true, Update moves no cars. It is raised during the init coroutine and during
    /// car creation.
    /// </summary>
    public bool bol = false;


    /// <summary>
    /// Hides the PVP init camera, reads the transport duration and locks the refresh button behind
    /// a 5-second cooldown. It then starts the one-second timer.
    /// </summary>
    private void Awake()
    {
        GameObject camObj = GameObject.Find("PVPInitCamera");
        if (camObj != null)
        {
            camObj.SetActive(false);
        }

        CampBase llCampBase = DBStore.instance.getCampBase(25);
        // uint.Parse throws if the configured value is not a non-negative whole number.
        m_maxTimeOut = uint.Parse(llCampBase.Value);
        // With 5 and the first timer call at time 0, the ticks go 4, 3, 2, 1, 0. The button is
        // enabled at about the 4-second mark.
        m_updateCdTime = 5;
        m_refleshButton.color = new Color(1, 1, 1, 0.5f);
        m_refleshButton.gameObject.GetComponent<BoxCollider>().enabled = false;
        m_refleshLabel.SetActive(false);
        if (m_updateCdTime == 0)
        {
            m_cdLabel.text = string.Empty;
        }
        m_selfTimeCount = 0;

        // oneSecondRun fires immediately and then every second, and it drives all countdowns in
        // this window.
        InvokeRepeating("oneSecondRun", 0, 1);
        // Routes clicks on the refresh sprite through UIEventListener. The click needs the
        // BoxCollider, which is disabled during the cooldown.
        UIEventListener.Get(m_refleshButton.gameObject).onClick = OnClickUpdateGrainCar;
    }

    /// <summary>
    /// DestroyImmediate removes the objects in the same frame, so later code in that frame no
    /// longer sees them. Callers walk m_carsList backwards so that removing an entry here skips
    /// none of the others.
    /// </summary>
    void removeOneCarMsg(CarAllMsg msg)
    {
        DestroyImmediate(msg.m_UIObj);
        msg.m_UIObj = null;
        DestroyImmediate(msg.m_modelObj);
        msg.m_modelObj = null;
        DestroyImmediate(msg.m_flagObj);
        msg.m_flagObj = null;
        DestroyImmediate(msg.m_shadowObj);
        msg.m_shadowObj = null;
        DestroyImmediate(msg.m_effectObj);
        msg.m_effectObj = null;
        m_carsList.Remove(msg);
    }

    /// <summary>
    /// Returns at once. The window is filled over the following frames by the coroutine.
    /// </summary>
    public void InitCampGrainMainWnd()
    {
        StartCoroutine(InitCampGrainMainWnd1());
	}
    /// <summary>
    /// Sets the rob-count label, caches the main camera, destroys leftover label and transport
    /// clones, and reads the lanes. It then builds the cars. bol stays true the whole time so that
    /// Update does not move cars that are being replaced.
    /// </summary>
    IEnumerator InitCampGrainMainWnd1()
    {
        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (proxy != null)
        {
            UILabel m_lbNumPlayer = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "MainWindow/TopLeft/LessTime");
            m_lbNumPlayer.text = string.Format(Game.GetLanguageByKey("CampGrainUI00000047"), proxy.PropCampGrainInfo.robCount.ToString());
        }
        bol = true;
        GameObject camObj = GameObject.Find("Main Camera");
        m_mainCamera = camObj.GetComponent<Camera>();
        m_mainCameraT = camObj.transform;

        m_lines.Clear();
        GameObject pointsParentObj = GameObject.Find("CampGrainLines");
        if (pointsParentObj != null)
        {
            //删除场景中已经存在的车
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MainWindow/Cars");
            for (int i = tran.childCount - 1; i >= 0; i--)
            {
                GameObject child = tran.GetChild(i).gameObject;
                if (child.name == "SingleCar(Clone)")
                {
                    UnityEngine.Object.DestroyObject(child);
                }
            }
            tran = pointsParentObj.transform;
            for (int i = tran.childCount - 1; i >= 0; i--)
            {
                GameObject child = tran.GetChild(i).gameObject;
                if (child.name == "SG_Env_Transport01(Clone)" || child.name == "SG_Env_Transport02(Clone)" ||
                    child.name == "SG_Env_Transport03(Clone)" || child.name == "SG_Env_Transport04(Clone)" ||
                    child.name == "SG_Env_Transport05(Clone)")
                {
                    UnityEngine.Object.DestroyObject(child);
                    // Waits one frame after each destroyed transport model, which spreads the
                    // removals over several frames.
                    yield return 1;
                }
            }
            // The old entries point at objects destroyed above, so the list is emptied before new
            // cars are built.
            m_carsList.Clear();

            m_lineParentT = pointsParentObj.transform;
            m_endPointT = m_lineParentT.FindChild("EndPoint");
            m_startPointT = m_lineParentT.FindChild("StartPoint");
            // Example: start z -400 and end z 0 give 400. Update subtracts this when it wraps a
            // model.
            m_totalLength = Mathf.Abs(m_endPointT.localPosition.z - m_startPointT.localPosition.z);


            // Looks up LinePoint_1 to LinePoint_3 and skips any that are missing. With fewer
            // lanes, the lane indices and the self car's lane (the last one) change.
            for (int i = 0; i < 3; i++)
            {
                Transform tempT = m_lineParentT.FindChild("LinePoint_" + (i + 1));
                if (tempT != null)
                {
                    m_lines.Add(tempT);
                }
            }
        }

        if (proxy != null)
            initGrainCar(proxy.CampGrainCars);

        bol = false;
    }


    

    /// <summary>
    /// Reconciles the displayed cars with the proxy dictionary. It removes cars that are gone,
    /// keeps the slots of cars still shown, and creates the missing ones. It also creates the
    /// player's own car or shows the transport button, then starts the background music.
    /// </summary>
    void initGrainCar(Dictionary<uint, NGTCampGrainCar> cars)
    {
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerInfo = proxy.playerBaseInfo;

        bool selfIsThere = false;

        m_NGTCampGrainCars.Clear();
        // Fills m_NGTCampGrainCars with every other player's car, most time remaining first.
        sortCampGrainCars(cars, playerInfo.userID);


        // Slots 0..8 start free, and each car already on screen takes its slot out of this list.
        List<int> freePosList = new List<int>();
        freePosList.Clear();
        for (int i = 0; i < 9; i++)
        {
            freePosList.Add(i);
        }

        // For each shown car, it drops the car if the dictionary no longer has it. Otherwise it
        // marks the slot as used, removes the car from the pending list and notes whether it is
        // the player's own.
        if (m_carsList.Count > 0)
        {
            for (int i = m_carsList.Count - 1; i >= 0; i--)
            {
                CampGrainSingleCar comp = m_carsList[i].m_UIObj.GetComponent<CampGrainSingleCar>();
                if (!cars.ContainsKey(comp.m_carInfo.roleId))
                {
                    removeOneCarMsg(m_carsList[i]);
                    continue;
                }
                freePosList.Remove(comp.PosId);

                for(int j=0;j<m_NGTCampGrainCars.Count;j++)
                {
                    if(m_NGTCampGrainCars[j].roleId == comp.m_carInfo.roleId)
                    {
                        m_NGTCampGrainCars.RemoveAt(j);
                        break;
                    }
                }

                if (playerInfo.userID == comp.m_carInfo.roleId)
                    selfIsThere = true;
            }
        }

        // index walks the sorted list and also serves as the slot id. The inner loop cycles
        // through the lanes, so with three lanes, entries 0, 1 and 2 go to lanes 0, 1 and 2, and
        // entry 3 starts again at lane 0. At most 3 × m_lines.Count entries are considered.
        int index = 0;
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < m_lines.Count; j++)
            {
                if (index < m_NGTCampGrainCars.Count)
                {
                    // A slot still held by a displayed car is skipped, but index still advances.
                    if (freePosList.Contains(index))
                    {
                        NGTCampGrainCar car = m_NGTCampGrainCars[index];
                        createOneCar(car, false, j, index);
                    }
                    index++;
                }
                else
                {
                    break;
                }
            }
        }

        // If the player's car is in the dictionary but not on screen, it is created. If the player
        // has no car at all, the transport button is shown instead of the in-progress marker.
        if (!selfIsThere)
        {
            if (cars.ContainsKey(playerInfo.userID))
            {
                createSelfCar(cars[playerInfo.userID]);
            }
            else
            {
                m_ing.SetActive(false);
                m_transBtn.SetActive(true);
            }
        }

        // The music id comes from role base entry 123. int.Parse throws on a non-numeric value.
        int campGrainMusicMutationID = int.Parse(DBStore.instance.getRoleBase(123).Value);
        Game.GetAudioManager().PlayBackgroundMusic(campGrainMusicMutationID);
    }

    /// <summary>
    /// Appends to m_NGTCampGrainCars without clearing it, so the caller clears it first. The
    /// player's own car is left out.
    /// </summary>
    void sortCampGrainCars(Dictionary<uint, NGTCampGrainCar> cars, uint selfId)
    {
        foreach (KeyValuePair<uint, NGTCampGrainCar> car in cars)
        {
            if(car.Value.roleId != selfId)
                m_NGTCampGrainCars.Add(car.Value);
        }

        // Sorts in descending order of timeOut. Example: 30, 90 and 60 become 90, 60 and 30.
        // List.Sort is unstable, so the order of equal times is not kept.
        m_NGTCampGrainCars.Sort(delegate(NGTCampGrainCar v1, NGTCampGrainCar v2)
        { 
            if(v1.timeOut < v2.timeOut)
            {
                return 1; 
            }
            else if (v1.timeOut > v2.timeOut)
            {
                return -1;
            }
            return 0;
        } );
    }

    /// <summary>
    /// Places the player's car in the last lane at slot 8. When nine entries already exist, it
    /// reuses entry 8 instead of loading new objects. It then switches the buttons to the
    /// in-progress state and seeds the own-car countdown.
    /// </summary>
    void createSelfCar(NGTCampGrainCar selfCar)
    {
        bol = true;
        if (m_startPointT == null || m_endPointT == null)
            return;
        if (m_carsList.Count == 9)
        {
            m_carsList[8].m_UIObj.GetComponent<CampGrainSingleCar>().Init(selfCar, this, true);
            // Example: start z -400, speed 50, m_maxTimeOut 600 and timeOut 598 give 2 seconds
            // elapsed, so lz = -400 + 100 = -300.
            float lz = m_startPointT.localPosition.z + m_speed * (m_maxTimeOut - selfCar.timeOut);
            // The lane argument is the constant 2, while the position below uses the last lane in
            // m_lines. The two match only when exactly three lanes were found.
            lz = overlay(lz, 2);
            m_carsList[8].m_modelObj.transform.localPosition = new Vector3(
                m_lines[m_lines.Count - 1].localPosition.x,
                m_lines[m_lines.Count - 1].localPosition.y,
                lz);
        }
        else
        {
            createOneCar(selfCar, true, m_lines.Count - 1, 8);
        }
        m_ing.SetActive(true);
        m_transBtn.SetActive(false);
        // Seeds the countdown that setTimeLabel shows in hh:mm:ss.
        m_selfTimeCount = (int)selfCar.timeOut;
        bol = false;
    }

    /// <summary>
    /// Works through chained asynchronous loads. The model callback creates the model and its
    /// label, then starts separate loads for the flag, shadow and effect, each of which attaches
    /// its object to the model when it arrives. Every callback looks up "CampGrainLines" again and
    /// does nothing if it is gone, which covers loads that finish after the scene has changed.
    /// </summary>
    private void createOneCar(NGTCampGrainCar gCar, bool isSelf, int lineIndex, int posId)
    {
        if (m_startPointT == null || m_endPointT == null || gCar == null)
            return;
        bol = true;

        CarAllMsg carMsg = new CarAllMsg();

        #region 异步加载分开
        // The lane and slot are carried into the callback through this array, which the callback
        // reads through its closure.
        int[] userData = new int[2];
        userData[0] = lineIndex;
        userData[1] = posId;
        GameObject pointsParentObj = null;
        Game.GetResourceManager().LoadResByKey(m_carModelNameDic[(uint)gCar.carId], delegate(string _id, UnityEngine.Object _obj, object _userData)
        {
            pointsParentObj = GameObject.Find("CampGrainLines");
            if (pointsParentObj == null)
            {
                return;
            }
            carMsg.m_modelObj = Instantiate(_obj) as GameObject;
            NGUITools.SetLayer(carMsg.m_modelObj, LayerMask.NameToLayer("Default"));
            Transform t = carMsg.m_modelObj.transform;
            t.parent = m_lineParentT;

            float lz = m_startPointT.localPosition.z + m_speed * (m_maxTimeOut - gCar.timeOut);
            float totalLength = m_endPointT.localPosition.z - m_startPointT.localPosition.z;
            while (lz > totalLength)
            {
                lz -= totalLength;
            }
            lz = overlay(lz, userData[0]);

            // Takes x and y from the lane and z from the slot table. Example: lane 1 and slot 4
            // give lane 1's x and y with z = -222.
            t.localPosition = new Vector3(m_lines[userData[0]].localPosition.x, m_lines[userData[0]].localPosition.y, m_posZs[userData[1]]);
            // The label is a child of m_carsParent, placed at the model's screen position through
            // GetNguiPos.
            carMsg.m_UIObj = NGUITools.AddChild(m_carsParent, m_singleCarPrefab);
            carMsg.m_UIObj.SetActive(true);
            CampGrainSingleCar comp = carMsg.m_UIObj.GetComponent<CampGrainSingleCar>();
            comp.Init(gCar, this, isSelf);
            // initGrainCar reads PosId to keep slots reserved, and overlay reads LineIndex to
            // compare only cars in the same lane.
            comp.PosId = userData[1];
            comp.LineIndex = userData[0];
            carMsg.m_UIObj.transform.localPosition = GetNguiPos(t);

            Game.GetResourceManager().LoadResByKey(m_mineFlagModelNameDic[(uint)gCar.campId], delegate(string _flagId, UnityEngine.Object _flagObj, object _flagUserData)
            {
                pointsParentObj = GameObject.Find("CampGrainLines");
                if (pointsParentObj == null)
                {
                    return;
                }
                carMsg.m_flagObj = Instantiate(_flagObj) as GameObject;
                NGUITools.SetLayer(carMsg.m_flagObj, LayerMask.NameToLayer("Default"));
                Transform flagT = carMsg.m_flagObj.transform;
                flagT.parent = t;
                flagT.localPosition = m_flagPos;
                flagT.localEulerAngles = m_flagE;
                flagT.localScale = Vector3.one * 0.8f;
            }, null);

            Game.GetResourceManager().LoadResByKey("ActorShadow", delegate(string _shadowId, UnityEngine.Object _shadowObj, object _shadowUserData)
            {
                pointsParentObj = GameObject.Find("CampGrainLines");
                if (pointsParentObj == null)
                {
                    return;
                }
                carMsg.m_shadowObj = Instantiate(_shadowObj) as GameObject;
                NGUITools.SetLayer(carMsg.m_shadowObj, LayerMask.NameToLayer("Default"));
                Transform shadowT = carMsg.m_shadowObj.transform;
                shadowT.parent = t;
                // Lifts the shadow 0.04 above the model's origin and stretches it to 3 × 3 × 4.2
                // under the car.
                shadowT.localPosition = new Vector3(0f, 0.04f, 0f);
                shadowT.localEulerAngles = Vector3.zero;
                shadowT.localScale = new Vector3(3f, 3f, 4.2f);
            }, null);

            Game.GetResourceManager().LoadResByKey("CampGrain_Effect", delegate(string _effectId, UnityEngine.Object _effectObj, object _effectUserData)
            {
                pointsParentObj = GameObject.Find("CampGrainLines");
                if (pointsParentObj == null)
                {
                    return;
                }
                carMsg.m_effectObj = Instantiate(_effectObj) as GameObject;
                NGUITools.SetLayer(carMsg.m_effectObj, LayerMask.NameToLayer("Default"));
                Transform effectT = carMsg.m_effectObj.transform;
                effectT.parent = t;
                effectT.localPosition = Vector3.zero;
                effectT.localEulerAngles = Vector3.zero;
                effectT.localScale = Vector3.one;
            }, null);

            // The car becomes visible to Update, overlay and checkTimeOut only from this point.
            // The flag, shadow and effect may still arrive later.
            m_carsList.Add(carMsg);
        }, userData);
        #endregion

        bol = false;
    }

    /// <summary>
    /// Each car in the same lane whose z lies within 8 of the current lz pushes lz back by 8, and
    /// earlier cars are not checked again. Example: lz 100 with cars at 95 and then 90 gives 92,
    /// then 84.
    /// </summary>
    private float overlay(float lz, int lineIndex)
    {
        for (int i = 0; i < m_carsList.Count; i++)
        {
            CampGrainSingleCar comp = m_carsList[i].m_UIObj.GetComponent<CampGrainSingleCar>();
            if (comp.LineIndex == lineIndex)
            {
                if (Mathf.Abs(m_carsList[i].m_modelObj.transform.localPosition.z - lz) < 8f)
                {
                    lz -= 8f;
                }
            }
        }
        return lz;
    }
    /// <summary>
    /// Moves every loaded model forward by deltaTime × m_speed and keeps its label on it. Entries
    /// with no model yet are skipped.
    /// </summary>
    private void Update()
    {
        if(!bol)
        {
            for (int i = 0; i < m_carsList.Count; i++)
            {
                if (m_carsList[i] != null&&m_carsList[i].m_modelObj != null)
                {
                    Transform t = m_carsList[i].m_modelObj.transform;
                    t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, t.localPosition.z + Time.deltaTime * m_speed);
                    // Wrapping takes the distance past the start modulo the track length. Example:
                    // start -400, end 0 and z 2 give 402 → 2, so the model goes to -398.
                    if (t.localPosition.z >= m_endPointT.localPosition.z)
                    {
                        float lz = t.localPosition.z - m_startPointT.localPosition.z;
                        while (lz >= m_totalLength)
                        {
                            lz -= m_totalLength;
                        }
                        t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, m_startPointT.localPosition.z + lz);
                    }

                    m_carsList[i].m_UIObj.transform.localPosition = GetNguiPos(t);
                }
            }
        }
    }

    /// <summary>
    /// Returns zero until the coroutine has cached the camera. Only x and y come from the screen
    /// calculation, so z is always 0.
    /// </summary>
    public Vector3 GetNguiPos(Transform parentT)
    {
        if (m_mainCamera != null)
        {
            Vector2 pos = Util.CaculateNguiPos(m_mainCamera, parentT, new Vector2(m_NGUIOffsetX, m_NGUIOffsetY), PropUiRootSizeY);
            Vector3 v1 = Vector3.zero;
            v1.x = pos.x;
            v1.y = pos.y;
            return v1;
        }
        return Vector3.zero;
    }

    private int uiRootSizeY = 0;
    /// <summary>
    /// Reads the UI root height on first use and caches it. A height of 0 is read again on every
    /// call.
    /// </summary>
    private int PropUiRootSizeY
    {
        get
        {
            if (uiRootSizeY == 0)
            {
                uiRootSizeY = (int)Game.GetUIRootSize().y;
            }
            return uiRootSizeY;
        }
    }

    /// <summary>
    /// Runs the car timeouts first. It updates the own-car label only while the in-progress marker
    /// shows, then the refresh cooldown.
    /// </summary>
    private void oneSecondRun()
    {
        checkTimeOut();
        if (m_ing.activeSelf)
        {
            setTimeLabel();
        }
        updateCdTime();
    }

    /// <summary>
    /// Lowers every car's timeOut in the proxy by one each second, changing the shared dictionary
    /// values in place. It removes the labels and models of expired cars, then drops those cars
    /// from the dictionary and asks the server for fresh data with 0.
    /// </summary>
    void checkTimeOut()
    {
        CampGrainProxy campGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (campGrainProxy != null && campGrainProxy.CampGrainCars.Count > 0)
        {
            List<uint> timeOutCars = new List<uint>();
            foreach (KeyValuePair<uint, NGTCampGrainCar> kvp in campGrainProxy.CampGrainCars)
            {
                --kvp.Value.timeOut;
                if (kvp.Value.timeOut <= 0)
                {
                    if (m_carsList.Count > 0)
                    {
                        for (int i = m_carsList.Count - 1; i >= 0; i--)
                        {
                            // CheckTimeOut on each label decides whether that label belongs to the
                            // expired role.
                            if (m_carsList[i].m_UIObj.GetComponent<CampGrainSingleCar>().CheckTimeOut(kvp.Value.roleId))
                            {
                                removeOneCarMsg(m_carsList[i]);
                            }
                            timeOutCars.Add(kvp.Value.roleId);
                        }
                    }
                }
            }

            // Removal waits until after the foreach, because changing a Dictionary during
            // enumeration throws InvalidOperationException.
            if (timeOutCars.Count > 0)
            {
                for (int i = 0; i < timeOutCars.Count; i++)
                {
                    campGrainProxy.CampGrainCars.Remove(timeOutCars[i]);
                }
                campGrainProxy.SendReqCampGrainInfo((byte)0);
            }
        }
    }

    /// <summary>
    /// Example: a count of 1 becomes 0 and shows 00:00:00. On the next tick it would drop below
    /// zero, so the buttons switch back and the count is held at 0.
    /// </summary>
    void setTimeLabel()
    {
        --m_selfTimeCount;
        if (m_selfTimeCount < 0)
        {
            m_ing.SetActive(false);
            m_transBtn.SetActive(true);
            m_selfTimeCount = 0;
            return;
        }
        m_downCount.text = timeFormat(m_selfTimeCount);
    }

    /// <summary>
    /// Formats seconds as hh:mm:ss. Each part is padded to two digits by adding 100 and dropping
    /// the first character. Example: 3725 gives 1, 2 and 5, which become "01:02:05" behind the NGUI
    /// bold tag.
    /// </summary>
    string timeFormat(int totalSec)
    {
        StringBuilder sb = new StringBuilder();
        int iHour = (int)((float)totalSec / 3600);
        string sHour = (100 + iHour).ToString().Substring(1);
        sb.Append(sHour);
        sb.Append(":");

        int iMin = ((int)((float)totalSec / 60)) % 60;
        string sMin = (100 + iMin).ToString().Substring(1);
        sb.Append(sMin);
        sb.Append(":");

        int iSec = ((int)((float)totalSec % 60));
        string sSec = (100 + iSec).ToString().Substring(1);
        sb.Append(sSec);

        return string.Format("[b]{0}", sb);
    }

    /// <summary>
    /// Checks in order: inactive status, an existing car for this player, then server hour 20 or
    /// later. Each failure shows its own tip and stops. Only when all three pass does the transport
    /// window open.
    /// </summary>
    public void OnClickTransGrain()
    {
        Game.GetAudioManager().PlayUIAudio(AudioOther.ButtonClick, 0);
        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (proxy != null)
        {
            if (proxy.PropCampGrainInfo.status == 0)
            {
                Facade.Instance.SendNotification(NotifyTypes.SystemTips, Game.GetLanguageByKey("Des0xC601"));
                return;
            }
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo playerInfo = playerProxy.playerBaseInfo;
            if (proxy.CampGrainCars.ContainsKey(playerInfo.userID))
            {
                Facade.Instance.SendNotification(NotifyTypes.SystemTips, Game.GetLanguageByKey("Des0xC602"));
                return;
            }
            if(Game.GetTimeManager().serverDataTime().Hour >= 20)
            {
                Facade.Instance.SendNotification(NotifyTypes.SystemTips, Game.GetLanguageByKey("Des0xC603"));
                return;
            }
            m_trans.gameObject.SetActive(true);
            m_trans.Init(this, 1);
        }
    }

    /// <summary>
    /// The three rank requests for activity 4 go out before the window opens, and their replies
    /// arrive later.
    /// </summary>
    public void OnClickSeeRankingList()
    {
        Game.GetAudioManager().PlayUIAudio(AudioOther.Click, 0);
        CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        campProxy.SendReqCampActSelfRank(4);
        campProxy.SendActRoleRank(4, (uint)playerProxy.playerBaseInfo.campID);
        campProxy.SendActCampRank(4, (uint)playerProxy.playerBaseInfo.campID);
        Game.GetUIManager().OpenWnd(CampRankWnd.NAME, false, true, 4);
    }

    /// <summary>
    /// Seconds left on the refresh cooldown. A value of 0 means the button may be used.
    /// </summary>
    public int m_updateCdTime = 0;

    /// <summary>
    /// Ends the cooldown at 0 by clearing the label and restoring full colour and the collider.
    /// Otherwise it shows the remaining seconds.
    /// </summary>
    void updateCdTime()
    {
        if (m_updateCdTime > 0)
        {
            m_updateCdTime--;
            if (m_updateCdTime == 0)
            {
                m_cdLabel.text = string.Empty;
                m_refleshButton.color = Color.white;
                m_refleshButton.gameObject.GetComponent<BoxCollider>().enabled = true;
                m_refleshLabel.SetActive(true);
            }
            else
            {
                m_cdLabel.text = string.Format("[b]{0}", m_updateCdTime);
            }
        }
    }

    /// <summary>
    /// Clicks during the cooldown only play the sound.
    /// </summary>
    public void OnClickUpdateGrainCar(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioOther.ButtonClick, 0);
        if (m_updateCdTime == 0)
        {
            CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
            if (proxy != null)
            {
                proxy.SendReqCampGrainInfo(1);

                CampBase camBase = DBStore.instance.getCampBase(60);
                // The extra 1 is there because the next tick decrements first. Example: a
                // configured 10 becomes 11 and shows as 10 on the first tick.
                m_updateCdTime = int.Parse(camBase.Value) + 1;
                m_refleshButton.color = new Color(1, 1, 1, 0.5f);
                m_refleshButton.gameObject.GetComponent<BoxCollider>().enabled = false;
                m_refleshLabel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same request and cooldown as the click handler, but without checking whether a cooldown is
    /// already running.
    /// </summary>
    public void OnClickUpdateGrainCar1()
    {
        Game.GetAudioManager().PlayUIAudio(AudioOther.ButtonClick, 0);

        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (proxy != null)
        {
            proxy.SendReqCampGrainInfo(1);

            CampBase camBase = DBStore.instance.getCampBase(60);
            m_updateCdTime = int.Parse(camBase.Value) + 1;
            m_refleshButton.color = new Color(1, 1, 1, 0.5f);
            m_refleshButton.gameObject.GetComponent<BoxCollider>().enabled = false;
            m_refleshLabel.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the refresh cooldown and dims the button without sending any request.
    /// </summary>
    public void OnClickUpdateGrainCar11()
    {
        Game.GetAudioManager().PlayUIAudio(AudioOther.ButtonClick, 0);

        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (proxy != null)
        {
            CampBase camBase = DBStore.instance.getCampBase(60);
            m_updateCdTime = int.Parse(camBase.Value) + 1;
            m_refleshButton.color = new Color(1, 1, 1, 0.5f);
            m_refleshButton.gameObject.GetComponent<BoxCollider>().enabled = false;
            m_refleshLabel.SetActive(false);
        }
    }
    /// <summary>
    /// Requests rank data when none is cached. For the player's own car it asks the server for its
    /// details. For any other car it opens the other-car window and requests that role's formation
    /// info.
    /// </summary>
    public void SeeCarInfo(NGTCampGrainCar roleInfo)
    {
        Game.GetAudioManager().PlayUIAudio(AudioOther.ButtonClick, 0);
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerInfo = playerProxy.playerBaseInfo;

        CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        PlayerProxy playerProxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (campProxy.mNewRoleShowInfoDic.Count == 0)
        {
            campProxy.SendReqCampActSelfRank(4);
            campProxy.SendActRoleRank(4, (uint)playerProxy1.playerBaseInfo.campID);
            campProxy.SendActCampRank(4, (uint)playerProxy1.playerBaseInfo.campID);
        }

        if (roleInfo.roleId == playerInfo.userID)
        {
            CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
            if (proxy != null)
            {
                proxy.SendReqCampGrainSelfCar();
            }
        }
        else
        {
            m_otherCar.gameObject.SetActive(true);

            List<uint> roleList = new List<uint>();
            roleList.Add(roleInfo.roleId);
            ArenaProxy.SendRolesFormInfo(roleList, (uint)fBaseMsg.CLIENT_MSG_CAMP_ACT_ROLE_RANK, (uint)ROLE_INFO_TYPE.ENM_ROLE_INFO_TYPE_CAMP_RANK);

            m_otherCar.Init(roleInfo, this);
        }
    }
    /// <summary>
    /// Builds the player's car from the start response's carId and the player data with a full
    /// timeOut. It stores the car in the proxy, replacing any existing entry, and places it. It
    /// reads proxy before the null check below.
    /// </summary>
    public void StartTrans()
    {
        m_trans.gameObject.SetActive(false);

        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerInfo = playerProxy.playerBaseInfo;

        NGTCampGrainCar newCar = new NGTCampGrainCar();
        newCar.carId = proxy.PropCampGrainStart.carId;
        newCar.roleId = playerInfo.userID;
        newCar.roleName = playerInfo.name;
        newCar.campId = (ushort)playerInfo.campID;
        newCar.timeOut = m_maxTimeOut;


        if (proxy != null)
            proxy.CampGrainCars[newCar.roleId] = newCar;
        createSelfCar(newCar);
    }

    public void InitSelfCar()
    {
        m_selfCar.gameObject.SetActive(true);
        m_selfCar.Init();
    }

    /// <summary>
    /// 点击确认搬运后进入搬运宿地
    /// </summary>
    /// <param name="carId"></param>
    private ushort mCarId = 0;
    /// <summary>
    /// The stored carId is sent later by SendReqCampGrainRob once the formation screen opens in
    /// Carriage mode.
    /// </summary>
    public void ClickStartTrans(ushort carId)
    {
        mCarId = carId;
        Game.GetAudioManager().PlayUIAudio(AudioOther.Click, 0);
        EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.Carriage;
        EmbattleSceneWnd.OpenEmbattleData d = new EmbattleSceneWnd.OpenEmbattleData();
        d.embattleType = EmbattleProxy.EmbattleType.Carriage;
        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, d);
    }

    /// <summary>
    /// The car chosen in ClickRob, read by SendReqCampGrainRob1. It is null until ClickRob has run.
    /// </summary>
    private NGTCampGrainCar carmianData = null;
    /// <summary>
    /// Marks the proxy as robbing and opens the formation screen in CarriageAttack mode.
    /// </summary>
    public void ClickRob(NGTCampGrainCar car)
    {
        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        carmianData = car;
        proxy.GrainRob = true;
        Game.GetAudioManager().PlayUIAudio(AudioOther.Click, 0);
        EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.CarriageAttack;

        EmbattleSceneWnd.OpenEmbattleData d = new EmbattleSceneWnd.OpenEmbattleData();
        d.embattleType = EmbattleProxy.EmbattleType.CarriageAttack;
        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, d);
    }

    /// <summary>
    /// Sends the transport start request with mCarId from ClickStartTrans, which is 0 if that
    /// method has not run.
    /// </summary>
    public void SendReqCampGrainRob()
    {
        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;        
        if (proxy != null)
        {
            proxy.SendReqCampGrainStart(mCarId);
        }
    }
        /// <summary>
    /// 在出阵界面点击确定时候就发送抢粮请求
    /// </summary>
    public void SendReqCampGrainRob1()
    {
        // Refuses same-camp targets. It robs straight away while attempts remain, and otherwise
        // offers to buy another attempt at the next tier's price.
        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerInfo = playerProxy.playerBaseInfo;


        if (carmianData.campId == playerInfo.campID)
        {
            Facade.Instance.SendNotification(NotifyTypes.SystemTips, Game.GetLanguageByKey("CampError00000003"));
        }
        else if (proxy != null)
        {
            if (proxy.PropCampGrainInfo.robCount > 0)
            {
                proxy.SendReqCampGrainRob(carmianData.roleId, 0);
            }
            else
            {
                List<IDCount> mIDCount = new List<IDCount>();

                // Camp base 501 is a comma-separated list of id:count pairs. Pairs without exactly
                // one colon are skipped, and numbers that fail to parse become 0. Example:
                // "1:10,2:20" gives two tiers.
                CampBase camBase = DBStore.instance.getCampBase(501);
                if(camBase != null)
                {
                    string[] message = camBase.Value.Split(new char[] { ',' });
                    mIDCount.Clear();
                    for (int i = 0; i < message.Length; i++)
                    {
                        string[] pair = message[i].Split(new char[] { ':' });
                        if (pair.Length == 2)
                        {
                            IDCount idCount = new IDCount();
                            int id = 0;
                            int count = 0;
                            int.TryParse(pair[0], out id);
                            int.TryParse(pair[1], out count);
                            idCount.id = id;
                            idCount.count = count;
                            mIDCount.Add(idCount);
                        }
                    }
                }
               
                // buycount indexes the next purchase tier. Example: with the tiers above and
                // buycount 1, the prompt shows 20. Once every tier is used, only the tip is shown.
                if(mIDCount.Count > proxy.PropCampGrainInfo.buycount)
                {
                    ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("CampGrainUI00000043"), mIDCount[(int)proxy.PropCampGrainInfo.buycount].count), Buycount);
                }
                else
                {
                    Facade.Instance.SendNotification(NotifyTypes.SystemTips, Game.GetLanguageByKey("Des0xC60B"));
                }             
            }
        }
    }
    /// <summary>
    /// Confirmation callback that asks the server to buy one attempt.
    /// </summary>
    void Buycount()
    {
        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        proxy.SendReqBuyCampGrainRobCount(1);
    }

    /// <summary>
    /// Enters the PVP battle from the rob reports only when there is at least one. The fight module
    /// is set first.
    /// </summary>
    public void StartRobFight()
    {
        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
        if (proxy.PropCampGrainRob.reports != null && proxy.PropCampGrainRob.reports.Count > 0)
        {
            PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_CAMP_GRAIN;
            battleScene.EnterPVP(proxy.PropCampGrainRob.reports, true);
        }
    }

    /// <summary>
    /// Fills the camp ranking only after the proxy reports that the camp data has arrived.
    /// </summary>
    public void CampRanking()
    {
        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (proxy != null && proxy.IsCampDataReached)
        {
            m_ranking.InitCampRanking();
        }
    }

    /// <summary>
    /// Fills the player ranking only after the proxy reports that the player data has arrived.
    /// </summary>
    public void CampPlayerRanking()
    {
        CampGrainProxy proxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (proxy != null && proxy.IsPlayerDataReached)
        {
            m_ranking.InitCampPlayerRanking();
        }
    }

    /// <summary>
    /// Passes the fetched role formation info to the other-car window. When there is none, it
    /// clears that window and fills the self-car legion name instead.
    /// </summary>
    public void CampPlayerLegion()
    {
        CampProxy proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        if (proxy != null)
        {
            CampGrainProxy grainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
            if (grainProxy.mNGTRoleFormInfo != null)
            {
                m_otherCar.InitLegionName(grainProxy.mNGTRoleFormInfo);
            }
            else
            {
                m_otherCar.InitLegionName(null);
                m_selfCar.InitLegionName();
            }
        }
    }


    public void ReceiveSelfScore()
    {
        m_ranking.SetSelfMsg();
    }

    /// <summary>
    /// Opens the instructions window for the grain system.
    /// </summary>
    public void OpenRule()
    {
        Game.GetAudioManager().PlayUIAudio(AudioOther.Click, 0);
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.CampGrain);
    }
}
