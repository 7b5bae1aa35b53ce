/*
 * Wraps a remote card-and-member web service for the host point-of-sale application. The
 * constructor checks host options and required table fields. Connect opens a session and caches
 * the accepted card-number ranges. The lookups, rule fetch, pricing, Commit and Rollback calls
 * then reuse the connection id and credentials held in fields. Every request carries a lowercase
 * SHA-1 from Api.Xsha1 over a dash-joined string that begins and ends with the shared hash, so the
 * order of its pieces matters. Lookups connect lazily while isOk is false, and on the reply
 * "GarvenexError#13#" they reconnect and retry exactly once through a private overload with an
 * again flag. ValidVente prices the host's current selection line by line, lets the user confirm
 * in FormVente, and sends a commission command back through Globals.TunnelObject.
 */
using System;
using System.Collections.Generic;
using MercatorUi;
using MercatorApi;
using MercatorController;
using System.Data;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using MercatorGarvenex.Protected;
using MercatorGarvenex.com.garvenex.access;
using MercatorGarvenex.com.garvenex.test;
using System.Threading;
using System.Globalization;
using com.garvenex.eu;
using App.CardInput;

namespace MercatorGarvenex
{
    public class ClassGarvenex
    {
        /// <summary>
        /// Service proxy; it stays null until Connect builds one, and Connect disposes and replaces
        /// it on every call.
        /// </summary>
        IGarvenex fsService = null;
        /// <summary>
        /// Session id returned by connect2Garvenex; it is sent with, and signed into, every later
        /// request, and it is reset to "" when the connect reply is an error string.
        /// </summary>
        string activeConnectionId = "";
        string crid = "";
        string username = "";
        string password = "";
        /// <summary>
        /// Shared secret used as both the first and the last piece of every request signature
        /// except the card-reader one.
        /// </summary>
        string hash = "";
        internal WizardForm memberForm;
        /// <summary>
        /// Set only when the host tunnel exists and the options contain MODE_10; otherwise it keeps
        /// its default false.
        /// </summary>
        internal bool TunnelEnabled;
        bool isTest;
        /// <summary>
        /// Accepted card-number ranges; null until a successful getEANRanges reply, after which
        /// later Connect calls no longer reload it.
        /// </summary>
        List<StartEndPair> lstEans;
        /// <summary>
        /// True after a session was opened; the lookups test it to decide whether to connect first.
        /// </summary>
        public bool isOk = false;

