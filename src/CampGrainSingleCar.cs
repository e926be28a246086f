using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// The label that follows one grain cart on the map: the owner's name (the player's own in
/// green), and a tap on it that opens the cart's card. PosId and LineIndex are the slot and lane
/// the window put the cart on.
/// </summary>
public class CampGrainSingleCar : MonoBehaviour
{
    public UILabel m_name;

    [HideInInspector]
    public NGTCampGrainCar m_carInfo;
    [HideInInspector]
    public int PosId;
    [HideInInspector]
    public int LineIndex;

    private CampGrainWndComponent m_campGrainWndComponent;

    public void Init(NGTCampGrainCar car, CampGrainWndComponent camp, bool isSelf)
    {
        m_carInfo = car;
        m_campGrainWndComponent = camp;
        m_name.text = isSelf ? string.Format("[b][4bff00]{0}[-]", car.roleName) : string.Format("[b]{0}", car.roleName);
        UIEventListener.Get(gameObject).onClick = OnClickCar;
    }

    /// <summary>
    /// Whether this is the cart of roleId, whose time ran out.
    /// </summary>
    public bool CheckTimeOut(uint roleId)
    {
        return m_carInfo != null && m_carInfo.roleId == roleId;
    }

    private void OnClickCar(GameObject go)
    {
        m_campGrainWndComponent.SeeCarInfo(m_carInfo);
    }
}
