/*
 * A fixed dialog that reads one code, trims it and checks it with TTSNVerifier.TestTTSN. An
 * accepted code is written through the gallery window's WriteRegistryValue under the serial-number
 * name from GallerySettings, and the dialog closes with OK. A rejected code only shows an error,
 * so the user can try again; Cancel or Escape closes without storing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SlideStudio
{
	/// <summary>
	/// Asks for the authorization code; only a code that TTSNVerifier accepts is stored.
	/// </summary>
	public class AuthorizationForm : System.Windows.Forms.Form
	{
		private GallerySettings actGallerySettings;
		private System.Windows.Forms.Label labelCode;
		private System.Windows.Forms.TextBox textBoxCode;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;

		public AuthorizationForm(GallerySettings gallerySettings)
		{
			InitializeComponent();
			this.actGallerySettings = gallerySettings;
		}

		private void InitializeComponent()
		{
			this.labelCode = new System.Windows.Forms.Label();
			this.textBoxCode = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCode
			// 
			this.labelCode.Location = new System.Drawing.Point(16, 16);
			this.labelCode.Name = "labelCode";
			this.labelCode.Size = new System.Drawing.Size(288, 16);
			this.labelCode.TabIndex = 0;
			this.labelCode.Text = "Please enter your authorization code:";
			// 
			// textBoxCode
			// 
			this.textBoxCode.Location = new System.Drawing.Point(16, 40);
			this.textBoxCode.Name = "textBoxCode";
			this.textBoxCode.Size = new System.Drawing.Size(288, 20);
			this.textBoxCode.TabIndex = 1;
			this.textBoxCode.Text = "";
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(144, 72);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.HandleOk);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(228, 72);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// AuthorizationForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(320, 106);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCancel,
																		  this.buttonOk,
																		  this.textBoxCode,
																		  this.labelCode});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AuthorizationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Authorization Code";
			this.ResumeLayout(false);
		}

		private void HandleOk(object sender, System.EventArgs e)
		{
			// Surrounding blanks of a pasted code are dropped, and the trimmed text is both tested
			// and stored.
			string code = this.textBoxCode.Text.Trim();
			if (TTSNVerifier.TestTTSN(code))
			{
				this.actGallerySettings.actGalleryForm.WriteRegistryValue(this.actGallerySettings.regKeySerialNumber, code);
				MessageBox.Show("Thank you. SlideStudio is now registered.", "SlideStudio");
				// Setting the result ends ShowDialog; the failure branch leaves it None so the
				// dialog stays open.
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show("The authorization code is not valid.", "SlideStudio", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
