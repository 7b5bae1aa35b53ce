// Stands in for the Garvenex loyalty web service: the operations, on the data file and the state kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace GarvenexServer
{
    class Service
    {
        // Each operation with the parameters its sha1 covers, between hash-cid- and -hash (null: no sha1).
        static readonly Dictionary<string, string[]> Operations = new Dictionary<string, string[]>
        {
            { "connect2Garvenex", new[] { "username", "password" } },
            { "releaseConnectionWithGarvenex", null },
            { "validConnection", new[] { "securekey" } },
            { "getTransactionsGroup", new[] { "securekey" } },
            { "getEANRanges", new[] { "securekey" } },
            { "getMemberID", new[] { "securekey", "scenario" } },
            { "getRules", new[] { "securekey", "memberid" } },
            { "getTotalWithFidelity", new[] { "securekey", "memberid", "amount", "groupid" } },
            { "confirmAndValidTransaction", new[] { "securekey", "memberid", "groupid" } },
            { "dropTransaction", new[] { "securekey", "memberid", "groupid" } },
        };

        static readonly string[] MemberFields = { "cardnumber", "email", "title", "name", "surname", "birthdate", "streetname", "numberstreet", "boxstreet", "postalcode", "city", "country", "language" };

        XmlElement data;
        Dictionary<string, string> sessions = new Dictionary<string, string>();
        Dictionary<string, List<string>> pending = new Dictionary<string, List<string>>();
        Dictionary<string, List<string>> booked = new Dictionary<string, List<string>>();

        public Service(XmlElement data)
        {
            this.data = data;
        }

        static string A(XmlElement e, string name)
        {
            return e.GetAttribute(name);
        }

        IEnumerable<XmlElement> All(string name)
        {
            return data.SelectNodes(name).Cast<XmlElement>();
        }

        static bool Same(string a, string b)
        {
            return string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        static string Error(int code)
        {
            return "GarvenexError#" + code + "#";
        }

        static string Sha1(string s)
        {
            using (SHA1 sha = SHA1.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
            }
        }

        // Answers the operation from its parameters, or null when the operation is unknown.
        public string Call(string op, Func<string, string> p)
        {
            string[] signed;
            if (!Operations.TryGetValue(op, out signed))
            {
                return null;
            }
            string cid = p("cid"), key = p("securekey");
            XmlElement register = All("register").FirstOrDefault(r => A(r, "cid") == cid);
            string secret = register == null ? "" : A(register, "secret");
            bool signedOk = signed == null || Sha1(secret + "-" + cid + "-" + string.Join("-", signed.Select(p)) + "-" + secret) == p("sha1");
            string owner;
            bool live = sessions.TryGetValue(key, out owner) && owner == cid;
            if (op == "validConnection")
            {
                return register != null && signedOk && live ? "true" : "false";
            }
            if (register == null)
            {
                return Error(16);
            }
            if (!signedOk)
            {
                return Error(12);
            }
            if (op == "connect2Garvenex")
            {
                if (p("username") != A(register, "user") || p("password") != A(register, "password"))
                {
                    return Error(11);
                }
                string session = Guid.NewGuid().ToString("N");
                sessions[session] = cid;
                return session;
            }
            if (!live)
            {
                return Error(13);
            }
            switch (op)
            {
                case "releaseConnectionWithGarvenex":
                    sessions.Remove(key);
                    return "OK";
                case "getTransactionsGroup":
                    string group = Guid.NewGuid().ToString("N");
                    pending[group] = new List<string>();
                    booked[group] = new List<string>();
                    return group;
                case "getEANRanges":
                    return string.Join(" ", All("ean").Select(e => A(e, "start") + "-" + A(e, "end")));
                case "getMemberID":
                    return GetMemberID(p);
            }
            XmlElement member = All("member").FirstOrDefault(m => A(m, "id") == p("memberid"));
            if (op == "getRules")
            {
                if (member == null)
                {
                    return Error(20);
                }
                string def = DefaultRule(member);
                return string.Join("#", All("rule").Select(r => A(r, "description") + "@" + A(r, "id") + "@" + (A(r, "id") == def ? "*" : "")));
            }
            // A group is the host's own number: its lines are kept from the first one on.
            if (!pending.ContainsKey(p("groupid")))
            {
                pending[p("groupid")] = new List<string>();
                booked[p("groupid")] = new List<string>();
            }
            List<string> lines = pending[p("groupid")];
            if (op == "confirmAndValidTransaction")
            {
                booked[p("groupid")].AddRange(lines);
            }
            if (op != "getTotalWithFidelity")
            {
                int count = lines.Count;
                lines.Clear();
                return count.ToString();
            }
            if (member == null)
            {
                return Error(20);
            }
            XmlElement rule = All("rule").FirstOrDefault(r => A(r, "id") == p("ruleid"));
            if (rule == null)
            {
                return Error(21);
            }
            decimal amount, quantity;
            if (!decimal.TryParse(p("amount").Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out amount)
                || !decimal.TryParse(p("quantity").Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out quantity))
            {
                return Error(23);
            }
            string total = A(rule, "gift");
            if (total == "")
            {
                decimal discount = A(rule, "percent") != ""
                    ? amount * quantity * decimal.Parse(A(rule, "percent"), CultureInfo.InvariantCulture) / 100
                    : Math.Min(decimal.Parse(A(rule, "amount"), CultureInfo.InvariantCulture), amount * quantity);
                discount = Math.Round(discount, 2, MidpointRounding.AwayFromZero);
                total = discount == 0 ? "0" : discount.ToString("0.00", CultureInfo.InvariantCulture);
            }
            lines.Add(string.Join("|", p("memberid"), p("ruleid"), p("amount"), p("quantity"), total));
            return total;
        }

        string DefaultRule(XmlElement member)
        {
            string id = A(member, "rule");
            return id != "" ? id : All("rule").Where(r => A(r, "default") == "true").Select(r => A(r, "id")).FirstOrDefault();
        }

        bool SameIdentity(XmlElement m, Func<string, string> p)
        {
            return Same(A(m, "name"), p("name")) && Same(A(m, "surname"), p("surname")) && Same(A(m, "birthdate"), p("birthdate")) && Same(A(m, "postalcode"), p("postalcode"));
        }

        // Scenarios: #15# by e-mail, #14# by card (registers an unknown card's member when the last name comes),
        // #55# by identity, 4 by card plus e-mail or identity, 5 registration without e-mail (as #14#).
        string GetMemberID(Func<string, string> p)
        {
            string card = p("cardnumber").Trim(), email = p("email").Trim();
            List<XmlElement> members = All("member").ToList();
            List<XmlElement> found;
            switch (p("scenario"))
            {
                case "#15#":
                    found = members.Where(m => email != "" && Same(A(m, "email"), email)).ToList();
                    break;
                case "#55#":
                    found = members.Where(m => SameIdentity(m, p)).ToList();
                    break;
                case "4":
                    found = members.Where(m => card != "" && A(m, "cardnumber") == card && (email != "" ? Same(A(m, "email"), email) : SameIdentity(m, p))).ToList();
                    break;
                case "#14#":
                case "5":
                    found = members.Where(m => card != "" && A(m, "cardnumber") == card).ToList();
                    if (found.Count == 0 && p("name").Trim() != "")
                    {
                        XmlElement member = data.OwnerDocument.CreateElement("member");
                        member.SetAttribute("id", (members.Max(m => long.Parse(A(m, "id"))) + 1).ToString());
                        foreach (string field in MemberFields)
                        {
                            member.SetAttribute(field, p(field).Trim());
                        }
                        data.AppendChild(member);
                        found.Add(member);
                    }
                    break;
                default:
                    return Error(24);
            }
            return found.Count == 1 ? A(found[0], "id") : found.Count == 0 ? "" : string.Join(";", found.Select(m => A(m, "id"))) + "*";
        }
    }
}
