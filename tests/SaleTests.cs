/*
 * Sale tests give ValidVente a tunnel whose sale lines and expression answers are set per test,
 * drive the FormVente review that it shows, and then check the commands the plug-in sent back
 * through the tunnel. The helper connects a fresh plug-in while no tunnel is set, installs the
 * prepared tunnel only for the ValidVente call, and always sets it back to null afterwards, since
 * the host's globals are static and shared by every test. The review callback is scheduled through
 * Host.WhenShown before the call so that its timer can find the form while the call is still
 * running. Assertions compare whole FFPLInitCommissions command strings, so argument order and
 * number formatting both count.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using App.CardInput;
using MercatorApi;
using MercatorUi;
using Xunit;

namespace MercatorGarvenex.Tests
{
    // J7: ValidVente lies behind the licensed-option check, so each test begins behind it: the plug-in is
    // created in a host without a tunnel, then the host's tunnel, with its sale lines, is handed over.
    [Collection("service")]
    public class SaleTests
    {
        /// <summary>
        /// Builds a host tunnel whose SaleLines table has the seven text columns the plug-in
        /// requests, in this order, and whose Answers hold the two expressions the sale lookups
        /// evaluate.
        /// </summary>
        static Tunnel Sale(params string[][] lines)
        {
            Tunnel tunnel = new Tunnel();
            // Columns added by name alone are string columns, so amounts stay text with a decimal
            // comma, such as "25,00", as the rows supply them.
            foreach (string column in new[] { "ARTICLE_CODE", "ARTICLE_DESIGNATION_SIMPLE", "MONTANT_TTC", "QUANTITE", "PRIX_VENTE_TTC", "CHEMIN_IMAGE", "FDSYS_MAP" })
            {
                tunnel.SaleLines.Columns.Add(column);
            }
            foreach (string[] line in lines)
            {
                // Each string array fills the columns by position, so every line must list its
                // seven values in the order of the column list above.
                tunnel.SaleLines.Rows.Add(line);
            }
            // The stub's EvalString matches the expression text exactly and gives "" for anything
            // it does not know, so these keys must be spelled as the plug-in builds them.
            tunnel.Answers["#TRADUIT(ffp01,3)"] = "GIFT01";
            // The padding after GIFT01 is part of the key: without it, the lookup misses and the
            // gift line would get no description.
            tunnel.Answers["#TRIM(#TRADUIT(GIFT01    ,Francais))"] = "Bon cadeau";
            return tunnel;
        }

        /// <summary>
        /// Code, description, total, quantity, unit price, image path and the FDSYS_MAP rule name.
        /// The discount line totals 25,00 for two items, and the 2.5 expected later is 10% of that.
        /// </summary>
        static readonly string[] discountLine = { "A1", "Chemise", "25,00", "2", "12,50", "", "Remise 10%" };
        static readonly string[] giftLine = { "A2", "Pull", "30,00", "1", "30,00", "", "Cadeau" };

        /// <summary>
        /// Runs one ValidVente with the given tunnel and an optional review callback, and returns
        /// its result.
        /// </summary>
        static bool ValidVente(Tunnel tunnel, Action<FormVente> review)
        {
            // Host.Connected clears TunnelObject first, so the constructor passes the
            // licensed-option check, which throws whenever a tunnel is already set (see
            // HostWithATunnelNeedsTheLicensedOption).
            ClassGarvenex garvenex = Host.Connected();
            Globals.TunnelObject = tunnel;
            try
            {
                // The timer is started before the call, so it can find FormVente once it is shown
                // and run the review inside it.
                if (review != null) Host.WhenShown(review);
                // The "G-" prefix and a 32-digit hex Guid give every sale its own identifier;
                // "Vente" comes back as the form's title and "FID" and "Remise fidélité" as the
                // first row and the command.
                return garvenex.ValidVente(2, "FID", "Remise fidélité", "100001", "Vente", "G-" + Guid.NewGuid().ToString("N"), "");
            }
            finally
            {
                // Reset in finally, so a failed assertion still leaves the next test's constructor
                // a host without a tunnel.
                Globals.TunnelObject = null;
            }
        }

        [Fact]
        public void ReviewedLinesAreSentAsCommissions()
        {
            Tunnel tunnel = Sale(discountLine, giftLine);
            string[] shown = null;
            Assert.True(ValidVente(tunnel, delegate(FormVente form)
            {
                // The grid is looked up by name through every nested control, and its DataSource
                // is a DataTable, so row indexes here follow the table's order and not the grid's.
                DataGridView grid = (DataGridView)form.Controls.Find("gridLignes", true)[0];
                DataTable lines = (DataTable)grid.DataSource;
                shown = new[] { form.Text, lines.Rows[0]["ARTICLE_DESIGNATION_SIMPLE"].ToString(), lines.Rows[0]["PRIX_VENTE_TTC"].ToString(), lines.Rows[1]["ARTICLE_DESIGNATION_SIMPLE"].ToString() };
                Host.Press(form, "buttonValider");
            }));
            // The first row shows the fidelity discount at 2.5 rather than the sale line itself,
            // and the second row shows the gift's description as obtained through the tunnel.
            Assert.Equal(new[] { "Vente", "Remise fidélité", "2.5", "Bon cadeau" }, shown);
            // With both lines kept, the command carries the 2.5 discount followed by a 'GIFT01'
            // entry, whose code came from the "#TRADUIT(ffp01,3)" answer.
            Assert.Contains("mercator:global.FFPLInitCommissions,1,'FID',-1,2.5,1,'GIFT01',1,0,'',0,0,0", tunnel.Commands);
        }

        [Fact]
        public void EndKeyValidatesAndCancelRollsBack()
        {
            Tunnel tunnel = Sale(discountLine);
            Assert.True(ValidVente(tunnel, delegate(FormVente form)
            {
                // Control.OnKeyUp is protected, so it is reached through reflection; calling it on
                // the form raises the form's own KeyUp with End, just as a key press would once
                // KeyPreview hands it to the form.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.End) });
            }));
            // With the discount line alone, the command ends right after the 2.5 discount, with no
            // gift entry.
            Assert.Contains("mercator:global.FFPLInitCommissions,1,'FID',-1,2.5,'',0,0,0", tunnel.Commands);

            tunnel = Sale(discountLine);
            // Cancelling makes ValidVente return false, sends "activate main" to the host and
            // sends no commission command at all.
            Assert.False(ValidVente(tunnel, delegate(FormVente form) { Host.Press(form, "buttonAnnuler"); }));
            Assert.Contains("activate main", tunnel.Commands);
            Assert.DoesNotContain(tunnel.Commands, c => c.StartsWith("mercator:global.FFPLInitCommissions"));
        }

        // Sorted by item, descending: the gift line (the table's second) is shown first.
        static DataGridView SortedByItemDescending(FormVente form)
        {
            // Sorting through the grid changes only the order of its view; the bound table keeps
            // the discount line first.
            DataGridView grid = (DataGridView)form.Controls.Find("gridLignes", true)[0];
            grid.Sort(grid.Columns["ARTICLE_CODE"], ListSortDirection.Descending);
            return grid;
        }

        [Fact]
        public void ASortedGridRemovesAndEditsTheSelectedLine()
        {
            Tunnel tunnel = Sale(discountLine, giftLine);
            Assert.True(ValidVente(tunnel, delegate(FormVente form)
            {
                // After the descending sort, grid row 0 is the gift line A2, while table row 0 is
                // still the discount line A1.
                DataGridView grid = SortedByItemDescending(form);
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                // The command that follows still carries the discount and no gift, so the line
                // removed is the one selected in the sorted view, not the table row at the same
                // index.
                form.lignesremove.RaiseClick();
                Host.Press(form, "buttonValider");
            }));
            Assert.Contains("mercator:global.FFPLInitCommissions,1,'FID',-1,2.5,'',0,0,0", tunnel.Commands);

            tunnel = Sale(discountLine, giftLine);
            Assert.True(ValidVente(tunnel, delegate(FormVente form)
            {
                DataGridView grid = SortedByItemDescending(form);
                // The current cell is placed on the gift row's quantity in the sorted view before
                // End validates.
                grid.CurrentCell = grid.Rows[0].Cells["QUANTITE"];
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.End) });
            }));
            // The result matches the unsorted, untouched case: both the discount and the GIFT01
            // entry are sent.
            Assert.Contains("mercator:global.FFPLInitCommissions,1,'FID',-1,2.5,1,'GIFT01',1,0,'',0,0,0", tunnel.Commands);
        }

        [Fact]
        public void AnUnknownRuleIsRefused()
        {
            // A rule name the plug-in does not know, "Inconnue", makes the sale fail; no review is
            // scheduled, because the refusal comes before any form is expected.
            Tunnel tunnel = Sale(new[] { "A3", "Veste", "40,00", "1", "40,00", "", "Inconnue" });
            // The refusal goes through the stub's Dialogs.Stop, which prints to the console, so
            // Host.Console captures it and the test checks that the rule is quoted in it.
            string output = Host.Console(delegate { Assert.False(ValidVente(tunnel, null)); });
            Assert.Contains("'Inconnue'", output);
        }

        [Fact]
        public void GermanRelabelsTheSearchPanel()
        {
            ClassGarvenex garvenex = Host.Connected();
            // Host.Connected has just set the language to French, so this first panel gives the
            // French label to compare with.
            string french = new CustomerSearchPanel(garvenex).Controls.Find("lblName", true)[0].Text;
            // The language is read when each panel is built, so a second panel built after this
            // change shows the German text.
            Globals.Langue = ApiLangues.Allemand;
            try
            {
                string german = new CustomerSearchPanel(garvenex).Controls.Find("lblName", true)[0].Text;
                Assert.NotEqual("", german);
                Assert.NotEqual(french, german);
            }
            finally
            {
                // The language is a static global, so it is put back even when an assertion fails.
                Globals.Langue = ApiLangues.Francais;
            }
        }
    }
}
