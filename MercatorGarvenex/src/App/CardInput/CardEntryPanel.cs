/*
 * A Windows Forms panel that is the first step of a member wizard held in garvenex.memberForm. The
 * user can look a member up by card number or by email, or jump to the search step (GetMember2) or
 * the creation step (GetMember3). Both searches write their outcome to memberForm.ResultCode. A
 * non-empty code not starting with "$" closes the form; an empty or "$"-prefixed code shows a stop
 * message and clears the code. The two step buttons copy the internal preset fields and typed
 * values into the next step's controls before switching ActiveStep.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data.SqlClient;
using MercatorGarvenex;
namespace App.CardInput
{
    internal class CardEntryPanel : System.Windows.Forms.UserControl
    {
        private MercatorGarvenex.ClassGarvenex garvenex;
        /// <summary>
        /// The garvenex instance is stored before InitializeComponent so every handler can reach
        /// memberForm and the lookup methods.
        /// </summary>
        public CardEntryPanel(MercatorGarvenex.ClassGarvenex _classGarvenex)
        {
            garvenex = _classGarvenex;

            InitializeComponent();
            // Button captions are translated only when the global language is German; other
            // languages keep the designer texts.
            if (MercatorUi.Globals.Langue == MercatorApi.ApiLangues.Allemand)
            {

                searchCardButton.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, searchCardButton.Text);
                newMemberButton.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, newMemberButton.Text);
                searchEmailButton.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, searchEmailButton.Text);
                lookupMemberButton.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, lookupMemberButton.Text);
            }
            // Without the tunnel the terminal button is hidden, and the card box takes the email
            // box width (148 becomes 181) to fill the gap it leaves.
            if (!garvenex.TunnelEnabled)
            {
                terminalButton.Visible = false;
                cardTextBox.Width = emailTextBox.Width;
            }
            terminalButton.Tooltip = LanguageLabels.Translate(MercatorUi.Globals.Langue, "", "", "Connexion directe avec le lecteur de carte configuré dans les paramètres de la caisse.");
            askCardCheckBox.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, "Lecteur TLV E&C", "Lecteur TLV E&C", "Lecteur TLV E&C");
        }
        private void cancelButton_ClickInButton(System.Object sender, System.EventArgs e)
        {

            // Cancel closes the whole member form, not just this step.
            garvenex.memberForm.Close();
        }

        private void searchCardButton_Click(System.Object sender, System.EventArgs e)
        {
            // A blank or whitespace-only card number puts the focus back in the box and skips the
            // lookup.
            if (cardTextBox.Text.Trim() == "")
            {
                cardTextBox.Focus();
                return;
            }

            // Trace: a code such as "A12" closes the form. An empty code shows only the base
            // message. A code such as "$E" adds its language label and the raw code to the
            // message.
            garvenex.memberForm.ResultCode = garvenex.GetMemberByCard(cardTextBox.Text);
            if (garvenex.memberForm.ResultCode != "")
            {
                if (!garvenex.memberForm.ResultCode.StartsWith("$"))
                {
                    garvenex.memberForm.Close();
                    return;
                }
            }
            
            MercatorApi.Api.Stop("Connexion à la société impossible." + MercatorApi.Api.Iif(garvenex.memberForm.ResultCode != "", "\r\n" + garvenex.GetLanguageLabel(garvenex.memberForm.ResultCode) + "\r\n" + garvenex.memberForm.ResultCode, ""));
            // Clearing after the message means a failed search never leaves a code in ResultCode.
            garvenex.memberForm.ResultCode = "";
        }

        private void searchEmailButton_Click(System.Object sender, System.EventArgs e)
        {
            if (emailTextBox.Text.Trim() == "")
            {
                emailTextBox.Focus();
                return;
            }
            garvenex.memberForm.ResultCode = garvenex.FindMemberIdByEmail(emailTextBox.Text);
            // A code ending in "*" always asks for a card. A usable code (non-empty, no "$") asks
            // for one only when askCardCheckBox is checked. The email and chosen card are then
            // looked up together.
            if (garvenex.memberForm.ResultCode.EndsWith("*") || (garvenex.memberForm.ResultCode != "" && !garvenex.memberForm.ResultCode.StartsWith("$") && askCardCheckBox.Checked))
                {
                    // Cleared before the prompt, so if the user picks no card (SelectCard returns
                    // "") the handler returns with an empty code and no message.
                    garvenex.memberForm.ResultCode = "";
                    string card = LanguageSelector.SelectCard(MercatorUi.Globals.Langue, garvenex);
                    if (card == "") return;
                    garvenex.memberForm.ResultCode = garvenex.FindMemberByEmailAndCard(emailTextBox.Text, card);
                }

            // Same outcome rule as the card search: only a non-empty code without a leading "$"
            // closes the form.
            if (garvenex.memberForm.ResultCode != "")
                if (!garvenex.memberForm.ResultCode.StartsWith("$"))
                {
                    garvenex.memberForm.Close();
                    return;
                }
                    
            // Unlike the card search, the base message here goes through LanguageLabels.Translate.
            MercatorApi.Api.Stop(LanguageLabels.Translate(MercatorUi.Globals.Langue, "Connexion à la société impossible.", "Connexion à la société impossible.", "Connexion à la société impossible.") + MercatorApi.Api.Iif(garvenex.memberForm.ResultCode != "", "\r\n" + garvenex.GetLanguageLabel(garvenex.memberForm.ResultCode) + "\r\n" + garvenex.memberForm.ResultCode, ""));
            garvenex.memberForm.ResultCode = "";
        }

        private void cardTextBox_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Character 13 is Enter. It runs the search with null sender and args, which the
            // handler never reads. Handled stops the key reaching the text box.
            if (e.KeyChar == 13)
            {
                searchCardButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void emailTextBox_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                searchEmailButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void lookupMemberButton_Click(System.Object sender, System.EventArgs e)
        {

            // The code is cleared so nothing from an earlier search is kept when the wizard moves
            // to the search step.
            garvenex.memberForm.ResultCode = "";
            garvenex.memberForm.SecondStep.FirstNameTextBox.Text = firstNameValue;
            garvenex.memberForm.SecondStep.LastNameTextBox.Text = lastNameValue;
            garvenex.memberForm.SecondStep.PostalCodeTextBox.Text = postalCodeValue;
            // The birth date falls back to today when birthDateValue doesn't match "dd/MM/yyyy".
            // "31/12/1980" parses; "" or "1980-12-31" throws and is swallowed.
            System.DateTime birthDate = DateTime.Now;
            try
            {
                birthDate = DateTime.ParseExact(birthDateValue, "dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            }
            catch { }
            garvenex.memberForm.SecondStep.BirthDateInput.Value = birthDate;
            // The step is switched last, so the second step shows with its fields already filled.
            garvenex.memberForm.ActiveStep = WizardForm.ActiveUserControl.GetMember2;

        }

        private void newMemberButton_Click(System.Object sender, System.EventArgs e)
        {
            // Besides the preset fields, the creation step gets the email and card number typed in
            // this panel. The same date fallback applies.
            garvenex.memberForm.ResultCode = "";
            garvenex.memberForm.ThirdStep.textBoxFirstName.Text = firstNameValue;
            garvenex.memberForm.ThirdStep.textBoxLastName.Text = lastNameValue;
            garvenex.memberForm.ThirdStep.textBoxAddressNumber.Text = streetNumberValue;
            System.DateTime birthDate = DateTime.Now;
            try
            {
                birthDate = DateTime.ParseExact(birthDateValue, "dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            }
            catch { }
            garvenex.memberForm.ThirdStep.dateTimeBirthDate.Value = birthDate;
            garvenex.memberForm.ThirdStep.textBoxAddressSuffix.Text = boxValue;
            garvenex.memberForm.ThirdStep.textBoxEmail.Text = emailTextBox.Text;
            garvenex.memberForm.ThirdStep.textBoxCity.Text = cityValue;
            garvenex.memberForm.ThirdStep.textBoxPostalCode.Text = postalCodeValue;
            garvenex.memberForm.ThirdStep.textBoxAddress.Text = streetValue;
            garvenex.memberForm.ThirdStep.textBoxCardNumber.Text = cardTextBox.Text;
            garvenex.memberForm.ThirdStep.comboBoxTitle.SelectedValue = titleValue;
            garvenex.memberForm.ThirdStep.comboBoxCountry.SelectedValue = countryValue;
            garvenex.memberForm.ThirdStep.comboBoxLanguage.SelectedValue = languageValue;
            // The third step is placed at this panel's location so it appears in the same spot.
            garvenex.memberForm.ThirdStep.Location = this.Location;
            garvenex.memberForm.ActiveStep = WizardForm.ActiveUserControl.GetMember3;

        }

        private void terminalButton_Click(System.Object sender, System.EventArgs e)
        {
            // The card number is filled from the tunnel preference only when the boolean check
            // returns true; otherwise the box is left unchanged.
            if (MercatorUi.Globals.TunnelObject.EvalBool("$Infos.GetPreference,CB$"))
                cardTextBox.Text = MercatorUi.Globals.TunnelObject.EvalString("$Infos.GetPreference,CB,CodeBarre$");
        }

        private void cardReaderButton_Click(System.Object sender, System.EventArgs e)
        {
            // The reader routine receives the text box itself, so the value it reads goes into the
            // card field.
            garvenex.ReadCardWithGarvenexReader(cardTextBox);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Preset values, empty by default and never assigned in this class. They are only read
        /// when the lookup or new-member button copies them into a wizard step.
        /// </summary>
        internal string firstNameValue = "";
        internal string lastNameValue = "";
        internal string birthDateValue = "";
        internal string streetNumberValue = "";
        internal string languageValue = "";
        internal string cityValue = "";
        internal string postalCodeValue = "";
        internal string streetValue = "";
        internal string boxValue = "";
        internal string titleValue = "";
        internal string countryValue = "";

        internal System.Windows.Forms.TextBox cardTextBox;
        internal System.Windows.Forms.TextBox emailTextBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX askCardCheckBox;
        private MercatorUi.BoutonsPro.BleuPro bottomPanel;
        internal MercatorUi.BoutonsPro.ButtonXPro cancelButton;
        private System.ComponentModel.IContainer components;
        private MercatorUi.ButtonsForVfp.MercatorButtonX searchCardButton;
        private MercatorUi.ButtonsForVfp.MercatorButtonX searchEmailButton;
        private DevComponents.DotNetBar.ButtonX terminalButton;
        private DevComponents.DotNetBar.ButtonX cardReaderButton;
        private MercatorUi.ButtonsForVfp.MercatorButtonX lookupMemberButton;
        private MercatorUi.ButtonsForVfp.MercatorButtonX newMemberButton;

        /// <summary>
        /// Builds and places the controls. Control names and captions come from
        /// ResourceStringTable, and layout stays suspended until every control is added. Tab order
        /// runs from the card box (0) through the reader buttons, the searches and the check box to
        /// the new-member button (8).
        /// </summary>
        private void InitializeComponent()
        {
            this.cardTextBox = new System.Windows.Forms.TextBox();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.askCardCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bottomPanel = new MercatorUi.BoutonsPro.BleuPro();
            this.cancelButton = new MercatorUi.BoutonsPro.ButtonXPro();
            this.newMemberButton = new MercatorUi.ButtonsForVfp.MercatorButtonX();
            this.lookupMemberButton = new MercatorUi.ButtonsForVfp.MercatorButtonX();
            this.searchEmailButton = new MercatorUi.ButtonsForVfp.MercatorButtonX();
            this.searchCardButton = new MercatorUi.ButtonsForVfp.MercatorButtonX();
            this.terminalButton = new DevComponents.DotNetBar.ButtonX();
            this.cardReaderButton = new DevComponents.DotNetBar.ButtonX();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cardTextBox
            // 
            this.cardTextBox.Location = new System.Drawing.Point(63, 38);
            this.cardTextBox.Name = ResourceStringTable.ReadPackedString(597);
            this.cardTextBox.Size = new System.Drawing.Size(148, 20);
            this.cardTextBox.TabIndex = 0;
            this.cardTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cardTextBox_KeyPress);
            // 
            // emailTextBox
            // 
            this.emailTextBox.Location = new System.Drawing.Point(63, 103);
            this.emailTextBox.Name = ResourceStringTable.ReadPackedString(1339);
            this.emailTextBox.Size = new System.Drawing.Size(181, 20);
            this.emailTextBox.TabIndex = 4;
            this.emailTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.emailTextBox_KeyPress);
            // 
            // askCardCheckBox
            // 
            this.askCardCheckBox.BackgroundStyle.Class = "";
            this.askCardCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.askCardCheckBox.Location = new System.Drawing.Point(63, 129);
            this.askCardCheckBox.Name = ResourceStringTable.ReadPackedString(11132);
            this.askCardCheckBox.Size = new System.Drawing.Size(181, 23);
            this.askCardCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.askCardCheckBox.TabIndex = 6;
            this.askCardCheckBox.Text = ResourceStringTable.ReadPackedString(11167);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 357);
            this.bottomPanel.Name = ResourceStringTable.ReadPackedString(1419);
            this.bottomPanel.PrefUserName = null;
            this.bottomPanel.Size = new System.Drawing.Size(472, 58);
            this.bottomPanel.TabIndex = 9;
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.Font = new System.Drawing.Font(ResourceStringTable.ReadPackedString(1436), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Image = ImageResources.cancel;
            this.cancelButton.Location = new System.Drawing.Point(175, 5);
            this.cancelButton.Name = ResourceStringTable.ReadPackedString(1559);
            this.cancelButton.Size = new System.Drawing.Size(120, 48);
            this.cancelButton.SubItemsExpandWidth = 16;
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = ResourceStringTable.ReadPackedString(1586);
            this.cancelButton.TextE = ResourceStringTable.ReadPackedString(1601);
            this.cancelButton.TextN = ResourceStringTable.ReadPackedString(1614);
            this.cancelButton.ClickInButton += new MercatorUi.BoutonsPro.ButtonXPro.ClickInButtonHandler(this.cancelButton_ClickInButton);
            // 
            // newMemberButton
            // 
            this.newMemberButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.newMemberButton.BackColor = System.Drawing.Color.Transparent;
            this.newMemberButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.newMemberButton.Font = new System.Drawing.Font(ResourceStringTable.ReadPackedString(1436), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newMemberButton.Image = ImageResources.user_add;
            this.newMemberButton.Location = new System.Drawing.Point(60, 245);
            this.newMemberButton.Name = ResourceStringTable.ReadPackedString(11357);
            this.newMemberButton.Size = new System.Drawing.Size(338, 48);
            this.newMemberButton.SubItemsExpandWidth = 16;
            this.newMemberButton.TabIndex = 8;
            this.newMemberButton.Text = ResourceStringTable.ReadPackedString(11386);
            this.newMemberButton.Text0 = ResourceStringTable.ReadPackedString(11386);
            this.newMemberButton.TextE = ResourceStringTable.ReadPackedString(11451);
            this.newMemberButton.TextN = ResourceStringTable.ReadPackedString(11504);
            this.newMemberButton.Click += new System.EventHandler(this.newMemberButton_Click);
            // 
            // lookupMemberButton
            // 
            this.lookupMemberButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.lookupMemberButton.BackColor = System.Drawing.Color.Transparent;
            this.lookupMemberButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.lookupMemberButton.Font = new System.Drawing.Font(ResourceStringTable.ReadPackedString(1436), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lookupMemberButton.Image = ImageResources.user_search;
            this.lookupMemberButton.Location = new System.Drawing.Point(60, 178);
            this.lookupMemberButton.Name = ResourceStringTable.ReadPackedString(11561);
            this.lookupMemberButton.Size = new System.Drawing.Size(338, 48);
            this.lookupMemberButton.SubItemsExpandWidth = 16;
            this.lookupMemberButton.TabIndex = 7;
            this.lookupMemberButton.Text = ResourceStringTable.ReadPackedString(11606);
            this.lookupMemberButton.Text0 = ResourceStringTable.ReadPackedString(11606);
            this.lookupMemberButton.TextE = ResourceStringTable.ReadPackedString(11705);
            this.lookupMemberButton.TextN = ResourceStringTable.ReadPackedString(11800);
            this.lookupMemberButton.Click += new System.EventHandler(this.lookupMemberButton_Click);
            // 
            // searchEmailButton
            // 
            this.searchEmailButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.searchEmailButton.BackColor = System.Drawing.Color.Transparent;
            this.searchEmailButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.searchEmailButton.Font = new System.Drawing.Font(ResourceStringTable.ReadPackedString(1436), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchEmailButton.Image = ImageResources.user_search;
            this.searchEmailButton.Location = new System.Drawing.Point(333, 87);
            this.searchEmailButton.Name = ResourceStringTable.ReadPackedString(11891);
            this.searchEmailButton.Size = new System.Drawing.Size(120, 48);
            this.searchEmailButton.SubItemsExpandWidth = 16;
            this.searchEmailButton.TabIndex = 5;
            this.searchEmailButton.Text = ResourceStringTable.ReadPackedString(11914);
            this.searchEmailButton.Text0 = ResourceStringTable.ReadPackedString(11914);
            this.searchEmailButton.TextE = ResourceStringTable.ReadPackedString(11949);
            this.searchEmailButton.TextN = ResourceStringTable.ReadPackedString(11982);
            this.searchEmailButton.Click += new System.EventHandler(this.searchEmailButton_Click);
            // 
            // searchCardButton
            // 
            this.searchCardButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.searchCardButton.BackColor = System.Drawing.Color.Transparent;
            this.searchCardButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.searchCardButton.Font = new System.Drawing.Font(ResourceStringTable.ReadPackedString(1436), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchCardButton.Image = ImageResources.user_search;
            this.searchCardButton.Location = new System.Drawing.Point(333, 22);
            this.searchCardButton.Name = ResourceStringTable.ReadPackedString(12013);
            this.searchCardButton.Size = new System.Drawing.Size(120, 48);
            this.searchCardButton.SubItemsExpandWidth = 16;
            this.searchCardButton.TabIndex = 3;
            this.searchCardButton.Text = ResourceStringTable.ReadPackedString(12046);
            this.searchCardButton.Text0 = ResourceStringTable.ReadPackedString(12046);
            this.searchCardButton.TextE = ResourceStringTable.ReadPackedString(12085);
            this.searchCardButton.TextN = ResourceStringTable.ReadPackedString(12114);
            this.searchCardButton.Click += new System.EventHandler(this.searchCardButton_Click);
            // 
            // terminalButton
            // 
            this.terminalButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.terminalButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.terminalButton.Image = ImageResources.xenta32;
            this.terminalButton.Location = new System.Drawing.Point(222, 22);
            this.terminalButton.Name = ResourceStringTable.ReadPackedString(1396);
            this.terminalButton.Size = new System.Drawing.Size(48, 48);
            this.terminalButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.terminalButton.TabIndex = 1;
            this.terminalButton.Click += new System.EventHandler(this.terminalButton_Click);
            // 
            // cardReaderButton
            // 
            this.cardReaderButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cardReaderButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.cardReaderButton.Image = ImageResources.smartcard32;
            this.cardReaderButton.Location = new System.Drawing.Point(276, 22);
            this.cardReaderButton.Name = ResourceStringTable.ReadPackedString(1633);
            this.cardReaderButton.Size = new System.Drawing.Size(48, 48);
            this.cardReaderButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cardReaderButton.TabIndex = 2;
            this.cardReaderButton.Click += new System.EventHandler(this.cardReaderButton_Click);
            // 
            // CardEntryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cardReaderButton);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.askCardCheckBox);
            this.Controls.Add(this.terminalButton);
            this.Controls.Add(this.newMemberButton);
            this.Controls.Add(this.lookupMemberButton);
            this.Controls.Add(this.searchEmailButton);
            this.Controls.Add(this.emailTextBox);
            this.Controls.Add(this.searchCardButton);
            this.Controls.Add(this.cardTextBox);
            this.DoubleBuffered = true;
            this.Name = ResourceStringTable.ReadPackedString(12145);
            this.Size = new System.Drawing.Size(472, 415);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
