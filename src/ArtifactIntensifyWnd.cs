/*
 * Drives a window that previews and requests the next strengthening step of an artifact equipment
 * piece. SetIntensifyData must run before either button is clicked. It stores the equipment and
 * hero and clears the request guard. It then fills the property rows with current values and
 * next-level gains, and shows the next level's resource cost. Both click handlers look up the
 * next-level strengthen row and check level, gold and a bag item before sending a single-step or
 * automatic strengthen request. The msgBl flag lets only one request go out until SetIntensifyData
 * runs again.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class ArtifactIntensifyWnd : MonoBehaviour
{
    /// <summary>
    /// Rows of property labels, each with child labels "CValue" and "NValue"; rows past the number
    /// of displayed properties are hidden.
    /// </summary>
    public UILabel[] propertyName;

    public GameObject iconPar;

    public UILabel prompt;
    public GameObject strengthBtn;
    public GameObject strengthAutoBtn;
    /// <summary>
    /// Null until SetIntensifyData is called, so ShowProperty, ShowIcon and both click handlers
    /// depend on that call coming first.
    /// </summary>
    private ArtifactProxy.EquipBase mEquipBase;
    private GameObject icon;
    private int heroID;
    /// <summary>
    /// Set when a strengthen request is sent and cleared only in SetIntensifyData, so repeated
    /// clicks send at most one request per data refresh.
    /// </summary>
    private bool msgBl;
    /// <summary>
    /// Bag item whose count must be at least item.count before either request is sent; it is
    /// checked through PlayerBagProxy.GetItemCountByID.
    /// </summary>
    IDCount item = new IDCount();
    void Start()
    {
        UIEventListener.Get(strengthBtn).onClick = MSGIntensify;
        UIEventListener.Get(strengthAutoBtn).onClick = MSGAutoIntensify;
    }
    void Update()
    {

    }
    public void SetIntensifyData(ArtifactProxy.EquipBase equipBase,int heroID)
    {
        this.heroID = heroID;
        msgBl = false;
        mEquipBase = equipBase;
        // Property rows are built before the cost label, and both look up the strengthen row for
        // dwStrength + 1.
        ShowProperty(equipBase.InitialProperty);
        ShowIcon(equipBase);
    }
    void ShowProperty(Dictionary<CommonDefine.HeroProperty, int> info)
    {
        int i = 0;
        // Row for the next level: with dwStrength 4, the row for level 5 is fetched.
        var equipStrengthen = ((DBStore)DBStore.instance).getArtifactStrengthenbyTypeAndLevel(mEquipBase.Artifact.StrengthenId, (int)mEquipBase.ServerEquipInfo.dwStrength + 1);
        var newPropertyInfo = new Dictionary<CommonDefine.HeroProperty, int>();
        ArtifactProxy.EquipBase equipBase = new ArtifactProxy.EquipBase();
        // Next-level values are computed on a separate EquipBase from the artifact, the next-level
        // row and the current star, while mEquipBase.AllProperty supplies the current side of the
        // comparison.
        newPropertyInfo = equipBase.PropertyValueConvert(equipBase.CalculateInitialProperty(mEquipBase.Artifact, equipStrengthen, mEquipBase.Star));
        var type = new List<CommonDefine.HeroProperty>(newPropertyInfo.Keys);
        if (newPropertyInfo != null)
        {
            foreach (KeyValuePair<CommonDefine.HeroProperty, int> item in newPropertyInfo)
            {
                // Fight gets no row, so i counts only the properties actually displayed.
                if (item.Key != CommonDefine.HeroProperty.Fight)
                {
                    if (mEquipBase.AllProperty.ContainsKey(item.Key))
                    {
                        ShowEquipStrengthenValueDate(item.Key, mEquipBase.AllProperty[item.Key], newPropertyInfo[item.Key], i);
                    }
                    else
                    {
                        // A property missing from AllProperty is shown with a current value of 0,
                        // so its whole next-level value appears as the gain.
                        ShowEquipStrengthenValueDate(item.Key, 0, newPropertyInfo[item.Key], i);
                    }
                    i++;
                }

            }
        }
        // The first i rows are shown and the rest hidden; with 3 displayed properties and 5 rows,
        // rows 0–2 are visible.
        for (int y = 0; y < propertyName.Length; y++)
        {
            if (y < i)
            {
                propertyName[y].gameObject.SetActive(true);
            }
            else
            {
                propertyName[y].gameObject.SetActive(false);
            }
        }
    }

    void ShowEquipStrengthenValueDate(CommonDefine.HeroProperty name, int ovalue, int nvalue, int index)
    {
        // Indexes beyond the row array are ignored, so surplus properties are simply not
        // displayed.
        if (propertyName.Length > index)
        {
            UILabel usname = propertyName[index];
            UILabel OValue = PublicFunction.GetComponentByLocalPath<UILabel>(propertyName[index].gameObject, "CValue");
            UILabel NValue = PublicFunction.GetComponentByLocalPath<UILabel>(propertyName[index].gameObject, "NValue");
            usname.text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)name).name);
            OValue.text = string.Format("[b]{0}", ovalue);

            // Only increases show a gain: current 120 and next 150 give "[b]+30", while equal or
            // lower values leave NValue empty.
            if (nvalue > ovalue)
            {
                NValue.text = string.Format("[b]+{0}", (nvalue - ovalue));
            }
            else
            {
                NValue.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Fills the "Consume" label under iconPar with the next level's first resource cost, colored
    /// by whether the player's silver covers it.
    /// </summary>
    void ShowIcon(ArtifactProxy.EquipBase info)
    {
        var equipStrengthen = ((DBStore)DBStore.instance).getArtifactStrengthenbyTypeAndLevel(info.Artifact.StrengthenId, (int)info.ServerEquipInfo.dwStrength + 1);
        if (equipStrengthen != null)
        {
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // Nothing is updated when there is no next-level row or the current Strengthen lists
            // no cost entries.
            if (info.Strengthen.CostResourse.Count > 0)
            {
                UILabel MoonCount = PublicFunction.GetComponentByLocalPath<UILabel>(iconPar, "Consume");
                if (playerProxy.silver >= equipStrengthen.CostResourse[0].count)
                {
                    // Dark brown when the silver is enough, red otherwise.
                    MoonCount.color = new Color32(89, 65, 49, 255);
                }
                else
                {
                    MoonCount.color = Color.red;
                }
                MoonCount.text = string.Format("[b]{0}", equipStrengthen.CostResourse[0].count);
            }
        }
    }

    public void MSGIntensify(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1007, 0f);
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        var equipStrengthen = ((DBStore)DBStore.instance).getArtifactStrengthenbyTypeAndLevel(mEquipBase.Artifact.StrengthenId, (int)mEquipBase.ServerEquipInfo.dwStrength + 1);
        // A null row means there is no next level, and the click does nothing beyond the sound.
        if (equipStrengthen != null)
        {
            if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, equipStrengthen.RequiredLevel, true))
            {
                // No tip is sent from here when the gold check fails; the level and bag failures
                // show their own text tips.
                if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, equipStrengthen.CostResourse[0].count, false))
                {
                    if (playerBagProxy.GetItemCountByID(item.id) >= item.count)
                    {
                        if (!msgBl)
                        {
                            msgBl = true;
                            NGReqEquipStrength reqis = new NGReqEquipStrength();
                            reqis.qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId;
                            // Type 1 together with the current level asks the server for a single
                            // strengthening step.
                            reqis.dwStrengthType = 1;
                            reqis.dwCurrentLevel = mEquipBase.ServerEquipInfo.dwStrength;
                            ArtifactProxy.SendReqEquipStrength(reqis);
                        }
                    }
                    else
                    {

                        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("EquipUI000025"));
                    }
                }
            }
            else
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Artifact00136"));
            }
        }
    }

    public void MSGAutoIntensify(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1007, 0f);
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        var equipStrengthen = ((DBStore)DBStore.instance).getArtifactStrengthenbyTypeAndLevel(mEquipBase.Artifact.StrengthenId, (int)mEquipBase.ServerEquipInfo.dwStrength + 1);
        if (equipStrengthen != null)
        {
            if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, equipStrengthen.RequiredLevel, true))
            {
                if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, equipStrengthen.CostResourse[0].count, false))
                {
                    if (playerBagProxy.GetItemCountByID(item.id) >= item.count)
                    {
                        if (!msgBl)
                        {
                            msgBl = true;

                            // The automatic request is keyed by the hero and the equipment, with 0
                            // as the third argument.
                            HeroProxy.SendReqEquipAutoStrength((uint)heroID, mEquipBase.ServerEquipInfo.qwEquipId, 0);
                        }
                    }
                    else
                    {
                        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("EquipUI000025"));
                    }
                }
            }
            else
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Artifact00136"));
            }
        }
    }
}
