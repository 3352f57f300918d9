using System.Windows.Forms;

using SlideStudio;

namespace SlideStudio
{
	/// <summary>
	/// Drives the gallery wizard. Each page is a modal dialog, and every step calls the next Show
	/// method directly. Going back and forth therefore nests calls, and the chain ends when a page
	/// returns a result that no branch handles, such as Cancel.
	/// </summary>
	public class WizardContainer {

		GallerySettings actGallerySettings;
		WizFormNoImages wizNoImages;
		WizFormSize wizSize;
		public WizFormTemplate wizTemplate;
		WizFormName wizName;
		WizFormGenerate wizGenerate;


		/// <summary>
		/// The pages are built once and reused, so choices made on a page stay set when the user
		/// returns to it.
		/// </summary>
		public WizardContainer(GallerySettings gs)
		{
			actGallerySettings = gs;

			wizNoImages = new WizFormNoImages();
			wizSize = new WizFormSize();
			wizTemplate = new WizFormTemplate(actGallerySettings);
			wizName = new WizFormName();
			wizGenerate = new WizFormGenerate();
		}

		public void StartDialog () {
			// checks if the gallery conten any images
			// if not the wizard will start in 'wizNoImages'
			// otherwise it will be the 'wizSize' wich comes first
			if (actGallerySettings.actGalleryForm.ImgCollectionIsEmpty())
			{
				System.Windows.Forms.DialogResult dr = wizNoImages.ShowDialog();

				// the return value of 'wizNoImages' determines if the user clicked
				// 'Add Images ...', that will start the 'AddImgDialog'
				if (dr.ToString() == "OK")
				{
					// After images are added the wizard ends, and it has to be started again to
					// reach the size page.
					actGallerySettings.actGalleryForm.AddImgHandler(null, null);
				}

			}
			else
			{
				// if there is 'wizSize' dialog box
				ShowWizSize();
			}
		}



		public void ShowWizSize ()
		{
			System.Windows.Forms.DialogResult dr = wizSize.ShowDialog();

			// the return value of 'wisSize' determines if the 'wizTemplate'
			// will be shown next
			// or the dialog gets stopped if the user pressed Cancel
			if (dr.ToString() == "Yes")
			{
				ShowWizTemplate();
			}
		}

		public void ShowWizTemplate ()
		{
			System.Windows.Forms.DialogResult dr = wizTemplate.ShowDialog();

			// the return value of 'wizTemplate' determines if the 'wizName' dialog
			// will be shown next
			// or not
			if (dr.ToString() == "Yes")
			{
				// A gallery that is already saved skips the name page.
				if (actGallerySettings.actGalleryForm.GalleryIsSaved())
				{
					ShowWizGenerate();
				}
				else
				{
					ShowWizName();
				}
			}

			if (dr.ToString() == "No")
			{
				ShowWizSize();
			}
		}

		public void ShowWizName ()
		{
			System.Windows.Forms.DialogResult dr = wizName.ShowDialog();

			// in case of 'No' call 'wizTemplate' again
			// in case of 'Ok' show the Save dialog box
			// if the new gallery conatins a name
			// the 'WizGenerate' dialog box will appear
			// alternativ the 'WizName' will show up again.
			if (dr.ToString() == "No")
			{
				ShowWizTemplate();
			}

			if (dr.ToString() == "OK")
			{
				actGallerySettings.actGalleryForm.SaveDialogHandler();

				if (actGallerySettings.actGalleryForm.GalleryIsSaved())
				{
					ShowWizGenerate();
				}
				else
				{
					ShowWizName();
				}
			}
		}

		public void ShowWizGenerate ()
		{
			System.Windows.Forms.DialogResult dr = wizGenerate.ShowDialog();

			// Return value may be
			// No -- goes back to wizTemplate
			// Retry -- start generating webpages
			if (dr.ToString() == "No")
			{
				ShowWizTemplate();
			}

			// The template is selected and copied before UpdateForm, and SetSize runs before
			// HandleGenerateViewWebpages, so the settings are in place when generation starts.
			if (dr.ToString() == "Retry")
			{
				// this is a hack to link the 'TemplateInfoForm' Class
                actGallerySettings.actGalleryForm.tmpInfForm.SelectTemplateDir(wizTemplate.comboBoxTemplate.SelectedItem.ToString());
				actGallerySettings.actGalleryForm.tmpInfForm.CopyTmpTempToFinal();
				actGallerySettings.actGalleryForm.tmpInfForm.UpdateForm(true);

				// adjust the settings
				SetSize();
				actGallerySettings.actGalleryForm.checkBoxGenerateIndex.Checked = true;
				actGallerySettings.SetDocumentChanged();

				// start generating
				actGallerySettings.actGalleryForm.HandleGenerateViewWebpages(null, null);
			}
		}

		/// <summary>
		/// Width and height get the same value and proportions are kept, so each pair acts as a
		/// bounding box. The 1024 option gives 250 x 250 thumbnails and 560 x 560 images.
		/// </summary>
		private void SetSize ()
		{
			// These defaults apply when the 640 option is chosen, or when none of the options
			// below is checked.
			int thumbnailWidth = 110;
			int thumbnailHeight = 110;
			int imageWidth = 270;
			int imageHeight = 270;

			if (wizSize.radioButton800.Checked)
			{
				thumbnailWidth = 170;
				thumbnailHeight = 170;
				imageWidth = 390;
				imageHeight = 390;
			}

			if (wizSize.radioButton1024.Checked)
			{
				thumbnailWidth = 250;
				thumbnailHeight = 250;
				imageWidth = 560;
				imageHeight = 560;
			}

			if (wizSize.radioButton1280.Checked)
			{
				thumbnailWidth = 380;
				thumbnailHeight = 380;
				imageWidth = 810;
				imageHeight = 810;
			}

			actGallerySettings.actGalleryForm.textBoxThumbnailsWidth.Text = thumbnailWidth.ToString();
			actGallerySettings.actGalleryForm.textBoxThumbnailsHeight.Text = thumbnailHeight.ToString();
			actGallerySettings.actGalleryForm.textBoxImagesWidth.Text = imageWidth.ToString();
			actGallerySettings.actGalleryForm.textBoxImagesHeight.Text = imageHeight.ToString();
			actGallerySettings.actGalleryForm.checkBoxThumbnailsProportions.Checked = true;
			actGallerySettings.actGalleryForm.checkBoxImagesResize.Checked = true;
			actGallerySettings.actGalleryForm.checkBoxImagesProportions.Checked = true;
		}
	}
}
