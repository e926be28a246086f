/*
 * Keeps name-plate UI elements over 3D models. For each index i, it projects m_modelTransforms[i]
 * through m_cam with majorDoorplateOffsets[i] into NGUI coordinates and writes the result to
 * doorplateUIs[i] with z set to 0. Both arrays need at least as many entries as doorplateUIs.
 */
using SanGuo;
using UnityEngine;

public class LegionDoorplate : MonoBehaviour
{
    /// <summary>
    /// 模型摄像机
    /// </summary>
    public Camera m_cam;

    /// <summary>
    ///     主模型身份牌name偏移量
    /// </summary>
    public Vector2[] majorDoorplateOffsets;

    public Transform[] m_modelTransforms;

    private int uiRootSizeY;

    private Vector2 tmpV2 = Vector2.zero;
    private Vector3 tmpV3 = Vector3.zero;

    //显示身份牌
    public void ShowDoorplateUpdate(Transform[] doorplateUIs)
    {
        for (int i = 0; i < doorplateUIs.Length; i++)
        {
            tmpV2 = Util.CaculateNguiPos(
                m_cam,
                m_modelTransforms[i],
                majorDoorplateOffsets[i],
                PropUiRootSizeY);
            tmpV3.x = tmpV2.x;
            tmpV3.y = tmpV2.y;
            tmpV3.z = 0;
            doorplateUIs[i].localPosition = tmpV3;
        }
    }
    private int PropUiRootSizeY
    {
        get
        {
            // The UI root height is read once and cached. A cached 0 counts as "not read yet", so
            // a root height of 0 is fetched again on every access.
            if (uiRootSizeY == 0) { uiRootSizeY = (int)Game.GetUIRootSize().y; }
            return uiRootSizeY;
        }

    }


}
