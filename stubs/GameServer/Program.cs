// A stand-in for the game's server (not the real one): the console program. Ports come from
// --tcp N --http N, else GAME_SERVER_TCP / GAME_SERVER_HTTP, else 9100 and 9180 (0 = any free
// port). It prints a line per connection and message and runs until killed or "quit" on stdin.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int tcpPort = IntSetting(args, "--tcp", "GAME_SERVER_TCP", 9100);
            int httpPort = IntSetting(args, "--http", "GAME_SERVER_HTTP", 9180);
            string dataDir = StringSetting(args, "--data", "GAME_SERVER_DATA", Path.Combine(AppContext.BaseDirectory, "data"));

            Server server = new Server(tcpPort, httpPort, dataDir);
            server.Seed = IntSetting(args, "--seed", "GAME_SERVER_SEED", 0);
            server.BotDelayMs = IntSetting(args, "--bot-delay", "GAME_SERVER_BOT_DELAY_MS", server.BotDelayMs);
            server.DissolveSeconds = IntSetting(args, "--dissolve-seconds", "GAME_SERVER_DISSOLVE_SECONDS", server.DissolveSeconds);
            try
            {
                server.Start();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot start: " + e.Message);
                return 1;
            }
            Console.WriteLine("listening: tcp " + server.TcpPort + " http " + server.HttpPort + " (type quit to stop)");

            ManualResetEvent done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => done.Set();
            Thread input = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.Trim() == "quit")
                    {
                        done.Set();
                        return;
                    }
                }
                // Standard input closed (run in the background): keep running until killed.
            }) { IsBackground = true };
            input.Start();
            done.WaitOne();
            server.Stop();
            return 0;
        }

        private static string StringSetting(string[] args, string flag, string env, string fallback)
        {
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == flag)
                {
                    return args[i + 1];
                }
            }
            string value = Environment.GetEnvironmentVariable(env);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        private static int IntSetting(string[] args, string flag, string env, int fallback)
        {
            int n;
            return int.TryParse(StringSetting(args, flag, env, null), out n) ? n : fallback;
        }
    }
}
