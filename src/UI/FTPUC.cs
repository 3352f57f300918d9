/*
 * Holds the FTP server settings in text boxes exposed as properties, and uploads the current
 * gallery's generated output folder to that server when the Upload button is clicked. HandleUpload
 * first checks that the folder exists, then CollectFiles lists its files and subfolders as
 * relative paths. A root listing tests the login before any directory is made. The remote
 * directory chain and subfolders are then created through MakeDirectory, and finally the files are
 * sent one by one through SendRequest. Every request reads the current host, user name and
 * password straight from the text boxes.
 */
namespace SlideStudio.UI
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Net;
	using System.Windows.Forms;
	using SlideStudio.Models;

	/// <summary>
	/// User control holding the FTP server settings, and uploading the generated gallery there.
	/// </summary>
	public class FTPUC : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBoxServer;
		private System.Windows.Forms.Label labelHostName;
		private System.Windows.Forms.TextBox textBoxHostName;
		private System.Windows.Forms.Label labelUserName;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.CheckBox checkBoxSavePassword;
		private System.Windows.Forms.Label labelRemoteDirectory;
		private System.Windows.Forms.TextBox textBoxRemoteDirectory;
		private System.Windows.Forms.GroupBox groupBoxUpload;
		private System.Windows.Forms.Button buttonUpload;
		private System.Windows.Forms.ProgressBar progressBarUpload;
		private System.Windows.Forms.Label labelUploadStatus;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FTPUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// These properties pass straight through to the controls, so whatever is typed at the
		/// moment of the upload is what gets used.
		/// </summary>
		public string HostName
		{
			get { return this.textBoxHostName.Text; }
			set { this.textBoxHostName.Text = value; }
		}

		public string UserName
		{
			get { return this.textBoxUserName.Text; }
			set { this.textBoxUserName.Text = value; }
		}

		public string Password
		{
			get { return this.textBoxPassword.Text; }
			set { this.textBoxPassword.Text = value; }
		}

		public string RemoteDirectory
		{
			get { return this.textBoxRemoteDirectory.Text; }
			set { this.textBoxRemoteDirectory.Text = value; }
		}

		public bool SavePassword
		{
			get { return this.checkBoxSavePassword.Checked; }
			set { this.checkBoxSavePassword.Checked = value; }
		}

		/// <summary>
		/// The preferences hold only the settings; uploading is done from the main window.
		/// </summary>
		public void HideUploadControls()
		{
			this.groupBoxUpload.Hide();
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
			this.groupBoxServer = new System.Windows.Forms.GroupBox();
			this.labelHostName = new System.Windows.Forms.Label();
			this.textBoxHostName = new System.Windows.Forms.TextBox();
			this.labelUserName = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.checkBoxSavePassword = new System.Windows.Forms.CheckBox();
			this.labelRemoteDirectory = new System.Windows.Forms.Label();
			this.textBoxRemoteDirectory = new System.Windows.Forms.TextBox();
			this.groupBoxUpload = new System.Windows.Forms.GroupBox();
			this.buttonUpload = new System.Windows.Forms.Button();
			this.progressBarUpload = new System.Windows.Forms.ProgressBar();
			this.labelUploadStatus = new System.Windows.Forms.Label();
			this.groupBoxServer.SuspendLayout();
			this.groupBoxUpload.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxServer
			// 
			this.groupBoxServer.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.labelHostName,
																						 this.textBoxHostName,
																						 this.labelUserName,
																						 this.textBoxUserName,
																						 this.labelPassword,
																						 this.textBoxPassword,
																						 this.checkBoxSavePassword,
																						 this.labelRemoteDirectory,
																						 this.textBoxRemoteDirectory});
			this.groupBoxServer.Location = new System.Drawing.Point(8, 8);
			this.groupBoxServer.Name = "groupBoxServer";
			this.groupBoxServer.Size = new System.Drawing.Size(424, 160);
			this.groupBoxServer.TabIndex = 0;
			this.groupBoxServer.TabStop = false;
			this.groupBoxServer.Text = "FTP Server";
			// 
			// labelHostName
			// 
			this.labelHostName.Location = new System.Drawing.Point(16, 24);
			this.labelHostName.Name = "labelHostName";
			this.labelHostName.Size = new System.Drawing.Size(112, 20);
			this.labelHostName.TabIndex = 0;
			this.labelHostName.Text = "Host Name";
			// 
			// textBoxHostName
			// 
			this.textBoxHostName.Location = new System.Drawing.Point(136, 24);
			this.textBoxHostName.Name = "textBoxHostName";
			this.textBoxHostName.Size = new System.Drawing.Size(272, 20);
			this.textBoxHostName.TabIndex = 1;
			this.textBoxHostName.Text = "";
			// 
			// labelUserName
			// 
			this.labelUserName.Location = new System.Drawing.Point(16, 52);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(112, 20);
			this.labelUserName.TabIndex = 2;
			this.labelUserName.Text = "User Name";
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Location = new System.Drawing.Point(136, 52);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(272, 20);
			this.textBoxUserName.TabIndex = 3;
			this.textBoxUserName.Text = "";
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(16, 80);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(112, 20);
			this.labelPassword.TabIndex = 4;
			this.labelPassword.Text = "Password";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(136, 80);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(144, 20);
			this.textBoxPassword.TabIndex = 5;
			this.textBoxPassword.Text = "";
			// 
			// checkBoxSavePassword
			// 
			this.checkBoxSavePassword.Location = new System.Drawing.Point(288, 80);
			this.checkBoxSavePassword.Name = "checkBoxSavePassword";
			this.checkBoxSavePassword.Size = new System.Drawing.Size(120, 20);
			this.checkBoxSavePassword.TabIndex = 6;
			this.checkBoxSavePassword.Text = "Save Password";
			// 
			// labelRemoteDirectory
			// 
			this.labelRemoteDirectory.Location = new System.Drawing.Point(16, 108);
			this.labelRemoteDirectory.Name = "labelRemoteDirectory";
			this.labelRemoteDirectory.Size = new System.Drawing.Size(112, 20);
			this.labelRemoteDirectory.TabIndex = 7;
			this.labelRemoteDirectory.Text = "Remote Directory";
			// 
			// textBoxRemoteDirectory
			// 
			this.textBoxRemoteDirectory.Location = new System.Drawing.Point(136, 108);
			this.textBoxRemoteDirectory.Name = "textBoxRemoteDirectory";
			this.textBoxRemoteDirectory.Size = new System.Drawing.Size(272, 20);
			this.textBoxRemoteDirectory.TabIndex = 8;
			this.textBoxRemoteDirectory.Text = "";
			// 
			// groupBoxUpload
			// 
			this.groupBoxUpload.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.buttonUpload,
																						 this.progressBarUpload,
																						 this.labelUploadStatus});
			this.groupBoxUpload.Location = new System.Drawing.Point(8, 176);
			this.groupBoxUpload.Name = "groupBoxUpload";
			this.groupBoxUpload.Size = new System.Drawing.Size(424, 88);
			this.groupBoxUpload.TabIndex = 1;
			this.groupBoxUpload.TabStop = false;
			this.groupBoxUpload.Text = "Upload Gallery";
			// 
			// buttonUpload
			// 
			this.buttonUpload.Location = new System.Drawing.Point(16, 24);
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.Size = new System.Drawing.Size(96, 24);
			this.buttonUpload.TabIndex = 0;
			this.buttonUpload.Text = "Upload";
			this.buttonUpload.Click += new System.EventHandler(this.HandleUpload);
			// 
			// progressBarUpload
			// 
			this.progressBarUpload.Location = new System.Drawing.Point(128, 28);
			this.progressBarUpload.Name = "progressBarUpload";
			this.progressBarUpload.Size = new System.Drawing.Size(280, 16);
			this.progressBarUpload.TabIndex = 1;
			// 
			// labelUploadStatus
			// 
			this.labelUploadStatus.Location = new System.Drawing.Point(16, 56);
			this.labelUploadStatus.Name = "labelUploadStatus";
			this.labelUploadStatus.Size = new System.Drawing.Size(392, 20);
			this.labelUploadStatus.TabIndex = 2;
			// 
			// FTPUC
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxUpload,
																		  this.groupBoxServer});
			this.Name = "FTPUC";
			this.Size = new System.Drawing.Size(440, 272);
			this.groupBoxServer.ResumeLayout(false);
			this.groupBoxUpload.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sends everything in the gallery's output folder, subfolders included, to
		/// RemoteDirectory on HostName. The login is tried first, so a refused login or an
		/// unreachable host sends nothing.
		/// </summary>
		private void HandleUpload(object sender, System.EventArgs e)
		{
			// An empty WebFolderName or a missing folder stops here, before any connection is
			// opened.
			ImgCollection imgCol = GallerySettingsModel.Instance.actGalleryForm.imgCollection;
			if (imgCol == null || imgCol.WebFolderName == "" || !Directory.Exists(imgCol.WebFolderName))
			{
				MessageBox.Show("The gallery has no output folder yet. Generate the gallery before uploading it.", "FTP Upload");
				return;
			}
			ArrayList folders = new ArrayList();
			ArrayList files = new ArrayList();
			// Folders are listed parent before child, for example "img" before "img/thumbs", so
			// the MakeDirectory loop creates each parent before its children.
			CollectFiles(new DirectoryInfo(imgCol.WebFolderName), "", folders, files);

			string remoteDir = this.RemoteDirectory.Trim('/');
			string serverUri = "ftp://" + this.HostName.Trim() + "/";
			string baseUri = serverUri + (remoteDir.Length > 0 ? remoteDir + "/" : "");
			this.progressBarUpload.Value = 0;
			// The bar advances once per file, so it reaches Maximum only when every file has been
			// sent.
			this.progressBarUpload.Maximum = files.Count;
			try
			{
				// A listing of the server root throws on a refused login or an unreachable host,
				// so nothing is sent in those cases.
				SendRequest(serverUri, WebRequestMethods.Ftp.ListDirectory, null);
				string[] dirs = remoteDir.Split('/');
				string dirPath = "";
				// Each prefix is created in turn, "www/" and then "www/gallery/", so every level
				// exists before the one below it.
				foreach (string dir in dirs)
				{
					if (dir.Length > 0)
					{
						dirPath += dir + "/";
						MakeDirectory(serverUri + dirPath);
					}
				}
				foreach (string folder in folders)
				{
					MakeDirectory(baseUri + folder);
				}
				foreach (string file in files)
				{
					this.labelUploadStatus.Text = file;
					// The loop runs on the UI thread, so without Refresh the label would not
					// repaint until the whole upload ends.
					this.labelUploadStatus.Refresh();
					SendRequest(baseUri + file, WebRequestMethods.Ftp.UploadFile, Path.Combine(imgCol.WebFolderName, file));
					this.progressBarUpload.Increment(1);
				}
				this.labelUploadStatus.Text = files.Count + " file(s) uploaded";
			}
			catch (Exception ex)
			{
				this.labelUploadStatus.Text = "";
				MessageBox.Show("The gallery could not be uploaded:\n" + ex.Message, "FTP Upload");
			}
		}

		/// <summary>
		/// Adds the folders and files below dir, as paths relative to the output folder.
		/// </summary>
		private void CollectFiles(DirectoryInfo dir, string relPath, ArrayList folders, ArrayList files)
		{
			// Relative paths are joined with "/" because they become parts of the FTP URIs.
			foreach (FileInfo file in dir.GetFiles())
			{
				files.Add(relPath + file.Name);
			}
			foreach (DirectoryInfo subDir in dir.GetDirectories())
			{
				folders.Add(relPath + subDir.Name);
				CollectFiles(subDir, relPath + subDir.Name + "/", folders, files);
			}
		}

		/// <summary>
		/// A folder that exists already is refused by the server, which is no error here.
		/// </summary>
		private void MakeDirectory(string uri)
		{
			// Every WebException is ignored here, so a folder that could not be made shows up only
			// as a failed file upload later.
			try
			{
				SendRequest(uri, WebRequestMethods.Ftp.MakeDirectory, null);
			}
			catch (WebException)
			{
			}
		}

		private void SendRequest(string uri, string method, string localFile)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
			request.Method = method;
			request.Credentials = new NetworkCredential(this.UserName, this.Password);
			if (localFile != null)
			{
				// The whole file is read into memory so that ContentLength is known before the
				// request stream is written.
				byte[] content = File.ReadAllBytes(localFile);
				request.ContentLength = content.Length;
				Stream requestStream = request.GetRequestStream();
				requestStream.Write(content, 0, content.Length);
				requestStream.Close();
			}
			// The command runs only when GetResponse is called, and an FTP error reply surfaces
			// there as a WebException.
			request.GetResponse().Close();
		}
	}
}
