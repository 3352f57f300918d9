/*
 * Wizard page that asks the user to save the gallery under a name. Its Save button closes the
 * dialog with OK. WizardContainer answers OK by opening the save dialog, and shows this page again
 * until the gallery is saved.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SlideStudio
{
	/// <summary>
	/// Summary description for WizFormName.
	/// </summary>
	public class WizFormName : WizardBaseForm
	{
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Label labelNote;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WizFormName()
		{
			InitializeComponent();

			// Next and Finish are disabled, so moving on goes through Save, and WizardContainer
			// checks that the gallery is saved before the generate page.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelTop = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelNote = new System.Windows.Forms.Label();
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
            this.labelTop.Size = new System.Drawing.Size(304, 24);
            this.labelTop.TabIndex = 14;
            this.labelTop.Text = "Save your SlideStudio gallery to disc and choose a name:";
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new System.Drawing.Point(24, 88);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.TabIndex = 15;
            this.buttonSave.Text = "Save";
            // 
            // labelNote
            // 
            this.labelNote.Location = new System.Drawing.Point(24, 128);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(288, 56);
            this.labelNote.TabIndex = 16;
            this.labelNote.Text = "Note: The Settings of your gallery will be saved in a .ssg file. SlideStudio will" +
                " generate at the same location a folder with that name that will contain all ima" +
                "ges and webpages.";
            // 
            // WizFormName
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 391);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.buttonFinish,
                                                                          this.buttonCancel,
                                                                          this.buttonNext,
                                                                          this.buttonBack,
                                                                          this.labelNote,
                                                                          this.buttonSave,
                                                                          this.labelTop});
            this.Name = "WizFormName";
            this.ResumeLayout(false);

        }
		#endregion
	}
}
