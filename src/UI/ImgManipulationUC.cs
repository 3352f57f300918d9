/*
 * Lets the user adjust brightness and contrast with two sliders from -100 to +100 and toggle
 * black/white, applying each change to every image in the gallery's current selection.
 * UpdateControls syncs the control with the active image of the active gallery form: it disables
 * the sliders when there is no active image, and otherwise copies that image's values into them.
 * The enableFilter flag is cleared during that sync, so the ValueChanged events it raises update
 * only the text boxes and leave the images untouched.
 */
namespace SlideStudio.UI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// User control class for doing image manipulation operations.
	/// This control allows user to modify brightness and contrast, 
	/// and convert images from color to black/white
	/// </summary>
	public class ImgManipulationUC : System.Windows.Forms.UserControl
	{
		// button texts
		private const string BW_TEXT="Black/White";
		private const string COLOR_TEXT="Color";

		private System.Windows.Forms.TrackBar trackBarBrightness;
		private System.Windows.Forms.Label labelBrightnessMax;
		private System.Windows.Forms.Label labelBrightnessMid;
		private System.Windows.Forms.GroupBox groupBrightness;
		private System.Windows.Forms.GroupBox groupContrast;
		private System.Windows.Forms.Button buttonBlackWhite;
		private System.Windows.Forms.TextBox textBoxContrast;
		private System.Windows.Forms.TextBox textBoxBrightness;
		private System.Windows.Forms.TrackBar trackBarContrast;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label labelBrightnessMin;
		private System.Windows.Forms.Label labelContrastMid;
		private System.Windows.Forms.Label labelContrastMax;
		private System.Windows.Forms.Label labelContrastMin;
		/// <summary>
		/// True except while UpdateControls copies image values into the controls; the handlers
		/// change images only when it is set.
		/// </summary>
		private bool enableFilter=true;

		public ImgManipulationUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			this.trackBarBrightness = new System.Windows.Forms.TrackBar();
			this.labelBrightnessMin = new System.Windows.Forms.Label();
			this.labelBrightnessMax = new System.Windows.Forms.Label();
			this.labelBrightnessMid = new System.Windows.Forms.Label();
			this.groupBrightness = new System.Windows.Forms.GroupBox();
			this.textBoxBrightness = new System.Windows.Forms.TextBox();
			this.groupContrast = new System.Windows.Forms.GroupBox();
			this.textBoxContrast = new System.Windows.Forms.TextBox();
			this.labelContrastMid = new System.Windows.Forms.Label();
			this.labelContrastMax = new System.Windows.Forms.Label();
			this.labelContrastMin = new System.Windows.Forms.Label();
			this.trackBarContrast = new System.Windows.Forms.TrackBar();
			this.buttonBlackWhite = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
			this.groupBrightness.SuspendLayout();
			this.groupContrast.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBarBrightness
			// 
			this.trackBarBrightness.LargeChange = 20;
			this.trackBarBrightness.Location = new System.Drawing.Point(8, 14);
			this.trackBarBrightness.Maximum = 100;
			this.trackBarBrightness.Minimum = -100;
			this.trackBarBrightness.Name = "trackBarBrightness";
			this.trackBarBrightness.Size = new System.Drawing.Size(128, 42);
			this.trackBarBrightness.TabIndex = 0;
			this.trackBarBrightness.TickFrequency = 20;
			this.trackBarBrightness.ValueChanged += new System.EventHandler(this.HandleBrightnessValueChanged);
			// 
			// labelBrightnessMin
			// 
			this.labelBrightnessMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBrightnessMin.Location = new System.Drawing.Point(16, 43);
			this.labelBrightnessMin.Name = "labelBrightnessMin";
			this.labelBrightnessMin.Size = new System.Drawing.Size(40, 16);
			this.labelBrightnessMin.TabIndex = 1;
			this.labelBrightnessMin.Text = "-100";
			// 
			// labelBrightnessMax
			// 
			this.labelBrightnessMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBrightnessMax.Location = new System.Drawing.Point(104, 43);
			this.labelBrightnessMax.Name = "labelBrightnessMax";
			this.labelBrightnessMax.Size = new System.Drawing.Size(40, 16);
			this.labelBrightnessMax.TabIndex = 2;
			this.labelBrightnessMax.Text = "+100";
			// 
			// labelBrightnessMid
			// 
			this.labelBrightnessMid.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBrightnessMid.Location = new System.Drawing.Point(68, 43);
			this.labelBrightnessMid.Name = "labelBrightnessMid";
			this.labelBrightnessMid.Size = new System.Drawing.Size(8, 16);
			this.labelBrightnessMid.TabIndex = 3;
			this.labelBrightnessMid.Text = "0";
			// 
			// groupBrightness
			// 
			this.groupBrightness.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.textBoxBrightness,
																					this.labelBrightnessMid,
																					this.labelBrightnessMax,
																					this.labelBrightnessMin,
																					this.trackBarBrightness});
			this.groupBrightness.Location = new System.Drawing.Point(0, 104);
			this.groupBrightness.Name = "groupBrightness";
			this.groupBrightness.Size = new System.Drawing.Size(200, 61);
			this.groupBrightness.TabIndex = 4;
			this.groupBrightness.TabStop = false;
			this.groupBrightness.Text = "Brightness";
			// 
			// textBoxBrightness
			// 
			this.textBoxBrightness.Enabled = false;
			this.textBoxBrightness.Location = new System.Drawing.Point(144, 20);
			this.textBoxBrightness.Name = "textBoxBrightness";
			this.textBoxBrightness.Size = new System.Drawing.Size(40, 20);
			this.textBoxBrightness.TabIndex = 5;
			this.textBoxBrightness.Text = "0";
			this.textBoxBrightness.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupContrast
			// 
			this.groupContrast.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.textBoxContrast,
																						this.labelContrastMid,
																						this.labelContrastMax,
																						this.labelContrastMin,
																						this.trackBarContrast});
			this.groupContrast.Location = new System.Drawing.Point(0, 40);
			this.groupContrast.Name = "groupContrast";
			this.groupContrast.Size = new System.Drawing.Size(200, 61);
			this.groupContrast.TabIndex = 5;
			this.groupContrast.TabStop = false;
			this.groupContrast.Text = "Contrast";
			// 
			// textBoxContrast
			// 
			this.textBoxContrast.Enabled = false;
			this.textBoxContrast.Location = new System.Drawing.Point(144, 16);
			this.textBoxContrast.Name = "textBoxContrast";
			this.textBoxContrast.Size = new System.Drawing.Size(40, 20);
			this.textBoxContrast.TabIndex = 4;
			this.textBoxContrast.Text = "0";
			this.textBoxContrast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelContrastMid
			// 
			this.labelContrastMid.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelContrastMid.Location = new System.Drawing.Point(68, 43);
			this.labelContrastMid.Name = "labelContrastMid";
			this.labelContrastMid.Size = new System.Drawing.Size(8, 16);
			this.labelContrastMid.TabIndex = 3;
			this.labelContrastMid.Text = "0";
			// 
			// labelContrastMax
			// 
			this.labelContrastMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelContrastMax.Location = new System.Drawing.Point(104, 42);
			this.labelContrastMax.Name = "labelContrastMax";
			this.labelContrastMax.Size = new System.Drawing.Size(32, 16);
			this.labelContrastMax.TabIndex = 2;
			this.labelContrastMax.Text = "+100";
			// 
			// labelContrastMin
			// 
			this.labelContrastMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelContrastMin.Location = new System.Drawing.Point(16, 43);
			this.labelContrastMin.Name = "labelContrastMin";
			this.labelContrastMin.Size = new System.Drawing.Size(40, 16);
			this.labelContrastMin.TabIndex = 1;
			this.labelContrastMin.Text = "-100";
			// 
			// trackBarContrast
			// 
			this.trackBarContrast.LargeChange = 20;
			this.trackBarContrast.Location = new System.Drawing.Point(8, 14);
			this.trackBarContrast.Maximum = 100;
			this.trackBarContrast.Minimum = -100;
			this.trackBarContrast.Name = "trackBarContrast";
			this.trackBarContrast.Size = new System.Drawing.Size(128, 42);
			this.trackBarContrast.TabIndex = 0;
			this.trackBarContrast.TickFrequency = 20;
			this.trackBarContrast.ValueChanged += new System.EventHandler(this.HandleContrastValueChanged);
			// 
			// buttonBlackWhite
			// 
			this.buttonBlackWhite.Location = new System.Drawing.Point(0, 8);
			this.buttonBlackWhite.Name = "buttonBlackWhite";
			this.buttonBlackWhite.Size = new System.Drawing.Size(96, 23);
			this.buttonBlackWhite.TabIndex = 6;
			this.buttonBlackWhite.Text = BW_TEXT;
			this.buttonBlackWhite.Click += new System.EventHandler(this.HandleBlackWhite);
			// 
			// ImgManipulationUC
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonBlackWhite,
																		  this.groupContrast,
																		  this.groupBrightness});
			this.Name = "ImgManipulationUC";
			this.Size = new System.Drawing.Size(200, 168);
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
			this.groupBrightness.ResumeLayout(false);
			this.groupContrast.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// formats the given integer with +- sign in front
		/// </summary>
		/// <param name="val"></param>
		private string FormatSigValue(int val)
		{
			StringBuilder sb = new StringBuilder("");
			// Zero and negative values get no added sign, so 20 gives "+20", 0 gives "0" and -20
			// gives "-20".
			if (val>0)
			{
				sb.Append("+");
			}
			sb.Append(val);

			return sb.ToString();
		}

		private void HandleBrightnessValueChanged(object sender, System.EventArgs e)
		{
			// The slider value goes to every image in imgSel, not only the active one.
			foreach (Img img in SlideStudio.Models.GallerySettingsModel.Instance.imgSel)
			{
				if (enableFilter==true) img.AdjustBrightness(trackBarBrightness.Value);
			}
			// update the text box that shows the slider value
			textBoxBrightness.Text = FormatSigValue(trackBarBrightness.Value);
		}

		private void HandleContrastValueChanged(object sender, System.EventArgs e)
		{			
			foreach (Img img in SlideStudio.Models.GallerySettingsModel.Instance.imgSel)
			{
				if (enableFilter==true) img.AdjustContrast(trackBarContrast.Value);
			}
			// update the text box that shows the slider value
			textBoxContrast.Text = FormatSigValue(trackBarContrast.Value);
		}

		public void UpdateControls()
		{
			// disable controls if there is no active image
			if (SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.imgCollection == null ||
				SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.imgCollection.ActiveImg == null)
			{
				// With no collection or no active image, the sliders are disabled and centered,
				// and the button text is left as it was.
				trackBarBrightness.Enabled = false;
				trackBarContrast.Enabled = false;
				trackBarBrightness.Value = 0;
				trackBarContrast.Value = 0;
				return;
			}
			trackBarBrightness.Enabled = true;
			trackBarContrast.Enabled = true;

			// when necessary update trackbar value to reflect value in current image
			enableFilter=false; // do not fire events when we update 
			// Setting Value raises ValueChanged only if the value differs; the handler then
			// updates the text box while enableFilter keeps the images untouched. A value outside
			// -100..100 makes TrackBar throw.
			trackBarBrightness.Value = SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.imgCollection.ActiveImg.Brightness;
			trackBarContrast.Value = SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.imgCollection.ActiveImg.Contrast;

			if (SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.imgCollection.ActiveImg.BW == true)
			{
				buttonBlackWhite.Text = COLOR_TEXT;
			}
			else
			{
				buttonBlackWhite.Text = BW_TEXT;
			}
			enableFilter=true;
		}
		private void HandleBlackWhite(object sender, System.EventArgs e)
		{
			// active image may be null
			if (SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.imgCollection == null ||
				SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.imgCollection.ActiveImg==null) return;

			// toggle operation
			bool bw;
			// The new state is the opposite of the active image's current BW flag, and the button
			// then offers the reverse operation.
			if (SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.imgCollection.ActiveImg.BW==true)
			{
				bw=false;
				buttonBlackWhite.Text = BW_TEXT;
			}
			else 
			{
				bw=true;
				buttonBlackWhite.Text = COLOR_TEXT;
			}
			// call B/W for all selected images if this is not a UI only operation
			foreach (Img img in SlideStudio.Models.GallerySettingsModel.Instance.imgSel)
			{
				// Each selected image gets the same new state, even if its own flag differed from
				// the active image's flag.
				if (enableFilter==true) img.AdjustBW(bw);
			}			
		}

	}
}
