// Stand-in for the game's servers: message ids by name (NET_ID_DEFINE.ID), the game's own message
// classes found by name, filled from seed JSON, and encoded/decoded through CommonFunc as the
// client does; plus a short text form of a message for the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace GameServer
{
    public static class MessageCodec
    {
        static readonly Assembly game = typeof(NET_ID_DEFINE).Assembly;
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>A message id from a number ("30032", "0x7550") or a NET_ID_DEFINE.ID name.</summary>
        public static int ResolveId(string text)
        {
            int id;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return int.Parse(text.Substring(2), NumberStyles.HexNumber);
            if (int.TryParse(text, out id)) return id;
            NET_ID_DEFINE.ID named;
            if (Enum.TryParse(text, false, out named)) return (int)named;
            throw new InvalidDataException("seed: no message id named " + text);
        }

        public static string IdName(int id)
        {
            return Enum.GetName(typeof(NET_ID_DEFINE.ID), id) ?? ("0x" + id.ToString("X4"));
        }

        /// <summary>The reply a request pairs with: ReqX -> AckX (also inside names like TopArenaReqX), lobby 0x55xx -> 0x75xx; -1 for none.</summary>
        public static int PairedReply(int requestId)
        {
            string name = Enum.GetName(typeof(NET_ID_DEFINE.ID), requestId);
            int at = name != null ? name.IndexOf("Req", StringComparison.Ordinal) : -1;
            NET_ID_DEFINE.ID ack;
            if (at >= 0 && Enum.TryParse(name.Substring(0, at) + "Ack" + name.Substring(at + 3), false, out ack)) return (int)ack;
            if ((requestId & 0xFF00) == 0x5500 && Enum.IsDefined(typeof(NET_ID_DEFINE.ID), requestId + 0x2000)) return requestId + 0x2000;
            return -1;
        }

        /// <summary>An errno from a number or the name of a member of one of the game's error enums or constant holders (LobbyError, GameError, ...).</summary>
        public static uint ResolveErrno(JsonElement e)
        {
            if (e.ValueKind == JsonValueKind.Number) return e.GetUInt32();
            string name = e.GetString();
            int dot = name.LastIndexOf('.');
            string enumName = dot > 0 ? name.Substring(0, dot) : null;
            string member = name.Substring(dot + 1);
            foreach (Type t in game.GetTypes())
            {
                if (enumName != null && t.Name != enumName) continue;
                if (t.IsEnum && Enum.IsDefined(t, member))
                    return Convert.ToUInt32(Enum.Parse(t, member), CultureInfo.InvariantCulture);
                FieldInfo f = t.IsEnum ? null : t.GetField(member, BindingFlags.Public | BindingFlags.Static);
                if (f != null && f.IsLiteral) return Convert.ToUInt32(f.GetRawConstantValue(), CultureInfo.InvariantCulture);
            }
            throw new InvalidDataException("seed: no error code named " + name);
        }

        public static Type FindType(string name)
        {
            lock (types)
            {
                Type t;
                if (!types.TryGetValue(name, out t))
                {
                    t = game.GetType("SanGuo.Protocol." + name) ?? game.GetTypes().FirstOrDefault(x => x.Name == name);
                    types[name] = t;
                }
                if (t == null) throw new InvalidDataException("no message class " + name + " in the game");
                return t;
            }
        }

        /// <summary>The message class of an id name, e.g. AckMsgLoginLobby -> NLAckMsgLoginLobby, ReqMsgKeepAlive -> NGReqKeepAlive; null if none.</summary>
        public static Type GuessType(string idName)
        {
            string[] names = { idName, idName.Replace("ReqMsg", "Req").Replace("AckMsg", "Ack") };
            foreach (string prefix in new[] { "NL", "NG", "GST", "" })
            {
                foreach (string n in names)
                {
                    Type t = game.GetType("SanGuo.Protocol." + prefix + n);
                    if (t != null && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null) return t;
                }
            }
            return null;
        }

        public static MemoryStream Encode(object msg)
        {
            return (MemoryStream)Invoke(typeof(CommonFunc).GetMethod("GetMSGStream").MakeGenericMethod(msg.GetType()), msg);
        }

        public static object Decode(Type type, byte[] buf)
        {
            object msg = Activator.CreateInstance(type);
            Invoke(typeof(CommonFunc).GetMethod("ReadMSGByStream").MakeGenericMethod(type), msg, buf);
            return msg;
        }

        static object Invoke(MethodInfo m, params object[] args)
        {
            try
            {
                return m.Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Sets the members of msg that fields (a JSON object) names; "$req.x" copies the request's x.</summary>
        public static void Fill(object msg, JsonElement fields, object request = null)
        {
            foreach (JsonProperty p in fields.EnumerateObject())
            {
                MemberInfo m = Member(msg.GetType(), p.Name);
                if (m == null)
                {
                    // Left out, so the rest of the seed still answers; the log shows the slip.
                    Console.WriteLine("seed warning: " + msg.GetType().Name + " has no field " + p.Name + " (skipped)");
                    continue;
                }
                string text = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : null;
                MemberInfo from = text != null && text.StartsWith("$req.") && request != null ? Member(request.GetType(), text.Substring(5)) : null;
                SetMember(msg, m, from != null ? Convert.ChangeType(GetMember(request, from), MemberType(m), CultureInfo.InvariantCulture)
                    : FromJson(p.Value, MemberType(m)));
            }
        }

        public static void Set(object msg, string name, string value)
        {
            MemberInfo m = Member(msg.GetType(), name);
            if (m != null) SetMember(msg, m, FromText(value, MemberType(m)));
        }

        static object FromJson(JsonElement e, Type t)
        {
            if (e.ValueKind == JsonValueKind.String || e.ValueKind == JsonValueKind.Number
                || e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False)
            {
                if (t == typeof(byte[]) && e.ValueKind == JsonValueKind.String) return Encoding.UTF8.GetBytes(e.GetString());
                return FromText(e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText(), t);
            }
            if (t == typeof(byte[]) && e.ValueKind == JsonValueKind.Array && e.GetArrayLength() > 0 && e[0].ValueKind == JsonValueKind.Object)
            {
                return FightReport(e);
            }
            if (e.ValueKind == JsonValueKind.Array)
            {
                Type item = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                foreach (JsonElement x in e.EnumerateArray()) list.Add(FromJson(x, item));
                if (!t.IsArray) return list;
                Array array = Array.CreateInstance(item, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (e.ValueKind == JsonValueKind.Object && t == typeof(byte[]))
            {
                // A blob that holds an encoded message: {"type": class, "fields": {...}}.
                object inner = Activator.CreateInstance(FindType(e.GetProperty("type").GetString()));
                JsonElement innerFields;
                if (e.TryGetProperty("fields", out innerFields)) Fill(inner, innerFields);
                FillNulls(inner, 0);
                return Encode(inner).ToArray();
            }
            if (e.ValueKind == JsonValueKind.Object)
            {
                object o = Activator.CreateInstance(t);
                Fill(o, e);
                return o;
            }
            return null;
        }

        /// <summary>
        /// A fight report written in the seed as an array of GroundInfo objects (SanGuo.Battle):
        /// each one encoded and preceded by its length as a base-128 varint, as BattleSourceImpl
        /// reads a report. A ground without "version" gets GroundInfo.VERSION.
        /// </summary>
        public static byte[] FightReport(JsonElement grounds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                foreach (JsonElement g in grounds.EnumerateArray())
                {
                    SanGuo.Battle.GroundInfo ground = new SanGuo.Battle.GroundInfo();
                    ground.version = SanGuo.Battle.GroundInfo.VERSION;
                    Fill(ground, g);
                    ProtoBuf.Serializer.SerializeWithLengthPrefix(ms, ground, ProtoBuf.PrefixStyle.Base128, 0);
                }
                return ms.ToArray();
            }
        }

        /// <summary>A scalar from text: numbers (also 0x..), "$now" (unix seconds; "$now-60" a minute before), a dotted IPv4 for a uint (as IPAddress(long) reads it), enum names.</summary>
        static object FromText(string text, Type t)
        {
            if (t == typeof(string)) return text;
            if (t.IsEnum) return Enum.Parse(t, text);
            if (t == typeof(bool)) return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (text.StartsWith("$now", StringComparison.Ordinal))
                text = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + (text.Length > 4 ? long.Parse(text.Substring(4), CultureInfo.InvariantCulture) : 0)).ToString(CultureInfo.InvariantCulture);
            IPAddress ip;
            if (t == typeof(uint) && text.Count(c => c == '.') == 3 && IPAddress.TryParse(text, out ip))
                return BitConverter.ToUInt32(ip.GetAddressBytes(), 0);
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return Convert.ChangeType(ulong.Parse(text.Substring(2), NumberStyles.HexNumber), t, CultureInfo.InvariantCulture);
            return Convert.ChangeType(decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gives every null string, byte[], list and nested message of msg an empty value: the
        /// serializer writes nothing for a null one, which the client's reader would not expect.
        /// </summary>
        public static void FillNulls(object msg, int depth)
        {
            if (msg == null || depth > 6) return;
            foreach (MemberInfo m in Members(msg.GetType()))
            {
                Type t = MemberType(m);
                object v = GetMember(msg, m);
                if (v == null)
                {
                    if (t == typeof(string)) v = string.Empty;
                    else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null) v = Activator.CreateInstance(t);
                    if (v == null) continue;
                    SetMember(msg, m, v);
                }
                if (v is IList && !(v is Array && t.GetElementType().IsPrimitive))
                {
                    foreach (object x in (IList)v) FillNulls(x, depth + 1);
                }
                else if (t.IsClass && t != typeof(string) && !(v is IEnumerable))
                {
                    FillNulls(v, depth + 1);
                }
            }
        }

        /// <summary>A short one-line text of a message: {field=value, ...}; fixed-width text fields as text.</summary>
        public static string Describe(object o)
        {
            StringBuilder sb = new StringBuilder();
            Describe(o, sb, 0);
            return sb.Length > 600 ? sb.ToString(0, 600) + "..." : sb.ToString();
        }

        static void Describe(object o, StringBuilder sb, int depth)
        {
            if (o == null) { sb.Append("null"); return; }
            if (o is string) { sb.Append('"').Append(o).Append('"'); return; }
            byte[] bytes = o as byte[];
            if (bytes != null)
            {
                string text = Encoding.UTF8.GetString(bytes).TrimEnd('\0');
                if (text.All(c => !char.IsControl(c))) sb.Append('"').Append(text).Append('"');
                else sb.Append("0x").Append(Convert.ToHexString(bytes, 0, Math.Min(bytes.Length, 32)));
                return;
            }
            Type t = o.GetType();
            if (t.IsPrimitive || t.IsEnum || o is decimal) { sb.Append(Convert.ToString(o, CultureInfo.InvariantCulture)); return; }
            if (depth > 4) { sb.Append("..."); return; }
            IEnumerable items = o as IEnumerable;
            if (items != null)
            {
                sb.Append('[');
                bool first = true;
                foreach (object x in items) { if (!first) sb.Append(", "); first = false; Describe(x, sb, depth + 1); }
                sb.Append(']');
                return;
            }
            sb.Append('{');
            bool firstMember = true;
            foreach (MemberInfo m in Members(t))
            {
                if (!firstMember) sb.Append(", ");
                firstMember = false;
                sb.Append(m.Name).Append('=');
                Describe(GetMember(o, m), sb, depth + 1);
            }
            sb.Append('}');
        }

        /// <summary>Whether each field that when (a JSON object) names has that value in the request.</summary>
        public static bool Matches(object request, JsonElement when)
        {
            foreach (JsonProperty p in when.EnumerateObject())
            {
                MemberInfo m = request != null ? Member(request.GetType(), p.Name) : null;
                object v = m != null ? GetMember(request, m) : null;
                string want = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
                // A list field matches its items joined by commas ("10003,10001").
                string have = v is IEnumerable && !(v is string)
                    ? string.Join(",", ((IEnumerable)v).Cast<object>().Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)))
                    : Convert.ToString(v, CultureInfo.InvariantCulture);
                if (v == null || have != want) return false;
            }
            return true;
        }

        static IEnumerable<MemberInfo> Members(Type t)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance)) yield return f;
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0) yield return p;
        }

        static MemberInfo Member(Type t, string name)
        {
            return Members(t).FirstOrDefault(m => m.Name == name)
                ?? Members(t).FirstOrDefault(m => m.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        static Type MemberType(MemberInfo m)
        {
            return m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
        }

        static object GetMember(object o, MemberInfo m)
        {
            return m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o);
        }

        static void SetMember(object o, MemberInfo m, object v)
        {
            if (m is FieldInfo) ((FieldInfo)m).SetValue(o, v);
            else ((PropertyInfo)m).SetValue(o, v);
        }
    }
}
