// Stand-in for the game's server: starts GameServer.Server on loopback and prints one line per
// request until Ctrl+C.
//
// Settings (a command-line argument wins over the environment variable):
//   --url URL          GAME_SERVER       address to listen on, loopback only (default http://127.0.0.1:8843/)
//   --maintenance      GS_MAINTENANCE    AMS answers mtYN "y" (maintenance)
//   --major-update     GS_MAJOR_UPDATE   VERCHK answers major "y" (forced update)
//   --minor-update     GS_MINOR_UPDATE   VERCHK answers minor "y" (optional update)
//   --murl URL         GS_MURL           store link sent with VERCHK
//   --coupons LIST     GS_COUPONS        coupon codes and their reward, e.g. "WELCOME:GAS:100;SPRING:MINERAL:50"
//   --mails LIST       GS_MAILS          mails put in each new player's box, e.g. "GAS:100;MINERAL:500"
// Switches taken from the environment are on for "1", "y", "yes" or "true".
// Items are GAS, MINERAL or MAGAZINE. Each coupon can be used once per player.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            ServerSettings settings;
            string url;
            try
            {
                settings = ServerSettings.FromArgs(args, out url);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }

            Server server = new Server();
            server.Log = Console.WriteLine;
            server.Start(url, settings);
            Console.WriteLine("Game server stand-in listening on " + server.Url);

            ManualResetEventSlim stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
