using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using SlideStudio.Models;

namespace SlideStudio
{
	/// <summary>
	/// A collection of Image Containers.
	/// </summary>
	public class ImgCollection
	{

		/// <summary>
		/// The folder names stay empty until SetSsgPath and SetWebFolder are called. GenerateImages
		/// and GenerateThumbnails test the images and thumbnails folders for "" and write nothing
		/// while they are empty.
		/// </summary>
		private string ssgFileName, 
			ssgPathName, ssgFolderName,
			webFolderName,imagesFolderName, thumbnailsFolderName, resourcesFolderName;
		public ArrayList imgs;
		private Img actImg, activeImg;
		public PictureBox activePicBox;
		public int ScrollBarMax;
		public int resizeImageWidth, resizeImageHeight, resizeThumbnailWidth, resizeThumbnailHeight;
		public bool resizeImageFlag, proportionImageFlag, proportionThumbnailFlag, generateIndexFlag;
		private GallerySettings actGallerySettings;
		/// <summary>
		/// This shared loop index is reused by several methods. A method that uses it must not call
		/// another method that also uses it from inside its own loop.
		/// </summary>
		private int counter;

		/// <summary>
		/// Creates a new ImgCollection with the given parameters
		/// </summary>
		/// <param name="gallerySettings">the gallery settings object</param>
		/// <param name="files">The images to load and to show in the gallery.
		/// May not be empty</param>
		public ImgCollection(GallerySettings gallerySettings, string[] files, bool exifRotate)
		{
			Initialize(gallerySettings, files, exifRotate);
		}

		/// <summary>
		/// Creates a new ImgCollection with the given parameters
		/// or has to be called with exactly one parameter.
		/// </summary>
		/// <param name="gallerySettings">the gallery settings object</param>
		/// <param name="file">File to load into the gallery</param>
		public ImgCollection(GallerySettings gallerySettings, string file, bool exifRotate)
		{
			Initialize(gallerySettings, new string[] {file}, exifRotate);
		}

		public Img ActiveImg 
		{ 
			get 
			{
				return this.activeImg;
			}
			set
			{
				this.activeImg = value;
			}
		}
		public string SsgFileName { get { return this.ssgFileName; } }
		public string SsgPathName { get { return this.ssgPathName; } }
		public string SsgFolderName { get { return this.ssgFolderName; } }
		public string WebFolderName { get { return this.webFolderName; } }
		public string ImagesFolderName { get { return this.imagesFolderName; } }
		public string ThumbnailsFolderName { get { return this.thumbnailsFolderName; } }
		public string ResourcesFolderName { get { return this.resourcesFolderName; } }
		/// <summary>
		/// WebFolderName always ends with a separator, so the last element of the split is empty
		/// and the element before it is the last folder name. For example, "/web/holiday/" splits
		/// into ["","web","holiday",""] and gives "holiday".
		/// </summary>
		public string GalleryName 
		{
			get 
			{
				string galleryName = "";
				if (this.WebFolderName != null && this.WebFolderName.Length > 0)
				{
					string[] folders = this.WebFolderName.Split(Path.DirectorySeparatorChar);
					galleryName = folders[folders.Length-2];
				}
				return galleryName;
			}
		}
		
		/// <summary>Sets the path to the ssg-file.
		/// </summary>
		public void SetSsgPath(string filename)
		{
			//extract filename and possibility other directories from filename
			this.ssgPathName = filename;
			// The last path segment is the file name and every earlier segment goes back into the
			// folder name with a trailing separator. For example, "/g/a.ssg" gives the file
			// "a.ssg" and the folder "/g/". A name without a separator gives an empty folder.
			string[] dirs = filename.Split(Path.DirectorySeparatorChar);
			this.ssgFileName = dirs[dirs.Length - 1];
			// write folder name without filename
			this.ssgFolderName = "";
			counter = 0;
			while (counter < dirs.Length - 1)
			{
				this.ssgFolderName += dirs[counter];
				this.ssgFolderName += Path.DirectorySeparatorChar;
				counter++;
			}
		}

		/// <summary>Sets the directory to which the files will be written.
		/// The \\ pictures \\ and \\ thumbnails \\ folders are also set.
		/// </summary>
		public void SetWebFolder(string dirName)
		{
			// The trailing separator is added so the subfolder names below can be joined by simple
			// concatenation, and so GalleryName can rely on the last split element being empty.
			if (!dirName.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				dirName += Path.DirectorySeparatorChar;
			}
			this.webFolderName = dirName;
			this.imagesFolderName = this.WebFolderName + "images" + Path.DirectorySeparatorChar; 
			this.thumbnailsFolderName = this.WebFolderName + "thumbnails" + Path.DirectorySeparatorChar;
			this.resourcesFolderName = this.WebFolderName + "resources" + Path.DirectorySeparatorChar;

			//Display the chosen directory
			SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.SetOutputDirectoryLabel(this.WebFolderName); 
		}

		#region Load functions

