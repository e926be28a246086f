using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// Helpers shared by the windows: finding objects under a root, icons, wrap lists, time text,
/// copying and random picks.
/// </summary>
public static class PublicFunction
{
    /// <summary>
    /// Switch for the windows' debug logs.
    /// </summary>
    public static bool ShowLogSign = false;

    #region 查找
    /// <summary>
    /// Component T on the object at path under root ("A/B/C"); with a null root the path starts
    /// at the scene's top objects. Null when the object or the component is missing.
    /// </summary>
    public static T GetComponentByLocalPath<T>(this GameObject root, string path) where T : Component
    {
        Transform trans;
        if (root == null)
        {
            GameObject go = GameObject.Find(path);
            trans = go != null ? go.transform : null;
        }
        else
        {
            trans = root.transform.Find(path);
        }
        if (trans == null)
        {
            return null;
        }
        return trans.GetComponent<T>();
    }

    /// <summary>
    /// First object named name anywhere below target (depth first), or null.
    /// </summary>
    public static GameObject FindChildByNameInTager(GameObject target, string name)
    {
        if (target == null)
        {
            return null;
        }
        Transform found = CommonFunc.Find(target.transform, name);
        if (found == null)
        {
            // Not found under a placeholder of a prefab that is not shipped: Find gives the child it held.
            found = target.transform.Find(name);
        }
        return found != null ? found.gameObject : null;
    }

    /// <summary>
    /// Destroys every child of target except keep.
    /// </summary>
    public static void DestoryTargeAllChildren(GameObject target, GameObject keep = null)
    {
        if (target == null)
        {
            return;
        }
        Transform trans = target.transform;
        for (int i = trans.childCount - 1; i >= 0; i--)
        {
            GameObject child = trans.GetChild(i).gameObject;
            if (child != keep)
            {
                UnityEngine.Object.Destroy(child);
            }
        }
    }
    #endregion

    #region 图标与列表
    /// <summary>
    /// Puts icon id under parent as its child "BtnIcon" (reused when there). num is shown on it:
    /// the count of an item, the level of a hero or monster; star when above 0.
    /// </summary>
    public static GameObject SetPic(GameObject parent, int id, int depth = 20, int num = 0, int star = 0, IconType type = IconType.ItemIcon)
    {
        GameObject icon = null;
        Transform parentTrans = parent.transform;
        for (int i = 0; i < parentTrans.childCount; i++)
        {
            if (parentTrans.GetChild(i).name == "BtnIcon")
            {
                icon = parentTrans.GetChild(i).gameObject;
            }
        }
        icon = Game.GetResourceManager().GetIconByKey(icon, id, type, depth, IconSize.Fine);
        icon.transform.parent = parentTrans;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
        icon.name = "BtnIcon";

        UIIconManager iconManager = icon.GetComponent<UIIconManager>();
        if (num > 0)
        {
            switch (type)
            {
                case IconType.HeroIcon:
                case IconType.MonsterIcon:
                case IconType.PlayerIcon:
                    iconManager.SetNewHeroLv(num);
                    break;
                default:
                    iconManager.SetIconCount(num);
                    break;
            }
        }
        if (star > 0)
        {
            iconManager.SetStar(star);
        }
        return icon;
    }

    /// <summary>
    /// Fills a wrap list of count entries, eachPageNum to a row: each row holds its cell "Item"
    /// and clones "Item0", "Item1"... placed EachPageSpacing apart; initCallback gets each used
    /// cell with its entry index, and cells past the last entry are hidden. A row with no "Item"
    /// child is itself the one cell. Ends with wrap.Reset(reset), from position first.
    /// </summary>
    public static void SetPUIWrapContent(PUIWrapContent wrap, bool reset, int count, int eachPageNum, UIEventListener.VoidDelegate clickCallback, PUIWrapContent.Callback initCallback, float first = 0f)
    {
        if (eachPageNum < 1)
        {
            eachPageNum = 1;
        }
        wrap.EachPageNum = eachPageNum;
        wrap.maxNum = (count + eachPageNum - 1) / eachPageNum;
        wrap.first = first;
        wrap.clickCallback = clickCallback;
        wrap.updateItemCallback = delegate(GameObject row, int rowIndex)
        {
            FillWrapRow(wrap, row, rowIndex, count, initCallback);
        };
        wrap.Reset(reset);
    }

