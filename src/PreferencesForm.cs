/*
 * Loads a preferences file into the shared SSPDocumentModel singleton, shows its values on size,
 * template and FTP tabs, and pushes them into the main gallery form. The constructor sets up the
 * quality and rename controls, reads the file through OpenSsp, then calls Apply so the stored
 * preferences reach the gallery form at once. Save validates the size fields with CheckSizeTab,
 * copies the UI into the model, writes the file, applies and hides. Cancel rereads the file to
 * drop unsaved edits and hides, while Apply only pushes the current values without saving. The
 * handlers hide the form rather than closing it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SlideStudio.Models;
using SlideStudio.UI;

namespace SlideStudio {
	public class PreferencesForm : System.Windows.Forms.Form {
		private GallerySettings actGallerySettings;
		private ImgCollection imgCollection;
        /// <summary>
        /// These public size fields are filled only by CheckSizeTab: an empty text box gives 0, and
        /// text that fails to parse leaves the previous number unchanged.
        /// </summary>
        public int resizeImageWidth;
        public int resizeImageHeight;
        public int resizeThumbnailWidth;
        public int resizeThumbnailHeight;
        /// <summary>
        /// The proportion flags end up true only when their box is checked and both matching sizes
        /// are nonzero; resizeImageFlag simply mirrors its checkbox.
        /// </summary>
        public bool resizeImageFlag;
        public bool proportionImageFlag;
        public bool proportionThumbnailFlag;

        private System.Windows.Forms.TabPage tabPrefSize;
        private System.Windows.Forms.TabPage tabPrefTemplates;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label labelThumbnailsWidth;
        private System.Windows.Forms.Label labelThumbnailsHeight;
        public System.Windows.Forms.CheckBox checkBoxThumbnailsProportions;
        private System.Windows.Forms.Label labelThumbnailsProportions;
        public System.Windows.Forms.TextBox textBoxThumbnailsWidth;
        public System.Windows.Forms.TextBox textBoxThumbnailsHeight;
        private System.Windows.Forms.Label labelImagesProportions;
        public System.Windows.Forms.CheckBox checkBoxImagesProportions;
        public System.Windows.Forms.TextBox textBoxImagesHeight;
        private System.Windows.Forms.Label labelImagesHeight;
        private System.Windows.Forms.Label labelImagesWidth;
        private System.Windows.Forms.Label labelResizeCheckBoxImages;
        public System.Windows.Forms.TextBox textBoxImagesWidth;
        public System.Windows.Forms.CheckBox checkBoxImagesResize;
        private System.Windows.Forms.GroupBox groupBoxThumbnails;
        private System.Windows.Forms.GroupBox groupBoxImages;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button buttonSelectTemplate;
        private System.Windows.Forms.GroupBox activeTemplateGroupBox;
        public System.Windows.Forms.Label activeTemplateLabel;
        public System.Windows.Forms.CheckBox checkBoxGenerateIndex;
        private System.Windows.Forms.TabControl tabPref;
        private System.Windows.Forms.TabPage tabPrefFTP;
        private FTPUC prefFTPUC;
        private SlideStudio.UI.JPEGQualityUC prefThumbnailQualityUC;
        private SlideStudio.UI.JPEGQualityUC prefImageQualityUC;
        private SlideStudio.UI.ImgRenameUC prefThumbnailsRenameUC;
        private SlideStudio.UI.ImgRenameUC prefImagesRenameUC;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/*
		 *	CONSTRUCTOR
		*/
		public PreferencesForm(GallerySettings gallerySettings) 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// The constructor and later methods reach through actGalleryForm to its text boxes,
			// tmpInfForm and FTPTabPage, so the settings object must already hold a gallery form.
			this.actGallerySettings = gallerySettings;
			this.imgCollection = actGallerySettings.actGalleryForm.imgCollection;

			this.prefFTPUC.HideUploadControls();

			//
			// proper values for imagequalityuc components
			prefThumbnailQualityUC.DocumentType = DocType.SSP;
			// These are set before OpenSsp because CopyDocumentModelToUI calls UpdateUI on each of
			// these controls.
			prefThumbnailQualityUC.QualityType = ImageType.Thumbnail;

			prefImageQualityUC.DocumentType = DocType.SSP;
			prefImageQualityUC.QualityType = ImageType.Image;

			//
			// proper values for imgrenameuc components
			prefImagesRenameUC.DocumentType = DocType.SSP;
			prefImagesRenameUC.ImgType = ImageType.Image;

			prefThumbnailsRenameUC.DocumentType = DocType.SSP;
			prefThumbnailsRenameUC.ImgType = ImageType.Thumbnail;
			
			//
			// OPEN ACTUAL *.ssp
			this.OpenSsp(actGallerySettings.GetPrefPath());

			// Pushes the values just loaded from the preferences file into the gallery form.
			this.Apply();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.tabPref = new System.Windows.Forms.TabControl();
            this.tabPrefSize = new System.Windows.Forms.TabPage();
            this.prefThumbnailsRenameUC = new SlideStudio.UI.ImgRenameUC();
            this.prefImagesRenameUC = new SlideStudio.UI.ImgRenameUC();
            this.prefImageQualityUC = new SlideStudio.UI.JPEGQualityUC();
            this.prefThumbnailQualityUC = new SlideStudio.UI.JPEGQualityUC();
            this.labelImagesProportions = new System.Windows.Forms.Label();
            this.checkBoxImagesProportions = new System.Windows.Forms.CheckBox();
            this.textBoxImagesHeight = new System.Windows.Forms.TextBox();
            this.labelImagesHeight = new System.Windows.Forms.Label();
            this.labelImagesWidth = new System.Windows.Forms.Label();
            this.labelResizeCheckBoxImages = new System.Windows.Forms.Label();
            this.textBoxImagesWidth = new System.Windows.Forms.TextBox();
            this.checkBoxImagesResize = new System.Windows.Forms.CheckBox();
            this.labelThumbnailsWidth = new System.Windows.Forms.Label();
            this.labelThumbnailsHeight = new System.Windows.Forms.Label();
            this.checkBoxThumbnailsProportions = new System.Windows.Forms.CheckBox();
            this.labelThumbnailsProportions = new System.Windows.Forms.Label();
            this.textBoxThumbnailsWidth = new System.Windows.Forms.TextBox();
            this.textBoxThumbnailsHeight = new System.Windows.Forms.TextBox();
            this.groupBoxThumbnails = new System.Windows.Forms.GroupBox();
            this.groupBoxImages = new System.Windows.Forms.GroupBox();
            this.tabPrefTemplates = new System.Windows.Forms.TabPage();
            this.checkBoxGenerateIndex = new System.Windows.Forms.CheckBox();
            this.buttonSelectTemplate = new System.Windows.Forms.Button();
            this.activeTemplateGroupBox = new System.Windows.Forms.GroupBox();
            this.activeTemplateLabel = new System.Windows.Forms.Label();
            this.tabPrefFTP = new System.Windows.Forms.TabPage();
            this.prefFTPUC = new SlideStudio.UI.FTPUC();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.tabPref.SuspendLayout();
            this.tabPrefSize.SuspendLayout();
            this.tabPrefTemplates.SuspendLayout();
            this.activeTemplateGroupBox.SuspendLayout();
            this.tabPrefFTP.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPref
            // 
            this.tabPref.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabPrefSize,
            this.tabPrefTemplates,
            this.tabPrefFTP});
            this.tabPref.Name = "tabPref";
            this.tabPref.SelectedIndex = 0;
            this.tabPref.Size = new System.Drawing.Size(456, 360);
            this.tabPref.TabIndex = 0;
            // 
            // tabPrefSize
            // 
            this.tabPrefSize.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.prefThumbnailsRenameUC,
            this.prefImagesRenameUC,
            this.prefImageQualityUC,
            this.prefThumbnailQualityUC,
            this.labelImagesProportions,
            this.checkBoxImagesProportions,
            this.textBoxImagesHeight,
            this.labelImagesHeight,
            this.labelImagesWidth,
            this.labelResizeCheckBoxImages,
            this.textBoxImagesWidth,
            this.checkBoxImagesResize,
            this.labelThumbnailsWidth,
            this.labelThumbnailsHeight,
            this.checkBoxThumbnailsProportions,
            this.labelThumbnailsProportions,
            this.textBoxThumbnailsWidth,
            this.textBoxThumbnailsHeight,
            this.groupBoxThumbnails,
            this.groupBoxImages});
            this.tabPrefSize.Location = new System.Drawing.Point(4, 22);
            this.tabPrefSize.Name = "tabPrefSize";
            this.tabPrefSize.Size = new System.Drawing.Size(448, 334);
            this.tabPrefSize.TabIndex = 0;
            this.tabPrefSize.Text = "Thumbnails / Images";
            // 
            // prefThumbnailsRenameUC
            // 
            this.prefThumbnailsRenameUC.Location = new System.Drawing.Point(224, 72);
            this.prefThumbnailsRenameUC.Name = "prefThumbnailsRenameUC";
            this.prefThumbnailsRenameUC.Size = new System.Drawing.Size(224, 96);
            this.prefThumbnailsRenameUC.TabIndex = 25;
            // 
            // prefImagesRenameUC
            // 
            this.prefImagesRenameUC.Location = new System.Drawing.Point(224, 232);
            this.prefImagesRenameUC.Name = "prefImagesRenameUC";
            this.prefImagesRenameUC.Size = new System.Drawing.Size(224, 96);
            this.prefImagesRenameUC.TabIndex = 24;
            // 
            // prefImageQualityUC
            // 
            this.prefImageQualityUC.Location = new System.Drawing.Point(224, 168);
            this.prefImageQualityUC.Name = "prefImageQualityUC";
            this.prefImageQualityUC.Size = new System.Drawing.Size(224, 64);
            this.prefImageQualityUC.TabIndex = 23;
            // 
            // prefThumbnailQualityUC
            // 
            this.prefThumbnailQualityUC.Location = new System.Drawing.Point(224, 8);
            this.prefThumbnailQualityUC.Name = "prefThumbnailQualityUC";
            this.prefThumbnailQualityUC.Size = new System.Drawing.Size(224, 64);
            this.prefThumbnailQualityUC.TabIndex = 22;
            // 
            // labelImagesProportions
            // 
            this.labelImagesProportions.Location = new System.Drawing.Point(88, 280);
            this.labelImagesProportions.Name = "labelImagesProportions";
            this.labelImagesProportions.Size = new System.Drawing.Size(120, 16);
            this.labelImagesProportions.TabIndex = 16;
            this.labelImagesProportions.Text = "Maintain Proportions";
            // 
            // checkBoxImagesProportions
            // 
            this.checkBoxImagesProportions.Location = new System.Drawing.Point(64, 272);
            this.checkBoxImagesProportions.Name = "checkBoxImagesProportions";
            this.checkBoxImagesProportions.Size = new System.Drawing.Size(16, 24);
            this.checkBoxImagesProportions.TabIndex = 20;
            // 
            // textBoxImagesHeight
            // 
            this.textBoxImagesHeight.Location = new System.Drawing.Point(64, 240);
            this.textBoxImagesHeight.Name = "textBoxImagesHeight";
            this.textBoxImagesHeight.Size = new System.Drawing.Size(56, 20);
            this.textBoxImagesHeight.TabIndex = 18;
            this.textBoxImagesHeight.Text = "";
            // 
            // labelImagesHeight
            // 
            this.labelImagesHeight.Location = new System.Drawing.Point(16, 240);
            this.labelImagesHeight.Name = "labelImagesHeight";
            this.labelImagesHeight.Size = new System.Drawing.Size(40, 23);
            this.labelImagesHeight.TabIndex = 19;
            this.labelImagesHeight.Text = "Height";
            // 
            // labelImagesWidth
            // 
            this.labelImagesWidth.Location = new System.Drawing.Point(16, 208);
            this.labelImagesWidth.Name = "labelImagesWidth";
            this.labelImagesWidth.Size = new System.Drawing.Size(40, 23);
            this.labelImagesWidth.TabIndex = 17;
            this.labelImagesWidth.Text = "Width";
            // 
            // labelResizeCheckBoxImages
            // 
            this.labelResizeCheckBoxImages.Location = new System.Drawing.Point(80, 180);
            this.labelResizeCheckBoxImages.Name = "labelResizeCheckBoxImages";
            this.labelResizeCheckBoxImages.Size = new System.Drawing.Size(100, 16);
            this.labelResizeCheckBoxImages.TabIndex = 14;
            this.labelResizeCheckBoxImages.Text = "Resize";
            // 
            // textBoxImagesWidth
            // 
            this.textBoxImagesWidth.Location = new System.Drawing.Point(64, 208);
            this.textBoxImagesWidth.Name = "textBoxImagesWidth";
            this.textBoxImagesWidth.Size = new System.Drawing.Size(56, 20);
            this.textBoxImagesWidth.TabIndex = 15;
            this.textBoxImagesWidth.Text = "";
            // 
            // checkBoxImagesResize
            // 
            this.checkBoxImagesResize.Location = new System.Drawing.Point(64, 176);
            this.checkBoxImagesResize.Name = "checkBoxImagesResize";
            this.checkBoxImagesResize.Size = new System.Drawing.Size(16, 24);
            this.checkBoxImagesResize.TabIndex = 13;
            // 
            // labelThumbnailsWidth
            // 
            this.labelThumbnailsWidth.Location = new System.Drawing.Point(16, 40);
            this.labelThumbnailsWidth.Name = "labelThumbnailsWidth";
            this.labelThumbnailsWidth.Size = new System.Drawing.Size(40, 23);
            this.labelThumbnailsWidth.TabIndex = 8;
            this.labelThumbnailsWidth.Text = "Width";
            // 
            // labelThumbnailsHeight
            // 
            this.labelThumbnailsHeight.Location = new System.Drawing.Point(16, 72);
            this.labelThumbnailsHeight.Name = "labelThumbnailsHeight";
            this.labelThumbnailsHeight.Size = new System.Drawing.Size(40, 23);
            this.labelThumbnailsHeight.TabIndex = 10;
            this.labelThumbnailsHeight.Text = "Height";
            // 
            // checkBoxThumbnailsProportions
            // 
            this.checkBoxThumbnailsProportions.Location = new System.Drawing.Point(64, 104);
            this.checkBoxThumbnailsProportions.Name = "checkBoxThumbnailsProportions";
            this.checkBoxThumbnailsProportions.Size = new System.Drawing.Size(16, 24);
            this.checkBoxThumbnailsProportions.TabIndex = 11;
            // 
            // labelThumbnailsProportions
            // 
            this.labelThumbnailsProportions.Location = new System.Drawing.Point(88, 104);
            this.labelThumbnailsProportions.Name = "labelThumbnailsProportions";
            this.labelThumbnailsProportions.Size = new System.Drawing.Size(120, 16);
            this.labelThumbnailsProportions.TabIndex = 6;
            this.labelThumbnailsProportions.Text = "Maintain Proportions";
            // 
            // textBoxThumbnailsWidth
            // 
            this.textBoxThumbnailsWidth.Location = new System.Drawing.Point(64, 40);
            this.textBoxThumbnailsWidth.Name = "textBoxThumbnailsWidth";
            this.textBoxThumbnailsWidth.Size = new System.Drawing.Size(56, 20);
            this.textBoxThumbnailsWidth.TabIndex = 7;
            this.textBoxThumbnailsWidth.Text = "";
            // 
            // textBoxThumbnailsHeight
            // 
            this.textBoxThumbnailsHeight.Location = new System.Drawing.Point(64, 72);
            this.textBoxThumbnailsHeight.Name = "textBoxThumbnailsHeight";
            this.textBoxThumbnailsHeight.Size = new System.Drawing.Size(56, 20);
            this.textBoxThumbnailsHeight.TabIndex = 9;
            this.textBoxThumbnailsHeight.Text = "";
            // 
            // groupBoxThumbnails
            // 
            this.groupBoxThumbnails.Location = new System.Drawing.Point(8, 8);
            this.groupBoxThumbnails.Name = "groupBoxThumbnails";
            this.groupBoxThumbnails.Size = new System.Drawing.Size(208, 154);
            this.groupBoxThumbnails.TabIndex = 12;
            this.groupBoxThumbnails.TabStop = false;
            this.groupBoxThumbnails.Text = "Thumbnails";
            // 
            // groupBoxImages
            // 
            this.groupBoxImages.Location = new System.Drawing.Point(8, 168);
            this.groupBoxImages.Name = "groupBoxImages";
            this.groupBoxImages.Size = new System.Drawing.Size(208, 154);
            this.groupBoxImages.TabIndex = 21;
            this.groupBoxImages.TabStop = false;
            this.groupBoxImages.Text = "Images";
            // 
            // tabPrefTemplates
            // 
            this.tabPrefTemplates.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.checkBoxGenerateIndex,
            this.buttonSelectTemplate,
            this.activeTemplateGroupBox});
            this.tabPrefTemplates.Location = new System.Drawing.Point(4, 22);
            this.tabPrefTemplates.Name = "tabPrefTemplates";
            this.tabPrefTemplates.Size = new System.Drawing.Size(448, 334);
            this.tabPrefTemplates.TabIndex = 1;
            this.tabPrefTemplates.Text = "Templates";
            // 
            // checkBoxGenerateIndex
            // 
            this.checkBoxGenerateIndex.Checked = true;
            this.checkBoxGenerateIndex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGenerateIndex.Location = new System.Drawing.Point(16, 80);
            this.checkBoxGenerateIndex.Name = "checkBoxGenerateIndex";
            this.checkBoxGenerateIndex.Size = new System.Drawing.Size(128, 16);
            this.checkBoxGenerateIndex.TabIndex = 14;
            this.checkBoxGenerateIndex.Text = "Generate index.html";
            this.checkBoxGenerateIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonSelectTemplate
            // 
            this.buttonSelectTemplate.Location = new System.Drawing.Point(336, 32);
            this.buttonSelectTemplate.Name = "buttonSelectTemplate";
            this.buttonSelectTemplate.Size = new System.Drawing.Size(96, 24);
            this.buttonSelectTemplate.TabIndex = 12;
            this.buttonSelectTemplate.Text = "Select Template";
            this.buttonSelectTemplate.Click += new System.EventHandler(this.HandleSelectTemplate);
            // 
            // activeTemplateGroupBox
            // 
            this.activeTemplateGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.activeTemplateLabel});
            this.activeTemplateGroupBox.Location = new System.Drawing.Point(8, 16);
            this.activeTemplateGroupBox.Name = "activeTemplateGroupBox";
            this.activeTemplateGroupBox.Size = new System.Drawing.Size(432, 48);
            this.activeTemplateGroupBox.TabIndex = 13;
            this.activeTemplateGroupBox.TabStop = false;
            this.activeTemplateGroupBox.Text = "Active Template";
            // 
            // activeTemplateLabel
            // 
            this.activeTemplateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.activeTemplateLabel.Location = new System.Drawing.Point(8, 24);
            this.activeTemplateLabel.Name = "activeTemplateLabel";
            this.activeTemplateLabel.Size = new System.Drawing.Size(296, 16);
            this.activeTemplateLabel.TabIndex = 0;
            // 
            // tabPrefFTP
            // 
            this.tabPrefFTP.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.prefFTPUC});
            this.tabPrefFTP.Location = new System.Drawing.Point(4, 22);
            this.tabPrefFTP.Name = "tabPrefFTP";
            this.tabPrefFTP.Size = new System.Drawing.Size(448, 334);
            this.tabPrefFTP.TabIndex = 2;
            this.tabPrefFTP.Text = "FTP";
            // 
            // prefFTPUC
            // 
            this.prefFTPUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prefFTPUC.HostName = "";
            this.prefFTPUC.Name = "prefFTPUC";
            this.prefFTPUC.Password = "";
            this.prefFTPUC.RemoteDirectory = "";
            this.prefFTPUC.SavePassword = false;
            this.prefFTPUC.Size = new System.Drawing.Size(448, 334);
            this.prefFTPUC.TabIndex = 0;
            this.prefFTPUC.UserName = "";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(8, 368);
            this.saveButton.Name = "saveButton";
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.HandleSaveButton);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(200, 368);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.HandleCancelButton);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(104, 368);
            this.applyButton.Name = "applyButton";
            this.applyButton.TabIndex = 3;
            this.applyButton.Text = "Apply";
            this.applyButton.Click += new System.EventHandler(this.HandleApplyButton);
            // 
            // PreferencesForm
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(458, 399);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.applyButton,
            this.cancelButton,
            this.saveButton,
            this.tabPref});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.ShowInTaskbar = false;
            this.Text = "Preferences";
            this.tabPref.ResumeLayout(false);
            this.tabPrefSize.ResumeLayout(false);
            this.tabPrefTemplates.ResumeLayout(false);
            this.activeTemplateGroupBox.ResumeLayout(false);
            this.tabPrefFTP.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		/*
		 * CONTROL FUNCTIONS
		*/
		private void Apply() {
			// Text is copied as typed with no parsing. Only the Save path runs CheckSizeTab, so
			// the Apply button can pass non-numeric sizes to the gallery form.
			this.actGallerySettings.actGalleryForm.textBoxThumbnailsWidth.Text = this.textBoxThumbnailsWidth.Text;
			this.actGallerySettings.actGalleryForm.textBoxThumbnailsHeight.Text = this.textBoxThumbnailsHeight.Text;
			this.actGallerySettings.actGalleryForm.textBoxImagesWidth.Text = this.textBoxImagesWidth.Text;
			this.actGallerySettings.actGalleryForm.textBoxImagesHeight.Text = this.textBoxImagesHeight.Text;
			this.actGallerySettings.actGalleryForm.checkBoxThumbnailsProportions.Checked = this.checkBoxThumbnailsProportions.Checked;
			this.actGallerySettings.actGalleryForm.checkBoxImagesProportions.Checked = this.checkBoxImagesProportions.Checked;
			this.actGallerySettings.actGalleryForm.checkBoxImagesResize.Checked = this.checkBoxImagesResize.Checked;

			// An empty label means no template is recorded, and the gallery's template settings
			// and template form are then left as they are. Otherwise templateDir is assigned
			// before the template form's refresh calls run.
			if (this.activeTemplateLabel.Text != "") {
			    this.actGallerySettings.templateDir = this.activeTemplateLabel.Text;
                this.actGallerySettings.actGalleryForm.tmpInfForm.SelectTemplateDir();
			    this.actGallerySettings.actGalleryForm.tmpInfForm.CopyTmpTempToFinal();
			    this.actGallerySettings.actGalleryForm.tmpInfForm.UpdateForm(true);
            }
			
			this.actGallerySettings.actGalleryForm.checkBoxGenerateIndex.Checked = this.checkBoxGenerateIndex.Checked;

			// Only four connection fields are pushed; SavePassword stays on this dialog and in the
			// model.
			this.actGallerySettings.actGalleryForm.FTPTabPage.HostName = this.prefFTPUC.HostName;
			this.actGallerySettings.actGalleryForm.FTPTabPage.RemoteDirectory = this.prefFTPUC.RemoteDirectory;
			this.actGallerySettings.actGalleryForm.FTPTabPage.UserName = this.prefFTPUC.UserName;
			this.actGallerySettings.actGalleryForm.FTPTabPage.Password = this.prefFTPUC.Password;
		}

		private void OpenSsp(string filename) {
			// The reader instance is discarded, and the next two lines read the model singleton,
			// so the load works through what the constructor does. The gallery form is refreshed
			// from the model before this dialog.
			new SSPDocumentModelReader(filename);
			GallerySettingsModel.Instance.actGalleryForm.CopyDocumentModelToUI(DocType.SSP);
            this.CopyDocumentModelToUI();
		}

		/// <summary>
		/// The writer is created after the UI is copied into the model, so the file gets the
		/// current dialog values.
		/// </summary>
		private void SaveSSP(string filename) {
			this.CopyUIToDocumentModel();
			new SSPDocumentModelWriter(filename);
		}

		private void HandleCancelButton(object sender, System.EventArgs e) {
			// Reloading the saved file resets every field on this dialog, which discards edits
			// made since the last save.
			this.OpenSsp(actGallerySettings.GetPrefPath());
			this.Hide();
		}

		// [BEGIN]: CHECK IF TEXTBOXES CONTAIN VALID NUMBERS
		private bool CheckSizeTab()
		{
			// True means failure, which is the reverse of the usual convention. Each bad field
			// shows its own message box, so one click can raise several. Example: thumbnail width
			// "120", height "" and proportions checked give width 120 and height 0, then a
			// message, proportionThumbnailFlag false and an error.
			bool error = false;

			if (this.textBoxThumbnailsWidth.Text == "") {
				this.resizeThumbnailWidth = 0;
			}
			else {
				try {
					// Convert.ToInt32 also accepts negative numbers, and they pass this check.
					this.resizeThumbnailWidth = Convert.ToInt32(this.textBoxThumbnailsWidth.Text);
				}
				catch {
					error = true;
					MessageBox.Show("Please enter a numeric value in the field \"Width\"\n(In the group \"Thumbnails\")");
				}
			}
			if (this.textBoxThumbnailsHeight.Text == "") {
				this.resizeThumbnailHeight = 0;
			}
			else {
				try {
					this.resizeThumbnailHeight = Convert.ToInt32(this.textBoxThumbnailsHeight.Text);
				}
				catch {
					error = true;
					MessageBox.Show("Please enter a numeric value in the field \"Height\"\n(In the group \"Thumbnails\")");
				}
			}
			if (this.checkBoxThumbnailsProportions.Checked == true) {
				if ((this.resizeThumbnailWidth == 0) || (this.resizeThumbnailHeight == 0)) {
					MessageBox.Show("The \"Width\" and \"Height\" Fields must contain a value higher then zero to constrain proportions.\n(In the group \"Thumbnails\")");
					this.proportionThumbnailFlag = false;
					error = true;
				}
				else {
					this.proportionThumbnailFlag = true;
				}
			}
			else {
				this.proportionThumbnailFlag = false;
			}

			// The image sizes below are parsed and checked even when resizing is unchecked.
			this.resizeImageFlag = this.checkBoxImagesResize.Checked;
			
			if (this.textBoxImagesWidth.Text == "") {
				this.resizeImageWidth = 0;
			}
			else {
				try {
					this.resizeImageWidth = Convert.ToInt32(this.textBoxImagesWidth.Text);
				}
				catch {
					error = true;
					MessageBox.Show("Please enter a numeric value in the field \"Width\"\n(In the group \"Images\")");
				}
			}
			if (this.textBoxImagesHeight.Text == "") {
				this.resizeImageHeight = 0;
			}
			else {
				try {
					this.resizeImageHeight = Convert.ToInt32(this.textBoxImagesHeight.Text);
				}
				catch {
					error = true;
					MessageBox.Show("Please enter a numeric value in the field \"Height\"\n(In the group \"Images\")");
				}
			}
			if (this.checkBoxImagesProportions.Checked == true) {
				if ((this.resizeImageWidth == 0) || (this.resizeImageHeight == 0)) {
					MessageBox.Show("The \"Width\" and \"Height\" Fields must contain a value higher then zero to constrain proportions\n(In the group \"Images\").");
					this.proportionImageFlag = false;
					error = true;
				}
				else {
					this.proportionImageFlag = true;
				}
			}
			else {
				this.proportionImageFlag = false;
			}
			
			return(error);
		}
		// [END]:

		private void HandleSaveButton(object sender, System.EventArgs e) {
			// Saving, applying and hiding happen only when validation finds no error. Save runs
			// before Apply, so the file holds the same values that get pushed.
			if (!this.CheckSizeTab()) {
				this.SaveSSP(actGallerySettings.GetPrefPath());
				this.Apply();
				this.Hide();
			}
		}

		private void HandleApplyButton(object sender, System.EventArgs e) {
			this.Apply();
		}

		private void HandleSelectTemplate(object sender, System.EventArgs e) {
			this.actGallerySettings.actGalleryForm.tmpInfForm.SetPrefCallFlag();
            // ShowDialog blocks until the template form closes.
            this.actGallerySettings.actGalleryForm.tmpInfForm.ShowDialog();
		}


		//
		//
		//   COPY DOCUMENTMODEL TO UI
		public void CopyDocumentModelToUI() {
			// Sizes are kept in the model as strings and the checkbox states as bools, so no
			// parsing happens here.
			this.textBoxImagesHeight.Text = SSPDocumentModel.Instance.ImageHeight;
			this.textBoxImagesWidth.Text = SSPDocumentModel.Instance.ImageWidth;
            this.textBoxThumbnailsHeight.Text = SSPDocumentModel.Instance.ThumbnailHeight;
			this.textBoxThumbnailsWidth.Text = SSPDocumentModel.Instance.ThumbnailWidth;

			this.checkBoxImagesProportions.Checked = SSPDocumentModel.Instance.ImageProportions;
			this.checkBoxImagesResize.Checked = SSPDocumentModel.Instance.ImageResize;
			this.checkBoxThumbnailsProportions.Checked = SSPDocumentModel.Instance.ThumbnailProportions;
			this.checkBoxGenerateIndex.Checked = SSPDocumentModel.Instance.GenerateIndex;
			
			// The label text is the only place this dialog keeps the template directory. Apply and
			// CopyUIToDocumentModel both read it back from here.
			this.activeTemplateLabel.Text = SSPDocumentModel.Instance.TemplateDir;
			
			this.prefFTPUC.HostName = SSPDocumentModel.Instance.HostName;
			this.prefFTPUC.UserName = SSPDocumentModel.Instance.UserName;
			this.prefFTPUC.RemoteDirectory = SSPDocumentModel.Instance.RemoteDir;
			this.prefFTPUC.Password = SSPDocumentModel.Instance.Password;
			this.prefFTPUC.SavePassword = SSPDocumentModel.Instance.SavePassword;

			// The quality and rename controls refresh themselves from the document type and image
			// type set in the constructor.
			this.prefImageQualityUC.UpdateUI();
			this.prefThumbnailQualityUC.UpdateUI();
			this.prefImagesRenameUC.UpdateUI();
			this.prefThumbnailsRenameUC.UpdateUI();

			// Unlike Apply, this refreshes the template form even when TemplateDir is empty.
			this.actGallerySettings.actGalleryForm.tmpInfForm.SelectTemplateDir();
			this.actGallerySettings.actGalleryForm.tmpInfForm.CopyTmpTempToFinal();
            this.actGallerySettings.actGalleryForm.tmpInfForm.UpdateForm(true);

		}

		
		//
		//
		//   COPY UI TO DOCUMENTMODEL
		public void CopyUIToDocumentModel() {
			
			// The quality and rename controls are not read here; this method copies only the text
			// boxes, checkboxes, the template label and the FTP control.
			SSPDocumentModel.Instance.ImageHeight = this.textBoxImagesHeight.Text;
			SSPDocumentModel.Instance.ImageWidth = this.textBoxImagesWidth.Text;
			SSPDocumentModel.Instance.ThumbnailHeight = this.textBoxThumbnailsHeight.Text;
			SSPDocumentModel.Instance.ThumbnailWidth = this.textBoxThumbnailsWidth.Text;

			SSPDocumentModel.Instance.ImageProportions = this.checkBoxImagesProportions.Checked;
			SSPDocumentModel.Instance.ImageResize = this.checkBoxImagesResize.Checked;
			SSPDocumentModel.Instance.ThumbnailProportions = this.checkBoxThumbnailsProportions.Checked;
			SSPDocumentModel.Instance.GenerateIndex = this.checkBoxGenerateIndex.Checked;

			SSPDocumentModel.Instance.TemplateDir = this.activeTemplateLabel.Text;

			SSPDocumentModel.Instance.HostName = this.prefFTPUC.HostName;
			SSPDocumentModel.Instance.UserName = this.prefFTPUC.UserName;
			SSPDocumentModel.Instance.RemoteDir = this.prefFTPUC.RemoteDirectory;
			// The password is copied whatever the SavePassword setting is.
			SSPDocumentModel.Instance.Password = this.prefFTPUC.Password;
			SSPDocumentModel.Instance.SavePassword = this.prefFTPUC.SavePassword;
		}

	}
}
