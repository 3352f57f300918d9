/*
 * First wizard page when images exist, where the user picks a target screen size. WizardContainer
 * shows the template page next on a Yes result.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SlideStudio
{
	/// <summary>
	/// Summary description for WizFormSize.
	/// </summary>
	public class WizFormSize : WizardBaseForm
	{
		private System.Windows.Forms.Label labelTop;
		/// <summary>
		/// Public so WizardContainer.SetSize can read them. It starts from the 640 sizes, 110 for
		/// thumbnails and 270 for images, and replaces them only for 800, 1024 or 1280.
		/// </summary>
		public System.Windows.Forms.RadioButton radioButton640;
		public System.Windows.Forms.RadioButton radioButton800;
		public System.Windows.Forms.RadioButton radioButton1024;
		public System.Windows.Forms.RadioButton radioButton1280;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WizFormSize()
		{
			InitializeComponent();

			// Back is disabled because no page comes before this one.
			this.buttonBack.Enabled = false;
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
            this.radioButton640 = new System.Windows.Forms.RadioButton();
            this.radioButton800 = new System.Windows.Forms.RadioButton();
            this.radioButton1024 = new System.Windows.Forms.RadioButton();
            this.radioButton1280 = new System.Windows.Forms.RadioButton();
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
            this.labelTop.Size = new System.Drawing.Size(312, 16);
            this.labelTop.TabIndex = 14;
            this.labelTop.Text = "How bis is the screen of your target audience?";
            // 
            // radioButton640
            // 
            this.radioButton640.Checked = true;
            this.radioButton640.Location = new System.Drawing.Point(24, 96);
            this.radioButton640.Name = "radioButton640";
            this.radioButton640.Size = new System.Drawing.Size(264, 24);
            this.radioButton640.TabIndex = 15;
            this.radioButton640.TabStop = true;
            this.radioButton640.Text = "640 x 400 pixel (14\'  CRT monitor)";
            // 
            // radioButton800
            // 
            this.radioButton800.Location = new System.Drawing.Point(24, 120);
            this.radioButton800.Name = "radioButton800";
            this.radioButton800.Size = new System.Drawing.Size(264, 24);
            this.radioButton800.TabIndex = 16;
            this.radioButton800.Text = "800 x 600 pixel (15\'  CRT monitor)";
            // 
            // radioButton1024
            // 
            this.radioButton1024.Location = new System.Drawing.Point(24, 144);
            this.radioButton1024.Name = "radioButton1024";
            this.radioButton1024.Size = new System.Drawing.Size(264, 24);
            this.radioButton1024.TabIndex = 17;
            this.radioButton1024.Text = "1024 x 768 pixel (17\'  CRT monitor)";
            // 
            // radioButton1280
            // 
            this.radioButton1280.Location = new System.Drawing.Point(24, 168);
            this.radioButton1280.Name = "radioButton1280";
            this.radioButton1280.Size = new System.Drawing.Size(264, 24);
            this.radioButton1280.TabIndex = 18;
            this.radioButton1280.Text = "1280 x 1024 pixel (19\'  CRT monitor)";
            // 
            // WizFormSize
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 391);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.buttonFinish,
                                                                           this.buttonCancel,
                                                                           this.buttonNext,
                                                                           this.radioButton1280,
                                                                           this.radioButton1024,
                                                                           this.radioButton800,
                                                                           this.buttonBack,
                                                                           this.radioButton640,
                                                                           this.labelTop});
            this.Name = "WizFormSize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
	}
}
