/*
 * Serves typed rows of the game's configuration tables by integer id. Each table has its own
 * dictionary, which is filled the first time that table is asked for. LoadCommon fills a table
 * from an XML file row by row: it sets properties by reflection and keys each row by the property
 * whose ProtoMember tag is 1. LoadXMLData deserializes a list out of the shared dbBytes blob, and
 * GenDicFromList can then index such a list by the same tag-1 rule. InitDicDic builds a two-level
 * index over a dictionary that is already filled, and StringSplitIDCountListValue turns id:count
 * text into IDCount entries for LoadCommon.
 */
namespace SanGuo.DB
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Security;
    using UnityEngine;

    public partial class DBStore
    {
        /// <summary>
        /// The whole serialized database blob. LoadXMLData reads it from the shared instance and
        /// copies each table's bytes out of it using the offset and size recorded for that table.
        /// </summary>
        public byte[] dbBytes = null;

        /// <summary>
        /// Lazy lookup: when the tower dictionary is empty, LoadTower runs first, and then the id
        /// is looked up. Every getter in this file follows the same steps, each with its own
        /// dictionary and loader.
        /// </summary>
        public Tower getTower(int id)
        {
            Tower item = null;
            // Emptiness is the only load trigger. A table that is still empty after loading is
            // therefore loaded again on every call.
            if (this.mTowerDic.Count == 0)
            {
                this.LoadTower();
            }
            // When the id is missing, TryGetValue leaves item null. The warning is then logged and
            // null is returned, so callers have to handle a null result.
            this.mTowerDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Tower", id));
            }
            return item;
        }

        public TowerAward getTowerAward(int id)
        {
            TowerAward item = null;
            if (this.mTowerAwardDic.Count == 0)
            {
                this.LoadTowerAward();
            }
            this.mTowerAwardDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in TowerAward", id));
            }
            return item;
        }

        public TowerNormalAward getTowerNormalAward(int id)
        {
            TowerNormalAward item = null;
            if (this.mTowerNormalAwardDic.Count == 0)
            {
                this.LoadTowerNormalAward();
            }
            this.mTowerNormalAwardDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in TowerNormalAward", id));
            }
            return item;
        }

        public TrialBase getTrialBase(int id)
        {
            TrialBase item = null;
            if (this.mTrialBaseDic.Count == 0)
            {
                this.LoadTrialBase();
            }
            this.mTrialBaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in TrialBase", id));
            }
            return item;
        }

        public TrialRebornCost getTrialRebornCost(int id)
        {
            TrialRebornCost item = null;
            if (this.mTrialRebornCostDic.Count == 0)
            {
                this.LoadTrialRebornCost();
            }
            this.mTrialRebornCostDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in TrialRebornCost", id));
            }
            return item;
        }

        public Trialmove getTrialmove(int id)
        {
            Trialmove item = null;
            if (this.mTrialmoveDic.Count == 0)
            {
                this.LoadTrialmove();
            }
            this.mTrialmoveDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Trialmove", id));
            }
            return item;
        }

        public Upgrade getUpgrade(int id)
        {
            Upgrade item = null;
            if (this.mUpgradeDic.Count == 0)
            {
                this.LoadUpgrade();
            }
            this.mUpgradeDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Upgrade", id));
            }
            return item;
        }

        public Vip getVip(int id)
        {
            Vip item = null;
            if (this.mVipDic.Count == 0)
            {
                this.LoadVip();
            }
            this.mVipDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Vip", id));
            }
            return item;
        }

        public VipBase getVipBase(int id)
        {
            VipBase item = null;
            if (this.mVipBaseDic.Count == 0)
            {
                this.LoadVipBase();
            }
            this.mVipBaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in VipBase", id));
            }
            return item;
        }

        public VipCount getVipCount(int id)
        {
            VipCount item = null;
            if (this.mVipCountDic.Count == 0)
            {
                this.LoadVipCount();
            }
            this.mVipCountDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in VipCount", id));
            }
            return item;
        }

        public VipGift getVipGift(int id)
        {
            VipGift item = null;
            if (this.mVipGiftDic.Count == 0)
            {
                this.LoadVipGift();
            }
            this.mVipGiftDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in VipGift", id));
            }
            return item;
        }

        public VipMounts getVipMounts(int id)
        {
            VipMounts item = null;
            if (this.mVipMountsDic.Count == 0)
            {
                this.LoadVipMounts();
            }
            this.mVipMountsDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in VipMounts", id));
            }
            return item;
        }

        public VipShow getVipShow(int id)
        {
            VipShow item = null;
            if (this.mVipShowDic.Count == 0)
            {
                this.LoadVipShow();
            }
            this.mVipShowDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in VipShow", id));
            }
            return item;
        }

        public Weather getWeather(int id)
        {
            Weather item = null;
            if (this.mWeatherDic.Count == 0)
            {
                this.LoadWeather();
            }
            this.mWeatherDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Weather", id));
            }
            return item;
        }

        public WorldBoss getWorldBoss(int id)
        {
            WorldBoss item = null;
            if (this.mWorldBossDic.Count == 0)
            {
                this.LoadWorldBoss();
            }
            this.mWorldBossDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in WorldBoss", id));
            }
            return item;
        }

        public WorldBossBase getWorldBossBase(int id)
        {
            WorldBossBase item = null;
            if (this.mWorldBossBaseDic.Count == 0)
            {
                this.LoadWorldBossBase();
            }
            this.mWorldBossBaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossBase", id));
            }
            return item;
        }

        public WorldBossCity getWorldBossCity(int id)
        {
            WorldBossCity item = null;
            if (this.mWorldBossCityDic.Count == 0)
            {
                this.LoadWorldBossCity();
            }
            this.mWorldBossCityDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossCity", id));
            }
            return item;
        }

        public WorldBossLevel getWorldBossLevel(int id)
        {
            WorldBossLevel item = null;
            if (this.mWorldBossLevelDic.Count == 0)
            {
                this.LoadWorldBossLevel();
            }
            this.mWorldBossLevelDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossLevel", id));
            }
            return item;
        }

        public WorldBossLevelRewardShow getWorldBossLevelRewardShow(int id)
        {
            WorldBossLevelRewardShow item = null;
            if (this.mWorldBossLevelRewardShowDic.Count == 0)
            {
                this.LoadWorldBossLevelRewardShow();
            }
            this.mWorldBossLevelRewardShowDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossLevelRewardShow", id));
            }
            return item;
        }

        public WorldBossRankReward getWorldBossRankReward(int id)
        {
            WorldBossRankReward item = null;
            if (this.mWorldBossRankRewardDic.Count == 0)
            {
                this.LoadWorldBossRankReward();
            }
            this.mWorldBossRankRewardDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in WorldBossRankReward", id));
            }
            return item;
        }

        /// <summary>
        /// Same lazy lookup as the getters above. The lower-case type and member names are used as
        /// they stand.
        /// </summary>
        public relics getrelics(int id)
        {
            relics item = null;
            if (this.mrelicsDic.Count == 0)
            {
                this.Loadrelics();
            }
            this.mrelicsDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in relics", id));
            }
            return item;
        }

        /// <summary>
        /// Indexes an existing list into dic by the value of the item type's tag-1 property. Unlike
        /// LoadCommon, this scan does not stop at the first match, so if several properties carry
        /// tag 1, the last one found becomes the key. Returns true whenever it finishes, including
        /// when no key property exists and dic is left unchanged.
        /// </summary>
        protected bool GenDicFromList<T1, T2>(Dictionary<T1, T2> dic, List<T2> list, Type itemType)
        {
            int i;
            PropertyInfo[] properties = itemType.GetProperties();
            PropertyInfo keyProperty = null;
            // Precondition: every public property of itemType carries a ProtoMember attribute,
            // because element 0 of the attribute array is read directly.
            for (i = 0; i < properties.Length; i++)
            {
                PropertyInfo property = properties[i];
                object[] customAttributes = property.GetCustomAttributes(typeof(ProtoBuf.ProtoMemberAttribute), false);
                ProtoBuf.ProtoMemberAttribute attribute = (ProtoBuf.ProtoMemberAttribute) customAttributes[0];
                if (attribute == null)
                {
                    UnityEngine.Debug.Log("protoMember == null");
                }
                else
                {
                    if (attribute.Tag == 1)
                    {
                        keyProperty = property;
                    }
                }
            }
            // The try wraps the whole loop. An exception on one row, such as a key that does not
            // cast to T1, stops indexing for that row and every row after it, while rows already
            // added stay in dic.
            try
            {
                if (keyProperty != null)
                {
                    for (i = 0; i < list.Count; i++)
                    {
                        MethodInfo getMethod = keyProperty.GetGetMethod();
                        T1 key = (T1) getMethod.Invoke(list[i], null);
                        // When keys are duplicated, the first row in list order wins. Later rows
                        // with the same key are left out of dic but remain in list.
                        if (!dic.ContainsKey(key))
                        {
                            dic.Add(key, list[i]);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Only the exception message is logged, without the row that caused it.
                UnityEngine.Debug.LogError(exception.Message);
            }
            return true;
        }

        /// <summary>
        /// Parses an XML table into list and indexes it by its tag-1 property. Returns false only
        /// when the file is not found; row-level problems are logged and loading continues.
        /// </summary>
        protected bool LoadCommon<T1, T2>(string file, Dictionary<T1, T2> dic, List<T2> list, Type itemType)
        {
            int i;
            SecurityElement rootElement = CXmlRead.GetRootElement(file);
            int rowNumber = 0;
            if (rootElement == null)
            {
                UnityEngine.Debug.Log("config xml file=" + file + " not find");
                return false;
            }
            // The same properties array drives both the key search and the per-row parsing. Every
            // public property of itemType is therefore read from the row attribute that has
            // exactly its name.
            PropertyInfo[] properties = itemType.GetProperties();
            PropertyInfo keyProperty = null;
            for (i = 0; i < properties.Length; i++)
            {
                PropertyInfo property = properties[i];
                object[] customAttributes = property.GetCustomAttributes(typeof(ProtoBuf.ProtoMemberAttribute), false);
                ProtoBuf.ProtoMemberAttribute attribute = (ProtoBuf.ProtoMemberAttribute) customAttributes[0];
                if (attribute == null)
                {
                    UnityEngine.Debug.Log("protoMember == null");
                }
                else
                {
                    // The loop stops at the first tag-1 property, and that property supplies the
                    // dictionary key for every row of this file.
                    if (attribute.Tag == 1)
                    {
                        keyProperty = property;
                        break;
                    }
                }
            }
            for (i = 0; i < rootElement.Children.Count; i++)
            {
                SecurityElement child = (SecurityElement) rootElement.Children[i];
                // Only children named "row" become items. rowNumber is the 1-based row count used in log
                // messages.
                if (child.Tag == "row")
                {
                    rowNumber++;
                    // Each row gets a new instance from the parameterless constructor. Properties
                    // whose attribute is missing or empty keep whatever value that constructor
                    // gives them.
                    object item = Activator.CreateInstance(itemType);
                    for (int j = 0; j < properties.Length; j++)
                    {
                        bool parsed;
                        PropertyInfo property = properties[j];
                        string value = child.Attribute(property.Name);
                        if ((value != string.Empty) && (value != null))
                        {
                            // Types are matched by full name, so only int, float, string,
                            // List<float>, List<int>, List<string> and List<IDCount> are filled. A
                            // property of any other type with a non-empty attribute is skipped
                            // without the format log.
                            if (property.PropertyType.FullName.Equals(typeof(int).FullName))
                            {
                                int intValue = 0;
                                // Hex text is parsed in base 16, so "0x1F" becomes 31. The prefix
                                // test runs on lower-cased text, so "0X1F" takes this route too.
                                if (value.ToLower().StartsWith("0x"))
                                {
                                    intValue = Convert.ToInt32(value, 0x10);
                                }
                                else if (string.Compare(value.ToLower(), "null") != 0)
                                {
                                    parsed = int.TryParse(value, out intValue);
                                    // On failure intValue stays 0 and the row is still kept. The
                                    // text "null" also gives 0, without a log.
                                    if (!parsed)
                                    {
                                        UnityEngine.Debug.Log(string.Concat(new object[] { "wrong config xml format file=", file, "key=", property.Name, "  row=", rowNumber }));
                                    }
                                }
                                MethodInfo setMethod = property.GetSetMethod();
                                setMethod.Invoke(item, new object[] { intValue });
                            }
                            if (property.PropertyType.FullName.Equals(typeof(float).FullName))
                            {
                                float floatValue = 0f;
                                // Parsing uses the invariant culture with thousands separators
                                // allowed, so "1,234.5" reads as 1234.5 whatever the device
                                // locale. A failed parse stores 0 and writes no log.
                                parsed = float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out floatValue);
                                MethodInfo setMethod = property.GetSetMethod();
                                setMethod.Invoke(item, new object[] { floatValue });
                            }
                            if (property.PropertyType.FullName.Equals(typeof(List<float>).FullName))
                            {
                                // List properties are filled in place through their getters and
                                // are never set, so they depend on the list instance the new item
                                // already holds. The text "null" leaves the list as it is.
                                MethodInfo getMethod = property.GetGetMethod();
                                List<float> propertyValueList = (List<float>) getMethod.Invoke(item, null);
                                if (string.Compare(value.ToLower(), "null") != 0)
                                {
                                    CommonFunc.StringSplitListValue<float>(value, propertyValueList, ',');
                                }
                            }
                            if (property.PropertyType.FullName.Equals(typeof(string).FullName))
                            {
                                // The text "null", in any letter case, is stored as an empty
                                // string.
                                if (string.Compare(value.ToLower(), "null") == 0)
                                {
                                    value = string.Empty;
                                }
                                MethodInfo setMethod = property.GetSetMethod();
                                setMethod.Invoke(item, new object[] { value });
                            }
                            if (property.PropertyType.FullName.Equals(typeof(List<int>).FullName))
                            {
                                MethodInfo getMethod = property.GetGetMethod();
                                List<int> intValues = (List<int>) getMethod.Invoke(item, null);
                                if (string.Compare(value.ToLower(), "null") != 0)
                                {
                                    CommonFunc.StringSplitListValue<int>(value, intValues, ',');
                                }
                            }
                            if (property.PropertyType.FullName.Equals(typeof(List<string>).FullName))
                            {
                                MethodInfo getMethod = property.GetGetMethod();
                                List<string> stringValues = (List<string>) getMethod.Invoke(item, null);
                                if (string.Compare(value.ToLower(), "null") != 0)
                                {
                                    CommonFunc.StringSplitListValue<string>(value, stringValues, ',');
                                }
                            }
                            if (property.PropertyType.FullName.Equals(typeof(List<IDCount>).FullName))
                            {
                                MethodInfo getMethod = property.GetGetMethod();
                                List<IDCount> values = (List<IDCount>) getMethod.Invoke(item, null);
                                if (string.Compare(value.ToLower(), "null") != 0)
                                {
                                    // IDCount lists go through the id:count parser further down in
                                    // this file.
                                    StringSplitIDCountListValue(value, values);
                                }
                            }
                            // Any non-empty value skips the format log below. Only a missing or
                            // empty attribute reaches it.
                            continue;
                        }
                        UnityEngine.Debug.Log(string.Concat(new object[] { "wrong config xml format file=", file, " key=", property.Name, "  row=", rowNumber }));
                    }
                    // The row is added to list before its key is read. A row whose key fails the
                    // cast to T1 therefore stays in list but is absent from dic; the exception is
                    // logged and the next row is processed.
                    try
                    {
                        list.Add((T2) item);
                        if (keyProperty != null)
                        {
                            MethodInfo getMethod = keyProperty.GetGetMethod();
                            T1 key = (T1) getMethod.Invoke(item, null);
                            // With duplicate keys, dic keeps the first row in file order, while
                            // list keeps every row.
                            if (!dic.ContainsKey(key))
                            {
                                dic.Add(key, (T2) item);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        UnityEngine.Debug.LogError(exception.Message);
                    }
                }
            }
            rootElement = null;
            return true;
        }

        /// <summary>
        /// Appends one IDCount for each comma-separated entry of val, where each entry is an id and
        /// a count split by a space or a colon. For example, "1001:5,0x3E9 2" adds (1001, 5) and
        /// (1001, 2), since ids may be hex. An empty val or the single text "0" adds nothing.
        /// </summary>
        public static void StringSplitIDCountListValue(string val, List<IDCount> values)
        {
            if (val.Length > 0)
            {
                if (val == "0")
                {
                    return;
                }
                List<string> list = new List<string>();
                CommonFunc.StringSplitListValue<string>(val, list, ',');
                for (int i = 0; i < list.Count; i++)
                {
                    string[] parts = list[i].Split(new char[] { ' ', ':' });
                    // Entries that do not split into exactly two parts are dropped without a log:
                    // "1001" gives one part, and "1001:5:2" or "1001 :5" give three.
                    if (parts.Length == 2)
                    {
                        try
                        {
                            IDCount item = new IDCount();
                            if (parts[0].ToLower().StartsWith("0x"))
                            {
                                item.id = Convert.ToInt32(parts[0], 0x10);
                            }
                            else
                            {
                                item.id = int.Parse(parts[0]);
                            }
                            item.count = int.Parse(parts[1]);
                            values.Add(item);
                            continue;
                        }
                        catch (Exception)
                        {
                            // A part that fails to parse logs the whole input string, and only
                            // that entry is skipped. Entries added before it stay in values.
                            UnityEngine.Debug.LogError(val);
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds outDic[a][b] = item for every value in dic, where a and b are the values of the
        /// properties named strKey1 and strKey2, both cast to T1. For example, items with pairs (3,
        /// 2) and (3, 5) land in outDic[3] under keys 2 and 5. If either property name is not
        /// found, outDic is left unchanged; the method returns true whenever it finishes.
        /// </summary>
        private bool InitDicDic<T1, T2>(string strKey1, string strKey2, Dictionary<T1, T2> dic, Dictionary<T1, Dictionary<T1, T2>> outDic)
        {
            Type type = typeof(T2);
            if (dic.Values != null)
            {
                PropertyInfo[] properties = type.GetProperties();
                PropertyInfo keyProperty = null;
                PropertyInfo innerKeyProperty = null;
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo property = properties[i];
                    if (property.Name == strKey1)
                    {
                        keyProperty = property;
                    }
                    if (property.Name == strKey2)
                    {
                        innerKeyProperty = property;
                    }
                }
                if ((keyProperty != null) && (innerKeyProperty != null))
                {
                    foreach (T2 item in dic.Values)
                    {
                        T1 key = (T1) keyProperty.GetValue(item, null);
                        T1 innerKey = (T1) innerKeyProperty.GetValue(item, null);
                        if (!outDic.ContainsKey(key))
                        {
                            outDic.Add(key, new Dictionary<T1, T2>());
                        }
                        // When two items share both keys, the one seen first in dic.Values order
                        // is kept.
                        if (!outDic[key].ContainsKey(innerKey))
                        {
                            outDic[key].Add(innerKey, item);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the Z_DBTemp folder under Application.dataPath and creates it first if it is
        /// absent, so callers can write into the returned path straight away.
        /// </summary>
        public string CheckDBTempDir()
        {
            string path = Application.dataPath + "/Z_DBTemp";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Deserializes one table from the shared blob. The table is located by offset and size in
        /// xmlProtoInfos. Reads instance.dbBytes, not this object's, so the shared instance must
        /// hold the loaded blob. An unknown name leaves list unchanged and still returns true.
        /// </summary>
        public bool LoadXMLData<T1>(string xmlName, List<T1> list)
        {
            // The slice is looked up in this object's xmlProtoInfos, but the bytes come from
            // instance, so both must describe the same blob. Offset plus size must fall inside
            // instance.dbBytes for the copy to succeed.
            if (this.xmlProtoInfos.ContainsKey(xmlName))
            {
                XMLProtoInfo info = this.xmlProtoInfos[xmlName];
                byte[] buffer = new byte[info.size];
                Buffer.BlockCopy(instance.dbBytes, info.offset, buffer, 0, info.size);
                CommonFunc.ReadMSGByStream<List<T1>>(list, buffer);
                buffer = null;
            }
            return true;
        }

        /// <summary>
        /// Describes one table's slice of dbBytes: offset is the first byte and size is the byte
        /// length. Entries are looked up by table name in xmlProtoInfos.
        /// </summary>
        public class XMLProtoInfo
        {
            public string xmlName;
            public int offset;
            public int size;
        }

        public delegate bool loadDelegate();
    }
}