		/// <summary>
		/// loads the given array of file names
		/// </summary>
		/// <param name="files">The file to load or an array of file names to load
		/// The parameter must not be empty</param>
		private void Initialize(GallerySettings gallerySettings, string[] files, bool exifRotate)
		{
			this.actGallerySettings = gallerySettings;

			//all paths are empty
			ssgFileName = "";
			ssgPathName = "";
			ssgFolderName = "";
			webFolderName = "";
			imagesFolderName = "";
			thumbnailsFolderName = "";
			resourcesFolderName = "";
			//by default do not resize the files
			resizeImageFlag = false;
			resizeImageWidth = 0;
			resizeImageHeight = 0;
			//enable generating the index page
			generateIndexFlag = true;
			imgs = new ArrayList();
			// The images are loaded before the first one is made active, because a load that fails
			// completely leaves the list empty and nothing is activated.
			AddImgs(files, exifRotate);
			
			//show first image and text if imges were added
			if (imgs.Count > 0)
			{
				activeImg = (Img)imgs[0];
				// The manipulation controls are refreshed only after activeImg is set, so they
				// read the new active image.
				actGallerySettings.actGalleryForm.ImgManipulation.UpdateControls();
				activeImg.SetAsDetailPicBox();
				actGallerySettings.actGalleryForm.ShowFormElements(); 
				actGallerySettings.actGalleryForm.FillTabDetail((Img)(imgs[0]));

				activePicBox = activeImg.picBox; 
				actGallerySettings.imgSel.SetSingle(activeImg);
			}
		}

		/// <summary>
		/// Adds all given images. If there should be exceptions, no
		/// exception is thrown but there is an error dialog shown after all
		/// files have been tried to load. All other files that are not 
		/// throwing an exception are properly loaded.
		/// </summary>
		/// <param name="files">files to load and add to the gallery, must not be empty</param>
		public void AddImgs(string[] files, bool exifRotate)
		{
			int j;
			bool doAdd;
			Img tmpImg, newImage;
			ImageLoadProgress progressBar;
			FileError fileError = null, imgExists = null;
			// Create the progressBar
			progressBar = new ImageLoadProgress(files);
			// The progress control is placed in the image panel and stays there until every file
			// has been tried. It is hidden before each error dialog so it does not stay visible
			// behind the dialog.
			SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.AddCtrlToImgPanel(progressBar);
			if (SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.MinimizeWhileAdding)
				SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.WindowState = FormWindowState.Minimized; 
			// Load the images to the gallery
			counter = 0;
			while (counter < files.Length)
			{
				// Test whether the image already exists in the gallery
				doAdd = true;
				// Duplicates are found by exact path-string equality, so the same file reached
				// through a differently written path is not caught. The loop finishes even after a
				// match and only sets doAdd to false.
				for (j = 0; j < imgs.Count; j++)
				{
					tmpImg = (Img)imgs[j];
					if (tmpImg.PathName == files[counter])
						doAdd = false;
				}
				if (doAdd)
				{
					// If the image does not exist in the gallery, add it
					newImage = new Img(actGallerySettings, files[counter], 
						0, 0, actGallerySettings.picBoxHeight,
						actGallerySettings.picBoxWidth, exifRotate);
					// A null bitmap is how Img reports that the file could not be read as an
					// image. Such files are collected and reported once after the loop, and they
					// are not added.
					if (newImage.bmap == null)
					{
						// The image could not be loaded
						if (fileError == null)
						{
							// Create the fileError the first time an error appears
							fileError = new FileError("SlideStudio could not open files"); 
							fileError.ErrorText = "SlideStudio could not open the listed files. It appears they are not images.";
						}
						// Add the error path to the array
						fileError.AddError(files[counter]);
					}
					else
					{
						// Add the image the the gallery
						progressBar.LoadNext(newImage); 
						imgs.Add(newImage);
					}
				}
				else
				{
					// the file exists already in the gallery
					if (imgExists == null)
					{
						// Create the fileError the first time an error appears
						imgExists = new FileError("SlideStudio could not add images"); 
						imgExists.ErrorText = "The following images have not been added to the Gallery. They are already in the Gallery. It is not possible to add the same image twice.";
					}
					// Add the error path to the array
					imgExists.AddError(files[counter]); 
				}
				counter++;
			}

			// Show the error dialogs if needed
			if (fileError != null)
			{
				progressBar.Hide(); 
				fileError.ShowDialog();
			}
			if (imgExists != null)
			{
				progressBar.Hide(); 
				imgExists.ShowDialog();
			}
			progressBar.Hide();
			if (SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.WindowState == FormWindowState.Minimized)
				SlideStudio.Models.GallerySettingsModel.Instance.actGalleryForm.WindowState = FormWindowState.Normal; 
			// The boxes are rearranged and the document is marked as changed even when nothing was
			// added, for example when every file was a duplicate or could not be read.
			RearrangePicBoxes();
			// Set document changed and check for empty gallery
			actGallerySettings.SetDocumentChanged();
			actGallerySettings.actGalleryForm.CheckForEmptyGallery();
		}

		/// <summary>
		/// Adds one image to the gallery. 
		/// </summary>
		/// <param name="file">Path to image to add</param>
		public void AddImg(string file, bool exifRotate)
		{
			// A single file goes through the same duplicate and error handling as a batch.
			this.AddImgs(new string[] {file}, exifRotate);
		}

		public static string[] GetImgDirectoryFiles(string dir) 
		{
			ArrayList list = new ArrayList();
			// A directory that does not exist yields an empty array. A file that matches more than
			// one supported pattern appears once for each pattern it matches.
			if (Directory.Exists(dir))
			{
				foreach (string pattern in GallerySettingsModel.Instance.supportedImgFormats)
				{
					foreach (string file in Directory.GetFiles(dir, pattern)) 
					{
						list.Add(file);
					}
				}
			}
			string[] result = new string[list.Count];
			list.CopyTo(result);
			return result;
		}

