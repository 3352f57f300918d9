/*
 * Edits one JPEG quality, from 1 to 100, for a document model through a track bar whose value is
 * echoed in a read-only text box. DocumentType picks the SSG or SSP model, and QualityType picks
 * image or thumbnail quality; both should be set before UpdateUI or user input. UpdateUI copies
 * the model's value into the control, and the ValueChanged handler copies user changes back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SlideStudio.Models;

namespace SlideStudio.UI
{
	public class JPEGQualityUC : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupJPEGQuality;
		private System.Windows.Forms.TextBox textBoxJPEGQuality;
		private System.Windows.Forms.TrackBar trackBarJPEGQuality;
		private System.Windows.Forms.Label labelJPEGQualityMax;
		private System.Windows.Forms.Label labelJPEGQualityMin;

		/// <summary>
		/// False while UpdateUI sets the track bar, so the ValueChanged that follows does not write
		/// back to the model or mark the document changed.
		/// </summary>
		private bool updateFlag = true;
		private ImageType qualityType;
		private DocType docType;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public JPEGQualityUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ImageType QualityType
		{
			set
			{
				this.qualityType = value;
			}
		}
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupJPEGQuality = new System.Windows.Forms.GroupBox();
			this.textBoxJPEGQuality = new System.Windows.Forms.TextBox();
			this.labelJPEGQualityMax = new System.Windows.Forms.Label();
			this.labelJPEGQualityMin = new System.Windows.Forms.Label();
			this.trackBarJPEGQuality = new System.Windows.Forms.TrackBar();
			this.groupJPEGQuality.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarJPEGQuality)).BeginInit();
			this.SuspendLayout();
			// 
			// groupJPEGQuality
			// 
			this.groupJPEGQuality.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.textBoxJPEGQuality,
																						   this.labelJPEGQualityMax,
																						   this.labelJPEGQualityMin,
																						   this.trackBarJPEGQuality});
			this.groupJPEGQuality.Name = "groupJPEGQuality";
			this.groupJPEGQuality.Size = new System.Drawing.Size(216, 61);
			this.groupJPEGQuality.TabIndex = 6;
			this.groupJPEGQuality.TabStop = false;
			this.groupJPEGQuality.Text = "JPEG Quality";
			// 
			// textBoxJPEGQuality
			// 
			this.textBoxJPEGQuality.Enabled = false;
			this.textBoxJPEGQuality.Location = new System.Drawing.Point(168, 16);
			this.textBoxJPEGQuality.Name = "textBoxJPEGQuality";
			this.textBoxJPEGQuality.Size = new System.Drawing.Size(40, 20);
			this.textBoxJPEGQuality.TabIndex = 4;
			this.textBoxJPEGQuality.Text = "75";
			this.textBoxJPEGQuality.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelJPEGQualityMax
			// 
			this.labelJPEGQualityMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelJPEGQualityMax.Location = new System.Drawing.Point(144, 42);
			this.labelJPEGQualityMax.Name = "labelJPEGQualityMax";
			this.labelJPEGQualityMax.Size = new System.Drawing.Size(32, 16);
			this.labelJPEGQualityMax.TabIndex = 2;
			this.labelJPEGQualityMax.Text = "100";
			// 
			// labelJPEGQualityMin
			// 
			this.labelJPEGQualityMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelJPEGQualityMin.Location = new System.Drawing.Point(16, 43);
			this.labelJPEGQualityMin.Name = "labelJPEGQualityMin";
			this.labelJPEGQualityMin.Size = new System.Drawing.Size(40, 16);
			this.labelJPEGQualityMin.TabIndex = 1;
			this.labelJPEGQualityMin.Text = "1";
			// 
			// trackBarJPEGQuality
			// 
			this.trackBarJPEGQuality.LargeChange = 20;
			this.trackBarJPEGQuality.Location = new System.Drawing.Point(8, 14);
			this.trackBarJPEGQuality.Maximum = 100;
			this.trackBarJPEGQuality.Minimum = 1;
			this.trackBarJPEGQuality.Name = "trackBarJPEGQuality";
			this.trackBarJPEGQuality.Size = new System.Drawing.Size(160, 42);
			this.trackBarJPEGQuality.TabIndex = 0;
			this.trackBarJPEGQuality.TickFrequency = 10;
			this.trackBarJPEGQuality.Value = 75;
			this.trackBarJPEGQuality.ValueChanged += new System.EventHandler(this.HandleJPEGQualityValue);

			// 
			// JPEGQualityUC
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupJPEGQuality});
			this.Name = "JPEGQualityUC";
			this.Size = new System.Drawing.Size(224, 64);
			this.groupJPEGQuality.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarJPEGQuality)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the shared instance for the current docType, or null for any other value.
		/// </summary>
		private BaseDocumentModel GetDocModel()
		{
			BaseDocumentModel tmpModel = null;

			if( this.docType == DocType.SSG )
			{
				tmpModel = SSGDocumentModel.Instance;
			}
			if( this.docType == DocType.SSP )
			{
				tmpModel = SSPDocumentModel.Instance;
			}

			return tmpModel;
		}

		public void UpdateUI()
		{
			this.updateFlag = false;
			BaseDocumentModel tmpModel = this.GetDocModel();
			switch (this.qualityType)
			{
				case ImageType.Image:
					// TrackBar throws if the model's quality lies outside 1 to 100.
					trackBarJPEGQuality.Value = tmpModel.ImageQuality;
					break;

				case ImageType.Thumbnail:
					trackBarJPEGQuality.Value = tmpModel.ThumbnailQuality;
					break;
			}
			this.updateFlag = true;
			
		}
		private void HandleJPEGQualityValue(object sender, System.EventArgs e)
		{
			this.textBoxJPEGQuality.Text = trackBarJPEGQuality.Value.ToString();
			
			if (updateFlag == true)
			{
				BaseDocumentModel tmpModel = this.GetDocModel();

				if (this.qualityType == ImageType.Thumbnail)
					tmpModel.ThumbnailQuality = trackBarJPEGQuality.Value;

				if (this.qualityType == ImageType.Image)
					tmpModel.ImageQuality = trackBarJPEGQuality.Value;

				// Only SSG documents are marked changed.
				if (this.docType == DocType.SSG)
					GallerySettingsModel.Instance.SetDocumentChanged();
			}
		}


		public DocType DocumentType
		{
			set
			{
				this.docType = value;
			}
		}
	}
}
