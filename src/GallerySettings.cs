/*
 * Holds the shared settings and working state for one gallery form: thumbnail box size, selection
 * and border colors, template and output file names, HTML marker strings, registry key names and
 * the current image selection. The constructor fills in every default, copies the registry root
 * and document-number key names into DocNamePlant's static members, and creates an ImgSelection
 * colored from the active and inactive back colors. The template and preference paths are built by
 * joining executablePath with separator-led names, so executablePath has to be assigned first. A
 * private flag tracks unsaved changes and is read and written only through three small methods.
 */
namespace SlideStudio {
	public class GallerySettings {
		/// <summary>
		/// Wildcard patterns of the kind used as file search filters, so only these five extensions
		/// are matched.
		/// </summary>
		public string[] supportedImgFormats = { "*.jpg", "*.gif", "*.png", "*.tif", "*.bmp" };
		public GalleryForm actGalleryForm;
		public int picBoxWidth;
		public int picBoxHeight;
		public bool onOneRow;
		public bool mouseDownFlag;
		/// <summary>
		/// Starts false and is changed only by SetDocumentChanged and ResetDocumentChanged.
		/// </summary>
		private bool documentChanged;

		public System.Drawing.Color activePicBoxBackColor;
		public System.Drawing.Color inactivePicBoxBackColor;
		public System.Drawing.Color highlightBorderColor;
		public System.Drawing.Color inactiveBorderColor;

		public string ssgComment;

		public PageComponent detailTemp;
		public PageComponent thumbnailsTemp;
		/// <summary>
		/// All four templates start null, and the constructor loads none of them.
		/// </summary>
		public PageComponent tmpDetailTemp;
		public PageComponent tmpThumbnailsTemp;

		public string detailHtmlName;
		public string thumbnailHtmlName;
		public string detailIndicator;
		public string thumbnailIndicator;
		public string indexIndicator;
		public string templatePathIndicator;
		public string defaultDetailTempFile;
		public string defaultThumbnailTempFile;
		public string defaultDetailDescFile;
		public string defaultThumbnailDescFile;
		public string defaultDetailImageFile;
		public string defaultThumbnailImageFile;
		public string executablePath;
		public string templatePath;
		public string htmlCommentBegin;
		public string htmlCommentEnd;
		public string htmlFirstLine;
		public string defaultTemplateDir;
		public string templateDir;
		public string templateRessouceFolderName;
		public string preferencesFileName;

		// Registry ----------------------------------
		public string regKeyRoot;
		public string regKeyAddPath;
		public string regKeyOpenPath;
		public string regKeySavePath;
		public string regKeySerialNumber;
		public string regKeyDate;
		public string regKeyWindowX;
		public string regKeyWindowY;
		public string regKeyWindowWidth;
		public string regKeyWindowHeight;
		public string regKeyDocNum;

		public ImgSelection imgSel;
		public Img tempSelImg;

		public string windowEnding;

		// Constructor
		public GallerySettings(GalleryForm galleryForm) {
			this.actGalleryForm = galleryForm;
			this.documentChanged = false;

			this.picBoxWidth = 100;
			this.picBoxHeight = 100;
			this.onOneRow = false;
			this.mouseDownFlag = false;

			this.activePicBoxBackColor = System.Drawing.SystemColors.Highlight;
			this.inactivePicBoxBackColor = System.Drawing.SystemColors.Control;
			this.highlightBorderColor = System.Drawing.Color.Yellow;
			this.inactiveBorderColor = System.Drawing.Color.LightGray;

			this.ssgComment = " This file has been generated with SlideStudio: http://www.gallery-maker.example/ ";
			this.htmlFirstLine = "<!-- This file has been generated with SlideStudio: http://www.gallery-maker.example/ -->";

			this.detailTemp = null;
			this.thumbnailsTemp = null;
			this.tmpDetailTemp = null;
			this.tmpThumbnailsTemp = null;

			this.detailHtmlName = "images";
			this.thumbnailHtmlName = "thumbnails";
			this.detailIndicator = "images";
			this.thumbnailIndicator = "thumbnails";

			this.defaultDetailTempFile = "detailimg.html";
			this.defaultThumbnailTempFile = "overview.html";

			this.defaultDetailDescFile = "detailimg.txt";
			this.defaultThumbnailDescFile = "overview.txt";

			this.defaultDetailImageFile = "detailimg.gif";
			this.defaultThumbnailImageFile = "overview.gif";
			
			this.defaultTemplateDir = "orange";
			// Copies the default name, so reassigning templateDir later leaves defaultTemplateDir
			// unchanged.
			this.templateDir = defaultTemplateDir;
			this.templateRessouceFolderName = "resources";
			this.indexIndicator = "index.html";
			// Starts with a separator, so executablePath must be set without a trailing one before
			// GetTemplateDirPath is called.
			this.templatePathIndicator = System.IO.Path.DirectorySeparatorChar + "templates";

			// Has a leading separator for the same reason as templatePathIndicator.
			this.preferencesFileName = System.IO.Path.DirectorySeparatorChar + "pref.ssp";

			// Registry subkey path that is also copied into DocNamePlant below, so reassigning
			// this field afterwards does not update DocNamePlant.
			this.regKeyRoot = "Software\\GartenorTechnologies\\SlideStudio\\Version2-0\\";
			this.regKeyAddPath = "AddPath";
			this.regKeyOpenPath = "OpenPath";
			this.regKeySavePath = "SavePath";
			this.regKeySerialNumber = "SerialNumber";
			this.regKeyWindowX = "WindowX";
			this.regKeyWindowY = "WindowY";
			this.regKeyWindowWidth = "WindowWidth";
			this.regKeyWindowHeight = "WindowHeight";
			this.regKeyDate = "Date";
			this.regKeyDocNum = "DocNum";

			this.executablePath = "";
			this.templatePath = "";

			// Begin and end markers that wrap inserted text in an HTML comment, each with its own
			// space beside the text.
			this.htmlCommentBegin = "<!-- Comment inserted by SlideStudio ";
			this.htmlCommentEnd = " Comment inserted by SlideStudio -->";

			this.windowEnding = " - SlideStudio";

			// These are static members, so every new GallerySettings overwrites them.
			DocNamePlant.RegKeyNum = regKeyDocNum;
			DocNamePlant.RegKeyRoot = regKeyRoot;
			
			imgSel = new ImgSelection();
			// Color is a struct, so the selection keeps copies, and later changes to the back
			// color fields do not recolor it.
			imgSel.SelectedColor = this.activePicBoxBackColor;
			imgSel.UnSelectedColor = this.inactivePicBoxBackColor;
			tempSelImg = null;
		}

		/// <summary>
		/// With executablePath "C:\App" this gives "C:\App\templates", but with "C:\App\" the
		/// separator would be doubled.
		/// </summary>
		public string GetTemplateDirPath() {
			return (this.executablePath + this.templatePathIndicator);
		}

		/// <summary>
		/// With executablePath "C:\App" this gives "C:\App\pref.ssp".
		/// </summary>
		public string GetPrefPath() {
			return (this.executablePath + this.preferencesFileName);
		}

		public void SetDocumentChanged() {
			this.documentChanged = true;
		}
		
		public void ResetDocumentChanged() {
			this.documentChanged = false;
		}

		public bool GetDocumentChanged() {
			return this.documentChanged;
		}
	}
}
