// Stand-in for the game's server: the operator's settings (maintenance, update prompts, store
// link, coupons and mails), read from command-line arguments or environment variables.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameServer
{
    /// <summary>
    /// An amount of one currency: GAS, MINERAL or MAGAZINE.
    /// </summary>
    public sealed class Reward
    {
        public string Item;
        public int Count;

        public Reward(string item, int count)
        {
            Item = item;
            Count = count;
        }
    }

    /// <summary>
    /// What the operator has set. A test may build one and hand it to Server.Start, or replace
    /// Server.Settings while the server runs; each request reads the settings of that moment.
    /// </summary>
    public sealed class ServerSettings
    {
        public static readonly string[] Items = { "GAS", "MINERAL", "MAGAZINE" };

        public bool Maintenance;
        public bool MajorUpdate;
        public bool MinorUpdate;
        public string Murl = "https://store.example/marine";
        /// <summary>Coupon code (upper case) to its reward.</summary>
        public Dictionary<string, Reward> Coupons = new Dictionary<string, Reward>();
        /// <summary>Mails put in the box of every player created from now on.</summary>
        public List<Reward> Mails = new List<Reward>();

        /// <summary>
        /// Reads the environment, then the arguments (see Program.cs). url gets --url or
        /// GAME_SERVER, or null when neither is given.
        /// </summary>
        public static ServerSettings FromArgs(string[] args, out string url)
        {
            ServerSettings s = new ServerSettings();
            url = Environment.GetEnvironmentVariable("GAME_SERVER");
            s.Maintenance = IsOn(Environment.GetEnvironmentVariable("GS_MAINTENANCE"));
            s.MajorUpdate = IsOn(Environment.GetEnvironmentVariable("GS_MAJOR_UPDATE"));
            s.MinorUpdate = IsOn(Environment.GetEnvironmentVariable("GS_MINOR_UPDATE"));
            s.Murl = Environment.GetEnvironmentVariable("GS_MURL") ?? s.Murl;
            s.Coupons = ParseCoupons(Environment.GetEnvironmentVariable("GS_COUPONS"));
            s.Mails = ParseRewards(Environment.GetEnvironmentVariable("GS_MAILS"));

            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--maintenance": s.Maintenance = true; break;
                    case "--major-update": s.MajorUpdate = true; break;
                    case "--minor-update": s.MinorUpdate = true; break;
                    case "--url": url = Value(args, ref i); break;
                    case "--murl": s.Murl = Value(args, ref i); break;
                    case "--coupons": s.Coupons = ParseCoupons(Value(args, ref i)); break;
                    case "--mails": s.Mails = ParseRewards(Value(args, ref i)); break;
                    default: throw new ArgumentException("Unknown argument: " + args[i]);
                }
            }
            return s;
        }

        /// <summary>
        /// "CODE:ITEM:COUNT;..." to a table keyed by the upper-case code (the client upper-cases
        /// what the player types).
        /// </summary>
        public static Dictionary<string, Reward> ParseCoupons(string text)
        {
            Dictionary<string, Reward> coupons = new Dictionary<string, Reward>();
            foreach (string entry in Entries(text))
            {
                int colon = entry.IndexOf(':');
                if (colon <= 0)
                {
                    throw new ArgumentException("Coupon needs CODE:ITEM:COUNT: " + entry);
                }
                coupons[entry.Substring(0, colon).Trim().ToUpperInvariant()] = ParseReward(entry.Substring(colon + 1));
            }
            return coupons;
        }

        /// <summary>
        /// "ITEM:COUNT;..." to a list of rewards.
        /// </summary>
        public static List<Reward> ParseRewards(string text)
        {
            List<Reward> rewards = new List<Reward>();
            foreach (string entry in Entries(text))
            {
                rewards.Add(ParseReward(entry));
            }
            return rewards;
        }

        private static Reward ParseReward(string text)
        {
            string[] parts = text.Split(':');
            int count;
            if (parts.Length != 2 || Array.IndexOf(Items, parts[0].Trim().ToUpperInvariant()) < 0
                || !int.TryParse(parts[1].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out count))
            {
                throw new ArgumentException("Reward needs ITEM:COUNT with ITEM one of GAS, MINERAL, MAGAZINE: " + text);
            }
            return new Reward(parts[0].Trim().ToUpperInvariant(), count);
        }

        private static IEnumerable<string> Entries(string text)
        {
            foreach (string entry in (text ?? string.Empty).Split(';'))
            {
                if (entry.Trim().Length > 0)
                {
                    yield return entry.Trim();
                }
            }
        }

        private static bool IsOn(string value)
        {
            switch ((value ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "1": case "y": case "yes": case "true": return true;
                default: return false;
            }
        }

        private static string Value(string[] args, ref int i)
        {
            if (i + 1 >= args.Length)
            {
                throw new ArgumentException(args[i] + " needs a value");
            }
            return args[++i];
        }
    }
}
