/*
 * Shared static lookups and helpers for the game's UI and rules: property-to-text-key tables,
 * quality color tags and sprite names, combat-power sums weighted by HeroBase config rows,
 * equipment strengthening cost from segmented formula strings, countdown and calendar-day
 * arithmetic against server time, bit-flag permission codes, and player-level gates for feature
 * unlocks. Most members are static and read config through DBStore.instance or the player through
 * Facade proxies on each call, so those must be loaded first. The one instance feature walks an
 * item's crafting recipe recursively: MountEquipContent resets two dictionaries, JudgeMountEquip
 * fills them, and MountEquipItem and MountEquipMoney expose the result.
 */
using System;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;

/// <summary>
/// Static members need no instance. Creating an instance fetches the bag proxy from the Facade
/// once, in the field initializer, so that proxy must already be registered when an instance is
/// made; JudgeMountEquip reads item counts through it.
/// </summary>
public class CommonDefine
{
	#region 战场的部分区域
	//战场相关
    private PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

    /// <summary>
    /// Item id to count, filled by the last MountEquipContent call. The dictionary is replaced, not
    /// cleared, on each call, so a reference taken earlier from MountEquipItem keeps the older
    /// contents.
    /// </summary>
    private Dictionary<int, int> consumeItem = new Dictionary<int, int>();
    /// <summary>
    /// Currency id to total combine cost, summed over every recipe level that had a shortfall
    /// during the last MountEquipContent call.
    /// </summary>
    private Dictionary<int, int> consumeMoney = new Dictionary<int, int>();
    #endregion
    #region 音效
    // 条件不足 (the fail sound the other windows play as 1002)
    public const int AudioNoPowerOpen = 1002;
    // 升级炉 (the forging sound of artifact strengthen, god cast, star and wash: 1007)
    public const int AudioUIFurnace = 1007;
    #endregion
    #region 通知
    // Chat proxy (ChatProxy) notifications, sent again under their message ids once handled.
    public const int INVITE_CHAT_SUCCESS_NTF = (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat; // world/camp chat arrived
    /// <summary>
    /// Same value as INVITE_CHAT_SUCCESS_NTF, so both names stand for one notification, and a
    /// switch cannot list both as case labels because C# rejects duplicate constant cases.
    /// </summary>
    public const int CHAT_SHOW_INFO_GET_NTF = (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat;
    public const int CHAT_INMAP_JUNXUN_SUCCESS_NTF = (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem; // notices arrived
    public const int PLAYER_LEVEL_UP_NTF = (int)NET_ID_DEFINE.ID.AckChatInfo; // viewed player's lineup arrived (PlayerRPGWnd)
    /// <summary>
    /// Same value as PLAYER_LEVEL_UP_NTF; the two names cannot appear together as cases in one
    /// switch.
    /// </summary>
    public const int CHAT_SHOW_FIGHT_GET_NTF = (int)NET_ID_DEFINE.ID.AckChatInfo;
    public const int CHAT_CHANGE_INIT_NTF = (int)NET_ID_DEFINE.ID.AckChat; // own chat message acknowledged
    public const int INVITE_FRIEND_SUCCESS_NTF = (int)NET_ID_DEFINE.ID.AckBlackList;   // block list arrived
    public const int DELETE_FRIEND_SUCCESS_NTF = (int)NET_ID_DEFINE.ID.AckDelBlack; // unblock acknowledged
    public const int CHAT_SHOW_ROLE_INFO_ACK = (int)NET_ID_DEFINE.ID.AckRolesShowInfo; // RankProxy, chat session 41217
    #endregion
    #region 属性
    /// <summary>
    /// 属性类型列
    /// </summary>
    public struct CommonDefineData
    {
        /// <summary>
        /// Text key for the property label. The other three fields hold keys for other display
        /// contexts; several properties fill only this field and leave the rest empty, and the
        /// Level properties leave all four empty.
        /// </summary>
        public string name;
        public string intensifyName;
        public string equipName;
        public string mountName;
    
        public CommonDefineData(string name, string intensifyName, string equipName, string mountName)
        {
            this.name = name;
            this.intensifyName = intensifyName;
            this.equipName = equipName;
            this.mountName = mountName;
        }
    }

    /// <summary>
    /// Values are the property ids used as keys in stat dictionaries and in the static table below.
    /// They are not contiguous, so casting an arbitrary int can give an unnamed value, which
    /// PropertyType and ComputeFightBasis treat as unknown.
    /// </summary>
    public enum HeroProperty
    {
        None = 0,
        HPGrowth = 1,
        ATKGrowth = 2,
        DEFGrowth = 3,
        MATKGrowth = 4,
        MDEFGrowth = 5,
        HP = 6,
        Anger = 7,
        Speed = 8,
        Atk = 9,
        DEF = 10,
        Matk = 11,
        MDEF = 12,

        Duck = 20,
        Hit = 21,
        Crit = 22,
        CounterCrit = 23,
        Parry = 24,
        DParry = 25,
        CounterATK = 26,
        DCounterATK = 27,

        DuckLevel = 220,
        HitLevel = 221,
        CritLevel = 222,
        CounterCritLevel = 223,
        ParryLevel = 224,
        DParryLevel = 225,
        CounterATKLevel = 226,
        SuppressLevel = 227,

        ATKAddition = 50,
        ATKDerate = 51,
        MATKAddition = 52,
        MATKDerate = 53,
        CritHurtAddition = 54,
        CritHurtDerate = 55,
        CureAddition = 56,
        CureDerate = 57,
        HurtAddition = 58,
        HurtDerate = 59,
        NeglectDEF = 80,
        NeglectMDEF = 81,
        Hemophagia = 82,
        ReboundHurt = 83,
        ReinforceLethargy = 100,
        ResistLethargy = 101,
        ReinforceDizziness = 102,
        ResistDizziness = 103,
        ReinforceAlienate = 104,
        ResistAlienate = 105,
        ReinforceSilence = 106,
        ResistSilence = 107,
        ReinforceBurnHurt = 108,
        ResistBurnHurt = 109,
        ReinforcePoisonHurt = 110,
        ResistPoisonHurt = 111,

        GongHurt = 150,
        GongDef = 151,
        QiangHurt = 152,
        QiangDef = 153,
        QiHurt = 154,
        QiDef = 155,
        Fight = 999, //战力	
        Command = 1111,	//统帅
        Power = 112,	//武力
        IQ = 113,		//智力	
        //相关属性	
        HurtAbatement = 121, //伤害减免
        CritHurtAbatement = 122,//暴击减免
        HpBase = 123,//统帅基础（统帅=统帅基础*基础系数*统帅值+统帅成长）
        PatkBase = 124,//武力基础（武力=武力基础*基础系数1*武力值+武力成长）
        MatkBase = 125,//智力基础（智力=智力基础*基础系数2*智力值+智力成长）
        MdefBase = 126,//智力防御系数（法防基础=（智力基础*基础系数2+1）*智力值+法防成长）
        PdefBase = 127,//武力防御系数（物防基础=（武力基础*基础系数1+1）*武力值+物防成长）
       


    }

    /// <summary>
    /// Filled once by the static constructor and only read afterwards, through PropertyType.
    /// </summary>
    private static Dictionary<CommonDefine.HeroProperty, CommonDefineData> Herodic;

    static CommonDefine()
    {
        // Dictionary.Add throws on a duplicate key. A repeated entry here would make the static
        // constructor fail, and every later use of any static member of CommonDefine would then
        // throw TypeInitializationException, so each property may be added only once.
        Herodic = new Dictionary<HeroProperty, CommonDefineData>();
        Herodic.Add(HeroProperty.Command, new CommonDefineData("HeroUI000007", "", "", ""));
        Herodic.Add(HeroProperty.Power, new CommonDefineData("HeroUI000009", "", "", ""));
        Herodic.Add(HeroProperty.IQ, new CommonDefineData("HeroUI000012", "", "", ""));
        Herodic.Add(HeroProperty.HP, new CommonDefineData("HeroUI000094", "HeroUI000094", "HeroUI000094", "HeroUI000094"));
        Herodic.Add(HeroProperty.Anger, new CommonDefineData("HeroUI000095", "HeroUI000095", "HeroUI000095", "HeroUI000095"));
        Herodic.Add(HeroProperty.Atk, new CommonDefineData("HeroUI000098", "HeroUI000098", "HeroUI000098", "HeroUI000098"));
        Herodic.Add(HeroProperty.DEF, new CommonDefineData("HeroUI000099", "HeroUI000099", "HeroUI000099", "HeroUI000099"));
        Herodic.Add(HeroProperty.Matk, new CommonDefineData("HeroUI000100", "HeroUI000100", "HeroUI000100", "HeroUI000100"));
        Herodic.Add(HeroProperty.MDEF, new CommonDefineData("HeroUI000097", "HeroUI000097", "HeroUI000097", "HeroUI000097"));
        Herodic.Add(HeroProperty.Hit, new CommonDefineData("HeroUI000102", "HeroUI000102", "HeroUI000102", "HeroUI000102"));
        Herodic.Add(HeroProperty.Duck, new CommonDefineData("HeroUI000101", "HeroUI000101", "HeroUI000101", "HeroUI000101"));
        Herodic.Add(HeroProperty.Crit, new CommonDefineData("HeroUI000103", "HeroUI000103", "HeroUI000103", "HeroUI000103"));
        Herodic.Add(HeroProperty.CounterCrit, new CommonDefineData("HeroUI000104", "HeroUI000104", "HeroUI000104", "HeroUI000104"));
        Herodic.Add(HeroProperty.CounterATK, new CommonDefineData("HeroUI000107", "HeroUI000107", "HeroUI000107", "HeroUI000107"));
        Herodic.Add(HeroProperty.DCounterATK, new CommonDefineData("HeroUI000108", "HeroUI000108", "HeroUI000108", "HeroUI000108"));
        Herodic.Add(HeroProperty.CureAddition, new CommonDefineData("HeroUI000022", "", "", ""));
        Herodic.Add(HeroProperty.Hemophagia, new CommonDefineData("HeroUI000023", "", "", ""));
        Herodic.Add(HeroProperty.HurtAddition, new CommonDefineData("HeroUI000024", "", "", ""));
        Herodic.Add(HeroProperty.CritHurtAddition, new CommonDefineData("HeroUI000025", "", "", ""));
        Herodic.Add(HeroProperty.ReboundHurt, new CommonDefineData("HeroUI000026", "", "", ""));
        Herodic.Add(HeroProperty.HurtDerate, new CommonDefineData("HeroUI000027", "", "", ""));
        Herodic.Add(HeroProperty.HpBase, new CommonDefineData("HeroUI000030", "", "", ""));
        Herodic.Add(HeroProperty.PatkBase, new CommonDefineData("HeroUI000031", "", "", ""));
        Herodic.Add(HeroProperty.MatkBase, new CommonDefineData("HeroUI000032", "", "", ""));
        Herodic.Add(HeroProperty.MdefBase, new CommonDefineData("HeroUI000034", "", "", ""));
        Herodic.Add(HeroProperty.PdefBase, new CommonDefineData("HeroUI000033", "", "", ""));
        Herodic.Add(HeroProperty.Parry, new CommonDefineData("HeroUI000080", "", "", ""));
        Herodic.Add(HeroProperty.HPGrowth, new CommonDefineData("HeroUI000089", "HeroUI000089", "HeroUI000089", "HeroUI000089"));
        Herodic.Add(HeroProperty.ATKGrowth, new CommonDefineData("HeroUI000090", "HeroUI000090", "HeroUI000090", "HeroUI000090"));
        Herodic.Add(HeroProperty.DEFGrowth, new CommonDefineData("HeroUI000091", "HeroUI000091", "HeroUI000091", "HeroUI000091"));
        Herodic.Add(HeroProperty.MATKGrowth, new CommonDefineData("HeroUI000092", "HeroUI000092", "HeroUI000092", "HeroUI000092"));
        Herodic.Add(HeroProperty.MDEFGrowth, new CommonDefineData("HeroUI000093", "HeroUI000093", "HeroUI000093", "HeroUI000093"));
        Herodic.Add(HeroProperty.Speed, new CommonDefineData("HeroUI000096", "HeroUI000096", "HeroUI000096", "HeroUI000096"));
        Herodic.Add(HeroProperty.DParry, new CommonDefineData("HeroUI000020", "HeroUI000020", "HeroUI000020", "HeroUI000020"));
        Herodic.Add(HeroProperty.DuckLevel, new CommonDefineData("", "", "", ""));
        Herodic.Add(HeroProperty.HitLevel, new CommonDefineData("", "", "", ""));
        Herodic.Add(HeroProperty.CritLevel, new CommonDefineData("", "", "", ""));
        Herodic.Add(HeroProperty.CounterCritLevel, new CommonDefineData("", "", "", ""));
        Herodic.Add(HeroProperty.ParryLevel, new CommonDefineData("", "", "", ""));
        Herodic.Add(HeroProperty.DParryLevel, new CommonDefineData("", "", "", ""));
        Herodic.Add(HeroProperty.CounterATKLevel, new CommonDefineData("", "", "", ""));
        Herodic.Add(HeroProperty.SuppressLevel, new CommonDefineData("", "", "", ""));
        Herodic.Add(HeroProperty.ATKAddition, new CommonDefineData("HeroUI000109", "HeroUI000109", "HeroUI000109", "HeroUI000109"));
        Herodic.Add(HeroProperty.ATKDerate, new CommonDefineData("HeroUI000110", "HeroUI000110", "HeroUI000110", "HeroUI000110"));
        Herodic.Add(HeroProperty.MATKAddition, new CommonDefineData("HeroUI000111", "HeroUI000111", "HeroUI000111", "HeroUI000111"));
        Herodic.Add(HeroProperty.MATKDerate, new CommonDefineData("HeroUI000112", "HeroUI000112", "HeroUI000112", "HeroUI000112"));
        Herodic.Add(HeroProperty.CritHurtDerate, new CommonDefineData("HeroUI000028", "HeroUI000028", "HeroUI000028", "HeroUI000028"));
        Herodic.Add(HeroProperty.CureDerate, new CommonDefineData("HeroUI000113", "HeroUI000113", "HeroUI000113", "HeroUI000113"));
        Herodic.Add(HeroProperty.NeglectDEF, new CommonDefineData("HeroUI000114", "HeroUI000114", "HeroUI000114", "HeroUI000114"));
        Herodic.Add(HeroProperty.NeglectMDEF, new CommonDefineData("HeroUI000115", "HeroUI000115", "HeroUI000115", "HeroUI000115"));
        Herodic.Add(HeroProperty.ReinforceLethargy, new CommonDefineData("HeroUI000116", "HeroUI000116", "HeroUI000116", "HeroUI000116"));
        Herodic.Add(HeroProperty.ResistLethargy, new CommonDefineData("HeroUI000117", "HeroUI000117", "HeroUI000117", "HeroUI000117"));
        Herodic.Add(HeroProperty.ReinforceDizziness, new CommonDefineData("HeroUI000118", "HeroUI000118", "HeroUI000118", "HeroUI000118"));
        Herodic.Add(HeroProperty.ResistDizziness, new CommonDefineData("HeroUI000119", "HeroUI000119", "HeroUI000119", "HeroUI000119"));
        Herodic.Add(HeroProperty.ReinforceAlienate, new CommonDefineData("HeroUI000120", "HeroUI000120", "HeroUI000120", "HeroUI000120"));
        Herodic.Add(HeroProperty.ResistAlienate, new CommonDefineData("HeroUI000121", "HeroUI000121", "HeroUI000121", "HeroUI000121"));
        Herodic.Add(HeroProperty.ReinforceSilence, new CommonDefineData("HeroUI000122", "HeroUI000122", "HeroUI000122", "HeroUI000122"));
        Herodic.Add(HeroProperty.ResistSilence, new CommonDefineData("HeroUI000123", "HeroUI000123", "HeroUI000123", "HeroUI000123"));
        Herodic.Add(HeroProperty.ReinforceBurnHurt, new CommonDefineData("HeroUI000124", "HeroUI000124", "HeroUI000124", "HeroUI000124"));
        Herodic.Add(HeroProperty.ResistBurnHurt, new CommonDefineData("HeroUI000125", "HeroUI000125", "HeroUI000125", "HeroUI000125"));
        Herodic.Add(HeroProperty.ReinforcePoisonHurt, new CommonDefineData("HeroUI000126", "HeroUI000126", "HeroUI000126", "HeroUI000126"));
        Herodic.Add(HeroProperty.ResistPoisonHurt, new CommonDefineData("HeroUI000127", "HeroUI000127", "HeroUI000127", "HeroUI000127"));
        Herodic.Add(HeroProperty.GongHurt, new CommonDefineData("ArmsProp150", "ArmsProp150", "ArmsProp150", "ArmsProp150"));
        Herodic.Add(HeroProperty.GongDef, new CommonDefineData("ArmsProp151", "ArmsProp151", "ArmsProp151", "ArmsProp151"));
        Herodic.Add(HeroProperty.QiangHurt, new CommonDefineData("ArmsProp152", "ArmsProp152", "ArmsProp152", "ArmsProp152"));
        Herodic.Add(HeroProperty.QiangDef, new CommonDefineData("ArmsProp153", "ArmsProp153", "ArmsProp153", "ArmsProp153"));
        Herodic.Add(HeroProperty.QiHurt, new CommonDefineData("ArmsProp154", "ArmsProp154", "ArmsProp154", "ArmsProp154"));
        Herodic.Add(HeroProperty.QiDef, new CommonDefineData("ArmsProp155", "ArmsProp155", "ArmsProp155", "ArmsProp155"));
    }

    /// <summary>
    /// 获取属性类型信息
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static CommonDefineData PropertyType(int value)
    {
        // Starts from the default struct, so an id with no entry returns all four fields as null
        // rather than empty strings, and callers must allow for null. Example: PropertyType(9)
        // returns the Atk entry, while PropertyType(14) returns nulls because 14 has no entry.
        CommonDefineData propertyIntroduce = new CommonDefineData();
        if (Herodic.ContainsKey((HeroProperty)value))
        {
            propertyIntroduce = Herodic[(HeroProperty)value];
        }
        return propertyIntroduce;
    }
    #endregion

    #region commDefine
    //--------------------------品质usc颜色码--------------------------//
    public enum NameGrade
    {
        White = 0,
        Green = 1,
        Blue = 2,
        Purple = 3,
        Orange = 4,
        Rad = 5,
        Gold = 6,
        Black = 7
    }

    //白 绿 蓝 紫 橙 红 金 黑

    public static string NameColor(int star, string name)
    {
        // Puts the grade's color tag in front of name and the closing [-] after it. A star with no
        // entry returns string.Empty, dropping the name entirely. Example: NameColor(2, "Sword")
        // gives "[029eff]Sword[-]".
        string value = string.Empty;
        if (nameColorDic.ContainsKey((NameGrade)star))
        {
            value = nameColorDic[(NameGrade)star] + name + "[-]";
        }
        return value;
    }
    /// <summary>
    /// 品质颜色码列
    /// </summary>
    private static Dictionary<NameGrade, string> nameColorDic = new Dictionary<NameGrade, string>()
    {
        {NameGrade.White,"[ffffff]"},
        {NameGrade.Green,"[4bff00]"},
        {NameGrade.Blue,"[029eff]"},
        {NameGrade.Purple,"[9100ff]"},
        {NameGrade.Orange,"[ff9400]"},
        {NameGrade.Rad,"[e63200]"},
        {NameGrade.Black,"[3e3e3e]"},
        {NameGrade.Gold,"[ffed00]"}
    };
    //----------------------------装备品质-----------------------------//
    public struct EquipGradeData
    {
        public string picture;
        public Color32 hue;
        public Color32 bgHue;
        public string colorName;
        public Color32 itemColor;

        public EquipGradeData(string picture, Color32 hue, Color32 bgHue, string colorName, Color32 itemColor)
        {
            this.picture = picture;
            this.hue = hue;
            this.bgHue = bgHue;
            this.colorName = colorName;
            this.itemColor = itemColor;
        }

    }
    /// <summary>
    /// Each grade maps to a picture name (empty for every grade), two tint colors, a color-name key
    /// and an item color. Some grades share values: Black and Gold have the same hue, bgHue and
    /// "Color4" key and differ only in itemColor.
    /// </summary>
    private static Dictionary<NameGrade, EquipGradeData> HeroEquipColorDic = new Dictionary<NameGrade, EquipGradeData>()
    {
        {NameGrade.White,  new EquipGradeData(string.Empty ,new Color32(255, 255, 255, 255),new Color32(255, 255, 255, 255),"Color0", new Color32(185, 185, 185, 255))},
        {NameGrade.Green, new EquipGradeData(string.Empty ,new Color32(126, 249, 135, 255),new Color32(38, 255, 130, 255),"Color1",new Color32(75, 255, 0, 255))},
        {NameGrade.Blue, new EquipGradeData(string.Empty ,new Color32(102, 171, 249, 255),new Color32(96, 156, 255, 255),"Color2",new Color32(2, 158, 255, 255))},
        {NameGrade.Purple, new EquipGradeData(string.Empty ,new Color32(189, 135, 249, 255), new Color32(210, 133, 255, 255),"Color3",new Color32(145, 0, 255, 255))},
        {NameGrade.Orange, new EquipGradeData(string.Empty ,new Color32(255, 126, 68, 255),new Color32(255, 133, 0, 255),"Color4",new Color32(255, 148, 0, 255))},
        {NameGrade.Rad,new EquipGradeData(string.Empty ,new Color32(255, 126, 68, 255),new Color32(255, 133, 0, 255),"Color5",new Color32(230, 50, 0, 255))},
        {NameGrade.Black,new EquipGradeData(string.Empty ,new Color32(137, 138, 144, 255),new Color32(137, 138, 144, 255),"Color4",new Color32(62, 62, 62, 255))},
        {NameGrade.Gold,new EquipGradeData(string.Empty ,new Color32(137, 138, 144, 255),new Color32(137, 138, 144, 255),"Color4",new Color32(255, 237, 0, 255))}
    };

    /// <summary>
    /// A grade with no entry returns the default struct: picture and colorName are null and all
    /// three Color32 fields are (0,0,0,0), which is fully transparent black.
    /// </summary>
    public static EquipGradeData HeroEquipColor(int grade)
    {
        if (HeroEquipColorDic.ContainsKey((NameGrade)grade))
        {
            return HeroEquipColorDic[(NameGrade)grade];
        }
        return default(EquipGradeData);
    }
    //----------------------战力相关------------------------//

    /// <summary>
    /// 坐骑战力
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static int ComputeMountFighting(Dictionary<HeroProperty, int> info)
    {
        // Adds up each property's contribution and truncates the float total. Zero values are
        // skipped, which avoids a config lookup for them; negative values are not skipped and
        // lower the sum. Example: if HeroBase row 7 held 2.5 and row 6 held 0.5, {Atk:100, HP:500}
        // would give 250 + 250 = 500.
        float sum = 0;
        foreach (KeyValuePair<HeroProperty, int> kv in info)
        {
            if (kv.Value != 0)
            {
                sum += ComputeFightBasis(kv.Key, kv.Value);
            }
        }
        return (int)sum;
    }
    /// <summary>
    /// 装备属性计算总战力
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static int ComputeEquipFight(Dictionary<HeroProperty, int> info)
    {
        // Same loop and weights as ComputeMountFighting, so equipment power for a given set of
        // properties matches mount power for the same set.
        float sum = 0;
        foreach (KeyValuePair<HeroProperty, int> kv in info)
        {
            if (kv.Value != 0)
            {
                sum += ComputeFightBasis(kv.Key, kv.Value);
            }
        }
        return (int)sum;
    }
    /// <summary>
    /// 通过属性计算总战力
    /// </summary>
    /// <param name="info">属性集</param>
    /// <returns></returns>
    public static int ComputeFight(Dictionary<HeroProperty, int> info)
    {
        // Same computation as the two methods above; hero, equipment and mount power share one set
        // of weights.
        float sum = 0;
        foreach (KeyValuePair<HeroProperty, int> kv in info)
        {
            if (kv.Value != 0)
            {
                sum += ComputeFightBasis(kv.Key, kv.Value);
            }
        }
        return (int)sum;
    }
    //计算单个属性对战力的贡献
    public static int ComputeFightBasis(HeroProperty i, int sum)
    {
        // Multiplies the value by the weight in the HeroBase row tied to that property and
        // truncates toward zero: HP row 6, Atk 7, DEF 8, Matk 9, MDEF 10, Hit 12, Duck 13, Crit
        // 14, CounterCrit 15, CounterATK 16, DCounterATK 17, Parry 18. Every other property
        // contributes 0. Example: weight 1.5 and value 7 give (int)10.5 = 10.
        int functionSum = 0; // 单个属性对战力的贡献
        // The whole table is fetched on each call, once per non-zero property. Its indexer throws
        // KeyNotFoundException if a needed row is absent.
        Dictionary<int, HeroBase> heroBase = DBStore.instance.HeroBaseDic();
        switch (i)
        {
            //主属性战力换算
            case HeroProperty.HP:
                functionSum = (int)(heroBase[6].Value * sum);
                break;
            // Anger has its own case that leaves the contribution at 0.
            case HeroProperty.Anger:
                break;
            case HeroProperty.Atk:
                functionSum = (int)(heroBase[7].Value * sum);
                break;
            case HeroProperty.DEF:
                functionSum = (int)(heroBase[8].Value * sum);
                break;
            case HeroProperty.Matk:
                functionSum = (int)(heroBase[9].Value * sum);
                break;
            case HeroProperty.MDEF:
                functionSum = (int)(heroBase[10].Value * sum);
                break;
            //辅助属性战力换算
            case HeroProperty.Hit:
                functionSum = (int)(heroBase[12].Value * sum);
                break;
            case HeroProperty.Duck:
                functionSum = (int)(heroBase[13].Value * sum);
                break;
            case HeroProperty.Crit:
                functionSum = (int)(heroBase[14].Value * sum);
                break;
            case HeroProperty.CounterCrit:
                functionSum = (int)(heroBase[15].Value * sum);
                break;
            case HeroProperty.CounterATK:
                functionSum = (int)(heroBase[16].Value * sum);
                break;
            case HeroProperty.DCounterATK:
                functionSum = (int)(heroBase[17].Value * sum);
                break;
            case HeroProperty.Parry:
                functionSum = (int)(heroBase[18].Value * sum);
                break;
        }
        return functionSum;
    }
    /// <summary>
    /// Evaluates giftValue * commandValue * lv * giftGrow + value in float and truncates. Example:
    /// value 100, lv 10, giftValue 5, commandValue 1.2, giftGrow 0.5 gives 5 * 1.2 * 10 * 0.5 + 100
    /// = 130.
    /// </summary>
    public static int HeroBasisProperty(int value, int lv, int giftValue, float commandValue, float giftGrow)
    {
        int sum = 0;

        sum = (int)(giftValue * commandValue * lv * giftGrow + value);

        return sum;
    }
    public static Dictionary<HeroProperty, int> CalculateHeroBasisData(ulong tid, int lv, SanGuo.DB.HeroGift heroGift, List<IDCCampRes> soul, int gride = 0, int star = 0)
    {
        Dictionary<HeroProperty, int> basis = new Dictionary<HeroProperty, int>();
        Hero hero = DBStore.instance.getHero((int)tid);
        HeroStar starDB = DBStore.instance.getHeroStarbyHeroIDAndStar((int)tid, star);
        return basis;
    }

    #region 武将相关
    //武将职业品质框颜色
    public static List<string> jobFrameGrade(int value)
    {
        // Returns the list held in jobFrameDic itself, not a copy, so a caller that changes it
        // changes the table for every later call. Grades with no entry, Rad among them, get a new
        // empty list. Each stored list holds two sprite names.
        List<string> list = new List<string>();
        if (jobFrameDic.ContainsKey((NameGrade)value))
        { 
            list = jobFrameDic[(NameGrade)value];
        }
        return list;
    }
    private static Dictionary<NameGrade, List<string>> jobFrameDic = new Dictionary<NameGrade, List<string>>()
    {
        {NameGrade.White, new List<string>(){"SG_UI_Bfight_Job_w","SG_UI_BGeneral_HeroJob_bai"}},
        {NameGrade.Green, new List<string>(){"SG_UI_Bfight_Job_g","SG_UI_BGeneral_HeroJob_lv"}},
        {NameGrade.Blue, new List<string>(){"SG_UI_Bfight_Job_b","SG_UI_BGeneral_HeroJob_lan"}},
        {NameGrade.Purple,new List<string>(){"SG_UI_Bfight_Job_v","SG_UI_BGeneral_HeroJob_zi"}},
        {NameGrade.Orange, new List<string>(){"SG_UI_Bfight_Job_r","SG_UI_BGeneral_HeroJob_red"}},
        {NameGrade.Black, new List<string>(){"SG_UI_Bfight_Job_h","SG_UI_BGeneral_HeroJob_hei"}},
        {NameGrade.Gold, new List<string>(){"SG_UI_Bfight_Job_J","SG_UI_BGeneral_HeroJob_jin"}}
    };

    //武将职业
    public enum HeroJob
    {
        Protagonist = 0,
        Defense = 1,
        Atk = 2,
        Snipe = 3,
        Assist = 4,
        MAtk = 5,
    };

    // 兵种 (Hero.Job as the line-up places it: 1, 2 take the first free slot, 3 to 5 the back row first)
    public enum HeroIndividualType
    {
        Dragoon = 1,
        Oracle = 2,
        Infantry = 3,
        Archer = 4,
        Cavalry = 5,
    };

    /// <summary>
    /// Every job maps to two sprite names; Protagonist uses the same name for both.
    /// </summary>
    private static Dictionary<HeroJob, List<string>> jobIconDic = new Dictionary<HeroJob, List<string>>()
    {
        {HeroJob.Protagonist,new List<string>(){"SG_UI_Bfight_RoleJob","SG_UI_Bfight_RoleJob"}},
        {HeroJob.Defense,new List<string>(){"SG_UI_BRecycle_Job_Rou","SG_UI_BGeneral_jobROU"}},
        {HeroJob.Atk,new List<string>(){"SG_UI_BRecycle_Job_Zhan","SG_UI_BGeneral_jobZHAN"}},
        {HeroJob.Snipe,new List<string>(){"SG_UI_BRecycle_Job_Ci","SG_UI_BGeneral_jobCI"}},
        {HeroJob.Assist,new List<string>(){"SG_UI_BRecycle_Job_Mu","SG_UI_BGeneral_jobMU"}},
        {HeroJob.MAtk,new List<string>(){"SG_UI_BRecycle_Job_Fa","SG_UI_BGeneral_jobFA"}},
    };

    //武将国家
    public enum HeroCountry
    {
        WEI = 1,
        SHU = 2,
        WU = 3,
        QUN = 4,
    };

    private static Dictionary<HeroCountry, List<string>> countryIconDic = new Dictionary<HeroCountry, List<string>>()
	{
	    {HeroCountry.WEI,new List<string>(){"SG_UI_BCAMP_Flag_wei"}},
	    {HeroCountry.SHU,new List<string>(){"SG_UI_BCAMP_Flag_shu"}},
	    {HeroCountry.WU,new List<string>(){"SG_UI_BCAMP_Flag_wu"}},
	    {HeroCountry.QUN,new List<string>(){"SG_UI_BCAMP_Flag_qun"}},
	};

    /// <summary>
    /// 职业图片
    /// </summary>
    /// <param name="value"></param>

    public static List<string> jobIcon(int value)
    {
        // Like jobFrameGrade, returns the stored list itself for a known job and a new empty list
        // otherwise.
        List<string> list = new List<string>();
        if (jobIconDic.ContainsKey((HeroJob)value))
        {
            list = jobIconDic[(HeroJob)value];
        }
        return list;
    }

    /// <summary>
    /// 职业提示
    /// </summary>
    /// <param name="value"></param>
    public static string SetJobTips(int value)
    {
        // Protagonist and any value outside the enum return string.Empty; the other jobs look up
        // their language key on each call.
        string tip = string.Empty;
        switch ((HeroJob)value)
        {
            case HeroJob.Protagonist:
                break;
            case HeroJob.Assist:
                tip = Game.GetLanguageByKey("FormRestrict100011");
                break;
            case HeroJob.Atk:
                tip = Game.GetLanguageByKey("FormRestrict100009");
                break;
            case HeroJob.Defense:
                tip = Game.GetLanguageByKey("FormRestrict100008");
                break;
            case HeroJob.MAtk:
                tip = Game.GetLanguageByKey("FormRestrict100012");
                break;
            case HeroJob.Snipe:
                tip = Game.GetLanguageByKey("FormRestrict100010");
                break;
        }

        return tip;
    }

    /// <summary>
    /// 国家图片
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static List<string> heroCountryIcon(int value)
    {
        // Country ids 1 to 4 return the stored one-element list; 0, negatives and larger ids get a
        // new empty list.
        List<string> list = new List<string>();
        if (countryIconDic.ContainsKey((HeroCountry)value))
        {
            list = countryIconDic[(HeroCountry)value];
        }
        return list;
    }

    //VIP数字
    public enum VIPNum
    {
        zero = 0,
        one = 1,
        two = 2,
        three = 3,
        four = 4,
        five = 5,
        six = 6,
        seven = 7,
        eight = 8,
        nine = 9
    }

    /// <summary>
    /// Covers single digits 0 to 9 only; VipNumSp builds multi-digit values from these entries.
    /// </summary>
    private static Dictionary<VIPNum, string> vipNumDic = new Dictionary<VIPNum, string>()
	{
	    {VIPNum.zero,"VIP_0"},
        {VIPNum.one,"VIP_1"},
        {VIPNum.two,"VIP_2"},
        {VIPNum.three,"VIP_3"},
        {VIPNum.four,"VIP_4"},
        {VIPNum.five,"VIP_5"},
        {VIPNum.six,"VIP_6"},
        {VIPNum.seven,"VIP_7"},
        {VIPNum.eight,"VIP_8"},
        {VIPNum.nine,"VIP_9"},
	};

    /// <summary>
    /// 获取vip的十位和个位数LI
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static List<string> VipNumSp(int value)
    {
        // Returns digit sprite names with the ones digit first and the tens digit second. Example:
        // 12 gives [VIP_2, VIP_1], 7 gives [VIP_7] and 0 gives an empty list. At 100 or above the
        // tens part is 10 or more and has no entry, and negatives produce negative digits, so both
        // throw KeyNotFoundException.
        List<string> spr = new List<string>();
        if (value / 10 != 0)
        {
            int last = value % 10;
            int first = value / 10;
            spr.Add(vipNumDic[(VIPNum)last]);
            spr.Add(vipNumDic[(VIPNum)first]);
        }
        else if (value != 0)
        {
            spr.Add(vipNumDic[(VIPNum)value]);
        }
        return spr;
    }

    /// <summary>
    /// 招募面板排序
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static int SortHeroList(RecruitHero a, RecruitHero b)
    {
        //  5.1 增加根据故事进度强制新手推荐战力
        if (GuideProxy.inHeroGuide && a.HeroDB.HeroID == 10020004 && b.HeroDB.HeroID != 10020004)
        {
            // While the hero guide runs, hero 10020004 is placed ahead of every other hero
            // whatever its other keys. The two checks mirror each other, so swapping a and b flips
            // the result and the sort stays consistent.
            return -1;
        }
        if (GuideProxy.inHeroGuide && b.HeroDB.HeroID == 10020004 && a.HeroDB.HeroID != 10020004)
        {
            return 1;
        }
        // After the guide rule, the order is descending by MaxFight, then Star, Grade, Level and
        // HeroID, each compared only when the keys before it tie; the result is -1, 0 or 1.
        // Example: a.MaxFight 800 and b.MaxFight 900 return 1, so b sorts first.
        if (a.MaxFight != b.MaxFight)
        {
            return b.MaxFight - a.MaxFight > 0 ? 1 : -1;
        }
        else
        {
            if (a.Star != b.Star)
            {
                return b.Star - a.Star > 0 ? 1 : -1;
            }
            else
            {
                if (a.Grade != b.Grade)
                {
                    return b.Grade - a.Grade > 0 ? 1 : -1;
                }
                else
                {
                    if (a.Level != b.Level)
                    {
                        return (int)(b.Level - a.Level) > 0 ? 1 : -1;
                    }
                    else
                    {
                        if (a.HeroDB.HeroID != b.HeroDB.HeroID)
                        {
                            return b.HeroDB.HeroID - a.HeroDB.HeroID > 0 ? 1 : -1;
                        }
                        else
                            return 0;
                    }
                }
            }
        }
    }

    //好友列表根据等阶星级战力排序
    public static int SortFriendHeroList(NGTEmployHero a, NGTEmployHero b)
    {
        // Orders descending by power, then star, then evolution level read from config. It returns
        // raw differences rather than -1/0/1, which a comparison sort accepts because only the
        // sign counts. Heroes with equal power, star and evolveid compare as 0.
        if (a.power != b.power)
            return (int)(b.power - a.power);

        if (a.star != b.star)
            return (int)(b.star - a.star);


        if (a.evolveid != b.evolveid)
        {
            HeroEvolution evaluationA = DBStore.instance.getHeroEvolution((int)a.evolveid);
            HeroEvolution evaluationB = DBStore.instance.getHeroEvolution((int)b.evolveid);
            return evaluationB.EvolutionLv - evaluationA.EvolutionLv;
        }
        
        return 0;
    }

    #region 战法
    /// <summary>
    /// Values 1, 2 and 4 are looked up one at a time, so a combined value such as 3 has no color
    /// and SkillColor returns string.Empty for it.
    /// </summary>
    public enum SkillColour
    {
        Skill = 1,
        AngerSkill = 2,
        GiftSkill = 4
    }

    private static Dictionary<SkillColour, string> skillColorDic = new Dictionary<SkillColour, string>()
    {
        {SkillColour.Skill,"[74fd54]"},
        {SkillColour.AngerSkill,"[ff6e35]"},
        {SkillColour.GiftSkill,"[54d7fd]"}
    };
    
    public static string SkillColor(int star, string name)
    {
        // Wraps name in a bold tag and the skill color, closing both with two [-]. Example:
        // SkillColor(2, "X") gives "[b][ff6e35]X[-][-]". A value with no entry returns
        // string.Empty.
        string value = string.Empty;
        if (skillColorDic.ContainsKey((SkillColour)star))
        {
            value = string.Format("[b]{0}{1}[-][-]", skillColorDic[(SkillColour)star], name);
        }
        return value;
    }

    #endregion

    #region 装备强化
    /// <summary>
    /// One band of a cost formula, parsed from a segment written as level:f1,f2,f3. Each factor is
    /// read with the invariant culture and divided by 100000, so the config stores factors scaled
    /// by that amount. Example: "20:150000,200000,0" gives level 20, factor1 1.5, factor2 2 and
    /// factor3 0.
    /// </summary>
    private class EquipIntensifyData
    {
        public int level;
        public float factor1;
        public float factor2;
        public float factor3;
        public EquipIntensifyData(string entry)
        {
            string[] parts = entry.Split(':');
            // A non-numeric level parses to 0. A segment without ':' has no parts[1], and one with
            // fewer than three factors has no factors[2]; both throw IndexOutOfRangeException.
            int.TryParse(parts[0], out level);
            string[] factors = parts[1].Split(',');
            // c is reused for all three factors. A failed TryParse sets it to 0, so an unreadable
            // factor becomes 0 instead of keeping the previous factor's value.
            float c = 0;
            float.TryParse(factors[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out c);
            factor1 = c / 100000f;
            float.TryParse(factors[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out c);
            factor2 = c / 100000f;
            float.TryParse(factors[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out c);
            factor3 = c / 100000f;
        }
        /// <summary>
        /// All fields stay 0. EquipIntensifyCost uses this as its fallback, and with it the cost is
        /// trunc(0 * level^0 + 0) = 0.
        /// </summary>
        public EquipIntensifyData()
        {

        }
    }
    //Y=系数1*强化等级^系数2+系数3
    public static double EquipIntensifyCost(int id, int level)
    {
        // Picks the first segment whose level is at or above the requested one, so segments must
        // be listed in ascending level order, each level being the upper bound of its band. A
        // level above every bound keeps the all-zero data and costs 0, as does an id with no
        // config row. Example: first segment "10:100000,200000,500000" and level 5 give factors 1,
        // 2, 5 and cost 1 * 5^2 + 5 = 30.
        double cost = 0;
        List<EquipIntensifyData> segmentList = new List<EquipIntensifyData>();
        EquipIntensifyData data = new EquipIntensifyData();
        if (DBStore.instance.getEquipCoinCost(id) != null)
        {
            string parameters = DBStore.instance.getEquipCoinCost(id).Parameters;
            // A trailing ';' would produce an empty segment, which has no ':' and makes the
            // constructor throw.
            string[] segments = parameters.Split(';');
            for (int j = 0; j < segments.Length; j++)
            {
                EquipIntensifyData segment = new EquipIntensifyData(segments[j]);
                segmentList.Add(segment);
            }
            for (int j = 0; j < segmentList.Count; j++)
            {
                if (segmentList[j].level >= level)
                {
                    data = segmentList[j];
                    break;
                }
            }
            // Mathf.Pow works in float; Math.Truncate drops the fraction toward zero before the
            // value is returned as a double.
            cost = Math.Truncate(data.factor1 * Mathf.Pow(level, data.factor2) + data.factor3);
        }
        return cost;
    }
    #endregion

    #endregion
    #endregion
    #region 私有方法
    /// <summary>
    /// 清空list<GameObjec>没有值的缓存
    /// </summary>
    /// <param name="list"></param>
    public static void ClearList(List<GameObject> list)
    {
        // Destroys each object from the end of the list, then empties the list so the caller can
        // keep using the same instance. DestroyImmediate removes objects in the same frame instead
        // of waiting for the end of the frame as Destroy does.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            UnityEngine.Object.DestroyImmediate(list[i]);
            list[i] = null;
        }
        list.Clear();
    }

    #endregion
    #region 判断
    public static bool StringNull(string value)
    {
        // Returns true for null, for the empty string, and for a string whose first UTF-8 byte is
        // 0, that is one starting with '\0'. Every other string returns false, whitespace
        // included. Example: "\0abc" gives true and " " gives false.
        bool ynJudgement = false;
        if (value != null)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            if (bytes.Length == 0)
            {
                ynJudgement = true;
            }
            else
            {
                if (bytes[0] != 0)
                {
                    ynJudgement = false;
                }
                else
                {
                    ynJudgement = true;
                }
            }
            return ynJudgement;
        }
        else
        {
            return true;
        }
    }
    #endregion

    #region 时间相关
    /// <summary>
    /// 转换时间的格式
    /// </summary>
    /// <returns></returns>
    public static int ColonTime(string info)
    {
        // Converts "h:m:s" to milliseconds. Missing or non-numeric parts count as 0 and parts
        // after the third are ignored. Example: "1:30:15" gives 3600000 + 1800000 + 15000 =
        // 5415000. Results past about 596 hours overflow int, and a null string throws on Split.
        int curint = 0;
        string[] _times = info.Split(':');

        int time_1 = 0;
        if (_times.Length > 0)
        {
            int.TryParse(_times[0], out time_1);
        }
        int time_2 = 0;
        if (_times.Length > 1)
        {
            int.TryParse(_times[1], out time_2);
        }
        int time_3 = 0;
        if (_times.Length > 2)
        {
            int.TryParse(_times[2], out time_3);
        }
        curint = time_1 * 60 * 60 * 1000 + time_2 * 60 * 1000 + time_3 * 1000;

        return curint;
    }


    //得到倒计时时间
    public static List<string> TimeString(int time)
    {
        // Splits a number of seconds into four strings: days, hours, minutes and seconds. Hours,
        // minutes and seconds are zero-padded to two digits; days appear unpadded when non-zero
        // and as "00" when zero. Example: 90061 gives ["1","01","01","01"] and 59 gives
        // ["00","00","00","59"]. Zero or negative input gives four "00".
        List<string> parts = new List<string>();
        if (time / (24 * 60 * 60) > 0)
        {
            string last = string.Empty;
            string days = (time / 3600 / 24).ToString();
            if (days.Length > 1)
            {
                last = days;
            }
            else
            {
                last += days;
            }
            parts.Add(last);
            time %= (24 * 60 * 60);
        }
        else
        {
            parts.Add("00");
        }
        if (time / (60 * 60) > 0)
        {
            string last = string.Empty;
            string hour = (time / 3600).ToString();
            if (hour.Length > 1)
            {
                last = hour;
            }
            else
            {
                last = "0";
                last += hour;
            }
            parts.Add(last);
            time %= 3600;
        }
        else
        {
            parts.Add("00");
        }
        if (time / 60 > 0)
        {
            string last = string.Empty;
            string minute = (time / 60).ToString();
            if (minute.Length > 1)
            {
                last = minute;
            }
            else
            {
                last = "0";
                last += minute;
            }
            parts.Add(last);
            time %= 60;
        }
        else
        {
            parts.Add("00");
        }
        if (time > 0)
        {
            string last = string.Empty;
            string seconds = time.ToString();
            if (seconds.Length > 1)
            {
                last = seconds;
            }
            else
            {
                last = "0";
                last += seconds;
            }
            parts.Add(last);
        }
        else
        {
            parts.Add("00");
        }
        return parts;
    }

    public static List<string> TimeString(float time)
    {
        List<string> parts = new List<string>();
        if (time / 3600 / 24 > 0)
        {
            parts.Add(((int)(time / 3600 / 24)).ToString());
            time %= 24 * 60 * 60;
        }
        if (time / 3600 > 0)
        {
            parts.Add(((int)(time / 3600)).ToString());
            time %= 3600;
        }
        if (time / 60 > 0)
        {
            parts.Add((time / 60).ToString());
            time %= 60;
        }
        parts.Add(((int)time).ToString());
        return parts;
    }


    /// <summary>
    /// 根据服务器时间计算时间
    /// </summary>
    //服务器时间是否已超过目标时间的间隔
    public static bool ServerMeetTime(long info)
    {
        // True once server time reaches info plus the fixed offset; the comparison includes
        // equality.
        bool isUpDay = false;
        if (Game.GetTimeManager().serverTime >= (info + 288000000000L))
        {
            isUpDay = true;
        }
        else
        {
            isUpDay = false;
        }
        return isUpDay;
    }

    public static System.DateTime SeverTimeCDate(long time)
    {
        // Shifts Unix seconds by the game's time-zone hours minus the device's UTC offset, then
        // adds the result to the epoch converted to device local time. The device offset cancels
        // out, so the DateTime fields read as wall-clock time in the game's zone. Example: game
        // zone 8 and device zone 0 give a shift of 28800 s, and time 0 reads as 08:00 on the epoch
        // day.
        double m_Time_Difference = Game.Instance().gameTimeZone * 3600 - GetCurTimeZoneUtcOffset();
        return System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0)).AddSeconds(time + m_Time_Difference);
    }

    public static double GetCurTimeZoneUtcOffset()
    {
        #region   获取本地时间到格林威治时间的偏移量
        // Takes the offset in force at the epoch rather than at the current date, matching the
        // epoch that SeverTimeCDate converts, so the two offsets cancel there.
        DateTime Cur_date = new DateTime(1970, 1, 1, 0, 0, 0);
        TimeSpan ts = TimeZone.CurrentTimeZone.GetUtcOffset(Cur_date);
        return ts.TotalSeconds;
        #endregion

    }


    //时间转换
    public static double TimeIntTypeTo(int time)
    {
        // Reads an int packed as yyyyMMdd and returns the seconds from the server date until that
        // date, less serverRemainTime. Inputs with fewer than eight digits return 0, and
        // characters after the eighth are ignored.
        char[] newTime = time.ToString().ToCharArray();
        if (newTime.Length > 7)
        {
            System.DateTime serverData = Game.GetTimeManager().serverDataTime();
            int year = int.Parse(newTime[0].ToString() + newTime[1].ToString() + newTime[2].ToString() + newTime[3].ToString());//取年;
            int month = int.Parse(newTime[4].ToString() + newTime[5].ToString());//取月
            int day = int.Parse(newTime[6].ToString() + newTime[7].ToString());//取日
            int days = 0;
            // Next-year branch: the days left in the current year counted from the day before
            // today, plus the days already passed in the target year. Example: server on month 12
            // day 31 and target month 1 day 1 give lastYear 0 + 31 - 30 = 1 and currentYear 0, so
            // 1 day.
            if (year > serverData.Year)
            {
                days = lastYear(serverData.Year, serverData.Month, serverData.Day - 1);
                days += currentYear(serverData.Year, month - 1, day - 1);
            }
            if (year < serverData.Year)
            {
                // A past year returns 0 right away, and so does an earlier month within the
                // server's year.
                return 0;
            }
            if (year == serverData.Year)
            {

                if (month > serverData.Month)
                {
                    // Later month in the same year. Example: server on month 1 day 30 and target
                    // month 2 day 2 give AllMonthDay(1,1) = 31, minus 29, plus 1 = 3 days.
                    days = lastMonthDay(serverData.Year, serverData.Month, month - 1, day - 1, serverData.Day - 1);
                }
                if (month == serverData.Month)
                {
                    // An earlier day within the same month gives a negative count, not 0.
                    days = day - serverData.Day;
                }
                if (month < serverData.Month)
                {
                    return 0;
                }
            }
            // The day count becomes seconds before serverRemainTime is subtracted.
            return DaySwitchSecond(days) - Game.GetTimeManager().serverRemainTime();
        }
        return 0;
    }


    //时间转换
    public static int TimeIntTypeToDay(int time)
    {
        // Same date parsing and day counting as TimeIntTypeTo, but returns the whole-day count
        // instead of seconds.
        char[] newTime = time.ToString().ToCharArray();
        if (newTime.Length > 7)
        {
            System.DateTime serverData = Game.GetTimeManager().serverDataTime();
            int year = int.Parse(newTime[0].ToString() + newTime[1].ToString() + newTime[2].ToString() + newTime[3].ToString());//取年;
            int month = int.Parse(newTime[4].ToString() + newTime[5].ToString());//取月
            int day = int.Parse(newTime[6].ToString() + newTime[7].ToString());//取日
            int days = 0;
            if (year > serverData.Year)
            {
                days = lastYear(serverData.Year, serverData.Month, serverData.Day - 1);
                days += currentYear(serverData.Year, month - 1, day - 1);
            }
            if (year < serverData.Year)
            {
                return 0;
            }
            if (year == serverData.Year)
            {

                if (month > serverData.Month)
                {
                    days = lastMonthDay(serverData.Year, serverData.Month, month - 1, day - 1, serverData.Day - 1);
                }
                if (month == serverData.Month)
                {
                    days = day - serverData.Day;
                }
                if (month < serverData.Month)
                {
                    return 0;
                }
            }
            return days;
        }
        return 0;
    }

    //day 转化成秒数
    private static double DaySwitchSecond(int day)
    {
        // The product is formed in int before it becomes a double, so day counts above 24855
        // overflow.
        double second = 0;
        second = day * 24 * 60 * 60;
        return second;
    }
    //去年份转化成天数
    private static int lastYear(int year, int month, int day)
    {
        // Counts days from the given day to the end of the year: the full months after month, plus
        // what is left of month after day days. Callers pass today's day minus one, so today is
        // counted.
        int days = 0;
        days = AllMonthDay(month + 1, 12, year);
        days += AllMonthDay(month, month, year) - day;
        return days;
    }
    //去年份转化成天数
    private static int currentYear(int year, int month, int day)
    {
        // Counts days from the start of the year: the full months 1 through month, plus day. Month
        // 0 adds no months.
        int days = 0;
        days = AllMonthDay(1, month, year);
        days += day;
        return days;
    }
    //同年不同月转化天数
    private static int lastMonthDay(int year, int lastMonth, int month, int day, int lastDay)
    {
        // Days from lastDay in lastMonth up to day in month+1: the full months from lastMonth
        // through month, minus the days already used in lastMonth, plus day.
        int days = 0;
        days = AllMonthDay(lastMonth, month, year) - lastDay;
        days += day;
        return days;
    }
    //年份闰年计算
    private static bool YearDayBissextile(int year)
    {
        // Gregorian rule: divisible by 4 but not by 100, or divisible by 400. Example: 1900 is not
        // a leap year and 2000 is.
        if (year % 4 == 0 && year % 100 != 0 || year % 400 == 0)
        {
            return true;
        }
        return false;
    }

    //求出两个月之间的所有天数
    private static int AllMonthDay(int startMonth, int endMonth, int year)
    {
        // The range includes both ends. A start after the end gives 0, and an endMonth above 12
        // makes the whole sum 0.
        int days = 0;
        if (endMonth <= 12)
        {
            for (int i = startMonth; i < endMonth + 1; i++)
            {
                days += MonthDay(year, i);
            }
        }
        return days;
    }
    //月份天数计算
    private static int MonthDay(int year, int month)
    {
        // Month numbers outside 1 to 12 give 0 days.
        switch (month)
        {
            case 1: return 31;
            case 2:
                {
                    if (YearDayBissextile(year))
                    {
                        return 29;
                    }
                    return 28;
                }
            case 3: return 31;
            case 4: return 30;
            case 5: return 31;
            case 6: return 30;
            case 7: return 31;
            case 8: return 31;
            case 9: return 30;
            case 10: return 31;
            case 11: return 30;
            case 12: return 31;
        }
        return 0;
    }

    public static double DataTimeInDelayedS(double servertime, List<int> day)
    {
        // The DateTime is in the game's zone, so Hour, Minute, Second and DayOfWeek below follow
        // that zone, not the device's.
        System.DateTime _date = new DateTime();
        _date = SeverTimeCDate((long)servertime);
        bool found = false;

        // dayStart is midnight of the game-zone day that servertime falls in. The loop moves it a
        // day at a time until the weekday is in day, where 0 is Sunday. An empty list returns
        // today's midnight. Values outside 0..6 never match, so the loop never ends.
        double dayStart = servertime - _date.Hour * 3600 - _date.Minute * 60 - _date.Second;

        while (!found)
        {
            if (day.Count > 0)
            {
                for (int k = 0; k < day.Count; k++)
                {
                    if (day[k] == (int)_date.DayOfWeek)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    // Each step adds one day to dayStart and works out the weekday again from the
                    // new value. Example: with list {1, 3} and servertime falling on a Saturday,
                    // two steps reach Monday's midnight.
                    _date = SeverTimeCDate((long)(dayStart += 24 * 60 * 60));
                }
            }
            else
            {
                found = true;
            }
        }
        // When today's weekday is in the list, the returned midnight is at or before servertime.
        return dayStart;
    }

    public static double DataTimeInDelayedS(double servertime, List<int> day, int optime)
    {
        System.DateTime _date = new DateTime();
        _date = SeverTimeCDate((long)servertime);
        bool found = false;
        // Same weekday search as the overload above, including its behavior on an empty list.
        double dayStart = servertime - _date.Hour * 3600 - _date.Minute * 60 - _date.Second;

        while (!found)
        {
            if (day.Count > 0)
            {
                for (int k = 0; k < day.Count; k++)
                {
                    if (day[k] == (int)_date.DayOfWeek)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    _date = SeverTimeCDate((long)(dayStart += 24 * 60 * 60));
                }
            }
            else
            {
                found = true;
            }
        }
        // Adds optime seconds to the chosen midnight. Example: optime 72000 on a matching day
        // gives that day's 20:00 in game-zone seconds, which can already be past when the match is
        // today.
        return (dayStart + (double)optime);
    }


    #endregion

    #region 物品表的得到消耗的物品的字典
    /// <summary>
    /// Returns the dictionary currently held; the next MountEquipContent call replaces it with a
    /// new one.
    /// </summary>
    public Dictionary<int, int> MountEquipItem
    {
        get { return consumeItem; }
    }

    public Dictionary<int, int> MountEquipMoney
    {
        get { return consumeMoney; }
    }
    /// <summary>
    /// New dictionaries on each call keep amounts from an earlier check from carrying over. Returns
    /// whether the recipe tree can cover count of tid.
    /// </summary>
    public bool MountEquipContent(int tid, int count)
    {
        consumeItem = new Dictionary<int, int>();
        consumeMoney = new Dictionary<int, int>();
        return JudgeMountEquip(tid, count, consumeItem, consumeMoney);
    }
    /// <summary>
    /// Works out the shortfall for tid from the bag, and when there is one, records the combine
    /// cost, takes what the bag holds and asks for the rest through the recipe's ingredients.
    /// Example: need 3 of A, bag holds 1, and A's recipe needs 2 of B with 5 B in the bag; the
    /// shortfall is 2, A records 1, B is asked for 4, records 4 and returns true.
    /// </summary>
    private bool JudgeMountEquip(int tid, int count, Dictionary<int, int> itemDic, Dictionary<int, int> moneyDic)
    {
        Item itemMode = DBStore.instance.getItem(tid);
        int count0 = 0;
        // An amount already recorded for this id by an earlier branch counts as taken from the
        // bag, so an ingredient shared by two branches is not treated as available twice.
        if (itemDic.ContainsKey(tid))
        {
            count0 = count - playerBagProxy.GetItemCountByID(tid) + itemDic[tid];
        }
        else
            count0 = count - playerBagProxy.GetItemCountByID(tid);
        if (count0 > 0)
        {
            // Each CombineCost entry is added to moneyDic with its listed count, summing when the
            // same currency shows up at several recipe levels.
            if (itemMode.CombineCost.Count != 0)
            {
                for (int i = 0; i < itemMode.CombineCost.Count; i++)
                {
                    if (moneyDic.ContainsKey(itemMode.CombineCost[i].id))
                    {
                        moneyDic[itemMode.CombineCost[i].id] += itemMode.CombineCost[i].count;
                    }
                    else
                        moneyDic.Add(itemMode.CombineCost[i].id, itemMode.CombineCost[i].count);

                }
            }
            // Records the bag's current stock of tid as used before going down into the
            // ingredients.
            if (itemDic.ContainsKey(tid))
            {
                itemDic[tid] += playerBagProxy.GetItemCountByID(tid);
            }
            else
                itemDic.Add(tid, playerBagProxy.GetItemCountByID(tid));
            // An item that is short and has no recipe cannot be made, so false comes back. Entries
            // already written to the dictionaries stay there, and the first failing ingredient
            // stops the loop before its siblings are checked.
            if (itemMode.CombineRequire.Count != 0)
            {
                for (int i = 0; i < itemMode.CombineRequire.Count; i++)
                {
                    // Example: a shortfall of 2 with a recipe needing 3 of item X asks for 6 of X.
                    // On the first sub-item that cannot be made, false is returned.
                    if (!JudgeMountEquip(itemMode.CombineRequire[i].id, count0 * itemMode.CombineRequire[i].count, itemDic, moneyDic))
                        return false;
                }
                return true;
            }
            else
                return false;
        }
        else
        {
            // The bag covers the need, so the full requested count is recorded, overwriting any
            // earlier amount for this id.
            if (itemDic.ContainsKey(tid))
            {
                itemDic[tid] = count;
            }
            else
                itemDic.Add(tid, count);
            return true;
        }
    }
    #endregion


    #region 鉴权码静态工具类（某个值是否是2的power次幂）
    /// <summary>
    /// n &amp; (n - 1) clears the lowest set bit, so a zero result means at most one bit is set. It
    /// is true for each power of two, and also for 0 and for long.MinValue, which is the sign bit
    /// alone. The callers below reject negatives in a separate check.
    /// </summary>
    public static bool IsBinPower(long n)
    {
        return (n & (n - 1)) == 0;
    }
    /// <summary>
    /// Computes 2^x through double, which is exact for x from 0 to 62. A negative x gives a
    /// fraction that casts to 0, and x of 63 or more does not fit in a long.
    /// </summary>
    public static long GetBinPower(int x)
    {
        //创建一个2的x次幂的二进制
        return (long)Math.Pow((Double)2, Double.Parse(x.ToString()));
    }

    public static string GetBin(long n)
    {
        // Base-2 text without leading zeros; negative values give the full 64-bit two's-complement
        // form. Example: 10 gives "1010".
        return Convert.ToString(n, 2);
    }

    public static long GenAuthCode(params long[] arr)
    {
        // ORs every flag into one code. Each flag must be a single bit between 0 and 2^62
        // inclusive; 0 passes both checks and adds nothing, and an empty call returns 0. The first
        // bad value throws and no code is returned. Example: GenAuthCode(1, 4, 8) gives 13, binary
        // 1101.
        if (arr == null)
        {
            throw new Exception("权限值数组不允许为空,Grass.BinAuth.GenAuthCode()");
        }

        long code = 0;
        arr.ToList().ForEach(x =>
        {
            if (!IsBinPower(x))
            {
                throw new Exception(String.Format("值 {0} 为无效的鉴权码不是2的幂级", x));
            }
            if (x < 0 || x > 4611686018427387904)//(2^62)
            {
                throw new Exception(String.Format("鉴权值 {0} 应大于 0 小于 4611686018427387904", x));
            }

            code |= x;
        }
        );
        return code;
    }


    /// <summary>
    /// Sets the flag's bit, so adding a flag that is already present leaves the code unchanged.
    /// authCode itself is not checked. Example: AddAuth(5, 2) gives 7.
    /// </summary>
    public static long AddAuth(long authCode, long auth)
    {
        if (!IsBinPower(auth))
        {
            throw new Exception(String.Format("值 {0} 为无效的鉴权码不是2的幂级", auth));
        }
        if (auth < 0 || auth > 4611686018427387904)//(2^62)
        {
            throw new Exception(String.Format("鉴权值 {0} 应大于 0 小于 4611686018427387904", auth));
        }
        long newAuthCode = (authCode | auth);
        return newAuthCode;

    }

    /// <summary>
    /// Clears the flag's bit with AND-NOT, so removing an absent flag changes nothing. Example:
    /// RemoveAuth(7, 2) gives 5.
    /// </summary>
    public static long RemoveAuth(long authCode, long auth)
    {
        if (!IsBinPower(auth))
        {
            throw new Exception(String.Format("值 {0} 为无效的鉴权码不是2的幂级", auth));
        }
        if (auth < 0 || auth > 4611686018427387904)//(2^62)
        {
            throw new Exception(String.Format("鉴权值 {0} 应大于 0 小于 4611686018427387904", auth));
        }
        long newAuthCode = (authCode & ~auth);
        return newAuthCode;

    }

    /// <summary>
    /// 是否拥有某个权限
    /// </summary>
    /// <param name="authCode"></param>
    /// <param name="auth"></param>
    /// <returns></returns>
    public static bool IsHasAuth(long authCode, long auth)
    {
        // A flag that is not a power of two throws before the sign test. Then a non-positive code
        // or flag returns false, so a flag of 0 is never reported as held, nor is anything in a
        // code with the sign bit set. Example: IsHasAuth(13, 4) gives true and IsHasAuth(13, 2)
        // gives false.
        if (!IsBinPower(auth))
        {
            throw new Exception(String.Format("值 {0} 为无效的鉴权码不是2的幂级", auth));
        }
        if (authCode <= 0 || auth <= 0 )
        {
            return false;
        }
        return auth == (authCode & auth);
    }
    #endregion

    #region 宝物相关
    /// <summary>
    /// 判断，系统开启宝物的界面的显示位置
    /// </summary>
    /// <param name="type">当前页面的type</param>
    /// <param name="pos">宝物的位置slot</param>
    /// <returns></returns>
    public static bool ISArtifactOps(int type, int pos)
    {
        // True only when the slot's configured Type equals the page type passed in.
        bool ok = false;

        ArtifactSlot slotMod = DBStore.instance.getArtifactSlot(pos);
        if (slotMod.Type == type)
        {
            ok = true;
        }
        else
        {
            ok = false;
        }
        return ok;
    }

    /// <summary>
    /// 判断，武将是不是满足宝物的使用条件
    /// </summary>
    /// <param name="artifactId"></param>
    /// <param name="herotype"></param>
    /// <returns></returns>
    public static bool IsArtifactHero(int artifactId, int herotype)
    {
        // False for an unknown artifact id and for an empty Career list, so an empty list means no
        // hero qualifies. Otherwise the hero type must appear in the list.
        Artifact artifact = DBStore.instance.getArtifact(artifactId);
        if (artifact != null && artifact.Career.Count > 0 && artifact.Career.Contains(herotype))
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// 战马属性判断返回显示文本
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string PropertyValueText(int propertyID, int propertyValue)
    {
        // The RoleBase row holds a comma-separated list of property ids shown as percentages. It
        // is read and parsed again on each call, and a non-numeric entry makes int.Parse throw.
        string[] percentIds = DBStore.instance.getRoleBase(196).Value.Split(',');
        List<int> percentageManner = new List<int>();
        for (int i = 0; i < percentIds.Length; i++)
        {
            percentageManner.Add(int.Parse(percentIds[i]));
        }

        if (percentageManner.Contains(propertyID))
        {
            // Percentage ids show the raw value followed by value / 1000 to one decimal, in
            // literal brackets. Example: 1500 gives "[b][148a1c]1500[-][88685e][1.5%][-]". Zero or
            // negative values show 0 in both places.
            if (propertyValue > 0)
            {
                return (string.Format("[b][148a1c]{0}[-][88685e][{1}%][-]", propertyValue, string.Format("{0:f1}", propertyValue / 1000f)));
            }
            else
            {
                return (string.Format("[b][148a1c]{0}[-][88685e][{1}%][-]", 0, 0));
            }
        }
        else
        {
            return (string.Format("[b][148a1c]{0}[-]", propertyValue));
        }       
    }

    /// <summary>
    /// 武将成长（统帅、武力、智力、防御系数）=基础*系数
    /// </summary>
    /// <param name="id">属性类型</param>
    /// <param name="growValue">属性值</param>
    /// <returns></returns>
    public static float ShowPropertyGrowLabel(HeroProperty id, int growValue)
    {
        // Each growth property multiplies by HeroBase rows 1 to 5 in enum order. A missing row
        // returns the unscaled value, and a non-growth property returns 0. Example: ATKGrowth 40
        // with row 2 at 1.5 gives 60.
        switch (id)
        {           
            case HeroProperty.HPGrowth:
                if (DBStore.instance.getHeroBase(1) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(1).Value;
                }
                return growValue;            
            case HeroProperty.ATKGrowth:
                if (DBStore.instance.getHeroBase(2) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(2).Value;
                }
                return growValue;
            case HeroProperty.DEFGrowth:
                if (DBStore.instance.getHeroBase(3) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(3).Value;
                }
                return growValue;
            case HeroProperty.MATKGrowth:
                if (DBStore.instance.getHeroBase(4) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(4).Value;
                }
                return growValue;
            case HeroProperty.MDEFGrowth:
                if (DBStore.instance.getHeroBase(5) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(5).Value;
                }
                return growValue;
            default:
                return 0;
         }
    }

    #region 武将培养

    /// <summary>
    /// 武将培养部位图片
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private static Dictionary<HeroEquip.EquipPos, string> HeroEquipSortDic = new Dictionary<HeroEquip.EquipPos, string>()
    {
        {HeroEquip.EquipPos.BH,"Sanguo_UI_BGeneral_Baihu"},
        {HeroEquip.EquipPos.GC,"Sanguo_UI_BGeneral_Gouchen"},
        {HeroEquip.EquipPos.QL,"Sanguo_UI_BGeneral_LONG"},
        {HeroEquip.EquipPos.TS,"Sanguo_UI_BGeneral_Tengshe"},
        {HeroEquip.EquipPos.XW,"Sanguo_UI_BGeneral_Xuanwu"},
        {HeroEquip.EquipPos.ZQ,"Sanguo_UI_BGeneral_Zhuque"}
    };

    /// <summary>
    /// 武将的装备和技能
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static string HeroEquipPosSpr(int pos)
    {
        // A position with no entry gives string.Empty, unlike the list lookups above, which give
        // an empty list.
        if (HeroEquipSortDic.ContainsKey((HeroEquip.EquipPos)pos))
        {
            return HeroEquipSortDic[(HeroEquip.EquipPos)pos];
        }
        return string.Empty;
    }
    #endregion

    #region
    /// <summary>
    /// 判断武将的进阶次数
    /// </summary>
    /// <param name="heroEvolutionID"></param>
    /// <returns></returns>
    public static int HeroEvolutionID(uint evolutionID)
    {
        // Returns 0 when the evolution id has no row, so 0 covers both a missing row and evolution
        // level 0.
        HeroEvolution evolutionDB = DBStore.instance.getHeroEvolution((int)evolutionID);
        if (evolutionDB != null)
        {
            return evolutionDB.EvolutionLv;
        }
        return 0;
    }
    // 新界面的系统开启  reload  只管玩家等级
    public static bool PlayerLevelSatisfy(UpdateSytemType moduleID)
    {
        // Returns true when the player's level has reached the module's unlock level and false for
        // modules not listed. Each threshold comes from its own config table in that table's
        // stored form: numeric fields are used directly, string Value is run through int.Parse
        // (which throws on non-numeric text), and array Value uses its first element. Example:
        // threshold 30 gives true at level 30 and false at 29.
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int playerLevel = proxy.level;
        switch (moduleID)
        {
            //武将
            case UpdateSytemType.UP_HERO:
                if (DBStore.instance.getFunctionOpen(19).OpenLevel > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_EQUIP://培养
                if (DBStore.instance.getHeroBase(43).Value > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_HERO_SKILL://战法
                if (DBStore.instance.getHeroBase(44).Value > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_HERO_EVOLUTION://进阶
                if (DBStore.instance.getEquipBase(26).Value > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_EQUIP_FORGE:
                if (DBStore.instance.getEquipBase(11).Value > playerLevel)
                {
                    return false;
                }
                return true;
            //新装备系统
            case UpdateSytemType.UP_NEWEQUIP:
            // The three new-equipment modules fall through to one shared threshold.
            case UpdateSytemType.UP_NEWEQUIP_INTENSIFY:
            case UpdateSytemType.UP_NEWEQUIP_EQUIP:
                if (int.Parse(DBStore.instance.getRoleBase(161).Value) > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_NEWEQUIP_STAR:
                if (int.Parse(DBStore.instance.getRoleBase(162).Value) > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_NEWEQUIP_GEM:
                if (DBStore.instance.getEquipBase(13).Value > playerLevel)
                {
                    return false;
                }
                return true;
                //武将升星
            case UpdateSytemType.UP_HERO_STAR:
                if (DBStore.instance.getHeroBase(45).Value > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_HERO_LEVEL:
                if (DBStore.instance.getHeroBase(22).Value > playerLevel)
                {
                    return false;
                }
                return true;
            //武将相关按钮
            case UpdateSytemType.UI_FRIEND:
                if (int.Parse(DBStore.instance.getRoleBase(206).Value) > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_RELICS:
                if (int.Parse(DBStore.instance.getCampBase(150).Value) > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_MINE:
                if (DBStore.instance.getMineBase(1).Value[0] > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_APPOINT:
                if (int.Parse(DBStore.instance.getOfficeBase(1).Value) > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HERO_TALENT:
                if (DBStore.instance.getTalentBase(1).Value1 > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_ACTIVITY:
                if (DBStore.instance.getFunctionOpen(10).OpenLevel > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_EMBATTLE_PROMPT:
                if (int.Parse(DBStore.instance.getRoleBase(231).Value) > playerLevel)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HERO_OFFICE:
                if (int.Parse(DBStore.instance.getOfficeBase(1).Value) > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_TEAMBATTLE:
                if (DBStore.instance.getParameters(7).Value[0] > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HEROSOUL:
                if (int.Parse(DBStore.instance.getRoleBase(232).Value) > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_TOPMATCH:
                if (DBStore.instance.getParameters(40).Value[0] > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_WORLDBOSS:
                if (DBStore.instance.getWorldBossBase(14).Value[0] > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_GUILD_INVADE:
                if (DBStore.instance.getBarbarianBase(15).Value[0] > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HERO_ARMS:
                if (int.Parse(DBStore.instance.getRoleBase(238).Value) > proxy.level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HERO_RECRUIT:
                if (int.Parse(DBStore.instance.getRoleBase(239).Value) > proxy.level)
                {
                    return false;
                }
                return true;
            default:
                return false;
        }
    }

    public static bool ShowModuleHeroLevelISOpen(UpdateSytemType moduleID, int heroLevel)
    {
        // Mixes hero-level and player-level checks. Evolution, forge and hero-star open when the
        // hero level reaches a threshold. Skill and the three new-equipment cases also need the
        // player level below HeroBase row 47, so they are true only inside a window. Example: hero
        // level 20 against threshold 15 with row 47 at 50 gives true for player level 40 and false
        // for 50. Unlisted modules give false.
        int hl = heroLevel;
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        switch (moduleID)
        {
            case UpdateSytemType.UP_HERO_EVOLUTION:
                if (DBStore.instance.getEquipBase(27).Value > hl)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_EQUIP_FORGE:
                if (DBStore.instance.getEquipBase(25).Value > hl)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_HERO_SKILL:
                // True only when hero level is at least row 44, player level is below row 47, and
                // SytemBtnType finds player level at least row 48.
                if (DBStore.instance.getHeroBase(44).Value <= hl && DBStore.instance.getHeroBase(47).Value > proxy.level && SytemBtnType(moduleID))
                {
                    return true;
                }
                return false;
            case UpdateSytemType.UP_NEWEQUIP_EQUIP:
                if (int.Parse(DBStore.instance.getRoleBase(219).Value) <= hl && DBStore.instance.getHeroBase(47).Value > proxy.level)
                {
                    return true;
                }
                return false;
            case UpdateSytemType.UP_NEWEQUIP_INTENSIFY:
                if (int.Parse(DBStore.instance.getRoleBase(219).Value) <= hl && DBStore.instance.getHeroBase(47).Value > proxy.level)
                {
                    return true;
                }
                return false;
            case UpdateSytemType.UP_NEWEQUIP_STAR:
                if (int.Parse(DBStore.instance.getRoleBase(219).Value) <= hl && DBStore.instance.getHeroBase(47).Value > proxy.level)
                {
                    return true;
                }
                return false;
            case UpdateSytemType.UP_HERO_STAR:
                if (DBStore.instance.getHeroBase(41).Value > hl)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UP_HERO_LEVEL:
                // This case ignores hero level and tests only the player level, against row 22 and
                // row 47.
                if (DBStore.instance.getHeroBase(22).Value <= proxy.level && DBStore.instance.getHeroBase(47).Value > proxy.level)
                {
                    return true;
                }
                return false;
            case UpdateSytemType.UI_HERO_ARMS:
                if (int.Parse(DBStore.instance.getRoleBase(241).Value) <= proxy.level)
                {
                    return true;
                }
                return false;
            default:
                return false;
        }
    }


    public static bool SytemBtnType(UpdateSytemType moduleID)
    {
        // Only UP_HERO_SKILL has a rule here: true once the player level reaches HeroBase row 48.
        // Every other module falls through to false.
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int playerLevel = proxy.level;
        switch (moduleID)
        {
            case UpdateSytemType.UP_HERO_SKILL://战法
                if (DBStore.instance.getHeroBase(48).Value <= playerLevel)
                {
                    return true;
                }
                break;
        }
        return false;
    }

    #endregion

    #region 编阵最大上阵数
    public static int FormMax()
    {
        // Walks FormDic in enumeration order and keeps the FormNum of the last entry whose
        // RoleLevel the player has reached, stopping at the first entry above that level. This
        // relies on entries enumerating in ascending RoleLevel. Example: entries (1→2), (10→3),
        // (20→5) at level 15 give 3; below the first entry's level the result is 0.
        int maxNUm = 0;
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        foreach (var item in DBStore.instance.FormDic())
        {
            if (proxy.level < item.Value.RoleLevel)
            {
                break;
            }
            maxNUm = item.Value.FormNum;
        }
        return maxNUm;
    }
    #endregion

    #region 日志输出
    public static void Log(object message)
    {
         UnityEngine.Debug.Log(message);
    }
    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }
    public static void LogException(Exception exception)
    {
        UnityEngine.Debug.LogException(exception);
    }
    public static void LogWarning(object message)
    {
        UnityEngine.Debug.LogWarning(message);
    }
    /// <summary>
    /// message.ToString() is called before anything is written, so a null message throws
    /// NullReferenceException.
    /// </summary>
    public static void LogText(object message,string path = @"\debug.txt")
    {
        WriteText(Path + path, message.ToString());
    }

    public static string Path
    {
        get
        {
            return "";
        }
    }
    /// <summary>
    /// 保存数据
    /// </summary>
    /// <param name="path"></param>
    /// <param name="text"></param>
    public static void WriteText(string path, string text)
    {
    }
    #endregion
}
