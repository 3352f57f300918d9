/*
 * Starts a loopback FTP server as a child process on a free port and checks the FTP tab's upload
 * handler against it. The test uploads three times. The first upload comes before the pages are
 * generated, the second uses a wrong password and the third uses the right one. The three dialog
 * messages and the server's root folder are then checked: nothing lands with the wrong password,
 * and the right one reproduces the generated tree exactly. The server is killed in a finally
 * block, so a failing assertion does not leave it running.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SlideStudio.UI;
using Xunit;

namespace SlideStudio.Tests
{
	public class FtpTests
	{
		/// <summary>
		/// Debian's pyftpdlib on loopback, sharing root for the user anna with password secret.
		/// </summary>
		private static Process StartServer(string root, int port)
		{
			// The server gets write permission (-w) on root and accepts only the one user and
			// password; -i keeps it on loopback.
			ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u anna -P secret");
			// Shell execution must be off for standard error to be redirected.
			info.UseShellExecute = false;
			info.RedirectStandardError = true;
			Process server = Process.Start(info);
			// Standard error is read asynchronously and thrown away, so the server's log output
			// cannot fill the pipe and stall the process.
			server.ErrorDataReceived += new DataReceivedEventHandler(IgnoreOutput);
			server.BeginErrorReadLine();
			// Polls up to 100 times, 100 ms apart, until a TCP connect succeeds; if the port never
			// opens, the process is still returned and the later assertions fail instead.
			for (int i = 0; i < 100; i++)
			{
				try
				{
					new TcpClient("127.0.0.1", port).Close();
					return server;
				}
				catch (SocketException)
				{
					System.Threading.Thread.Sleep(100);
				}
			}
			return server;
		}

		private static void IgnoreOutput(object sender, DataReceivedEventArgs e)
		{
		}

		/// <summary>
		/// Compares recursively: the same number of subfolders, and every file under expected
		/// byte-equal to its namesake under actual; extra files in actual are not looked for.
		/// </summary>
		private static void AssertSameTree(string expected, string actual)
		{
			Assert.Equal(Directory.GetDirectories(expected).Length, Directory.GetDirectories(actual).Length);
			foreach (string file in Directory.GetFiles(expected))
			{
				Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(actual, Path.GetFileName(file))));
			}
			foreach (string sub in Directory.GetDirectories(expected))
			{
				AssertSameTree(sub, Path.Combine(actual, Path.GetFileName(sub)));
			}
		}

		[Fact]
		public void TheGeneratedGalleryUploadsWholeAndAWrongPasswordUploadsNothing()
		{
			string dir = TestHelper.NewFolder();
			string root = TestHelper.NewFolder();
			// Port 0 makes the system choose a free port; the listener is stopped again so the
			// server can bind that port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			Process server = StartServer(root, port);
			try
			{
				GalleryForm form = TestHelper.NewForm();
				TestHelper.Call(form, "AddFiles", new object[] { new string[] {
					TestHelper.DataFile(dir, "camera.jpg"), TestHelper.Picture(dir, "b.png", 60, 40, ImageFormat.Png) } });
				string web = Path.Combine(dir, "web");
				form.imgCollection.SetWebFolder(web);
				FTPUC ftp = form.FTPTabPage;
				// The port travels in the host name after a colon.
				ftp.HostName = "localhost:" + port;
				ftp.UserName = "anna";
				ftp.Password = "wrong";
				ftp.RemoteDirectory = "site/gallery";
				DialogWatcher dialogs = new DialogWatcher(null);
				using (dialogs)
				{
					// Nothing has been generated yet, so this upload gives the first dialog;
					// generating gives the second and the failed login the third.
					TestHelper.Click(ftp, "HandleUpload");
					form.HandleGenerateViewWebpages(null, EventArgs.Empty);
					TestHelper.Click(ftp, "HandleUpload");
					// The refused login must leave no partial files or folders on the server.
					Assert.Empty(Directory.GetFileSystemEntries(root));
					ftp.Password = "secret";
					TestHelper.Click(ftp, "HandleUpload");
				}
				Assert.Contains("no output folder yet", (string)dialogs.Seen[0]);
				Assert.Contains("could not be uploaded", (string)dialogs.Seen[2]);
				// Exactly three dialogs means the successful upload shows none.
				Assert.Equal(3, dialogs.Seen.Count);
				// The nested remote directory site/gallery is created under the server root.
				AssertSameTree(web, Path.Combine(root, "site/gallery"));
			}
			finally
			{
				server.Kill();
			}
		}
	}
}
