/*
 * Shows sale lines from a DataTable in an editable grid, where the user can remove one line, clear
 * them all, confirm with OK or cancel. SetData must run before the dialog is used: it binds the
 * table, sets up the columns and stores the ClassGarvenex instance that rollback needs. A rollback
 * through that instance, using MemberId and GroupId, runs when the user cancels or closes the form
 * any way other than validating. A rollback is followed by an "activate main" command when a
 * tunnel object exists.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using App.CardInput;
using DevComponents.DotNetBar;
using MercatorUi;
using MercatorUi.BoutonsPro;

namespace MercatorGarvenex {
    public class FormVente : MercatorUi._BaseClasses.BaseForm {
        private IContainer components = null;
        private MercatorUi._BaseClasses.MercatorDataGridView gridLignes;
        private BleuPro panelBoutons;
        private ButtonXPro buttonLignes;
        private ButtonItemPro buttonItemVider;
        public ButtonItemPro lignesremove;
        private ButtonXPro buttonAnnuler;
        private ButtonXPro buttonValider;

        ClassGarvenex classGarvenex = null;
        /// <summary>
        /// Identifiers set by the caller and passed unchanged to Rollback.
        /// </summary>
        internal string MemberId = "";
        internal string GroupId = "";
        /// <summary>
        /// Starts true so that closing the window directly triggers a rollback in FormClosing, and
        /// is set to false by both buttons before they close the form.
        /// </summary>
        bool rollbackOnClose = true;

        public FormVente() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            gridLignes = new MercatorUi._BaseClasses.MercatorDataGridView();
            panelBoutons = new BleuPro();
            buttonValider = new ButtonXPro();
            buttonAnnuler = new ButtonXPro();
            buttonLignes = new ButtonXPro();
            lignesremove = new ButtonItemPro();
            buttonItemVider = new ButtonItemPro();
            ((ISupportInitialize)(gridLignes)).BeginInit();
            panelBoutons.SuspendLayout();
            SuspendLayout();
            // 
            // gridLignes
            // 
            gridLignes.AllowUserToAddRows = false;
            gridLignes.AllowUserToDeleteRows = false;
            gridLignes.BackgroundColor = Color.White;
            gridLignes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridLignes.Location = new Point(12, 12);
            gridLignes.MultiSelect = false;
            gridLignes.Name = ResourceStringTable.ReadPackedString(12618);
            gridLignes.Size = new Size(652, 236);
            gridLignes.TabIndex = 0;
            // 
            // panelBoutons
            // 
            panelBoutons.Controls.Add(buttonValider);
            panelBoutons.Controls.Add(buttonAnnuler);
            panelBoutons.Controls.Add(buttonLignes);
            panelBoutons.Dock = DockStyle.Bottom;
            panelBoutons.Location = new Point(0, 263);
            panelBoutons.Name = ResourceStringTable.ReadPackedString(1419);
            panelBoutons.PrefUserName = null;
            panelBoutons.Size = new Size(676, 58);
            panelBoutons.TabIndex = 30;
            // 
            // buttonValider
            // 
            buttonValider.AccessibleRole = AccessibleRole.PushButton;
            buttonValider.Font = new Font(ResourceStringTable.ReadPackedString(1436), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonValider.Image = ImageResources.accept;
            buttonValider.Location = new Point(545, 5);
            buttonValider.Name = ResourceStringTable.ReadPackedString(12645);
            buttonValider.Size = new Size(120, 48);
            buttonValider.SubItemsExpandWidth = 16;
            buttonValider.TabIndex = 2;
            buttonValider.Text = ResourceStringTable.ReadPackedString(12674);
            buttonValider.TextE = ResourceStringTable.ReadPackedString(12717);
            buttonValider.TextN = ResourceStringTable.ReadPackedString(12746);
            buttonValider.ClickInButton += new ButtonXPro.ClickInButtonHandler(buttonValider_ClickInButton);
            // 
            // buttonAnnuler
            // 
            buttonAnnuler.AccessibleRole = AccessibleRole.PushButton;
            buttonAnnuler.Font = new Font(ResourceStringTable.ReadPackedString(1436), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonAnnuler.Image = ImageResources.cancel;
            buttonAnnuler.Location = new Point(410, 5);
            buttonAnnuler.Name = ResourceStringTable.ReadPackedString(12783);
            buttonAnnuler.Size = new Size(120, 48);
            buttonAnnuler.SubItemsExpandWidth = 16;
            buttonAnnuler.TabIndex = 1;
            buttonAnnuler.Text = ResourceStringTable.ReadPackedString(12812);
            buttonAnnuler.TextE = ResourceStringTable.ReadPackedString(12847);
            buttonAnnuler.TextN = ResourceStringTable.ReadPackedString(12880);
            buttonAnnuler.ClickInButton += new ButtonXPro.ClickInButtonHandler(buttonAnnuler_ClickInButton);
            // 
            // buttonLignes
            // 
            buttonLignes.AccessibleRole = AccessibleRole.PushButton;
            buttonLignes.Font = new Font(ResourceStringTable.ReadPackedString(1436), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonLignes.Image = ImageResources.wrem32;
            buttonLignes.Location = new Point(14, 5);
            buttonLignes.Name = ResourceStringTable.ReadPackedString(12921);
            buttonLignes.Size = new Size(120, 48);
            buttonLignes.SubItems.AddRange(new BaseItem[] {
                lignesremove,
                buttonItemVider});
            buttonLignes.SubItemsExpandWidth = 16;
            buttonLignes.TabIndex = 0;
            buttonLignes.Text = ResourceStringTable.ReadPackedString(12934);
            buttonLignes.TextE = ResourceStringTable.ReadPackedString(12965);
            buttonLignes.TextN = ResourceStringTable.ReadPackedString(12988);
            // 
            // lignesremove
            // 
            lignesremove.GlobalItem = false;
            lignesremove.Image = ImageResources.wrem16;
            lignesremove.Image32 = ImageResources.wrem32;
            lignesremove.Name = ResourceStringTable.ReadPackedString(13017);
            lignesremove.Text = ResourceStringTable.ReadPackedString(12934);
            lignesremove.TextE = ResourceStringTable.ReadPackedString(12965);
            lignesremove.TextN = ResourceStringTable.ReadPackedString(12988);
            lignesremove.Execute += new ButtonItemPro.ExecuteHandler(lignesremove_Execute);
            // 
            // buttonItemVider
            // 
            buttonItemVider.GlobalItem = false;
            buttonItemVider.Image = ImageResources.wdel16;
            buttonItemVider.Image32 = ImageResources.wdel32;
            buttonItemVider.Name = ResourceStringTable.ReadPackedString(13042);
            buttonItemVider.Text = ResourceStringTable.ReadPackedString(13067);
            buttonItemVider.TextE = ResourceStringTable.ReadPackedString(13122);
            buttonItemVider.TextN = ResourceStringTable.ReadPackedString(13155);
            buttonItemVider.Execute += new ButtonItemPro.ExecuteHandler(buttonItemVider_Execute);
            // 
            // FormVente
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(676, 321);
            Controls.Add(panelBoutons);
            Controls.Add(gridLignes);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceStringTable.ReadPackedString(13198);
            KeyUp += new KeyEventHandler(FormVente_KeyUp);
            FormClosing += new FormClosingEventHandler(FormVente_FormClosing);
            ((ISupportInitialize)(gridLignes)).EndInit();
            panelBoutons.ResumeLayout(false);
            ResumeLayout(false);
        }

        void buttonValider_ClickInButton(object sender, EventArgs e) {
            rollbackOnClose = false;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The flag is cleared before Close so that FormClosing skips its own rollback, and the
        /// rollback then runs exactly once through the explicit call below.
        /// </summary>
        void buttonAnnuler_ClickInButton(object sender, EventArgs e) {
            rollbackOnClose = false;
            DialogResult = DialogResult.Cancel;
            Close();
            RollbackAndActivateMain();
        }

        void FormVente_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.End) {
                // With End, the value typed into a single selected cell is written into the bound
                // DataRow first, since EditedFormattedValue may not yet have been committed to the
                // source, and the form is then validated as if OK were clicked.
                if (gridLignes.SelectedCells != null && gridLignes.SelectedCells.Count == 1) {
                    // En cours d'édition : validation libre d'une ligne
                    DataGridViewCell cell = gridLignes.SelectedCells[0];
                    // On met à jour de la source 
                    ((DataRowView)cell.OwningRow.DataBoundItem).Row[cell.ColumnIndex] = cell.EditedFormattedValue;
                }
                buttonValider_ClickInButton(null, null);
            }
        }

        void FormVente_FormClosing(object sender, FormClosingEventArgs e) {
            if (rollbackOnClose == true) {
                RollbackAndActivateMain();
            }
        }

        /// <summary>
        /// Needs classGarvenex, which is only assigned at the end of SetData.
        /// </summary>
        void RollbackAndActivateMain() {
            classGarvenex.Rollback(MemberId, GroupId);
            if (Globals.TunnelObject != null) Globals.TunnelObject.DoCmd("activate main");
        }

        /// <summary>
        /// Removes from the bound DataTable: a single fully selected row, or else the row that owns
        /// the first selected cell. Nothing happens when nothing is selected.
        /// </summary>
        void lignesremove_Execute(object sender, EventArgs e) {
            DataTable dtResultat = (DataTable)gridLignes.DataSource;
            if (gridLignes.SelectedRows != null && gridLignes.SelectedRows.Count == 1) {
                // Sélection d'une ligne
                dtResultat.Rows.Remove(((DataRowView)gridLignes.SelectedRows[0].DataBoundItem).Row);
            }
            else {
                // Cas de la selection d'une cellule (lcick simple / H4D )
                if (gridLignes.SelectedCells != null && gridLignes.SelectedCells.Count >= 1) {
                    dtResultat.Rows.Remove(((DataRowView)gridLignes.SelectedCells[0].OwningRow.DataBoundItem).Row);

                }
            }
        }

        /// <summary>
        /// Empties every row of the bound table in one step.
        /// </summary>
        void buttonItemVider_Execute(object sender, EventArgs e) {
            DataTable dtResultat = (DataTable)gridLignes.DataSource;
            dtResultat.Rows.Clear();
        }

        /// <summary>
        /// Binds dt to the grid, which generates the columns used below, so dt must contain
        /// ARTICLE_CODE, ARTICLE_DESIGNATION_SIMPLE, QUANTITE, PRIX_VENTE_TTC, MONTANT_TTC and
        /// CHEMIN_IMAGE. n_dec_pu sets the decimals shown for the unit price.
        /// </summary>
        public void SetData(ClassGarvenex cgarvenex, DataTable dt,int n_dec_pu) {
            // On répercute dans les colonnes
            gridLignes.DataSource = dt;
            gridLignes.Columns["ARTICLE_CODE"].HeaderText = LanguageLabels.Translate(Globals.Langue, ResourceStringTable.ReadPackedString(13217), ResourceStringTable.ReadPackedString(13232), ResourceStringTable.ReadPackedString(13249));
            gridLignes.Columns["ARTICLE_DESIGNATION_SIMPLE"].HeaderText = LanguageLabels.Translate(Globals.Langue, ResourceStringTable.ReadPackedString(3218), ResourceStringTable.ReadPackedString(13268), ResourceStringTable.ReadPackedString(13293));
            gridLignes.Columns["QUANTITE"].HeaderText = LanguageLabels.Translate(Globals.Langue, ResourceStringTable.ReadPackedString(13316), ResourceStringTable.ReadPackedString(13321), ResourceStringTable.ReadPackedString(13316));
            gridLignes.Columns["PRIX_VENTE_TTC"].HeaderText = LanguageLabels.Translate(Globals.Langue, ResourceStringTable.ReadPackedString(13326), ResourceStringTable.ReadPackedString(13343), ResourceStringTable.ReadPackedString(13362));
            gridLignes.Columns["MONTANT_TTC"].HeaderText = LanguageLabels.Translate(Globals.Langue, ResourceStringTable.ReadPackedString(13383), ResourceStringTable.ReadPackedString(13392), ResourceStringTable.ReadPackedString(13403));
            gridLignes.Columns["ARTICLE_CODE"].Width = 90;
            gridLignes.Columns["ARTICLE_DESIGNATION_SIMPLE"].Width = 240;
            gridLignes.Columns["QUANTITE"].Width = 60;
            gridLignes.Columns["MONTANT_TTC"].Width = 120;
            gridLignes.Columns["CHEMIN_IMAGE"].Visible = false;
            gridLignes.Columns["QUANTITE"].DefaultCellStyle.Format = "N0";
            gridLignes.Columns["QUANTITE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridLignes.Columns["PRIX_VENTE_TTC"].Width = 80;
            // For example, n_dec_pu = 3 gives "N3", so 12.5 is displayed as 12.500, with group and
            // decimal separators taken from the current culture.
            gridLignes.Columns["PRIX_VENTE_TTC"].DefaultCellStyle.Format = "N" + n_dec_pu.ToString();
            gridLignes.Columns["PRIX_VENTE_TTC"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The amount and the article code are read-only and greyed out, so the user can only
            // edit the quantity, the designation and the price.
            gridLignes.Columns["MONTANT_TTC"].ReadOnly = true;
            gridLignes.Columns["MONTANT_TTC"].DefaultCellStyle.ForeColor = Color.DarkGray;
            gridLignes.Columns["ARTICLE_CODE"].ReadOnly = true;
            gridLignes.Columns["ARTICLE_CODE"].DefaultCellStyle.ForeColor = Color.DarkGray;
            gridLignes.Visible = true;
            gridLignes.Focus();
            // Assigned last, so the cancel and close paths depend on SetData having finished.
            classGarvenex = cgarvenex;
        }
    }
}
