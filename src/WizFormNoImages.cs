/*
 * Wizard page shown instead of the size page when the gallery has no images. Its Add Images button
 * closes it with OK, and WizardContainer answers that by calling the add-images handler. Any other
 * result ends the wizard.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SlideStudio
{
	/// <summary>
	/// Summary description for WizFormNoImages.
	/// </summary>
	public class WizFormNoImages : WizardBaseForm
	{
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.Button buttonAddImages;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WizFormNoImages()
		{
			InitializeComponent();

			// Back, Next and Finish are all disabled because no earlier page exists and the wizard
			// cannot go on without images.
			this.buttonBack.Enabled = false;
			this.buttonNext.Enabled = false;
			this.buttonFinish.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelTop = new System.Windows.Forms.Label();
            this.buttonAddImages = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonNext
            // 
            this.buttonNext.Visible = true;
            // 
            // buttonBack
            // 
            this.buttonBack.Visible = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Visible = true;
            // 
            // buttonFinish
            // 
            this.buttonFinish.Visible = true;
            // 
            // labelTop
            // 
            this.labelTop.Location = new System.Drawing.Point(8, 64);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(280, 32);
            this.labelTop.TabIndex = 13;
            this.labelTop.Text = "Sorry you have no Images in your SlideStudio Gallery. Use the Add Images button t" +
                "o populate SlideStudio.";
            // 
            // buttonAddImages
            // 
            this.buttonAddImages.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAddImages.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAddImages.Location = new System.Drawing.Point(8, 104);
            this.buttonAddImages.Name = "buttonAddImages";
            this.buttonAddImages.Size = new System.Drawing.Size(128, 23);
            this.buttonAddImages.TabIndex = 14;
            this.buttonAddImages.Text = "Add Images ...";
            // 
            // WizFormNoImages
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(352, 389);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.buttonFinish,
                                                                           this.buttonCancel,
                                                                           this.buttonBack,
                                                                           this.buttonNext,
                                                                           this.buttonAddImages,
                                                                           this.labelTop});
            this.Name = "WizFormNoImages";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
	}
}
