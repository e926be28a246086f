/*
 * Drives the equipment upgrade ("cast") panel. SetEquipGodCastData fills the open view: the
 * current and PlateNewID equipment, the fighting value, the property gains, the copper cost, the
 * material slots and the level and material checks. SetCloseCasetData fills the closed view, which
 * shows only one equipment's stats. The godCastBtn click goes to MSGGodCast. It either shows a tip
 * or sends the upgrade request for the stored hero and part. Before sending, it saves the last
 * fighting value in originalFight, so the next SetEquipGodCastData call animates the fighting
 * label up from that value. Equipment with Part below 5 shows a single property row; other parts
 * show a list of gem property rows.
 */
using UnityEngine;
using SanGuo.DB;
using System.Collections.Generic;
using System;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class UI_EquipGodCast :MonoBehaviour {
	public UI_GodCastEquipItem item;
	public UI_GodCastEquipItem itemOver;
	public UILabel fighting;
	public UILabel addFighting;
	public UILabel property;
	public UILabel value;
	public UILabel addValue;
    public UISprite spr;
	public UILabel lv;
	public UI_GodCastMaterialItem[] materialItem;
    public GameObject godCastBtn;
    public UI_GodCastEquipItem closeEquipItem;
    public UILabel closeFighting;
    public UILabel closeValueName;
    public UILabel closeValue;
    public GameObject copper;
    public GameObject[] gemPropertyS;
    public GameObject gemPropertyObj;
    public GameObject equipPropertyObj;
    public UISpriteAnimation eff1;
    public UISpriteAnimation eff2;
    public UISpriteAnimation eff3;
    public GameObject openUI;
    public GameObject closeUI;

    /// <summary>
    /// Copied from GodCastData in SetEquipGodCastData and sent unchanged by MSGGodCast.
    /// </summary>
    private ulong heroid;
	private int part;
	/// <summary>
	/// Copied from castData.btnBl. When false, a click only gives feedback and sends no request.
	/// </summary>
	private bool castBl;
    /// <summary>
    /// 原始战斗力
    /// </summary>
	[HideInInspector]
	public float originalFight;
    /// <summary>
    /// 最新的战斗力
    /// </summary>
	private float fight;
    /// <summary>
    /// 铜钱价格
    /// </summary>
    private int costSum;


    /// <summary>
    /// Both are reset to true on each SetEquipGodCastData call and cleared there when the level is
    /// too low or materials are short. MSGGodCast reads them to choose which tip to show.
    /// </summary>
    private bool lvBl = true;
    private bool itemBl = true;

	// Use this for initialization
	void Start () {
        // Clicks are wired once, at Start.
        UIEventListener.Get(godCastBtn).onClick = MSGGodCast;		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Fills the closed view. For Part below 5, the value is PropValue[0] + LevelValue[0] * lv; for
    /// example, 100 + 5 * 10 = 150. Other parts list every property through GemEquipGodCloseCast.
    /// refreshBl plays the effects only while this object is active.
    /// </summary>
    public void SetCloseCasetData(int tid, int lv, bool refreshBl = false)
    {
        Equip equip = ((DBStore)DBStore.instance).getEquip(tid);
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
       
        if (refreshBl && this.gameObject.activeSelf)
        {
            PlayerEff();
        }
        if (equip.Part < 5)
        {
            gemPropertyObj.gameObject.SetActive(false);
            equipPropertyObj.gameObject.SetActive(true);
            property.text = string.Format("[b]{0}[-]", Game.GetLanguageByKey(CommonDefine.PropertyType(equip.PropID[0]).equipName));
            value.text = string.Format("[b]{0}[-]", equip.PropValue[0] + (equip.LevelValue[0] * lv));
            addValue.gameObject.SetActive(false);
            spr.gameObject.SetActive(false);
        }
        else
        {
            gemPropertyObj.gameObject.SetActive(true);
            equipPropertyObj.gameObject.SetActive(false);
            GemEquipGodCloseCast(tid, lv);
        }
       
      
        item.SetEquipItem(tid, lv);
        // The copper amount is written to the label on the "Num" child of the copper object. The
        // block is hidden when the equipment has no Cost entry.
        GameObject go = PublicFunction.GetComponentByLocalPath<Transform>(copper, "Num").gameObject;
        if (equip.Cost.Count > 0)
        {
            go.GetComponent<UILabel>().text = string.Format("[b]{0}", equip.Cost[0].count);
            copper.SetActive(true);
            costSum = equip.Cost[0].count;
            // The label turns red when the player's silver is below the first cost entry and green
            // otherwise. costSum holds that same amount for the check in MSGGodCast.
            if (player.silver < equip.Cost[0].count)
            {
                go.GetComponent<UILabel>().color = Color.red;
            }
            else
            {
                go.GetComponent<UILabel>().color = new Color32((byte)59, (byte)218, (byte)60, (byte)255);
            }
        }
        else
        { 
            copper.SetActive(false);
        }

        // Only one of the closed and open roots is visible at a time; SetEquipGodCastData swaps
        // them back.
        closeUI.gameObject.SetActive(true);
        openUI.gameObject.SetActive(false);
	}

    /// <summary>
    /// Starts all three effects only when none of them is playing, so a repeated refresh does not
    /// restart them partway through.
    /// </summary>
    private void PlayerEff()
    {
        if (!eff1.isPlaying && !eff2.isPlaying && !eff3.isPlaying)
        {
            eff1.PlayUIEff();
            eff2.PlayUIEff();
            eff3.PlayUIEff();
        }
    }

    /// <summary>
    /// Fills the open view from castData. Every call resets the checks, stores the hero, part and
    /// new fighting value, and reads the current equipment and the equipment named by its
    /// PlateNewID. item shows the current equipment and itemOver shows the PlateNewID equipment,
    /// both at castData.lv.
    /// </summary>
    public void SetEquipGodCastData(GodCastData castData, bool refreshBl = false)
    {
        if (refreshBl && this.gameObject.activeSelf)
        {
            PlayerEff();
        }
        lvBl = true;
        itemBl = true;
        fight = castData.fighting;
        heroid = castData.heroID;
        part = castData.part;

        EquipmentProxy equipProxy = Facade.Instance.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        Equip equip = ((DBStore)DBStore.instance).getEquip(castData.tid);
        Equip oldEquip = ((DBStore)DBStore.instance).getEquip(equip.PlateNewID);
        item.SetEquipItem(castData.tid, castData.lv);
        itemOver.SetEquipItem(oldEquip.ID, castData.lv);

        HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        
        GameObject go = PublicFunction.GetComponentByLocalPath<Transform>(copper, "Num").gameObject;
        if (equip.Cost.Count > 0)
        {
            go.GetComponent<UILabel>().text = string.Format("[b]{0}", equip.Cost[0].count);
            copper.SetActive(true);
            costSum = equip.Cost[0].count;
            if (player.silver < equip.Cost[0].count)
            {
                go.GetComponent<UILabel>().color = Color.red;
            }
            else
            {
                go.GetComponent<UILabel>().color = new Color32((byte)59, (byte)218, (byte)60, (byte)255);
            }
        }
        else
        {
            copper.SetActive(false);
        }
        // When MSGGodCast has recorded an earlier value, iTween counts from 0 to the difference
        // over 0.5 seconds, and MoveFightValue adds each step to originalFight. For example, going
        // from 1000 to 1200 shows 1000 rising to 1200. With no earlier value (0), the number is
        // set directly.
        if (originalFight != 0)
        {
            int count = (int)(castData.fighting - originalFight);
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", count, "time", 0.5, "onupdate", "MoveFightValue"));
        }
        else
        {
            fighting.text = string.Format("[b]{0}[-]", castData.fighting);
        }
        addFighting.text = string.Format("[b]+{0}[-]", castData.addFighting);
        if (equip.Part < 5)
        {
            // A level below PlateOpenLevel blocks the upgrade. The lv label text built below is
            // what MSGGodCast shows as the tip in that case.
            if (castData.lv < equip.PlateOpenLevel)
            {
                lvBl = false;
                /// 装备不能超过多少级
            }

            property.text = string.Format("[b]{0}[-]", Game.GetLanguageByKey(castData.property));
            value.text = string.Format("[b]{0}[-]", castData.value);
            addValue.text = string.Format("[b]{0}[-]", castData.addValue);
            gemPropertyObj.gameObject.SetActive(false);
            equipPropertyObj.gameObject.SetActive(true);
            // EquipUI000024 (Part below 5) or EquipUI000075 (other parts) is formatted with
            // PlateOpenLevel and "+" plus the next star; for example, Star 2 gives "+3".
            lv.text = Game.GetLanguageByKeyValue("EquipUI000024", equip.PlateOpenLevel, "+" + (equip.Star + 1));

            addValue.gameObject.SetActive(true);
            spr.gameObject.SetActive(true);
        }
        else
        {
            /// 宝石
            GemEquipGodCast(castData.tid, castData.lv);
            gemPropertyObj.gameObject.SetActive(true);
            equipPropertyObj.gameObject.SetActive(false);
            lv.text = Game.GetLanguageByKeyValue("EquipUI000075", equip.PlateOpenLevel, "+" + (equip.Star + 1));
        }

        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // Material check. Each cost item's id must be a key in packItems. For any bag entry whose
        // ItemID matches a cost item, the count must reach the required amount. The first failure
        // clears itemBl and ends both loops. With an empty bag the outer loop never runs, so
        // itemBl stays true.
        foreach(KeyValuePair<uint, PlayerBagProxy.PackItem> pair in playerBagProxy.packItems)
        {
            for(int i = 0; i < equip.PlateCostItems.Count; i++)
            {
                if (playerBagProxy.packItems.ContainsKey((uint)equip.PlateCostItems[i].id))
                {
                    if (pair.Value.clientInfo.ItemID == equip.PlateCostItems[i].id)
                    {
                        if ((long)pair.Value.serverInfo.count < equip.PlateCostItems[i].count)
                        {
                            itemBl = false;
                            break;
                        }
                    }
                }
                else
                {
                    itemBl = false;
                    break;
                }
            }
            if (!itemBl)
                break;
        }

        castBl = castData.btnBl;
        // Material slots are filled in order, one per cost item. Slots beyond the cost list are
        // hidden.
        for (int i = 0; i < materialItem.Length;i++ )
        {
            if (i < equip.PlateCostItems.Count)
            {
                materialItem[i].SetGCMItemData(MaterialItem(equip.PlateCostItems[i]));
            }
            else
            {
                materialItem[i].gameObject.SetActive(false);
            }
        }

        // Positions are set only for one to three materials; any other count leaves the slot
        // positions as they are.
        SetItemPos(equip.PlateCostItems.Count);

        closeUI.gameObject.SetActive(false);
        openUI.gameObject.SetActive(true);
	}

    /// <summary>
    /// Centres 1, 2 or 3 material slots in a row at y -110. With two slots, for example, they sit
    /// at x 170 and 280.
    /// </summary>
    private void SetItemPos(int num)
    {
        switch (num)
        {
            case 1:
                materialItem[0].transform.localPosition = new Vector3(231f, -110f, 0f);
                break;
            case 2:
                materialItem[0].transform.localPosition = new Vector3(170f, -110f, 0f);
                materialItem[1].transform.localPosition = new Vector3(280f,-110f,0f);
                break;
            case 3:
                materialItem[0].transform.localPosition = new Vector3(122f,-110f,0f);
                materialItem[1].transform.localPosition = new Vector3(232f, -110f, 0f);
                materialItem[2].transform.localPosition = new Vector3(342f,-110f,0f);
                break;
        }
    }
    /// <summary>
    /// 宝石属性 自己的
    /// </summary>
    private void GemEquipGodCast(int tid, int lv)
    {
        // Builds one row per property ID that both the current equipment and its PlateNewID
        // equipment have, in the PlateNewID equipment's order. value comes from the current
        // equipment and addvalue from the PlateNewID one, both at lv. For example, PropValue 50
        // and LevelValue 2 at lv 5 give 60.
        Equip self = ((DBStore)DBStore.instance).getEquip(tid);
        Equip old = ((DBStore)DBStore.instance).getEquip(self.PlateNewID);

        List<EquipGod> list = new List<EquipGod>();
        for (int i = 0; i < old.PropID.Count;i++ )
        {
            for (int j = 0; j < self.PropID.Count; j++)
            {
                if (self.PropID[j] == old.PropID[i])
                {
                    EquipGod god = new EquipGod();
                    god.property = old.PropID[i];
                    god.value = self.PropValue[j] + (self.LevelValue[j] * lv);
                    god.addvalue = old.PropValue[i] + (old.LevelValue[i] * lv);
                    list.Add(god);
                }
            }
        }
        // A row is shown for each matched property, in its gemPropertyS slot, and the rest are
        // hidden. Each slot needs "Value", "Property", "AddValue" and "Sprite" children.
        for (int i = 0; i < gemPropertyS.Length; i++)
        {
            if (i < list.Count)
            {
                GameObject valueLabel = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Value").gameObject;
                GameObject propertyLabel = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Property").gameObject;
                GameObject addValueLabel = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "AddValue").gameObject;
                GameObject sprLogo = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Sprite").gameObject;
                addValueLabel.SetActive(true);
                sprLogo.SetActive(true);
                propertyLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(CommonDefine.PropertyType(list[i].property).name);
                valueLabel.GetComponent<UILabel>().text = string.Format("[b]{0}", list[i].value);
                addValueLabel.GetComponent<UILabel>().text = string.Format("[b]{0}", list[i].addvalue);
                gemPropertyS[i].gameObject.SetActive(true);
            }
            else
            {
                gemPropertyS[i].gameObject.SetActive(false);
            }
     
        
        
        }
    }

    /// <summary>
    /// 宝石属性 老的
    /// </summary>
    private void GemEquipGodCloseCast(int tid,int lv)
    {
        // Same row layout as GemEquipGodCast, but it lists every property of one equipment and
        // hides the AddValue and Sprite children.
        Equip self = ((DBStore)DBStore.instance).getEquip(tid);
        for (int i = 0; i < gemPropertyS.Length; i++)
        {
            if (i < self.PropID.Count)
            {
                GameObject valueLabel = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Value").gameObject;
                GameObject propertyLabel = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Property").gameObject;
                GameObject addValueLabel = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "AddValue").gameObject;
                GameObject sprLogo = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Sprite").gameObject;
                addValueLabel.SetActive(false);
                sprLogo.SetActive(false);
                propertyLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(CommonDefine.PropertyType(self.PropID[i]).name);
                valueLabel.GetComponent<UILabel>().text = string.Format("[b]{0}", (self.PropValue[i] + (self.LevelValue[i] * lv)));
                gemPropertyS[i].gameObject.SetActive(true);
            }
            else
            {
                gemPropertyS[i].gameObject.SetActive(false);
            }
        }
    }

	/// <summary>
	/// iTween calls this as the onupdate callback with the current step of the difference. It is
	/// cut to an int and added to the saved originalFight.
	/// </summary>
	private void MoveFightValue(float count)
	{
		 int num = (int)count;
		fighting.text = (originalFight + num).ToString();
		
	}

    /// <summary>
    /// Builds display data (icon, star, level, name) from an equipment row.
    /// </summary>
    private GodCastEquipData EquipShow(Equip equip,int level)
    {
        return new GodCastEquipData()
        {
            icon = equip.Icon,
            star = equip.Star,
            lv = level,
            name = equip.NameID
        };
    }
    /// <summary>
    /// Builds one material slot. value is the amount required, and maxValue is the count held in
    /// the bag for that item id; the last matching entry wins. If nothing matches, maxValue keeps
    /// its default.
    /// </summary>
    private GodCastMaterialData MaterialItem(IDCount info)
    {
        GodCastMaterialData de = new GodCastMaterialData();
        Item item = ((DBStore)DBStore.instance).getItem(info.id);
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        foreach(KeyValuePair<uint,PlayerBagProxy.PackItem> pair in playerBagProxy.packItems)
        {
            if (pair.Value.clientInfo.ItemID == info.id)
            {
               de.maxValue = (int)pair.Value.serverInfo.count;
            }
        }
        de.value = info.count;
        de.icon = item.ItemIcon;
        de.star = item.ItemColor;
        de.tid = info.id;
        return de;
    }

	#region send message
	/// <summary>
	/// Click handler for godCastBtn.
	/// </summary>
	public  void MSGGodCast(GameObject go)
	{
        /// 升级的时候开始播放音乐
        if (!castBl)
        {
            // When the cast is not allowed: play a sound, run the resource check against costSum,
            // and if that passes, show the level tip first and then the material tip. Every branch
            // here returns without sending.
            Game.GetAudioManager().PlayUIAudio(1002, 0f);
            if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, costSum, false))
            {
                if (!lvBl)
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, lv.text);
                    return;
                }
                if (!itemBl)
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("EquipUI000025"));
                    return;
                }
            }
            return;
        }
        // Must happen before the request goes out, so that the next SetEquipGodCastData animates
        // the fighting label from the pre-upgrade value.
        originalFight = fight;
        Game.GetAudioManager().PlayUIAudio(1007, 0f);

        // Sends the upgrade request for the hero and part saved by the last SetEquipGodCastData
        // call.
        EquipmentProxy.SendEquipUpGrade(heroid, part);
	}

	#endregion

    /// <summary>
    /// One gem property row: the property id, its value on the current equipment, and its value on
    /// the PlateNewID equipment.
    /// </summary>
    public struct EquipGod
    {
        public int property;
        public int value;
        public int addvalue;
    }
}
