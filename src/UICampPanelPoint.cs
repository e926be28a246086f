using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;

/// <summary>
/// Point panel of the nation war map: the attacking and defending teams of one city. The front
/// team of each side is kept apart (mOne...), and MainInitDataItem draws a team into a row.
/// </summary>
public class UICampPanelPoint : MonoBehaviour
{
    public uint Cityid;
    public NGAckCampNewBattleOnePointData mNGAckCampNewBattleOnePointData;
    public List<CityInfoTeamData> mCityInfoTeamDataatk = new List<CityInfoTeamData>();
    public List<CityInfoTeamData> mCityInfoTeamDatadef = new List<CityInfoTeamData>();
    public CityInfoTeamData mOneCityInfoTeamDataatk = new CityInfoTeamData();
    public CityInfoTeamData mOneCityInfoTeamDatadef = new CityInfoTeamData();

    public GameObject atkItem;
    public GameObject defItem;

    /// <summary>
    /// isLook opens the panel only to look at the city, not to act in it.
    /// </summary>
    public void OpenPanelPoint(NGAckCampNewBattleOnePointData data, bool isLook)
    {
        mNGAckCampNewBattleOnePointData = data;
        Cityid = data.cityid;
        mCityInfoTeamDataatk = data.atk;
        mCityInfoTeamDatadef = data.def;
        mOneCityInfoTeamDataatk = data.atk.Count > 0 ? data.atk[0] : new CityInfoTeamData();
        mOneCityInfoTeamDatadef = data.def.Count > 0 ? data.def[0] : new CityInfoTeamData();
        gameObject.SetActive(true);
        MainInitDataItem(mOneCityInfoTeamDataatk, atkItem, 0);
        MainInitDataItem(mOneCityInfoTeamDatadef, defItem, 1);
    }

    /// <summary>
    /// Draws a team into a row: its name, power and remaining hp. side is 0 for attack, 1 for
    /// defence.
    /// </summary>
    public void MainInitDataItem(CityInfoTeamData data, GameObject item, int side)
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = data.name;
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Power").text = data.power.ToString();
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Hp").text = data.hp.ToString();
    }
}
