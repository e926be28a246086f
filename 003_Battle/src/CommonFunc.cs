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
            // ---- network messages (filled in with the protocol) ----
            // Not written yet: messages are encoded through ProtocolSerializer.
            throw new NotSupportedException("no stream writer for " + typeof(T).FullName);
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
            // ---- network messages (filled in with the protocol) ----
            // Not written yet: messages are decoded through ProtocolSerializer.
            throw new NotSupportedException("no stream reader for " + typeof(T).FullName);
        }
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
}
