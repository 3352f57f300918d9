/*
 * Lets the user pick a template folder from the subfolders of the template root, previews that
 * folder's detail and overview page templates, and applies the choice to the shared
 * GallerySettings and its main GalleryForm. Each list selection runs UpdateForm, which parses the
 * folder's template files into the settings' tmpDetailTemp and tmpThumbnailsTemp and shows which
 * colour variables, images and descriptions they carry. The CopyTmpTemp methods then move those
 * tmp values, and this dialog's visibility state, into the final settings and the main form.
 * prefCallFlag switches Select and Cancel between that full apply and only reporting the chosen
 * name to the preferences form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace SlideStudio
{
	public class TemplateInfoForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared settings object: this dialog writes both its tmp and its final template fields,
		/// and reaches the main form through its actGalleryForm.
		/// </summary>
		private GallerySettings actGallerySettings;
		private System.Windows.Forms.ListBox listBoxTemplates;
		private System.Windows.Forms.Label labelTemplates;
		public System.Windows.Forms.PictureBox detailimgPicBox;
		public System.Windows.Forms.GroupBox detailimgGroupBox;
		public System.Windows.Forms.Label detailimgSupportLabel;
		public System.Windows.Forms.Label detailimgBGColor;
		public System.Windows.Forms.Label detailimgTextColorLabel;
		public System.Windows.Forms.Label detailimgLinkColorLabel;
		public System.Windows.Forms.Label detailimgVLinkColorLabel;
		public System.Windows.Forms.Label detailimgALinkColorLabel;
		public System.Windows.Forms.PictureBox overviewPicBox;
		public System.Windows.Forms.Label overviewALinkColorLabel;
		public System.Windows.Forms.Label overviewVLinkColorLabel;
		public System.Windows.Forms.Label overviewLinkColorLabel;
		public System.Windows.Forms.Label overviewTextColorLabel;
		public System.Windows.Forms.Label overviewBGColorLabel;
		public System.Windows.Forms.Label overviewSupportLabel;
		private System.Windows.Forms.Button selectButton;
		private System.Windows.Forms.Button cancelButton;
		public System.Windows.Forms.Label overviewDescLabel;
		public System.Windows.Forms.Label detailimgDescLabel;
		public System.Windows.Forms.GroupBox overviewGroupBox;

		public System.Windows.Forms.Label detailimgBGColorLabel;
		
		/// <summary>
		/// Subfolders of the template root, in the same order as the listBoxTemplates items, so an
		/// index into this array is also a list index. It stays null if the constructor's folder
		/// check fails or the listing throws.
		/// </summary>
		private DirectoryInfo[] tmpDirs;
		/// <summary>
		/// When set, Select and Cancel only hide the dialog (Select also reports the name to the
		/// preferences form) instead of applying the template. Each button clears it again, because
		/// the dialog is hidden and reused rather than closed.
		/// </summary>
		private bool prefCallFlag;

		private System.ComponentModel.Container components = null;

		public TemplateInfoForm(GallerySettings gallerySettings)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			actGallerySettings = gallerySettings;
			prefCallFlag = false;

			// Without a usable template folder, the list stays empty and nothing below runs.
			if (gallerySettings.actGalleryForm.CheckTemplateFolder())
			{
				DirectoryInfo tmpDir = new DirectoryInfo(actGallerySettings.GetTemplateDirPath());
				EmptyForm();
			
				// Any exception here is swallowed, so the list stays filled only as far as it got.
				try
				{
					tmpDirs = tmpDir.GetDirectories();
					foreach(DirectoryInfo subdir in tmpDirs)
						listBoxTemplates.Items.Add(subdir.Name);
				
					// select active template
					SelectTemplateDir();
					// load template details and preview
					UpdateForm(true);
					// update temporary settings
					CopyTmpTempFilesToFinal();	
					// Together with the line above, this makes the startup template final and
					// copies its images and descriptions to the main form. UpdateForm(true) has
					// already set the main form's visibility and colours.
					CopyTmpTempUIContentToFinal();
				}
				catch {}
			}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.detailimgSupportLabel = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.overviewLinkColorLabel = new System.Windows.Forms.Label();
			this.overviewSupportLabel = new System.Windows.Forms.Label();
			this.detailimgVLinkColorLabel = new System.Windows.Forms.Label();
			this.detailimgGroupBox = new System.Windows.Forms.GroupBox();
			this.detailimgALinkColorLabel = new System.Windows.Forms.Label();
			this.detailimgLinkColorLabel = new System.Windows.Forms.Label();
			this.detailimgTextColorLabel = new System.Windows.Forms.Label();
			this.detailimgBGColorLabel = new System.Windows.Forms.Label();
			this.detailimgDescLabel = new System.Windows.Forms.Label();
			this.detailimgPicBox = new System.Windows.Forms.PictureBox();
			this.overviewPicBox = new System.Windows.Forms.PictureBox();
			this.overviewDescLabel = new System.Windows.Forms.Label();
			this.selectButton = new System.Windows.Forms.Button();
			this.listBoxTemplates = new System.Windows.Forms.ListBox();
			this.overviewTextColorLabel = new System.Windows.Forms.Label();
			this.labelTemplates = new System.Windows.Forms.Label();
			this.overviewVLinkColorLabel = new System.Windows.Forms.Label();
			this.overviewBGColorLabel = new System.Windows.Forms.Label();
			this.overviewGroupBox = new System.Windows.Forms.GroupBox();
			this.overviewALinkColorLabel = new System.Windows.Forms.Label();
			this.detailimgGroupBox.SuspendLayout();
			this.overviewGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// detailimgSupportLabel
			// 
			this.detailimgSupportLabel.Font = new System.Drawing.Font("Arial", 8);
			this.detailimgSupportLabel.Location = new System.Drawing.Point(128, 16);
			this.detailimgSupportLabel.Name = "detailimgSupportLabel";
			this.detailimgSupportLabel.Size = new System.Drawing.Size(96, 16);
			this.detailimgSupportLabel.TabIndex = 0;
			this.detailimgSupportLabel.Text = "Supports:";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(296, 392);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new EventHandler(HandleCancelButton);
			// 
			// overviewLinkColorLabel
			// 
			this.overviewLinkColorLabel.Location = new System.Drawing.Point(128, 64);
			this.overviewLinkColorLabel.Name = "overviewLinkColorLabel";
			this.overviewLinkColorLabel.Size = new System.Drawing.Size(96, 16);
			this.overviewLinkColorLabel.TabIndex = 0;
			this.overviewLinkColorLabel.Text = "Link Color";
			// 
			// overviewSupportLabel
			// 
			this.overviewSupportLabel.Font = new System.Drawing.Font("Arial", 8);
			this.overviewSupportLabel.Location = new System.Drawing.Point(128, 16);
			this.overviewSupportLabel.Name = "overviewSupportLabel";
			this.overviewSupportLabel.Size = new System.Drawing.Size(96, 16);
			this.overviewSupportLabel.TabIndex = 0;
			this.overviewSupportLabel.Text = "Supports:";
			// 
			// detailimgVLinkColorLabel
			// 
			this.detailimgVLinkColorLabel.Location = new System.Drawing.Point(128, 80);
			this.detailimgVLinkColorLabel.Name = "detailimgVLinkColorLabel";
			this.detailimgVLinkColorLabel.Size = new System.Drawing.Size(96, 16);
			this.detailimgVLinkColorLabel.TabIndex = 0;
			this.detailimgVLinkColorLabel.Text = "Visited Link Color";
			// 
			// detailimgGroupBox
			// 
			this.detailimgGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.detailimgALinkColorLabel,
																							 this.detailimgVLinkColorLabel,
																							 this.detailimgLinkColorLabel,
																							 this.detailimgTextColorLabel,
																							 this.detailimgBGColorLabel,
																							 this.detailimgSupportLabel});
			this.detailimgGroupBox.Location = new System.Drawing.Point(136, 16);
			this.detailimgGroupBox.Name = "detailimgGroupBox";
			this.detailimgGroupBox.Size = new System.Drawing.Size(232, 176);
			this.detailimgGroupBox.TabIndex = 4;
			this.detailimgGroupBox.TabStop = false;
			this.detailimgGroupBox.Text = "Detail Pages";
			// 
			// detailimgALinkColorLabel
			// 
			this.detailimgALinkColorLabel.Location = new System.Drawing.Point(128, 96);
			this.detailimgALinkColorLabel.Name = "detailimgALinkColorLabel";
			this.detailimgALinkColorLabel.Size = new System.Drawing.Size(96, 16);
			this.detailimgALinkColorLabel.TabIndex = 0;
			this.detailimgALinkColorLabel.Text = "Active Link Color";
			// 
			// detailimgLinkColorLabel
			// 
			this.detailimgLinkColorLabel.Location = new System.Drawing.Point(128, 64);
			this.detailimgLinkColorLabel.Name = "detailimgLinkColorLabel";
			this.detailimgLinkColorLabel.Size = new System.Drawing.Size(96, 16);
			this.detailimgLinkColorLabel.TabIndex = 0;
			this.detailimgLinkColorLabel.Text = "Link Color";
			// 
			// detailimgTextColorLabel
			// 
			this.detailimgTextColorLabel.Location = new System.Drawing.Point(128, 48);
			this.detailimgTextColorLabel.Name = "detailimgTextColorLabel";
			this.detailimgTextColorLabel.Size = new System.Drawing.Size(96, 16);
			this.detailimgTextColorLabel.TabIndex = 0;
			this.detailimgTextColorLabel.Text = "Text Color";
			// 
			// detailimgBGColorLabel
			// 
			this.detailimgBGColorLabel.Location = new System.Drawing.Point(128, 32);
			this.detailimgBGColorLabel.Name = "detailimgBGColorLabel";
			this.detailimgBGColorLabel.Size = new System.Drawing.Size(96, 16);
			this.detailimgBGColorLabel.TabIndex = 0;
			this.detailimgBGColorLabel.Text = "Background Color";
			// 
			// detailimgDescLabel
			// 
			this.detailimgDescLabel.Location = new System.Drawing.Point(152, 136);
			this.detailimgDescLabel.Name = "detailimgDescLabel";
			this.detailimgDescLabel.Size = new System.Drawing.Size(208, 48);
			this.detailimgDescLabel.TabIndex = 3;
			// 
			// detailimgPicBox
			// 
			this.detailimgPicBox.Location = new System.Drawing.Point(152, 40);
			this.detailimgPicBox.Name = "detailimgPicBox";
			this.detailimgPicBox.Size = new System.Drawing.Size(100, 80);
			this.detailimgPicBox.TabIndex = 2;
			this.detailimgPicBox.TabStop = false;
			// 
			// overviewPicBox
			// 
			this.overviewPicBox.Location = new System.Drawing.Point(16, 24);
			this.overviewPicBox.Name = "overviewPicBox";
			this.overviewPicBox.Size = new System.Drawing.Size(100, 80);
			this.overviewPicBox.TabIndex = 2;
			this.overviewPicBox.TabStop = false;
			// 
			// overviewDescLabel
			// 
			this.overviewDescLabel.Location = new System.Drawing.Point(8, 120);
			this.overviewDescLabel.Name = "overviewDescLabel";
			this.overviewDescLabel.Size = new System.Drawing.Size(208, 48);
			this.overviewDescLabel.TabIndex = 3;
			// 
			// selectButton
			// 
			this.selectButton.Location = new System.Drawing.Point(208, 392);
			this.selectButton.Name = "selectButton";
			this.selectButton.TabIndex = 5;
			this.selectButton.Text = "Select";
			this.selectButton.Click += new EventHandler(HandleSelectButton);
			// 
			// listBoxTemplates
			// 
			this.listBoxTemplates.Location = new System.Drawing.Point(8, 24);
			this.listBoxTemplates.Name = "listBoxTemplates";
			this.listBoxTemplates.Size = new System.Drawing.Size(120, 342);
			this.listBoxTemplates.TabIndex = 0;
			this.listBoxTemplates.SelectedIndexChanged += new EventHandler(TemplateSelectHandler);
			// 
			// overviewTextColorLabel
			// 
			this.overviewTextColorLabel.Location = new System.Drawing.Point(128, 48);
			this.overviewTextColorLabel.Name = "overviewTextColorLabel";
			this.overviewTextColorLabel.Size = new System.Drawing.Size(96, 16);
			this.overviewTextColorLabel.TabIndex = 0;
			this.overviewTextColorLabel.Text = "Text Color";
			// 
			// labelTemplates
			// 
			this.labelTemplates.Location = new System.Drawing.Point(8, 8);
			this.labelTemplates.Name = "labelTemplates";
			this.labelTemplates.Size = new System.Drawing.Size(100, 16);
			this.labelTemplates.TabIndex = 1;
			this.labelTemplates.Text = "Template";
			// 
			// overviewVLinkColorLabel
			// 
			this.overviewVLinkColorLabel.Location = new System.Drawing.Point(128, 80);
			this.overviewVLinkColorLabel.Name = "overviewVLinkColorLabel";
			this.overviewVLinkColorLabel.Size = new System.Drawing.Size(96, 16);
			this.overviewVLinkColorLabel.TabIndex = 0;
			this.overviewVLinkColorLabel.Text = "Visited Link Color";
			// 
			// overviewBGColorLabel
			// 
			this.overviewBGColorLabel.Location = new System.Drawing.Point(128, 32);
			this.overviewBGColorLabel.Name = "overviewBGColorLabel";
			this.overviewBGColorLabel.Size = new System.Drawing.Size(96, 16);
			this.overviewBGColorLabel.TabIndex = 0;
			this.overviewBGColorLabel.Text = "Background Color";
			// 
			// overviewGroupBox
			// 
			this.overviewGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.overviewDescLabel,
																							this.overviewALinkColorLabel,
																							this.overviewVLinkColorLabel,
																							this.overviewLinkColorLabel,
																							this.overviewTextColorLabel,
																							this.overviewBGColorLabel,
																							this.overviewSupportLabel,
																							this.overviewPicBox});
			this.overviewGroupBox.Location = new System.Drawing.Point(136, 200);
			this.overviewGroupBox.Name = "overviewGroupBox";
			this.overviewGroupBox.Size = new System.Drawing.Size(232, 176);
			this.overviewGroupBox.TabIndex = 4;
			this.overviewGroupBox.TabStop = false;
			this.overviewGroupBox.Text = "Overview Pages";
			// 
			// overviewALinkColorLabel
			// 
			this.overviewALinkColorLabel.Location = new System.Drawing.Point(128, 96);
			this.overviewALinkColorLabel.Name = "overviewALinkColorLabel";
			this.overviewALinkColorLabel.Size = new System.Drawing.Size(96, 16);
			this.overviewALinkColorLabel.TabIndex = 0;
			this.overviewALinkColorLabel.Text = "Active Link Color";
			// 
			// TemplateInfoForm
			// 
			this.AcceptButton = this.selectButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(378, 426);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cancelButton,
																		  this.selectButton,
																		  this.overviewGroupBox,
																		  this.detailimgDescLabel,
																		  this.detailimgPicBox,
																		  this.listBoxTemplates,
																		  this.labelTemplates,
																		  this.detailimgGroupBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TemplateInfoForm";
			this.ShowInTaskbar = false;
			this.Text = "Select Template";
			this.TopMost = true;
			this.detailimgGroupBox.ResumeLayout(false);
			this.overviewGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Marks the next Select or Cancel as coming from the preferences path; see prefCallFlag.
		/// </summary>
		public void SetPrefCallFlag()
		{
			prefCallFlag = true;
		}

		public void ResetPrefCallFlag()
		{
			prefCallFlag = false;
		}

		// Templad Dir has changed to the new value
		public void SelectTemplateDir(String newDir) 
		{
			// The name is stored first, because the parameterless overload selects by matching
			// tmpDirs names against templateDir.
			actGallerySettings.templateDir = newDir;
			SelectTemplateDir();
		}

		// Templad Dir selection was changed
		public void SelectTemplateDir() 
		{
			// i counts in step with the list because both follow tmpDirs order. If no name
			// matches, the current selection is left unchanged.
			int i = 0;
			if (actGallerySettings.actGalleryForm.CheckTemplateFolder())
			{
				foreach(DirectoryInfo d in tmpDirs)
				{
					if (d.Name.Equals(actGallerySettings.templateDir))
					{
						// Assigning SelectedIndex raises SelectedIndexChanged when the index
						// actually changes. That runs TemplateSelectHandler, and so
						// UpdateForm(false), in addition to the direct call below.
						listBoxTemplates.SelectedIndex = i;
						UpdateForm(false);
					}
					i++;
				}
			}
		}

		
		/// <summary>
		/// Resets the preview to a blank state, with both group boxes disabled and every colour
		/// label, image and description hidden, so UpdateForm shows only what the newly scanned
		/// folder provides. It does not touch the main form.
		/// </summary>
		private void EmptyForm()
		{
			detailimgGroupBox.Enabled = false;
			overviewGroupBox.Enabled = false;
			detailimgBGColorLabel.Hide();
			detailimgTextColorLabel.Hide();
			detailimgLinkColorLabel.Hide();
			detailimgVLinkColorLabel.Hide();
			detailimgALinkColorLabel.Hide();
			overviewALinkColorLabel.Hide();
			overviewVLinkColorLabel.Hide();
			overviewLinkColorLabel.Hide();
			overviewTextColorLabel.Hide();
			overviewBGColorLabel.Hide();
					
			detailimgPicBox.Hide();
			detailimgDescLabel.Hide();
			overviewPicBox.Hide();
			overviewDescLabel.Hide();
		}

		
		/// <summary>
		/// Lines are joined with no separator, so a file holding "Blue" and "theme" on two lines
		/// yields "Bluetheme". Any read failure returns an empty string instead of throwing.
		/// </summary>
		public String LoadTextFromFile(String fileName)
		{
			string line;
			string data;
			try
			{
				StreamReader sr = File.OpenText(fileName);
				line = null;
				data = "";
				while ((line = sr.ReadLine()) != null)
					data += line;

				sr.Close();
			}
			catch
			{ data = ""; }

			return data;
		}
		
		
		public String GetSelectedTemplateDirPath()
		{
			// With template root "/T" and selection "Blue" this gives "/T/Blue/", with a
			// trailing separator, unlike GetSelectedResourceDirPath.
			return actGallerySettings.GetTemplateDirPath() + Path.DirectorySeparatorChar + listBoxTemplates.SelectedItem + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Root "/T", selection "Blue" and resource folder "res" give "/T/Blue/res".
		/// CopyResourcesFolder reads its files from this path.
		/// </summary>
		public String GetSelectedResourceDirPath()
		{
			return actGallerySettings.GetTemplateDirPath() 
				+ Path.DirectorySeparatorChar + listBoxTemplates.SelectedItem 
				+ Path.DirectorySeparatorChar + actGallerySettings.templateRessouceFolderName;
		}

		// Copy resources to new folder in current content dir
		public void CopyResourcesFolder()
		{
			string srcFolder = GetSelectedResourceDirPath();
				
			// create resources folder in current content directory if it does not exists yet
			string destFolder = actGallerySettings.actGalleryForm.imgCollection.ResourcesFolderName;

			// A failure to create the destination folder is ignored here.
			try
			{	
				if (!Directory.Exists(destFolder)) 
					Directory.CreateDirectory(destFolder);
			}
			catch{}

			// Only top-level files are copied, not subfolders. Because the whole loop shares one
			// try, an error on one file stops the copy and leaves the earlier files in place.
			try
			{
				DirectoryInfo tmpDir = new DirectoryInfo(srcFolder);
				FileInfo[] tmpFiles = tmpDir.GetFiles();

				// copy all files
				foreach(FileInfo f in tmpFiles)
				{
					// destFolder is joined to the file name with no separator, so
					// ResourcesFolderName must end in one: "res/" plus "a.css" gives "res/a.css".
					// Existing files are overwritten.
					f.CopyTo(destFolder + f.Name, true);
				}
			}
			catch{}
		}
	
		/// <summary>
		/// Rescans the selected template folder and rebuilds the preview. With firstTime true it
		/// also writes straight to the main GalleryForm: the active template label, group
		/// enablement, colour buttons set from the template values, and image and description
		/// visibility. With false only this dialog changes, and the main form waits for
		/// CopyTmpTempToFinal.
		/// </summary>
		public void UpdateForm(bool firstTime)
		{
			EmptyForm();
			GalleryForm gf =  actGallerySettings.actGalleryForm;
			// If nothing is selected, SelectedItem is null and adds nothing to the string, so the
			// template root itself is scanned.
			String tplDirPath = GetSelectedTemplateDirPath();

			if (firstTime)
			{
				gf.activeTemplateLabel.Text = (String) listBoxTemplates.SelectedItem;
			}
		
			// An error anywhere in the scan is swallowed, leaving the preview filled only as far
			// as it got.
			try
			{
				bool foundATemplate = false;
				DirectoryInfo tmpDir = new DirectoryInfo(tplDirPath);
				DirectoryInfo[] subDirs = tmpDir.GetDirectories();
				FileInfo[] tmpFiles = tmpDir.GetFiles();

				// Both tmp templates are cleared before the scan. A folder lacking one of the two
				// template files therefore leaves that one null, which
				// CopyTmpTempUIVisibilityToFinal checks before copying colours.
				actGallerySettings.tmpDetailTemp = null;
				actGallerySettings.tmpThumbnailsTemp = null; 
							
				// Template file names are matched ignoring case, while the description and image
				// file names further down must match exactly.
				foreach(FileInfo f in tmpFiles)
				{	
					// LOAD DETAIL TEMPLATE DEFAULTS
					if (f.Name.ToUpper().Equals(actGallerySettings.defaultDetailTempFile.ToUpper()))
					{
						foundATemplate = true;
						detailimgGroupBox.Enabled = true;
						if (firstTime)
						{
							gf.detailimgGroupBox.Enabled = true;
						}
						actGallerySettings.tmpDetailTemp = new PageComponent(f.FullName);

						// Each colour label is shown only when the template has a variable with
						// that prefix. That label's visibility later also decides whether the
						// matching main-form button is visible.
						if (actGallerySettings.tmpDetailTemp.ExistVarStartingWith("bgcolor"))
						{
							detailimgBGColorLabel.Show();
							if (firstTime) 
							{
								// The colour comes from the first variable with this prefix,
								// converted from its hex text.
								gf.detailimgBGColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("bgcolor"));
								gf.detailimgBGColorButton.Show();
								gf.detailimgBGColorLabel.Show();
							}
						}
						if (actGallerySettings.tmpDetailTemp.ExistVarStartingWith("text"))
						{
							detailimgTextColorLabel.Show();
							if (firstTime) 
							{
								gf.detailimgTextColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("text"));
								gf.detailimgTextColorButton.Show();
								gf.detailimgTextColorLabel.Show();
							}
						}
						if (actGallerySettings.tmpDetailTemp.ExistVarStartingWith("link"))
						{
							detailimgLinkColorLabel.Show();
							if (firstTime) 
							{
								gf.detailimgLinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("link"));
								gf.detailimgLinkColorButton.Show();
								gf.detailimgLinkColorLabel.Show();
							}
						}
						if (actGallerySettings.tmpDetailTemp.ExistVarStartingWith("alink"))
						{
							detailimgALinkColorLabel.Show();
							if (firstTime) 
							{
								gf.detailimgALinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("alink"));
								gf.detailimgALinkColorButton.Show();
								gf.detailimgALinkColorLabel.Show();
							}
						}
						if (actGallerySettings.tmpDetailTemp.ExistVarStartingWith("vlink"))
						{
							detailimgVLinkColorLabel.Show();
							if (firstTime) 
							{
								gf.detailimgVLinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("vlink"));
								gf.detailimgVLinkColorButton.Show();
								gf.detailimgVLinkColorLabel.Show();
							}
						}
					}

					// LOAD THUMBNAIL TEMPLATE DEFAULTS
					if (f.Name.ToUpper().Equals(actGallerySettings.defaultThumbnailTempFile.ToUpper()))
					{
						foundATemplate = true;
						overviewGroupBox.Enabled = true;
						if (firstTime)
						{
							gf.overviewGroupBox.Enabled = true;
						}
						actGallerySettings.tmpThumbnailsTemp = new PageComponent(f.FullName);
					
						if (actGallerySettings.tmpThumbnailsTemp.ExistVarStartingWith("bgcolor"))
						{
							overviewBGColorLabel.Show();
							if (firstTime) 
							{
								gf.overviewBGColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("bgcolor"));
								gf.overviewBGColorButton.Show();
								gf.overviewBGColorLabel.Show();
							}
						}
						if (actGallerySettings.tmpThumbnailsTemp.ExistVarStartingWith("text"))
						{
							overviewTextColorLabel.Show();
							if (firstTime) 
							{
								gf.overviewTextColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("text"));
								gf.overviewTextColorButton.Show();
								gf.overviewTextColorLabel.Show();
							}
						}
						if (actGallerySettings.tmpThumbnailsTemp.ExistVarStartingWith("link"))
						{
							overviewLinkColorLabel.Show();
							if (firstTime) 
							{
								gf.overviewLinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("link"));
								gf.overviewLinkColorButton.Show();
								gf.overviewLinkColorLabel.Show();
							}
						}
						if (actGallerySettings.tmpThumbnailsTemp.ExistVarStartingWith("alink"))
						{
							overviewALinkColorLabel.Show();
							if (firstTime) 
							{
								gf.overviewALinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("alink"));
								gf.overviewALinkColorButton.Show();
								gf.overviewALinkColorLabel.Show();
							}
						}
						if (actGallerySettings.tmpThumbnailsTemp.ExistVarStartingWith("vlink"))
						{
							overviewVLinkColorLabel.Show();
							if (firstTime) 
							{
								gf.overviewVLinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("vlink"));
								gf.overviewVLinkColorButton.Show();
								gf.overviewVLinkColorLabel.Show();
							}
						}
					}

					// DESCRIPTION TEXTS
					if (f.Name.Equals(actGallerySettings.defaultDetailDescFile))
					{
						detailimgDescLabel.Text = LoadTextFromFile(f.FullName);
						detailimgDescLabel.Show();
						if (firstTime) 
						{
							gf.detailimgDescLabel.Show();
						}
					}
					if (f.Name.Equals(actGallerySettings.defaultDetailImageFile))
					{
						detailimgPicBox.Image = new Bitmap(f.FullName);
						detailimgPicBox.Show();
						if (firstTime)
						{
							gf.detailimgPicBox.Show();
						}
					}
					if (f.Name.Equals(actGallerySettings.defaultThumbnailDescFile))
					{
						overviewDescLabel.Text = LoadTextFromFile(f.FullName);
						overviewDescLabel.Show();
						if (firstTime) 
						{
							gf.overviewDescLabel.Show();
						}
					}
					if (f.Name.Equals(actGallerySettings.defaultThumbnailImageFile))
					{
						overviewPicBox.Image = new Bitmap(f.FullName);
						overviewPicBox.Show();
						if (firstTime)
						{
							gf.overviewPicBox.Show();
						}
					}
				}
				// Either template file sets foundATemplate, so a folder with only one of them does
				// not trigger the message. The second MessageBox argument is the caption, so the
				// expected file names appear in the title bar.
				if (!foundATemplate) // Problem, no valid Template found
				{
					MessageBox.Show("No valid Template found in:\n" + tplDirPath + "\nAdd templates in this location or reinstall SlideStudio to fix this problem. ",  
						actGallerySettings.defaultDetailTempFile + " or " + actGallerySettings.defaultThumbnailTempFile + ".");
					// If the selected folder holds neither template file, the user is told and the
					// program goes on, so another template can be chosen.
				}
			}
			catch {}
		}

		/// <summary>
		/// A list selection only previews: it replaces the tmp templates, but nothing reaches the
		/// final fields or the main form until Select.
		/// </summary>
		private void TemplateSelectHandler(object sender, EventArgs e)
		{
			UpdateForm(false);
		}

		#region CopyTmpTempToFinal
		/// <summary>
		/// Applies the previewed template in this order: final template objects and name, then
		/// images and descriptions, then visibility and colours. It finishes by refreshing the main
		/// form's web tab so that tab sees the new values.
		/// </summary>
		public void CopyTmpTempToFinal()
		{
			CopyTmpTempFilesToFinal();
			CopyTmpTempUIContentToFinal();
			CopyTmpTempUIVisibilityToFinal();
			actGallerySettings.actGalleryForm.UpdateTabWeb();
		}

		public void CopyTmpTempFilesToFinal()
		{
			actGallerySettings.detailTemp = null;
			actGallerySettings.thumbnailsTemp = null;
			// The final fields take the same objects as the tmp fields. A later UpdateForm puts
			// new objects into the tmp fields, which leaves these final ones untouched.
			actGallerySettings.detailTemp = actGallerySettings.tmpDetailTemp;
			actGallerySettings.thumbnailsTemp = actGallerySettings.tmpThumbnailsTemp;
			// Saving the folder name lets SelectTemplateDir reselect it the next time.
			actGallerySettings.templateDir = (String) listBoxTemplates.SelectedItem;
		}

		public void CopyTmpTempUIContentToFinal()
		{
			GalleryForm gf =  actGallerySettings.actGalleryForm;
			// The main form receives the same Image objects as this dialog's picture boxes.
			gf.detailimgPicBox.Image = detailimgPicBox.Image;
			gf.detailimgDescLabel.Text = detailimgDescLabel.Text;
			gf.overviewPicBox.Image = overviewPicBox.Image;
			gf.overviewDescLabel.Text = overviewDescLabel.Text;
		}

		public void CopyTmpTempUIVisibilityToFinal()
		{
			GalleryForm gf =  actGallerySettings.actGalleryForm;
			gf.activeTemplateLabel.Text = (String) listBoxTemplates.SelectedItem;
			
			// Visibility
			gf.detailimgGroupBox.Enabled = detailimgGroupBox.Enabled;
			gf.overviewGroupBox.Enabled = overviewGroupBox.Enabled;

			// The dialog has labels but no colour buttons, so each main-form button takes the
			// visibility of its matching label.
			gf.detailimgBGColorLabel.Visible = detailimgBGColorLabel.Visible;
			gf.detailimgBGColorButton.Visible = detailimgBGColorLabel.Visible;
			
			gf.detailimgTextColorLabel.Visible = detailimgTextColorLabel.Visible;
			gf.detailimgTextColorButton.Visible = detailimgTextColorLabel.Visible;

			gf.detailimgLinkColorLabel.Visible = detailimgLinkColorLabel.Visible;
			gf.detailimgLinkColorButton.Visible = detailimgLinkColorLabel.Visible;

			gf.detailimgVLinkColorLabel.Visible = detailimgVLinkColorLabel.Visible;
			gf.detailimgVLinkColorButton.Visible = detailimgVLinkColorLabel.Visible;

			gf.detailimgALinkColorLabel.Visible = detailimgALinkColorLabel.Visible;
			gf.detailimgALinkColorButton.Visible = detailimgALinkColorLabel.Visible;

			gf.overviewALinkColorLabel.Visible = overviewALinkColorLabel.Visible;
			gf.overviewALinkColorButton.Visible = overviewALinkColorLabel.Visible;
			
			gf.overviewVLinkColorLabel.Visible = overviewVLinkColorLabel.Visible;
			gf.overviewVLinkColorButton.Visible = overviewVLinkColorLabel.Visible;
			
			gf.overviewLinkColorLabel.Visible = overviewLinkColorLabel.Visible;
			gf.overviewLinkColorButton.Visible = overviewLinkColorLabel.Visible;
			
			gf.overviewTextColorLabel.Visible = overviewTextColorLabel.Visible;
			gf.overviewTextColorButton.Visible = overviewTextColorLabel.Visible;

			gf.overviewBGColorLabel.Visible = overviewBGColorLabel.Visible;
			gf.overviewBGColorButton.Visible = overviewBGColorLabel.Visible;

			gf.detailimgPicBox.Visible = detailimgPicBox.Visible;
			gf.overviewPicBox.Visible = overviewPicBox.Visible;
			gf.detailimgDescLabel.Visible = detailimgDescLabel.Visible;
			gf.overviewDescLabel.Visible = overviewDescLabel.Visible;
			
			// When a template file was missing, its tmp object is null and the main form's colour
			// buttons for that page type keep their previous colours.
			if (actGallerySettings.tmpDetailTemp != null)
			{
				gf.detailimgBGColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("bgcolor"));
				gf.detailimgTextColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("text"));
				gf.detailimgLinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("link"));
				gf.detailimgALinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("alink"));
				gf.detailimgVLinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpDetailTemp.ParamOfFirstVarStartingWith("vlink"));
			}
			if (actGallerySettings.tmpThumbnailsTemp != null)
			{
				gf.overviewBGColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("bgcolor"));
				gf.overviewTextColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("text"));
				gf.overviewLinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("link"));
				gf.overviewALinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("alink"));
				gf.overviewVLinkColorButton.BackColor = HexColorUtil.HexToColor(actGallerySettings.tmpThumbnailsTemp.ParamOfFirstVarStartingWith("vlink"));
			}
		}

		#endregion CopyTmpTempToFinal

		/// <summary>
		/// Cancel applies nothing, so detailTemp, thumbnailsTemp and templateDir keep their values.
		/// The dialog is hidden rather than closed, so it can be shown again.
		/// </summary>
		private void HandleCancelButton(Object sender, EventArgs e)
		{
			if (prefCallFlag)
			{
				prefCallFlag = false;
				Hide();
			}
			else
			{
				Hide();
				actGallerySettings.actGalleryForm.UpdateTabWeb();
			}
		}

		/// <summary>
		/// In the preferences path only the chosen name is put on the preferences form; the
		/// settings' final fields are not changed here.
		/// </summary>
		public void HandleSelectButton(Object sender, EventArgs e)
		{
			if (prefCallFlag)
			{
				prefCallFlag = false;
				actGallerySettings.actGalleryForm.prefForm.activeTemplateLabel.Text = (String) listBoxTemplates.SelectedItem;
				Hide();
			}
			else
			{
				CopyTmpTempToFinal();
				actGallerySettings.thumbnailsTemp = null;
				actGallerySettings.thumbnailsTemp = actGallerySettings.tmpThumbnailsTemp;
			
				Hide();
				actGallerySettings.actGalleryForm.UpdateTabWeb();
			}
		}
	}
}
