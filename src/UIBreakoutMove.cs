/*
 * Pans and zooms a camera over a 2048-unit square map with mouse and scroll wheel on desktop, or
 * touch and pinch elsewhere. Start1 must run first: it finds the camera, computes the pan bounds
 * and sets isCanDrag, which Update checks before doing anything. A press records the start
 * position, each drag frame turns the axis delta into a clamped targetVector3 through rot, and
 * Update eases the camera toward that target with SmoothDamp. On release the camera glides a
 * little further, and when the pointer barely moved it raycasts and passes the hit object on as a
 * click.
 */
using UnityEngine;
using System;

public class UIBreakoutMove : MonoBehaviour
{
    public HRSceneBreakoutWndComponent mHRSceneBreakoutWndComponent;

    /// <summary>
    /// Pan bounds for the camera's local position, set in Start1 and setCamPos; Down is always −Up
    /// and Left is always −Right.
    /// </summary>
    public float Up;
    public float Down;
    public float Left;
    public float Right;
    // 横轴平滑速度
    public float smoothTimex;
    /// <summary>
    /// SmoothDamp times per axis: rot makes them longer the further a drag overshoots the bounds,
    /// and release sets both to 0.3.
    /// </summary>
    public float smoothTimey;
    /// <summary>
    /// Multiplier on the drag axis delta, used both during the drag and for the glide on release.
    /// </summary>
    public float MoveSpeed;

    /// <summary>
    /// Position Update eases the camera toward; z is always 0.
    /// </summary>
    public Vector3 targetVector3;
    public GameObject MainCamera;
    // 当前速度
    private float xVelocity;
    private float yVelocity;
    /// <summary>
    /// Gates all input handling and easing in Update; only Start1 sets it.
    /// </summary>
    public bool isCanDrag;

    // 鼠标事件触发标志
    private bool isOperateMain;
    /// <summary>
    /// Camera position at the moment of the press, used to tell a drag from a click.
    /// </summary>
    private float main_axisX;
    private float main_axisY;
    /// <summary>
    /// Set at the press and cleared by multi-touch or by the camera moving more than 1.05 units;
    /// release fires a click raycast only while it is still set.
    /// </summary>
    private bool Draydetber;
    /// <summary>
    /// Last drag axis delta, zeroed at the press and reused for the glide on release.
    /// </summary>
    private float m_axisX;
    private float m_axisY;
    /// <summary>
    /// Set when the press lands on UI, in which case no drag state is started.
    /// </summary>
    private bool isHaveUI;
    /// <summary>
    /// Set when the press ray hits an object named "OutNPC"; drag and release then return early.
    /// </summary>
    private bool cantMove;


    /// <summary>
    /// Finger positions from the previous pinch frame; they start at zero, so the first pinch frame
    /// is measured against the origin.
    /// </summary>
    private Vector2 oldPosition1 = Vector2.zero;
    private Vector2 oldPosition2 = Vector2.zero;
    /// <summary>
    /// Zoom limits checked by callers before setCamPos; m_currDist follows orthographicSize after
    /// any zoom, and its start value of 1.2 feeds the first bounds computed in Start1.
    /// </summary>
    public float m_maxDist = 10.0f;
    public float m_minDist = 6.0f;
    public float m_currDist = 1.2f;
    private GameObject m_tempClick;
    /// <summary>
    /// Tuning values used only by SetAddRoApp: sflo shifts its scale curve, sfloX scales the margin
    /// and sfloY widens the horizontal span.
    /// </summary>
    public float sflo = 1;
    public float sfloX = 10;
    public float sfloY = 10;
    float MainfieldOfViewLess = 50;

