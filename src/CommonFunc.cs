using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using ProtoBuf;

/// <summary>
/// Shared helpers: message streams, list splitting and XML attribute reading.
/// </summary>
public static class CommonFunc
{
    /// <summary>
    /// Per type: true when it is a data table row, or a list of rows, that protobuf-net writes
    /// (a [ProtoContract] type); false for everything else. Filled on first use of each type.
    /// </summary>
    public static Dictionary<Type, bool> cacheSelfTypeInfo = new Dictionary<Type, bool>();

    private static bool IsSelfType(Type type)
    {
        bool isSelf;
        if (!cacheSelfTypeInfo.TryGetValue(type, out isSelf))
        {
            Type rowType = type;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                rowType = type.GetGenericArguments()[0];
            }
            isSelf = Attribute.IsDefined(rowType, typeof(ProtoContractAttribute), false);
            cacheSelfTypeInfo[type] = isSelf;
        }
        return isSelf;
    }

    /// <summary>
    /// Writes obj into a new stream, left at its end; ToArray gives the bytes.
    /// </summary>
    public static MemoryStream GetMSGStream<T>(T obj)
    {
        MemoryStream stream = new MemoryStream();
        if (IsSelfType(typeof(T)))
        {
            Serializer.Serialize<T>(stream, obj);
        }
        else
        {
            // ---- network messages: encoded through ProtocolSerializer ----
            SanGuo.Protocol.ProtocolSerializer.Instance.Serialize(stream, obj);
        }
        return stream;
    }

    /// <summary>
    /// Reads buf into obj, which must already exist; rows read into a list are appended to it.
    /// </summary>
    public static void ReadMSGByStream<T>(T obj, byte[] buf)
    {
        if (IsSelfType(typeof(T)))
        {
            using (MemoryStream stream = new MemoryStream(buf))
            {
                Serializer.Merge<T>(stream, obj);
            }
        }
        else
        {
            // ---- network messages: decoded through ProtocolSerializer ----
            using (MemoryStream stream = new MemoryStream(buf))
            {
                SanGuo.Protocol.ProtocolSerializer.Instance.Deserialize(stream, obj, typeof(T));
            }
        }
    }

    /// <summary>
    /// One callback that calls first with firstData, then then with thenData; a config manager
    /// joins a Load made during its pending load this way.
    /// </summary>
    public static Battle.FinishDelegate JoinFinish(Battle.FinishDelegate first, object firstData, Battle.FinishDelegate then, object thenData)
    {
        return delegate(object unused)
        {
            if (first != null) first(firstData);
            if (then != null) then(thenData);
        };
    }

    /// <summary>
    /// Splits val at separator and appends each non-empty part, converted to T, to list.
    /// "1,2,,3" gives 1, 2, 3. A part that is not a T throws a FormatException.
    /// </summary>
    public static void StringSplitListValue<T>(string val, List<T> list, char separator = ',')
    {
        string[] parts = val.Split(separator);
        for (int i = 0; i < parts.Length; i++)
        {
            string part = parts[i].Trim();
            if (part.Length > 0)
            {
                list.Add((T)Convert.ChangeType(part, typeof(T), CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>
    /// The attribute attr of node as a T; defaultValue when the attribute is missing or empty or
    /// is not a T.
    /// </summary>
    public static T XmlGetValue<T>(SecurityElement node, string attr, T defaultValue)
    {
        string str = node.Attribute(attr);
        if (string.IsNullOrEmpty(str))
        {
            return defaultValue;
        }
        try
        {
            return (T)Convert.ChangeType(str, typeof(T), CultureInfo.InvariantCulture);
        }
        catch (FormatException)
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// First transform named name anywhere below parent (depth first); where none is below, the
    /// child that parent.Find gives (null, or the blank child of a prefab that is not there).
    /// </summary>
    public static UnityEngine.Transform Find(UnityEngine.Transform parent, string name)
    {
        UnityEngine.Transform found = FindBelow(parent, name);
        return found != null ? found : parent.Find(name);
    }

    private static UnityEngine.Transform FindBelow(UnityEngine.Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            UnityEngine.Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            UnityEngine.Transform found = FindBelow(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Puts trans and everything below it on layer.
    /// </summary>
    public static void SetLayer(UnityEngine.Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; i++)
        {
            SetLayer(trans.GetChild(i), layer);
        }
    }

    /// <summary>
    /// count different numbers from min to max (both included), in random order; fewer when the
    /// range is smaller than count.
    /// </summary>
    public static List<int> RandomList(int min, int max, int count)
    {
        List<int> pool = new List<int>();
        for (int i = min; i <= max; i++)
        {
            pool.Add(i);
        }
        List<int> result = new List<int>();
        while (result.Count < count && pool.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, pool.Count);
            result.Add(pool[index]);
            pool.RemoveAt(index);
        }
        return result;
    }

    /// <summary>
    /// The colour as hue, saturation and lightness in r, g and b (each 0 to 1); alpha kept.
    /// </summary>
    public static UnityEngine.Color RGB2HSL(UnityEngine.Color32 rgb)
    {
        float r = rgb.r / 255f;
        float g = rgb.g / 255f;
        float b = rgb.b / 255f;
        float max = Math.Max(r, Math.Max(g, b));
        float min = Math.Min(r, Math.Min(g, b));
        float h = 0f;
        float s = 0f;
        float l = (max + min) / 2f;
        float d = max - min;
        if (d > 0f)
        {
            s = l > 0.5f ? d / (2f - max - min) : d / (max + min);
            if (max == r)
            {
                h = (g - b) / d + (g < b ? 6f : 0f);
            }
            else if (max == g)
            {
                h = (b - r) / d + 2f;
            }
            else
            {
                h = (r - g) / d + 4f;
            }
            h /= 6f;
        }
        return new UnityEngine.Color(h, s, l, rgb.a / 255f);
    }

    /// <summary>
    /// "hh:mm:ss"; hours go past 24. 3725 gives "01:02:05".
    /// </summary>
    public static string Seconds2String(uint seconds)
    {
        return PublicFunction.TransTimeSecondIntToString(seconds);
    }

    /// <summary>
    /// A typed name without white space or control characters.
    /// </summary>
    public static string DealNameString(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return string.Empty;
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder(name.Length);
        foreach (char c in name)
        {
            if (!char.IsWhiteSpace(c) && !char.IsControl(c))
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// True when the name is not empty and is letters (any script) and digits only.
    /// </summary>
    public static bool IsValidNameString(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }
        foreach (char c in name)
        {
            if (!char.IsLetterOrDigit(c))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// MD5 of the file as 32 lower-case hex digits; empty when there is no such file.
    /// </summary>
    public static string md5file(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return string.Empty;
        }
        return Md5Hex(File.ReadAllBytes(filePath));
    }

    /// <summary>
    /// MD5 of the whole stream content as 32 lower-case hex digits.
    /// </summary>
    public static string md5ms(MemoryStream ms)
    {
        return Md5Hex(ms.ToArray());
    }

    private static string Md5Hex(byte[] data)
    {
        byte[] hash = System.Security.Cryptography.MD5.HashData(data);
        System.Text.StringBuilder sb = new System.Text.StringBuilder(hash.Length * 2);
        foreach (byte b in hash)
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }
}
