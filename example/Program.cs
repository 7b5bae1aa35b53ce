// The host's part, and no more: sets the host stand-in's globals from GarvenexExample.exe.config, creates ClassGarvenex
// and runs the call that the command line names. See the README for the commands.
using System;
using System.Collections.Generic;
using System.Configuration;
using MercatorApi;
using MercatorGarvenex;
using MercatorUi;

namespace GarvenexExample
{
    /// <summary>
    /// Parses the command line, checks it against Commands, loads the host settings into Globals,
    /// then creates and connects ClassGarvenex and makes one call. The exit code is 0 on success, 1
    /// on a usage error or a failed call, and 2 when ClassGarvenex's constructor throws an
    /// ApplicationException.
    /// </summary>
    static class Program
    {
        // GetMember's parameters, in order, as options of the member command.
        static readonly string[] MemberOptions = { "card", "email", "title", "name", "surname", "birthdate", "street", "number", "box", "postalcode", "city", "country", "language", "script" };
        // Each command with the number of words it takes.
        static readonly string[] Commands = { "connect0", "member0", "rules1", "commit2", "rollback2", "disconnect0", "card1", "readcard0" };

        /// <summary>
        /// Runs the main thread in a single-threaded apartment, which Windows Forms requires of a
        /// thread that creates controls or shows forms.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            List<string> words = new List<string>();
            Dictionary<string, string> options = new Dictionary<string, string>();
            bool tunnel = false;
            // --tunnel is a bare flag. Any other --name takes the next argument as its value and
            // skips over it, and the last value wins when a name repeats. A --name with nothing
            // after it counts as a word. Example: member --card 123 --city Namur gives the words
            // [member] and the options card=123 and city=Namur.
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--tunnel") { tunnel = true; }
                else if (args[i].StartsWith("--") && i + 1 < args.Length) { options[args[i].Substring(2)] = args[++i]; }
                else { words.Add(args[i]); }
            }
            string command = words.Count > 0 ? words[0] : "";
            // The command and its count of remaining words must together match an entry of
            // Commands. So commit 7 12 becomes commit2 and passes, while commit 7 becomes commit1
            // and fails. With no words the key is -1, which also fails. This check is what lets
            // the switch below read words[1] and words[2] safely.
            if (Array.IndexOf(Commands, command + (words.Count - 1)) == -1)
            {
                Console.WriteLine("Commands: connect, member [--" + string.Join(" X] [--", MemberOptions) + " X], rules MEMBER, commit MEMBER GROUP, rollback MEMBER GROUP, disconnect, card NUMBER, readcard; --tunnel first hands the plug-in a tunnel.");
                return 1;
            }

            System.Collections.Specialized.NameValueCollection settings = ConfigurationManager.AppSettings;
            // Langue must name an ApiLangues member and DateMDY must read true or false. Otherwise
            // Enum.Parse or bool.Parse throws, and nothing here catches it.
            Globals.Langue = (ApiLangues)Enum.Parse(typeof(ApiLangues), settings["Langue"]);
            Globals.DateMDY = bool.Parse(settings["DateMDY"]);
            Globals.MercatorOptions = settings["MercatorOptions"] ?? "";
            // The tunnel goes into Globals before ClassGarvenex is created, so it is in place from
            // the constructor on.
            if (tunnel)
            {
                Globals.TunnelObject = new Tunnel();
            }

            ClassGarvenex garvenex;
            try
            {
                // Only ApplicationException is caught here; a FormatException from bool.Parse on
                // IsTest passes through.
                garvenex = new ClassGarvenex(settings["Cid"], settings["User"], settings["Password"], settings["Secret"], bool.Parse(settings["IsTest"]));
            }
            catch (ApplicationException ex)
            {
                Console.WriteLine("Refused: " + ex.Message);
                return 2;
            }

            // Every command, connect included, connects first and ends with exit code 1 if that
            // fails.
            bool connected = garvenex.Connect();
            Console.WriteLine("Connect: " + connected);
            if (!connected)
            {
                return 1;
            }
            switch (command)
            {
                case "connect":
                    Console.WriteLine("Version: " + garvenex.GetVersion());
                    return 0;
                case "member":
                    string[] values = new string[MemberOptions.Length];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = options.ContainsKey(MemberOptions[i]) ? options[MemberOptions[i]] : "";
                    }
                    // The fourteen values go in MemberOptions order, and any option not given is
                    // passed as an empty string.
                    string member = garvenex.GetMember(values[0], values[1], values[2], values[3], values[4], values[5], values[6], values[7], values[8], values[9], values[10], values[11], values[12], values[13]);
                    Console.WriteLine("Member: " + member);
                    // Succeeds only when the answer is not empty and does not start with
                    // GarvenexError.
                    return member != "" && !member.StartsWith("GarvenexError") ? 0 : 1;
                case "rules":
                    garvenex.ShowRules(words[1]);
                    return 0;
                case "commit":
                    return Print("Commit", garvenex.Commit(words[1], words[2]));
                case "rollback":
                    return Print("Rollback", garvenex.Rollback(words[1], words[2]));
                case "disconnect":
                    return Print("Disconnect", garvenex.Disconnect());
                case "card":
                    Console.WriteLine("IsGarvenexAcceptedCard: " + garvenex.IsGarvenexAcceptedCard(words[1]));
                    Console.WriteLine("IsGarvenexEan: " + garvenex.IsGarvenexEan(words[1], true));
                    return 0;
                // Only readcard can reach this case, since the check above admits no other
                // command.
                default:
                    garvenex.ReadCardWithGarvenexReader(null);
                    return 0;
            }
        }

        static int Print(string call, bool result)
        {
            Console.WriteLine(call + ": " + result);
            return result ? 0 : 1;
        }
    }
}
