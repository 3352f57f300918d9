/*
 * Covers adding images to the form and editing them through its handlers. The tests check
 * EXIF-driven rotation and metadata on load, one report for unopenable files and one for
 * duplicates, and the detail tab writing its texts to the active image. They also cover reordering
 * by inserting a selection before a target or dropping an image on itself, and removing the
 * selection down to an empty gallery. The last test runs rotations, flips, brightness, contrast
 * and black-and-white on one picture, finding the yellow corner by its low blue value.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SlideStudio.Models;
using Xunit;

namespace SlideStudio.Tests
{
	public class ImageTests
	{
		[Fact]
		public void AddedImagesAreTurnedByTheirExifAndNonImagesAndDuplicatesAreReported()
		{
			string dir = TestHelper.NewFolder();
			string camera = TestHelper.DataFile(dir, "camera.jpg");
			string rotated = TestHelper.DataFile(dir, "rotated.jpg");
			string thumbnail = TestHelper.DataFile(dir, "thumbnail.jpg");
			string png = TestHelper.Picture(dir, "picture.png", 60, 80, ImageFormat.Png);
			string notes = Path.Combine(dir, "notes.txt");
			File.WriteAllText(notes, "no image");
			GalleryForm form = TestHelper.NewForm();
			DialogWatcher dialogs = new DialogWatcher(null);
			using (dialogs)
			{
				// The one file that cannot be opened is gathered into a single message, and the
				// other four are still added in order.
				TestHelper.Call(form, "AddFiles", new object[] { new string[] { camera, rotated, thumbnail, png, notes } });
				// Adding a file already present reports it by path and does not add a second copy.
				TestHelper.Call(form, "AddFiles", new object[] { new string[] { camera } });
			}
			Assert.Equal(2, dialogs.Seen.Count);
			Assert.Contains("could not open files", (string)dialogs.Seen[0]);
			Assert.Contains(notes, (string)dialogs.Seen[0]);
			Assert.Contains("already in the Gallery", (string)dialogs.Seen[1]);
			Assert.Contains(camera, (string)dialogs.Seen[1]);
			Assert.Equal("camerarotatedthumbnailpicture", TestHelper.Names(form));
			Assert.Equal("Thumbcam", TestHelper.ImgAt(form, 2).GetMetaHash()["Manufacturer"]);
			// The form and the document model share one collection object.
			Assert.Same(form.imgCollection, SSGDocumentModel.Instance.ImgCol);
			Img turned = TestHelper.ImgAt(form, 1);
			// rotated.jpg is turned by its EXIF orientation on load: Orientation becomes 90 and
			// the bitmap is taller than wide.
			Assert.Equal(90, turned.Orientation);
			Assert.True(turned.bmap.Height > turned.bmap.Width);
			Assert.False(form.ImgCollectionIsEmpty());
		}

		[Fact]
		public void MetadataShowsTheDescriptionIsoAndExposureOfTheCamera()
		{
			string dir = TestHelper.NewFolder();
			GalleryForm form = TestHelper.NewForm();
			TestHelper.Call(form, "AddFiles", new object[] { new string[] { TestHelper.DataFile(dir, "camera.jpg") } });
			Hashtable meta = TestHelper.ImgAt(form, 0).GetMetaHash();
			// Metadata values are strings: exposure time as a fraction, and exposure program as
			// its raw number.
			Assert.Equal("Harbour at dusk", meta["Description"]);
			Assert.Equal("400", meta["ISO"]);
			Assert.Equal("1/125", meta["Exposure Time"]);
			Assert.Equal("5.6", meta["FNumber"]);
			Assert.Equal("2", meta["Exposure Program"]);
			Assert.Equal("Testcam", meta["Manufacturer"]);
			Assert.Equal("TC 100", meta["Model"]);
		}

		[Fact]
		public void TheDetailTabFollowsTheActiveImageAndKeepsItsTexts()
		{
			string dir = TestHelper.NewFolder();
			GalleryForm form = TestHelper.NewForm();
			TestHelper.Call(form, "AddFiles", new object[] { new string[] { TestHelper.DataFile(dir, "camera.jpg"), TestHelper.Picture(dir, "b.png", 40, 30, ImageFormat.Png) } });
			Img camera = TestHelper.ImgAt(form, 0);
			// The first added image becomes active, and its own bitmap object is shown in the
			// detail box.
			Assert.Same(camera, form.imgCollection.ActiveImg);
			Assert.Same(camera.bmap, form.picBoxDetail.Image);
			// Cleared so the assertion below shows that typing into the text boxes marks the
			// document changed.
			GallerySettingsModel.Instance.ResetDocumentChanged();

			((TextBox)TestHelper.Field(form, "textBoxShortText")).Text = "Harbour";
			((TextBox)TestHelper.Field(form, "textBoxDetailText")).Text = "The harbour at dusk.";
			// Text typed into the detail tab is written straight to the active image.
			Assert.Equal("Harbour", camera.ShortText);
			Assert.Equal("The harbour at dusk.", camera.DetailText);
			Assert.True(GallerySettingsModel.Instance.GetDocumentChanged());
			Assert.Equal(Shortcut.None, ((MenuItem)TestHelper.Field(form, "menuItemRemove")).Shortcut);
			// The maker is accepted either in the control's description or in its list rows.
			Assert.Contains("Testcam", DialogWatcher.Describe((Control)TestHelper.Field(form, "exifInfo")) + ListItems(form));

			// Filling the tab for another image clears the boxes without writing the empty text
			// back to the first image.
			form.FillTabDetail(TestHelper.ImgAt(form, 1));
			Assert.Equal("", ((TextBox)TestHelper.Field(form, "textBoxShortText")).Text);
			Assert.Equal("Harbour", camera.ShortText);
		}

		/// <summary>
		/// Joins each list row as name=value; a row with no second column gives an empty value.
		/// </summary>
		private static string ListItems(GalleryForm form)
		{
			ListView list = (ListView)TestHelper.Field(TestHelper.Field(form, "exifInfo"), "listViewInfo");
			string text = "";
			foreach (ListViewItem item in list.Items)
			{
				text += item.SubItems[0].Text + "=" + (item.SubItems.Count > 1 ? item.SubItems[1].Text : "") + ";";
			}
			return text;
		}

		[Fact]
		public void DroppedSelectionLandsInItsOrderBeforeTheTargetAndRemoveTakesTheSelectionAway()
		{
			string dir = TestHelper.NewFolder();
			GalleryForm form = TestHelper.NewForm();
			TestHelper.Call(form, "AddFiles", new object[] { new string[] {
				TestHelper.Picture(dir, "a.png", 40, 30, ImageFormat.Png), TestHelper.Picture(dir, "b.png", 40, 30, ImageFormat.Png),
				TestHelper.Picture(dir, "c.png", 40, 30, ImageFormat.Png), TestHelper.Picture(dir, "d.png", 40, 30, ImageFormat.Png) } });
			ImgSelection selection = GallerySettingsModel.Instance.imgSel;

			selection.SetSingle(TestHelper.ImgAt(form, 0));
			selection.XAdd(TestHelper.ImgAt(form, 1));
			// The range a..b holds images already selected, so the count stays 2 and nothing is
			// doubled.
			selection.AddRange(form.imgCollection.GetRange(TestHelper.ImgAt(form, 0), TestHelper.ImgAt(form, 1)));
			Assert.Equal(2, selection.Count);
			// Inserting [a, b] before d takes them out, leaving c, d, then puts them in order
			// before d: c, a, b, d.
			TestHelper.ImgAt(form, 3).InsertImgSelectionBefore(selection);
			Assert.Equal("cabd", TestHelper.Names(form));

			// A click without movement is dropped on its own image with no data under Mono.
			GallerySettingsModel.Instance.tempSelImg = TestHelper.ImgAt(form, 1);
			// With no data and a as the pressed image, the selection shrinks to that one image and
			// the order stays as it was.
			TestHelper.Call(TestHelper.ImgAt(form, 1), "PicBoxDragDrop", null, new DragEventArgs(null, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
			Assert.Equal(1, selection.Count);
			Assert.Equal("cabd", TestHelper.Names(form));

			selection.SetSingle(TestHelper.ImgAt(form, 0));
			// Moving c before d: removing c leaves a, b, d, and inserting before d gives a, b, c,
			// d.
			TestHelper.ImgAt(form, 3).InsertImgSelectionBefore(selection);
			Assert.Equal("abcd", TestHelper.Names(form));

			selection.SetSingle(TestHelper.ImgAt(form, 3));
			// Moving d before b gives a, d, b, c.
			TestHelper.ImgAt(form, 1).InsertImgSelectionBefore(selection);
			Assert.Equal("adbc", TestHelper.Names(form));

			selection.SetSingle(TestHelper.ImgAt(form, 0));
			selection.XAdd(TestHelper.ImgAt(form, 2));
			// Removes a and b from a, d, b, c, leaving d, c; the selection empties, no image stays
			// active, and two picture boxes remain.
			TestHelper.Click(form, "HandleRemove");
			Assert.Equal("dc", TestHelper.Names(form));
			Assert.Equal(0, selection.Count);
			Assert.Null(form.imgCollection.ActiveImg);
			Assert.Equal(2, form.imgPanel.Controls.Count);

			selection.SetSingle(TestHelper.ImgAt(form, 0));
			selection.XAdd(TestHelper.ImgAt(form, 1));
			TestHelper.Click(form, "HandleRemove");
			// An empty gallery disables the settings tabs and the rotate menu item.
			Assert.True(form.ImgCollectionIsEmpty());
			Assert.False(((TabControl)TestHelper.Field(form, "tabControlSettings")).Enabled);
			Assert.False(((MenuItem)TestHelper.Field(form, "menuItemRotateCw")).Enabled);
		}

		[Fact]
		public void RotateFlipBrightnessContrastAndBlackWhiteChangeTheSelectedImages()
		{
			string dir = TestHelper.NewFolder();
			GalleryForm form = TestHelper.NewForm();
			TestHelper.Call(form, "AddFiles", new object[] { new string[] { TestHelper.Picture(dir, "wide.png", 80, 40, ImageFormat.Png) } });
			Img img = TestHelper.ImgAt(form, 0);
			TextBox brightnessBox = (TextBox)TestHelper.Field(form.ImgManipulation, "textBoxBrightness");
			// Both effect boxes start at 0 for a new image.
			Assert.Equal("0", brightnessBox.Text);
			Assert.Equal("0", ((TextBox)TestHelper.Field(form.ImgManipulation, "textBoxContrast")).Text);

			// The yellow corner, top left in the file, goes right.
			TestHelper.Click(form, "HandleFlipH");
			// Yellow has little blue, so a low blue value marks the corner; both the bitmap and
			// the thumbnail picture box must show the flip.
			Assert.True(img.bmap.GetPixel(img.bmap.Width - 1, 0).B < 100);
			Assert.True(((System.Drawing.Bitmap)img.picBox.Image).GetPixel(img.picBox.Image.Width - 1, 0).B < 100);
			// Flipping again restores the file's orientation before rotating.
			TestHelper.Click(form, "HandleFlipH");

			TestHelper.Click(form, "HandleRotateCw");
			Assert.Equal(90, img.Orientation);
			Assert.True(img.picBox.Image.Height > img.picBox.Image.Width);
			Assert.Same(img.bmap, form.picBoxDetail.Image);
			TestHelper.Click(form, "HandleRotateCcw");
			TestHelper.Click(form, "HandleRotateCcw");
			// One clockwise and two counter-clockwise turns give 90 - 90 - 90 = -90, which is kept
			// as 270.
			Assert.Equal(270, img.Orientation);
			// Turned 270 the yellow corner is bottom left; the flip puts it bottom right, and an effect keeps it there.
			TestHelper.Click(form, "HandleFlipH");
			// Red at the top-left is recorded so the brightness change can be measured.
			int before = img.bmap.GetPixel(0, 0).R;
			((TrackBar)TestHelper.Field(form.ImgManipulation, "trackBarBrightness")).Value = 40;
			// Brightness rebuilds the bitmap but keeps the flip: the corner is still bottom right,
			// and the top-left pixel is brighter.
			Assert.True(img.bmap.GetPixel(img.bmap.Width - 1, img.bmap.Height - 1).B < 100);
			Assert.True(img.bmap.GetPixel(0, 0).R > before);
			TestHelper.Click(form, "HandleFlipV");
			Assert.True(img.HFlip);
			Assert.True(img.VFlip);

			((TrackBar)TestHelper.Field(form.ImgManipulation, "trackBarContrast")).Value = 20;
			// Setting contrast keeps brightness at 40; the box shows it with an explicit plus
			// sign.
			Assert.Equal(40, img.Brightness);
			Assert.Equal(20, img.Contrast);
			// The 80x40 picture turned 270 stays portrait through the flips and effects.
			Assert.True(img.bmap.Height > img.bmap.Width);
			Assert.Equal("+40", brightnessBox.Text);
			// Turned 270 and flipped both ways is turned 90: the yellow corner is top right.
			Assert.True(img.bmap.GetPixel(img.bmap.Width - 1, 0).B < img.bmap.GetPixel(0, img.bmap.Height - 1).B);

			// Black and white leaves every channel equal, shown here on one pixel.
			TestHelper.Click(form.ImgManipulation, "HandleBlackWhite");
			Assert.True(img.BW);
			System.Drawing.Color pixel = img.bmap.GetPixel(1, 1);
			Assert.Equal(pixel.R, pixel.G);
			Assert.Equal(pixel.G, pixel.B);
		}
	}
}
