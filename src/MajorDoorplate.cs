/*
 * Keeps NGUI labels positioned over 3D objects in the main city. Each method projects a world
 * transform through m_cam plus an offset via Util.CaculateNguiPos, then writes the result to a UI
 * transform's local position with z set to 0. The UI root height is read once and cached, and
 * every method reuses the scratch vectors tmpV2 and tmpV3.
 */
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;

public class MajorDoorplate : MonoBehaviour
{
    public Camera m_cam;
    public UnityEngine.GameObject[] m_arenaMans;
    public UnityEngine.Transform[] m_armTs;
    public UnityEngine.Transform m_eatBunT;
    public UnityEngine.Transform m_Statue;
    /// <summary>
    /// Indexed together with m_modelTransforms. Both must be at least as long as the array passed
    /// to ShowDoorplateUpdate.
    /// </summary>
    public UnityEngine.Vector2[] majorDoorplateOffsets;
    public UnityEngine.Transform[] m_modelTransforms;
    public UnityEngine.Transform[] m_cloudTransforms;

    private int uiRootSizeY;
    private Vector2 tmpV2 = Vector2.zero;
    private Vector3 tmpV3 = Vector3.zero;

    //method-----------------------------------------------------------------
    
    public void ShowDoorplateUpdate(Transform[] doorplateUIs)
    {
        for (int i = 0; i < doorplateUIs.Length;i++ )
        {
            // Label i sits over m_modelTransforms[i], shifted by majorDoorplateOffsets[i].
            tmpV2 = Util.CaculateNguiPos(m_cam, m_modelTransforms[i], majorDoorplateOffsets[i], PropUiRootSizeY);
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
            // Zero marks the cache as unread, so the root height is fetched on first use. A root
            // height of 0 would be fetched again on each call.
            if( uiRootSizeY == 0)
            {
                uiRootSizeY = (int)Game.GetUIRootSize().y;
            }
            return uiRootSizeY;
        }
    }

    public void OpenArenaNPCMen()
    {
        for (int i = 0; i < m_arenaMans.Length; i++)
        {
            m_arenaMans[i].SetActive(true);
        }
    }
    
	public void ShowArmsNPCSpeaking(Transform t, int index)
    {
        // Arms speech bubbles use a fixed offset of (240, -120) from the chosen m_armTs entry. The
        // eat-bun and statue labels use (0, 100).
        tmpV2 = Util.CaculateNguiPos(m_cam, m_armTs[index], new Vector2(240, -120), PropUiRootSizeY);
        tmpV3.x = tmpV2.x;
        tmpV3.y = tmpV2.y;
        tmpV3.z = 0;
        t.localPosition = tmpV3;
    }
    public void ShowEatBunSpeaking(Transform t)
    {
        tmpV2 = Util.CaculateNguiPos(m_cam, m_eatBunT, new Vector2(0, 100), PropUiRootSizeY);
        tmpV3.x = tmpV2.x;
        tmpV3.y = tmpV2.y;
        tmpV3.z = 0;
        t.localPosition = tmpV3;
    }
    public void ShowStatue(Transform t)
    {
        tmpV2 = Util.CaculateNguiPos(m_cam, m_Statue, new Vector2(0, 100), PropUiRootSizeY);
        tmpV3.x = tmpV2.x;
        tmpV3.y = tmpV2.y;
        tmpV3.z = 0;
        t.localPosition = tmpV3;
    }
}
