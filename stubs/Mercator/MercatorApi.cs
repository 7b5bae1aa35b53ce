// Stand-in for the host program's MercatorApi (the Mercator point of sale, which can't be had here):
// only the members the plug-in calls; dialogs on the console, the host's database fields from its configuration.
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace MercatorApi
{
    public enum ApiLangues { Francais, FR = Francais, English, Neerlandais, Allemand }

    public static class Api
    {
        // The host's own messages that the plug-in asks for by number.
        static readonly string[][] messages =
        {
            new string[] { "1", "Abbrechen", "Cancel", "Annuleren", "Annuler" },
            new string[] { "114", "Der Datenbank fehlen die Felder des Moduls.", "The database lacks the module's fields.", "De databank mist de velden van de module.", "Il manque à la base de données les champs du module." },
            new string[] { "115", "Die Option {0} ist nicht lizenziert.", "The option {0} is not licensed.", "De optie {0} is niet gelicentieerd.", "L'option {0} n'est pas licenciée." },
        };

        public static string Iif_langue(ApiLangues langue, string german, string english, string dutch, string french)
        {
            switch (langue)
            {
                case ApiLangues.Allemand: return german;
                case ApiLangues.English: return english;
                case ApiLangues.Neerlandais: return dutch;
                default: return french;
            }
        }

        public static string Iif_langue(ApiLangues langue, int message)
        {
            foreach (string[] m in messages)
            {
                if (m[0] == message.ToString()) return Iif_langue(langue, m[1], m[2], m[3], m[4]);
            }
            return "";
        }

        public static object Iif(bool condition, object whenTrue, object whenFalse)
        {
            return condition ? whenTrue : whenFalse;
        }

        public static T IsNull<T>(T value, T replacement)
        {
            return value == null ? replacement : value;
        }

        public static bool IsNumeric(string s)
        {
            double d;
            return double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d);
        }

        public static string Replicate(string s, int count)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++) sb.Append(s);
            return sb.ToString();
        }

        public static string StrExtract(string s, string begin, string end)
        {
            int start = s.IndexOf(begin);
            if (start == -1) return "";
            start += begin.Length;
            int stop = s.IndexOf(end, start);
            return stop == -1 ? "" : s.Substring(start, stop - start);
        }

        public static string Xsha1(string s)
        {
            using (SHA1 sha = SHA1.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(s))) sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        public static bool CheckEan13(string code)
        {
            if (code.Length != 13) return false;
            int sum = 0;
            for (int i = 0; i < 13; i++)
            {
                if (code[i] < '0' || code[i] > '9') return false;
                if (i < 12) sum += (code[i] - '0') * (i % 2 == 0 ? 1 : 3);
            }
            return (10 - sum % 10) % 10 == code[12] - '0';
        }

        // The host database's fields, as "TABLE.FIELD" separated by commas in the host's configuration (MercatorFields).
        public static bool FieldExists(string table, string field)
        {
            string fields = "," + (HostConfiguration.Settings["MercatorFields"] ?? "").Replace(" ", "").ToUpperInvariant() + ",";
            return fields.Contains("," + table.ToUpperInvariant() + "." + field.ToUpperInvariant() + ",");
        }

        public static void Stop(string message)
        {
            Console.WriteLine("STOP: " + message);
        }

        public static bool Answer(string question)
        {
            return Ask(question + " (y/n)");
        }

        public static bool AnswerOkCancel(string question)
        {
            return Ask(question + " (y = OK / n = Cancel)");
        }

        static bool Ask(string question)
        {
            Console.WriteLine("QUESTION: " + question);
            string answer = Console.In.ReadLine();
            return answer != null && answer.Trim().ToLowerInvariant().StartsWith("y");
        }
    }

    // The host's configuration: the appSettings of the running program's .config. It is opened by its path, since
    // under Mono a SOAP client created in another application domain (a test runner's) empties ConfigurationManager.AppSettings.
    internal static class HostConfiguration
    {
        internal static System.Collections.Specialized.NameValueCollection Settings
        {
            get
            {
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                System.Collections.Specialized.NameValueCollection settings = new System.Collections.Specialized.NameValueCollection();
                foreach (KeyValueConfigurationElement e in ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings)
                {
                    settings[e.Key] = e.Value;
                }
                return settings;
            }
        }
    }
}
