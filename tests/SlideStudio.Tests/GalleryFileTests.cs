/*
 * Checks that a gallery survives a save and reopen, and how the form treats unsaved changes. The
 * first test edits images, the template, colours and size fields, then saves to a .ssg file and
 * starts a new document to clear everything. It then shows that a non-gallery file is reported
 * without disturbing the empty document. Reopening the saved file must bring back each edit, leave
 * no image active and keep the document-changed flag clear until a settings control is touched.
 * The second test shows that closing with changes is cancelled behind a save prompt, and that
 * window bounds carry over to a new form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SlideStudio.Models;
using Xunit;

namespace SlideStudio.Tests
{
	public class GalleryFileTests
	{
		[Fact]
		public void ASavedGalleryOpensAgainWithItsImagesEditsAndSettings()
		{
			string dir = TestHelper.NewFolder();
			GalleryForm form = TestHelper.NewForm();
			TestHelper.Call(form, "AddFiles", new object[] { new string[] {
				TestHelper.Picture(dir, "a.png", 40, 30, ImageFormat.Png), TestHelper.Picture(dir, "b.png", 40, 30, ImageFormat.Png),
				TestHelper.Picture(dir, "c.png", 40, 30, ImageFormat.Png) } });
			// A rotation followed by a horizontal flip; the pixel check after reopening needs both
			// to have been stored.
			TestHelper.ImgAt(form, 0).RotateCw();
			TestHelper.ImgAt(form, 0).FlipH();
			TestHelper.ImgAt(form, 1).AdjustBrightness(30);
			TestHelper.ImgAt(form, 2).ShortText = "Short";
			TestHelper.ImgAt(form, 2).DetailText = "Detail <b>";
			// Both template calls are made, as in the other tests, before the choice is saved.
			form.tmpInfForm.SelectTemplateDir("comic");
			form.tmpInfForm.CopyTmpTempToFinal();
			form.overviewTextColorButton.BackColor = Color.FromArgb(1, 2, 3);
			((CheckBox)TestHelper.Field(form, "checkBoxGenerateDetailPages")).Checked = false;
			form.textBoxThumbnailsWidth.Text = "150";
			form.checkBoxImagesResize.Checked = false;
			SSGDocumentModel.Instance.ImageQuality = 60;
			string path = Path.Combine(dir, "holiday.ssg");

			TestHelper.Call(form, "SaveGallery", path);
			Assert.True(File.Exists(path));
			Assert.True(form.GalleryIsSaved());
			// Saving points the output folder at a folder named after the file, beside it and
			// ending in a separator: dir/holiday.ssg gives dir/holiday/.
			Assert.Equal(Path.Combine(dir, "holiday") + Path.DirectorySeparatorChar, form.imgCollection.WebFolderName);
			Assert.Equal("holiday.ssg - SlideStudio", form.Text);

			// A new document brings back the defaults: empty thumbnail width, the orange template
			// and no picture boxes in the panel.
			TestHelper.Click(form, "HandleNew");
			Assert.True(form.ImgCollectionIsEmpty());
			Assert.StartsWith("Document", form.Text);
			Assert.Equal("", form.textBoxThumbnailsWidth.Text);
			Assert.Equal("orange", form.activeTemplateLabel.Text);
			Assert.Equal(0, form.imgPanel.Controls.Count);

			string bogus = Path.Combine(dir, "bogus.ssg");
			// The file has the gallery extension but no gallery content; opening it must report
			// the path and leave the new empty document in place.
			File.WriteAllText(bogus, "no gallery");
			DialogWatcher dialogs = new DialogWatcher(null);
			using (dialogs)
			{
				TestHelper.Call(form, "OpenGallery", bogus);
			}
			Assert.Contains(bogus, dialogs.All);
			Assert.True(form.ImgCollectionIsEmpty());
			Assert.StartsWith("Document", form.Text);

			TestHelper.Call(form, "OpenGallery", path);
			Assert.Equal("abc", TestHelper.Names(form));
			// After opening, no image is active and the detail picture box is empty.
			Assert.Null(form.imgCollection.ActiveImg);
			Assert.Null(form.picBoxDetail.Image);
			Assert.Equal(90, TestHelper.ImgAt(form, 0).Orientation);
			// Turned clockwise, the yellow corner went top right; the flip put it back top left.
			Assert.True(TestHelper.ImgAt(form, 0).bmap.GetPixel(0, 0).B < 100);
			Assert.Equal(30, TestHelper.ImgAt(form, 1).Brightness);
			// Markup in the detail text is kept literally, not escaped or stripped.
			Assert.Equal("Detail <b>", TestHelper.ImgAt(form, 2).DetailText);
			Assert.Equal("Short", TestHelper.ImgAt(form, 2).ShortText);
			Assert.Equal("150", form.textBoxThumbnailsWidth.Text);
			Assert.False(form.checkBoxImagesResize.Checked);
			Assert.Equal(60, SSGDocumentModel.Instance.ImageQuality);
			Assert.Equal("comic", form.activeTemplateLabel.Text);
			Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), form.overviewTextColorButton.BackColor.ToArgb());
			Assert.False(((CheckBox)TestHelper.Field(form, "checkBoxGenerateDetailPages")).Checked);
			Assert.Equal(Path.Combine(dir, "holiday") + Path.DirectorySeparatorChar, form.imgCollection.WebFolderName);
			Assert.Equal("holiday.ssg - SlideStudio", form.Text);
			// A freshly opened gallery counts as unchanged.
			Assert.False(GallerySettingsModel.Instance.GetDocumentChanged());

			((TrackBar)TestHelper.Field(TestHelper.Field(form, "imageQualityUC"), "trackBarJPEGQuality")).Value = 40;
			// Moving the JPEG quality trackbar marks the document changed; the flag is reset so
			// the rename radio button is tested on its own.
			Assert.True(GallerySettingsModel.Instance.GetDocumentChanged());
			GallerySettingsModel.Instance.ResetDocumentChanged();
			((RadioButton)TestHelper.Field(TestHelper.Field(form, "thumbnailsRenameUC"), "radioGuid")).Checked = true;
			Assert.True(GallerySettingsModel.Instance.GetDocumentChanged());
		}

		[Fact]
		public void ClosingWithUnsavedChangesAsksFirstAndTheWindowOpensWhereItWasLeft()
		{
			string dir = TestHelper.NewFolder();
			GalleryForm form = TestHelper.NewForm();
			// Adding an image leaves the document with unsaved changes.
			TestHelper.Call(form, "AddFiles", new object[] { new string[] { TestHelper.Picture(dir, "a.png", 40, 30, ImageFormat.Png) } });
			form.Bounds = new Rectangle(30, 40, 900, 700);
			CancelEventArgs closing = new CancelEventArgs();
			DialogWatcher dialogs = new DialogWatcher(null);
			using (dialogs)
			{
				TestHelper.Call(form, "HandleClosing", form, closing);
			}
			// With changes pending, closing prompts to save and the close is cancelled.
			Assert.True(closing.Cancel);
			Assert.Contains("Do you want to save the changes", dialogs.All);

			// With the flag cleared, closing goes ahead with no prompt, and the next form restores
			// the bounds set before.
			GallerySettingsModel.Instance.ResetDocumentChanged();
			closing = new CancelEventArgs();
			TestHelper.Call(form, "HandleClosing", form, closing);
			Assert.False(closing.Cancel);
			GalleryForm restarted = new GalleryForm();
			TestHelper.Click(restarted, "RestoreWindowBounds");
			Assert.Equal(new Rectangle(30, 40, 900, 700), restarted.Bounds);
		}
	}
}