    private static void FillWrapRow(PUIWrapContent wrap, GameObject row, int rowIndex, int count, PUIWrapContent.Callback initCallback)
    {
        int eachPageNum = wrap.EachPageNum;
        // The fill may rename the cells (after their entry index), so once made they are taken by
        // place rather than by name.
        Transform cell = row.transform.childCount > 0 ? row.transform.GetChild(0) : row.transform.Find("Item");
        if (cell == null)
        {
            if (rowIndex < count && initCallback != null)
            {
                initCallback(row, rowIndex);
            }
            return;
        }

        List<GameObject> cells = new List<GameObject>();
        cells.Add(cell.gameObject);
        for (int k = 0; k < eachPageNum - 1; k++)
        {
            Transform clone = k + 1 < row.transform.childCount ? row.transform.GetChild(k + 1) : null;
            if (clone == null)
            {
                GameObject cloneObj = UnityEngine.Object.Instantiate(cell.gameObject) as GameObject;
                cloneObj.name = "Item" + k;
                clone = cloneObj.transform;
                clone.parent = cell.parent;
                clone.localPosition = cell.localPosition + new Vector3((k + 1) * wrap.EachPageSpacing, 0f, 0f);
                clone.localScale = Vector3.one;
            }
            cells.Add(clone.gameObject);
        }

        int firstIndex = rowIndex * eachPageNum;
        for (int i = 0; i < cells.Count; i++)
        {
            bool used = firstIndex + i < count;
            cells[i].SetActive(used);
            if (used && initCallback != null)
            {
                initCallback(cells[i], firstIndex + i);
            }
        }
    }
    #endregion

    #region 文本
    /// <summary>
    /// "[name]" followed by the text of the opening level (Japanese order: name before level).
    /// </summary>
    public static string JPGetLanguageByNameAndLv(int lv, string name)
    {
        return name + Game.GetLanguageByKey("OpenLevel10001", lv);
    }

    /// <summary>
    /// Replaces each shield word found in str by as many '*'.
    /// </summary>
    public static void RemoveShieldWord(ref string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        foreach (KeyValuePair<int, ShieldWord> pair in DBStore.instance.ShieldWordDic())
        {
            string word = pair.Value.Words;
            if (!string.IsNullOrEmpty(word) && str.Contains(word))
            {
                str = str.Replace(word, new string('*', word.Length));
            }
        }
    }
    #endregion

    #region 时间
    private static long WholeSeconds(double seconds)
    {
        return seconds > 0 ? (long)seconds : 0;
    }

    /// <summary>
    /// "hh:mm:ss"; hours go past 24. 3725 gives "01:02:05".
    /// </summary>
    public static string TransTimeSecondIntToString(double seconds)
    {
        long s = WholeSeconds(seconds);
        return string.Format("{0:00}:{1:00}:{2:00}", s / 3600, s % 3600 / 60, s % 60);
    }

    /// <summary>
    /// "d:hh:mm:ss" from one day up, else "hh:mm:ss".
    /// </summary>
    public static string TransTimeSecondIntToStringWithDay(double seconds)
    {
        long s = WholeSeconds(seconds);
        if (s >= 86400)
        {
            return string.Format("{0}:{1:00}:{2:00}:{3:00}", s / 86400, s % 86400 / 3600, s % 3600 / 60, s % 60);
        }
        return TransTimeSecondIntToString(s);
    }

    /// <summary>
    /// "mm:ss"; minutes go past 60. 3725 gives "62:05".
    /// </summary>
    public static string TransTimeSecondIntToStringRemoveHour(double seconds)
    {
        long s = WholeSeconds(seconds);
        return string.Format("{0:00}:{1:00}", s / 60, s % 60);
    }

    /// <summary>
    /// "m:ss", minutes without a leading zero. 65 gives "1:05".
    /// </summary>
    public static string TransTimeSecondIntToStringRemoveHourNozero(double seconds)
    {
        long s = WholeSeconds(seconds);
        return string.Format("{0}:{1:00}", s / 60, s % 60);
    }

    /// <summary>
    /// "hh:mm". 3725 gives "01:02".
    /// </summary>
    public static string TransTimeSecondIntToStringRemoveSecond(double seconds)
    {
        long s = WholeSeconds(seconds);
        return string.Format("{0:00}:{1:00}", s / 3600, s % 3600 / 60);
    }

    /// <summary>
    /// Time rounded down to the whole hour (elapsed time). 7300 gives "02:00:00".
    /// </summary>
    public static string TransTimeSecondIntToStringToZheng(double seconds)
    {
        long s = WholeSeconds(seconds);
        return TransTimeSecondIntToString(s - s % 3600);
    }

