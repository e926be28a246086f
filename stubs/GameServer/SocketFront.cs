// Stand-in for the lobby and game-server sockets: reads framed requests (NetMsgHead, the client's
// framing), decodes each with the game's message class for the log, and writes the seed's answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SanGuo.Protocol;

namespace GameServer
{
    public class SocketFront
    {
        readonly string name;
        readonly Seed seed;
        readonly TcpListener listener;

        public SocketFront(string name, int port, Seed seed)
        {
            this.name = name;
            this.seed = seed;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Thread serve = new Thread(() => Serve(client));
                    serve.IsBackground = true;
                    serve.Start();
                }
            }
            catch (SocketException)
            {
                // stopped
            }
        }

        void Serve(TcpClient client)
        {
            string who = name + " " + client.Client.RemoteEndPoint;
            StandIn.Log(who + " connected");
            try
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                byte[] headBuf = new byte[NetMsgHead.SIZE];
                while (true)
                {
                    stream.ReadExactly(headBuf, 0, NetMsgHead.SIZE);
                    NetMsgHead head = NetMsgHead.Read(headBuf, 0);
                    byte[] body = new byte[head.uMsgLen];
                    stream.ReadExactly(body, 0, body.Length);
                    List<string> log = new List<string>();
                    object request;
                    log.Add("<- " + MessageCodec.IdName(head.uMsgID) + " (0x" + head.uMsgID.ToString("X4") + ") " + Show(head.uMsgID, body, out request));
                    List<byte[]> frames;
                    bool close = false;
                    try
                    {
                        frames = seed.Answer(head.uMsgID, request, log, out close);
                    }
                    catch (Exception e)
                    {
                        log.Add("!! cannot answer: " + e.Message);
                        frames = new List<byte[]>();
                    }
                    StandIn.Log(who + "\n  " + string.Join("\n  ", log));
                    MemoryStream all = new MemoryStream();
                    foreach (byte[] frame in frames) all.Write(frame, 0, frame.Length);
                    stream.Write(all.GetBuffer(), 0, (int)all.Length);
                    if (close)
                    {
                        StandIn.Log(who + " closed by the seed");
                        return;
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is EndOfStreamException || e is SocketException || e is ObjectDisposedException)
            {
                StandIn.Log(who + " closed");
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary>The request as the log shows it; request: the decoded message, or null.</summary>
        string Show(int id, byte[] body, out object request)
        {
            request = null;
            if (body.Length == 0) return "(no body)";
            Type type = seed.RequestType(id);
            if (type == null) return body.Length + " bytes (no message class by that name)";
            try
            {
                request = MessageCodec.Decode(type, body);
                return type.Name + " " + MessageCodec.Describe(request);
            }
            catch (Exception e)
            {
                return body.Length + " bytes, not a " + type.Name + ": " + e.Message;
            }
        }
    }
}
