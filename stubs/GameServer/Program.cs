// Stand-in for the game's servers: starts the HTTP lists, the lobby and the game-server sockets
// on 127.0.0.1, answering from a seed file.
//   dotnet run --project stubs/GameServer -- stubs/GameServer/seed.json [--http P] [--lobby P] [--game P]
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: GameServer <seed.json> [--http PORT] [--lobby PORT] [--game PORT]");
                return 2;
            }
            Seed seed = Seed.Load(args[0]);
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                int port = int.Parse(args[i + 1]);
                switch (args[i])
                {
                    case "--http": seed.HttpPort = port; break;
                    case "--lobby": seed.LobbyPort = port; break;
                    case "--game": seed.GamePort = port; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            StandIn standIn = new StandIn(seed);
            standIn.Start();
            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            quit.WaitOne();
            standIn.Stop();
            return 0;
        }
    }
}
