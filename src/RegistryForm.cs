/*
 * Shows a fixed-size dialog for an unregistered copy, giving the evaluation days left and three
 * choices. The caller writes the real count into labelDays, which starts as "30". The buttons
 * reach the main gallery form through the GallerySettings passed in: one starts buying, one hides
 * this dialog and opens the authorization form modally, and one just hides it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SlideStudio
{
	public class RegistryForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The route to the gallery form, used by the enter-code and website handlers.
		/// </summary>
		GallerySettings actGallerySettings;
		private System.Windows.Forms.Label labelUnregistered;
		private System.Windows.Forms.Label labelYouHave;
		/// <summary>
		/// Public so the caller can replace the designer default with the actual remaining days.
		/// </summary>
		public System.Windows.Forms.Label labelDays;
		private System.Windows.Forms.GroupBox groupBoxDays;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.Label labelBuy;
		private System.Windows.Forms.Button buttonVisit;
		private System.Windows.Forms.Button buttonEnter;
		private System.Windows.Forms.Button buttonRemind;
		private System.Windows.Forms.PictureBox pictureBoxTTLogo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RegistryForm(GallerySettings gallerySettings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			actGallerySettings = gallerySettings;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegistryForm));
			this.labelUnregistered = new System.Windows.Forms.Label();
			this.labelYouHave = new System.Windows.Forms.Label();
			this.labelDays = new System.Windows.Forms.Label();
			this.groupBoxDays = new System.Windows.Forms.GroupBox();
			this.labelLeft = new System.Windows.Forms.Label();
			this.labelBuy = new System.Windows.Forms.Label();
			this.buttonVisit = new System.Windows.Forms.Button();
			this.buttonEnter = new System.Windows.Forms.Button();
			this.pictureBoxTTLogo = new System.Windows.Forms.PictureBox();
			this.buttonRemind = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelUnregistered
			// 
			this.labelUnregistered.Location = new System.Drawing.Point(48, 72);
			this.labelUnregistered.Name = "labelUnregistered";
			this.labelUnregistered.Size = new System.Drawing.Size(256, 72);
			this.labelUnregistered.TabIndex = 0;
			this.labelUnregistered.Text = "This is an unregistered copy of SlideStudio. Use of this program should be on a t" +
				"emporary basis (30 days maximum) for evaluation purposes only. If this program is" +
				" to be used for purposes other than evaluation please register this program.";
			// 
			// labelYouHave
			// 
			this.labelYouHave.Location = new System.Drawing.Point(48, 160);
			this.labelYouHave.Name = "labelYouHave";
			this.labelYouHave.Size = new System.Drawing.Size(56, 24);
			this.labelYouHave.TabIndex = 1;
			this.labelYouHave.Text = "You have";
			// 
			// labelDays
			// 
			this.labelDays.BackColor = System.Drawing.Color.White;
			this.labelDays.Location = new System.Drawing.Point(112, 160);
			this.labelDays.Name = "labelDays";
			this.labelDays.Size = new System.Drawing.Size(22, 14);
			this.labelDays.TabIndex = 2;
			this.labelDays.Text = "30";
			// 
			// groupBoxDays
			// 
			this.groupBoxDays.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxDays.Location = new System.Drawing.Point(104, 152);
			this.groupBoxDays.Name = "groupBoxDays";
			this.groupBoxDays.Size = new System.Drawing.Size(32, 24);
			this.groupBoxDays.TabIndex = 3;
			this.groupBoxDays.TabStop = false;
			// 
			// labelLeft
			// 
			this.labelLeft.Location = new System.Drawing.Point(144, 160);
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size(160, 16);
			this.labelLeft.TabIndex = 4;
			this.labelLeft.Text = "days left for evaluation.";
			// 
			// labelBuy
			// 
			this.labelBuy.Location = new System.Drawing.Point(48, 192);
			this.labelBuy.Name = "labelBuy";
			this.labelBuy.Size = new System.Drawing.Size(256, 48);
			this.labelBuy.TabIndex = 5;
			this.labelBuy.Text = "You can buy the SlideStudio registration code from the SlideStudio website (http:" +
				"//www.gallerysoft.example) online using major credit cards.";
			// 
			// buttonVisit
			// 
			this.buttonVisit.BackColor = System.Drawing.SystemColors.Control;
			this.buttonVisit.Location = new System.Drawing.Point(48, 256);
			this.buttonVisit.Name = "buttonVisit";
			this.buttonVisit.Size = new System.Drawing.Size(152, 23);
			this.buttonVisit.TabIndex = 6;
			this.buttonVisit.Text = "Open SlideStudio Website";
			this.buttonVisit.Click += new System.EventHandler(this.HandleOpenWebsite);
			// 
			// buttonEnter
			// 
			this.buttonEnter.BackColor = System.Drawing.SystemColors.Control;
			this.buttonEnter.Location = new System.Drawing.Point(48, 288);
			this.buttonEnter.Name = "buttonEnter";
			this.buttonEnter.Size = new System.Drawing.Size(152, 23);
			this.buttonEnter.TabIndex = 7;
			this.buttonEnter.Text = "Enter Authorization Code";
			this.buttonEnter.Click += new System.EventHandler(this.HandleEnterCode);
			// 
			// pictureBoxTTLogo
			// 
			this.pictureBoxTTLogo.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxTTLogo.Image")));
			this.pictureBoxTTLogo.Name = "pictureBoxTTLogo";
			this.pictureBoxTTLogo.Size = new System.Drawing.Size(320, 48);
			this.pictureBoxTTLogo.TabIndex = 8;
			this.pictureBoxTTLogo.TabStop = false;
			// 
			// buttonRemind
			// 
			this.buttonRemind.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRemind.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonRemind.Location = new System.Drawing.Point(48, 320);
			this.buttonRemind.Name = "buttonRemind";
			this.buttonRemind.Size = new System.Drawing.Size(152, 23);
			this.buttonRemind.TabIndex = 9;
			this.buttonRemind.Text = "Remind Me Later";
			this.buttonRemind.Click += new System.EventHandler(this.HandleRemindMe);
			// 
			// RegistryForm
			// 
			this.AcceptButton = this.buttonEnter;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.buttonRemind;
			this.ClientSize = new System.Drawing.Size(320, 357);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonRemind,
																		  this.pictureBoxTTLogo,
																		  this.buttonEnter,
																		  this.buttonVisit,
																		  this.labelBuy,
																		  this.labelLeft,
																		  this.labelDays,
																		  this.labelYouHave,
																		  this.labelUnregistered,
																		  this.groupBoxDays});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "RegistryForm";
			this.Text = "SlideStudio";
			this.ResumeLayout(false);

		}

		private void HandleRemindMe(object sender, System.EventArgs e)
		{
			// This is the CancelButton, so pressing Escape also ends up here.
			this.Hide();
		}

		private void HandleEnterCode(object sender, System.EventArgs e)
		{
			// Hiding first leaves only the modal authorization form on screen while it runs.
			this.Hide();
			actGallerySettings.actGalleryForm.authForm.ShowDialog();
		}

		private void HandleOpenWebsite(object sender, System.EventArgs e)
		{
			actGallerySettings.actGalleryForm.HandleBuy(sender, e);
		}
	}
}
