/*
 * Shows the result of an artifact wash by comparing each property's current value with its newly
 * rolled value, one row at a time. Init finds the equip by id, builds its icon and merges both
 * property lists into propertyDic keyed by property id. SelectPropertyValue drives a chain in
 * which MoveValueTo tweens a row from the current value to the new value. ValueMove updates the
 * row text during the tween, and OverValueMove writes the final value with its difference and
 * moves on to the next index. Once the index passes the last key, the save, cancel and re-wash
 * buttons get handlers; each handler sends its request and closes the window.
 */
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class ArtifactWashSaveWnd : MonoBehaviour
{
    /// <summary>
    /// cValue comes from vecSteelInfo and nValue from vecSteelInfoTemp; either is 0 when the
    /// property id appears in only one of the two lists.
    /// </summary>
    public struct Property
    {
        public uint cValue;
        public uint nValue;
    }

    public Transform iconPar;

    public UILabel[] propertyName;

    /// <summary>
    /// Row i is matched to the i-th key of a list rebuilt from Keys each time it is needed.
    /// </summary>
    Dictionary<uint, Property> propertyDic = new Dictionary<uint, Property>();

    private ArtifactProxy.EquipBase equipBase;

    public GameObject saveBtn;

    public GameObject cancelBtn;

    public GameObject encoreBtn;

    /// <summary>
    /// Passed back into GetIconByKey on each ShowIcon call.
    /// </summary>
    GameObject go;

    /// <summary>
    /// Kept from Init so the re-wash request uses the same wash type.
    /// </summary>
    int mtype;

    void Awake()
    {
        // The prefab holds a row for each of the three washed properties.
        propertyName = new UILabel[3];
        for (int i = 0; i < propertyName.Length; i++)
        {
            // Needs children named "property1" to "property3" that each carry a UILabel; a missing
            // child makes Find return null and this line throw.
            propertyName[i] = transform.Find("property" + (i + 1)).GetComponent<UILabel>();
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void Init(ulong artifactId, int type)
    {
        mtype = type;
        ArtifactProxy artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // An unknown id leaves equipBase null, so nothing is shown and the buttons are never
        // wired.
        if (artifactProxy.HeroArtifactDic.ContainsKey(artifactId))
        {
            equipBase = artifactProxy.HeroArtifactDic[artifactId];
            ShowIcon(equipBase);
            ShowProperty(equipBase);
        }
    }

    void ShowIcon(ArtifactProxy.EquipBase info)
    {
        go = Game.GetResourceManager().GetIconByKey(go, info.Artifact.Id, IconType.ItemIcon,
            10, IconSize.Thick);
        go.transform.parent = iconPar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<UIIconManager>().SetStar((int)info.ServerEquipInfo.dwStar, true);
        go.GetComponent<UIIconManager>().SetNewHeroLv((int)info.ServerEquipInfo.dwStrength);
    }

    void ShowProperty(ArtifactProxy.EquipBase info)
    {
        // Cleared so a repeated Init does not keep properties from an earlier equip.
        propertyDic.Clear();
        for (int i = 0; i < info.ServerEquipInfo.vecSteelInfoTemp.Count; i++)
        {
            // A repeated id in the temp list replaces the entry, leaving cValue at 0 and nValue at
            // the later count.
            if (propertyDic.ContainsKey(info.ServerEquipInfo.vecSteelInfoTemp[i].dwId))
            {
                Property pro = new Property();
                pro.nValue = info.ServerEquipInfo.vecSteelInfoTemp[i].dwCount;
                propertyDic[info.ServerEquipInfo.vecSteelInfoTemp[i].dwId] = pro;
            }
            else
            {
                Property pro;
                pro.cValue = 0;
                pro.nValue = info.ServerEquipInfo.vecSteelInfoTemp[i].dwCount;
                propertyDic.Add(info.ServerEquipInfo.vecSteelInfoTemp[i].dwId, pro);
            }
        }

        // Fills cValue and keeps nValue. For example, temp {A:120} and current {A:100, B:50} give
        // A (c100, n120) and B (c50, n0).
        for (int i = 0; i < info.ServerEquipInfo.vecSteelInfo.Count; i++)
        {
            if (propertyDic.ContainsKey(info.ServerEquipInfo.vecSteelInfo[i].dwId))
            {
                Property pro;
                pro.cValue = info.ServerEquipInfo.vecSteelInfo[i].dwCount;
                pro.nValue = propertyDic[info.ServerEquipInfo.vecSteelInfo[i].dwId].nValue;
                propertyDic[info.ServerEquipInfo.vecSteelInfo[i].dwId] = pro;
            }
            else
            {
                Property pro;
                pro.nValue = 0;
                pro.cValue = info.ServerEquipInfo.vecSteelInfo[i].dwCount;
                propertyDic.Add(info.ServerEquipInfo.vecSteelInfo[i].dwId, pro);
            }
        }
        SelectPropertyValue(0);
    }

    void MoveValueTo(int nValue, int cValue, int index)
    {
        // Keys past the third row get no row; the chain skips ahead, and an index at or past the
        // key count wires the buttons. For example, with four keys, index 3 calls
        // SelectPropertyValue(4), which wires them.
        if (index >= propertyName.Length)
        {
            SelectPropertyValue(index + 1);
            return;
        }
        UILabel labelv = PublicFunction.GetComponentByLocalPath<UILabel>(propertyName[index].gameObject, "PropertyValue");
        // Green only when the new value is higher; equal or lower values show red.
        if (nValue > cValue)
        {
            labelv.color = new Color32(35, 248, 10, 255);
        }
        else
        {
            labelv.color = new Color32(237, 8, 2, 255);
        }

        propertyName[index].gameObject.SetActive(true);
        // iTween tweens from cValue to nValue over 0.5 s and invokes ValueMove and OverValueMove
        // by name on this gameObject. OverValueMove ignores the "n,c" completion parameter and
        // reads propertyDic instead.
        Hashtable table = new Hashtable();
        table.Add("from", cValue);
        table.Add("to", nValue);
        table.Add("time", 0.5f);
        table.Add("onupdate", "ValueMove");
        table.Add("oncomplete", "OverValueMove");
        table.Add("oncompleteparams", string.Format("{0},{1}", nValue, cValue));
        iTween.ValueTo(gameObject, table);
    }

    void ValueMove(float value)
    {
        List<uint> key = new List<uint>(propertyDic.Keys);
        // Only the row at propertyIndex changes, showing the raw tween value while the property
        // name is set from its key.
        if (propertyIndex < propertyName.Length)
        {
            for (int i = 0; i < propertyName.Length; i++)
            {
                if (i == propertyIndex)
                {
                    UILabel labelv = PublicFunction.GetComponentByLocalPath<UILabel>(propertyName[i].gameObject, "PropertyValue");
                    labelv.text = string.Format("[b]{0}", value);
                    propertyName[i].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)key[i]).name);
                }
            }
        }
    }

    void OverValueMove(object value)
    {
        List<uint> key = new List<uint>(propertyDic.Keys);
        if (propertyIndex < propertyName.Length)
        {
            for (int i = 0; i < propertyName.Length; i++)
            {
                if (i == propertyIndex)
                {
                    UILabel labelv = PublicFunction.GetComponentByLocalPath<UILabel>(propertyName[i].gameObject, "PropertyValue");
                    propertyName[i].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)key[i]).name);
                    // The larger value is always the minuend, so the uint subtraction cannot wrap.
                    // For example, c100/n120 shows 120(+20) and c100/n80 shows 80(-20); equal
                    // values show (+0).
                    if (propertyDic[key[i]].cValue > propertyDic[key[i]].nValue)
                    {
                        labelv.text = string.Format("[b]{0}(-{1})",
                            string.Format("[b]{0}", propertyDic[key[i]].nValue),
                            string.Format("[b]{0}", propertyDic[key[i]].cValue - propertyDic[key[i]].nValue));
                    }
                    else
                    {
                        labelv.text = string.Format("[b]{0}(+{1})",
                            string.Format("[b]{0}", propertyDic[key[i]].nValue),
                            string.Format("[b]{0}", propertyDic[key[i]].nValue - propertyDic[key[i]].cValue));
                    }
                }
            }
        }
        SelectPropertyValue(propertyIndex + 1);
    }

    /// <summary>
    /// Shared between SelectPropertyValue and the tween callbacks to say which row is animating.
    /// </summary>
    int propertyIndex;
    void SelectPropertyValue(int index)
    {
        propertyIndex = index;
        List<uint> key = new List<uint>(propertyDic.Keys);
        // Buttons get handlers only after every key has been processed, so clicks during the
        // animation do nothing here.
        if (index < key.Count)
        {
            Property pro = propertyDic[key[index]];
            MoveValueTo((int)pro.nValue, (int)pro.cValue, index);
        }
        else
        {
            UIEventListener.Get(saveBtn).onClick = MSGSave;
            UIEventListener.Get(cancelBtn).onClick = MSGCancel;
            UIEventListener.Get(encoreBtn).onClick = MSGEncore;
        }
    }

    void MSGSave(GameObject go)
    {
        NGReqEquipSaveWashProperty req = new NGReqEquipSaveWashProperty();
        // Save sends flag 1 and cancel sends flag 2; both include the full temp property list.
        req.bySaveFlag = (byte)1;
        req.qwEquipId = equipBase.ServerEquipInfo.qwEquipId;

        for (int i = 0; i < equipBase.ServerEquipInfo.vecSteelInfoTemp.Count; i++)
        {
            req.vecPropertyToSave.Add(equipBase.ServerEquipInfo.vecSteelInfoTemp[i]);
        }
        ArtifactProxy.SendReqSaveWashPro(req);
        Game.GetUIManager().CloseWnd(HeroArtifactSaveWashWnd.NAME);
    }

    void MSGCancel(GameObject go)
    {
        NGReqEquipSaveWashProperty req = new NGReqEquipSaveWashProperty();
        req.bySaveFlag = (byte)2;
        req.qwEquipId = equipBase.ServerEquipInfo.qwEquipId;

        for (int i = 0; i < equipBase.ServerEquipInfo.vecSteelInfoTemp.Count; i++)
        {
            req.vecPropertyToSave.Add(equipBase.ServerEquipInfo.vecSteelInfoTemp[i]);
        }
        ArtifactProxy.SendReqSaveWashPro(req);
        Game.GetUIManager().CloseWnd(HeroArtifactSaveWashWnd.NAME);
    }

    void MSGEncore(GameObject go)
    {
        NGReqEquipWash req = new NGReqEquipWash();
        req.dwWashType = (uint)mtype;
        req.qwEquipId = equipBase.ServerEquipInfo.qwEquipId;

        // Sends a fresh wash of the same type and closes this result window.
        ArtifactProxy.SendReqEquipWash(req);
        Game.GetUIManager().CloseWnd(HeroArtifactSaveWashWnd.NAME);
    }
}
