/*
 * Collects four identity fields, checks them in order, and asks the ClassGarvenex passed to the
 * constructor to find the member, storing the reply in its memberForm.ResultCode. The first field
 * that fails is highlighted red and given focus, and the highlight is cleared when focus leaves
 * it. A reply that is empty or starts with "XXXX" shows a stop dialog and keeps the panel open.
 * Otherwise a second lookup may run with a card from LanguageSelector before memberForm is closed,
 * while Cancel only moves memberForm's wizard step back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MercatorGarvenex;

namespace App.CardInput
{
	#pragma warning disable 0108
	internal class CustomerSearchPanel : UserControl
	{
		/// <summary>
		/// Shared with the calling wizard: every result and every navigation change goes through
		/// its memberForm.
		/// </summary>
		private ClassGarvenex classGarvenex;
		private IContainer components;
		private MercatorUi._BaseClasses.MercatorLabelX lblLastName;
		private MercatorUi._BaseClasses.MercatorLabelX lblFirstName;
		private MercatorUi._BaseClasses.MercatorLabelX lblBirthDate;
		private MercatorUi._BaseClasses.MercatorLabelX lblPostalCode;
		internal TextBox LastNameTextBox;
		internal TextBox FirstNameTextBox;
		internal MercatorUi._BaseClasses.MercatorDateTimeInput BirthDateInput;
		internal TextBox PostalCodeTextBox;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkAskCard;
		private MercatorUi.BoutonsPro.BleuPro buttonPanel;
		private MercatorUi.BoutonsPro.ButtonXPro btnAnnuler;
		private MercatorUi.BoutonsPro.ButtonXPro btnSearch;
		private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
		
		public CustomerSearchPanel(ClassGarvenex _classGarvenex):base()
		{
			this.classGarvenex = _classGarvenex;
			InitializeComponent();
			
			// Changement du format d'affichage des dates
			if (MercatorUi.Globals.DateMDY) {
				// Runs after InitializeComponent so that it overrides the designer's custom format
				// instead of being overwritten by it.
				this.BirthDateInput.CustomFormat = "MM/dd/yyyy";
			}
			
			// Traductions diverses
			switch (MercatorUi.Globals.Langue) {
				// Only German relabels the four field labels; other languages keep the designer
				// text. The checkbox caption below is translated for every language.
				case MercatorApi.ApiLangues.Allemand:
					this.lblLastName.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, this.lblLastName.Text);
					this.lblFirstName.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, this.lblFirstName.Text);
					this.lblBirthDate.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, this.lblBirthDate.Text);
					this.lblPostalCode.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, this.lblPostalCode.Text);
					break;
			}
			this.chkAskCard.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, "Emailid in the e-mail", "Envoyer un e-mail au client", "Envoyer un e-mail au client");
		}
		
		internal void OnCancelClick(object sender, EventArgs e)
		{
			// Does not close the form; it switches memberForm back to the GetMember1 step.
			classGarvenex.memberForm.ActiveStep = WizardForm.ActiveUserControl.GetMember1;
		}
		
		void btnSearchClick(object sender, EventArgs e)
		{
    		// Vérifications
    		if (this.LastNameTextBox.Text.Trim( ) == "")
    		{
    			this.highlighter1.SetHighlightColor( this.LastNameTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red );
    			this.LastNameTextBox.Focus( );
    			return;
    		}
    		
    		if (this.FirstNameTextBox.Text.Trim( ) == "")
    		{
    			this.highlighter1.SetHighlightColor( this.FirstNameTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red );
    			this.FirstNameTextBox.Focus( );
    			return;
    		}
    		
    		// Refuses a birth date of today or later, and a value exactly equal to 1 January 1900;
    		// for example, today's date is refused even though it is not in the future.
    		if ((this.BirthDateInput.Value >= DateTime.Today) || (this.BirthDateInput.Value == new DateTime(1900, 1, 1))) 
    		{
    			this.highlighter1.SetHighlightColor( this.BirthDateInput, DevComponents.DotNetBar.Validator.eHighlightColor.Red );
    			this.BirthDateInput.Focus( );
    			return;
    		}

    		if (this.PostalCodeTextBox.Text.Trim( ) == "")
    		{
    			this.highlighter1.SetHighlightColor( this.PostalCodeTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red );
    			this.PostalCodeTextBox.Focus( );
    			return;
    		}
    
    		// Enregistrement des informations du client grâce à la carte
    		classGarvenex.memberForm.ResultCode = classGarvenex.FindMemberByIdentity( this.LastNameTextBox.Text, this.FirstNameTextBox.Text, this.BirthDateInput.Value.ToString( "yyyyMMdd" ), this.PostalCodeTextBox.Text );

    		// An empty reply or one starting with "XXXX" is handled as a communication failure.
    		// The message adds the label and the raw code on new lines only when the reply is
    		// non-empty, and ResultCode is reset to empty before returning, so the form stays
    		// open.
    		if ((classGarvenex.memberForm.ResultCode.StartsWith( "XXXX" )) || (classGarvenex.memberForm.ResultCode == ""))
    		{
    			MercatorUi.Dialogs.Stop( LanguageLabels.Translate(MercatorUi.Globals.Langue, "Garvenex has stopped responding",
                                               "Problème de communication avec le serveur distant garvenex",
                                               "Problème de communication avec le serveur distant garvenex") + MercatorApi.Api.Iif( classGarvenex.memberForm.ResultCode != "", "\n" + classGarvenex.GetLanguageLabel( classGarvenex.memberForm.ResultCode ) + "\n" + classGarvenex.memberForm.ResultCode, "" ) );
    			classGarvenex.memberForm.ResultCode = "";
    			return;
    		}

    		// Past the check above, the reply is already non-empty and does not start with "XXXX",
    		// so this branch runs when the reply ends with "DEJAVALIDE" or when the card box is
    		// checked.
    		if ((classGarvenex.memberForm.ResultCode.EndsWith( "DEJAVALIDE" )) || ((classGarvenex.memberForm.ResultCode != "") && (classGarvenex.memberForm.ResultCode.StartsWith( "XXXX" ) == false) && (this.chkAskCard.Checked == true)))
    		{
    			classGarvenex.memberForm.ResultCode = "";
    
    			string cardNumber = LanguageSelector.SelectCard( MercatorUi.Globals.Langue, this.classGarvenex );
    
    			// An empty card aborts without closing the form, leaving ResultCode empty from the
    			// reset above.
    			if (cardNumber == "")
    			    return;
    				
    			// Sends the same four fields, with the date again as yyyyMMdd text, plus the card
    			// just obtained.
    			classGarvenex.memberForm.ResultCode = classGarvenex.FindMemberByIdentityAndCard( this.LastNameTextBox.Text, this.FirstNameTextBox.Text, this.BirthDateInput.Value.ToString( "yyyyMMdd" ), this.PostalCodeTextBox.Text, cardNumber );
    		}
    
    		// Reached on every successful path, including a reply that needed no second call.
    		classGarvenex.memberForm.Close( );
        }

        /// <summary>
        /// Shared Leave handler of all four inputs; it clears only the control that lost focus.
        /// </summary>
        void txtChampVide_Leave(object sender, EventArgs e)
        {
            // Remise en l'état
            this.highlighter1.SetHighlightColor( (Control) sender, DevComponents.DotNetBar.Validator.eHighlightColor.None );
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// BeginInit and SuspendLayout here are paired with EndInit and ResumeLayout at the end, so
		/// the date control and the layout settle once after all properties are set.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblLastName = new MercatorUi._BaseClasses.MercatorLabelX();
			this.lblFirstName = new MercatorUi._BaseClasses.MercatorLabelX();
			this.lblBirthDate = new MercatorUi._BaseClasses.MercatorLabelX();
			this.lblPostalCode = new MercatorUi._BaseClasses.MercatorLabelX();
			this.LastNameTextBox = new TextBox();
			this.FirstNameTextBox = new TextBox();
			this.BirthDateInput = new MercatorUi._BaseClasses.MercatorDateTimeInput();
			this.PostalCodeTextBox = new TextBox();
			this.chkAskCard = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.buttonPanel = new MercatorUi.BoutonsPro.BleuPro();
			this.btnSearch = new MercatorUi.BoutonsPro.ButtonXPro();
			this.btnAnnuler = new MercatorUi.BoutonsPro.ButtonXPro();
			this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
			((ISupportInitialize)this.BirthDateInput).BeginInit();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblLastName
			// 
			this.lblLastName.BackgroundStyle.Class = "";
			this.lblLastName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLastName.Location = new Point(-3, 49);
			this.lblLastName.Name = ResourceStringTable.ReadPackedString(1);
			this.lblLastName.Size = new Size(93, 15);
			this.lblLastName.TabIndex = 0;
			this.lblLastName.Text = ResourceStringTable.ReadPackedString(18);
			this.lblLastName.Text0 = "";
			this.lblLastName.TextAlignment = StringAlignment.Far;
			this.lblLastName.TextE = ResourceStringTable.ReadPackedString(29);
			this.lblLastName.TextN = ResourceStringTable.ReadPackedString(42);
			// 
			// lblFirstName
			// 
			this.lblFirstName.BackgroundStyle.Class = "";
			this.lblFirstName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblFirstName.Location = new Point(-3, 83);
			this.lblFirstName.Name = ResourceStringTable.ReadPackedString(55);
			this.lblFirstName.Size = new Size(93, 15);
			this.lblFirstName.TabIndex = 2;
			this.lblFirstName.Text = ResourceStringTable.ReadPackedString(78);
			this.lblFirstName.Text0 = "";
			this.lblFirstName.TextAlignment = StringAlignment.Far;
			this.lblFirstName.TextE = ResourceStringTable.ReadPackedString(95);
			this.lblFirstName.TextN = ResourceStringTable.ReadPackedString(114);
			// 
			// lblBirthDate
			// 
			this.lblBirthDate.BackgroundStyle.Class = "";
			this.lblBirthDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBirthDate.Location = new Point(-3, 116);
			this.lblBirthDate.Name = ResourceStringTable.ReadPackedString(135);
			this.lblBirthDate.Size = new Size(93, 15);
			this.lblBirthDate.TabIndex = 4;
			this.lblBirthDate.Text = ResourceStringTable.ReadPackedString(164);
			this.lblBirthDate.Text0 = "";
			this.lblBirthDate.TextAlignment = StringAlignment.Far;
			this.lblBirthDate.TextE = ResourceStringTable.ReadPackedString(197);
			this.lblBirthDate.TextN = ResourceStringTable.ReadPackedString(228);
			// 
			// lblPostalCode
			// 
			this.lblPostalCode.BackgroundStyle.Class = "";
			this.lblPostalCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPostalCode.Location = new Point(-3, 151);
			this.lblPostalCode.Name = ResourceStringTable.ReadPackedString(11024);
			this.lblPostalCode.Size = new Size(93, 15);
			this.lblPostalCode.TabIndex = 6;
			this.lblPostalCode.Text = ResourceStringTable.ReadPackedString(11055);
			this.lblPostalCode.Text0 = "";
			this.lblPostalCode.TextAlignment = StringAlignment.Far;
			this.lblPostalCode.TextE = ResourceStringTable.ReadPackedString(11082);
			this.lblPostalCode.TextN = ResourceStringTable.ReadPackedString(11109);
			// 
			// LastNameTextBox
			// 
			this.LastNameTextBox.Location = new Point(117, 47);
			this.LastNameTextBox.Name = ResourceStringTable.ReadPackedString(411);
			this.LastNameTextBox.Size = new Size(280, 20);
			this.LastNameTextBox.TabIndex = 1;
			this.LastNameTextBox.Leave += new EventHandler(this.txtChampVide_Leave);
			// 
			// FirstNameTextBox
			// 
			this.FirstNameTextBox.Location = new Point(117, 81);
			this.FirstNameTextBox.Name = ResourceStringTable.ReadPackedString(434);
			this.FirstNameTextBox.Size = new Size(280, 20);
			this.FirstNameTextBox.TabIndex = 3;
			this.FirstNameTextBox.Leave += new EventHandler(this.txtChampVide_Leave);
			// 
			// BirthDateInput
			// 
			this.BirthDateInput.BackgroundStyle.Class = ResourceStringTable.ReadPackedString(463);
			this.BirthDateInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.BirthDateInput.ButtonDropDown.Visible = true;
			this.BirthDateInput.CustomFormat = ResourceStringTable.ReadPackedString(510);
			this.BirthDateInput.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			this.BirthDateInput.Location = new Point(117, 116);
			this.BirthDateInput.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
			this.BirthDateInput.MonthCalendar.BackgroundStyle.BackColor = SystemColors.Window;
			this.BirthDateInput.MonthCalendar.BackgroundStyle.Class = "";
			this.BirthDateInput.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.BirthDateInput.MonthCalendar.CommandsBackgroundStyle.Class = "";
			this.BirthDateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.BirthDateInput.MonthCalendar.DisplayMonth = new DateTime(2010, 10, 1, 0, 0, 0, 0);
			this.BirthDateInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			this.BirthDateInput.MonthCalendar.MarkedDates = new DateTime[0];
			this.BirthDateInput.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
			this.BirthDateInput.MonthCalendar.NavigationBackgroundStyle.Class = "";
			this.BirthDateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.BirthDateInput.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
			this.BirthDateInput.Name = ResourceStringTable.ReadPackedString(531);
			this.BirthDateInput.Size = new Size(101, 20);
			this.BirthDateInput.TabIndex = 5;
			this.BirthDateInput.Leave += new EventHandler(this.txtChampVide_Leave);
			// 
			// PostalCodeTextBox
			// 
			this.PostalCodeTextBox.Location = new Point(117, 151);
			this.PostalCodeTextBox.Name = ResourceStringTable.ReadPackedString(562);
			this.PostalCodeTextBox.Size = new Size(101, 20);
			this.PostalCodeTextBox.TabIndex = 7;
			this.PostalCodeTextBox.Leave += new EventHandler(this.txtChampVide_Leave);
			// 
			// chkAskCard
			// 
			this.chkAskCard.BackgroundStyle.Class = "";
			this.chkAskCard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkAskCard.Location = new Point(121, 237);
			this.chkAskCard.Name = ResourceStringTable.ReadPackedString(11132);
			this.chkAskCard.Size = new Size(181, 23);
			this.chkAskCard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkAskCard.TabIndex = 8;
			this.chkAskCard.Text = ResourceStringTable.ReadPackedString(11167);
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.btnSearch);
			this.buttonPanel.Controls.Add(this.btnAnnuler);
			this.buttonPanel.Dock = DockStyle.Bottom;
			this.buttonPanel.Location = new Point(0, 357);
			this.buttonPanel.Name = ResourceStringTable.ReadPackedString(1419);
			this.buttonPanel.PrefUserName = null;
			this.buttonPanel.Size = new Size(472, 58);
			this.buttonPanel.TabIndex = 9;
			// 
			// btnSearch
			// 
			this.btnSearch.AccessibleRole = AccessibleRole.PushButton;
			this.btnSearch.Font = new Font(ResourceStringTable.ReadPackedString(1436), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnSearch.Image = ImageResources.user_search;
			this.btnSearch.Location = new Point(258, 5);
			this.btnSearch.Name = ResourceStringTable.ReadPackedString(11188);
			this.btnSearch.Size = new Size(120, 48);
			this.btnSearch.SubItemsExpandWidth = 16;
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = ResourceStringTable.ReadPackedString(11217);
			this.btnSearch.TextE = ResourceStringTable.ReadPackedString(11234);
			this.btnSearch.TextN = ResourceStringTable.ReadPackedString(11247);
			this.btnSearch.ClickInButton += new MercatorUi.BoutonsPro.ButtonXPro.ClickInButtonHandler(this.btnSearchClick);
			// 
			// btnAnnuler
			// 
			this.btnAnnuler.AccessibleRole = AccessibleRole.PushButton;
			this.btnAnnuler.Font = new Font(ResourceStringTable.ReadPackedString(1436), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnAnnuler.Image = ImageResources.cancel;
			this.btnAnnuler.Location = new Point(98, 5);
			this.btnAnnuler.Name = ResourceStringTable.ReadPackedString(1559);
			this.btnAnnuler.Size = new Size(120, 48);
			this.btnAnnuler.SubItemsExpandWidth = 16;
			this.btnAnnuler.TabIndex = 0;
			this.btnAnnuler.Text = ResourceStringTable.ReadPackedString(1586);
			this.btnAnnuler.TextE = ResourceStringTable.ReadPackedString(1601);
			this.btnAnnuler.TextN = ResourceStringTable.ReadPackedString(1614);
			this.btnAnnuler.ClickInButton += new MercatorUi.BoutonsPro.ButtonXPro.ClickInButtonHandler(this.OnCancelClick);
			// 
			// highlighter1
			// 
			this.highlighter1.ContainerControl = this;
			this.highlighter1.LicenseKey = ResourceStringTable.ReadPackedString(1666);
			// 
			// CustomerSearchPanel
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.buttonPanel);
			this.Controls.Add(this.chkAskCard);
			this.Controls.Add(this.PostalCodeTextBox);
			this.Controls.Add(this.BirthDateInput);
			this.Controls.Add(this.FirstNameTextBox);
			this.Controls.Add(this.LastNameTextBox);
			this.Controls.Add(this.lblPostalCode);
			this.Controls.Add(this.lblBirthDate);
			this.Controls.Add(this.lblFirstName);
			this.Controls.Add(this.lblLastName);
			this.DoubleBuffered = true;
			this.Name = ResourceStringTable.ReadPackedString(11264);
			this.Size = new Size(472, 415);
			((ISupportInitialize)this.BirthDateInput).EndInit();
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
	#pragma warning restore 0108
}
