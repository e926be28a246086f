// Stand-in for the game's web servers: the URLs of the client config (Config.xml) on
// http://127.0.0.1:<http port>/ - /serverlist (server list XML), /notice (login notice text),
// /version (version check XML), /record (?a=getList: the account's roles as JSON; other a: "ok"),
// /pay (the pay center: an order for a pay item of the seed's payItems, {"ret":0,"orderid","amount"};
// it is paid only through a store, which this machine lacks), /index.php?a=logError (the client's
// error log, posted: "ok"), /res/... (the files of the seed's resources folder: the resource list
// ResInfo.xml and the updated resources).
// Everything else (order checks, ...) answers 404, so the client takes its failure path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class HttpFront
    {
        readonly Seed seed;
        readonly HttpListener listener = new HttpListener();
        int orders;

        public HttpFront(Seed seed)
        {
            this.seed = seed;
            listener.Prefixes.Add("http://127.0.0.1:" + seed.HttpPort + "/");
        }

        public void Start()
        {
            listener.Start();
            Thread loop = new Thread(Loop);
            loop.IsBackground = true;
            loop.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Loop()
        {
            try
            {
                while (true)
                {
                    Answer(listener.GetContext());
                }
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // stopped
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            string posted = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string text = null;
            byte[] file = null;
            string contentType = "text/plain";
            if (path.StartsWith("/res/") && seed.Resources != null)
            {
                file = ResourceFile(ctx.Request.Url.AbsolutePath.Substring("/res/".Length));
            }
            switch (path)
            {
                case "/serverlist":
                    List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
                    foreach (Dictionary<string, string> row in seed.ServerList)
                    {
                        Dictionary<string, string> r = new Dictionary<string, string>(row);
                        // A row without an address points at this stand-in's lobby.
                        if (!r.ContainsKey("IP") && !r.ContainsKey("HostAddresses")) r["IP"] = "127.0.0.1";
                        if (!r.ContainsKey("Port")) r["Port"] = seed.LobbyPort.ToString();
                        rows.Add(r);
                    }
                    text = Xml(rows);
                    contentType = "text/xml";
                    break;
                case "/notice":
                    text = seed.Notice;
                    break;
                case "/version":
                    text = Xml(seed.VersionCheck.Count > 0 ? seed.VersionCheck
                        : new List<Dictionary<string, string>> { new Dictionary<string, string> { { "version", "" }, { "update", "false" }, { "force", "false" } } });
                    contentType = "text/xml";
                    break;
                case "/pay":
                    string item = WebUtility.UrlDecode(Field(posted, "itemid") ?? "");
                    string amount;
                    text = seed.PayItems.TryGetValue(item, out amount)
                        ? "{\"ret\":0,\"orderid\":\"" + Field(posted, "serverid") + "-" + Interlocked.Increment(ref orders) + "\",\"amount\":\"" + amount + "\"}"
                        : "{\"ret\":1}";
                    contentType = "application/json";
                    break;
                case "/index.php":
                    if (ctx.Request.QueryString["a"] == "logError") text = "ok";
                    break;
                case "/record":
                    text = ctx.Request.QueryString["a"] == "getList" ? seed.UserServers : "ok";
                    contentType = "application/json";
                    break;
            }
            bool found = text != null || file != null;
            StandIn.Log("http " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery
                + (posted.Length > 0 ? " [" + posted + "]" : "") + " -> " + (found ? "200" : "404"));
            byte[] bytes = file ?? Encoding.UTF8.GetBytes(text ?? "not found");
            ctx.Response.StatusCode = found ? 200 : 404;
            ctx.Response.ContentType = contentType + "; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>A field of a posted form (name=value&amp;...), or null.</summary>
        static string Field(string form, string name)
        {
            foreach (string pair in form.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && pair.Substring(0, eq) == name) return pair.Substring(eq + 1);
            }
            return null;
        }

        /// <summary>A file of the seed's resources folder, or null when it is not there (or outside it).</summary>
        byte[] ResourceFile(string relative)
        {
            string root = Path.GetFullPath(seed.Resources) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(relative)));
            return full.StartsWith(root, StringComparison.Ordinal) && File.Exists(full) ? File.ReadAllBytes(full) : null;
        }

        static string Xml(List<Dictionary<string, string>> rows)
        {
            StringBuilder sb = new StringBuilder("<root>\n");
            foreach (Dictionary<string, string> row in rows)
            {
                sb.Append("  <row");
                foreach (KeyValuePair<string, string> a in row) sb.Append(' ').Append(a.Key).Append("=\"").Append(SecurityElement.Escape(a.Value)).Append('"');
                sb.Append(" />\n");
            }
            return sb.Append("</root>\n").ToString();
        }
    }
}
