/*
 * Checks that the preferences dialog saves its settings to the pref.ssp file beside the program,
 * and that a restarted main window reads them back. The FTP password must stay out of that file's
 * text yet still return after the restart. The shipped file is read first and written back in the
 * finally block, so later tests start from it whatever fails.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SlideStudio.Models;
using SlideStudio.UI;
using Xunit;

namespace SlideStudio.Tests
{
	public class PreferencesTests
	{
		[Fact]
		public void SavedPreferencesComeBackAtTheNextStartWithTheFtpPassword()
		{
			string shipped = File.ReadAllText(TestHelper.PrefPath());
			try
			{
				PreferencesForm pref = TestHelper.NewForm().prefForm;
				pref.textBoxThumbnailsWidth.Text = "130";
				pref.textBoxThumbnailsHeight.Text = "100";
				pref.checkBoxThumbnailsProportions.Checked = true;
				pref.activeTemplateLabel.Text = "safari";
				((TrackBar)TestHelper.Field(TestHelper.Field(pref, "prefThumbnailQualityUC"), "trackBarJPEGQuality")).Value = 40;
				FTPUC ftp = (FTPUC)TestHelper.Field(pref, "prefFTPUC");
				ftp.HostName = "localhost:2121";
				ftp.UserName = "anna";
				ftp.RemoteDirectory = "gallery";
				ftp.Password = "s3cret";
				ftp.SavePassword = true;
				TestHelper.Click(pref, "HandleSaveButton");
				string saved = File.ReadAllText(TestHelper.PrefPath());
				Assert.Contains("localhost:2121", saved);
				// The password is absent from the saved text, but the restarted window still
				// expects it in both the FTP tab and the preferences control.
				Assert.DoesNotContain("s3cret", saved);

				GalleryForm restarted = TestHelper.NewForm();
				Assert.Equal("130", restarted.textBoxThumbnailsWidth.Text);
				Assert.True(restarted.checkBoxThumbnailsProportions.Checked);
				Assert.Equal("safari", restarted.activeTemplateLabel.Text);
				Assert.Equal(40, SSGDocumentModel.Instance.ThumbnailQuality);
				Assert.Equal("localhost:2121", restarted.FTPTabPage.HostName);
				Assert.Equal("gallery", restarted.FTPTabPage.RemoteDirectory);
				Assert.Equal("s3cret", restarted.FTPTabPage.Password);
				ftp = (FTPUC)TestHelper.Field(restarted.prefForm, "prefFTPUC");
				Assert.Equal("s3cret", ftp.Password);
				Assert.True(ftp.SavePassword);
				Assert.False(((Control)TestHelper.Field(ftp, "groupBoxUpload")).Visible);

				// "1x0" is not numeric, so saving must fail with a dialog naming the Width field;
				// the watcher has no answer and closes that dialog.
				restarted.prefForm.textBoxThumbnailsWidth.Text = "1x0";
				DialogWatcher dialogs = new DialogWatcher(null);
				using (dialogs)
				{
					TestHelper.Click(restarted.prefForm, "HandleSaveButton");
				}
				Assert.Contains("numeric value in the field \"Width\"", dialogs.All);
				// The failed save leaves the file exactly as the first save wrote it.
				Assert.Equal(saved, File.ReadAllText(TestHelper.PrefPath()));
			}
			finally
			{
				File.WriteAllText(TestHelper.PrefPath(), shipped);
			}
		}
	}
}
