/*
 * Lets the user enter a card number by typing it, by reading it through the ClassGarvenex passed
 * in, or by asking Globals.TunnelObject, whose button is hidden unless TunnelEnabled is set. OK
 * keeps the dialog open until the number is accepted, and only then sets SelectedCard and closes.
 * Cancel and Escape clear SelectedCard, so callers can treat an empty string as no card. Enter and
 * Escape reach the same handlers through KeyPress.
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
	internal class CardReaderForm : BaseForm
	{
		private ClassGarvenex classGarvenex;

		internal string SelectedCard = "";

		private System.ComponentModel.IContainer components;

		private DevComponents.DotNetBar.ButtonX xentaButton;

		internal System.Windows.Forms.TextBox CardNumberTextBox;

		private MercatorLabelX cardNumberLabel;

		private System.Windows.Forms.Button cancelButton;

		private System.Windows.Forms.Button okButton;

		private DevComponents.DotNetBar.ButtonX cardReaderButton;

		public CardReaderForm(MercatorApi.ApiLangues langue, ClassGarvenex _classGarvenex)
		{
			this.classGarvenex = _classGarvenex;
			this.InitializeComponent();
			// Only German relabels the field label, while the cancel caption below is set for
			// every language.
			if (langue == ApiLangues.Allemand)
			{
				this.cardNumberLabel.Text = LanguageLabels.Translate(langue, this.cardNumberLabel.Text);
			}
			if (!this.classGarvenex.TunnelEnabled)
			{
				this.xentaButton.Visible = false;
			}
			this.cancelButton.Text = MercatorApi.Api.Iif_langue(langue, 1);
		}

		private void OnXentaButtonClick(object sender, System.EventArgs e)
		{
			// The text box is filled only when the first evaluation returns true; otherwise it
			// keeps what was typed.
			if (Globals.TunnelObject.EvalBool(ResourceStringTable.ReadPackedString(2894)))
			{
				this.CardNumberTextBox.Text = Globals.TunnelObject.EvalString(ResourceStringTable.ReadPackedString(2931));
			}
		}

		private void OnCardReaderButtonClick(object sender, System.EventArgs e)
		{
			this.classGarvenex.ReadCardWithGarvenexReader(this.CardNumberTextBox);
		}

		private void OnOkClick(object sender, System.EventArgs e)
		{
			this.CardNumberTextBox.Text = this.CardNumberTextBox.Text.Trim();
			// The trimmed text is written back first, so the check and SelectedCard both see the
			// same value; empty or rejected input only puts focus back on the box.
			if (this.CardNumberTextBox.Text == "" || !this.classGarvenex.IsGarvenexAcceptedCard(this.CardNumberTextBox.Text))
			{
				this.CardNumberTextBox.Focus();
				return;
			}
			this.SelectedCard = this.CardNumberTextBox.Text;
			base.Close();
		}

		private void OnCancelClick(object sender, System.EventArgs e)
		{
			this.SelectedCard = "";
			base.Close();
		}

		private void CardReaderForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// Null arguments are enough because neither handler reads its sender or event
				// args.
				this.OnOkClick(null, null);
				e.Handled = true;
				return;
			}
			if (e.KeyChar == '\u001b')
			{
				this.OnCancelClick(null, null);
				e.Handled = true;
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

		private void InitializeComponent()
		{
			this.xentaButton = new DevComponents.DotNetBar.ButtonX();
			this.CardNumberTextBox = new System.Windows.Forms.TextBox();
			this.cardNumberLabel = new MercatorLabelX();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cardReaderButton = new DevComponents.DotNetBar.ButtonX();
			base.SuspendLayout();
			this.xentaButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.xentaButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.xentaButton.Image = ImageResources.xenta32;
			this.xentaButton.Location = new System.Drawing.Point(367, 8);
			this.xentaButton.Name = ResourceStringTable.ReadPackedString(1396);
			this.xentaButton.Size = new System.Drawing.Size(48, 48);
			this.xentaButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.xentaButton.TabIndex = 31;
			this.xentaButton.Click += new System.EventHandler(this.OnXentaButtonClick);
			this.CardNumberTextBox.Location = new System.Drawing.Point(136, 24);
			this.CardNumberTextBox.Name = ResourceStringTable.ReadPackedString(597);
			this.CardNumberTextBox.Size = new System.Drawing.Size(217, 20);
			this.CardNumberTextBox.TabIndex = 2;
			this.cardNumberLabel.BackgroundStyle.Class = "";
			this.cardNumberLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cardNumberLabel.Location = new System.Drawing.Point(16, 26);
			this.cardNumberLabel.Name = ResourceStringTable.ReadPackedString(632);
			this.cardNumberLabel.Size = new System.Drawing.Size(93, 15);
			this.cardNumberLabel.TabIndex = 1;
			this.cardNumberLabel.Text = ResourceStringTable.ReadPackedString(659);
			this.cardNumberLabel.Text0 = "";
			this.cardNumberLabel.TextAlignment = System.Drawing.StringAlignment.Far;
			this.cardNumberLabel.TextE = ResourceStringTable.ReadPackedString(692);
			this.cardNumberLabel.TextN = ResourceStringTable.ReadPackedString(723);
			this.cancelButton.Location = new System.Drawing.Point(242, 85);
			this.cancelButton.Name = ResourceStringTable.ReadPackedString(4033);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = ResourceStringTable.ReadPackedString(1586);
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
			this.okButton.Location = new System.Drawing.Point(161, 85);
			this.okButton.Name = ResourceStringTable.ReadPackedString(4046);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = ResourceStringTable.ReadPackedString(4051);
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OnOkClick);
			this.cardReaderButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cardReaderButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.cardReaderButton.Image = ImageResources.smartcard32;
			this.cardReaderButton.Location = new System.Drawing.Point(421, 8);
			this.cardReaderButton.Name = ResourceStringTable.ReadPackedString(1633);
			this.cardReaderButton.Size = new System.Drawing.Size(48, 48);
			this.cardReaderButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cardReaderButton.TabIndex = 32;
			this.cardReaderButton.Click += new System.EventHandler(this.OnCardReaderButtonClick);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(477, 117);
			base.Controls.Add(this.cardReaderButton);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.xentaButton);
			base.Controls.Add(this.CardNumberTextBox);
			base.Controls.Add(this.cardNumberLabel);
			this.DoubleBuffered = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = ResourceStringTable.ReadPackedString(4056);
			base.ShowIcon = false;
			this.Text = ResourceStringTable.ReadPackedString(4079);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CardReaderForm_KeyPress);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
