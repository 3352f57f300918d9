/*
 * Generates web galleries and checks the files written. GalleryToGenerate builds a four-image form
 * with fixed sizes, numbered image names, the safari template and a custom overview colour, with
 * the output folder already set. The main test first lets a template folder with no template files
 * be chosen and reported. It then checks scaled image and thumbnail sizes, page names and links,
 * background colours, EXIF text, and that no '^' is left in any page. The other tests cover
 * turning off overview pages, invalid size fields writing nothing, and generating with no output
 * folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SlideStudio.Models;
using Xunit;

namespace SlideStudio.Tests
{
	public class GenerateTests
	{
		/// <summary>
		/// Four images (JPEG with and without EXIF, PNG, GIF), thumbnails 120x120 and images
		/// 400x400 with proportions, numbered images, the safari template with another
		/// background colour, written to the output folder.
		/// </summary>
		private static GalleryForm GalleryToGenerate(string dir, string web)
		{
			GalleryForm form = TestHelper.NewForm();
			TestHelper.Call(form, "AddFiles", new object[] { new string[] {
				TestHelper.DataFile(dir, "camera.jpg"), TestHelper.Picture(dir, "plain.jpg", 80, 60, ImageFormat.Jpeg),
				TestHelper.Picture(dir, "picture.png", 60, 80, ImageFormat.Png), TestHelper.Picture(dir, "picture2.gif", 50, 50, ImageFormat.Gif) } });
			TestHelper.ImgAt(form, 0).ShortText = "Harbour";
			form.textBoxThumbnailsWidth.Text = "120";
			form.textBoxThumbnailsHeight.Text = "120";
			form.checkBoxThumbnailsProportions.Checked = true;
			form.checkBoxImagesResize.Checked = true;
			form.textBoxImagesWidth.Text = "400";
			form.textBoxImagesHeight.Text = "400";
			form.checkBoxImagesProportions.Checked = true;
			SSGDocumentModel.Instance.ImageQuality = 50;
			// Numbered renaming with prefix img gives img1.jpg to img4.gif, keeping each
			// extension; thumbnails keep the source file names.
			SSGDocumentModel.Instance.ImageRenameMethod = RenameMethod.Number;
			SSGDocumentModel.Instance.ImageNumberPrefix = "img";
			form.tmpInfForm.SelectTemplateDir("safari");
			form.tmpInfForm.CopyTmpTempToFinal();
			// This colour must come out as bgcolor=#123456 in the overview page.
			form.overviewBGColorButton.BackColor = Color.FromArgb(0x12, 0x34, 0x56);
			// Setting the folder here keeps generation from asking for a save first.
			form.imgCollection.SetWebFolder(web);
			return form;
		}

		[Fact]
		public void GenerateWritesLinkedPagesImagesAndThumbnailsWithTheChosenSettings()
		{
			string dir = TestHelper.NewFolder();
			string web = Path.Combine(dir, "web");
			// A template folder without template files is listed; choosing it is reported and
			// the program goes on.
			string noTemplate = Path.Combine(Path.Combine(Path.GetDirectoryName(TestHelper.PrefPath()), "templates"), "notemplate");
			Directory.CreateDirectory(noTemplate);
			GalleryForm form;
			DialogWatcher dialogs = new DialogWatcher(null);
			// The empty folder is deleted in a finally block even if setup throws, so later tests
			// do not list it.
			try
			{
				form = GalleryToGenerate(dir, web);
				using (dialogs)
				{
					form.tmpInfForm.SelectTemplateDir("notemplate");
				}
				form.tmpInfForm.SelectTemplateDir("safari");
			}
			finally
			{
				Directory.Delete(noTemplate);
			}
			Assert.Contains("No valid Template found in:\n" + noTemplate, dialogs.All);
			Assert.Equal("safari", form.activeTemplateLabel.Text);
			// The detail background comes from the safari template and appears in the detail pages
			// as #F4E4C1.
			Assert.Equal(Color.FromArgb(0xf4, 0xe4, 0xc1).ToArgb(), form.detailimgBGColorButton.BackColor.ToArgb());
			dialogs = new DialogWatcher(null);
			using (dialogs)
			{
				form.HandleGenerateViewWebpages(null, EventArgs.Empty);
			}
			// After generating, a dialog names the written index.html path.
			Assert.Contains(Path.Combine(web, "index.html"), dialogs.All);

			string[] images = { "img1.jpg", "img2.jpg", "img3.png", "img4.gif" };
			string[] thumbnails = { "camera.jpg", "plain.jpg", "picture.png", "picture2.gif" };
			// Each image is fitted into 400x400 keeping its proportions, and small images are
			// enlarged. plain.jpg at 80x60 scales by 400/80 = 5 to 400x300, picture.png at 60x80
			// to 300x400, and the 50x50 GIF to 400x400.
			Size[] imageSizes = { new Size(400, 300), new Size(400, 300), new Size(300, 400), new Size(400, 400) };
			// Thumbnails are fitted into 120x120 the same way: 80x60 scales by 1.5 to 120x90, and
			// 60x80 gives 90x120.
			Size[] thumbnailSizes = { new Size(120, 90), new Size(120, 90), new Size(90, 120), new Size(120, 120) };
			for (int i = 0; i < 4; i++)
			{
				using (Bitmap image = new Bitmap(Path.Combine(Path.Combine(web, "images"), images[i])))
				{
					Assert.Equal(imageSizes[i], image.Size);
				}
				using (Bitmap thumbnail = new Bitmap(Path.Combine(Path.Combine(web, "thumbnails"), thumbnails[i])))
				{
					Assert.Equal(thumbnailSizes[i], thumbnail.Size);
				}
				// Detail pages are named images1.html onward in gallery order, one per image.
				string detail = File.ReadAllText(Path.Combine(web, "images" + (i + 1) + ".html"));
				// The width attribute carries the scaled width, not the source width.
				Assert.Contains("src=\"images/" + images[i] + "\" width=\"" + imageSizes[i].Width + "\"", detail);
				Assert.Contains("bgcolor=#F4E4C1", detail);
				Assert.DoesNotContain("^", detail);
			}
			Assert.True(Directory.Exists(Path.Combine(web, "resources")));
			string first = File.ReadAllText(Path.Combine(web, "images1.html"));
			Assert.Contains("Harbour", first);
			// Camera make and model from the EXIF data appear on the first detail page.
			Assert.Contains("Testcam TC 100", first);
			Assert.Contains("<a href=\"images2.html\">Next</a>", first);
			Assert.Contains("<a href=\"thumbnails1.html\">Overview</a>", first);
			string index = File.ReadAllText(Path.Combine(web, "index.html"));
			// index.html is a copy of the first overview page.
			Assert.Equal(File.ReadAllText(Path.Combine(web, "thumbnails1.html")), index);
			Assert.Contains("bgcolor=#123456", index);
			Assert.Contains("<a href=\"images4.html\"><img src=\"thumbnails/picture2.gif\" width=\"120\" height=\"120\"", index);
			Assert.DoesNotContain("^", index);
			// JPEG images stay JPEG in the output.
			using (Image saved = Image.FromFile(Path.Combine(Path.Combine(web, "images"), "img1.jpg")))
			{
				Assert.Equal(ImageFormat.Jpeg, saved.RawFormat);
			}
		}

		[Fact]
		public void WithoutOverviewPagesTheFirstDetailPageIsTheIndex()
		{
			string dir = TestHelper.NewFolder();
			string web = Path.Combine(dir, "web");
			GalleryForm form = GalleryToGenerate(dir, web);
			// Without overview pages, no thumbnails pages are written and the first detail page is
			// copied to index.html.
			form.checkBoxGenerateOverviewPages.Checked = false;
			using (new DialogWatcher(null))
			{
				form.HandleGenerateViewWebpages(null, EventArgs.Empty);
			}
			Assert.False(File.Exists(Path.Combine(web, "thumbnails1.html")));
			Assert.Equal(File.ReadAllText(Path.Combine(web, "images1.html")), File.ReadAllText(Path.Combine(web, "index.html")));
		}

		[Fact]
		public void ABadSizeGivesItsMessageAndWritesNothing()
		{
			string dir = TestHelper.NewFolder();
			string web = Path.Combine(dir, "web");
			GalleryForm form = GalleryToGenerate(dir, web);
			// An empty height while proportions are kept gives the first message; then a
			// non-numeric width gives the second.
			form.textBoxThumbnailsHeight.Text = "";
			DialogWatcher dialogs = new DialogWatcher(null);
			using (dialogs)
			{
				form.HandleGenerateViewWebpages(null, EventArgs.Empty);
				form.textBoxThumbnailsHeight.Text = "120";
				form.textBoxImagesWidth.Text = "wide";
				form.HandleGenerateViewWebpages(null, EventArgs.Empty);
			}
			Assert.Equal(3, dialogs.Seen.Count);
			Assert.Contains("higher then zero to constrain proportions", (string)dialogs.Seen[0]);
			Assert.Contains("numeric value in the field \"Width\"", (string)dialogs.Seen[1]);
			// The output folder is either absent or empty.
			Assert.False(Directory.Exists(web) && Directory.GetFileSystemEntries(web).Length > 0);
		}

		[Fact]
		public void WithoutAnOutputFolderGenerateAsksToSaveAndCancellingWritesNothing()
		{
			string dir = TestHelper.NewFolder();
			GalleryForm form = TestHelper.NewForm();
			TestHelper.Call(form, "AddFiles", new object[] { new string[] { TestHelper.Picture(dir, "a.png", 40, 30, ImageFormat.Png) } });
			DialogWatcher dialogs = new DialogWatcher(null);
			using (dialogs)
			{
				// With no output folder set, generating shows one dialog, and with this watcher
				// the gallery stays unsaved with no folder chosen.
				form.HandleGenerateViewWebpages(null, EventArgs.Empty);
			}
			Assert.Equal(1, dialogs.Seen.Count);
			Assert.Equal("", form.imgCollection.WebFolderName);
			Assert.False(form.GalleryIsSaved());
		}
	}
}