		/// <summary>
		/// The last matching image is returned. AddImgs rejects duplicate paths, so at most one
		/// image matches.
		/// </summary>
		public Img GetImg(string fileName) 
		{
			Img result = null;
			foreach(Img img in imgs) 
			{
				if (img.PathName == fileName) 
				{
					result = img;
				}
			}
			return result;
		}
		/// <summary>
		/// Return the index of the ActiveImg
		/// </summary>
		/// <returns>index or -1 if not contained in collection
		/// </returns>
		public int GetActiveImgIndex()
		{
			// The selection is recognised by the picture box back colour, and the first box with
			// the active colour wins.
			counter = 0; 
			while (counter < this.imgs.Count)
			{
				Img tempImg = (Img)this.imgs[counter];
				// The colour comparison uses Color equality, so the colour must match exactly as
				// it was assigned.
				if (tempImg.picBox.BackColor == this.actGallerySettings.activePicBoxBackColor)
				{
					return counter;
				}
				counter++;
			}
			return -1;
		}

		/// <summary>
		/// Check wether the colletion is empty
		/// </summary>
		/// <returns>wether the gallery is empty</returns>
		public bool CheckEmpty() 
		{
			if (this.imgs.Count == 0)
				return true;
			return false;
		}

		/// <summary>
		/// Reset The Active Image to null
		/// </summary>
		public void ResetActiveImg()
		{
			this.activeImg = null;
			this.actGallerySettings.actGalleryForm.picBoxDetail.Image = null;
			this.actGallerySettings.actGalleryForm.ImgManipulation.UpdateControls();
			this.actGallerySettings.actGalleryForm.ResetTabDetail();
		}
		#endregion Load functions

		#region generate functions

		/// <summary>
		/// Rearranges the PicBoxes to fit the chosen settings
		/// </summary>
		public void RearrangePicBoxes()
		{
			//leftmost position of cell
			int x = 2;
			//topmost position of cell
			int y = 2;
			// The cell pitch is the box width plus 5 of spacing plus 2 of margin. For example, a
			// client width of 800 and boxes 100 wide give floor(800/107) = 7 boxes per line. At
			// least one per line is enforced so narrow windows still lay out.
			int numberOfPicBoxPerLine = (int) Math.Floor((decimal)this.actGallerySettings.actGalleryForm.ClientRectangle.Width / (this.actGallerySettings.picBoxWidth + 5 +2)); 
			if (numberOfPicBoxPerLine == 0)
				numberOfPicBoxPerLine = 1; 
			counter = 0; 
			Img tempImg;

			while (counter < this.imgs.Count)
			{
				tempImg = (Img)imgs[counter];
				tempImg.RearrangePicBox(x,y);
				//arrange following picBoxes
				x += this.actGallerySettings.picBoxWidth;
				x += 5; // leave a gap between the cells
				// The wrap test is against the line width in pitches of width+5. With 7 per line
				// and a width of 100, x reaches 2+7·105 = 737, which is more than 735, after the
				// seventh box, so the eighth starts a new row.
				if (x > numberOfPicBoxPerLine * (this.actGallerySettings.picBoxWidth + 5))
				{
					y += this.actGallerySettings.picBoxHeight;
					y += 5; // leave a gap between the cells
					x = 2;
				}
				counter++;
			}
			// The height is measured up to the bottom of the last row and then reduced by the
			// visible panel height. When everything fits, the result is negative.
			ScrollBarMax = (y + this.actGallerySettings.picBoxHeight + 5
				- this.actGallerySettings.actGalleryForm.imgPanel.Height);
		}

		/// <summary>
		/// repairs the images in the imgPanel
		/// </summary>
		public void RepairPicBoxes()
		{
			// The panel is cleared and refilled in collection order so that the control order
			// follows imgs after items have been reordered.
			this.actGallerySettings.actGalleryForm.imgPanel.Controls.Clear();
			foreach (Img item in this.imgs)
			{
				this.actGallerySettings.actGalleryForm.imgPanel.Controls.Add(item.picBox);
			}
		}

