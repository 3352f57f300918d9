/*
 * Replaces the shipped pref.ssp with a small preferences file and opens a main window through
 * TestHelper.NewForm. It then checks that the window starts on a new, empty .ssg document whose
 * thumbnail, template and FTP settings come from that file, and restores the shipped text in
 * finally.
 */
using System;
using System.IO;
using SlideStudio.Models;
using Xunit;

namespace SlideStudio.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowOpensOnANewDocumentWithTheTemplatesAndTheSavedPreferences()
		{
			string shipped = File.ReadAllText(TestHelper.PrefPath());
			// quality="50" must become ThumbnailQuality 50, and renamemethod="number" must become
			// RenameMethod.Number.
			File.WriteAllText(TestHelper.PrefPath(), "<preferences><thumbnailsettings width=\"120\" height=\"90\" proportions=\"true\" quality=\"50\" renamemethod=\"number\" renameprefix=\"t\" />"
				+ "<webpagesettings templatedir=\"safari\" generateindex=\"true\" /><ftpsettings hostname=\"localhost:2121\" username=\"anna\" remotedirectory=\"web\" /></preferences>");
			try
			{
				GalleryForm form = TestHelper.NewForm();
				Assert.StartsWith("Document", form.Text);
				Assert.EndsWith(".ssg - SlideStudio", form.Text);
				Assert.Equal("120", form.textBoxThumbnailsWidth.Text);
				Assert.True(form.checkBoxThumbnailsProportions.Checked);
				Assert.Equal(50, SSGDocumentModel.Instance.ThumbnailQuality);
				Assert.Equal(RenameMethod.Number, SSGDocumentModel.Instance.ThumbnailRenameMethod);
				Assert.Equal("safari", form.activeTemplateLabel.Text);
				// A non-null detailTemp shows that the template named by templatedir was loaded.
				Assert.NotNull(GallerySettingsModel.Instance.detailTemp);
				Assert.Equal("localhost:2121", form.FTPTabPage.HostName);
				Assert.True(form.ImgCollectionIsEmpty());
			}
			finally
			{
				File.WriteAllText(TestHelper.PrefPath(), shipped);
			}
		}
	}
}
