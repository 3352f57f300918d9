/*
 * Shows progress while a batch of images loads. The constructor sizes the bar to the file count
 * and shows "1 of N". The caller then calls LoadNext after each image, which advances the bar,
 * names the next image and shows the one just loaded.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SlideStudio {
	/// <summary>
	/// Summary description for ImageLoadProgress.
	/// </summary>
	public class ImageLoadProgress : System.Windows.Forms.UserControl {
		public System.Windows.Forms.ProgressBar progressBarImageLoad;
		private System.Windows.Forms.Label labelImageLoad;
		private System.Windows.Forms.PictureBox pictureBoxImageLoad;
		
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		
		public ImageLoadProgress(string[] files) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.progressBarImageLoad.Minimum = 0;
			// One LoadNext per file fills the bar.
			this.progressBarImageLoad.Maximum = files.Length;
			this.labelImageLoad.Text = "Loading Image 1 of " + files.Length + " Image(s)";
			this.Refresh();
		}

		public void LoadNext(Img lastImg) {
			this.progressBarImageLoad.Increment(1);
			// After the increment, Value counts the images already loaded, so adding 1 gives the
			// next image. With three files, the first call shows "Loading Image 2 of 3".
			this.labelImageLoad.Text = "Loading Image " + (this.progressBarImageLoad.Value+1) + " of " + this.progressBarImageLoad.Maximum + " Image(s)";
			this.Refresh();
			pictureBoxImageLoad.Image = lastImg.bmap;
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.labelImageLoad = new System.Windows.Forms.Label();
			this.progressBarImageLoad = new System.Windows.Forms.ProgressBar();
			this.pictureBoxImageLoad = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// labelImageLoad
			// 
			this.labelImageLoad.Location = new System.Drawing.Point(16, 8);
			this.labelImageLoad.Name = "labelImageLoad";
			this.labelImageLoad.Size = new System.Drawing.Size(224, 16);
			this.labelImageLoad.TabIndex = 1;
			this.labelImageLoad.Text = "label1";
			// 
			// progressBarImageLoad
			// 
			this.progressBarImageLoad.Location = new System.Drawing.Point(16, 24);
			this.progressBarImageLoad.Name = "progressBarImageLoad";
			this.progressBarImageLoad.Size = new System.Drawing.Size(224, 16);
			this.progressBarImageLoad.Step = 0;
			this.progressBarImageLoad.TabIndex = 0;
			// 
			// pictureBoxImageLoad
			// 
			this.pictureBoxImageLoad.Location = new System.Drawing.Point(16, 48);
			this.pictureBoxImageLoad.Name = "pictureBoxImageLoad";
			this.pictureBoxImageLoad.Size = new System.Drawing.Size(220, 220);
			this.pictureBoxImageLoad.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBoxImageLoad.TabIndex = 2;
			this.pictureBoxImageLoad.TabStop = false;
			// 
			// ImageLoadProgress
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pictureBoxImageLoad,
																		  this.labelImageLoad,
																		  this.progressBarImageLoad});
			this.Name = "ImageLoadProgress";
			this.Size = new System.Drawing.Size(258, 296);
			this.ResumeLayout(false);
		}
	}
}