		/// <summary>
		/// checks the image size fields, telling the user of each bad one,
		/// and saves the settings to the variables
		/// </summary>
		public bool CheckImageValues()
		{
			bool badValueFlag = false;
			// The resize settings are read from the form every time they are generated, so the
			// fields always reflect the last run.
			resizeImageFlag = this.actGallerySettings.actGalleryForm.checkBoxImagesResize.Checked;

			//if wanted check the given numbers
			if (this.resizeImageFlag)
			{
				// An empty field means 0, which is passed to Save as "no limit set" in this
				// dimension.
				if (this.actGallerySettings.actGalleryForm.textBoxImagesWidth.Text == "")
				{
					this.resizeImageWidth = 0;
				}
				else
				{
					try
					{
						// Convert.ToInt32 throws on text that is not numeric or is out of the
						// Int32 range. The catch only flags the error and shows a message, so
						// nothing is written.
						this.resizeImageWidth = 
							Convert.ToInt32(this.actGallerySettings.actGalleryForm.textBoxImagesWidth.Text);
					}
					catch 
					{
						badValueFlag = true;
						MessageBox.Show("Please enter a numeric value in the field \"Width\"" + 
							"\n(On the tab \"Images\")");
					}
				}

				if (this.actGallerySettings.actGalleryForm.textBoxImagesHeight.Text == "")
				{
					this.resizeImageHeight = 0;
				}
				else
				{
					try
					{
						this.resizeImageHeight = 
							Convert.ToInt32(this.actGallerySettings.actGalleryForm.textBoxImagesHeight.Text);
					}
					catch 
					{
						badValueFlag = true;
						MessageBox.Show("Please enter a numeric value in the field \"Height\"" + 
							"\n(On the tab \"Images\")");
					}
				}

				if (this.actGallerySettings.actGalleryForm.checkBoxImagesProportions.Checked)
				{
					// Keeping proportions needs both bounds, so a 0 in either field makes the
					// whole run invalid.
					if (this.resizeImageWidth == 0 ||
						this.resizeImageHeight  == 0)
					{
						MessageBox.Show("The \"Width\" and \"Height\" Fields must contain a value higher" +
							" then zero to constrain proportions" + 
							"\n(On the tab \"Images\").");
						this.proportionImageFlag = false;
						badValueFlag = true;
					}
					else
					{
						this.proportionImageFlag = true;
					}
				}
				else
				{
					this.proportionImageFlag = false;
				}
			}
			else
			{
				// set default height and width
				this.resizeImageWidth = 0;
				this.resizeImageHeight = 0;
			}
			return !badValueFlag;
		}

		/// <summary>
		/// generates the Images as jpegs if wanted
		/// </summary>
		public void GenerateImages()
		{
			Img tmpImg;

			//proceed only if values are valid
			if (this.CheckImageValues())
			{
				if (this.imagesFolderName != "")
				{
					// Create the folder if it does not exist yet
					if (!System.IO.Directory.Exists(this.imagesFolderName))
					{System.IO.Directory.CreateDirectory(this.imagesFolderName);}
					
					// Intialize the progress bars
					this.actGallerySettings.actGalleryForm.
						progressBarWebPagesProcess.Value = 0;
					this.actGallerySettings.actGalleryForm.
						progressBarWebPagesProcess.Maximum = this.imgs.Count;
					this.actGallerySettings.actGalleryForm.progressBarImages.Value = 0;
					this.actGallerySettings.actGalleryForm.
						progressBarImages.Maximum = this.imgs.Count; 
					
					//generate images
					for (int j = 0; j < imgs.Count ; j++)
					{
						this.actGallerySettings.actGalleryForm.progressBarImages.Increment(1);
						this.actGallerySettings.actGalleryForm.progressBarWebPagesProcess.Increment(1);
						// The one-millisecond sleep gives the thread a moment between images while
						// the progress bars are updated.
						System.Threading.Thread.Sleep(1);
						tmpImg = (Img)imgs[j];

						string fileName = "";
						// The file name per rename method must match the name built in
						// GenerateWebPages. The number case uses j+1 here and i+1 there, and both
						// count from the first image in collection order.
						switch (SSGDocumentModel.Instance.ImageRenameMethod) 
						{
							case RenameMethod.OriginalName:
								fileName = System.IO.Path.GetFileNameWithoutExtension(tmpImg.FileName);
								break;
							case RenameMethod.Number:
								fileName = SSGDocumentModel.Instance.ImageNumberPrefix + (j + 1);
								break;								
							case RenameMethod.Guid:
								fileName = tmpImg.ImgGuid.ToString();
								break;
						}
						// The images folder is written with the resize choice the user made. The
						// fourth argument is false here and true for thumbnails.
						tmpImg.Save(imagesFolderName, 
							resizeImageFlag, proportionImageFlag, false, 
							resizeImageWidth, resizeImageHeight, fileName);
					}

					// Reset the progress bars
					this.actGallerySettings.actGalleryForm.
						progressBarWebPagesProcess.Value = 0;
				}
			}
		}

		/// <summary>
		/// checks the thumbnail size fields, telling the user of each bad one,
		/// and saves the settings to the variables
		/// </summary>
		public bool CheckThumbnailValues()
		{
			bool badValueFlag = false;

			//if wanted check the given numbers
			if (this.actGallerySettings.actGalleryForm.textBoxThumbnailsWidth.Text == "")
			{
				this.resizeThumbnailWidth = 0;
			}
			else
			{
				try
				{
					this.resizeThumbnailWidth = 
						Convert.ToInt32(this.actGallerySettings.actGalleryForm.textBoxThumbnailsWidth.Text);
				}
				catch 
				{
					badValueFlag = true;
					MessageBox.Show("Please enter a numeric value in the field \"Width\"" +
						"\n(On the tab \"Thumbnails\")");
				}
			}

			if (this.actGallerySettings.actGalleryForm.textBoxThumbnailsHeight.Text == "")
			{
				this.resizeThumbnailHeight = 0;
			}
			else
			{
				try
				{
					this.resizeThumbnailHeight = 
						Convert.ToInt32(this.actGallerySettings.actGalleryForm.textBoxThumbnailsHeight.Text);
				}
				catch 
				{
					badValueFlag = true;
					MessageBox.Show("Please enter a numeric value in the field \"Height\"" +
						"\n(On the tab \"Thumbnails\")");
				}
			}

			if (this.actGallerySettings.actGalleryForm.checkBoxThumbnailsProportions.Checked)
			{
				if (this.resizeThumbnailWidth == 0 ||
					this.resizeThumbnailHeight == 0)
				{
					MessageBox.Show("The \"Width\" and \"Height\" Fields must contain a value higher" +
						" then zero to constrain proportions." +
						"\n(On the tab \"Thumbnails\")");
					this.proportionThumbnailFlag = false;
					badValueFlag = true;
				}
				else
				{
					proportionThumbnailFlag = true;
				}
			}
			else
			{
				this.proportionThumbnailFlag = false;
			}
			return !badValueFlag;
		}

