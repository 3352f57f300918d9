/*
 * Builds a fixed-size, centred wizard dialog with a top banner image and Back, Next, Cancel and
 * Finish buttons, which derived forms inherit.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SlideStudio
{
	public class WizardBaseForm : System.Windows.Forms.Form 
	{
		private System.Windows.Forms.PictureBox pictureBoxTTLogo;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// In a modal dialog, each button closes the form with its own DialogResult: Next gives
		/// Yes, Back No, Cancel Cancel and Finish Retry.
		/// </summary>
		protected System.Windows.Forms.Button buttonNext;
		protected System.Windows.Forms.Button buttonBack;
		protected System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.Button buttonFinish;

		public WizardBaseForm() {
			InitializeComponent();
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardBaseForm));
			this.pictureBoxTTLogo = new System.Windows.Forms.PictureBox();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonFinish = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBoxTTLogo
			// 
			this.pictureBoxTTLogo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBoxTTLogo.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxTTLogo.Image")));
			this.pictureBoxTTLogo.Name = "pictureBoxTTLogo";
			this.pictureBoxTTLogo.Size = new System.Drawing.Size(352, 48);
			this.pictureBoxTTLogo.TabIndex = 9;
			this.pictureBoxTTLogo.TabStop = false;
			// 
			// buttonNext
			// 
			this.buttonNext.BackColor = System.Drawing.SystemColors.Control;
			this.buttonNext.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonNext.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonNext.Location = new System.Drawing.Point(192, 360);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.TabIndex = 10;
			this.buttonNext.Text = "Next";
			// 
			// buttonBack
			// 
			this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
			this.buttonBack.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonBack.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonBack.Location = new System.Drawing.Point(112, 360);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.TabIndex = 11;
			this.buttonBack.Text = "Back";
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonCancel.Location = new System.Drawing.Point(32, 360);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonFinish
			// 
			this.buttonFinish.BackColor = System.Drawing.SystemColors.Control;
			this.buttonFinish.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.buttonFinish.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonFinish.Location = new System.Drawing.Point(272, 360);
			this.buttonFinish.Name = "buttonFinish";
			this.buttonFinish.TabIndex = 13;
			this.buttonFinish.Text = "Finish";
			this.AcceptButton = this.buttonNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(352, 389);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.buttonFinish,
				this.buttonCancel,
				this.buttonBack,
				this.buttonNext,
				this.pictureBoxTTLogo});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "WizardBaseForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SlideStudio Wizard";
			this.ResumeLayout(false);
		}
	}
}
