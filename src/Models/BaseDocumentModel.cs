/*
 * Holds the settings shared by document types: output size, quality, and resize and proportion
 * flags for full images and thumbnails, plus file renaming, the template folder and the index
 * flag. It also holds one TemplateDocumentModel each for detail and thumbnail pages. Sizes are
 * kept as strings exactly as they appear in the document file. The reader fills these properties
 * and the writer serializes them, and the string constants give the file spelling of each
 * RenameMethod value for both.
 */
using System;

namespace SlideStudio.Models 
{
	public class BaseDocumentModel 
	{
		protected BaseDocumentModel() 
		{
			thumbnailTemplateModel = new TemplateDocumentModel();
			imageTemplateModel = new TemplateDocumentModel();
		}

		/// <summary>
		/// Both qualities start at 75, the same default the reader uses when the attribute is
		/// missing.
		/// </summary>
		private int imageQuality   = 75;
		private int thumbnailQuality   = 75;
		private String thumbnailWidth;
		private String thumbnailHeight;
		private String imageWidth;
		private String imageHeight;
		/// <summary>
		/// These start false here, while the reader sets true when a settings element lacks the
		/// attribute.
		/// </summary>
		private bool imageProportions=false, thumbnailProportions=false;
		private bool imageResize;
		private System.String templateDir;
		private bool generateIndex;

		private RenameMethod imageRenameMethod  = RenameMethod.OriginalName;
		private RenameMethod thumbnailRenameMethod  = RenameMethod.OriginalName;
		private String       imageNumberPrefix  = "";
		private String       thumbnailNumberPrefix  = "";

		public int ImageQuality 
		{
			get { return imageQuality; }
			set { imageQuality = value; }
		}

		public int ThumbnailQuality
		{
			get { return thumbnailQuality; }
			set { thumbnailQuality = value; }
		}

		public RenameMethod ImageRenameMethod 
		{
			get { return imageRenameMethod; }
			set { imageRenameMethod = value; }
		}
		
		public RenameMethod ThumbnailRenameMethod
		{
			get { return thumbnailRenameMethod; }
			set { thumbnailRenameMethod = value; }
		}
		
		public String ImageNumberPrefix
		{
			get { return imageNumberPrefix; }
			set { imageNumberPrefix = value; }
		}

		public String ThumbnailNumberPrefix
		{
			get { return thumbnailNumberPrefix; }
			set { thumbnailNumberPrefix = value; }
		}

		public String ThumbnailWidth
		{
			get { return thumbnailWidth; }
			set { thumbnailWidth = value; }
		}

		public String ThumbnailHeight
		{
			get { return thumbnailHeight; }
			set { thumbnailHeight = value; }
		}

		public String ImageWidth
		{
			get { return imageWidth; }
			set { imageWidth = value; }
		}
		public String ImageHeight
		{
			get { return imageHeight; }
			set { imageHeight = value; }
		}

		public bool ImageProportions
		{
			get { return imageProportions; }
			set { imageProportions = value; }
		}
		public bool ThumbnailProportions
		{
			get { return thumbnailProportions; }
			set { thumbnailProportions = value; }
		}
		/// <summary>
		/// These are exposed without a setter, so only derived classes can replace the models;
		/// other callers change their contents.
		/// </summary>
		protected TemplateDocumentModel thumbnailTemplateModel;
		protected TemplateDocumentModel imageTemplateModel;

		public TemplateDocumentModel ThumbnailTemplateModel
		{
			get { return thumbnailTemplateModel; }
		}

		public TemplateDocumentModel ImageTemplateModel
		{
			get { return imageTemplateModel; }
		}

		public System.String TemplateDir
		{
			get { return templateDir; }
			set { templateDir = value; }
		}

		public bool GenerateIndex
		{
			get { return generateIndex; }
			set { generateIndex = value; }
		}

		public bool ImageResize
		{
			get { return imageResize; }
			set { imageResize = value; }
		}

		/// <summary>
		/// Does nothing here; the SSG model overrides it to discard its shared instance.
		/// </summary>
		public virtual void Clear()
		{

		}

		/// <summary>
		/// These are the file values of the renamemethod attribute, which reader and writer map to
		/// and from RenameMethod.
		/// </summary>
		public const String GUID_METHOD = "guid";
		public const String NUMBER_METHOD = "number";
		public const String ORIGINAL_METHOD = "original";
	}
}