		/// <summary>
		/// generates the Thumbnails as jpegs if wanted
		/// </summary>
		public void GenerateThumbnails()
		{
			Img tmpImg;

			//proceed only if values are valid
			if (this.CheckThumbnailValues())
			{
				if (this.thumbnailsFolderName != "")
				{
					// Create the folder if it does not exist yet
					if (!System.IO.Directory.Exists(this.thumbnailsFolderName))
					{System.IO.Directory.CreateDirectory(this.thumbnailsFolderName);}
					
					// Intialize the progress bars
					this.actGallerySettings.actGalleryForm.
						progressBarWebPagesProcess.Value = 0;
					this.actGallerySettings.actGalleryForm.
						progressBarWebPagesProcess.Maximum = this.imgs.Count;
					this.actGallerySettings.actGalleryForm.progressBarThumbnails.Value = 0;
					this.actGallerySettings.actGalleryForm.
						progressBarThumbnails.Maximum = this.imgs.Count; 
					
					//generate images
					for (int j = 0; j < imgs.Count ; j++)
					{
						this.actGallerySettings.actGalleryForm.progressBarThumbnails.Increment(1);
						this.actGallerySettings.actGalleryForm.progressBarWebPagesProcess.Increment(1);
						System.Threading.Thread.Sleep(1);
						tmpImg = (Img)imgs[j];

						// The thumbnail size is stored on each Img before saving because
						// GenerateWebPages later reads thumbnailWidth and thumbnailHeight for the
						// imgwidth and imgheight variables.
						tmpImg.thumbnailWidth = resizeThumbnailWidth;
						tmpImg.thumbnailHeight = resizeThumbnailHeight;

						string fileName = "";
						switch (SSGDocumentModel.Instance.ThumbnailRenameMethod) 
						{
							case RenameMethod.OriginalName:
								fileName = System.IO.Path.GetFileNameWithoutExtension(tmpImg.FileName);
								break;
							case RenameMethod.Number:
								fileName = SSGDocumentModel.Instance.ThumbnailNumberPrefix + (j + 1);
								break;								
							case RenameMethod.Guid:
								fileName = tmpImg.ImgGuid.ToString();
								break;
						}
						// Thumbnails are always saved with resizing enabled.
						tmpImg.Save(thumbnailsFolderName,
							true, proportionThumbnailFlag, true, 
							resizeThumbnailWidth, resizeThumbnailHeight, fileName);
					}

					// Reset the progress bar
					this.actGallerySettings.actGalleryForm.
						progressBarWebPagesProcess.Value = 0;
				}
			}
		}

		private string TransformExifKey(string key)
		{
			// An EXIF key loses its spaces, is lowercased and gets the prefix "exif". For example,
			// "Exposure Time" becomes "exifexposuretime". AddEXIFReplArgs then appends the slot
			// number, giving "exifexposuretime2".
			return "exif" + key.Replace(" ", "").ToLower();
		}

		private void ClearExifReplArgs(PageComponent pc)
		{
			// Every template variable starting with "exif" is set to empty, so slots whose image
			// lacks a given key render blank.
			foreach (string key in pc.VarsStartingWith("exif"))
			{
				pc.AddReplArg(key, "");
			}
		}

		private void AddEXIFReplArgs(int imgNr, Img img, 
			PageComponent pc)
		{
			// Only the keys that the image's metadata provides are set. Any other exif variables
			// keep the value they had before.
			System.Collections.Hashtable hash = img.GetMetaHash();
			foreach (string key in hash.Keys)
			{
				pc.AddReplArg(TransformExifKey(key) + imgNr, 
					(string)hash[key]);
			}
		}

