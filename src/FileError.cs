/*
 * A fixed dialog whose caller sets the caption in the constructor and the explanation through
 * ErrorText, then calls AddError once per failed path before showing it. The list scrolls sideways
 * for long paths, and OK closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SlideStudio
{
	/// <summary>
	/// Lists the files that could not be added, under a text that tells why.
	/// </summary>
	public class FileError : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelErrorText;
		private System.Windows.Forms.ListBox listBoxFiles;
		private System.Windows.Forms.Button buttonOk;

		public FileError(string title)
		{
			InitializeComponent();
			this.Text = title;
		}

		public string ErrorText
		{
			get { return this.labelErrorText.Text; }
			set { this.labelErrorText.Text = value; }
		}

		public void AddError(string path)
		{
			this.listBoxFiles.Items.Add(path);
		}

		private void InitializeComponent()
		{
			this.labelErrorText = new System.Windows.Forms.Label();
			this.listBoxFiles = new System.Windows.Forms.ListBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelErrorText
			// 
			this.labelErrorText.Location = new System.Drawing.Point(8, 8);
			this.labelErrorText.Name = "labelErrorText";
			this.labelErrorText.Size = new System.Drawing.Size(416, 48);
			this.labelErrorText.TabIndex = 0;
			// 
			// listBoxFiles
			// 
			this.listBoxFiles.HorizontalScrollbar = true;
			this.listBoxFiles.Location = new System.Drawing.Point(8, 64);
			this.listBoxFiles.Name = "listBoxFiles";
			this.listBoxFiles.Size = new System.Drawing.Size(416, 160);
			this.listBoxFiles.TabIndex = 1;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(176, 232);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "OK";
			// 
			// FileError
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 264);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonOk,
																		  this.listBoxFiles,
																		  this.labelErrorText});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileError";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
