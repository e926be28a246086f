// Stand-in for the game's servers: the seed file the tester writes, and the answers it gives.
// It keeps no game rules: every reply, errno and push comes from the seed; a request whose reply
// the seed leaves out gets its paired reply (NET_ID_DEFINE.ID: ReqX -> AckX, lobby 0x55xx ->
// 0x75xx) with errno 0 and an empty message (or no body where no message class has that name).
//
// Seed (JSON, // comments allowed):
//   base         another seed file (path from this one) that this one starts from: its entries
//                stand unless this file gives the same key (a reply or push set by its id or name)
//   ports        {"http", "lobby", "game"}  (command-line --http/--lobby/--game override them)
//   serverList   rows of the server-list XML (CIndex, ServerType, status, text, IP, Port,
//                HostAddresses, des, Channel, OpenDayCharge, SupportVersion); a row without
//                address gets 127.0.0.1 and the lobby port
//   notice       the login notice text;  versionCheck  rows (version, update, force)
//   resources    a folder (path from this file) served under the client's resource address
//                (/res/: ResInfo.xml, the resource list, and the files it names)
//   userServers  the account's roles, [{sid, name, lv, vipLv}]
//   payItems     the pay center's prices: pay item id -> amount; an order for another item fails
//   requestTypes request id -> message class, where the id name does not give it
//   replies      reply (or request) id or name -> entry, or an array of entries used in turn
//                (the last one from then on); of an array whose first entry has "when" (request
//                field -> value; a list field's items joined by commas), the first entry whose
//                "when" the request matches. Entry: errno (number or error-enum member name,
//                e.g. "LobbyError.ERROR_LOGIN_RESID_USER_NOTEXIST"), type (message class),
//                fields (values by field name; nested objects and arrays; a byte blob as text, as
//                an array of bytes or as an encoded message {"type", "fields"}; "$now" = unix time,
//                "$now-7200" two hours before; a dotted IPv4 for a uint field; "$req.<field>" = that
//                field of the request, at the top level), id (answer with another id), push (an array of
//                entries with their id, or the name of a set in "pushes", sent right after),
//                close (true: close the connection after answering). A message with the fields
//                gameServerIP/gameServerPort (the lobby's login reply) points at this stand-in's
//                game socket unless the seed sets them.
//   pushes       name -> array of entries with id
// A reply or push of NtyChargeSuccess (a completed charge) is never sent: the log says so.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using SanGuo.Protocol;

namespace GameServer
{
    public class Seed
    {
        /// <summary>The eMsgType of every game message (NETMSG_COMMON).</summary>
        const int MSG_TYPE_COMMON = 4;
        static readonly int ChargeSuccess = MessageCodec.ResolveId("NtyChargeSuccess");

        public int HttpPort = 8080;
        public int LobbyPort = 9001;
        public int GamePort = 9002;

        public string Notice = string.Empty;
        public List<Dictionary<string, string>> ServerList = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> VersionCheck = new List<Dictionary<string, string>>();
        public string UserServers = "[]";
        public Dictionary<string, string> PayItems = new Dictionary<string, string>();
        public string Resources;

        readonly Dictionary<int, JsonElement> replies = new Dictionary<int, JsonElement>();
        readonly Dictionary<string, JsonElement> pushes = new Dictionary<string, JsonElement>();
        readonly Dictionary<int, string> requestTypes = new Dictionary<int, string>();
        readonly Dictionary<int, int> served = new Dictionary<int, int>();

        public static Seed Load(string path)
        {
            Seed seed = new Seed();
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                JsonElement root = doc.RootElement.Clone();
                JsonElement e;
                if (root.TryGetProperty("base", out e)) seed = Load(Path.Combine(dir, e.GetString()));
                if (root.TryGetProperty("resources", out e)) seed.Resources = Path.Combine(dir, e.GetString());
                if (root.TryGetProperty("ports", out e))
                {
                    JsonElement p;
                    if (e.TryGetProperty("http", out p)) seed.HttpPort = p.GetInt32();
                    if (e.TryGetProperty("lobby", out p)) seed.LobbyPort = p.GetInt32();
                    if (e.TryGetProperty("game", out p)) seed.GamePort = p.GetInt32();
                }
                if (root.TryGetProperty("notice", out e)) seed.Notice = e.GetString();
                if (root.TryGetProperty("serverList", out e)) seed.ServerList = Rows(e);
                if (root.TryGetProperty("versionCheck", out e)) seed.VersionCheck = Rows(e);
                if (root.TryGetProperty("userServers", out e)) seed.UserServers = e.GetRawText();
                if (root.TryGetProperty("payItems", out e))
                    foreach (JsonProperty p in e.EnumerateObject()) seed.PayItems[p.Name] = p.Value.GetString();
                if (root.TryGetProperty("requestTypes", out e))
                    foreach (JsonProperty p in e.EnumerateObject()) seed.requestTypes[MessageCodec.ResolveId(p.Name)] = p.Value.GetString();
                if (root.TryGetProperty("replies", out e))
                    foreach (JsonProperty p in e.EnumerateObject()) seed.replies[MessageCodec.ResolveId(p.Name)] = p.Value;
                if (root.TryGetProperty("pushes", out e))
                    foreach (JsonProperty p in e.EnumerateObject()) seed.pushes[p.Name] = p.Value;
            }
            return seed;
        }

        static List<Dictionary<string, string>> Rows(JsonElement array)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            foreach (JsonElement row in array.EnumerateArray())
            {
                Dictionary<string, string> attrs = new Dictionary<string, string>();
                foreach (JsonProperty p in row.EnumerateObject())
                    attrs[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
                rows.Add(attrs);
            }
            return rows;
        }

