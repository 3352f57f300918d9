/*
 * Drives the gallery wizard through a DialogWatcher, with AnswerPage choosing each page's reply.
 * The wizard runs first on an empty gallery, where it must offer Add Images. It then runs on two
 * saved pictures, once cancelled and once finished with the 1024 screen option and the romance
 * template. The finished run is checked through the generated web folder's thumbnail and image
 * sizes and the index page's background colour, and a last run must mark the document changed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SlideStudio.Tests
{
	public class WizardTests
	{
		/// <summary>
		/// While true, AnswerPage closes every page, so the wizard is cancelled on its first page.
		/// </summary>
		private bool cancelOnFirstPage;

		/// <summary>
		/// Takes the 1024 screen option and the romance template, then Finish.
		/// </summary>
		private void AnswerPage(Form page)
		{
			// Any modal form that is not a wizard page, such as the Add Images dialog, is closed.
			if (this.cancelOnFirstPage || !(page is WizardBaseForm))
			{
				page.Close();
			}
			else if (page is WizFormNoImages)
			{
				page.DialogResult = DialogResult.OK;
			}
			else if (page is WizFormSize)
			{
				((WizFormSize)page).radioButton1024.Checked = true;
				page.DialogResult = DialogResult.Yes;
			}
			else if (page is WizFormTemplate)
			{
				((WizFormTemplate)page).comboBoxTemplate.SelectedItem = "romance";
				page.DialogResult = DialogResult.Yes;
			}
			else
			{
				// Any other wizard page is answered with Retry.
				page.DialogResult = DialogResult.Retry;
			}
		}

		[Fact]
		public void TheWizardOffersAddImagesAndFinishGeneratesWithTheChosenScreenAndTemplate()
		{
			string dir = TestHelper.NewFolder();
			GalleryForm form = TestHelper.NewForm();
			// The AddPath registry value is set to a fresh, empty folder before any dialog can
			// open.
			form.WriteRegistryValue("AddPath", TestHelper.NewFolder());
			DialogWatcher dialogs = new DialogWatcher(new DialogWatcher.Answer(this.AnswerPage));
			using (dialogs)
			{
				TestHelper.Click(form, "HandleWizard");
			}
			// Two dialogs must appear, and the second must be Add Images, which AnswerPage closes
			// as it is no wizard page.
			Assert.Equal(2, dialogs.Seen.Count);
			Assert.Contains("Add Images", (string)dialogs.Seen[1]);

			TestHelper.Call(form, "AddFiles", new object[] { new string[] {
				TestHelper.Picture(dir, "a.png", 80, 60, ImageFormat.Png), TestHelper.Picture(dir, "b.png", 60, 80, ImageFormat.Png) } });
			TestHelper.Call(form, "SaveGallery", Path.Combine(dir, "wizard.ssg"));
			string web = form.imgCollection.WebFolderName;
			this.cancelOnFirstPage = true;
			using (dialogs = new DialogWatcher(new DialogWatcher.Answer(this.AnswerPage)))
			{
				TestHelper.Click(form, "HandleWizard");
			}
			// The cancelled run must generate nothing, so the web folder does not exist.
			Assert.False(Directory.Exists(web));

			this.cancelOnFirstPage = false;
			using (dialogs = new DialogWatcher(new DialogWatcher.Answer(this.AnswerPage)))
			{
				TestHelper.Click(form, "HandleWizard");
			}
			Assert.Equal("romance", form.activeTemplateLabel.Text);
			using (Bitmap thumbnail = new Bitmap(Path.Combine(web, "thumbnails/a.png")))
			{
				// a.png is 80x60, so at 250 wide its height is 250*60/80 = 187.5, stored as 187.
				Assert.Equal(new Size(250, 187), thumbnail.Size);
			}
			using (Bitmap image = new Bitmap(Path.Combine(web, "images/b.png")))
			{
				// b.png is 60x80, so at 560 high its width is 560*60/80 = 420.
				Assert.Equal(new Size(420, 560), image.Size);
			}
			// The index page must carry the background colour this test expects from the romance
			// template.
			Assert.Contains("bgcolor=#FFF0F5", File.ReadAllText(Path.Combine(web, "index.html")));

			// What the wizard applies counts as a change, even where it was set before.
			SlideStudio.Models.GallerySettingsModel.Instance.ResetDocumentChanged();
			using (dialogs = new DialogWatcher(new DialogWatcher.Answer(this.AnswerPage)))
			{
				TestHelper.Click(form, "HandleWizard");
			}
			Assert.True(SlideStudio.Models.GallerySettingsModel.Instance.GetDocumentChanged());
		}
	}
}
