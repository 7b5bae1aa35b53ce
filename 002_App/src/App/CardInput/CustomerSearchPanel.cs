/*
 * Collects four identity fields, checks them in order, and asks the ClassGarvenex passed to the
 * constructor to find the member, storing the reply in its memberForm.ResultCode. The first field
 * that fails is highlighted red and given focus, and the highlight is cleared when focus leaves
 * it. A reply that is empty or starts with "XXXX" shows a stop dialog and keeps the panel open.
 * Otherwise a second lookup may run with a code from LanguageSelector before memberForm is closed,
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
		private MercatorUi._BaseClasses.MercatorLabelX lblFirst;
		private MercatorUi._BaseClasses.MercatorLabelX lblSecond;
		private MercatorUi._BaseClasses.MercatorLabelX lblDate;
		private MercatorUi._BaseClasses.MercatorLabelX lblThird;
		internal TextBox FirstTextBox;
		internal TextBox SecondTextBox;
		internal MercatorUi._BaseClasses.MercatorDateTimeInput DateInput;
		internal TextBox ThirdTextBox;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkSendmailToCustomer;
		private MercatorUi.BoutonsPro.BleuPro buttonPanel;
		private MercatorUi.BoutonsPro.ButtonXPro btnAnnuler;
		private MercatorUi.BoutonsPro.ButtonXPro btnAppuisRecharger;
		private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
		
		public CustomerSearchPanel(ClassGarvenex _classGarvenex):base()
		{
			this.classGarvenex = _classGarvenex;
			InitializeComponent();
			
			// Changement du format d'affichage des dates
			if (MercatorUi.Globals.DateMDY) {
				// Runs after InitializeComponent so that it overrides the designer's custom format
				// instead of being overwritten by it.
				this.DateInput.CustomFormat = "MM/dd/yyyy";
			}
			
			// Traductions diverses
			switch (MercatorUi.Globals.Langue) {
				// Only German relabels the four field labels; other languages keep the designer
				// text. The checkbox caption below is translated for every language.
				case MercatorApi.ApiLangues.Allemand:
					this.lblFirst.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, this.lblFirst.Text);
					this.lblSecond.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, this.lblSecond.Text);
					this.lblDate.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, this.lblDate.Text);
					this.lblThird.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, this.lblThird.Text);
					break;
			}
			this.chkSendmailToCustomer.Text = LanguageLabels.Translate(MercatorUi.Globals.Langue, "Emailid in the e-mail", "Envoyer un e-mail au client", "Envoyer un e-mail au client");
		}
		
		internal void OnCancelClick(object sender, EventArgs e)
		{
			// Does not close the form; it switches memberForm back to the GetMember1 step.
			classGarvenex.memberForm.ActiveStep = WizardForm.ActiveUserControl.GetMember1;
		}
		
		void btnAppuisRechargerClick(object sender, EventArgs e)
		{
    		// Vérifications
    		if (this.FirstTextBox.Text.Trim( ) == "")
    		{
    			this.highlighter1.SetHighlightColor( this.FirstTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red );
    			this.FirstTextBox.Focus( );
    			return;
    		}
    		
    		if (this.SecondTextBox.Text.Trim( ) == "")
    		{
    			this.highlighter1.SetHighlightColor( this.SecondTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red );
    			this.SecondTextBox.Focus( );
    			return;
    		}
    		
    		// Refuses a birth date of today or later, and a value exactly equal to 1 January 1900;
    		// for example, today's date is refused even though it is not in the future.
    		if ((this.DateInput.Value >= DateTime.Today) || (this.DateInput.Value == new DateTime(1900, 1, 1))) 
    		{
    			this.highlighter1.SetHighlightColor( this.DateInput, DevComponents.DotNetBar.Validator.eHighlightColor.Red );
    			this.DateInput.Focus( );
    			return;
    		}

    		if (this.ThirdTextBox.Text.Trim( ) == "")
    		{
    			this.highlighter1.SetHighlightColor( this.ThirdTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red );
    			this.ThirdTextBox.Focus( );
    			return;
    		}
    
    		// Enregistrement des informations du client grâce à la carte
    		classGarvenex.memberForm.ResultCode = classGarvenex.FindMemberByIdentity( this.FirstTextBox.Text, this.SecondTextBox.Text, this.DateInput.Value.ToString( "yyyyMMdd" ), this.ThirdTextBox.Text );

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
    		// so this branch runs when the reply ends with "DEJAVALIDE" or when the e-mail box is
    		// checked.
    		if ((classGarvenex.memberForm.ResultCode.EndsWith( "DEJAVALIDE" )) || ((classGarvenex.memberForm.ResultCode != "") && (classGarvenex.memberForm.ResultCode.StartsWith( "XXXX" ) == false) && (this.chkSendmailToCustomer.Checked == true)))
    		{
    			classGarvenex.memberForm.ResultCode = "";
    
    			string _codeEmployeGarvenex = LanguageSelector.SelectLanguage( MercatorUi.Globals.Langue, this.classGarvenex );
    
    			// An empty code aborts without closing the form, leaving ResultCode empty from the
    			// reset above.
    			if (_codeEmployeGarvenex == "")
    			    return;
    				
    			// Sends the same four fields, with the date again as yyyyMMdd text, plus the code
    			// just obtained.
    			classGarvenex.memberForm.ResultCode = classGarvenex.FindMemberByIdentityAndCard( this.FirstTextBox.Text, this.SecondTextBox.Text, this.DateInput.Value.ToString( "yyyyMMdd" ), this.ThirdTextBox.Text, _codeEmployeGarvenex );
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
			this.lblFirst = new MercatorUi._BaseClasses.MercatorLabelX();
			this.lblSecond = new MercatorUi._BaseClasses.MercatorLabelX();
			this.lblDate = new MercatorUi._BaseClasses.MercatorLabelX();
			this.lblThird = new MercatorUi._BaseClasses.MercatorLabelX();
			this.FirstTextBox = new TextBox();
			this.SecondTextBox = new TextBox();
			this.DateInput = new MercatorUi._BaseClasses.MercatorDateTimeInput();
			this.ThirdTextBox = new TextBox();
			this.chkSendmailToCustomer = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.buttonPanel = new MercatorUi.BoutonsPro.BleuPro();
			this.btnAppuisRecharger = new MercatorUi.BoutonsPro.ButtonXPro();
			this.btnAnnuler = new MercatorUi.BoutonsPro.ButtonXPro();
			this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
			((ISupportInitialize)this.DateInput).BeginInit();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFirst
			// 
			this.lblFirst.BackgroundStyle.Class = "";
			this.lblFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblFirst.Location = new Point(-3, 49);
			this.lblFirst.Name = ResourceStringTable.ReadPackedString(1);
			this.lblFirst.Size = new Size(93, 15);
			this.lblFirst.TabIndex = 0;
			this.lblFirst.Text = ResourceStringTable.ReadPackedString(18);
			this.lblFirst.Text0 = "";
			this.lblFirst.TextAlignment = StringAlignment.Far;
			this.lblFirst.TextE = ResourceStringTable.ReadPackedString(29);
			this.lblFirst.TextN = ResourceStringTable.ReadPackedString(42);
			// 
			// lblSecond
			// 
			this.lblSecond.BackgroundStyle.Class = "";
			this.lblSecond.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSecond.Location = new Point(-3, 83);
			this.lblSecond.Name = ResourceStringTable.ReadPackedString(55);
			this.lblSecond.Size = new Size(93, 15);
			this.lblSecond.TabIndex = 2;
			this.lblSecond.Text = ResourceStringTable.ReadPackedString(78);
			this.lblSecond.Text0 = "";
			this.lblSecond.TextAlignment = StringAlignment.Far;
			this.lblSecond.TextE = ResourceStringTable.ReadPackedString(95);
			this.lblSecond.TextN = ResourceStringTable.ReadPackedString(114);
			// 
			// lblDate
			// 
			this.lblDate.BackgroundStyle.Class = "";
			this.lblDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDate.Location = new Point(-3, 116);
			this.lblDate.Name = ResourceStringTable.ReadPackedString(135);
			this.lblDate.Size = new Size(93, 15);
			this.lblDate.TabIndex = 4;
			this.lblDate.Text = ResourceStringTable.ReadPackedString(164);
			this.lblDate.Text0 = "";
			this.lblDate.TextAlignment = StringAlignment.Far;
			this.lblDate.TextE = ResourceStringTable.ReadPackedString(197);
			this.lblDate.TextN = ResourceStringTable.ReadPackedString(228);
			// 
			// lblThird
			// 
			this.lblThird.BackgroundStyle.Class = "";
			this.lblThird.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblThird.Location = new Point(-3, 151);
			this.lblThird.Name = ResourceStringTable.ReadPackedString(11024);
			this.lblThird.Size = new Size(93, 15);
			this.lblThird.TabIndex = 6;
			this.lblThird.Text = ResourceStringTable.ReadPackedString(11055);
			this.lblThird.Text0 = "";
			this.lblThird.TextAlignment = StringAlignment.Far;
			this.lblThird.TextE = ResourceStringTable.ReadPackedString(11082);
			this.lblThird.TextN = ResourceStringTable.ReadPackedString(11109);
			// 
			// FirstTextBox
			// 
			this.FirstTextBox.Location = new Point(117, 47);
			this.FirstTextBox.Name = ResourceStringTable.ReadPackedString(411);
			this.FirstTextBox.Size = new Size(280, 20);
			this.FirstTextBox.TabIndex = 1;
			this.FirstTextBox.Leave += new EventHandler(this.txtChampVide_Leave);
			// 
			// SecondTextBox
			// 
			this.SecondTextBox.Location = new Point(117, 81);
			this.SecondTextBox.Name = ResourceStringTable.ReadPackedString(434);
			this.SecondTextBox.Size = new Size(280, 20);
			this.SecondTextBox.TabIndex = 3;
			this.SecondTextBox.Leave += new EventHandler(this.txtChampVide_Leave);
			// 
			// DateInput
			// 
			this.DateInput.BackgroundStyle.Class = ResourceStringTable.ReadPackedString(463);
			this.DateInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.DateInput.ButtonDropDown.Visible = true;
			this.DateInput.CustomFormat = ResourceStringTable.ReadPackedString(510);
			this.DateInput.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			this.DateInput.Location = new Point(117, 116);
			this.DateInput.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
			this.DateInput.MonthCalendar.BackgroundStyle.BackColor = SystemColors.Window;
			this.DateInput.MonthCalendar.BackgroundStyle.Class = "";
			this.DateInput.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.DateInput.MonthCalendar.CommandsBackgroundStyle.Class = "";
			this.DateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.DateInput.MonthCalendar.DisplayMonth = new DateTime(2010, 10, 1, 0, 0, 0, 0);
			this.DateInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			this.DateInput.MonthCalendar.MarkedDates = new DateTime[0];
			this.DateInput.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
			this.DateInput.MonthCalendar.NavigationBackgroundStyle.Class = "";
			this.DateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.DateInput.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
			this.DateInput.Name = ResourceStringTable.ReadPackedString(531);
			this.DateInput.Size = new Size(101, 20);
			this.DateInput.TabIndex = 5;
			this.DateInput.Leave += new EventHandler(this.txtChampVide_Leave);
			// 
			// ThirdTextBox
			// 
			this.ThirdTextBox.Location = new Point(117, 151);
			this.ThirdTextBox.Name = ResourceStringTable.ReadPackedString(562);
			this.ThirdTextBox.Size = new Size(101, 20);
			this.ThirdTextBox.TabIndex = 7;
			this.ThirdTextBox.Leave += new EventHandler(this.txtChampVide_Leave);
			// 
			// chkSendmailToCustomer
			// 
			this.chkSendmailToCustomer.BackgroundStyle.Class = "";
			this.chkSendmailToCustomer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkSendmailToCustomer.Location = new Point(121, 237);
			this.chkSendmailToCustomer.Name = ResourceStringTable.ReadPackedString(11132);
			this.chkSendmailToCustomer.Size = new Size(181, 23);
			this.chkSendmailToCustomer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkSendmailToCustomer.TabIndex = 8;
			this.chkSendmailToCustomer.Text = ResourceStringTable.ReadPackedString(11167);
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.btnAppuisRecharger);
			this.buttonPanel.Controls.Add(this.btnAnnuler);
			this.buttonPanel.Dock = DockStyle.Bottom;
			this.buttonPanel.Location = new Point(0, 357);
			this.buttonPanel.Name = ResourceStringTable.ReadPackedString(1419);
			this.buttonPanel.PrefUserName = null;
			this.buttonPanel.Size = new Size(472, 58);
			this.buttonPanel.TabIndex = 9;
			// 
			// btnAppuisRecharger
			// 
			this.btnAppuisRecharger.AccessibleRole = AccessibleRole.PushButton;
			this.btnAppuisRecharger.Font = new Font(ResourceStringTable.ReadPackedString(1436), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnAppuisRecharger.Image = ImageResources.user_search;
			this.btnAppuisRecharger.Location = new Point(258, 5);
			this.btnAppuisRecharger.Name = ResourceStringTable.ReadPackedString(11188);
			this.btnAppuisRecharger.Size = new Size(120, 48);
			this.btnAppuisRecharger.SubItemsExpandWidth = 16;
			this.btnAppuisRecharger.TabIndex = 1;
			this.btnAppuisRecharger.Text = ResourceStringTable.ReadPackedString(11217);
			this.btnAppuisRecharger.TextE = ResourceStringTable.ReadPackedString(11234);
			this.btnAppuisRecharger.TextN = ResourceStringTable.ReadPackedString(11247);
			this.btnAppuisRecharger.ClickInButton += new MercatorUi.BoutonsPro.ButtonXPro.ClickInButtonHandler(this.btnAppuisRechargerClick);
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
			this.Controls.Add(this.chkSendmailToCustomer);
			this.Controls.Add(this.ThirdTextBox);
			this.Controls.Add(this.DateInput);
			this.Controls.Add(this.SecondTextBox);
			this.Controls.Add(this.FirstTextBox);
			this.Controls.Add(this.lblThird);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblSecond);
			this.Controls.Add(this.lblFirst);
			this.DoubleBuffered = true;
			this.Name = ResourceStringTable.ReadPackedString(11264);
			this.Size = new Size(472, 415);
			((ISupportInitialize)this.DateInput).EndInit();
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
	#pragma warning restore 0108
}
