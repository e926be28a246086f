using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// Makes the icon objects (item, hero, player, skill ... pictures in a frame) from the icon
/// prefabs, one prefab per IconSize. The prefabs load after the icon atlases; their arrival
/// tells the start sequence that the icons are ready.
/// </summary>
public class IconManager
{
    private static IconManager instance;

    private Dictionary<IconSize, GameObject> mIconPrefabDic = new Dictionary<IconSize, GameObject>();

    public static IconManager GetInstance()
    {
        if (instance == null)
            instance = new IconManager();
        return instance;
    }

    private static string GetPrefabKey(IconSize size)
    {
        return "Icon" + size.ToString();
    }

    /// <summary>
    /// 加载图标预设
    /// </summary>
    public void LoadIcon()
    {
        List<string> keys = new List<string>();
        keys.Add(GetPrefabKey(IconSize.Thick));
        keys.Add(GetPrefabKey(IconSize.Fine));
        Game.GetResourceManager().LoadResListByKeys(keys, LoadIconBack, null);
    }

    private void LoadIconBack(Dictionary<string, Object> objDic, object userData)
    {
        mIconPrefabDic.Clear();
        foreach (IconSize size in new IconSize[] { IconSize.Thick, IconSize.Fine })
        {
            Object obj;
            if (objDic.TryGetValue(GetPrefabKey(size), out obj) && obj is GameObject)
            {
                mIconPrefabDic[size] = obj as GameObject;
            }
        }

        // 图标加载完成：GameStartLoad 接着加载数据表
        Facade.Instance.SendNotification((int)ENotifyType.Load_Atlas_Finished);
    }

    /// <summary>
    /// Shows picture tid of the given type. go is an icon made here before, which is refilled;
    /// when null a new icon is made, its widgets placed from depth up.
    /// </summary>
    public GameObject GetIconByKey(GameObject go, int tid, IconType type, int depth, IconSize size = IconSize.Thick)
    {
        GameObject icon = go;
        if (icon == null)
        {
            GameObject prefab;
            if (mIconPrefabDic.TryGetValue(size, out prefab))
            {
                icon = Object.Instantiate(prefab) as GameObject;
            }
            else
            {
                Debug.LogError("IconManager: icon prefab not loaded, key = " + GetPrefabKey(size));
                icon = new GameObject(GetPrefabKey(size));
                icon.AddComponent<BoxCollider>();
            }
            foreach (UIWidget widget in icon.GetComponentsInChildren<UIWidget>(true))
            {
                widget.depth += depth;
            }
        }

        UIIconManager iconManager = icon.GetComponent<UIIconManager>();
        if (iconManager == null)
        {
            iconManager = icon.AddComponent<UIIconManager>();
        }
        iconManager.tid = tid;
        iconManager.SetIcon(GetSpriteName(tid, type));
        return icon;
    }

    /// <summary>
    /// Sprite name of the picture, which is also the resource key of its atlas; empty when the
    /// row is missing.
    /// </summary>
    private string GetSpriteName(int tid, IconType type)
    {
        DBStore db = DBStore.instance;
        switch (type)
        {
            case IconType.ItemIcon:
            case IconType.GemIcon:
            case IconType.HeroDebrisIcon:
                Item item = db.getItem(tid);
                return item != null ? item.ItemIcon : string.Empty;
            case IconType.CoinIcon:
                Coin coin = db.getCoin(tid);
                return coin != null ? coin.CoinIcon : string.Empty;
            case IconType.HeroIcon:
                Hero hero = db.getHero(tid);
                return hero != null ? hero.Icon : string.Empty;
            case IconType.PlayerIcon:
                // A player picture is an avatar, or else a hero.
                if (db.RoleAvatarDic().ContainsKey(tid))
                {
                    return db.getRoleAvatar(tid).Icon;
                }
                Hero playerHero = db.getHero(tid);
                return playerHero != null ? playerHero.Icon : string.Empty;
            case IconType.MonsterIcon:
                MonsterBase monster = db.getMonsterBase(tid);
                return monster != null ? monster.HeroIcon : string.Empty;
            case IconType.HeroSkillIcon:
                Skill skill = db.getSkill(tid);
                return skill != null ? skill.Icon : string.Empty;
            case IconType.EquipIcon:
                Equip equip = db.getEquip(tid);
                return equip != null ? equip.Icon : string.Empty;
        }
        return string.Empty;
    }
}
