// Stand-in for the game's servers: the three fronts together, for Program or a test.
using System;

namespace GameServer
{
    public class StandIn
    {
        readonly Seed seed;
        HttpFront http;
        SocketFront lobby;
        SocketFront game;

        public StandIn(Seed seed)
        {
            this.seed = seed;
        }

        public void Start()
        {
            http = new HttpFront(seed);
            lobby = new SocketFront("lobby", seed.LobbyPort, seed);
            game = new SocketFront("game", seed.GamePort, seed);
            http.Start();
            lobby.Start();
            game.Start();
            Console.WriteLine("stand-in: http 127.0.0.1:" + seed.HttpPort + ", lobby 127.0.0.1:" + seed.LobbyPort
                + ", game 127.0.0.1:" + seed.GamePort);
        }

        public void Stop()
        {
            http.Stop();
            lobby.Stop();
            game.Stop();
        }

        /// <summary>A log line with the time, whole even when the fronts' threads write at once.</summary>
        internal static void Log(string line)
        {
            lock (typeof(Console))
            {
                Console.WriteLine("[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + line);
            }
        }
    }
}