        /// <summary>
        /// The checks run before any credential is stored, so a throw leaves an object with no
        /// credentials.
        /// </summary>
        public ClassGarvenex(string crid, string username, string password, string hash, bool isTest)
        {
            this.isTest = isTest;

            if (Globals.TunnelObject != null)
            {
                // With a host tunnel present, construction fails unless the options string
                // contains the GARVENEX_NOGARVENEX text.
                if (Globals.MercatorOptions.IndexOf("GARVENEX_NOGARVENEX") == -1)
                {
                    throw new ApplicationException(string.Format(Api.Iif_langue(Globals.Langue, 115), "GARVENEX_NOGARVENEX"));
                }

                if (Globals.MercatorOptions.IndexOf("MODE_10") != -1)
                {
                    TunnelEnabled = Globals.TunnelObject.EvalBool("_WEBSERVICES_GARVENEX_HIDE");
                }
            }

            // Six columns across REGLE, PAYMENTS and ART_FIDE must exist; FDSYS_MAP and FDSYS_VALI
            // are later read and written by ValidVente.
            List<FieldInTable> lstFieldsInTable = new List<FieldInTable>();
            lstFieldsInTable.Add(new FieldInTable("REGLE", "ID_REG", "STRING(50)"));
            lstFieldsInTable.Add(new FieldInTable("REGLE", "LIBRE", "STRING(50)"));
            lstFieldsInTable.Add(new FieldInTable("REGLE", "LIBRE2", "STRING(50)"));
            lstFieldsInTable.Add(new FieldInTable("REGLE", "MONTANT", "AMOUNT"));
            lstFieldsInTable.Add(new FieldInTable("PAYMENTS", "FDSYS_MAP", "STRING(100)"));
            lstFieldsInTable.Add(new FieldInTable("ART_FIDE", "FDSYS_VALI", "STRING(50)"));

            if (!General.TestFieldsInTable(lstFieldsInTable))
            {
                throw new ApplicationException(Api.Iif_langue(Globals.Langue, 114));
            }

            this.crid = crid;
            this.username = username;
            this.password = password;
            this.hash = hash;

            // Applies only to the constructing thread; string.Format and double.TryParse in
            // ValidVente on that thread then use '.' as decimal separator.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public string GetVersion()
        {
            return "1.0.0.2";
        }

        /// <summary>
        /// Only opens a session when none is marked open.
        /// </summary>
        public void ChangeLangue(string langue, bool dateMDY)
        {
            if (!isOk)
            {
                Connect();
            }
        }
        /// <summary>
        /// Codes are matched whole, so the full error reply "GarvenexError#13#" is not one of the
        /// listed codes and takes the fallback; outside French, "E-99999" yields "Garvenex error,
        /// code: E-99999".
        /// </summary>
        internal string GetLanguageLabel(string codeErreur)
        {
            if (Globals.Langue == ApiLangues.FR)
            {
                if (codeErreur == "0001") { return "Pas d'envoi de la requête vers Garvenex (problème de connexion)."; }
                if (codeErreur == "JAVA03") { return "Erreur dans format d'entrée des données - [TransactionOpenTO]"; }
                if (codeErreur == "00055") { return "Rapport ne doit être analysé"; }
                if (codeErreur == "00064") { return "La session n'est pas réservée à l'opérateur commercant"; }
                if (codeErreur == "00058") { return "Session trouvée, mais appartient à autre commercant"; }
                if (codeErreur == "00038") { return "[java.lang.NullPointerException]"; }
                if (codeErreur == "E-00013") { return "Le client n'a pas de cartes associées !"; }
                if (codeErreur == "E-00014") { return "Aucun ou plus d'un rappel trouvé"; }
                if (codeErreur == "E-21001") { return "Pas de commerçant"; }
                if (codeErreur == "E-21002") { return "Pas de point de Vente"; }
                if (codeErreur == "E-21003") { return "Commerçant inconnu"; }
                return "Erreur Garvenex, code: " + codeErreur;
            }
            else
            {
                if (codeErreur == "0001") { return "Pas d'envoi de la requête vers Garvenex (problème de connexion)."; }
                if (codeErreur == "JAVA03") { return ""; }
                if (codeErreur == "00055") { return ""; }
                if (codeErreur == "00064") { return ""; }
                if (codeErreur == "00058") { return ""; }
                if (codeErreur == "00038") { return ""; }
                if (codeErreur == "E-00013") { return ""; }
                if (codeErreur == "E-00014") { return ""; }
                if (codeErreur == "E-21001") { return ""; }
                if (codeErreur == "E-21002") { return ""; }
                if (codeErreur == "E-21003") { return ""; }
                return "Garvenex error, code: " + codeErreur;
            }
        }

        public bool Connect()
        {
            // The previous proxy is disposed first so a reconnect never keeps two proxies alive.
            if (fsService != null) fsService.Dispose();
            try
            {
                // isTest picks between two generated proxy classes of the same name, one per
                // environment.
                if (isTest)
                {
                    fsService = new com.garvenex.test.FSCashRegisterServicesMercator();
                }
                else
                {
                    fsService = new com.garvenex.access.FSCashRegisterServicesMercator();
                }
            }
            catch (Exception ex)
            {
                Api.Stop("FSCashRegisterServicesMercator error: " + ex.Message);
                fsService = null;
                return false;
            }
            try
            {
                // Signed text is hash-crid-username-password-hash; with hash "h", crid "C1", user
                // "u" and password "p", the SHA-1 input is "h-C1-u-p-h".
                activeConnectionId = fsService.connect2Garvenex(crid, username, password, Api.Xsha1(hash + "-" + crid + "-" + username + "-" + password + "-" + hash).ToLower());
            }
            catch (Exception ex)
            {
                Api.Stop("Connect to Garvenex: " + ex.Message);
                fsService.Dispose();
                fsService = null;
                isOk = false;
                return false;
            }
            // The service signals failure in the returned string rather than by exception, so an
            // id starting with "GarvenexError" is treated like a thrown error.
            if (activeConnectionId.StartsWith("GarvenexError"))
            {
                Api.Stop("Connect to Garvenex: " + activeConnectionId);
                fsService.Dispose();
                fsService = null;
                isOk = false;
                activeConnectionId = "";
                return false;
            }
            // The session counts as open before the ranges are fetched, so a failed range fetch
            // still leaves Connect returning true.
            isOk = true;

            if (lstEans == null)
            {
                string result = "";
                try
                {
                    // Signed over hash-crid-connectionId-hash; the password is no longer part of
                    // it once a session exists.
                    result = fsService.getEANRanges(crid, activeConnectionId, Api.Xsha1(hash + "-" + crid + "-" + activeConnectionId + "-" + hash).ToLower());
                }
                catch (Exception ex)
                {
                    Dialogs.Stop("Connect to Garvenex: " + ex.Message);
                }

                // After an exception result stays "", which also lands here; lstEans stays null so
                // a later Connect tries to load the ranges again.
                if (result.StartsWith("GarvenexError") || result == "")
                {
                    Dialogs.Stop("Connect to Garvenex: " + (result != "" ? " - " + GetLanguageLabel(result) + " - " + result : ""));
                    return true;
                }
                lstEans = new List<StartEndPair>();
                // Ranges are space-separated "start-end" pairs; "100-199 300-399" gives two
                // entries, each split on '-' into an array such as {"100","199"} for StartEndPair.
                string[] ranges = result.IndexOf(" ") == -1 ? new string[] { result } : result.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in ranges)
                {
                    lstEans.Add(new StartEndPair(s.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)));
                }
            }
            return true;
        }