    // Use this for initialization
    public void Start1()
    {
        // The ratio turns screen pixels into UI units: activeHeight 480 on a 960-pixel-high screen
        // gives 0.5, so 960×1920 pixels become 480×960.
        UIRoot scriptRoot = FindObjectOfType<UIRoot>();
        float screenPixelRatio = scriptRoot.activeHeight / (float)Screen.height;
        int _screenHeight = Mathf.CeilToInt(Screen.height * screenPixelRatio);	// 480
        int _screenWidth = Mathf.CeilToInt(Screen.width * screenPixelRatio);	// 960

        // 用屏幕大小比例 = 实际设计的相应比例 来计算左右上下移动的边界
        Up = (2048 - _screenHeight * m_currDist) / 2;
        // Each bound is half of what is left of 2048 after the visible extent: height 480 × 1.2 =
        // 576 gives Up 736 and Down −736, and width 960 × 1.2 = 1152 gives Left −448 and Right
        // 448.
        Down = -(2048 - _screenHeight * m_currDist) / 2;
        Left = -(2048 - _screenWidth * m_currDist) / 2;
        Right = (2048 - _screenWidth * m_currDist) / 2;

        //获得主摄像机
        isCanDrag = true;
        // The camera must sit at "GameObject/MainCamera" under this object.
        MainCamera = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "GameObject/MainCamera").gameObject;
        // Starting the target at the current position keeps the camera from jumping on the first
        // frame.
        targetVector3 = MainCamera.gameObject.transform.localPosition;
     
    }
    // Update is called once per frame
    void Update()
    {
        if (isCanDrag)
        {

            // Desktop platforms use the mouse and scroll wheel; every other platform uses touch.
            if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer ||
                Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
            {
                // Scrolling forward zooms in: setCamPos(true) lowers orthographicSize by 0.1, and
                // only while m_currDist is above the minimum.
                if (Input.GetAxis("Mouse ScrollWheel") > 0f)
                {
                    if (m_currDist > m_minDist)
                        setCamPos(true);
                }
                else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
                {
                    if (m_currDist < m_maxDist)
                        setCamPos(false);
                }
                if (Input.GetMouseButtonDown(0))
                {
                    myOnMouseDown();
                }
                // Runs every frame while a press is held, whether or not the pointer moved.
                if (isOperateMain)
                {
                    myOnMouseDrag();
                }

            }
            else
            {
                if (Input.touchCount > 1)
                {
                    // A pinch never counts as a click, so the release after it won't raycast.
                    Draydetber = false;
                    if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                    {
                        Vector3 tempPosition1 = Input.GetTouch(0).position;
                        Vector3 tempPosition2 = Input.GetTouch(1).position;
                        // Fingers spreading zooms in and fingers closing zooms out, by 0.1 per
                        // frame in which either touch moved.
                        if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2))
                        {
                            if (m_currDist > m_minDist)
                                setCamPos(true);
                        }
                        else
                        {
                            if (m_currDist < m_maxDist)
                                setCamPos(false);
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
            }
            // Release is read through the mouse button call on every platform.
            if (Input.GetMouseButtonUp(0))
            {
                myOnMouseUp();
            }
            // SmoothDamp eases each axis toward the target. A smooth time of 0 makes it snap
            // almost at once, and larger times from rot give a slower, rubber-band approach.
            MainCamera.transform.localPosition = new Vector3(Mathf.SmoothDamp(MainCamera.transform.localPosition.x, targetVector3.x, ref xVelocity, smoothTimex),
                Mathf.SmoothDamp(MainCamera.transform.localPosition.y, targetVector3.y, ref yVelocity, smoothTimey), 0);
        }
    }
    /// <summary>
    /// The pointer delta is subtracted, so the view moves against the pointer: m_axisX 2 with speed
    /// 3 gives a target 6 units to the left of the camera.
    /// </summary>
    private void rot(float speed)
    {
        float mx = 0 - m_axisX * speed;
        mx += MainCamera.transform.localPosition.x;
        // The bound used here is widened by SetAddRoApp. With Right plus margin at 448 and mx at
        // 468, smoothTimex becomes (468 − 448) / 10 = 2.
        if (mx > Right + SetAddRoApp(true, false))
        {
            smoothTimex = Math.Abs((Math.Abs(mx) - Math.Abs(Right + SetAddRoApp(true, false)))) / 10;
        }
        else if (mx < Left + SetAddRoApp(false, false))
        {
            smoothTimex = Math.Abs((Math.Abs(Left + SetAddRoApp(false, false)) - Math.Abs(mx))) / 10;
        }
        else
        {
            smoothTimex = 0;
        }
        float my = 0 - m_axisY * speed;
        my += MainCamera.transform.localPosition.y;
        if (my > Up + SetAddRoApp(true, true))
        {
            smoothTimey = Math.Abs((Math.Abs(my) - Math.Abs(Up + SetAddRoApp(true, true)))) / 10;
        }
        else if (my < Down + SetAddRoApp(false, true))
        {
            smoothTimey = Math.Abs((Math.Abs(Down + SetAddRoApp(false, true)) - Math.Abs(my))) / 10;
        }
        else
        {
            smoothTimey = 0;
        }
        // Clamping comes after the smooth times because those times are based on the unclamped
        // overshoot.
        if (mx > Right + SetAddRoApp(true, false))
        {
            mx = Right + SetAddRoApp(true, false);
        }
        if (mx < Left + SetAddRoApp(false, false))
        {
            mx = Left + SetAddRoApp(false, false);
        }
        if (my > Up + SetAddRoApp(true, true))
        {
            my = Up + SetAddRoApp(true, true);
        }
        if (my < Down + SetAddRoApp(false, true))
        {
            my = Down + SetAddRoApp(false, true);
        }
        targetVector3 = new Vector3(mx, my, 0);
    }

    /// <summary>
    /// Extra pan margin that grows with zoom-out. It is 0 below orthographicSize 10. Above that it
    /// is span × sfloX × (1 − (10 + sflo) / (sflo + size)), where span is Up − Down vertically or
    /// Right − Left + sfloY horizontally. bol gives a positive margin for Up and Right and a
    /// negative one for Down and Left. With sflo 1 and size 21 the factor is 1 − 11/22 = 0.5.
    /// </summary>
    private float SetAddRoApp(bool bol, bool up)
    {
        if (MainCamera.GetComponent<Camera>().orthographicSize < 10)
        {
            return 0;
        }
        float upData;
        if (up)
        {
            upData = Up - Down;
        }
        else
        {
            upData = Right - Left + sfloY;
        }
        upData *= sfloX;
        if (bol)
        {
            return upData * (1 - ((10 + sflo) / (sflo + MainCamera.GetComponent<Camera>().orthographicSize)));
        }
        else
        {
            return (-upData) * (1 - ((10 + sflo) / (sflo + MainCamera.GetComponent<Camera>().orthographicSize)));
        }
    }

    /// <summary>
    /// isEnl true lowers orthographicSize by 0.1 (zoom in) and false raises it by 0.1. Callers
    /// check the limits before calling, so one step can pass a limit: 6.05 becomes 5.95.
    /// </summary>
    private void setCamPos(bool isEnl)
    {
        float ob = isEnl ? -1 : 1;
        float objdata = ob * 0.1f;
        float lf = m_currDist + objdata;
        lf = Mathf.Clamp(lf, m_minDist, m_maxDist);
        float newDist = lf - m_currDist;
        Camera tempCamera = MainCamera.GetComponent<Camera>();
     
        tempCamera.orthographicSize += objdata;
        m_currDist = tempCamera.orthographicSize;
        
        UIRoot scriptRoot = FindObjectOfType<UIRoot>();
        float screenPixelRatio = scriptRoot.activeHeight / (float)Screen.height;
        int _screenHeight = Mathf.CeilToInt(Screen.height * screenPixelRatio);	// 480
        int _screenWidth = Mathf.CeilToInt(Screen.width * screenPixelRatio);	// 960

        // 用屏幕大小比例 = 实际设计的相应比例 来计算左右上下移动的边界
        Up = (2048 - _screenHeight * m_currDist) / 2;
        Down = -(2048 - _screenHeight * m_currDist) / 2;
        Left = -(2048 - _screenWidth * m_currDist) / 2;
        Right = (2048 - _screenWidth * m_currDist) / 2;
        // Re-runs rot with the last axis delta so the target is clamped into the new bounds.
        rot(0.05f);
        smoothTimey = 0.05f;
        // Snaps the camera to the target instead of easing, so zooming never shows the camera
        // outside the bounds.
        MainCamera.transform.localPosition = targetVector3;
    }


    /// <summary>
    /// Squared lengths keep the same order as real distances without a square root; equal spreads
    /// return false and so zoom out.
    /// </summary>
    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = (oP1 - oP2).sqrMagnitude;
        float leng2 = (nP1 - nP2).sqrMagnitude;
        if (leng1 < leng2)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void myOnMouseDown()
    {
        // When this reports a UI hit, the drag flags stay as they were.
        isHaveUI = UI3DButton.isHandClickUI(null);
        if (!isHaveUI)
        {
            // Removing the iTween component stops any tween running on this object before a new
            // drag starts.
            if (gameObject.GetComponent<iTween>() != null)
            {
                Destroy(gameObject.GetComponent<iTween>());
            }
            cantMove = false;
            Ray ray = MainCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);

            RaycastHit[] hits = Physics.RaycastAll(ray);

            // Every hit along the ray is checked, so an "OutNPC" anywhere along it blocks
            // movement.
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].transform.name == "OutNPC")
                {
                    cantMove = true;
                }
            }
            mHRSceneBreakoutWndComponent.CloseNPCWnd();

            isOperateMain = true;
            Draydetber = true;
            m_axisX = 0;
            m_axisY = 0;
        }
            // Runs whether or not UI was hit, so the press position is always current.
            main_axisX = MainCamera.transform.localPosition.x;
            main_axisY = MainCamera.transform.localPosition.y;
    }

    private void myOnMouseDrag()
    {
        if (cantMove)
        {
            return;
        }

        // The format strings have no placeholders, so these read "Mouse X" and "Mouse Y".
        m_axisX = Input.GetAxis(string.Format("Mouse X", "Horizontal"));
        m_axisY = Input.GetAxis(string.Format("Mouse Y", "Vertical"));

        // Moving more than 1.05 units from the press position on either axis turns the press into
        // a drag rather than a click.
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


        rot(MoveSpeed);


    }

    private void myOnMouseUp()
    {
        if (cantMove)
        {
            return;
        }
        if (isOperateMain)
        {
            isOperateMain = false;
            // If the camera is already past a bound it goes to that bound; otherwise it glides on
            // by the last delta × MoveSpeed × 5, for example 0.4 × 2 × 5 = 4 units.
            float setx = MainCamera.gameObject.transform.localPosition.x;
            if (MainCamera.gameObject.transform.localPosition.x > Right + SetAddRoApp(true, false))
            {
                setx = Right + SetAddRoApp(true, false);
            }
            else if (MainCamera.gameObject.transform.localPosition.x < Left + SetAddRoApp(false, false))
            {
                setx = Left + SetAddRoApp(false, false);
            }
            else
            {
                setx -= m_axisX * MoveSpeed * 5;
            }
            float sety = MainCamera.gameObject.transform.localPosition.y;
            if (MainCamera.gameObject.transform.localPosition.y > Up + SetAddRoApp(true, true))
            {
                sety = Up + SetAddRoApp(true, true);

            }
            else if (MainCamera.gameObject.transform.localPosition.y < Down + SetAddRoApp(false, true))
            {
                sety = Down + SetAddRoApp(false, true);
            }
            else
            {

                sety -= m_axisY * MoveSpeed * 5;
            }
            // Clamped again because the glide can carry the target past a bound.
            if (setx > Right + SetAddRoApp(true, false))
            {
                setx = Right + SetAddRoApp(true, false);
            }
            if (setx < Left + SetAddRoApp(false, false))
            {
                setx = Left + SetAddRoApp(false, false);
            }
            if (sety > Up + SetAddRoApp(true, true))
            {
                sety = Up + SetAddRoApp(true, true);
            }
            if (sety < Down + SetAddRoApp(false, true))
            {
                sety = Down + SetAddRoApp(false, true);
            }
            targetVector3 = new Vector3(setx, sety, 0);
            smoothTimex = 0.3f;
            smoothTimey = 0.3f;

            // Only a press that never became a drag is a click, and only the first collider hit is
            // passed on.
            if (Draydetber)
            {
                Ray ray = MainCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    OnClickModelByName(hit.collider.gameObject);
                }
            }
        }

    }


    /// <summary>
    /// 根据触碰的位置，执行相应操作
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickModelByName(GameObject obj)
    {
        mHRSceneBreakoutWndComponent.DealClickUIButton(obj);
    }
    /// <summary>
    /// Distance in the x–z plane; max minus min gives the absolute difference, so (0, _, 0) and (3,
    /// _, 4) give 5.
    /// </summary>
    public double GetDistance(Vector3 p1, Vector3 p2)
    {
        return Math.Sqrt(Math.Pow(Math.Max(p1.x, p2.x) - Math.Min(p1.x, p2.x), 2) + Math.Pow(Math.Max(p1.z, p2.z) - Math.Min(p1.z, p2.z), 2));
    }
}