    /// <summary>
    /// Time rounded up to the whole hour (time left). 3601 gives "02:00:00".
    /// </summary>
    public static string TransTimeSecondIntToStringToZheng1(double seconds)
    {
        long s = WholeSeconds(seconds);
        if (s % 3600 != 0)
        {
            s += 3600 - s % 3600;
        }
        return TransTimeSecondIntToString(s);
    }

    /// <summary>
    /// Seconds in a time text made by the functions above ("hh:mm:ss", "mm:ss", "d:hh:mm:ss"),
    /// label markup such as "[b]" ignored; 0 when there is no number.
    /// </summary>
    public static int ConvertTimeToSecond(string time)
    {
        if (string.IsNullOrEmpty(time))
        {
            return 0;
        }
        string plain = Regex.Replace(time, @"\[[^\]]*\]", string.Empty);
        string[] parts = plain.Split(':');
        int[] unit = new int[] { 1, 60, 3600, 86400 };
        int seconds = 0;
        for (int i = 0; i < parts.Length && i < unit.Length; i++)
        {
            int value;
            if (int.TryParse(parts[parts.Length - 1 - i].Trim(), out value))
            {
                seconds += value * unit[i];
            }
        }
        return seconds;
    }
    #endregion

    #region 其他
    public static float GetDistance(Vector3 from, Vector3 to)
    {
        return Vector3.Distance(from, to);
    }

    /// <summary>
    /// count entries of list drawn at random by their Weight, each at most once (all of them when
    /// count is not smaller than the list). Entries of weight 0 or less come only after the others.
    /// </summary>
    public static List<T> GetRandomList<T>(List<T> list, int count) where T : Advert
    {
        List<T> pool = new List<T>(list);
        List<T> result = new List<T>();
        while (result.Count < count && pool.Count > 0)
        {
            int total = 0;
            foreach (T entry in pool)
            {
                total += Math.Max(entry.Weight, 0);
            }
            int index = 0;
            if (total > 0)
            {
                int roll = UnityEngine.Random.Range(0, total);
                while (roll >= Math.Max(pool[index].Weight, 0))
                {
                    roll -= Math.Max(pool[index].Weight, 0);
                    index++;
                }
            }
            else
            {
                index = UnityEngine.Random.Range(0, pool.Count);
            }
            result.Add(pool[index]);
            pool.RemoveAt(index);
        }
        return result;
    }

    /// <summary>
    /// Deep copy: lists, dictionaries, arrays and data objects are copied through; strings,
    /// enums, numbers, delegates and Unity objects are shared.
    /// </summary>
    public static T Clone<T>(this T obj)
    {
        return (T)DeepCopy(obj, new Dictionary<object, object>(ReferenceComparer.Instance));
    }

    private class ReferenceComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceComparer Instance = new ReferenceComparer();

        public new bool Equals(object x, object y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(object obj)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }

    private static readonly MethodInfo msMemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

    private static object DeepCopy(object obj, Dictionary<object, object> copied)
    {
        if (obj == null)
        {
            return null;
        }
        Type type = obj.GetType();
        if (type.IsPrimitive || type.IsEnum || obj is string || obj is decimal
            || obj is Delegate || obj is UnityEngine.Object || obj is Type)
        {
            return obj;
        }

        object copy;
        if (!type.IsValueType && copied.TryGetValue(obj, out copy))
        {
            return copy;
        }

        Array array = obj as Array;
        if (array != null)
        {
            Array arrayCopy = (Array)array.Clone();
            copied[obj] = arrayCopy;
            if (!type.GetElementType().IsPrimitive)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    arrayCopy.SetValue(DeepCopy(array.GetValue(i), copied), i);
                }
            }
            return arrayCopy;
        }

        IDictionary dictionary = obj as IDictionary;
        if (dictionary != null && type.GetConstructor(Type.EmptyTypes) != null)
        {
            // Rebuilt entry by entry, so keys hash as the copies they are.
            IDictionary dictionaryCopy = (IDictionary)Activator.CreateInstance(type);
            copied[obj] = dictionaryCopy;
            foreach (DictionaryEntry entry in dictionary)
            {
                dictionaryCopy.Add(DeepCopy(entry.Key, copied), DeepCopy(entry.Value, copied));
            }
            return dictionaryCopy;
        }

        copy = msMemberwiseClone.Invoke(obj, null);
        if (!type.IsValueType)
        {
            copied[obj] = copy;
        }
        for (Type t = type; t != null; t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.FieldType.IsPrimitive)
                {
                    field.SetValue(copy, DeepCopy(field.GetValue(obj), copied));
                }
            }
        }
        return copy;
    }
    #endregion
}
