/*
 * Flies the object in m_majorSelectObject along the iTween path "CameraPath_40" over m_time
 * seconds as soon as the scene starts. When the flight ends, adjustComplete marks it finished,
 * swaps the cameras under "AllCamera" and opens the guild-war window. A mouse click, or a single
 * touch that begins during the flight, cancels the tween instead. It snaps the object to the
 * path's last node and to the TweenRotation end angle, then runs the same adjustComplete. Once
 * m_moveFinished is true, later taps are ignored.
 */
using UnityEngine;
using System.Collections;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
//此脚本用于大地图镜头移动
public class LegionCameraMap : MonoBehaviour 
{
    public GameObject m_majorSelectObject;
    public float m_time;
    private bool m_moveFinished = false;

    void Start()
    {
        GameObject uMC = m_majorSelectObject.gameObject;
        Vector2 vc = Game.GetUIRootSize();
        MainSceneWndComponent.TweenColbol = false;
        Hashtable ht = new Hashtable();		//创建Hashtable为参数传递做准备
        ht.Add("time", m_time);					//设定动画持续时间
        ht.Add("path", iTweenPath.GetPath("CameraPath_40"));	//设定运动路径
        ht.Add("islocal", true);				//运动路径采用相对坐标
        // iTween finds the callback by its string name on the oncompletetarget object, so renaming
        // adjustComplete breaks the end of the flight.
        ht.Add("oncomplete", "adjustComplete");	//设置完成动作后将要调用的方法名称
        ht.Add("oncompletetarget", gameObject);	//设置完成动作时调用那个对象的动作
        ht.Add("easetype", iTween.EaseType.linear);	//设置动画类型    
        iTween.MoveTo(uMC, ht);    //进行移动动画
        ht.Clear();
    }


    void Update()
    {
        // Desktop builds react to the left mouse button. Every other platform reacts only when
        // exactly one touch begins this frame, so multi-finger touches never skip the flight.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
        {
            if (Input.GetMouseButtonDown(0))
            {
                myOnMouseDown1();
            }
        }
        else if (Input.touchCount > 0)
        {
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    myOnMouseDown1();
                }
            }
        }
    }
    void adjustComplete()
    {
        Debug.Log("Move Over!");
        // Set before the transition runs, so that any tap from now on falls through myOnMouseDown1
        // without doing anything.
        m_moveFinished = true;
        ToLegionSceneFadeInSceneLoadingEnd();
    }

    //主界面镜头跑完后点击完成动画。
    void myOnMouseDown1()
    {
        // Only skips while the flight has not yet finished; a tap during the flight jumps
        // straight to the end pose and finishes the transition.
        if (!m_moveFinished)
        {
            // The rotation tween is disabled before its end value is copied, so it stops rotating
            // the object and cannot overwrite the snapped angle.
            m_majorSelectObject.GetComponent<TweenRotation>().enabled = false;
            if (m_majorSelectObject.GetComponent<iTween>() != null)
            {
                // Removing the running iTween stops it from moving the object any further along
                // the path.
                Destroy(m_majorSelectObject.GetComponent<iTween>());
            }
            m_majorSelectObject.transform.localEulerAngles = m_majorSelectObject.GetComponent<TweenRotation>().to;
            // The last node is nodes[nodeCount - 1]; for a five-node path that is nodes[4]. The
            // path component is looked up under the child path "CameraPath_40" of the moved
            // object.
            m_majorSelectObject.transform.localPosition = PublicFunction.GetComponentByLocalPath<iTweenPath>(m_majorSelectObject.gameObject, "CameraPath_40").nodes[PublicFunction.GetComponentByLocalPath<iTweenPath>(m_majorSelectObject.gameObject, "CameraPath_40").nodeCount - 1];
            adjustComplete();
        }
    }

    /// <summary>
    /// 前往军团摄像机转场结束
    /// </summary>
    public void ToLegionSceneFadeInSceneLoadingEnd()
    {
        GameObject uiCameraGo = GameObject.Find("AllCamera");
        // Only the camera swap depends on finding "AllCamera". The notification and the window
        // below are sent even when it is missing.
        if (uiCameraGo != null)
        {
            GameObject uiCameraGo1 = PublicFunction.GetComponentByLocalPath<Transform>(uiCameraGo.gameObject, "MajorMoveCamera2").gameObject;
            uiCameraGo1.gameObject.SetActive(false);
            GameObject uiCameraGo2 = PublicFunction.GetComponentByLocalPath<Transform>(uiCameraGo.gameObject, "MajorMoveCamera3").gameObject;
            uiCameraGo2.gameObject.SetActive(true);
        }

        //军团场景的Combat
        Facade.Instance.SendNotification(1245187);

        //打开军团玩法
        Game.GetUIManager().OpenWnd(GuildWarMainWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }
}
