/*
 * Shows a wizard page where the user picks one of seven fixed template names and sees a preview of
 * that template. The constructor disables the Finish button, then checks that every name exists as
 * a subfolder of the template directory from GallerySettings. Only if all seven are found does it
 * fill the combo box and preview the first entry; otherwise it shows a message and the combo box
 * stays empty. FillForm reads the preview texts and pictures from the chosen template's folder,
 * and it runs again whenever the selection changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace SlideStudio
{
	public class WizFormTemplate : WizardBaseForm
	{
		/// <summary>
		/// Holds the template names as strings; each must match a subfolder name of the template
		/// directory exactly.
		/// </summary>
		public ArrayList tmplList;
		// references
		private GallerySettings actGallerySettings;
		private System.Windows.Forms.Label labelTop;
		public System.Windows.Forms.Label detailimgDescLabel;
		public System.Windows.Forms.PictureBox detailimgPicBox;
		public System.Windows.Forms.GroupBox detailimgGroupBox;
		public System.Windows.Forms.GroupBox overviewGroupBox;
		public System.Windows.Forms.Label overviewDescLabel;
		public System.Windows.Forms.PictureBox overviewPicBox;
		public System.Windows.Forms.ComboBox comboBoxTemplate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WizFormTemplate(GallerySettings gs) 
		{
			// set gs, so that the tmpInfForm object can be used
			actGallerySettings = gs;

			//
			// the windows form designer required method
			//
			InitializeComponent();

			// for this dialog we have to handle the buttonbar all by ourself
			buttonFinish.Enabled = false;
			// initiate the template array
			tmplList = new ArrayList();
			tmplList.Add("manhattan");
			tmplList.Add("romance");
			tmplList.Add("safari");
			tmplList.Add("comic");
			tmplList.Add("orange");
			tmplList.Add("blue-icons");
			tmplList.Add("ringbook");

			// check if the templates exist
			if (TemplatesAreAvailable(tmplList))
			{
				IEnumerator enumerator = tmplList.GetEnumerator();
				// The first MoveNext is needed before Current can be read; the do-while then adds
				// that first item before advancing again, so no name is skipped.
				enumerator.MoveNext();
				// fill combobox
				comboBoxTemplate.Text = enumerator.Current.ToString();
				do 
				{
					comboBoxTemplate.Items.Add(enumerator.Current);
				} 
				while(enumerator.MoveNext());
				// select the first template
				comboBoxTemplate.SelectedIndex = 0;
				// display Images and Info of selected template
				FillForm(comboBoxTemplate.SelectedItem.ToString());
			}
			else
			{
				MessageBox.Show("Wizard is unable to continue,\nbecause the standard template files are missing.\nReinstall SlideStudio to fix this problem.");
			}

		}

		/// <summary>
		/// Looks at each file in the template's folder and shows the matching label or picture for
		/// each of the four known preview file names from GallerySettings.
		/// </summary>
		private void FillForm(string tmpl)
		{
			// The previous template's texts and pictures are hidden first, so a file missing from
			// the newly selected template leaves its part of the preview empty.
			detailimgDescLabel.Hide();
			detailimgPicBox.Hide();
			overviewDescLabel.Hide();
			overviewPicBox.Hide();
			string tpDir = actGallerySettings.GetTemplateDirPath() + Path.DirectorySeparatorChar + tmpl;
			try
			{
				// open directory
				DirectoryInfo tmplDir = new DirectoryInfo(tpDir);
				// get tempate files
				FileInfo[] tmplFiles = tmplDir.GetFiles();
				// Loop through all found tmpl files
				foreach(FileInfo tmplFile in tmplFiles)
				{
					// have a look at the document dokumentation description file
					if(tmplFile.Name.ToUpper().Equals(actGallerySettings.defaultDetailDescFile.ToUpper()))
					{
						// fill text box
						detailimgDescLabel.Text = actGallerySettings.actGalleryForm.tmpInfForm.LoadTextFromFile(tmplFile.FullName);
						// show textbox 
						detailimgDescLabel.Show();
					}
					// have a look at the document dokumentation image
					if(tmplFile.Name.Equals(actGallerySettings.defaultDetailImageFile))
					{
						// fill picturebox
						detailimgPicBox.Image=new Bitmap (tmplFile.FullName);
						// show picturebox
						detailimgPicBox.Show();
					}
					// have a look at the document dokumentation description
					if(tmplFile.Name.Equals(actGallerySettings.defaultThumbnailDescFile))
					{
						// fill text box
						overviewDescLabel.Text = actGallerySettings.actGalleryForm.tmpInfForm.LoadTextFromFile(tmplFile.FullName);
						// show textbox 
						overviewDescLabel.Show();
					}
					// have a look at the document dokumentation image
					if(tmplFile.Name.Equals(actGallerySettings.defaultThumbnailImageFile))
					{
						// fill picturebox
						overviewPicBox.Image=new Bitmap (tmplFile.FullName);
						// show picturebox
						overviewPicBox.Show();
					}
				}
			}
			catch
			{
			}

		}

		/// <summary>
		/// Returns true if any entry's Name equals actDir exactly, with case counted. It always
		/// scans the whole array.
		/// </summary>
		private bool IsInDirectoryArray(DirectoryInfo[] tmpDirs, string actDir)
		{
			bool retVal = false;
			foreach(DirectoryInfo actDirInfo in tmpDirs)
			{
				if(actDir==actDirInfo.Name)
					retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Returns true only when every name in the list is found. An empty list gives true, and
		/// any exception while reading the directory, such as a missing template folder, gives
		/// false.
		/// </summary>
		public bool TemplatesAreAvailable(ArrayList tmplList)
		{
			bool retVal = true;
			DirectoryInfo templatesDir = new DirectoryInfo( actGallerySettings.GetTemplateDirPath() );

			try
			{
				DirectoryInfo[] tmpDirs = templatesDir.GetDirectories();
				IEnumerator enumerator = tmplList.GetEnumerator();
				while (enumerator.MoveNext()) 
				{
					if (!IsInDirectoryArray(tmpDirs, enumerator.Current.ToString()))
						retVal = false;
				}
			}
			catch
			{
				retVal = false;
			}	
			return retVal;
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

			#region Vom Windows Form-Designer generierter Code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.labelTop = new System.Windows.Forms.Label();
				this.detailimgDescLabel = new System.Windows.Forms.Label();
				this.detailimgPicBox = new System.Windows.Forms.PictureBox();
				this.detailimgGroupBox = new System.Windows.Forms.GroupBox();
				this.overviewGroupBox = new System.Windows.Forms.GroupBox();
				this.overviewDescLabel = new System.Windows.Forms.Label();
				this.overviewPicBox = new System.Windows.Forms.PictureBox();
				this.comboBoxTemplate = new System.Windows.Forms.ComboBox();
				this.detailimgGroupBox.SuspendLayout();
				this.overviewGroupBox.SuspendLayout();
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
				this.labelTop.Location = new System.Drawing.Point(16, 56);
				this.labelTop.Name = "labelTop";
				this.labelTop.Size = new System.Drawing.Size(288, 24);
				this.labelTop.TabIndex = 14;
				this.labelTop.Text = "Choose a template for your webpage:";
				// 
				// detailimgDescLabel
				// 
				this.detailimgDescLabel.Location = new System.Drawing.Point(144, 16);
				this.detailimgDescLabel.Name = "detailimgDescLabel";
				this.detailimgDescLabel.Size = new System.Drawing.Size(168, 88);
				this.detailimgDescLabel.TabIndex = 16;
				// 
				// detailimgPicBox
				// 
				this.detailimgPicBox.Location = new System.Drawing.Point(32, 136);
				this.detailimgPicBox.Name = "detailimgPicBox";
				this.detailimgPicBox.Size = new System.Drawing.Size(100, 80);
				this.detailimgPicBox.TabIndex = 15;
				this.detailimgPicBox.TabStop = false;
				// 
				// detailimgGroupBox
				// 
				this.detailimgGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.detailimgDescLabel});
				this.detailimgGroupBox.Location = new System.Drawing.Point(16, 112);
				this.detailimgGroupBox.Name = "detailimgGroupBox";
				this.detailimgGroupBox.Size = new System.Drawing.Size(320, 112);
				this.detailimgGroupBox.TabIndex = 17;
				this.detailimgGroupBox.TabStop = false;
				this.detailimgGroupBox.Text = "Detail Pages";
				// 
				// overviewGroupBox
				// 
				this.overviewGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.overviewDescLabel,
																								this.overviewPicBox});
				this.overviewGroupBox.Location = new System.Drawing.Point(16, 232);
				this.overviewGroupBox.Name = "overviewGroupBox";
				this.overviewGroupBox.Size = new System.Drawing.Size(320, 112);
				this.overviewGroupBox.TabIndex = 18;
				this.overviewGroupBox.TabStop = false;
				this.overviewGroupBox.Text = "Overview Pages";
				// 
				// overviewDescLabel
				// 
				this.overviewDescLabel.Location = new System.Drawing.Point(144, 16);
				this.overviewDescLabel.Name = "overviewDescLabel";
				this.overviewDescLabel.Size = new System.Drawing.Size(168, 88);
				this.overviewDescLabel.TabIndex = 3;
				// 
				// overviewPicBox
				// 
				this.overviewPicBox.Location = new System.Drawing.Point(16, 24);
				this.overviewPicBox.Name = "overviewPicBox";
				this.overviewPicBox.Size = new System.Drawing.Size(100, 80);
				this.overviewPicBox.TabIndex = 2;
				this.overviewPicBox.TabStop = false;
				// 
				// comboBoxTemplate
				// 
				this.comboBoxTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxTemplate.Location = new System.Drawing.Point(16, 80);
				this.comboBoxTemplate.Name = "comboBoxTemplate";
				this.comboBoxTemplate.Size = new System.Drawing.Size(168, 21);
				this.comboBoxTemplate.TabIndex = 19;
				this.comboBoxTemplate.SelectedIndexChanged += new System.EventHandler(this.HandleTmplSelect);
				// 
				// WizFormTemplate
				// 
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(354, 391);
				this.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.buttonFinish,
																			  this.buttonCancel,
																			  this.buttonNext,
																			  this.buttonBack,
																			  this.comboBoxTemplate,
																			  this.overviewGroupBox,
																			  this.detailimgPicBox,
																			  this.detailimgGroupBox,
																			  this.labelTop});
				this.Name = "WizFormTemplate";
				this.detailimgGroupBox.ResumeLayout(false);
				this.overviewGroupBox.ResumeLayout(false);
				this.ResumeLayout(false);

			}
			#endregion

		/// <summary>
		/// Runs on each selection change in the combo box and redraws the preview for the newly
		/// chosen template.
		/// </summary>
		private void HandleTmplSelect(object sender, EventArgs e)
		{
			FillForm(comboBoxTemplate.SelectedItem.ToString());
		}
	}
}