        internal string GetMemberByCard(string cardnumber)
        {
            return GetMemberByCard(cardnumber, false);
        }
        /// <summary>
        /// Scenario "#14#" with only the card number filled; an empty card returns "" without
        /// calling the service, and an exception in accessWS also maps to "".
        /// </summary>
        private string GetMemberByCard(string cardnumber, bool again)
        {
            cardnumber = cardnumber.Trim();
            if (!isOk)
            {
                Connect();
            }
            if (!isOk)
            {
                return "";
            }

            string result = "";
            if (cardnumber != "")
            {
                result = accessWS(cardnumber, "", "", "", "", "", "", "", "", "", "", "", "", "#14#");
                if (result == null)
                {
                    return "";
                }
                // On session expiry it reconnects and retries once with again=true; a second
                // expiry reply is returned to the caller as is.
                if (result == "GarvenexError#13#" && !again)
                {
                    Connect();
                    return GetMemberByCard(cardnumber, true);
                }
                else
                {
                    return result;
                }
            }
            else
            {
                return "";
            }
        }

        internal string FindMemberIdByEmail(string email)
        {
            return FindMemberIdByEmail(email, false);
        }
        /// <summary>
        /// Same flow as the card lookup, but with scenario "#15#" and the email in the second slot.
        /// </summary>
        private string FindMemberIdByEmail(string email, bool again)
        {
            email = email.Trim();
            if (!isOk)
            {
                Connect();
            }
            if (!isOk)
            {
                return "";
            }

            string result = "";
            if (email != "")
            {
                result = accessWS("", email, "", "", "", "", "", "", "", "", "", "", "", "#15#");
                if (result == null)
                {
                    return "";
                }
                if (result == "GarvenexError#13#" && !again)
                {
                    Connect();
                    return FindMemberIdByEmail(email, true);
                }
                else
                {
                    return result;
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Makes no connect check and no retry; the scenario comes from ResourceStringTable entry
        /// 3651, and a null result becomes "".
        /// </summary>
        internal string FindMemberByEmailAndCard(string email, string cardnumber)
        {
            string result = accessWS(cardnumber, email, "", "", "", "", "", "", "", "", "", "", "", ResourceStringTable.ReadPackedString(3651));
            return Api.IsNull(result, "");
        }

        internal string FindMemberByIdentity(string name, string surname, string birthdate, string postalcode)
        {
            return FindMemberByIdentity(name, surname, birthdate, postalcode, false);
        }
        /// <summary>
        /// Scenario "#55#" fills name, surname, birth date and postal code; unlike the card and
        /// email lookups, it calls the service even when all four are empty.
        /// </summary>
        private string FindMemberByIdentity(string name, string surname, string birthdate, string postalcode, bool again)
        {
            name = name.Trim();
            surname = surname.Trim();
            birthdate = birthdate.Trim();
            postalcode = postalcode.Trim();
            if (!isOk)
            {
                Connect();
            }
            if (!isOk)
            {
                return "";
            }

            string result = "";
            result = accessWS("", "", "", name, surname, birthdate, "", "", "", postalcode, "", "", "", "#55#");
            if (result == null)
            {
                return "";
            }
            if (result == "GarvenexError#13#" && !again)
            {
                Connect();
                return FindMemberByIdentity(name, surname, birthdate, postalcode, true);
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Uses the same packed scenario 3651 as FindMemberByEmailAndCard, with the card plus the
        /// identity fields instead of the email.
        /// </summary>
        internal string FindMemberByIdentityAndCard(string name, string surname, string birthdate, string postalcode, string cardnumber)
        {
            string result = accessWS(cardnumber, "", "", name, surname, birthdate, "", "", "", postalcode, "", "", "", ResourceStringTable.ReadPackedString(3651));
            return Api.IsNull(result, "");
        }

        internal string FindMemberFull(string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language)
        {
            return FindMemberFull(cardnumber, email, title, name, surname, birthdate, streetname, numberstreet, boxstreet, postalcode, city, country, language, false);
        }
        /// <summary>
        /// Trims every field, then sends all of them; the scenario depends only on whether an email
        /// was given.
        /// </summary>
        private string FindMemberFull(string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, bool again)
        {
            cardnumber = cardnumber.Trim();
            email = email.Trim();
            title = title.Trim();
            name = name.Trim();
            surname = surname.Trim();
            birthdate = birthdate.Trim();
            streetname = streetname.Trim();
            numberstreet = numberstreet.Trim();
            boxstreet = boxstreet.Trim();
            postalcode = postalcode.Trim();
            city = city.Trim();
            country = country.Trim();
            language = language.Trim();
            if (!isOk)
            {
                Connect();
            }
            if (!isOk)
            {
                return "";
            }

            string result = "";
            // With an email it reuses scenario "#14#"; without one it uses packed scenario 6815
            // and sends the email slot empty.
            if (email != "")
            {
                result = accessWS(cardnumber, email, title, name, surname, birthdate, streetname, numberstreet, boxstreet, postalcode, city, country, language, "#14#");
            }
            else
            {
                result = accessWS(cardnumber, "", title, name, surname, birthdate, streetname, numberstreet, boxstreet, postalcode, city, country, language, ResourceStringTable.ReadPackedString(6815));
            }
            if (result == null)
            {
                return "";
            }
            if (result == "GarvenexError#13#" && !again)
            {
                Connect();
                return FindMemberFull(cardnumber, email, title, name, surname, birthdate, streetname, numberstreet, boxstreet, postalcode, city, country, language, true);
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Resolution order is email, then card, then the interactive wizard; the first non-empty,
        /// non-error id wins and the later steps are skipped.
        /// </summary>
        public string GetMember(string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string script)
        {
            cardnumber = cardnumber.Trim();
            email = email.Trim();
            title = title.Trim();
            name = name.Trim();
            surname = surname.Trim();
            birthdate = birthdate.Trim();
            streetname = streetname.Trim();
            numberstreet = numberstreet.Trim();
            boxstreet = boxstreet.Trim();
            postalcode = postalcode.Trim();
            city = city.Trim();
            country = country.Trim();
            language = language.Trim();

            string result = "";
            if (email != "")
            {
                result = FindMemberIdByEmail(email);
                // An email reply ending with packed string 6818 is treated as no match, so the
                // card lookup is tried next.
                if (result.EndsWith(ResourceStringTable.ReadPackedString(6818)))
                {
                    result = "";
                }
                if (result != "" && !result.StartsWith("GarvenexError"))
                {
                    // The script has two placeholders (packed 6821 and 6836); an email hit fills
                    // the first with the email and blanks the second, and a card hit does the
                    // reverse.
                    string cmd = script.Replace(ResourceStringTable.ReadPackedString(6821), email).Replace(ResourceStringTable.ReadPackedString(6836), "");
                    // Without a host tunnel the script is not run, but the member id is still
                    // returned.
                    if (Globals.TunnelObject != null)
                    {
                        Globals.TunnelObject.DoCmd(cmd);
                    }
                    return result;
                }
            }
            if (cardnumber != "")
            {
                result = GetMemberByCard(cardnumber);
                if (result != "" && !result.StartsWith("GarvenexError"))
                {
                    string cmd = script.Replace(ResourceStringTable.ReadPackedString(6821), "").Replace(ResourceStringTable.ReadPackedString(6836), cardnumber);
                    if (Globals.TunnelObject != null)
                    {
                        Globals.TunnelObject.DoCmd(cmd);
                    }
                    return result;
                }
            }

            result = "";
            // The wizard receives this instance so its steps can call the lookups; note that name
            // goes to lastNameValue and surname to firstNameValue.
            memberForm = new WizardForm(this);
            memberForm.FirstStep.cardTextBox.Text = cardnumber;
            memberForm.FirstStep.emailTextBox.Text = email;
            memberForm.FirstStep.lastNameValue = name;
            memberForm.FirstStep.firstNameValue = surname;
            memberForm.FirstStep.birthDateValue = birthdate;
            memberForm.FirstStep.postalCodeValue = postalcode;
            memberForm.FirstStep.titleValue = title;
            memberForm.FirstStep.streetValue = streetname;
            memberForm.FirstStep.streetNumberValue = numberstreet;
            memberForm.FirstStep.boxValue = boxstreet;
            memberForm.FirstStep.cityValue = city;
            memberForm.FirstStep.countryValue = country;
            memberForm.FirstStep.languageValue = language;
            memberForm.Script = script;
            memberForm.ShowDialog();
            // Whatever ResultCode the wizard set, possibly empty, is the method's result.
            result = memberForm.ResultCode;
            memberForm.Dispose();
            return result;
        }

        /// <summary>
        /// Shared by all lookups; the signature covers hash-crid-connectionId-scenario-hash, and
        /// username is sent after language; null means an exception was already reported.
        /// </summary>
        string accessWS(string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string scenario)
        {
            string result = null;
            try
            {
                result = fsService.getMemberID(crid, activeConnectionId, cardnumber, email, title, name, surname, birthdate, streetname, numberstreet, boxstreet, postalcode, city, country, language, username, scenario, Api.Xsha1(hash + "-" + crid + "-" + activeConnectionId + "-" + scenario + "-" + hash).ToLower());
            }
            catch (Exception ex)
            {
                Api.Stop("getMemberID: " + ex.Message);
                return null;
            }
            return result;
        }

        List<LanguageOption> getRules(string memberId)
        {
            return getRules(memberId, false);
        }
        /// <summary>
        /// Returns null after any reported failure; an expired session is retried once as in the
        /// lookups.
        /// </summary>
        private List<LanguageOption> getRules(string memberId, bool again)
        {
            string result;
            try
            {
                result = fsService.getRules(crid, activeConnectionId, username, memberId, Api.Xsha1(hash + "-" + crid + "-" + activeConnectionId + "-" + memberId + "-" + hash).ToLower());
            }
            catch (Exception ex)
            {
                Api.Stop("getRules: " + ex.Message);
                return null;
            }
            if (result == "GarvenexError#13#" && !again)
            {
                Connect();
                return getRules(memberId, true);
            }
            if (result.StartsWith("GarvenexError"))
            {
                Api.Stop("getRules: " + GetLanguageLabel(result) + " - " + result);
                return null;
            }

            // Entries are '#'-separated; each becomes a LanguageOption built from Api.StrExtract
            // pieces taken around '@', where prefixing '#' gives the first extraction a start
            // delimiter, and a trailing '*' marks the rule as default.
            string[] s = result.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
            if (s.Length == 0)
            {
                Dialogs.Stop(LanguageLabels.Translate(Globals.Langue, "Fidelysis ne retourne pas de règles de calcul dans la WS : getRules"));
                return null;
            }
            List<LanguageOption> lstRules = new List<LanguageOption>();
            foreach (string str in s)
            {
                LanguageOption rule = new LanguageOption(Api.StrExtract("#" + str, "#", "@"), Api.StrExtract(str, "@", "@"), str.EndsWith("*"));
                lstRules.Add(rule);
            }
            return lstRules;
        }

        /// <summary>
        /// Shows nothing when getRules returned null, since the error was already reported there.
        /// </summary>
        public void ShowRules(string memberId)
        {
            List<LanguageOption> lstRules = getRules(memberId);
            if (lstRules != null)
            {
                CopyListForm frm = new CopyListForm(Globals.Langue);
                frm.Text = LanguageLabels.Translate(Globals.Langue, "Liste des règles de Garvenex") + ", member: " + memberId;
                foreach (LanguageOption rule in lstRules)
                {
                    frm.ItemList.Items.Add(rule.Description);
                    if (rule.IsDefault)
                    {
                        // Default rules are highlighted by colouring the item just added.
                        frm.ItemList.Items[frm.ItemList.Items.Count - 1].ForeColor = System.Drawing.Color.DarkRed;
                    }
                }
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// Returns true only when every selected line was priced and the user accepted, or the
        /// display mode skipped the form; any earlier failure returns false after a message.
        /// </summary>
        public bool ValidVente(int n_dec_pu, string fdsys_item, string fdsys_design, string memberId, string caption, string groupId, string FDSYS_VALI)
        {
            // Sent before any check, so it runs even when the method returns early.
            Globals.TunnelObject.DoCmd("mercator:mainframe.ArticSeleX*=false");
            if (fdsys_item == "") { Dialogs.Stop(LanguageLabels.Translate(Globals.Langue, "Attention, ART_FIDE.FDSYS_ITEM est vide, corrigez la fiche article!")); return false; }
            if (fdsys_design == "") { Dialogs.Stop(string.Format(LanguageLabels.Translate(Globals.Langue, "Attention, ART_FIDE.FDSYS_DESC est vide, corrigez la fiche article {0}"), fdsys_item)); return false; }

            Globals.TunnelObject.DoCmd("mercator:mainframe.ComArSelProvenance=1");
            // Reads the current selection as a table, including the rule name in FDSYS_MAP that
            // each line is matched on.
            DataTable dt = Globals.TunnelObject.DataTableFromXml("mercator:selection.encours.ComArSel?ARTICLE_CODE,ARTICLE_DESIGNATION_SIMPLE,MONTANT_TTC,QUANTITE,PRIX_VENTE_TTC,CHEMIN_IMAGE,FDSYS_MAP");
            Globals.TunnelObject.DoCmd("mercator:global.sXmlSelComArSel");
            if (dt == null) return false;
            // An empty selection succeeds without contacting the service.
            if (dt.Rows.Count == 0) return true;
            // Extra column holding the matched rule id for each row, used as the ruleId in
            // pricing.
            dt.Columns.Add("FDSYS_VALI", typeof(string));
            if (memberId == "" || memberId.StartsWith("GarvenexError"))
            {
                Dialogs.Stop(LanguageLabels.Translate(Globals.Langue, "Attention, Error Garvenex! Impossible de retrouver le membre son n°: ") + Api.Iif(memberId != "", " - " + GetLanguageLabel(memberId) + " - " + memberId, ""));
                return false;
            }

            // A null list means getRules already reported the error; an empty one cannot occur
            // from its parser, but both abort.
            List<LanguageOption> lstRule = getRules(memberId);
            if (lstRule == null || lstRule.Count == 0) { return false; }

            foreach (DataRow row in dt.Rows)
            {
                string rule_name = row["FDSYS_MAP"].ToString().TrimEnd();
                // Match is an exact, case-sensitive comparison against the rule description after
                // trimming trailing spaces, and the first match wins; any unmatched row aborts
                // before any pricing call.
                LanguageOption rule = lstRule.Find(delegate(LanguageOption r) { return r.Description == rule_name; });
                if (rule == null)
                {
                    Dialogs.Stop(string.Format(LanguageLabels.Translate(Globals.Langue, "Attention, Error Garvenex! La règle setée dans PAYMENTS.SFIDELYS_MAP de type '{0}' n'a pas été trouvée dans les règles Garvenex."), rule_name));
                    return false;
                }
                row["FDSYS_VALI"] = rule.Id;
            }

            // When the host expression is true for this member, the pending transaction is dropped
            // first; Rollback's result is not checked.
            if (Globals.TunnelObject.EvalBool(string.Format("ISREPLICATE('FIDE9*',#MEMBER#={0})", memberId))) { Rollback(memberId, groupId); }
            // Becomes true when any line yields a non-zero amount or a gift; it drives the
            // *ONDEMAND display mode.
            bool charged = false;

            foreach (DataRow row in dt.Rows)
            {
                // The price is formatted with a pattern whose length depends on n_dec_pu, then a
                // packed substitution is applied; that same string is sent and signed.
                string trueTotal = string.Format(ResourceStringTable.ReadPackedString(9048) + Api.Replicate(".", n_dec_pu) + ResourceStringTable.ReadPackedString(9059), row["PRIX_VENTE_TTC"]).Replace(ResourceStringTable.ReadPackedString(9069), ResourceStringTable.ReadPackedString(9072));
                // Sent as a debit (isCredit false) with an empty comment and today's date in
                // invariant yyyy-MM-dd.
                string totalWS = getTotalWithFidelity(row["FDSYS_VALI"].ToString(), trueTotal, row["QUANTITE"].ToString(), false, "", DateTime.Today.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo), memberId, groupId);
                // "" means getTotalWithFidelity already reported an error, so the whole sale is
                // abandoned rather than only this line.
                if (totalWS == "") { return false; }
                // "0" neutralises the line; zero quantity later keeps it out of the commission
                // command.
                if (totalWS == "0") { row["QUANTITE"] = 0; row["PRIX_VENTE_TTC"] = 0; continue; }
                double val;
                // Parsed with the thread culture; a reply of "2.50" turns the line into quantity
                // -1 at 2.5 under the fidelity article code and designation.
                if (double.TryParse(totalWS, out val))
                {
                    row["QUANTITE"] = -1;
                    row["PRIX_VENTE_TTC"] = val;
                    row["ARTICLE_CODE"] = fdsys_item;
                    row["ARTICLE_DESIGNATION_SIMPLE"] = fdsys_design;
                    charged = charged || val != 0;
                    continue;
                }
                // A non-numeric reply is taken as a gift article: it is padded to ten characters,
                // has "FIDNOFFR" replaced by "ffp", and is translated twice by host expressions,
                // first to an article code, then to its designation in the current language.
                string giftArticleCode = Globals.TunnelObject.EvalString(string.Format("#TRADUIT({0},3)", totalWS.PadRight(10).Replace("FIDNOFFR", "ffp")));
                string giftDesignation = Globals.TunnelObject.EvalString(string.Format("#TRIM(#TRADUIT({0},{1}))", giftArticleCode.PadRight(10).Replace("FIDNOFFR", "ffp"), Globals.Langue)).Trim();
                if (giftDesignation == "")
                {
                    Dialogs.Stop(string.Format(LanguageLabels.Translate(Globals.Langue, "Attention, ART_FIDE.FDSYS_DESC est vide, corrigez la fiche article {0}"), totalWS));
                    return false;
                }

                // Gift lines are one free unit and always count as charged.
                row["QUANTITE"] = 1;
                row["PRIX_VENTE_TTC"] = 0;
                row["ARTICLE_CODE"] = giftArticleCode;
                row["ARTICLE_DESIGNATION_SIMPLE"] = giftDesignation;
                charged = true;
            }

            FormVente frm = new FormVente();
            frm.Text = caption;
            frm.MemberId = memberId;
            frm.GroupId = groupId;
            frm.SetData(this, dt, n_dec_pu);

            // "*LAST" never shows the form, "*ONDEMAND" shows it only when something was charged,
            // and any other value always shows it.
            bool show = true;
            if (FDSYS_VALI == "*LAST") { show = false; }
            else if (FDSYS_VALI == "*ONDEMAND") { show = charged; }
            // The preset result decides the outcome when the form is skipped; when shown, closing
            // without choosing OK leaves Cancel and aborts.
            if (!show) { frm.DialogResult = DialogResult.OK; }
            else { frm.DialogResult = DialogResult.Cancel; }
            if (show) { frm.ShowDialog(); }
            if (frm.DialogResult == DialogResult.Cancel) { frm.Dispose(); return false; }
            frm.Dispose();

            string strCmd = "mercator:global.FFPLInitCommissions";
            foreach (DataRow row in dt.Rows)
            {
                // Skipped lines are zero quantity, or quantity -1 at a zero amount; every other
                // row appends a packed separator and ",'code',qty,price" with double quotes
                // removed from the code.
                if (Convert.ToInt32(row["QUANTITE"]) == 0 || Convert.ToInt32(row["QUANTITE"]) == -1 && Convert.ToDecimal(row["PRIX_VENTE_TTC"]) == 0) { continue; }
                strCmd += ResourceStringTable.ReadPackedString(9317);
                strCmd += string.Format(",'{0}',{1},{2}", row["ARTICLE_CODE"].ToString().Replace("\"", ""), row["QUANTITE"], row["PRIX_VENTE_TTC"]);
            }
            // The command is always closed by this empty terminator entry before being sent.
            strCmd += ",'',0,0,0";
            int pos = strCmd.IndexOf(",'',0,0,0");
            if (pos != -1) { Globals.TunnelObject.DoCmd(strCmd); }

            // Nothing here confirms the remote transaction; that is left to callers of Commit or
            // Rollback.
            return true;
        }

        /// <summary>
        /// No retry on session expiry here; any exception or error reply is shown and turned into
        /// "", which callers treat as failure.
        /// </summary>
        string getTotalWithFidelity(string ruleId, string trueTotal, string articleCount, bool isCredit, string comment, string date, string memberId, string groupId)
        {
            string result = "";
            try
            {
                // The signature covers memberId, trueTotal and groupId in that order, while
                // groupId itself is passed last, after the fixed scenario "#10#".
                result = fsService.getTotalWithFidelity(crid, activeConnectionId, username, ruleId, trueTotal, articleCount, isCredit ? "true" : "false", comment, date, memberId, "#10#", Api.Xsha1(hash + "-" + crid + "-" + activeConnectionId + "-" + memberId + "-" + trueTotal + "-" + groupId + "-" + hash).ToLower(), groupId);
            }
            catch (Exception ex)
            {
                Dialogs.Stop("getTotalWithFidelity: " + ex.Message);
                return "";
            }
            if (result.StartsWith("GarvenexError"))
            {
                Dialogs.Stop("getTotalWithFidelity: " + GetLanguageLabel(result) + " - " + result);
                return "";
            }
            return result;
        }

        /// <summary>
        /// Returns false after showing a message on exception or error reply; the signature is
        /// hash-crid-connectionId-memberId-groupId-hash.
        /// </summary>
        public bool Commit(string memberId, string groupId)
        {
            string result = "";
            try
            {
                result = fsService.confirmAndValidTransaction(crid, activeConnectionId, username, memberId, Api.Xsha1(hash + "-" + crid + "-" + activeConnectionId + "-" + memberId + "-" + groupId + "-" + hash).ToLower(), groupId);
            }
            catch (Exception ex)
            {
                Api.Stop("confirmAndValidTransaction: " + ex.Message);
                return false;
            }
            if (result.StartsWith("GarvenexError"))
            {
                Api.Stop("confirmAndValidTransaction: " + GetLanguageLabel(result) + " - " + result);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same signature and error handling as Commit, but calls dropTransaction to cancel the
        /// member's pending transaction.
        /// </summary>
        public bool Rollback(string memberId, string groupId)
        {
            string result = "";
            try
            {
                result = fsService.dropTransaction(crid, activeConnectionId, username, memberId, Api.Xsha1(hash + "-" + crid + "-" + activeConnectionId + "-" + memberId + "-" + groupId + "-" + hash).ToLower(), groupId);
            }
            catch (Exception ex)
            {
                Api.Stop("dropTransaction: " + ex.Message);
                return false;
            }
            if (result.StartsWith("GarvenexError"))
            {
                Api.Stop("dropTransaction: " + GetLanguageLabel(result) + " - " + result);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Releases the session on the service side; no signature is sent for this call.
        /// </summary>
        public bool Disconnect()
        {
            string result = "";
            try
            {
                result = fsService.releaseConnectionWithGarvenex(crid, activeConnectionId);
            }
            catch (Exception ex)
            {
                Api.Stop("releaseConnectionWithGarvenex: " + ex.Message);
                return false;
            }
            if (result.StartsWith("GarvenexError"))
            {
                Api.Stop("releaseConnectionWithGarvenex: " + GetLanguageLabel(result) + " - " + result);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always false until Connect has loaded the ranges, and false for anything failing the
        /// EAN-13 check.
        /// </summary>
        public bool IsGarvenexEan(string cardno, bool withNotify)
        {
            if (lstEans == null)
            {
                return false;
            }
            cardno = cardno.Trim();
            if (!Api.CheckEan13(cardno))
            {
                return false;
            }
            bool result = false;
            foreach (StartEndPair ean in lstEans)
            {
                // Ranges are compared as strings; for thirteen-digit values this matches numeric
                // order, and both ends are inclusive.
                if (cardno.CompareTo(ean.first) >= 0 && cardno.CompareTo(ean.second) <= 0)
                {
                    result = true;
                    break;
                }
            }
            if (result && withNotify)
            {
                // Only a successful match with notification requested raises the alert.
                MercatorController.yProcedures.yNotifyAlertInfo("VENTEAC4", string.Format(LanguageLabels.Translate(Globals.Langue, "Code barre compris dans liste Ean Garvenex ({0})."), cardno), 5);
            }
            return result;
        }

        /// <summary>
        /// A card is accepted if it is a thirteen-character number inside a loaded range, passes
        /// General.CheckCardNo, or is any seventeen-character string.
        /// </summary>
        public bool IsGarvenexAcceptedCard(string cardno)
        {
            cardno = cardno.Trim();
            if (cardno.Length == 13/*Ean*/ && IsGarvenexEan(cardno, false))
            {
                return true;
            }
            if (General.CheckCardNo(cardno))
            {
                return true;
            }
            if (cardno.Length == 17)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the text box only with a purely numeric read; any other outcome ends in a dialog
        /// instead.
        /// </summary>
        public void ReadCardWithGarvenexReader(TextBox textBox)
        {
            string strresult = "";
            string requestString = "mercator?mainframe.PayMercAffi=false";
            if (!isOk)
            {
                Connect();
            }
            if (isOk)
            {
                try
                {
                    // isTest selects the reader environment the same way it selects the service
                    // proxy.
                    GarvenexReader fr = new GarvenexReader(isTest ? GarvenexReader.ENVIRONMENT_TEST : GarvenexReader.ENVIRONMENT_PROD);
                    if (fr.isCardAvailable())
                    {
                        // Unlike the other requests, this signature uses requestString as its
                        // first and last piece instead of the shared hash.
                        strresult = fr.read(crid, activeConnectionId, Api.Xsha1(requestString + "-" + crid + "-" + activeConnectionId + "-" + requestString).ToLower());
                    }
                }
                catch (Exception e)
                {
                    Dialogs.Stop(e.Message + (e.InnerException == null ? "" : " - " + e.InnerException.Message) + "\r\nMake sure garvenexreader is installed.");
                }
            }
            // Also reached when no session could be opened or no card was present, because
            // strresult is still "".
            if (strresult.Trim() == "")
            {
                Dialogs.Stop(LanguageLabels.Translate(Globals.Langue, "Impossible de lire la carte ! Pas de carte dans le logement ?"));
                return;
            }
            // A non-numeric result is shown to the user as it was returned.
            if (!Api.IsNumeric(strresult))
            {
                Dialogs.Stop(strresult);
                return;
            }
            // Without a text box the numeric card number is only displayed.
            if (textBox == null)
            {
                Dialogs.Stop(strresult);
                return;
            }
            textBox.Text = strresult;
        }
    }
}
