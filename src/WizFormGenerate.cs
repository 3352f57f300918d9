/*
 * Shows the last wizard page, which only says that generation can start. WizardContainer reads its
 * dialog result: No goes back to the template page and Retry starts generating.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SlideStudio
{
	/// <summary>
	/// Summary description for WizFormGenerate.
	/// </summary>
	public class WizFormGenerate : WizardBaseForm
	{
		private System.Windows.Forms.Label labelTop;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WizFormGenerate()
		{
			InitializeComponent();

			// No page follows this one, so Next stays disabled.
			this.buttonNext.Enabled = false;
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
            this.labelTop.Location = new System.Drawing.Point(24, 64);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(312, 72);
            this.labelTop.TabIndex = 14;
            this.labelTop.Text = "SlideStudio is now ready to generate your images and webpages.";
            // 
            // WizFormGenerate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 391);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.buttonFinish,
                                                                           this.buttonCancel,
                                                                           this.buttonNext,
                                                                           this.buttonBack,
                                                                           this.labelTop});
            this.Name = "WizFormGenerate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
	}
}
