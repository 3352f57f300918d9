/*
 * Shows the rename choice for either images or thumbnails: original name, numbers with a prefix,
 * or a unique identifier. It writes the user's choice into the shared document model picked by
 * DocumentType. Callers set ImgType and DocumentType, then call UpdateUI to load the current
 * method and prefix into the controls. While UpdateUI runs, updateFlag is false, so the events
 * raised by setting the text box and radio buttons do not write back to the model. For gallery
 * documents, each user change also marks the gallery as changed.
 */
namespace SlideStudio.UI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using SlideStudio.Models;


	/// <summary>
	/// User control for choosing how images or thumbnails are renamed.
	/// </summary>
	public class ImgRenameUC : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupRename;
		private System.Windows.Forms.RadioButton radioNoRename;
		private System.Windows.Forms.RadioButton radioNumber;
		private System.Windows.Forms.RadioButton radioGuid;
		private System.Windows.Forms.TextBox textBoxPrefix;
		// image type -- thumbnail or image
		private ImageType imgType;
		private DocType docType;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// False only during UpdateUI; every event handler writes to the model only when it is
		/// true.
		/// </summary>
		private bool updateFlag=true;
		public ImgRenameUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// default state
			radioNoRename.Checked=true;
		}

		public ImageType ImgType
		{
			set
			{
				imgType = value;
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupRename = new System.Windows.Forms.GroupBox();
			this.textBoxPrefix = new System.Windows.Forms.TextBox();
			this.radioNumber = new System.Windows.Forms.RadioButton();
			this.radioNoRename = new System.Windows.Forms.RadioButton();
			this.radioGuid = new System.Windows.Forms.RadioButton();
			this.groupRename.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupRename
			// 
			this.groupRename.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.textBoxPrefix,
																					  this.radioNumber,
																					  this.radioNoRename,
																					  this.radioGuid});
			this.groupRename.Name = "groupRename";
			this.groupRename.Size = new System.Drawing.Size(216, 90);
			this.groupRename.TabIndex = 0;
			this.groupRename.TabStop = false;
			this.groupRename.Text = "Rename";
			// 
			// textBoxPrefix
			// 
			this.textBoxPrefix.Location = new System.Drawing.Point(128, 40);
			this.textBoxPrefix.Name = "textBoxPrefix";
			this.textBoxPrefix.Size = new System.Drawing.Size(80, 20);
			this.textBoxPrefix.TabIndex = 3;
			this.textBoxPrefix.Text = "";
			this.textBoxPrefix.TextChanged += new System.EventHandler(this.HandleNumberPrefixChanged);
			// 
			// radioNumber
			// 
			this.radioNumber.Location = new System.Drawing.Point(8, 40);
			this.radioNumber.Name = "radioNumber";
			this.radioNumber.Size = new System.Drawing.Size(128, 24);
			this.radioNumber.TabIndex = 1;
			this.radioNumber.Text = "Numbers with prefix:";
			this.radioNumber.CheckedChanged += new System.EventHandler(this.NumberChecked);
			// 
			// radioNoRename
			// 
			this.radioNoRename.Location = new System.Drawing.Point(8, 16);
			this.radioNoRename.Name = "radioNoRename";
			this.radioNoRename.TabIndex = 0;
			this.radioNoRename.Text = "Original Name";
			this.radioNoRename.CheckedChanged += new System.EventHandler(this.OriginalNameChecked);
			// 
			// radioGuid
			// 
			this.radioGuid.Location = new System.Drawing.Point(8, 64);
			this.radioGuid.Name = "radioGuid";
			this.radioGuid.TabIndex = 2;
			this.radioGuid.Text = "Unique identifier";
			this.radioGuid.CheckedChanged += new System.EventHandler(this.GuidChecked);
			// 
			// ImgRenameUC
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupRename});
			this.Name = "ImgRenameUC";
			this.Size = new System.Drawing.Size(224, 96);
			this.groupRename.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region public 

		public void UpdateUI()
		{
			updateFlag=false;
			BaseDocumentModel docMod = GetDocModel();
			RenameMethod renameMethod = RenameMethod.OriginalName;
			// For an ImageType other than Image or Thumbnail, the prefix box is left as it is and
			// the method stays OriginalName.
			switch(imgType)
			{
				case ImageType.Image: 
					textBoxPrefix.Text = docMod.ImageNumberPrefix;
					renameMethod = docMod.ImageRenameMethod;
					break;
				case ImageType.Thumbnail: 
					textBoxPrefix.Text = docMod.ThumbnailNumberPrefix;
					renameMethod = docMod.ThumbnailRenameMethod;
					break;
			}
			switch (renameMethod)
			{
				case RenameMethod.Guid: 
					radioGuid.Checked=true;
					break;
				case RenameMethod.Number: 
					radioNumber.Checked=true;
					break;
				case RenameMethod.OriginalName: 
					radioNoRename.Checked=true;
					break;
			}
			// Restored after both switches so that later user edits reach the model again.
			updateFlag = true;
		}

		#endregion

		#region event handling

		private void OriginalNameChecked(object sender, System.EventArgs e)
		{
			if (updateFlag)
			{
				BaseDocumentModel docMod = GetDocModel();
				// Only the setting for the current image type changes; the other type's method is
				// left alone.
				if (imgType==ImageType.Thumbnail) docMod.ThumbnailRenameMethod = RenameMethod.OriginalName;
				if (imgType==ImageType.Image) docMod.ImageRenameMethod = RenameMethod.OriginalName;
				// Project documents are not flagged as changed here; only SSG gallery documents
				// are.
				if (docType==DocType.SSG) GallerySettingsModel.Instance.SetDocumentChanged();
			}
		}

		private void NumberChecked(object sender, System.EventArgs e)
		{
			if (updateFlag)
			{
				BaseDocumentModel docMod = GetDocModel();
				if (imgType==ImageType.Thumbnail) docMod.ThumbnailRenameMethod = RenameMethod.Number;
				if (imgType==ImageType.Image) docMod.ImageRenameMethod = RenameMethod.Number;
				if (docType==DocType.SSG) GallerySettingsModel.Instance.SetDocumentChanged();
			}
		}

		private void GuidChecked(object sender, System.EventArgs e)
		{
			if (updateFlag)
			{
				BaseDocumentModel docMod = GetDocModel();
				if (imgType==ImageType.Thumbnail) docMod.ThumbnailRenameMethod = RenameMethod.Guid;
				if (imgType==ImageType.Image) docMod.ImageRenameMethod = RenameMethod.Guid;
				if (docType==DocType.SSG) GallerySettingsModel.Instance.SetDocumentChanged();
			}
		}

		private void HandleNumberPrefixChanged(object sender, System.EventArgs e)
		{
			if (updateFlag)
			{
				BaseDocumentModel docMod = GetDocModel();
				// Every keystroke copies the whole box text into the prefix for the current image
				// type.
				if (imgType==ImageType.Thumbnail) docMod.ThumbnailNumberPrefix = textBoxPrefix.Text;
				if (imgType==ImageType.Image) docMod.ImageNumberPrefix = textBoxPrefix.Text;
				if (docType==DocType.SSG) GallerySettingsModel.Instance.SetDocumentChanged();
			}
		}
		#endregion

		/// <summary>
		/// returns the document model that corresponds to the doc type
		/// </summary>
		/// <returns></returns>
		private BaseDocumentModel GetDocModel()
		{
			BaseDocumentModel docMod = null;
			// Any other document type leaves the result null.
			if (docType==DocType.SSG) docMod = SSGDocumentModel.Instance;
			if (docType==DocType.SSP) docMod = SSPDocumentModel.Instance;
			return docMod;
		}

		/// <summary>
		/// this handles the document type for this control
		/// </summary>
		public DocType DocumentType
		{
			set
			{
				docType = value;
			}
		}

	}
}
