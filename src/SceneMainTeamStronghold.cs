/*
 * Places UI nameplates over 3D boss, NPC and hero models. Start fills fixed 20-slot arrays by
 * matching child names to slot numbers, and gives each filled slot an upward offset of 120. The
 * three Show methods then project each model through the camera into NGUI coordinates and write
 * the result into the nameplate with the same index. Each position is pulled down further the more
 * the window component's pSize falls below 1. The UI root height is read once and cached.
 */
using UnityEngine;

[RequireComponent(typeof(BackUpToLastWnd))]
public class SceneMainTeamStronghold : MonoBehaviour
{
    /// <summary>
    /// This scales the downward shift, which is (1 - pSize) * DownMoveFloat. For example, pSize 0.8
    /// and DownMoveFloat 50 move the nameplate 10 units down.
    /// </summary>
    public float DownMoveFloat;

    public HRSceneTeamStrongholdWndComponent mHRSceneTeamStrongholdWndComponent;
    public Camera m_cam;
    public Transform[] m_BossmodelTransforms;
    public Vector2[] BossDoorplateOffsets;
    public Transform[] m_NPCmodelTransforms;
    public Vector2[] NPCDoorplateOffsets;
    public Transform[] m_HeromodelTransforms;
    public Vector2[] HeroDoorplateOffsets;



    /// <summary>
    /// Scratch values shared by the three Show methods and overwritten on every loop pass.
    /// </summary>
    private Vector2 tmpV2 = Vector2.zero;
    private Vector3 tmpV3 = Vector3.zero;

    private int uiRootSizeY;

    /// <summary>
    /// DoRemoveObj deactivates these objects; it does not destroy them.
    /// </summary>
    public System.Collections.Generic.List<GameObject> mRemoveObj = new System.Collections.Generic.List<GameObject>();

    public void DoRemoveObj()
    {
        mRemoveObj.ForEach(x => {
            x.gameObject.SetActive(false);
        });
    }

    void Start()
    {
        // This default offset goes to every slot Start fills, and to the first three NPC slots.
        var tmpoffset = new Vector2(0, 120);
        // The boss and hero arrays are replaced here, so any values set in the Inspector are
        // discarded. Slots whose name never appears stay null. The NPC arrays are not replaced, so
        // NPCDoorplateOffsets must already hold at least three entries.
        m_BossmodelTransforms = new Transform[20];
        BossDoorplateOffsets = new Vector2[20];
        m_HeromodelTransforms = new Transform[20];
        HeroDoorplateOffsets = new Vector2[20];
        for (int i = 0; i < 3; i++)
        {
            NPCDoorplateOffsets.SetValue(tmpoffset, i);
        }
        // Direct children named "boss0" to "boss19" go into the slot with that number; for
        // example, a child named "boss3" fills index 3. Other names are skipped.
        for(int i=0;i<transform.childCount;i++)
        {
            for(int j=0;j<20;j++)
            {
                if(transform.GetChild(i).name == string.Format("boss{0}",j))
                {
                    m_BossmodelTransforms.SetValue(transform.GetChild(i), j);
                    BossDoorplateOffsets.SetValue(tmpoffset, j);
                }
            }
        }
        // Hero models sit under the local path "HeroList" and use bare numbers "0" to "19" as
        // their names.
        var HeroList = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroList");
        for (int i = 0; i < HeroList.childCount; i++)
        {
            for (int j = 0; j < 20; j++)
            {
                if (HeroList.GetChild(i).name == string.Format("{0}", j))
                {
                    m_HeromodelTransforms.SetValue(HeroList.GetChild(i), j);
                    HeroDoorplateOffsets.SetValue(tmpoffset, j);
                }
            }
        }
    }

    public void ShowBosslateUpdate(Transform[] doorplateUIs)
    {
        // Nameplate i is paired with slot i of the model and offset arrays. The nameplate array
        // therefore has to line up with slots that Start actually filled.
        for (int i = 0; i < doorplateUIs.Length; ++i)
        {
            tmpV2 = Util.CaculateNguiPos(m_cam, m_BossmodelTransforms[i], BossDoorplateOffsets[i], PropUiRootSizeY);
            tmpV3.x = tmpV2.x;
            tmpV3.y = tmpV2.y;
            tmpV3.z = 0;
            // z is set to zero so the nameplate sits on the UI plane. The y value is then lowered
            // by (1 - pSize) * DownMoveFloat.
            doorplateUIs[i].localPosition = tmpV3 - new Vector3(0, (1 - mHRSceneTeamStrongholdWndComponent.pSize) * DownMoveFloat, 0);
        }
    }
    public void ShowNPClateUpdate(Transform[] doorplateUIs)
    {
        for (int i = 0; i < doorplateUIs.Length; ++i)
        {
            tmpV2 = Util.CaculateNguiPos(m_cam, m_NPCmodelTransforms[i], NPCDoorplateOffsets[i], PropUiRootSizeY);
            tmpV3.x = tmpV2.x;
            tmpV3.y = tmpV2.y;
            tmpV3.z = 0;
            doorplateUIs[i].localPosition = tmpV3 - new Vector3(0, (1 - mHRSceneTeamStrongholdWndComponent.pSize) * DownMoveFloat, 0);
        }
    }
    public void ShowHerolateUpdate(Transform[] doorplateUIs)
    {
        for (int i = 0; i < doorplateUIs.Length; ++i)
        {
            tmpV2 = Util.CaculateNguiPos(m_cam, m_HeromodelTransforms[i], HeroDoorplateOffsets[i], PropUiRootSizeY);
            tmpV3.x = tmpV2.x;
            tmpV3.y = tmpV2.y;
            tmpV3.z = 0;
            doorplateUIs[i].localPosition = tmpV3 - new Vector3(0, (1 - mHRSceneTeamStrongholdWndComponent.pSize) * DownMoveFloat, 0);
        }
    }
    private int PropUiRootSizeY
    {
        get
        {
            // Zero means "not yet read", so the root size is fetched on first use and cached. If
            // the height truncates to 0, it is fetched again on every call.
            if(uiRootSizeY == 0)
            {
                uiRootSizeY = (int)Game.GetUIRootSize().y;
            }
            return uiRootSizeY;
        }
    }

    void Update()
    {
    }
}
