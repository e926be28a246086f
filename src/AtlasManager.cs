/*
 * Keeps one lazily created instance that asks the game's resource manager to load a fixed list of
 * sixteen icon atlases by name. It stores the returned name-to-object map and then starts icon
 * loading, so lookups return null until that callback has run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 加载Atlas
/// </summary>
public class AtlasManager {

    private Dictionary<string, Object> atlasDic;

    private static AtlasManager instance;
    private List<string> atlasKey;
    /// <summary>
    /// Fills only the key list here; the atlas map stays empty until LoadAllAtlasBack replaces it.
    /// </summary>
    public AtlasManager() {
        atlasDic = new Dictionary<string, Object>();

        List<string> nameList= new List<string>();
        nameList.Add("EquipIcon");
        nameList.Add("EquipIcon2");
        nameList.Add("GemIcon");
        nameList.Add("HeroIcon");
        nameList.Add("ItemIcon");
        nameList.Add("MonsterIcon");
        nameList.Add("MountsEquipIcon");
        nameList.Add("SkillIcon");
        nameList.Add("TaskIcon");
        nameList.Add("SoulIcon");
        nameList.Add("LabelIcon");
        nameList.Add("ArtifactIcon");
        nameList.Add("FateIcon");
        nameList.Add("EquipIcon3");
        nameList.Add("OfficeIcon");
        nameList.Add("ItemIcon2");
        atlasKey= nameList;
    }

    public static AtlasManager GetInstance() {
        if (instance == null)
            instance = new AtlasManager();
        return instance;
    }

    /// <summary>
    /// Returns null for unknown keys, and for every key before the load callback has arrived.
    /// </summary>
    public Object GetAtlasByKey(string key) {
        if (atlasDic.ContainsKey(key))
            return atlasDic[key];
        else
            return null;
    }

    /// <summary>
    /// 加载全部图集回调
    /// </summary>
    public void LoadAllAtlasBack(Dictionary<string, Object> objDic, object userData) {
        // The whole map is swapped in rather than merged, so IconManager's load below runs only
        // after the atlases are in place.
        atlasDic = objDic;

        IconManager.GetInstance().LoadIcon();
    }

    /// <summary>
    /// 加载全部图集
    /// </summary>
    public void LoadAllAtlas() {
        Game.GetResourceManager().LoadResListByKeys(atlasKey, LoadAllAtlasBack, null);
    }

}
