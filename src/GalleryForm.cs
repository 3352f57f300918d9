/*
 * Builds the main window and routes its menus, buttons and text boxes into an ImgCollection of
 * thumbnails and into the singleton document models. Text and setting edits call
 * SetDocumentChanged, so that New, Open and closing the window can offer to save through
 * AskToSaveChanges. Saving copies the controls into SSGDocumentModel and writes it to an .ssg
 * file; opening reads a file into that model and copies the model back to the controls. Generating
 * writes images and pages into the gallery's web folder and then opens its index page. Window
 * bounds, recent folders, the first-start date and the registration code are kept as values under
 * one local machine registry key.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using SlideStudio.Models;
using SlideStudio.UI;

namespace SlideStudio
{
	/// <summary>
	/// The main window: the thumbnails of the gallery, the active image and the tabs that hold
	/// the gallery's settings.
	/// </summary>
	public class GalleryForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Passed to every dialog made in the constructor, so they share one settings object with
		/// this window.
		/// </summary>
		private GallerySettings settings;
		private WizardContainer wizard;
		private RegistryForm registryForm;
		/// <summary>
		/// Null until the first images are added or a gallery is opened, and again after
		/// ClearGallery; callers test for null or go through ImgCollectionIsEmpty.
		/// </summary>
		public ImgCollection imgCollection;
		public TemplateInfoForm tmpInfForm;
		public PreferencesForm prefForm;
		public AuthorizationForm authForm;
		/// <summary>
		/// Scroll position of imgPanel while thumbnails are dragged; Img keeps it.
		/// </summary>
		public int YScrollPos;
		/// <summary>
		/// Set by timerScroll, so a drag near the panel's edges scrolls one step a tick.
		/// </summary>
		public bool scrollOn;
		/// <summary>
		/// True while FillTabDetail and ResetTabDetail write the text boxes, so that this is not
		/// taken for an edit.
		/// </summary>
		private bool fillingTabDetail;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItemOpen;
		private System.Windows.Forms.MenuItem menuItemSave;
		private System.Windows.Forms.MenuItem menuItemSaveAs;
		private System.Windows.Forms.MenuItem menuItemFileSeparator1;
		private System.Windows.Forms.MenuItem menuItemAddImages;
		private System.Windows.Forms.MenuItem menuItemAddFolder;
		private System.Windows.Forms.MenuItem menuItemMinimize;
		private System.Windows.Forms.MenuItem menuItemFileSeparator2;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemRemove;
		private System.Windows.Forms.MenuItem menuItemEditSeparator;
		private System.Windows.Forms.MenuItem menuItemRotateCw;
		private System.Windows.Forms.MenuItem menuItemRotateCcw;
		private System.Windows.Forms.MenuItem menuItemFlipH;
		private System.Windows.Forms.MenuItem menuItemFlipV;
		private System.Windows.Forms.MenuItem menuItemOptions;
		private System.Windows.Forms.MenuItem menuItemPreferences;
		private System.Windows.Forms.MenuItem menuItemTools;
		private System.Windows.Forms.MenuItem menuItemWizard;
		private System.Windows.Forms.MenuItem menuItemGenerate;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemLicense;
		private System.Windows.Forms.MenuItem menuItemEnterCode;
		private System.Windows.Forms.MenuItem menuItemBuy;
		public System.Windows.Forms.ContextMenu contextMenuImg;
		private System.Windows.Forms.MenuItem contextItemRemove;
		private System.Windows.Forms.MenuItem contextItemSeparator;
		private System.Windows.Forms.MenuItem contextItemRotateCw;
		private System.Windows.Forms.MenuItem contextItemRotateCcw;
		private System.Windows.Forms.MenuItem contextItemFlipH;
		private System.Windows.Forms.MenuItem contextItemFlipV;
		/// <summary>
		/// Enabled from the start with a 50 ms interval; each tick sets scrollOn.
		/// </summary>
		private System.Windows.Forms.Timer timerScroll;

		public System.Windows.Forms.Panel imgPanel;
		public System.Windows.Forms.PictureBox picBoxDetail;
		public SlideStudio.UI.ImgManipulationUC ImgManipulation;
		private System.Windows.Forms.TabControl tabControlSettings;
		private System.Windows.Forms.TabPage tabPageDetail;
		private System.Windows.Forms.TabPage tabPageSize;
		private System.Windows.Forms.TabPage tabPageWeb;
		private System.Windows.Forms.TabPage tabPageFTP;

		// Detail tab
		private System.Windows.Forms.Label labelShortText;
		private System.Windows.Forms.TextBox textBoxShortText;
		private System.Windows.Forms.Label labelDetailText;
		private System.Windows.Forms.TextBox textBoxDetailText;
		private SlideStudio.UI.ExifInfoUC exifInfo;

		// Thumbnails / Images tab
		private System.Windows.Forms.GroupBox groupBoxThumbnails;
		private System.Windows.Forms.Label labelThumbnailsWidth;
		public System.Windows.Forms.TextBox textBoxThumbnailsWidth;
		private System.Windows.Forms.Label labelThumbnailsHeight;
		public System.Windows.Forms.TextBox textBoxThumbnailsHeight;
		public System.Windows.Forms.CheckBox checkBoxThumbnailsProportions;
		private System.Windows.Forms.GroupBox groupBoxImages;
		public System.Windows.Forms.CheckBox checkBoxImagesResize;
		private System.Windows.Forms.Label labelImagesWidth;
		public System.Windows.Forms.TextBox textBoxImagesWidth;
		private System.Windows.Forms.Label labelImagesHeight;
		public System.Windows.Forms.TextBox textBoxImagesHeight;
		public System.Windows.Forms.CheckBox checkBoxImagesProportions;
		private SlideStudio.UI.JPEGQualityUC thumbnailQualityUC;
		private SlideStudio.UI.JPEGQualityUC imageQualityUC;
		private SlideStudio.UI.ImgRenameUC thumbnailsRenameUC;
		private SlideStudio.UI.ImgRenameUC imagesRenameUC;

		// Web tab
		private System.Windows.Forms.GroupBox activeTemplateGroupBox;
		public System.Windows.Forms.Label activeTemplateLabel;
		private System.Windows.Forms.Button buttonSelectTemplate;
		public System.Windows.Forms.GroupBox detailimgGroupBox;
		public System.Windows.Forms.PictureBox detailimgPicBox;
		public System.Windows.Forms.Label detailimgDescLabel;
		public System.Windows.Forms.Button detailimgBGColorButton;
		public System.Windows.Forms.Label detailimgBGColorLabel;
		public System.Windows.Forms.Button detailimgTextColorButton;
		public System.Windows.Forms.Label detailimgTextColorLabel;
		public System.Windows.Forms.Button detailimgLinkColorButton;
		public System.Windows.Forms.Label detailimgLinkColorLabel;
		public System.Windows.Forms.Button detailimgVLinkColorButton;
		public System.Windows.Forms.Label detailimgVLinkColorLabel;
		public System.Windows.Forms.Button detailimgALinkColorButton;
		public System.Windows.Forms.Label detailimgALinkColorLabel;
		private System.Windows.Forms.CheckBox checkBoxGenerateDetailPages;
		public System.Windows.Forms.GroupBox overviewGroupBox;
		public System.Windows.Forms.PictureBox overviewPicBox;
		public System.Windows.Forms.Label overviewDescLabel;
		public System.Windows.Forms.Button overviewBGColorButton;
		public System.Windows.Forms.Label overviewBGColorLabel;
		public System.Windows.Forms.Button overviewTextColorButton;
		public System.Windows.Forms.Label overviewTextColorLabel;
		public System.Windows.Forms.Button overviewLinkColorButton;
		public System.Windows.Forms.Label overviewLinkColorLabel;
		public System.Windows.Forms.Button overviewVLinkColorButton;
		public System.Windows.Forms.Label overviewVLinkColorLabel;
		public System.Windows.Forms.Button overviewALinkColorButton;
		public System.Windows.Forms.Label overviewALinkColorLabel;
		public System.Windows.Forms.CheckBox checkBoxGenerateOverviewPages;
		public System.Windows.Forms.CheckBox checkBoxGenerateIndex;
		private System.Windows.Forms.Label labelOutputCaption;
		private System.Windows.Forms.Label labelOutputDirectory;
		private System.Windows.Forms.Button buttonOutputDirectory;
		private System.Windows.Forms.Label labelThumbnailsProgress;
		public System.Windows.Forms.ProgressBar progressBarThumbnails;
		private System.Windows.Forms.Label labelImagesProgress;
		public System.Windows.Forms.ProgressBar progressBarImages;
		private System.Windows.Forms.Label labelWebPagesProgress;
		public System.Windows.Forms.ProgressBar progressBarWebPagesProcess;
		private System.Windows.Forms.Button buttonGenerate;

		// FTP tab
		public SlideStudio.UI.FTPUC FTPTabPage;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The settings are made known before anything else, since the template dialog, the
		/// wizard and the preferences reach this window through them; the template dialog comes
		/// before the wizard and the preferences, whose constructors use it.
		/// </summary>
		public GalleryForm()
		{
			this.settings = new GallerySettings(this);
			GallerySettingsModel.Instance = this.settings;
			InitializeComponent();

			// Directory of the running assembly; the templates folder is looked up beside the
			// program.
			this.settings.executablePath = Path.GetDirectoryName(typeof(GalleryForm).Assembly.Location);

			// The four user controls come in pairs of one class each; these properties tell each
			// control which document and which image kind it edits, and they are set here before
			// any UpdateUI call reads them.
			this.thumbnailQualityUC.DocumentType = DocType.SSG;
			this.thumbnailQualityUC.QualityType = ImageType.Thumbnail;
			this.imageQualityUC.DocumentType = DocType.SSG;
			this.imageQualityUC.QualityType = ImageType.Image;
			this.thumbnailsRenameUC.DocumentType = DocType.SSG;
			this.thumbnailsRenameUC.ImgType = ImageType.Thumbnail;
			this.imagesRenameUC.DocumentType = DocType.SSG;
			this.imagesRenameUC.ImgType = ImageType.Image;

			this.tmpInfForm = new TemplateInfoForm(this.settings);
			this.wizard = new WizardContainer(this.settings);
			this.prefForm = new PreferencesForm(this.settings);
			// The authorization and evaluation dialogs are created once and reused on every show.
			this.authForm = new AuthorizationForm(this.settings);
			this.registryForm = new RegistryForm(this.settings);
			// Only these three dialogs are watched; HandleDialogHidden gives them a result when
			// they hide themselves.
			this.tmpInfForm.VisibleChanged += new System.EventHandler(this.HandleDialogHidden);
			this.prefForm.VisibleChanged += new System.EventHandler(this.HandleDialogHidden);
			this.registryForm.VisibleChanged += new System.EventHandler(this.HandleDialogHidden);

			// The title is a generated name followed by the fixed ending; GetDocumentName later
			// strips that ending again, so every title set in this class keeps this form.
			this.Text = DocNamePlant.getName() + this.settings.windowEnding;
			// With no collection yet, this disables the tabs and image commands and clears the
			// detail tab.
			this.CheckForEmptyGallery();
			// The new window starts as unchanged, so closing it at once asks no question.
			this.settings.ResetDocumentChanged();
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItemOpen = new System.Windows.Forms.MenuItem();
			this.menuItemSave = new System.Windows.Forms.MenuItem();
			this.menuItemSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItemFileSeparator1 = new System.Windows.Forms.MenuItem();
			this.menuItemAddImages = new System.Windows.Forms.MenuItem();
			this.menuItemAddFolder = new System.Windows.Forms.MenuItem();
			this.menuItemMinimize = new System.Windows.Forms.MenuItem();
			this.menuItemFileSeparator2 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemRemove = new System.Windows.Forms.MenuItem();
			this.menuItemEditSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemRotateCw = new System.Windows.Forms.MenuItem();
			this.menuItemRotateCcw = new System.Windows.Forms.MenuItem();
			this.menuItemFlipH = new System.Windows.Forms.MenuItem();
			this.menuItemFlipV = new System.Windows.Forms.MenuItem();
			this.menuItemOptions = new System.Windows.Forms.MenuItem();
			this.menuItemPreferences = new System.Windows.Forms.MenuItem();
			this.menuItemTools = new System.Windows.Forms.MenuItem();
			this.menuItemWizard = new System.Windows.Forms.MenuItem();
			this.menuItemGenerate = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemLicense = new System.Windows.Forms.MenuItem();
			this.menuItemEnterCode = new System.Windows.Forms.MenuItem();
			this.menuItemBuy = new System.Windows.Forms.MenuItem();
			this.contextMenuImg = new System.Windows.Forms.ContextMenu();
			this.contextItemRemove = new System.Windows.Forms.MenuItem();
			this.contextItemSeparator = new System.Windows.Forms.MenuItem();
			this.contextItemRotateCw = new System.Windows.Forms.MenuItem();
			this.contextItemRotateCcw = new System.Windows.Forms.MenuItem();
			this.contextItemFlipH = new System.Windows.Forms.MenuItem();
			this.contextItemFlipV = new System.Windows.Forms.MenuItem();
			this.timerScroll = new System.Windows.Forms.Timer(this.components);
			this.imgPanel = new System.Windows.Forms.Panel();
			this.picBoxDetail = new System.Windows.Forms.PictureBox();
			this.ImgManipulation = new SlideStudio.UI.ImgManipulationUC();
			this.tabControlSettings = new System.Windows.Forms.TabControl();
			this.tabPageDetail = new System.Windows.Forms.TabPage();
			this.tabPageSize = new System.Windows.Forms.TabPage();
			this.tabPageWeb = new System.Windows.Forms.TabPage();
			this.tabPageFTP = new System.Windows.Forms.TabPage();
			this.labelShortText = new System.Windows.Forms.Label();
			this.textBoxShortText = new System.Windows.Forms.TextBox();
			this.labelDetailText = new System.Windows.Forms.Label();
			this.textBoxDetailText = new System.Windows.Forms.TextBox();
			this.exifInfo = new SlideStudio.UI.ExifInfoUC();
			this.groupBoxThumbnails = new System.Windows.Forms.GroupBox();
			this.labelThumbnailsWidth = new System.Windows.Forms.Label();
			this.textBoxThumbnailsWidth = new System.Windows.Forms.TextBox();
			this.labelThumbnailsHeight = new System.Windows.Forms.Label();
			this.textBoxThumbnailsHeight = new System.Windows.Forms.TextBox();
			this.checkBoxThumbnailsProportions = new System.Windows.Forms.CheckBox();
			this.groupBoxImages = new System.Windows.Forms.GroupBox();
			this.checkBoxImagesResize = new System.Windows.Forms.CheckBox();
			this.labelImagesWidth = new System.Windows.Forms.Label();
			this.textBoxImagesWidth = new System.Windows.Forms.TextBox();
			this.labelImagesHeight = new System.Windows.Forms.Label();
			this.textBoxImagesHeight = new System.Windows.Forms.TextBox();
			this.checkBoxImagesProportions = new System.Windows.Forms.CheckBox();
			this.thumbnailQualityUC = new SlideStudio.UI.JPEGQualityUC();
			this.imageQualityUC = new SlideStudio.UI.JPEGQualityUC();
			this.thumbnailsRenameUC = new SlideStudio.UI.ImgRenameUC();
			this.imagesRenameUC = new SlideStudio.UI.ImgRenameUC();
			this.activeTemplateGroupBox = new System.Windows.Forms.GroupBox();
			this.activeTemplateLabel = new System.Windows.Forms.Label();
			this.buttonSelectTemplate = new System.Windows.Forms.Button();
			this.detailimgGroupBox = new System.Windows.Forms.GroupBox();
			this.detailimgPicBox = new System.Windows.Forms.PictureBox();
			this.detailimgDescLabel = new System.Windows.Forms.Label();
			this.detailimgBGColorButton = new System.Windows.Forms.Button();
			this.detailimgBGColorLabel = new System.Windows.Forms.Label();
			this.detailimgTextColorButton = new System.Windows.Forms.Button();
			this.detailimgTextColorLabel = new System.Windows.Forms.Label();
			this.detailimgLinkColorButton = new System.Windows.Forms.Button();
			this.detailimgLinkColorLabel = new System.Windows.Forms.Label();
			this.detailimgVLinkColorButton = new System.Windows.Forms.Button();
			this.detailimgVLinkColorLabel = new System.Windows.Forms.Label();
			this.detailimgALinkColorButton = new System.Windows.Forms.Button();
			this.detailimgALinkColorLabel = new System.Windows.Forms.Label();
			this.checkBoxGenerateDetailPages = new System.Windows.Forms.CheckBox();
			this.overviewGroupBox = new System.Windows.Forms.GroupBox();
			this.overviewPicBox = new System.Windows.Forms.PictureBox();
			this.overviewDescLabel = new System.Windows.Forms.Label();
			this.overviewBGColorButton = new System.Windows.Forms.Button();
			this.overviewBGColorLabel = new System.Windows.Forms.Label();
			this.overviewTextColorButton = new System.Windows.Forms.Button();
			this.overviewTextColorLabel = new System.Windows.Forms.Label();
			this.overviewLinkColorButton = new System.Windows.Forms.Button();
			this.overviewLinkColorLabel = new System.Windows.Forms.Label();
			this.overviewVLinkColorButton = new System.Windows.Forms.Button();
			this.overviewVLinkColorLabel = new System.Windows.Forms.Label();
			this.overviewALinkColorButton = new System.Windows.Forms.Button();
			this.overviewALinkColorLabel = new System.Windows.Forms.Label();
			this.checkBoxGenerateOverviewPages = new System.Windows.Forms.CheckBox();
			this.checkBoxGenerateIndex = new System.Windows.Forms.CheckBox();
			this.labelOutputCaption = new System.Windows.Forms.Label();
			this.labelOutputDirectory = new System.Windows.Forms.Label();
			this.buttonOutputDirectory = new System.Windows.Forms.Button();
			this.labelThumbnailsProgress = new System.Windows.Forms.Label();
			this.progressBarThumbnails = new System.Windows.Forms.ProgressBar();
			this.labelImagesProgress = new System.Windows.Forms.Label();
			this.progressBarImages = new System.Windows.Forms.ProgressBar();
			this.labelWebPagesProgress = new System.Windows.Forms.Label();
			this.progressBarWebPagesProcess = new System.Windows.Forms.ProgressBar();
			this.buttonGenerate = new System.Windows.Forms.Button();
			this.FTPTabPage = new SlideStudio.UI.FTPUC();
			this.tabControlSettings.SuspendLayout();
			this.tabPageDetail.SuspendLayout();
			this.tabPageSize.SuspendLayout();
			this.tabPageWeb.SuspendLayout();
			this.tabPageFTP.SuspendLayout();
			this.groupBoxThumbnails.SuspendLayout();
			this.groupBoxImages.SuspendLayout();
			this.activeTemplateGroupBox.SuspendLayout();
			this.detailimgGroupBox.SuspendLayout();
			this.overviewGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItemFile,
																					 this.menuItemEdit,
																					 this.menuItemOptions,
																					 this.menuItemTools,
																					 this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemNew,
																						 this.menuItemOpen,
																						 this.menuItemSave,
																						 this.menuItemSaveAs,
																						 this.menuItemFileSeparator1,
																						 this.menuItemAddImages,
																						 this.menuItemAddFolder,
																						 this.menuItemMinimize,
																						 this.menuItemFileSeparator2,
																						 this.menuItemExit});
			this.menuItemFile.Text = "&File";
			// 
			// menuItemNew
			// 
			this.menuItemNew.Index = 0;
			this.menuItemNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuItemNew.Text = "&New";
			this.menuItemNew.Click += new System.EventHandler(this.HandleNew);
			// 
			// menuItemOpen
			// 
			this.menuItemOpen.Index = 1;
			this.menuItemOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItemOpen.Text = "&Open...";
			this.menuItemOpen.Click += new System.EventHandler(this.HandleOpen);
			// 
			// menuItemSave
			// 
			this.menuItemSave.Index = 2;
			this.menuItemSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuItemSave.Text = "&Save";
			this.menuItemSave.Click += new System.EventHandler(this.HandleSave);
			// 
			// menuItemSaveAs
			// 
			this.menuItemSaveAs.Index = 3;
			this.menuItemSaveAs.Text = "Save &As...";
			this.menuItemSaveAs.Click += new System.EventHandler(this.HandleSaveAs);
			// 
			// menuItemFileSeparator1
			// 
			this.menuItemFileSeparator1.Index = 4;
			this.menuItemFileSeparator1.Text = "-";
			// 
			// menuItemAddImages
			// 
			this.menuItemAddImages.Index = 5;
			this.menuItemAddImages.Text = "Add &Images...";
			this.menuItemAddImages.Click += new System.EventHandler(this.AddImgHandler);
			// 
			// menuItemAddFolder
			// 
			this.menuItemAddFolder.Index = 6;
			this.menuItemAddFolder.Text = "Add &Folder...";
			this.menuItemAddFolder.Click += new System.EventHandler(this.HandleAddFolder);
			// 
			// menuItemMinimize
			// 
			this.menuItemMinimize.Index = 7;
			this.menuItemMinimize.Text = "&Minimize While Adding";
			this.menuItemMinimize.Click += new System.EventHandler(this.HandleMinimizeWhileAdding);
			// 
			// menuItemFileSeparator2
			// 
			this.menuItemFileSeparator2.Index = 8;
			this.menuItemFileSeparator2.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 9;
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Click += new System.EventHandler(this.HandleExit);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemRemove,
																						 this.menuItemEditSeparator,
																						 this.menuItemRotateCw,
																						 this.menuItemRotateCcw,
																						 this.menuItemFlipH,
																						 this.menuItemFlipV});
			this.menuItemEdit.Text = "&Edit";
			// 
			// menuItemRemove
			// 
			this.menuItemRemove.Index = 0;
			this.menuItemRemove.Text = "&Remove Images";
			this.menuItemRemove.Click += new System.EventHandler(this.HandleRemove);
			// 
			// menuItemEditSeparator
			// 
			this.menuItemEditSeparator.Index = 1;
			this.menuItemEditSeparator.Text = "-";
			// 
			// menuItemRotateCw
			// 
			this.menuItemRotateCw.Index = 2;
			this.menuItemRotateCw.Text = "Rotate &Clockwise";
			this.menuItemRotateCw.Click += new System.EventHandler(this.HandleRotateCw);
			// 
			// menuItemRotateCcw
			// 
			this.menuItemRotateCcw.Index = 3;
			this.menuItemRotateCcw.Text = "Rotate C&ounter-Clockwise";
			this.menuItemRotateCcw.Click += new System.EventHandler(this.HandleRotateCcw);
			// 
			// menuItemFlipH
			// 
			this.menuItemFlipH.Index = 4;
			this.menuItemFlipH.Text = "Flip &Horizontal";
			this.menuItemFlipH.Click += new System.EventHandler(this.HandleFlipH);
			// 
			// menuItemFlipV
			// 
			this.menuItemFlipV.Index = 5;
			this.menuItemFlipV.Text = "Flip &Vertical";
			this.menuItemFlipV.Click += new System.EventHandler(this.HandleFlipV);
			// 
			// menuItemOptions
			// 
			this.menuItemOptions.Index = 2;
			this.menuItemOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemPreferences});
			this.menuItemOptions.Text = "&Options";
			// 
			// menuItemPreferences
			// 
			this.menuItemPreferences.Index = 0;
			this.menuItemPreferences.Text = "&Preferences...";
			this.menuItemPreferences.Click += new System.EventHandler(this.HandlePreferences);
			// 
			// menuItemTools
			// 
			this.menuItemTools.Index = 3;
			this.menuItemTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemWizard,
																						  this.menuItemGenerate});
			this.menuItemTools.Text = "&Tools";
			// 
			// menuItemWizard
			// 
			this.menuItemWizard.Index = 0;
			this.menuItemWizard.Text = "&Wizard...";
			this.menuItemWizard.Click += new System.EventHandler(this.HandleWizard);
			// 
			// menuItemGenerate
			// 
			this.menuItemGenerate.Index = 1;
			this.menuItemGenerate.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.menuItemGenerate.Text = "&Generate";
			this.menuItemGenerate.Click += new System.EventHandler(this.HandleGenerateViewWebpages);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 4;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemLicense,
																						 this.menuItemEnterCode,
																						 this.menuItemBuy});
			this.menuItemHelp.Text = "&Help";
			// 
			// menuItemLicense
			// 
			this.menuItemLicense.Index = 0;
			this.menuItemLicense.Text = "&License...";
			this.menuItemLicense.Click += new System.EventHandler(this.HandleLicense);
			// 
			// menuItemEnterCode
			// 
			this.menuItemEnterCode.Index = 1;
			this.menuItemEnterCode.Text = "&Enter Authorization Code...";
			this.menuItemEnterCode.Click += new System.EventHandler(this.HandleEnterCode);
			// 
			// menuItemBuy
			// 
			this.menuItemBuy.Index = 2;
			this.menuItemBuy.Text = "&Buy...";
			this.menuItemBuy.Click += new System.EventHandler(this.HandleBuy);
			// 
			// contextMenuImg
			// 
			this.contextMenuImg.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.contextItemRemove,
																						   this.contextItemSeparator,
																						   this.contextItemRotateCw,
																						   this.contextItemRotateCcw,
																						   this.contextItemFlipH,
																						   this.contextItemFlipV});
			// 
			// contextItemRemove
			// 
			this.contextItemRemove.Index = 0;
			this.contextItemRemove.Text = "&Remove Images";
			this.contextItemRemove.Click += new System.EventHandler(this.HandleRemove);
			// 
			// contextItemSeparator
			// 
			this.contextItemSeparator.Index = 1;
			this.contextItemSeparator.Text = "-";
			// 
			// contextItemRotateCw
			// 
			this.contextItemRotateCw.Index = 2;
			this.contextItemRotateCw.Text = "Rotate &Clockwise";
			this.contextItemRotateCw.Click += new System.EventHandler(this.HandleRotateCw);
			// 
			// contextItemRotateCcw
			// 
			this.contextItemRotateCcw.Index = 3;
			this.contextItemRotateCcw.Text = "Rotate C&ounter-Clockwise";
			this.contextItemRotateCcw.Click += new System.EventHandler(this.HandleRotateCcw);
			// 
			// contextItemFlipH
			// 
			this.contextItemFlipH.Index = 4;
			this.contextItemFlipH.Text = "Flip &Horizontal";
			this.contextItemFlipH.Click += new System.EventHandler(this.HandleFlipH);
			// 
			// contextItemFlipV
			// 
			this.contextItemFlipV.Index = 5;
			this.contextItemFlipV.Text = "Flip &Vertical";
			this.contextItemFlipV.Click += new System.EventHandler(this.HandleFlipV);
			// 
			// timerScroll
			// 
			this.timerScroll.Enabled = true;
			this.timerScroll.Interval = 50;
			this.timerScroll.Tick += new System.EventHandler(this.HandleScrollTimer);
			// 
			// imgPanel
			// 
			this.imgPanel.AutoScroll = true;
			this.imgPanel.BackColor = System.Drawing.SystemColors.Window;
			this.imgPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.imgPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.imgPanel.Name = "imgPanel";
			this.imgPanel.Size = new System.Drawing.Size(968, 236);
			this.imgPanel.TabIndex = 0;
			// 
			// picBoxDetail
			// 
			this.picBoxDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBoxDetail.Location = new System.Drawing.Point(8, 244);
			this.picBoxDetail.Name = "picBoxDetail";
			this.picBoxDetail.Size = new System.Drawing.Size(320, 240);
			this.picBoxDetail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBoxDetail.TabIndex = 1;
			this.picBoxDetail.TabStop = false;
			// 
			// ImgManipulation
			// 
			this.ImgManipulation.Location = new System.Drawing.Point(8, 492);
			this.ImgManipulation.Name = "ImgManipulation";
			this.ImgManipulation.Size = new System.Drawing.Size(200, 168);
			this.ImgManipulation.TabIndex = 2;
			// 
			// tabControlSettings
			// 
			this.tabControlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.tabPageDetail,
																							 this.tabPageSize,
																							 this.tabPageWeb,
																							 this.tabPageFTP});
			this.tabControlSettings.Location = new System.Drawing.Point(336, 244);
			this.tabControlSettings.Name = "tabControlSettings";
			this.tabControlSettings.SelectedIndex = 0;
			this.tabControlSettings.Size = new System.Drawing.Size(624, 424);
			this.tabControlSettings.TabIndex = 3;
			// 
			// tabPageDetail
			// 
			this.tabPageDetail.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.labelShortText,
																						this.textBoxShortText,
																						this.labelDetailText,
																						this.textBoxDetailText,
																						this.exifInfo});
			this.tabPageDetail.Name = "tabPageDetail";
			this.tabPageDetail.Size = new System.Drawing.Size(616, 398);
			this.tabPageDetail.TabIndex = 0;
			this.tabPageDetail.Text = "Detail";
			// 
			// labelShortText
			// 
			this.labelShortText.Location = new System.Drawing.Point(8, 12);
			this.labelShortText.Name = "labelShortText";
			this.labelShortText.Size = new System.Drawing.Size(80, 16);
			this.labelShortText.TabIndex = 0;
			this.labelShortText.Text = "Short Text";
			// 
			// textBoxShortText
			// 
			this.textBoxShortText.Location = new System.Drawing.Point(96, 8);
			this.textBoxShortText.Name = "textBoxShortText";
			this.textBoxShortText.Size = new System.Drawing.Size(512, 20);
			this.textBoxShortText.TabIndex = 1;
			this.textBoxShortText.Text = "";
			this.textBoxShortText.TextChanged += new System.EventHandler(this.HandleShortTextChanged);
			// 
			// labelDetailText
			// 
			this.labelDetailText.Location = new System.Drawing.Point(8, 40);
			this.labelDetailText.Name = "labelDetailText";
			this.labelDetailText.Size = new System.Drawing.Size(80, 16);
			this.labelDetailText.TabIndex = 2;
			this.labelDetailText.Text = "Detail Text";
			// 
			// textBoxDetailText
			// 
			this.textBoxDetailText.Location = new System.Drawing.Point(96, 36);
			this.textBoxDetailText.Multiline = true;
			this.textBoxDetailText.Name = "textBoxDetailText";
			this.textBoxDetailText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxDetailText.Size = new System.Drawing.Size(512, 64);
			this.textBoxDetailText.TabIndex = 3;
			this.textBoxDetailText.Text = "";
			this.textBoxDetailText.TextChanged += new System.EventHandler(this.HandleDetailTextChanged);
			// 
			// exifInfo
			// 
			this.exifInfo.Location = new System.Drawing.Point(8, 108);
			this.exifInfo.Name = "exifInfo";
			this.exifInfo.Size = new System.Drawing.Size(600, 280);
			this.exifInfo.TabIndex = 4;
			// 
			// tabPageSize
			// 
			this.tabPageSize.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.groupBoxThumbnails,
																					  this.groupBoxImages,
																					  this.thumbnailQualityUC,
																					  this.thumbnailsRenameUC,
																					  this.imageQualityUC,
																					  this.imagesRenameUC});
			this.tabPageSize.Name = "tabPageSize";
			this.tabPageSize.Size = new System.Drawing.Size(616, 398);
			this.tabPageSize.TabIndex = 1;
			this.tabPageSize.Text = "Thumbnails / Images";
			// 
			// groupBoxThumbnails
			// 
			this.groupBoxThumbnails.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.labelThumbnailsWidth,
																							 this.textBoxThumbnailsWidth,
																							 this.labelThumbnailsHeight,
																							 this.textBoxThumbnailsHeight,
																							 this.checkBoxThumbnailsProportions});
			this.groupBoxThumbnails.Location = new System.Drawing.Point(8, 8);
			this.groupBoxThumbnails.Name = "groupBoxThumbnails";
			this.groupBoxThumbnails.Size = new System.Drawing.Size(208, 154);
			this.groupBoxThumbnails.TabIndex = 0;
			this.groupBoxThumbnails.TabStop = false;
			this.groupBoxThumbnails.Text = "Thumbnails";
			// 
			// labelThumbnailsWidth
			// 
			this.labelThumbnailsWidth.Location = new System.Drawing.Point(8, 32);
			this.labelThumbnailsWidth.Name = "labelThumbnailsWidth";
			this.labelThumbnailsWidth.Size = new System.Drawing.Size(48, 20);
			this.labelThumbnailsWidth.TabIndex = 0;
			this.labelThumbnailsWidth.Text = "Width";
			// 
			// textBoxThumbnailsWidth
			// 
			this.textBoxThumbnailsWidth.Location = new System.Drawing.Point(56, 32);
			this.textBoxThumbnailsWidth.Name = "textBoxThumbnailsWidth";
			this.textBoxThumbnailsWidth.Size = new System.Drawing.Size(56, 20);
			this.textBoxThumbnailsWidth.TabIndex = 1;
			this.textBoxThumbnailsWidth.Text = "";
			this.textBoxThumbnailsWidth.TextChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// labelThumbnailsHeight
			// 
			this.labelThumbnailsHeight.Location = new System.Drawing.Point(8, 64);
			this.labelThumbnailsHeight.Name = "labelThumbnailsHeight";
			this.labelThumbnailsHeight.Size = new System.Drawing.Size(48, 20);
			this.labelThumbnailsHeight.TabIndex = 2;
			this.labelThumbnailsHeight.Text = "Height";
			// 
			// textBoxThumbnailsHeight
			// 
			this.textBoxThumbnailsHeight.Location = new System.Drawing.Point(56, 64);
			this.textBoxThumbnailsHeight.Name = "textBoxThumbnailsHeight";
			this.textBoxThumbnailsHeight.Size = new System.Drawing.Size(56, 20);
			this.textBoxThumbnailsHeight.TabIndex = 3;
			this.textBoxThumbnailsHeight.Text = "";
			this.textBoxThumbnailsHeight.TextChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// checkBoxThumbnailsProportions
			// 
			this.checkBoxThumbnailsProportions.Location = new System.Drawing.Point(56, 96);
			this.checkBoxThumbnailsProportions.Name = "checkBoxThumbnailsProportions";
			this.checkBoxThumbnailsProportions.Size = new System.Drawing.Size(144, 24);
			this.checkBoxThumbnailsProportions.TabIndex = 4;
			this.checkBoxThumbnailsProportions.Text = "Maintain Proportions";
			this.checkBoxThumbnailsProportions.CheckedChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// groupBoxImages
			// 
			this.groupBoxImages.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.checkBoxImagesResize,
																						 this.labelImagesWidth,
																						 this.textBoxImagesWidth,
																						 this.labelImagesHeight,
																						 this.textBoxImagesHeight,
																						 this.checkBoxImagesProportions});
			this.groupBoxImages.Location = new System.Drawing.Point(8, 168);
			this.groupBoxImages.Name = "groupBoxImages";
			this.groupBoxImages.Size = new System.Drawing.Size(208, 154);
			this.groupBoxImages.TabIndex = 1;
			this.groupBoxImages.TabStop = false;
			this.groupBoxImages.Text = "Images";
			// 
			// checkBoxImagesResize
			// 
			this.checkBoxImagesResize.Location = new System.Drawing.Point(56, 16);
			this.checkBoxImagesResize.Name = "checkBoxImagesResize";
			this.checkBoxImagesResize.Size = new System.Drawing.Size(144, 24);
			this.checkBoxImagesResize.TabIndex = 0;
			this.checkBoxImagesResize.Text = "Resize";
			this.checkBoxImagesResize.CheckedChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// labelImagesWidth
			// 
			this.labelImagesWidth.Location = new System.Drawing.Point(8, 48);
			this.labelImagesWidth.Name = "labelImagesWidth";
			this.labelImagesWidth.Size = new System.Drawing.Size(48, 20);
			this.labelImagesWidth.TabIndex = 1;
			this.labelImagesWidth.Text = "Width";
			// 
			// textBoxImagesWidth
			// 
			this.textBoxImagesWidth.Location = new System.Drawing.Point(56, 48);
			this.textBoxImagesWidth.Name = "textBoxImagesWidth";
			this.textBoxImagesWidth.Size = new System.Drawing.Size(56, 20);
			this.textBoxImagesWidth.TabIndex = 2;
			this.textBoxImagesWidth.Text = "";
			this.textBoxImagesWidth.TextChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// labelImagesHeight
			// 
			this.labelImagesHeight.Location = new System.Drawing.Point(8, 80);
			this.labelImagesHeight.Name = "labelImagesHeight";
			this.labelImagesHeight.Size = new System.Drawing.Size(48, 20);
			this.labelImagesHeight.TabIndex = 3;
			this.labelImagesHeight.Text = "Height";
			// 
			// textBoxImagesHeight
			// 
			this.textBoxImagesHeight.Location = new System.Drawing.Point(56, 80);
			this.textBoxImagesHeight.Name = "textBoxImagesHeight";
			this.textBoxImagesHeight.Size = new System.Drawing.Size(56, 20);
			this.textBoxImagesHeight.TabIndex = 4;
			this.textBoxImagesHeight.Text = "";
			this.textBoxImagesHeight.TextChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// checkBoxImagesProportions
			// 
			this.checkBoxImagesProportions.Location = new System.Drawing.Point(56, 112);
			this.checkBoxImagesProportions.Name = "checkBoxImagesProportions";
			this.checkBoxImagesProportions.Size = new System.Drawing.Size(144, 24);
			this.checkBoxImagesProportions.TabIndex = 5;
			this.checkBoxImagesProportions.Text = "Maintain Proportions";
			this.checkBoxImagesProportions.CheckedChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// thumbnailQualityUC
			// 
			this.thumbnailQualityUC.Location = new System.Drawing.Point(224, 8);
			this.thumbnailQualityUC.Name = "thumbnailQualityUC";
			this.thumbnailQualityUC.Size = new System.Drawing.Size(224, 64);
			this.thumbnailQualityUC.TabIndex = 2;
			// 
			// thumbnailsRenameUC
			// 
			this.thumbnailsRenameUC.Location = new System.Drawing.Point(224, 72);
			this.thumbnailsRenameUC.Name = "thumbnailsRenameUC";
			this.thumbnailsRenameUC.Size = new System.Drawing.Size(224, 96);
			this.thumbnailsRenameUC.TabIndex = 3;
			// 
			// imageQualityUC
			// 
			this.imageQualityUC.Location = new System.Drawing.Point(224, 168);
			this.imageQualityUC.Name = "imageQualityUC";
			this.imageQualityUC.Size = new System.Drawing.Size(224, 64);
			this.imageQualityUC.TabIndex = 4;
			// 
			// imagesRenameUC
			// 
			this.imagesRenameUC.Location = new System.Drawing.Point(224, 232);
			this.imagesRenameUC.Name = "imagesRenameUC";
			this.imagesRenameUC.Size = new System.Drawing.Size(224, 96);
			this.imagesRenameUC.TabIndex = 5;
			// 
			// tabPageWeb
			// 
			this.tabPageWeb.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.activeTemplateGroupBox,
																					 this.buttonSelectTemplate,
																					 this.detailimgGroupBox,
																					 this.overviewGroupBox,
																					 this.checkBoxGenerateIndex,
																					 this.labelOutputCaption,
																					 this.labelOutputDirectory,
																					 this.buttonOutputDirectory,
																					 this.labelThumbnailsProgress,
																					 this.progressBarThumbnails,
																					 this.labelImagesProgress,
																					 this.progressBarImages,
																					 this.labelWebPagesProgress,
																					 this.progressBarWebPagesProcess,
																					 this.buttonGenerate});
			this.tabPageWeb.Name = "tabPageWeb";
			this.tabPageWeb.Size = new System.Drawing.Size(616, 398);
			this.tabPageWeb.TabIndex = 2;
			this.tabPageWeb.Text = "Web";
			// 
			// activeTemplateGroupBox
			// 
			this.activeTemplateGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.activeTemplateLabel});
			this.activeTemplateGroupBox.Location = new System.Drawing.Point(8, 4);
			this.activeTemplateGroupBox.Name = "activeTemplateGroupBox";
			this.activeTemplateGroupBox.Size = new System.Drawing.Size(480, 44);
			this.activeTemplateGroupBox.TabIndex = 0;
			this.activeTemplateGroupBox.TabStop = false;
			this.activeTemplateGroupBox.Text = "Active Template";
			// 
			// activeTemplateLabel
			// 
			this.activeTemplateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.activeTemplateLabel.Location = new System.Drawing.Point(8, 20);
			this.activeTemplateLabel.Name = "activeTemplateLabel";
			this.activeTemplateLabel.Size = new System.Drawing.Size(464, 16);
			this.activeTemplateLabel.TabIndex = 0;
			// 
			// buttonSelectTemplate
			// 
			this.buttonSelectTemplate.Location = new System.Drawing.Point(496, 16);
			this.buttonSelectTemplate.Name = "buttonSelectTemplate";
			this.buttonSelectTemplate.Size = new System.Drawing.Size(112, 24);
			this.buttonSelectTemplate.TabIndex = 1;
			this.buttonSelectTemplate.Text = "Select Template...";
			this.buttonSelectTemplate.Click += new System.EventHandler(this.HandleSelectTemplate);
			// 
			// detailimgGroupBox
			// 
			this.detailimgGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.detailimgPicBox,
																							this.detailimgDescLabel,
																							this.detailimgBGColorButton,
																							this.detailimgBGColorLabel,
																							this.detailimgTextColorButton,
																							this.detailimgTextColorLabel,
																							this.detailimgLinkColorButton,
																							this.detailimgLinkColorLabel,
																							this.detailimgVLinkColorButton,
																							this.detailimgVLinkColorLabel,
																							this.detailimgALinkColorButton,
																							this.detailimgALinkColorLabel,
																							this.checkBoxGenerateDetailPages});
			this.detailimgGroupBox.Location = new System.Drawing.Point(8, 52);
			this.detailimgGroupBox.Name = "detailimgGroupBox";
			this.detailimgGroupBox.Size = new System.Drawing.Size(296, 200);
			this.detailimgGroupBox.TabIndex = 2;
			this.detailimgGroupBox.TabStop = false;
			this.detailimgGroupBox.Text = "Detail Pages";
			// 
			// detailimgPicBox
			// 
			this.detailimgPicBox.Location = new System.Drawing.Point(8, 20);
			this.detailimgPicBox.Name = "detailimgPicBox";
			this.detailimgPicBox.Size = new System.Drawing.Size(100, 80);
			this.detailimgPicBox.TabIndex = 0;
			this.detailimgPicBox.TabStop = false;
			// 
			// detailimgDescLabel
			// 
			this.detailimgDescLabel.Location = new System.Drawing.Point(8, 104);
			this.detailimgDescLabel.Name = "detailimgDescLabel";
			this.detailimgDescLabel.Size = new System.Drawing.Size(120, 88);
			this.detailimgDescLabel.TabIndex = 1;
			// 
			// detailimgBGColorButton
			// 
			this.detailimgBGColorButton.Location = new System.Drawing.Point(136, 20);
			this.detailimgBGColorButton.Name = "detailimgBGColorButton";
			this.detailimgBGColorButton.Size = new System.Drawing.Size(24, 20);
			this.detailimgBGColorButton.TabIndex = 2;
			this.detailimgBGColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// detailimgBGColorLabel
			// 
			this.detailimgBGColorLabel.Location = new System.Drawing.Point(168, 22);
			this.detailimgBGColorLabel.Name = "detailimgBGColorLabel";
			this.detailimgBGColorLabel.Size = new System.Drawing.Size(120, 16);
			this.detailimgBGColorLabel.TabIndex = 3;
			this.detailimgBGColorLabel.Text = "Background Color";
			// 
			// detailimgTextColorButton
			// 
			this.detailimgTextColorButton.Location = new System.Drawing.Point(136, 44);
			this.detailimgTextColorButton.Name = "detailimgTextColorButton";
			this.detailimgTextColorButton.Size = new System.Drawing.Size(24, 20);
			this.detailimgTextColorButton.TabIndex = 4;
			this.detailimgTextColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// detailimgTextColorLabel
			// 
			this.detailimgTextColorLabel.Location = new System.Drawing.Point(168, 46);
			this.detailimgTextColorLabel.Name = "detailimgTextColorLabel";
			this.detailimgTextColorLabel.Size = new System.Drawing.Size(120, 16);
			this.detailimgTextColorLabel.TabIndex = 5;
			this.detailimgTextColorLabel.Text = "Text Color";
			// 
			// detailimgLinkColorButton
			// 
			this.detailimgLinkColorButton.Location = new System.Drawing.Point(136, 68);
			this.detailimgLinkColorButton.Name = "detailimgLinkColorButton";
			this.detailimgLinkColorButton.Size = new System.Drawing.Size(24, 20);
			this.detailimgLinkColorButton.TabIndex = 6;
			this.detailimgLinkColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// detailimgLinkColorLabel
			// 
			this.detailimgLinkColorLabel.Location = new System.Drawing.Point(168, 70);
			this.detailimgLinkColorLabel.Name = "detailimgLinkColorLabel";
			this.detailimgLinkColorLabel.Size = new System.Drawing.Size(120, 16);
			this.detailimgLinkColorLabel.TabIndex = 7;
			this.detailimgLinkColorLabel.Text = "Link Color";
			// 
			// detailimgVLinkColorButton
			// 
			this.detailimgVLinkColorButton.Location = new System.Drawing.Point(136, 92);
			this.detailimgVLinkColorButton.Name = "detailimgVLinkColorButton";
			this.detailimgVLinkColorButton.Size = new System.Drawing.Size(24, 20);
			this.detailimgVLinkColorButton.TabIndex = 8;
			this.detailimgVLinkColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// detailimgVLinkColorLabel
			// 
			this.detailimgVLinkColorLabel.Location = new System.Drawing.Point(168, 94);
			this.detailimgVLinkColorLabel.Name = "detailimgVLinkColorLabel";
			this.detailimgVLinkColorLabel.Size = new System.Drawing.Size(120, 16);
			this.detailimgVLinkColorLabel.TabIndex = 9;
			this.detailimgVLinkColorLabel.Text = "Visited Link Color";
			// 
			// detailimgALinkColorButton
			// 
			this.detailimgALinkColorButton.Location = new System.Drawing.Point(136, 116);
			this.detailimgALinkColorButton.Name = "detailimgALinkColorButton";
			this.detailimgALinkColorButton.Size = new System.Drawing.Size(24, 20);
			this.detailimgALinkColorButton.TabIndex = 10;
			this.detailimgALinkColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// detailimgALinkColorLabel
			// 
			this.detailimgALinkColorLabel.Location = new System.Drawing.Point(168, 118);
			this.detailimgALinkColorLabel.Name = "detailimgALinkColorLabel";
			this.detailimgALinkColorLabel.Size = new System.Drawing.Size(120, 16);
			this.detailimgALinkColorLabel.TabIndex = 11;
			this.detailimgALinkColorLabel.Text = "Active Link Color";
			// 
			// checkBoxGenerateDetailPages
			// 
			this.checkBoxGenerateDetailPages.Checked = true;
			this.checkBoxGenerateDetailPages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateDetailPages.Location = new System.Drawing.Point(136, 168);
			this.checkBoxGenerateDetailPages.Name = "checkBoxGenerateDetailPages";
			this.checkBoxGenerateDetailPages.Size = new System.Drawing.Size(152, 20);
			this.checkBoxGenerateDetailPages.TabIndex = 12;
			this.checkBoxGenerateDetailPages.Text = "Generate detail pages";
			this.checkBoxGenerateDetailPages.CheckedChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// overviewGroupBox
			// 
			this.overviewGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.overviewPicBox,
																						   this.overviewDescLabel,
																						   this.overviewBGColorButton,
																						   this.overviewBGColorLabel,
																						   this.overviewTextColorButton,
																						   this.overviewTextColorLabel,
																						   this.overviewLinkColorButton,
																						   this.overviewLinkColorLabel,
																						   this.overviewVLinkColorButton,
																						   this.overviewVLinkColorLabel,
																						   this.overviewALinkColorButton,
																						   this.overviewALinkColorLabel,
																						   this.checkBoxGenerateOverviewPages});
			this.overviewGroupBox.Location = new System.Drawing.Point(312, 52);
			this.overviewGroupBox.Name = "overviewGroupBox";
			this.overviewGroupBox.Size = new System.Drawing.Size(296, 200);
			this.overviewGroupBox.TabIndex = 3;
			this.overviewGroupBox.TabStop = false;
			this.overviewGroupBox.Text = "Overview Pages";
			// 
			// overviewPicBox
			// 
			this.overviewPicBox.Location = new System.Drawing.Point(8, 20);
			this.overviewPicBox.Name = "overviewPicBox";
			this.overviewPicBox.Size = new System.Drawing.Size(100, 80);
			this.overviewPicBox.TabIndex = 0;
			this.overviewPicBox.TabStop = false;
			// 
			// overviewDescLabel
			// 
			this.overviewDescLabel.Location = new System.Drawing.Point(8, 104);
			this.overviewDescLabel.Name = "overviewDescLabel";
			this.overviewDescLabel.Size = new System.Drawing.Size(120, 88);
			this.overviewDescLabel.TabIndex = 1;
			// 
			// overviewBGColorButton
			// 
			this.overviewBGColorButton.Location = new System.Drawing.Point(136, 20);
			this.overviewBGColorButton.Name = "overviewBGColorButton";
			this.overviewBGColorButton.Size = new System.Drawing.Size(24, 20);
			this.overviewBGColorButton.TabIndex = 2;
			this.overviewBGColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// overviewBGColorLabel
			// 
			this.overviewBGColorLabel.Location = new System.Drawing.Point(168, 22);
			this.overviewBGColorLabel.Name = "overviewBGColorLabel";
			this.overviewBGColorLabel.Size = new System.Drawing.Size(120, 16);
			this.overviewBGColorLabel.TabIndex = 3;
			this.overviewBGColorLabel.Text = "Background Color";
			// 
			// overviewTextColorButton
			// 
			this.overviewTextColorButton.Location = new System.Drawing.Point(136, 44);
			this.overviewTextColorButton.Name = "overviewTextColorButton";
			this.overviewTextColorButton.Size = new System.Drawing.Size(24, 20);
			this.overviewTextColorButton.TabIndex = 4;
			this.overviewTextColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// overviewTextColorLabel
			// 
			this.overviewTextColorLabel.Location = new System.Drawing.Point(168, 46);
			this.overviewTextColorLabel.Name = "overviewTextColorLabel";
			this.overviewTextColorLabel.Size = new System.Drawing.Size(120, 16);
			this.overviewTextColorLabel.TabIndex = 5;
			this.overviewTextColorLabel.Text = "Text Color";
			// 
			// overviewLinkColorButton
			// 
			this.overviewLinkColorButton.Location = new System.Drawing.Point(136, 68);
			this.overviewLinkColorButton.Name = "overviewLinkColorButton";
			this.overviewLinkColorButton.Size = new System.Drawing.Size(24, 20);
			this.overviewLinkColorButton.TabIndex = 6;
			this.overviewLinkColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// overviewLinkColorLabel
			// 
			this.overviewLinkColorLabel.Location = new System.Drawing.Point(168, 70);
			this.overviewLinkColorLabel.Name = "overviewLinkColorLabel";
			this.overviewLinkColorLabel.Size = new System.Drawing.Size(120, 16);
			this.overviewLinkColorLabel.TabIndex = 7;
			this.overviewLinkColorLabel.Text = "Link Color";
			// 
			// overviewVLinkColorButton
			// 
			this.overviewVLinkColorButton.Location = new System.Drawing.Point(136, 92);
			this.overviewVLinkColorButton.Name = "overviewVLinkColorButton";
			this.overviewVLinkColorButton.Size = new System.Drawing.Size(24, 20);
			this.overviewVLinkColorButton.TabIndex = 8;
			this.overviewVLinkColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// overviewVLinkColorLabel
			// 
			this.overviewVLinkColorLabel.Location = new System.Drawing.Point(168, 94);
			this.overviewVLinkColorLabel.Name = "overviewVLinkColorLabel";
			this.overviewVLinkColorLabel.Size = new System.Drawing.Size(120, 16);
			this.overviewVLinkColorLabel.TabIndex = 9;
			this.overviewVLinkColorLabel.Text = "Visited Link Color";
			// 
			// overviewALinkColorButton
			// 
			this.overviewALinkColorButton.Location = new System.Drawing.Point(136, 116);
			this.overviewALinkColorButton.Name = "overviewALinkColorButton";
			this.overviewALinkColorButton.Size = new System.Drawing.Size(24, 20);
			this.overviewALinkColorButton.TabIndex = 10;
			this.overviewALinkColorButton.Click += new System.EventHandler(this.HandleColorButton);
			// 
			// overviewALinkColorLabel
			// 
			this.overviewALinkColorLabel.Location = new System.Drawing.Point(168, 118);
			this.overviewALinkColorLabel.Name = "overviewALinkColorLabel";
			this.overviewALinkColorLabel.Size = new System.Drawing.Size(120, 16);
			this.overviewALinkColorLabel.TabIndex = 11;
			this.overviewALinkColorLabel.Text = "Active Link Color";
			// 
			// checkBoxGenerateOverviewPages
			// 
			this.checkBoxGenerateOverviewPages.Checked = true;
			this.checkBoxGenerateOverviewPages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateOverviewPages.Location = new System.Drawing.Point(136, 168);
			this.checkBoxGenerateOverviewPages.Name = "checkBoxGenerateOverviewPages";
			this.checkBoxGenerateOverviewPages.Size = new System.Drawing.Size(152, 20);
			this.checkBoxGenerateOverviewPages.TabIndex = 12;
			this.checkBoxGenerateOverviewPages.Text = "Generate overview pages";
			this.checkBoxGenerateOverviewPages.CheckedChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// checkBoxGenerateIndex
			// 
			this.checkBoxGenerateIndex.Checked = true;
			this.checkBoxGenerateIndex.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateIndex.Location = new System.Drawing.Point(8, 260);
			this.checkBoxGenerateIndex.Name = "checkBoxGenerateIndex";
			this.checkBoxGenerateIndex.Size = new System.Drawing.Size(160, 20);
			this.checkBoxGenerateIndex.TabIndex = 4;
			this.checkBoxGenerateIndex.Text = "Generate index.html";
			this.checkBoxGenerateIndex.CheckedChanged += new System.EventHandler(this.HandleSettingChanged);
			// 
			// labelOutputCaption
			// 
			this.labelOutputCaption.Location = new System.Drawing.Point(8, 292);
			this.labelOutputCaption.Name = "labelOutputCaption";
			this.labelOutputCaption.Size = new System.Drawing.Size(88, 16);
			this.labelOutputCaption.TabIndex = 5;
			this.labelOutputCaption.Text = "Output Folder:";
			// 
			// labelOutputDirectory
			// 
			this.labelOutputDirectory.Location = new System.Drawing.Point(96, 292);
			this.labelOutputDirectory.Name = "labelOutputDirectory";
			this.labelOutputDirectory.Size = new System.Drawing.Size(400, 16);
			this.labelOutputDirectory.TabIndex = 6;
			// 
			// buttonOutputDirectory
			// 
			this.buttonOutputDirectory.Location = new System.Drawing.Point(504, 288);
			this.buttonOutputDirectory.Name = "buttonOutputDirectory";
			this.buttonOutputDirectory.Size = new System.Drawing.Size(96, 24);
			this.buttonOutputDirectory.TabIndex = 7;
			this.buttonOutputDirectory.Text = "Choose...";
			this.buttonOutputDirectory.Click += new System.EventHandler(this.HandleOutputDirectory);
			// 
			// labelThumbnailsProgress
			// 
			this.labelThumbnailsProgress.Location = new System.Drawing.Point(8, 324);
			this.labelThumbnailsProgress.Name = "labelThumbnailsProgress";
			this.labelThumbnailsProgress.Size = new System.Drawing.Size(88, 16);
			this.labelThumbnailsProgress.TabIndex = 8;
			this.labelThumbnailsProgress.Text = "Thumbnails";
			// 
			// progressBarThumbnails
			// 
			this.progressBarThumbnails.Location = new System.Drawing.Point(96, 324);
			this.progressBarThumbnails.Name = "progressBarThumbnails";
			this.progressBarThumbnails.Size = new System.Drawing.Size(400, 16);
			this.progressBarThumbnails.TabIndex = 9;
			// 
			// labelImagesProgress
			// 
			this.labelImagesProgress.Location = new System.Drawing.Point(8, 348);
			this.labelImagesProgress.Name = "labelImagesProgress";
			this.labelImagesProgress.Size = new System.Drawing.Size(88, 16);
			this.labelImagesProgress.TabIndex = 10;
			this.labelImagesProgress.Text = "Images";
			// 
			// progressBarImages
			// 
			this.progressBarImages.Location = new System.Drawing.Point(96, 348);
			this.progressBarImages.Name = "progressBarImages";
			this.progressBarImages.Size = new System.Drawing.Size(400, 16);
			this.progressBarImages.TabIndex = 11;
			// 
			// labelWebPagesProgress
			// 
			this.labelWebPagesProgress.Location = new System.Drawing.Point(8, 372);
			this.labelWebPagesProgress.Name = "labelWebPagesProgress";
			this.labelWebPagesProgress.Size = new System.Drawing.Size(88, 16);
			this.labelWebPagesProgress.TabIndex = 12;
			this.labelWebPagesProgress.Text = "Web Pages";
			// 
			// progressBarWebPagesProcess
			// 
			this.progressBarWebPagesProcess.Location = new System.Drawing.Point(96, 372);
			this.progressBarWebPagesProcess.Name = "progressBarWebPagesProcess";
			this.progressBarWebPagesProcess.Size = new System.Drawing.Size(400, 16);
			this.progressBarWebPagesProcess.TabIndex = 13;
			// 
			// buttonGenerate
			// 
			this.buttonGenerate.Location = new System.Drawing.Point(504, 344);
			this.buttonGenerate.Name = "buttonGenerate";
			this.buttonGenerate.Size = new System.Drawing.Size(96, 44);
			this.buttonGenerate.TabIndex = 14;
			this.buttonGenerate.Text = "Generate";
			this.buttonGenerate.Click += new System.EventHandler(this.HandleGenerateViewWebpages);
			// 
			// tabPageFTP
			// 
			this.tabPageFTP.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.FTPTabPage});
			this.tabPageFTP.Name = "tabPageFTP";
			this.tabPageFTP.Size = new System.Drawing.Size(616, 398);
			this.tabPageFTP.TabIndex = 3;
			this.tabPageFTP.Text = "FTP";
			// 
			// FTPTabPage
			// 
			this.FTPTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FTPTabPage.Name = "FTPTabPage";
			this.FTPTabPage.TabIndex = 0;
			// 
			// GalleryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(968, 676);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControlSettings,
																		  this.ImgManipulation,
																		  this.picBoxDetail,
																		  this.imgPanel});
			this.Menu = this.mainMenu;
			this.Name = "GalleryForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.HandleClosing);
			this.Load += new System.EventHandler(this.RestoreWindowBounds);
			this.Resize += new System.EventHandler(this.HandleResize);
			this.Shown += new System.EventHandler(this.HandleShown);
			this.tabControlSettings.ResumeLayout(false);
			this.tabPageDetail.ResumeLayout(false);
			this.tabPageSize.ResumeLayout(false);
			this.tabPageWeb.ResumeLayout(false);
			this.tabPageFTP.ResumeLayout(false);
			this.groupBoxThumbnails.ResumeLayout(false);
			this.groupBoxImages.ResumeLayout(false);
			this.activeTemplateGroupBox.ResumeLayout(false);
			this.detailimgGroupBox.ResumeLayout(false);
			this.overviewGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the main window closes; STAThread is required by the
			// common dialogs this window opens.
			Application.Run(new GalleryForm());
		}

		#region Gallery and its images

		public bool ImgCollectionIsEmpty()
		{
			// A null collection counts as empty, so callers need no separate null test.
			return (this.imgCollection == null || this.imgCollection.CheckEmpty());
		}

		/// <summary>
		/// The tabs and the image commands are available only while the gallery holds images.
		/// </summary>
		public void CheckForEmptyGallery()
		{
			if (this.ImgCollectionIsEmpty())
			{
				// Besides disabling the controls, the detail picture and text boxes are cleared,
				// so nothing of a removed image stays shown.
				this.SetFormElementsEnabled(false);
				this.picBoxDetail.Image = null;
				this.ResetTabDetail();
			}
			else
			{
				this.ShowFormElements();
			}
		}

		public void ShowFormElements()
		{
			this.SetFormElementsEnabled(true);
		}

		private void SetFormElementsEnabled(bool enabled)
		{
			this.tabControlSettings.Enabled = enabled;
			this.menuItemSave.Enabled = enabled;
			this.menuItemSaveAs.Enabled = enabled;
			this.menuItemRemove.Enabled = enabled;
			this.menuItemRotateCw.Enabled = enabled;
			this.menuItemRotateCcw.Enabled = enabled;
			this.menuItemFlipH.Enabled = enabled;
			this.menuItemFlipV.Enabled = enabled;
			this.menuItemGenerate.Enabled = enabled;
			// The manipulation control is refreshed after the menus change, so its own state
			// follows them.
			this.ImgManipulation.UpdateControls();
		}

		public void AddCtrlToImgPanel(Control ctrl)
		{
			// The thumbnail control is added, raised above earlier ones, shown, and painted at
			// once instead of waiting for the message loop.
			this.imgPanel.Controls.Add(ctrl);
			ctrl.BringToFront();
			ctrl.Show();
			ctrl.Refresh();
		}

		public bool MinimizeWhileAdding
		{
			// The menu item's check mark is the option itself; HandleMinimizeWhileAdding toggles
			// it.
			get { return this.menuItemMinimize.Checked; }
		}

		private void HandleMinimizeWhileAdding(object sender, System.EventArgs e)
		{
			this.menuItemMinimize.Checked = !this.menuItemMinimize.Checked;
		}

		/// <summary>
		/// The first images create the collection, as a drop on a thumbnail does; later ones are
		/// added to it.
		/// </summary>
		private void AddFiles(string[] files)
		{
			if (this.imgCollection == null)
			{
				this.imgCollection = new ImgCollection(this.settings, files, true);
				// The singleton document model points at the same collection, which OpenGallery
				// later reads back from the model.
				SSGDocumentModel.Instance.ImgCol = this.imgCollection;
			}
			else
			{
				this.imgCollection.AddImgs(files, true);
			}
			// Enables the tabs and commands once the first images are in.
			this.CheckForEmptyGallery();
		}

		public void AddImgHandler(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			// For example, patterns *.jpg and *.png give the filter "Images
			// (*.jpg;*.png)|*.jpg;*.png": the label, a bar, then the pattern list.
			string patterns = String.Join(";", this.settings.supportedImgFormats);
			dialog.Filter = "Images (" + patterns + ")|" + patterns;
			dialog.Multiselect = true;
			dialog.Title = "Add Images";
			// The folder images were last added from is offered again; a successful choice stores
			// the new one.
			dialog.InitialDirectory = this.ReadRegistryValue(this.settings.regKeyAddPath);
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// Only the first file's folder is stored; a multiselect dialog picks all its files
				// from one folder.
				this.WriteRegistryValue(this.settings.regKeyAddPath, Path.GetDirectoryName(dialog.FileNames[0]));
				this.AddFiles(dialog.FileNames);
			}
		}

		private void HandleAddFolder(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "Add the images of this folder";
			dialog.SelectedPath = this.ReadRegistryValue(this.settings.regKeyAddPath);
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.WriteRegistryValue(this.settings.regKeyAddPath, dialog.SelectedPath);
				string[] files = ImgCollection.GetImgDirectoryFiles(dialog.SelectedPath);
				// A folder without images stops here, before AddFiles, so no collection is created
				// for it.
				if (files.Length == 0)
				{
					MessageBox.Show("The folder holds no images:\n" + dialog.SelectedPath, "Add Folder");
					return;
				}
				this.AddFiles(files);
			}
		}

		private void HandleRemove(object sender, System.EventArgs e)
		{
			// Nothing can be removed before the first images.
			if (this.imgCollection == null)
			{
				return;
			}
			// The selection is emptied right after the removal, so it never holds a removed image,
			// and the collection is then asked to reset its active image before the empty check
			// runs.
			this.imgCollection.RemoveSelection(this.settings.imgSel);
			this.settings.imgSel.Clear();
			this.imgCollection.ResetActiveImg();
			this.settings.SetDocumentChanged();
			this.CheckForEmptyGallery();
		}

		private void HandleRotateCw(object sender, System.EventArgs e)
		{
			// Every selected image is changed, not just the active one; an empty selection changes
			// nothing.
			foreach (Img img in this.settings.imgSel)
			{
				img.RotateCw();
			}
			this.ShowActiveImg();
		}

		private void HandleRotateCcw(object sender, System.EventArgs e)
		{
			foreach (Img img in this.settings.imgSel)
			{
				img.RotateCcw();
			}
			this.ShowActiveImg();
		}

		private void HandleFlipH(object sender, System.EventArgs e)
		{
			foreach (Img img in this.settings.imgSel)
			{
				img.FlipH();
			}
			this.ShowActiveImg();
		}

		private void HandleFlipV(object sender, System.EventArgs e)
		{
			foreach (Img img in this.settings.imgSel)
			{
				img.FlipV();
			}
			this.ShowActiveImg();
		}

		/// <summary>
		/// Each edited image puts itself into the detail picture; the active one is shown again.
		/// </summary>
		private void ShowActiveImg()
		{
			// The active image can be null, for example before any image is chosen.
			if (this.imgCollection != null && this.imgCollection.ActiveImg != null)
			{
				this.imgCollection.ActiveImg.SetAsDetailPicBox();
			}
		}

		public void FillTabDetail(Img img)
		{
			// The flag keeps the two TextChanged handlers from writing the same text back into the
			// image and marking the document changed.
			this.fillingTabDetail = true;
			this.textBoxShortText.Text = img.ShortText;
			this.textBoxDetailText.Text = img.DetailText;
			this.fillingTabDetail = false;
			// EXIF values come from the image's metadata table.
			this.exifInfo.Update(img.GetMetaHash());
		}

		public void ResetTabDetail()
		{
			this.fillingTabDetail = true;
			this.textBoxShortText.Text = "";
			this.textBoxDetailText.Text = "";
			this.fillingTabDetail = false;
			// An empty table clears the EXIF view.
			this.exifInfo.Update(new Hashtable());
		}

		private void HandleShortTextChanged(object sender, System.EventArgs e)
		{
			// Each keystroke is written straight into the active image; nothing happens while the
			// box is filled by code or when no image is active.
			if (!this.fillingTabDetail && this.imgCollection != null && this.imgCollection.ActiveImg != null)
			{
				this.imgCollection.ActiveImg.ShortText = this.textBoxShortText.Text;
				this.settings.SetDocumentChanged();
			}
		}

		private void HandleDetailTextChanged(object sender, System.EventArgs e)
		{
			// The same rule as for the short text, applied to the detail text box.
			if (!this.fillingTabDetail && this.imgCollection != null && this.imgCollection.ActiveImg != null)
			{
				this.imgCollection.ActiveImg.DetailText = this.textBoxDetailText.Text;
				this.settings.SetDocumentChanged();
			}
		}

		private void HandleScrollTimer(object sender, System.EventArgs e)
		{
			this.scrollOn = true;
		}

		private void HandleResize(object sender, System.EventArgs e)
		{
			if (this.imgCollection != null)
			{
				// The collection rearranges its picture boxes after every size change, minimising
				// included.
				this.imgCollection.RearrangePicBoxes();
			}
		}

		public System.Drawing.Drawing2D.InterpolationMode GetInterpolationMode()
		{
			// A fixed mode: every caller gets high-quality bicubic scaling, whatever the settings
			// hold.
			return InterpolationMode.HighQualityBicubic;
		}

		#endregion

		#region Gallery files

		/// <summary>
		/// Empties the window; the next images start a new collection.
		/// </summary>
		private void ClearGallery()
		{
			// The thumbnails, the selection and the collection are dropped together, so none of
			// them refers to the old gallery; HandleNew empties the document model separately.
			this.imgPanel.Controls.Clear();
			this.settings.imgSel.Clear();
			this.imgCollection = null;
			// The output folder belongs to the gallery, so its label is blanked as well.
			this.SetOutputDirectoryLabel("");
			this.CheckForEmptyGallery();
		}

		/// <summary>
		/// Offers to save changes that would be lost; false when the user cancels.
		/// </summary>
		private bool AskToSaveChanges()
		{
			// No question is asked when nothing changed or there is no gallery at all; true lets
			// the caller go on.
			if (!this.settings.GetDocumentChanged() || this.imgCollection == null)
			{
				return true;
			}
			DialogResult answer = MessageBox.Show("Do you want to save the changes to " + this.GetDocumentName() + "?",
				"SlideStudio", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (answer == DialogResult.Yes)
			{
				// Saving may open a file dialog; if that is cancelled, the document stays changed
				// and the false result stops the caller.
				this.HandleSave(null, null);
				return !this.settings.GetDocumentChanged();
			}
			// No goes on without saving; Cancel, including closing the box, returns false.
			return (answer == DialogResult.No);
		}

		private string GetDocumentName()
		{
			// If the title is "Trip" followed by windowEnding, cutting windowEnding.Length
			// characters from the end leaves "Trip".
			return this.Text.Substring(0, this.Text.Length - this.settings.windowEnding.Length);
		}

		private void HandleNew(object sender, System.EventArgs e)
		{
			if (!this.AskToSaveChanges())
			{
				return;
			}
			// The window is cleared and the document model emptied before the preferences are
			// copied into the model and shown.
			this.ClearGallery();
			SSGDocumentModel.Instance.Clear();
			this.CopyDocumentModelToUI(DocType.SSP);
			// A template folder set in the preferences becomes the gallery's; otherwise the
			// current one is kept.
			if (SSPDocumentModel.Instance.TemplateDir != null && SSPDocumentModel.Instance.TemplateDir != "")
			{
				this.settings.templateDir = SSPDocumentModel.Instance.TemplateDir;
			}
			// The template dialog then selects the folder, makes its temporary choice final and
			// refreshes its form, in that order.
			this.tmpInfForm.SelectTemplateDir();
			this.tmpInfForm.CopyTmpTempToFinal();
			this.tmpInfForm.UpdateForm(true);
			// Both page kinds are switched on for a new gallery; the preferences copy above does
			// not cover them.
			this.checkBoxGenerateDetailPages.Checked = true;
			this.checkBoxGenerateOverviewPages.Checked = true;
			this.Text = DocNamePlant.getName() + this.settings.windowEnding;
			// Setting the controls above fired change handlers, so the new gallery is marked
			// unchanged last.
			this.settings.ResetDocumentChanged();
		}

		private void HandleOpen(object sender, System.EventArgs e)
		{
			if (!this.AskToSaveChanges())
			{
				return;
			}
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "SlideStudio Gallery (*.ssg)|*.ssg";
			dialog.InitialDirectory = this.ReadRegistryValue(this.settings.regKeyOpenPath);
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// The folder of the opened file is offered the next time.
				this.WriteRegistryValue(this.settings.regKeyOpenPath, Path.GetDirectoryName(dialog.FileName));
				this.OpenGallery(dialog.FileName);
			}
		}

		private void OpenGallery(string fileName)
		{
			// The old gallery is cleared before reading, so a failed read leaves an empty window
			// for HandleNew to set up.
			this.ClearGallery();
			try
			{
				// The reader fills SSGDocumentModel.Instance while it is constructed; the object
				// itself is not kept.
				new SSGDocumentModelReader(fileName);
			}
			catch (XmlException)
			{
				MessageBox.Show("SlideStudio could not open " + fileName + ". It is not a gallery.", "SlideStudio");
				// HandleNew asks its save question first, but the cleared window has no
				// collection, so AskToSaveChanges returns true and a fresh gallery follows.
				this.HandleNew(null, null);
				return;
			}
			// The collection built by the reader becomes the window's, and its path is set so that
			// Save writes back to the same file.
			this.imgCollection = SSGDocumentModel.Instance.ImgCol;
			this.imgCollection.SetSsgPath(fileName);
			this.CopyDocumentModelToUI(DocType.SSG);
			this.CheckForEmptyGallery();
			this.Text = this.imgCollection.SsgFileName + this.settings.windowEnding;
			this.settings.ResetDocumentChanged();
		}

		public bool GalleryIsSaved()
		{
			// True only once the collection has an .ssg path, which opening or saving sets.
			return (this.imgCollection != null && this.imgCollection.SsgPathName != "");
		}

		private void HandleSave(object sender, System.EventArgs e)
		{
			if (this.GalleryIsSaved())
			{
				// A gallery with a known file is written in place without a dialog.
				this.SaveGallery(this.imgCollection.SsgPathName);
			}
			else
			{
				this.SaveDialogHandler();
			}
		}

		private void HandleSaveAs(object sender, System.EventArgs e)
		{
			this.SaveDialogHandler();
		}

		public void SaveDialogHandler()
		{
			// Generation calls this as well, so it checks for a collection itself.
			if (this.imgCollection == null)
			{
				return;
			}
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "SlideStudio Gallery (*.ssg)|*.ssg";
			// The name offered is the window title without its ending.
			dialog.FileName = this.GetDocumentName();
			dialog.InitialDirectory = this.ReadRegistryValue(this.settings.regKeySavePath);
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.WriteRegistryValue(this.settings.regKeySavePath, Path.GetDirectoryName(dialog.FileName));
				this.SaveGallery(dialog.FileName);
			}
		}

		/// <summary>
		/// A gallery without an output folder gets the folder named like the file, beside it.
		/// </summary>
		private void SaveGallery(string fileName)
		{
			// The path is set first, so that SsgFileName in the title below is the new file's
			// name.
			this.imgCollection.SetSsgPath(fileName);
			if (this.imgCollection.WebFolderName == "")
			{
				// For C:\Photos\trip.ssg the output folder becomes C:\Photos\trip.
				this.imgCollection.SetWebFolder(Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName)));
			}
			// The controls are copied into the singleton model before the writer is created.
			this.CopyUIToDocumentModel();
			new SSGDocumentModelWriter(fileName);
			this.Text = this.imgCollection.SsgFileName + this.settings.windowEnding;
			this.settings.ResetDocumentChanged();
		}

		/// <summary>
		/// DocType.SSP takes the preferences as the gallery's settings; DocType.SSG shows the
		/// opened gallery's, with its template, colours and output folder.
		/// </summary>
		public void CopyDocumentModelToUI(DocType docType)
		{
			SSGDocumentModel model = SSGDocumentModel.Instance;
			if (docType == DocType.SSP)
			{
				SSPDocumentModel pref = SSPDocumentModel.Instance;
				model.ThumbnailWidth = pref.ThumbnailWidth;
				model.ThumbnailHeight = pref.ThumbnailHeight;
				model.ThumbnailProportions = pref.ThumbnailProportions;
				model.ThumbnailQuality = pref.ThumbnailQuality;
				model.ThumbnailRenameMethod = pref.ThumbnailRenameMethod;
				model.ThumbnailNumberPrefix = pref.ThumbnailNumberPrefix;
				model.ImageWidth = pref.ImageWidth;
				model.ImageHeight = pref.ImageHeight;
				model.ImageProportions = pref.ImageProportions;
				model.ImageResize = pref.ImageResize;
				model.ImageQuality = pref.ImageQuality;
				model.ImageRenameMethod = pref.ImageRenameMethod;
				model.ImageNumberPrefix = pref.ImageNumberPrefix;
				model.GenerateIndex = pref.GenerateIndex;
			}
			// Both document types end here: the controls show the model, which for SSP now holds
			// the preferences.
			this.textBoxThumbnailsWidth.Text = model.ThumbnailWidth;
			this.textBoxThumbnailsHeight.Text = model.ThumbnailHeight;
			this.checkBoxThumbnailsProportions.Checked = model.ThumbnailProportions;
			this.textBoxImagesWidth.Text = model.ImageWidth;
			this.textBoxImagesHeight.Text = model.ImageHeight;
			this.checkBoxImagesProportions.Checked = model.ImageProportions;
			this.checkBoxImagesResize.Checked = model.ImageResize;
			this.checkBoxGenerateIndex.Checked = model.GenerateIndex;
			// The quality and rename controls are told to refresh from the model.
			this.thumbnailQualityUC.UpdateUI();
			this.imageQualityUC.UpdateUI();
			this.thumbnailsRenameUC.UpdateUI();
			this.imagesRenameUC.UpdateUI();

			// Only an opened gallery brings its own template and page colours; for SSP, HandleNew
			// sets up the template itself.
			if (docType == DocType.SSG)
			{
				// A gallery without a template folder keeps the current template.
				if (model.TemplateDir != null && model.TemplateDir != "")
				{
					this.tmpInfForm.SelectTemplateDir(model.TemplateDir);
					this.tmpInfForm.CopyTmpTempToFinal();
					this.tmpInfForm.UpdateForm(true);
				}
				this.CopyTemplateModelToUI(model.ImageTemplateModel, this.checkBoxGenerateDetailPages, this.detailimgBGColorButton,
					this.detailimgTextColorButton, this.detailimgLinkColorButton, this.detailimgVLinkColorButton, this.detailimgALinkColorButton);
				this.CopyTemplateModelToUI(model.ThumbnailTemplateModel, this.checkBoxGenerateOverviewPages, this.overviewBGColorButton,
					this.overviewTextColorButton, this.overviewLinkColorButton, this.overviewVLinkColorButton, this.overviewALinkColorButton);
			}
		}

		private void CopyTemplateModelToUI(TemplateDocumentModel mod, CheckBox generatePages, Button bgColor,
			Button textColor, Button linkColor, Button vlinkColor, Button alinkColor)
		{
			generatePages.Checked = mod.GeneratePages;
			// The colours live only as the buttons' back colours, so these buttons are the UI
			// store for them.
			bgColor.BackColor = mod.BgColor;
			textColor.BackColor = mod.TextColor;
			linkColor.BackColor = mod.LinkColor;
			vlinkColor.BackColor = mod.VlinkColor;
			alinkColor.BackColor = mod.AlinkColor;
		}

		/// <summary>
		/// JPEG qualities and renaming are kept in the model by their controls already.
		/// </summary>
		public void CopyUIToDocumentModel()
		{
			SSGDocumentModel model = SSGDocumentModel.Instance;
			// The model is pointed at the current collection again before it is written.
			model.ImgCol = this.imgCollection;
			model.ThumbnailWidth = this.textBoxThumbnailsWidth.Text;
			model.ThumbnailHeight = this.textBoxThumbnailsHeight.Text;
			model.ThumbnailProportions = this.checkBoxThumbnailsProportions.Checked;
			model.ImageWidth = this.textBoxImagesWidth.Text;
			model.ImageHeight = this.textBoxImagesHeight.Text;
			model.ImageProportions = this.checkBoxImagesProportions.Checked;
			model.ImageResize = this.checkBoxImagesResize.Checked;
			model.GenerateIndex = this.checkBoxGenerateIndex.Checked;
			// The template folder comes from the settings, not from a control.
			model.TemplateDir = this.settings.templateDir;
			this.CopyUIToTemplateModel(model.ImageTemplateModel, this.checkBoxGenerateDetailPages, this.detailimgBGColorButton,
				this.detailimgTextColorButton, this.detailimgLinkColorButton, this.detailimgVLinkColorButton, this.detailimgALinkColorButton);
			this.CopyUIToTemplateModel(model.ThumbnailTemplateModel, this.checkBoxGenerateOverviewPages, this.overviewBGColorButton,
				this.overviewTextColorButton, this.overviewLinkColorButton, this.overviewVLinkColorButton, this.overviewALinkColorButton);
		}

		private void CopyUIToTemplateModel(TemplateDocumentModel mod, CheckBox generatePages, Button bgColor,
			Button textColor, Button linkColor, Button vlinkColor, Button alinkColor)
		{
			mod.GeneratePages = generatePages.Checked;
			mod.BgColor = bgColor.BackColor;
			mod.TextColor = textColor.BackColor;
			mod.LinkColor = linkColor.BackColor;
			mod.VlinkColor = vlinkColor.BackColor;
			mod.AlinkColor = alinkColor.BackColor;
		}

		private void HandleSettingChanged(object sender, System.EventArgs e)
		{
			// Shared by the size text boxes and the proportion, resize and page check boxes.
			this.settings.SetDocumentChanged();
		}

		private void HandleExit(object sender, System.EventArgs e)
		{
			// Close goes through HandleClosing, which can still cancel it.
			this.Close();
		}

		private void HandleClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.AskToSaveChanges())
			{
				// Cancelling keeps the window open and skips storing its bounds.
				e.Cancel = true;
				return;
			}
			// Bounds are stored only for a normal window, so a minimised or maximised one does not
			// overwrite the last normal size.
			if (this.WindowState == FormWindowState.Normal)
			{
				this.WriteRegistryValue(this.settings.regKeyWindowX, this.Left);
				this.WriteRegistryValue(this.settings.regKeyWindowY, this.Top);
				this.WriteRegistryValue(this.settings.regKeyWindowWidth, this.Width);
				this.WriteRegistryValue(this.settings.regKeyWindowHeight, this.Height);
			}
		}

		/// <summary>
		/// Runs on Load, after the form has been scaled to its font, so the stored size is kept.
		/// </summary>
		private void RestoreWindowBounds(object sender, System.EventArgs e)
		{
			string x = this.ReadRegistryValue(this.settings.regKeyWindowX);
			string y = this.ReadRegistryValue(this.settings.regKeyWindowY);
			string width = this.ReadRegistryValue(this.settings.regKeyWindowWidth);
			string height = this.ReadRegistryValue(this.settings.regKeyWindowHeight);
			// All four values must be present; otherwise the designer's start position is kept.
			if (x != "" && y != "" && width != "" && height != "")
			{
				this.StartPosition = FormStartPosition.Manual;
				this.Bounds = new Rectangle(Convert.ToInt32(x), Convert.ToInt32(y), Convert.ToInt32(width), Convert.ToInt32(height));
			}
		}

		/// <summary>
		/// The value stored under GallerySettings.regKeyRoot, or "" where there is none.
		/// </summary>
		public string ReadRegistryValue(string name)
		{
			string result = "";
			// OpenSubKey returns null while the key does not exist yet, for example before
			// anything has been written.
			RegistryKey key = Registry.LocalMachine.OpenSubKey(this.settings.regKeyRoot);
			if (key != null)
			{
				object value = key.GetValue(name);
				if (value != null)
				{
					// Numbers written by WriteRegistryValue, such as window bounds, come back as
					// their text.
					result = value.ToString();
				}
				key.Close();
			}
			return result;
		}

		public void WriteRegistryValue(string name, object value)
		{
			// CreateSubKey opens the key, or creates it, for writing under the local machine hive.
			RegistryKey key = Registry.LocalMachine.CreateSubKey(this.settings.regKeyRoot);
			key.SetValue(name, value);
			key.Close();
		}

		#endregion

		#region Template and generating

		/// <summary>
		/// Tells the user when the templates folder beside the program is missing.
		/// </summary>
		public bool CheckTemplateFolder()
		{
			if (Directory.Exists(this.settings.GetTemplateDirPath()))
			{
				return true;
			}
			MessageBox.Show("The templates folder was not found:\n" + this.settings.GetTemplateDirPath() + "\nReinstall SlideStudio to fix this problem.",
				"SlideStudio", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		public void UpdateTabWeb()
		{
			// Shows the template folder path as it is stored in the settings.
			this.activeTemplateLabel.Text = this.settings.templateDir;
		}

		private void HandleSelectTemplate(object sender, System.EventArgs e)
		{
			// The dialog may change settings.templateDir; only a different folder marks the
			// document changed.
			string oldTemplateDir = this.settings.templateDir;
			this.tmpInfForm.ResetPrefCallFlag();
			this.tmpInfForm.ShowDialog(this);
			if (this.settings.templateDir != oldTemplateDir)
			{
				this.settings.SetDocumentChanged();
			}
		}

		private void HandleColorButton(object sender, System.EventArgs e)
		{
			// One handler serves all ten colour buttons; the sender tells which, and its back
			// colour is both shown and stored.
			Button button = (Button)sender;
			ColorDialog dialog = new ColorDialog();
			dialog.Color = button.BackColor;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				button.BackColor = dialog.Color;
				this.settings.SetDocumentChanged();
			}
		}

		public void SetOutputDirectoryLabel(string dirName)
		{
			this.labelOutputDirectory.Text = dirName;
		}

		private void HandleOutputDirectory(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "Choose the folder the web gallery is written to";
			// The button sits on the tabs, which are enabled only while a collection holds images.
			dialog.SelectedPath = this.imgCollection.WebFolderName;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.imgCollection.SetWebFolder(dialog.SelectedPath);
				this.settings.SetDocumentChanged();
			}
		}

		/// <summary>
		/// Overview pages are written when the template has one and its box is checked; without
		/// them the first detail page is the index.
		/// </summary>
		public bool GeneratesOverviewPages()
		{
			return (this.settings.thumbnailsTemp != null && this.checkBoxGenerateOverviewPages.Checked);
		}

		/// <summary>
		/// Writes the images, then the thumbnails and overview pages, then the detail pages, each
		/// kind of page only where the template has it and its box is checked, and shows the
		/// index page. A gallery without an output folder is saved first.
		/// </summary>
		public void HandleGenerateViewWebpages(object sender, System.EventArgs e)
		{
			if (this.ImgCollectionIsEmpty())
			{
				return;
			}
			// Without an output folder the user is asked to save, and SaveGallery then derives the
			// folder; a cancelled dialog leaves it unset and generation stops here.
			if (this.imgCollection.WebFolderName == "")
			{
				this.SaveDialogHandler();
				if (this.imgCollection.WebFolderName == "")
				{
					return;
				}
			}
			// If either check fails, generation stops before any folder or file is made.
			if (!this.imgCollection.CheckThumbnailValues() || !this.imgCollection.CheckImageValues())
			{
				return;
			}
			// Generation runs on the UI thread, so the window does not respond until it is done.
			this.Cursor = Cursors.WaitCursor;
			// CreateDirectory also makes missing parent folders and does nothing when the folder
			// exists.
			Directory.CreateDirectory(this.imgCollection.WebFolderName);
			this.imgCollection.GenerateImages();
			if (this.GeneratesOverviewPages())
			{
				// The thumbnails are written just before the overview pages;
				// GenerateWebPages(true) writes those pages and GenerateWebPages(false) the detail
				// pages.
				this.imgCollection.GenerateThumbnails();
				this.imgCollection.GenerateWebPages(true);
			}
			if (this.settings.detailTemp != null && this.checkBoxGenerateDetailPages.Checked)
			{
				this.imgCollection.GenerateWebPages(false);
			}
			this.tmpInfForm.CopyResourcesFolder();
			this.Cursor = Cursors.Default;

			// indexIndicator is appended directly, so it carries its own separator; for example,
			// folder C:\Web\trip and indicator \index.html give C:\Web\trip\index.html.
			string indexPath = this.imgCollection.WebFolderName + this.settings.indexIndicator;
			try
			{
				// Process.Start opens the page with the program associated with it; if that fails,
				// the path is shown instead.
				Process.Start(indexPath);
			}
			catch
			{
				MessageBox.Show("The gallery has been generated. Open this page to view it:\n" + indexPath, "SlideStudio");
			}
		}

		#endregion

		#region Dialogs, licence and registration

		/// <summary>
		/// These dialogs close themselves with Hide, which ends ShowDialog under Windows but not
		/// under Mono; there the hidden dialog is given its result, so that ShowDialog returns.
		/// </summary>
		private void HandleDialogHidden(object sender, System.EventArgs e)
		{
			Form dialog = (Form)sender;
			// Only a modal dialog hidden without a result is given Cancel; a dialog that set its
			// own result, or a modeless one, is left alone.
			if (!dialog.Visible && dialog.Modal && dialog.DialogResult == DialogResult.None)
			{
				dialog.DialogResult = DialogResult.Cancel;
			}
		}

		private void HandlePreferences(object sender, System.EventArgs e)
		{
			this.prefForm.ShowDialog(this);
		}

		private void HandleWizard(object sender, System.EventArgs e)
		{
			this.wizard.StartDialog();
		}

		/// <summary>
		/// Whether a code that TTSNVerifier accepts is stored.
		/// </summary>
		public bool IsRegistered()
		{
			// The code is read again on each call, so a code stored by the authorization dialog
			// counts at once.
			return TTSNVerifier.TestTTSN(this.ReadRegistryValue(this.settings.regKeySerialNumber));
		}

		/// <summary>
		/// Days left of the 30 counted from the first start, whose date is stored then; never
		/// below 0 nor above 30, and 0 for a stored date that cannot be read.
		/// </summary>
		public int GetEvaluationDaysLeft()
		{
			string stored = this.ReadRegistryValue(this.settings.regKeyDate);
			if (stored == "")
			{
				// The first-start date is stored as yyyy-MM-dd in the invariant culture, so it
				// parses back the same under any locale.
				stored = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				this.WriteRegistryValue(this.settings.regKeyDate, stored);
			}
			int daysLeft = 0;
			try
			{
				DateTime firstStart = DateTime.ParseExact(stored, "yyyy-MM-dd", CultureInfo.InvariantCulture);
				// Ten days after the first start gives 30 - 10 = 20; a stored date three days in
				// the future gives 33, which Min caps at 30.
				daysLeft = Math.Min(30, 30 - (DateTime.Today - firstStart).Days);
			}
			catch
			{
			}
			// Past 30 days the count goes negative, for example -15 after 45 days, and is shown as
			// 0; a failed parse leaves daysLeft at 0.
			return Math.Max(0, daysLeft);
		}

		private void HandleShown(object sender, System.EventArgs e)
		{
			// On every start the evaluation dialog appears with the days left, unless a valid code
			// is stored.
			if (!this.IsRegistered())
			{
				this.registryForm.labelDays.Text = this.GetEvaluationDaysLeft().ToString();
				this.registryForm.ShowDialog(this);
			}
		}

		private void HandleLicense(object sender, System.EventArgs e)
		{
			// The licence dialog is told whether a valid code is stored.
			LicenseForm licenseForm = new LicenseForm(this.IsRegistered());
			licenseForm.ShowDialog(this);
		}

		private void HandleEnterCode(object sender, System.EventArgs e)
		{
			this.authForm.ShowDialog(this);
		}

		public void HandleBuy(object sender, System.EventArgs e)
		{
			string address = "http://www.gallerysoft.example";
			try
			{
				// If no browser can be started, the address is shown in a message instead.
				Process.Start(address);
			}
			catch
			{
				MessageBox.Show("The SlideStudio registration code can be bought at:\n" + address, "SlideStudio");
			}
		}

		#endregion
	}
}