		/// <summary>
		/// generates WebPages
		/// </summary>
		public void GenerateWebPages(bool isThumbnail)
		{
			// Index i runs across all pages, so page j starts at image (j-1)·imgsPerPage.
			int i, j, k, imgsPerPage, thumbPerPage, numberOfPages;
			// counter i ensures images are passed correct on pages
			i = 0; 
			Img tmpImg;
			PageComponent workTemp;

			// getting numbers according to currently active template
			if (isThumbnail)
			{
				workTemp = this.actGallerySettings.thumbnailsTemp;
				thumbPerPage = workTemp.CountVarStartingWith("imgsrc");
			}
			else
			{
				// The thumbnail template is read first only to learn how many images an overview
				// page holds, so that detail pages can link back to the right overview page.
				// Without a thumbnail template this counts as 1 per page.
				workTemp = this.actGallerySettings.thumbnailsTemp;
				if (workTemp == null)
				{
					thumbPerPage = 1;
				}
				else
				{
					thumbPerPage = workTemp.CountVarStartingWith("imgsrc");
				}
				workTemp = this.actGallerySettings.detailTemp;
			}

			// need number of displayed images per page
			imgsPerPage = workTemp.CountVarStartingWith("imgsrc");
			
			// a template without images cannot produce any pages
			if (imgsPerPage == 0)
			{
				if (isThumbnail)
				{
					MessageBox.Show("Chosen thumbnail template contains no images." +
						" No overview pages are created", 
						"Template not valid", MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show("Chosen detail template contains no images." +
						" No overview pages are created", 
						"Template not valid", MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
				}
				return;
			}

			// number of pages
			numberOfPages = (int)(Math.Ceiling((float)imgs.Count / (float)imgsPerPage));

			this.actGallerySettings.actGalleryForm.
				progressBarWebPagesProcess.Maximum = numberOfPages;
			// loop over every page, we need to generate
			for (j = 1; j < numberOfPages + 1; j++)
			{
				// initialize ReplArgs Arraylist for temps, then clear the EXIF stuff, so a slot
				// whose image lacks a metadata key renders it empty
				workTemp.InitReplArgs();
				ClearExifReplArgs(workTemp);

				// general args for any type of temp
				workTemp.AddReplArg("numberofimages", imgs.Count.ToString());
				workTemp.AddReplArg("galleryname", GalleryName);

				// find corresponding template
				if (isThumbnail)
				{
					// -- general --
					workTemp.AddReplArg("firsthref", 
						this.actGallerySettings.thumbnailHtmlName + 1 + ".html");

					// this is the first page, so no link for "first page" and "previous page"
					if (j == 1)
					{
						workTemp.AddReplArg("firstcommentbegin", 
							this.actGallerySettings.htmlCommentBegin);
						workTemp.AddReplArg("prevhref", 
							this.actGallerySettings.thumbnailHtmlName + 1 + ".html");
						workTemp.AddReplArg("firstcommentend", 
							this.actGallerySettings.htmlCommentEnd);
					}
					else
					{
						workTemp.AddReplArg("firstcommentbegin", "");
						workTemp.AddReplArg("prevhref", this.
							actGallerySettings.thumbnailHtmlName + 
							(j - 1) + ".html");
						workTemp.AddReplArg("firstcommentend", "");
					}

					// this is the last page, so no link for "following page" 
					// and "last page"
					if (j == numberOfPages)
					{
						workTemp.AddReplArg("lastcommentbegin", 
							this.actGallerySettings.htmlCommentBegin);
						workTemp.AddReplArg("nexthref", 
							this.actGallerySettings.thumbnailHtmlName + 
							numberOfPages + ".html");
						workTemp.AddReplArg("lastcommentend", 
							this.actGallerySettings.htmlCommentEnd);
					}
					else
					{
						workTemp.AddReplArg("lastcommentbegin", "");
						workTemp.AddReplArg("nexthref", this.
							actGallerySettings.thumbnailHtmlName + (j + 1) 
							+ ".html");
						workTemp.AddReplArg("lastcommentend", "");
					}
					
					// set other general overview stuff
					workTemp.AddReplArg("lasthref", this.
						actGallerySettings.thumbnailHtmlName + numberOfPages 
						+ ".html");
					// Only the first variable with each prefix gets the colour attribute. Note
					// that the "link" prefix test also matches variables such as "linkX".
					if (workTemp.ExistVarStartingWith("bgcolor"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("bgcolor"), "bgcolor="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							overviewBGColorButton.BackColor));
					}
					if (workTemp.ExistVarStartingWith("text"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("text"), "text="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							overviewTextColorButton.BackColor));
					}
					if (workTemp.ExistVarStartingWith("link"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("link"), "link="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							overviewLinkColorButton.BackColor));
					}
					if (workTemp.ExistVarStartingWith("alink"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("alink"), "alink="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							overviewALinkColorButton.BackColor));
					}
					if (workTemp.ExistVarStartingWith("vlink"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("vlink"), "vlink="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							overviewVLinkColorButton.BackColor));
					}
				}
				else
				{
					// -- general --
					workTemp.AddReplArg("firsthref", 
						this.actGallerySettings.detailHtmlName + 1 + ".html");

					// this is the first page, so no link for "first page" and "previous page"
					if (j == 1)
					{
						workTemp.AddReplArg("firstcommentbegin", 
							this.actGallerySettings.htmlCommentBegin);
						workTemp.AddReplArg("prevhref", 
							this.actGallerySettings.detailHtmlName + 1 + ".html");
						workTemp.AddReplArg("firstcommentend", 
							this.actGallerySettings.htmlCommentEnd);
					}
					else
					{
						workTemp.AddReplArg("firstcommentbegin", "");
						workTemp.AddReplArg("prevhref", this.
							actGallerySettings.detailHtmlName + 
							(j - 1) + ".html");
						workTemp.AddReplArg("firstcommentend", "");
					}

					// this is the last page, so no link for "following page" 
					// and "last page"
					if (j == numberOfPages)
					{
						workTemp.AddReplArg("lastcommentbegin", 
							this.actGallerySettings.htmlCommentBegin);
						workTemp.AddReplArg("nexthref", 
							this.actGallerySettings.detailHtmlName + 
							numberOfPages + ".html");
						workTemp.AddReplArg("lastcommentend", 
							this.actGallerySettings.htmlCommentEnd);
					}
					else
					{
						workTemp.AddReplArg("lastcommentbegin", "");
						workTemp.AddReplArg("nexthref", this.
							actGallerySettings.detailHtmlName + (j + 1) 
							+ ".html");
						workTemp.AddReplArg("lastcommentend", "");
					}

					// set other general overview stuff
					workTemp.AddReplArg("lasthref", this.
						actGallerySettings.detailHtmlName + numberOfPages 
						+ ".html");
					// A detail page j maps to overview page ceil(j/thumbPerPage). For example,
					// with 4 thumbnails per overview page, detail page 7 links to overview page 2.
					// This assumes one image per detail page.
					workTemp.AddReplArg("thumbnailhref",
						this.actGallerySettings.thumbnailHtmlName + 
						Math.Ceiling((float)j / (float)thumbPerPage) + ".html");
					if (workTemp.ExistVarStartingWith("bgcolor"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("bgcolor"), "bgcolor="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							detailimgBGColorButton.BackColor));
					}
					if (workTemp.ExistVarStartingWith("text"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("text"), "text="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							detailimgTextColorButton.BackColor));
					}
					if (workTemp.ExistVarStartingWith("link"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("link"), "link="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							detailimgLinkColorButton.BackColor));
					}
					if (workTemp.ExistVarStartingWith("alink"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("alink"), "alink="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							detailimgALinkColorButton.BackColor));
					}
					if (workTemp.ExistVarStartingWith("vlink"))
					{
						workTemp.AddReplArg(
							workTemp.FirstVarStartingWith("vlink"), "vlink="
							+ HexColorUtil.ColorToHex(
							this.actGallerySettings.actGalleryForm.
							detailimgVLinkColorButton.BackColor));
					}
				}
					
				// pass values to those "imgs per page" elements
				for (k = 1; k < imgsPerPage + 1; k++)
				{
					// Slots beyond the last image are filled with empty values and wrapped in
					// comment markers so the template still renders.
					if (i < (imgs.Count))
					{
						tmpImg = (Img)imgs[i];
						
						// -- general per image stuff --

						workTemp.AddReplArg("imgcommentbegin" + k, "");
						workTemp.AddReplArg("shorttext" + k, tmpImg.ShortText);
						// An empty detail text falls back to the short text.
						if (tmpImg.DetailText.Length == 0)
						{
							workTemp.AddReplArg
								("detailtext" + k, tmpImg.ShortText);
						}
						else
						{
							workTemp.AddReplArg("detailtext" + k, 
								tmpImg.DetailText);
						}
						workTemp.AddReplArg("imgcommentend" + k, "");

						if (isThumbnail)
						{
							string imgName = "";
							switch (SSGDocumentModel.Instance.ThumbnailRenameMethod) 
							{
								case RenameMethod.Number:
									// The file name built here must match what GenerateThumbnails
									// and GenerateImages wrote, including the suffix that Save
									// appends.
									imgName = SSGDocumentModel.Instance.ThumbnailNumberPrefix + (i + 1) + tmpImg.FileSuffix;
									break;
								case RenameMethod.OriginalName:
									imgName = tmpImg.FileName;
									break;
								case RenameMethod.Guid:
									imgName = tmpImg.ImgGuid.ToString() + tmpImg.FileSuffix;
									break;
							}
							workTemp.AddReplArg("imgsrc" + k, 
								this.actGallerySettings.
								thumbnailIndicator + "/" + imgName);
							// width and height of thumbnail needed
							workTemp.AddReplArg("imgwidth" + k, 
								tmpImg.thumbnailWidth.ToString());
							workTemp.AddReplArg("imgheight" + k, 
								tmpImg.thumbnailHeight.ToString());
							// Each thumbnail links to the detail page with the image's 1-based
							// position. This only lines up when the detail template has one image
							// per page.
							workTemp.AddReplArg("imghref" + k, 
								this.actGallerySettings.
								detailHtmlName + (i + 1) + ".html");

							AddEXIFReplArgs(k, tmpImg, workTemp);
						}
						else
						{
							string imgName = "";
							switch (SSGDocumentModel.Instance.ImageRenameMethod) 
							{
								case RenameMethod.Number:
									imgName = SSGDocumentModel.Instance.ImageNumberPrefix + (i + 1) + tmpImg.FileSuffix;
									break;
								case RenameMethod.OriginalName:
									imgName = tmpImg.FileName;
									break;
								case RenameMethod.Guid:
									imgName = tmpImg.ImgGuid.ToString() + tmpImg.FileSuffix;
									break;
							}
							workTemp.AddReplArg("imgsrc" + k, 
								this.actGallerySettings.
								detailIndicator + "/" + imgName);
							// width and height of image needed
							workTemp.AddReplArg("imgwidth" + k, 
								tmpImg.detailWidth.ToString());
							workTemp.AddReplArg("imgheight" + k, 
								tmpImg.detailHeight.ToString());

							AddEXIFReplArgs(k, tmpImg, workTemp);
						}
					}
					else
					{
						// we are on last page, and missing images,
						// so fill with stuff, and condition rest of renders
						// using comments
						workTemp.AddReplArg("imgcommentbegin" + k, 
							this.actGallerySettings.htmlCommentBegin);
						workTemp.AddReplArg("shorttext" + k, "");
						workTemp.AddReplArg("detailtext" + k, "");
						workTemp.AddReplArg("imgsrc" + k, "");
						workTemp.AddReplArg("imgwidth" + k, "");
						workTemp.AddReplArg("imgheight" + k, "");
						workTemp.AddReplArg("imghref" + k, "");
						workTemp.AddReplArg("imgcommentend" + k, 
							this.actGallerySettings.htmlCommentEnd);
					}
					// inc i
					i++;
				}
				
				// update the progress bar
				this.actGallerySettings.actGalleryForm.
					progressBarWebPagesProcess.Increment(1);

				// render the html
				if (isThumbnail)
				{
					workTemp.RenderToFile(this.webFolderName + 
						this.actGallerySettings.thumbnailIndicator + j + 
						".html", this.actGallerySettings.htmlFirstLine);
					// write index file if appropriate
					if (j == 1 && actGallerySettings.actGalleryForm.
						checkBoxGenerateIndex.Checked)
					{
						workTemp.RenderToFile(this.webFolderName + 
							this.actGallerySettings.indexIndicator,
							this.actGallerySettings.htmlFirstLine);
					}
				}
				else
				{
					workTemp.RenderToFile(this.webFolderName + 
						this.actGallerySettings.detailIndicator + j + 
						".html", this.actGallerySettings.htmlFirstLine);
					// A detail page becomes the index only when no overview page is generated, so
					// an index is never written twice.
					if (j == 1 && actGallerySettings.actGalleryForm.
						checkBoxGenerateIndex.Checked &&
						!actGallerySettings.actGalleryForm.GeneratesOverviewPages())
					{
						workTemp.RenderToFile(this.webFolderName + 
							this.actGallerySettings.indexIndicator,
							this.actGallerySettings.htmlFirstLine); 
					}
				}
			}
		}
		#endregion generate functions

		#region Paint functions

		/// <summary>
		/// paints the thumbnails onto the Graphics
		/// </summary>
		/// <param name="g">The Graphics to paint on</param>
		/// <param name="x">the left border of the paint</param>
		/// <param name="y">the top border of the paint</param>
		public void Paint(Graphics g, int x, int y)
		{
			int actX = x;
			counter = 0; 
			while (counter < this.imgs.Count)
			{
				this.actImg = (Img)imgs[counter];
				//paint picture
				this.actImg.Paint(g, actX, y, 100, 100);
				//paint following pictures
				actX += 100;
				counter++;
			}
		}
		#endregion Paint functions

		#region Marking of Images

		/// <summary>
		/// If end comes after start, the range runs from after start up to and including end. If
		/// end comes before start, it runs from end up to but not including start. For example,
		/// start 2 and end 5 give indices 3–5, start 5 and end 2 give 2–4, and equal positions give
		/// that single image.
		/// </summary>
		public ArrayList GetRange(Img start, Img end)
		{
			int startPos, endPos;
			ArrayList selected = new ArrayList();
			startPos = this.imgs.IndexOf(start);
			endPos = this.imgs.IndexOf(end);
			if (endPos > startPos)
			{
				selected = this.imgs.GetRange(startPos + 1, 
					endPos - startPos);
			}
			if (endPos < startPos)
			{
				selected = this.imgs.GetRange(endPos, 
					startPos - endPos);
			}
			if (endPos == startPos)
			{
				selected = this.imgs.GetRange(startPos, 1);
			}
			return selected;
		}
		/// <summary>
		/// Return the index of the selected image
		/// </summary>
		/// <returns>index or -1 if not contained in collection</returns>
		public int GetSelectedImgIndex()
		{
			counter = 0;
			while (counter < this.imgs.Count)
			{
				Img tempImg = (Img)this.imgs[counter];
				if (tempImg.picBox.BackColor == this.actGallerySettings.activePicBoxBackColor)
				{
					return counter;
				}
				counter++;
			}
			return -1;
		}

		/// <summary>
		/// Removes all selected images from the collection
		/// </summary>
		public void RemoveSelection(ImgSelection imgSel)
		{
			Img removeImg;
			int pos;
			// The selection count only sets how many passes run. Each pass removes the first
			// highlighted box and rearranges, so the loop stops early in effect once no
			// highlighted box remains.
			for (int j = 0; j < imgSel.Count; j++)
			{
				pos = this.GetSelectedImgIndex();
				if (pos > -1)
				{
					removeImg = (Img)this.imgs[pos];
					this.imgs.RemoveAt(pos);
					this.actGallerySettings.actGalleryForm.
						imgPanel.Controls.Remove(removeImg.picBox);
					this.RearrangePicBoxes();
				}
			}
		}

		public void AddSelection(int start, ImgSelection imgSel)
		{
			int pos;
			Img img;
			ArrayList selected = new ArrayList();
			int insertPos = start;
			// The highlighted images are collected before RemoveSelection because removal takes
			// them out of imgs. Each one before start moves the insert position one place up.
			for (pos = 0; pos < this.imgs.Count; pos++)
			{
				img = (Img)imgs[pos];
				if (img.picBox.BackColor == 
					this.actGallerySettings.activePicBoxBackColor)
				{
					selected.Add(img);
					if (pos < start)
					{
						insertPos--;
					}
				}
			}
			this.RemoveSelection(this.actGallerySettings.imgSel);
			// The insert position is clamped to the count after removal, because removing the
			// selection can shrink the list below the requested start.
			if (insertPos > this.actGallerySettings.actGalleryForm.imgCollection.imgs.Count)
			{
				insertPos = this.actGallerySettings.actGalleryForm.imgCollection.imgs.Count;
			}
			
			// The images go in one after the other, so they keep their order.
			foreach (Img addImg in selected)
			{
				this.imgs.Insert(insertPos, addImg);
				insertPos++;
			}
			this.RearrangePicBoxes();
			// RepairPicBoxes rebuilds the panel controls so they match the new order.
			this.RepairPicBoxes();
		}
		#endregion Marking of Images
	}
}
