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
        public CardEntryPanel(MercatorGarvenex.ClassGarvenex _classGarvenex)
        {
            garvenex = _classGarvenex;

            InitializeComponent();
            if (MercatorUi.Globals.Langue == MercatorApi.ApiLangues.Allemand)
            {

                searchCardButton.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, searchCardButton.Text);
                newMemberButton.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, newMemberButton.Text);
                searchNameButton.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, searchNameButton.Text);
                lookupMemberButton.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, lookupMemberButton.Text);
            }
            if (!garvenex.TunnelEnabled)
            {
                terminalButton.Visible = false;
                cardTextBox.Width = nameTextBox.Width;
            }
            terminalButton.Tooltip = LanguageLabels.Translate(MercatorUi.Globals.Langue, "", "", "Connexion directe avec le lecteur de carte configuré dans les paramètres de la caisse.");
            selectLanguageCheckBox.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, "Lecteur TLV E&C", "Lecteur TLV E&C", "Lecteur TLV E&C");
        }
        private void cancelButton_ClickInButton(System.Object sender, System.EventArgs e)
        {

            garvenex.memberForm.Close();
        }

        private void searchCardButton_Click(System.Object sender, System.EventArgs e)
        {
            if (cardTextBox.Text.Trim() == "")
            {
                cardTextBox.Focus();
                return;
            }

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
            garvenex.memberForm.ResultCode = "";
        }

        private void searchNameButton_Click(System.Object sender, System.EventArgs e)
        {
            if (nameTextBox.Text.Trim() == "")
            {
                nameTextBox.Focus();
                return;
            }
            garvenex.memberForm.ResultCode = garvenex.FindMemberIdByEmail(nameTextBox.Text);
            if (garvenex.memberForm.ResultCode.EndsWith("*") || (garvenex.memberForm.ResultCode != "" && !garvenex.memberForm.ResultCode.StartsWith("$") && selectLanguageCheckBox.Checked))
                {
                    garvenex.memberForm.ResultCode = "";
                    string language = LanguageSelector.SelectLanguage(MercatorUi.Globals.Langue, garvenex);
                    if (language == "") return;
                    garvenex.memberForm.ResultCode = garvenex.FindMemberByEmailAndCard(nameTextBox.Text, language);
                }

            if (garvenex.memberForm.ResultCode != "")
                if (!garvenex.memberForm.ResultCode.StartsWith("$"))
                {
                    garvenex.memberForm.Close();
                    return;
                }
                    
            MercatorApi.Api.Stop(LanguageLabels.Translate(MercatorUi.Globals.Langue, "Connexion à la société impossible.", "Connexion à la société impossible.", "Connexion à la société impossible.") + MercatorApi.Api.Iif(garvenex.memberForm.ResultCode != "", "\r\n" + garvenex.GetLanguageLabel(garvenex.memberForm.ResultCode) + "\r\n" + garvenex.memberForm.ResultCode, ""));
            garvenex.memberForm.ResultCode = "";
        }

        private void cardTextBox_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                searchCardButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void nameTextBox_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                searchNameButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void lookupMemberButton_Click(System.Object sender, System.EventArgs e)
        {

            garvenex.memberForm.ResultCode = "";
            garvenex.memberForm.SecondStep.SecondTextBox.Text = firstNameValue;
            garvenex.memberForm.SecondStep.FirstTextBox.Text = lastNameValue;
            garvenex.memberForm.SecondStep.ThirdTextBox.Text = postalCodeValue;
            System.DateTime birthDate = DateTime.Now;
            try
            {
                birthDate = DateTime.ParseExact(birthDateValue, "dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            }
            catch { }
            garvenex.memberForm.SecondStep.DateInput.Value = birthDate;
            garvenex.memberForm.ActiveStep = WizardForm.ActiveUserControl.GetMember2;

        }

        private void newMemberButton_Click(System.Object sender, System.EventArgs e)
        {
            garvenex.memberForm.ResultCode = "";
            garvenex.memberForm.ThirdStep.textBoxFirstName.Text = firstNameValue;
            garvenex.memberForm.ThirdStep.textBoxLastName.Text = lastNameValue;
            garvenex.memberForm.ThirdStep.textBoxAddressNumber.Text = phoneValue;
            System.DateTime birthDate = DateTime.Now;
            try
            {
                birthDate = DateTime.ParseExact(birthDateValue, "dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            }
            catch { }
            garvenex.memberForm.ThirdStep.dateTimeBirthDate.Value = birthDate;
            garvenex.memberForm.ThirdStep.textBoxAddressSuffix.Text = notesValue;
            garvenex.memberForm.ThirdStep.textBoxEmail.Text = nameTextBox.Text;
            garvenex.memberForm.ThirdStep.textBoxCity.Text = cityValue;
            garvenex.memberForm.ThirdStep.textBoxPostalCode.Text = postalCodeValue;
            garvenex.memberForm.ThirdStep.textBoxAddress.Text = streetValue;
            garvenex.memberForm.ThirdStep.textBoxCardNumber.Text = cardTextBox.Text;
            garvenex.memberForm.ThirdStep.comboBoxTitle.SelectedValue = titleValue;
            garvenex.memberForm.ThirdStep.comboBoxCountry.SelectedValue = countryValue;
            garvenex.memberForm.ThirdStep.comboBoxDocumentType.SelectedValue = genderValue;
            garvenex.memberForm.ThirdStep.Location = this.Location;
            garvenex.memberForm.ActiveStep = WizardForm.ActiveUserControl.GetMember3;

        }

        private void terminalButton_Click(System.Object sender, System.EventArgs e)
        {
            if (MercatorUi.Globals.TunnelObject.EvalBool("$Infos.GetPreference,CB$"))
                cardTextBox.Text = MercatorUi.Globals.TunnelObject.EvalString("$Infos.GetPreference,CB,CodeBarre$");
        }

        private void cardReaderButton_Click(System.Object sender, System.EventArgs e)
        {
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

        internal string firstNameValue = "";
        internal string lastNameValue = "";
        internal string birthDateValue = "";
        internal string phoneValue = "";
        internal string genderValue = "";
        internal string cityValue = "";
        internal string postalCodeValue = "";
        internal string streetValue = "";
        internal string notesValue = "";
        internal string titleValue = "";
        internal string countryValue = "";

        internal System.Windows.Forms.TextBox cardTextBox;
        internal System.Windows.Forms.TextBox nameTextBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX selectLanguageCheckBox;
        private MercatorUi.BoutonsPro.BleuPro bottomPanel;
        internal MercatorUi.BoutonsPro.ButtonXPro cancelButton;
        private System.ComponentModel.IContainer components;
        private MercatorUi.ButtonsForVfp.MercatorButtonX searchCardButton;
        private MercatorUi.ButtonsForVfp.MercatorButtonX searchNameButton;
        private DevComponents.DotNetBar.ButtonX terminalButton;
        private DevComponents.DotNetBar.ButtonX cardReaderButton;
        private MercatorUi.ButtonsForVfp.MercatorButtonX lookupMemberButton;
        private MercatorUi.ButtonsForVfp.MercatorButtonX newMemberButton;

        private void InitializeComponent()
        {
            this.cardTextBox = new System.Windows.Forms.TextBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.selectLanguageCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bottomPanel = new MercatorUi.BoutonsPro.BleuPro();
            this.cancelButton = new MercatorUi.BoutonsPro.ButtonXPro();
            this.newMemberButton = new MercatorUi.ButtonsForVfp.MercatorButtonX();
            this.lookupMemberButton = new MercatorUi.ButtonsForVfp.MercatorButtonX();
            this.searchNameButton = new MercatorUi.ButtonsForVfp.MercatorButtonX();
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
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(63, 103);
            this.nameTextBox.Name = ResourceStringTable.ReadPackedString(1339);
            this.nameTextBox.Size = new System.Drawing.Size(181, 20);
            this.nameTextBox.TabIndex = 4;
            this.nameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nameTextBox_KeyPress);
            // 
            // selectLanguageCheckBox
            // 
            this.selectLanguageCheckBox.BackgroundStyle.Class = "";
            this.selectLanguageCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.selectLanguageCheckBox.Location = new System.Drawing.Point(63, 129);
            this.selectLanguageCheckBox.Name = ResourceStringTable.ReadPackedString(11132);
            this.selectLanguageCheckBox.Size = new System.Drawing.Size(181, 23);
            this.selectLanguageCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.selectLanguageCheckBox.TabIndex = 6;
            this.selectLanguageCheckBox.Text = ResourceStringTable.ReadPackedString(11167);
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
            // searchNameButton
            // 
            this.searchNameButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.searchNameButton.BackColor = System.Drawing.Color.Transparent;
            this.searchNameButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.searchNameButton.Font = new System.Drawing.Font(ResourceStringTable.ReadPackedString(1436), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchNameButton.Image = ImageResources.user_search;
            this.searchNameButton.Location = new System.Drawing.Point(333, 87);
            this.searchNameButton.Name = ResourceStringTable.ReadPackedString(11891);
            this.searchNameButton.Size = new System.Drawing.Size(120, 48);
            this.searchNameButton.SubItemsExpandWidth = 16;
            this.searchNameButton.TabIndex = 5;
            this.searchNameButton.Text = ResourceStringTable.ReadPackedString(11914);
            this.searchNameButton.Text0 = ResourceStringTable.ReadPackedString(11914);
            this.searchNameButton.TextE = ResourceStringTable.ReadPackedString(11949);
            this.searchNameButton.TextN = ResourceStringTable.ReadPackedString(11982);
            this.searchNameButton.Click += new System.EventHandler(this.searchNameButton_Click);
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
            this.Controls.Add(this.selectLanguageCheckBox);
            this.Controls.Add(this.terminalButton);
            this.Controls.Add(this.newMemberButton);
            this.Controls.Add(this.lookupMemberButton);
            this.Controls.Add(this.searchNameButton);
            this.Controls.Add(this.nameTextBox);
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
