/*
 * Drives the legion-city camera, which is the "Main Camera" child of this object. Dragging pans it
 * inside the max_x/max_y bounds, with resistance and at most 3 units of overshoot, and releasing
 * pulls it back inside. The mouse wheel or a pinch changes its field of view and rescales the
 * battle window's UI to match. A press and release without real movement raycasts for a building.
 * Clicking the hall, barracks or granary smoothly flies the camera to that building and then hands
 * the building to PlayerLegionCityBattleWnd, while clicking the city gate forwards its name to
 * LeagueCityWnd. Every frame, Update eases the camera toward targetVector3, and the input handlers
 * only move that target.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// 令镜头旋转
/// </summary>
public class LegionMoveCamera3D : MonoBehaviour
{
    /// <summary>
    /// When true, presses and drags are accepted even while UI3DButton reports UI under the
    /// pointer; Start resets it to false.
    /// </summary>
    public bool CanMove=false;
    ///<summary>
    /// 镜头旋转速度
    /// </summary>
    public float m_speed ;

    /// <summary>
    /// 上下左右回弹效果合计计数
    /// </summary>
    float m_axisX;
    /// <summary>
    /// Together with m_axisX, holds the last frame's scaled mouse delta. rot uses it during the
    /// drag, and myOnMouseUp reuses it as a final push on release.
    /// </summary>
    float m_axisY;
    /// <summary>
    /// max_x1/max_x2 and max_y1/max_y2 are the lower and upper bounds of the camera's local x and
    /// y. Dragging may exceed them by up to 3 units, and releasing snaps the target back to the
    /// nearest bound.
    /// </summary>
    public float max_x1;
    public float max_x2;
    public float max_y1;
    public float max_y2 ;


    private bool isCanDrag = true;


    // 下面变量由缩放控制
    private Vector2 oldPosition1 = Vector2.zero;
    /// <summary>
    /// Together with oldPosition1, holds the two finger positions from the previous pinch frame.
    /// Both start at zero, so the first pinch step is judged against that.
    /// </summary>
    private Vector2 oldPosition2 = Vector2.zero;

    /// <summary>
    /// 可改每局不一样，但视野变大，摄像机离物体越远
    /// </summary>
    public float m_maxDist = 15.0f;
    /// <summary>
    /// 可改每局不一样，但视野变大，摄像机离物体越近
    /// </summary>
    public float m_minDist = 5.0f;
    /// <summary>
    /// 当前摄像机距离物体的距离
    /// </summary>
    private float m_currDist = 10.0f;
    /// <summary>
    /// True from an accepted press until the release, and it gates the drag handling.
    /// </summary>
    bool isOperateMain;
    bool isHaveUI;

    /// <summary>
    /// Added to both fields of view in setCamPos, so the UI scale changes more gently than the raw
    /// field-of-view ratio.
    /// </summary>
    private float MainfieldOfViewLess = 50f;

    /// <summary>
    /// Suffixes for the input axis names, giving "Mouse X" and "Mouse Y" by default.
    /// </summary>
    public string xx = "X";
    public string yy = "Y";
    /// <summary>
    /// Multipliers on the two axis readings; a value of -1 reverses the pan direction on that axis.
    /// </summary>
    public int ddd1=1;
    public int ddd2=1;

    /// <summary>
    /// Together with main_axisY, holds the camera position at the moment of the press, which is
    /// used to tell a tap from a drag.
    /// </summary>
    float main_axisX;
    float main_axisY;
    /// <summary>
    /// Stays true while the camera has moved no more than 1.05 on either axis since the press. Only
    /// then does a release count as a click on a building.
    /// </summary>
    bool Draydetber = false;
   
    void Start()
    {
        CanMove = false;
        GameObject builds = GameObject.Find("Build");
        if (builds != null)
        {
            // The true argument includes inactive children, and every collider under "Build" must
            // carry a MajorShowSelected component.
            BoxCollider[] uRendererList = builds.gameObject.GetComponentsInChildren<BoxCollider>(true);
            foreach (var item in uRendererList)
            {
                item.GetComponent<MajorShowSelected>().InitMy();
            }
        }
        MainCamera= PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Main Camera").gameObject;
        // The target starts at the current position, so the first Update does not move the camera.
        targetVector3 = MainCamera.gameObject.transform.localPosition;
        Camera Mcamera = PublicFunction.GetComponentByLocalPath < Camera>(gameObject, "Main Camera")  ;
        // The starting field of view is kept as the reference for the UI scale ratio in setCamPos.
        MainfieldOfView = Mcamera.fieldOfView;
    }
    private float MainfieldOfView;

    GameObject MainCamera;//主camera
    GameObject m_tempClick;
    /// <summary>
    /// The building the camera is flying to; Update passes it to the battle window when the flight
    /// arrives.
    /// </summary>
    GameObject clickBtn;
    bool clickBtnMovebol=false;

    /// <summary>
    /// SmoothDamp times for the idle and drag easing. rot sets them to 0 inside the bounds and to
    /// overshoot/10 outside them, and a release resets them to 0.3.
    /// </summary>
    private float smoothTimex = 0.3f;
    private float smoothTimey = 0.3f;
    private Vector3 targetVector3;
    private float xVelocity = 0.0F;
    private float yVelocity = 0.0F;

    void Update()
    {

        // In click-flight mode all drag and zoom input is ignored until the camera arrives.
        if (clickBtnMovebol)
        {
            MainCamera.transform.localPosition = new Vector3(Mathf.SmoothDamp(
                    MainCamera.transform.localPosition.x,
                    targetVector3.x,
                    ref xVelocity, 0.1f),
                   Mathf.SmoothDamp(
                    MainCamera.transform.localPosition.y,
                    targetVector3.y,
                    ref yVelocity, 0.1f),
                    0);

            // Arrival means both axes are within 0.5 of the target, comparing absolute values.
            if (System.Math.Abs(System.Math.Abs(MainCamera.transform.localPosition.x) - System.Math.Abs(targetVector3.x)) < 0.5)
            {
                if (System.Math.Abs(System.Math.Abs(MainCamera.transform.localPosition.y) - System.Math.Abs(targetVector3.y)) < 0.5)
                {
                    // Without the battle window component the method returns with the flag still
                    // set, so the camera keeps easing and the handover is retried each frame.
                    if (Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() == null)
                        return;
                    if (clickBtn.name.Equals("SG_Env_bingying") || clickBtn.name.Equals("SG_Env_liangcang") || clickBtn.name.Equals("SG_Env_neifu"))
                    {
                        clickBtn.GetComponent<MajorShowSelected>().CheckMouseEnter();
                    }
                    Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>().DealClickUIButton(clickBtn);
                    clickBtnMovebol = false;
                }
            }
        }
        else
        {
            if (isCanDrag)
            {
                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer
                     || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
                {
                    // A positive wheel value zooms in and a negative one zooms out. The m_currDist
                    // checks stop at m_minDist and m_maxDist, so the field of view changes only
                    // while the distance can still change.
                    if (Input.GetAxis("Mouse ScrollWheel") > 0)
                    {
                        if (m_currDist > m_minDist)
                        {
                            setCamPos(true);
                        }
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") < 0)
                    {
                        if (m_currDist < m_maxDist)
                        {
                            setCamPos(false);
                        }
                    }
                    if (Input.GetMouseButtonDown(0))
                    {
                        myOnMouseDown();
                    }

                    if (isOperateMain)
                    {
                        myOnMouseDrag();
                    }
                }
                else if (Input.touchCount > 1)
                {
                    // A pinch is evaluated only on frames where at least one of the two fingers
                    // moved. Spreading the fingers zooms in through setCamPos(true).
                    if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                    {
                        Vector3 tempPosition1 = Input.GetTouch(0).position;
                        Vector3 tempPosition2 = Input.GetTouch(1).position;
                        if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2))
                        {
                            if (m_currDist > m_minDist)
                            {
                                setCamPos(true);
                            }
                        }
                        else
                        {
                            if (m_currDist < m_maxDist)
                            {
                                setCamPos(false);
                            }
                        }
                        oldPosition1 = tempPosition1;
                        oldPosition2 = tempPosition2;
                    }
                }
                else if (Input.touchCount > 0)
                {
                    if (Input.touchCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            myOnMouseDown();
                        }
                        if (isOperateMain)
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Moved)
                                myOnMouseDrag();
                        }
                    }
                }
                // This is the only release check, and it runs for touch input as well as the
                // mouse.
                if (Input.GetMouseButtonUp(0))
                {
                    myOnMouseUp();
                }
                // With a smooth time of 0, Mathf.SmoothDamp, which clamps it to a tiny minimum,
                // jumps almost straight to the target, so the camera follows the finger inside the
                // bounds. Larger times beyond the bounds make it lag and feel resistant.
                MainCamera.transform.localPosition = new Vector3(Mathf.SmoothDamp(
                    MainCamera.transform.localPosition.x,
                    targetVector3.x,
                    ref xVelocity, smoothTimex),
                   Mathf.SmoothDamp(
                    MainCamera.transform.localPosition.y,
                    targetVector3.y,
                    ref yVelocity, smoothTimey),
                    0);
            }
        }
    }
    /// <summary>
    /// 设置摄像机的位置
    /// </summary>
    /// <param name="isEnl">是否缩小</param>
    private void setCamPos(bool isEnl)
    {
        // True steps the distance and the field of view down by 1, and false steps them up by 1.
        // The distance is clamped to the min/max range, but the field of view is not, so callers
        // check the range first.
        float tempLine = (isEnl ? -1 : 1);
        float tempV = tempLine * 1f;
        float tempCurrDist = Mathf.Clamp(m_currDist + tempV, m_minDist, m_maxDist);
        float tempChange = (tempCurrDist - m_currDist);
        Camera tempCamera = PublicFunction.GetComponentByLocalPath<Camera>(this.gameObject, "Main Camera");
        tempCamera.fieldOfView += tempV;
        m_currDist = tempCurrDist;
        float fSize = 0f;
        // For example, with a starting field of view of 60 that is now 59, the UI scale is
        // (60+50)/(59+50) ≈ 1.009, so a narrower view enlarges the UI slightly.
        fSize = (MainfieldOfView + MainfieldOfViewLess) / (PublicFunction.GetComponentByLocalPath<Camera>(gameObject, "Main Camera").fieldOfView + MainfieldOfViewLess);
        if (Game.GetUIManager() != null && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) != null && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject != null && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() != null)
        {
            Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>().SetUISize(fSize);
        }
    }
    /// <summary>
    /// 是放大还是缩小
    /// </summary>
    /// <param name="oP1"></param>
    /// <param name="oP2"></param>
    /// <param name="nP1"></param>
    /// <param name="nP2"></param>
    /// <returns></returns>
    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = (oP1 - oP2).sqrMagnitude;
        float leng2 = (nP1 - nP2).sqrMagnitude;
        // Squared lengths keep the same order as true lengths, so true means the fingers moved
        // apart.
        return leng1 < leng2;
    }
    private void myOnMouseDown()
    {
        isHaveUI = UI3DButton.isHandClickUI(null);
        if (!isHaveUI||CanMove)
        {
            // Removes any iTween running on this object so that it cannot fight the drag.
            if (base.gameObject.GetComponent<iTween>() != null)
            {
                Destroy(base.gameObject.GetComponent<iTween>());
            }
            isOperateMain = true;
            Draydetber = true;
            m_axisX = 0;
            m_axisY = 0;
        }
        // Recorded on every press, accepted or not, as the reference point for the tap test.
        main_axisX = MainCamera.transform.localPosition.x;
        main_axisY = MainCamera.transform.localPosition.y;
    }

    void myOnMouseDrag()
    {
        isHaveUI = UI3DButton.isHandClickUI(null);
        if (!isHaveUI || CanMove)
        {
            // The raw axis delta for this frame is stored unscaled by m_speed; rot applies the
            // speed.
            m_axisX = ddd1 * Input.GetAxis(string.Format("Mouse {0}", xx));
            m_axisY = ddd2 * Input.GetAxis(string.Format("Mouse {0}", yy));

            if (MainCamera.transform.localPosition.x < main_axisX)
            {
                if ((main_axisX - MainCamera.transform.localPosition.x) > 1.05)
                {
                    Draydetber = false;
                }
            }
            if (MainCamera.transform.localPosition.x > main_axisX)
            {
                if ((MainCamera.transform.localPosition.x - main_axisX) > 1.05)
                {
                    Draydetber = false;
                }
            }
            if (MainCamera.transform.localPosition.y < main_axisY)
            {
                if ((main_axisY - MainCamera.transform.localPosition.y) > 1.05)
                {
                    Draydetber = false;
                }
            }
            if (MainCamera.transform.localPosition.y > main_axisY)
            {
                if ((MainCamera.transform.localPosition.y - main_axisY) > 1.05)
                {
                    Draydetber = false;
                }
            }
            // The target is updated on every accepted drag frame, even after the tap flag has been
            // cleared.
            rot(m_speed);
        }
    }
    private void myOnMouseUp()
    {

        // Forcing this to false means a release is never blocked by UI. Only isOperateMain decides
        // whether it is handled.
        isHaveUI = false;
        if (!isHaveUI)
        {
            if (isOperateMain)
            {
                isOperateMain = false;
                float tempTW=MainCamera.gameObject.transform.localPosition.x;
                if (MainCamera.gameObject.transform.localPosition.x > max_x2)
                {
                    tempTW = max_x2;
                }
                else if (MainCamera.gameObject.transform.localPosition.x < max_x1)
                {
                    tempTW = max_x1;
                }
                else
                {
                    // Inside the bounds, the last frame's delta is applied once more as a small
                    // push. With bounds -10..10, a camera at 12 snaps its target to 10, while a
                    // camera at 5 with m_axisX 0.4 gets a target of 4.6.
                    tempTW = tempTW - m_axisX;
                }
                float tempTL=MainCamera.gameObject.transform.localPosition.y;
                if (MainCamera.gameObject.transform.localPosition.y > max_y2)
                {
                    tempTL = max_y2;
                }
                else if (MainCamera.gameObject.transform.localPosition.y < max_y1)
                {
                    tempTL = max_y1;
                }
                else
                {
                    tempTL = tempTL - m_axisY;
                }
                if (tempTW < max_x1 - 3f)
                {
                    tempTW = max_x1 - 3f;
                }

                if (tempTW > max_x2 + 3f)
                {
                    tempTW = max_x2 + 3f;
                }

                if (tempTL < max_y1 - 3f)
                {
                    tempTL = max_y1 - 3f;
                }

                if (tempTL > max_y2 + 3f)
                {
                    tempTL = max_y2 + 3f;
                }

                targetVector3 = new Vector3(tempTW, tempTL, 0);

                // The return trip is always eased with 0.3 seconds, whatever rot last set.
                smoothTimex = 0.3f;
                smoothTimey = 0.3f;

                if (Draydetber)
                {
                    // The raycast happens only for a tap; a real drag never selects a building.
                    m_tempClick = UI3DButton.GetRayModel(1500);
                    if (m_tempClick != null)
                    {
                        OnClickModelByName(m_tempClick);
                    }
                }
            }
        }

    }

    private void OnClickModelByName(GameObject clickBtn1)
    {
        if (clickBtn1.name.Equals("SG_Env_neifu"))//大殿
        {
            if (Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() == null)
                return;
            clickBtn = clickBtn1;
            // Only the x and y of these offset targets are used, because Update writes z as 0.
            targetVector3 = (clickBtn.transform.localPosition + new Vector3(13, 7, 66));
            clickBtnMovebol = true;
        }
        else if (clickBtn1.name.Equals("SG_Env_bingying"))//兵营
        {
            if (Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() == null)
                return;
            clickBtn = clickBtn1;
            targetVector3 = (clickBtn.transform.localPosition + new Vector3(-33, 0, 40));
            clickBtnMovebol = true;
        }
        else if (clickBtn1.name.Equals("SG_Env_liangcang"))//粮仓
        {
            if (Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() == null)
                return;
            clickBtn = clickBtn1;
            targetVector3 = (clickBtn.transform.localPosition + new Vector3(14, -11,40));
            clickBtnMovebol = true;
        }
        else if (clickBtn1.name.Equals("SG_Env_chengmen"))
        {
            if (Game.GetUIManager().GetWnd(LeagueCityWnd.NAME) != null && Game.GetUIManager().GetWnd(LeagueCityWnd.NAME).WndRootGameobject != null && Game.GetUIManager().GetWnd(LeagueCityWnd.NAME).WndRootGameobject.GetComponent<UI_LeagueCityWnd>() != null)
            {
                Game.GetUIManager().GetWnd(LeagueCityWnd.NAME).WndRootGameobject.GetComponent<UI_LeagueCityWnd>().MSGCityModel(clickBtn1.name);
                // The gate opens its window directly, and the camera does not fly there.
                clickBtnMovebol = false;
            }
        }
    }

    private void rot(float speed)
    {
        float TempaX;
        float TempaY;
        // The candidate target is the current position minus the delta times the speed. For
        // example, with max_x2 10, a position of 9.5, m_axisX -1 and speed 2, TempaX is 11.5,
        // smoothTimex becomes 0.15, and 11.5 stays within the 13 limit.
        TempaX = 0-m_axisX * speed;
        TempaX = TempaX + MainCamera.gameObject.transform.localPosition.x;
        if (TempaX > max_x2)
        {
            smoothTimex =  System.Math.Abs(System.Math.Abs(TempaX) - System.Math.Abs(max_x2)) / 10;
        }
        else if (TempaX < max_x1)
        {
            smoothTimex = System.Math.Abs(System.Math.Abs(max_x1) - System.Math.Abs(TempaX)) / 10;
        }
        else
        {
            smoothTimex = 0;
        }
        TempaY = 0-m_axisY * speed;
        TempaY = TempaY + MainCamera.gameObject.transform.localPosition.y;
        if (TempaY > max_y2)
        {
            smoothTimey = System.Math.Abs(System.Math.Abs(TempaY) - System.Math.Abs(max_y2)) / 10;
        }
        else if (TempaY < max_y1)
        {
            smoothTimey = System.Math.Abs(System.Math.Abs(max_y1) - System.Math.Abs(TempaY)) / 10;
        }
        else
        {
            smoothTimey = 0;
        }
        // However far the finger drags, the target is held to at most 3 units beyond each bound.
        if (TempaX < max_x1 - 3)
        {
            TempaX = max_x1 - 3;
        }
        if (TempaX > max_x2 + 3)
        {
            TempaX = max_x2 + 3;
        }
        if (TempaY < max_y1 - 3)
        {
            TempaY = max_y1 - 3;
        }
        if (TempaY > max_y2 + 3)
        {
            TempaY = max_y2 + 3;
        }
        targetVector3 = new Vector3(TempaX, TempaY, 0);
    }

}
