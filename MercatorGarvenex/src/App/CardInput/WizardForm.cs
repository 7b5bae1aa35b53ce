/*
 * A three-step dialog that stacks three panels at the same spot and shows one at a time. Each
 * panel gets the same ClassGarvenex object. The ActiveStep setter is the only place that switches
 * panels: it hides the current one, shows the new one and sets the title. When the form closes, it
 * may fill two placeholders in Script with the first panel's email and card number and run the
 * result through Globals.TunnelObject. Escape on the second and third steps goes to those panels'
 * cancel handlers.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MercatorApi;
using MercatorUi;
using MercatorUi._BaseClasses;
using DialogResult = System.Windows.Forms.DialogResult;
using UserControl = System.Windows.Forms.UserControl;
using MercatorGarvenex;
using System.Drawing;

namespace App.CardInput
{
	internal class WizardForm : BaseForm
	{
		/// <summary>
		/// None is the enum's zero value and so the starting value of activeStep. Because of that,
		/// the first assignment in the constructor has no panel to hide.
		/// </summary>
		internal enum ActiveUserControl
		{
			None,
			GetMember1,
			GetMember2,
			GetMember3
		}

		/// <summary>
		/// The same instance is passed to all three panels. FormClosing also uses it to check the
		/// card number.
		/// </summary>
		private ClassGarvenex classGarvenex;

		/// <summary>
		/// A non-empty value is one of the three conditions that let FormClosing run Script.
		/// </summary>
		internal string ResultCode;

		internal string OwnerName;

		internal string OwnerAddress;

		internal string City;

		internal string PostalCode;

		internal string Phone;

		internal string Email;

		internal string Reference;

		internal string Notes;

		internal string Title;

		internal string Description;

		internal string Barcode;

		/// <summary>
		/// Holds the command text whose placeholders are filled on closing. If it is empty or only
		/// whitespace, no command runs.
		/// </summary>
		internal string Script;

		internal CardEntryPanel FirstStep;

		internal CustomerSearchPanel SecondStep;

		internal GarvenexRegistrationControl ThirdStep;

		private ActiveUserControl activeStep;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only the first step assigns CancelButton, so Escape there goes through that button.
		/// Leaving any step clears CancelButton, and the second and third steps handle Escape in
		/// WizardForm_KeyPress instead. Setting None hides the current panel, shows nothing and
		/// leaves the title unchanged.
		/// </summary>
		internal ActiveUserControl ActiveStep
		{
			get
			{
				return this.activeStep;
			}
			set
			{
				if (this.activeStep == ActiveUserControl.GetMember1)
				{
					this.FirstStep.Visible = false;
					base.CancelButton = null;
				}
				else if (this.activeStep == ActiveUserControl.GetMember2)
				{
					this.SecondStep.Visible = false;
					base.CancelButton = null;
				}
				else if (this.activeStep == ActiveUserControl.GetMember3)
				{
					this.ThirdStep.Visible = false;
					base.CancelButton = null;
				}
				// The old value has to be read before this overwrite, because it decides which
				// panel to hide.
				this.activeStep = value;
				if (this.activeStep == ActiveUserControl.GetMember1)
				{
					this.FirstStep.Visible = true;
					base.CancelButton = this.FirstStep.cancelButton;
					// Steps one and two use the same three title strings and step three uses
					// another set. Translate picks among them by Globals.Langue.
					this.Text = LanguageLabels.Translate(Globals.Langue, ResourceStringTable.ReadPackedString(12188), ResourceStringTable.ReadPackedString(12233), ResourceStringTable.ReadPackedString(12276));
					return;
				}
				if (this.activeStep == ActiveUserControl.GetMember2)
				{
					this.SecondStep.Visible = true;
					this.Text = LanguageLabels.Translate(Globals.Langue, ResourceStringTable.ReadPackedString(12188), ResourceStringTable.ReadPackedString(12233), ResourceStringTable.ReadPackedString(12276));
					return;
				}
				if (this.activeStep == ActiveUserControl.GetMember3)
				{
					this.ThirdStep.Visible = true;
					this.Text = LanguageLabels.Translate(Globals.Langue, ResourceStringTable.ReadPackedString(12327), ResourceStringTable.ReadPackedString(12372), ResourceStringTable.ReadPackedString(12413));
				}
			}
		}

		/// <summary>
		/// Every string starts as "" rather than null, so the comparisons and Trim calls in
		/// FormClosing don't fail on a form that was closed without any input.
		/// </summary>
		public WizardForm(ClassGarvenex _classGarvenex)
		{
			this.ResultCode = "";
			this.OwnerName = "";
			this.OwnerAddress = "";
			this.City = "";
			this.PostalCode = "";
			this.Phone = "";
			this.Email = "";
			this.Reference = "";
			this.Notes = "";
			this.Title = "";
			this.Description = "";
			this.Barcode = "";
			this.Script = "";
			this.classGarvenex = _classGarvenex;
			this.InitializeComponent();
			this.FirstStep = new CardEntryPanel(_classGarvenex);
			this.SecondStep = new CustomerSearchPanel(_classGarvenex);
			this.ThirdStep = new GarvenexRegistrationControl(_classGarvenex);
			this.FirstStep.Name = ResourceStringTable.ReadPackedString(12489);
			this.SecondStep.Name = ResourceStringTable.ReadPackedString(12532);
			this.ThirdStep.Name = ResourceStringTable.ReadPackedString(12575);
			this.FirstStep.Location = new System.Drawing.Point(0, 0);
			this.SecondStep.Location = new System.Drawing.Point(0, 0);
			this.ThirdStep.Location = new System.Drawing.Point(0, 0);
			this.FirstStep.Visible = false;
			this.SecondStep.Visible = false;
			this.ThirdStep.Visible = false;
			// Each panel's language is set before it is added to the form.
			global::MercatorUi.PublicTools.set_langue(Globals.Langue, this.FirstStep);
			global::MercatorUi.PublicTools.set_langue(Globals.Langue, this.SecondStep);
			global::MercatorUi.PublicTools.set_langue(Globals.Langue, this.ThirdStep);
			base.Controls.Add(this.FirstStep);
			base.Controls.Add(this.SecondStep);
			base.Controls.Add(this.ThirdStep);
			// This runs last because the setter reads FirstStep, which must already exist.
			this.ActiveStep = ActiveUserControl.GetMember1;
		}

		/// <summary>
		/// All three conditions must hold: ResultCode is non-empty, the tunnel object exists, and
		/// Script is not blank. The card placeholder gets the trimmed card text only if
		/// IsGarvenexEan accepts it, otherwise "". For example, an unaccepted card number still
		/// sends the command, with the email filled in and the card placeholder empty.
		/// </summary>
		private void WizardForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (this.ResultCode != "" && Globals.TunnelObject != null && this.Script.Trim() != "")
			{
				// Iif returns an object, so ToString is needed before the value can go into
				// Replace.
				string cmd = this.Script.Replace(ResourceStringTable.ReadPackedString(6821), this.FirstStep.emailTextBox.Text.Trim()).Replace(ResourceStringTable.ReadPackedString(6836), MercatorApi.Api.Iif(this.classGarvenex.IsGarvenexEan(this.FirstStep.cardTextBox.Text.Trim(), false), this.FirstStep.cardTextBox.Text.Trim(), "").ToString());
				Globals.TunnelObject.DoCmd(cmd);
			}
		}

		private void WizardForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\u001b')
			{
				if (this.ActiveStep == ActiveUserControl.GetMember2)
				{
					this.SecondStep.OnCancelClick(null, null);
					e.Handled = true;
					return;
				}
				if (this.ActiveStep == ActiveUserControl.GetMember3)
				{
					this.ThirdStep.buttonCancel_ClickInButton(null, null);
					e.Handled = true;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets a fixed, non-resizable 472×415 client area with no minimise or maximise boxes. It
		/// also wires up the KeyPress and FormClosing handlers that the rest of the class depends
		/// on.
		/// </summary>
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(472, 415);
			this.DoubleBuffered = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = ResourceStringTable.ReadPackedString(12462);
			this.Text = ResourceStringTable.ReadPackedString(12276);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WizardForm_KeyPress);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardForm_FormClosing);
			base.ResumeLayout(false);
		}
	}
}