        /// <summary>The message class a request's body is decoded with (seed "requestTypes", else by name).</summary>
        public Type RequestType(int requestId)
        {
            string name;
            if (requestTypes.TryGetValue(requestId, out name)) return MessageCodec.FindType(name);
            return MessageCodec.GuessType(MessageCodec.IdName(requestId));
        }

        /// <summary>
        /// The frames that answer one request (the reply, then its pushes), and a line per frame
        /// for the log. No frames when the request pairs with no reply and the seed gives none.
        /// close: the seed's entry says to close the connection after answering ("close": true).
        /// </summary>
        public List<byte[]> Answer(int requestId, object request, List<string> log, out bool close)
        {
            List<byte[]> frames = new List<byte[]>();
            int replyId = MessageCodec.PairedReply(requestId);
            JsonElement entry;
            bool seeded = Next(requestId, request, out entry) || (replyId >= 0 && Next(replyId, request, out entry));
            JsonElement idProp;
            if (seeded && entry.TryGetProperty("id", out idProp)) replyId = MessageCodec.ResolveId(idProp.ToString());
            JsonElement closeProp;
            close = seeded && entry.TryGetProperty("close", out closeProp) && closeProp.GetBoolean();
            if (replyId < 0)
            {
                log.Add("(no reply pairs with it)");
                return frames;
            }
            Add(frames, replyId, seeded ? entry : default(JsonElement), log, request);
            JsonElement push;
            if (seeded && entry.TryGetProperty("push", out push))
            {
                JsonElement list = push;
                if (push.ValueKind == JsonValueKind.String && !pushes.TryGetValue(push.GetString(), out list))
                    throw new InvalidDataException("seed: no push set named " + push.GetString());
                foreach (JsonElement one in list.EnumerateArray())
                    Add(frames, MessageCodec.ResolveId(one.GetProperty("id").ToString()), one, log, request);
            }
            return frames;
        }

        /// <summary>
        /// The frame of one reply or push, but never a completed charge: only a store pays, and this
        /// machine has none, so a seed's NtyChargeSuccess is logged and not sent.
        /// </summary>
        void Add(List<byte[]> frames, int id, JsonElement entry, List<string> log, object request)
        {
            if (id == ChargeSuccess)
            {
                log.Add("-> NtyChargeSuccess not sent: a seed completes no charge");
                return;
            }
            frames.Add(Build(id, entry, log, request));
        }

        /// <summary>
        /// The seed's entry for id: of an array the n-th for the n-th time, the last one from then on;
        /// of an array of entries with "when", the first one that the request matches.
        /// </summary>
        bool Next(int id, object request, out JsonElement entry)
        {
            entry = default(JsonElement);
            JsonElement seeded;
            if (!replies.TryGetValue(id, out seeded)) return false;
            lock (served)
            {
                int n;
                served.TryGetValue(id, out n);
                served[id] = n + 1;
                if (seeded.ValueKind != JsonValueKind.Array)
                {
                    entry = seeded;
                    return true;
                }
                int count = seeded.GetArrayLength();
                if (count == 0) return false;
                JsonElement when;
                if (seeded[0].TryGetProperty("when", out when))
                {
                    foreach (JsonElement one in seeded.EnumerateArray())
                    {
                        if (!one.TryGetProperty("when", out when) || MessageCodec.Matches(request, when))
                        {
                            entry = one;
                            return true;
                        }
                    }
                    return false;
                }
                entry = seeded[Math.Min(n, count - 1)];
                return true;
            }
        }

        /// <summary>One frame: message id, errno and the message that entry describes (type, fields).</summary>
        byte[] Build(int id, JsonElement entry, List<string> log, object request)
        {
            bool has = entry.ValueKind == JsonValueKind.Object;
            uint errno = 0;
            JsonElement e;
            JsonElement fields = default(JsonElement);
            bool hasFields = has && entry.TryGetProperty("fields", out fields);
            if (has && entry.TryGetProperty("errno", out e)) errno = MessageCodec.ResolveErrno(e);
            Type type = null;
            if (has && entry.TryGetProperty("type", out e)) type = MessageCodec.FindType(e.GetString());
            else type = MessageCodec.GuessType(MessageCodec.IdName(id));
            if (type == null && hasFields)
                throw new InvalidDataException("seed: no message class is named after " + MessageCodec.IdName(id) + "; give its \"type\"");
            MemoryStream body = null;
            string shown = "(no body)";
            if (type != null)
            {
                object msg = Activator.CreateInstance(type);
                if (hasFields) MessageCodec.Fill(msg, fields, request);
                if (type.GetField("gameServerIP") != null && !(hasFields && fields.TryGetProperty("gameServerIP", out e)))
                {
                    // The lobby sends the client on to this stand-in's own game socket unless the seed says otherwise.
                    MessageCodec.Set(msg, "gameServerIP", "127.0.0.1");
                    MessageCodec.Set(msg, "gameServerPort", GamePort.ToString());
                }
                MessageCodec.FillNulls(msg, 0);
                body = MessageCodec.Encode(msg);
                shown = type.Name + " " + MessageCodec.Describe(msg);
            }
            log.Add("-> " + MessageCodec.IdName(id) + " (0x" + id.ToString("X4") + ") errno " + errno + " " + shown);
            return NetMsgHead.Pack(id, MSG_TYPE_COMMON, errno, body);
        }
    }
}
