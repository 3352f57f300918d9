using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using SlideStudio.Filters;
using SlideStudio.Models;

namespace SlideStudio
{
	/// <summary>
	/// Img class containing all attributes, methods and features needed for dealing with images in SlideStudio
	/// </summary>
	public class Img
	{
		public Bitmap bmap;
		private Bitmap origBmap;
		private Bitmap fullBmap;
		public PictureBox picBox;
		private ToolTip picBoxText;
		private String detailText;
		private String shortText;
		private GallerySettings actGallerySettings;
		public int previewWidth;
		public int previewHeight;
		public int fullWidth;
		public int fullHeight;
		private int orientation;
		private bool hFlip, vFlip;
		private int brightness = 0;
		private int contrast = 0;
		private bool bw = false;
		private String fileName;
		private String pathName;
		private string fileSuffix = "";
		private int picBoxImageWidth;
		private int picBoxImageHeight;
		public long byteSize;
		public string diskUsage;
		public int thumbnailWidth;
		public int thumbnailHeight;
		public int detailWidth;
		public int detailHeight;
		private EXIFPropertyItem[] propItems;
		private Hashtable metaHash;
		private int exifOrientation;
		private Guid imgGuid;
	
		#region IMG Getter and Setter
		/// <summary>
		/// image file suffix (e.g. .jpg, .bmp,...)
		/// </summary>
		public string FileSuffix
		{
			get {return fileSuffix;}
		}

		/// <summary>
		/// image file name without path information
		/// </summary>
		public String FileName
		{
			get	{return fileName;}
		}

		/// <summary>
		/// image file name with path information
		/// </summary>
		public String PathName
		{
			get {return pathName;}
		}

		/// <summary>
		/// GUID of image. This is a unique identifier for this image for all slide studio components
		/// to find this image.
		/// </summary>
		public Guid ImgGuid
		{
			get {return imgGuid;}
		}

		#endregion

		/// <summary>
		/// constructor for creating a Img object reading all necessary informations from
		/// the image file provided
		/// </summary>
		/// <param name="bmapFileName">name of image file</param>
		/// <param name="x">x-Position in picBox</param>
		/// <param name="y">y-Position in picBox</param>
		/// <param name="width">width of picBox</param>
		/// <param name="height">height of picBox</param>
		public Img(GallerySettings gallerySettings, String bmapFileName, int x, int y, int width, int height, bool exifRotate)
		{
			actGallerySettings = gallerySettings;
			shortText = "";
			detailText = "";
			thumbnailWidth = 0;
			thumbnailHeight = 0;
			detailWidth = 0;
			detailHeight = 0;
			pathName = bmapFileName;
			fileSuffix = Path.GetExtension(pathName);
			fileName = Path.GetFileName(bmapFileName);
			imgGuid = Guid.NewGuid();

			// A file that fails to load, even part way, leaves bmap null, which AddImgs reports
			// as a file that could not be opened.
			try 
			{
				fullBmap = new Bitmap(bmapFileName);

				ArrayList propList = new ArrayList();
				EXIFPropertyItem item;
				foreach (PropertyItem propItem in fullBmap.PropertyItems)
				{
					// Only these EXIF tags are kept; they are the ones SetMetaData turns into
					// display entries or uses for orientation.
					if (propItem.Id == (int)KnownEXIFIDCodes.DateTime || 
						propItem.Id == (int)KnownEXIFIDCodes.FNumber || 
						propItem.Id == (int)KnownEXIFIDCodes.Manufacturer ||
						propItem.Id == (int)KnownEXIFIDCodes.Model ||
						propItem.Id == (int)KnownEXIFIDCodes.ExposureTime ||
						propItem.Id == (int)KnownEXIFIDCodes.ExposureProgram ||
						propItem.Id == (int)KnownEXIFIDCodes.MaxApertureValue ||
						propItem.Id == (int)KnownEXIFIDCodes.FocalLength ||
						propItem.Id == (int)KnownEXIFIDCodes.ISOSpeedRatings ||
						propItem.Id == (int)KnownEXIFIDCodes.ImageDescription ||
						propItem.Id == (int)KnownEXIFIDCodes.Orientation)
					{
						item = new EXIFPropertyItem(propItem);
						propList.Add(item);
					}
				}
				propItems = new EXIFPropertyItem[propList.Count];
				if (propList.Count > 0)
				{
					propList.CopyTo(propItems);
				}
				
				fullWidth = fullBmap.Width;
				fullHeight = fullBmap.Height; 
			
				// The first pass measures the full-size bitmap so the detail copy keeps its aspect
				// ratio.
				CalcPicBoxDimension(fullBmap);
			
				bmap = ResizeToDetailBmp(fullBmap);
				// Only the detail-sized bmap stays in memory; RestoreFullBmap reloads the file
				// from disk whenever full resolution is needed.
				fullBmap.Dispose();
				GC.Collect();

				picBoxText = new ToolTip();
				CalculateDiskUsage(bmapFileName);
				// The second pass re-measures from the detail bitmap, so previewWidth and
				// previewHeight now hold the detail size, not the file size.
				CalcPicBoxDimension();
				// SetMetaData has to run before the exifRotate switch below, because it is what
				// sets exifOrientation.
				SetMetaData(propItems);

				picBox = new PictureBox();
				picBox.SizeMode = PictureBoxSizeMode.CenterImage;
				picBox.Location = new Point(x,y); 
				picBox.Size = new Size(width, height);
				picBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				picBox.BackColor = actGallerySettings.inactivePicBoxBackColor;
				picBox.Image = Resize(bmap, picBoxImageWidth, picBoxImageHeight);
				picBoxText.Active = true;
				picBoxText.SetToolTip(picBox, bmapFileName);
				picBox.AllowDrop = true;
				picBox.MouseDown += new MouseEventHandler(this.PicBoxMouseDown);
				picBox.MouseUp += new MouseEventHandler(this.PicBoxMouseUp);
				picBox.DragOver += new DragEventHandler(this.PicBoxDragOver);
				picBox.DragEnter += new DragEventHandler(this.PicBoxDragOver);
				picBox.DragDrop += new DragEventHandler(this.PicBoxDragDrop);
				picBox.ContextMenu = actGallerySettings.actGalleryForm.contextMenuImg;
				actGallerySettings.actGalleryForm.imgPanel.Controls.Add(picBox);

				// origBmap is copied before any rotation, so it stays upright and unfiltered.
				// Filter changes rebuild bmap from it and then replay the rotation recorded in
				// orientation.
				origBmap = new Bitmap(bmap);
				if (exifRotate)
				{
					// Value 6 maps to a clockwise turn and 8 to a counter-clockwise turn. Both go
					// through the normal rotate methods, so orientation records the turn and the
					// document is marked changed.
					switch (exifOrientation)
					{
						case 6:
							RotateCw();
							break;
						case 8:
							RotateCcw();
							break;
					}
				}
			}
			catch
			{
				bmap = null;
			}
		}

		public EXIFPropertyItem[] PropertyItems
		{
			get{ return propItems; }
		}

		public int Brightness
		{
			get{ return brightness; }
		}

		public int Contrast
		{
			get{ return contrast; }
		}

		public bool BW
		{
			get {return bw;}
		}

		public Hashtable GetMetaHash()
		{
			return metaHash;
		}
		public void UpdateMetaData()
		{
			SetMetaData(PropertyItems);
		}

		private void SetMetaData(EXIFPropertyItem[] propItems)
		{
			metaHash = new Hashtable();
			foreach(EXIFPropertyItem propItem in propItems)
			{
				switch (propItem.EXIFCode)
				{
					case KnownEXIFIDCodes.DateTime:
						// A tag can occur twice, as in the thumbnail's block of a camera file; the
						// entries are set, not added, so the last one stands.
						metaHash["Date"] = propItem.ParsedDate.Date.ToLongDateString();
						metaHash["Time"] = propItem.ParsedDate.TimeOfDay.ToString();
						break;
					case KnownEXIFIDCodes.FNumber:
						metaHash["FNumber"] = propItem.ParsedRational + "";
						break;
					case KnownEXIFIDCodes.Manufacturer:
						metaHash["Manufacturer"] = propItem.ParsedString;
						break;
					case KnownEXIFIDCodes.Model:
						metaHash["Model"] = propItem.ParsedString;
						break;
					case KnownEXIFIDCodes.ExposureTime:
						// The stored fraction is shown in lowest terms, for example 10/1250 as 1/125.
						EXIFRational exposure = propItem.ParsedRational;
						long gcd = exposure.Numerator, rest = exposure.Denominator;
						while (rest != 0)
						{
							long tmp = gcd % rest;
							gcd = rest;
							rest = tmp;
						}
						if (gcd == 0)
						{
							gcd = 1;
						}
						metaHash["Exposure Time"] = (exposure.Numerator / gcd) + "/" + (exposure.Denominator / gcd);
						break;
					case KnownEXIFIDCodes.ExposureProgram:
						metaHash["Exposure Program"] = propItem.ParsedRational.ToString();
						break;
					case KnownEXIFIDCodes.MaxApertureValue:
						metaHash["Maximum Aperture"] = propItem.ParsedRational.ToString();
						break;
					case KnownEXIFIDCodes.FocalLength:
						metaHash["Focal Length"] = propItem.ParsedRational.ToString();
						break;
					case KnownEXIFIDCodes.ISOSpeedRatings:
						metaHash["ISO"] = propItem.ParsedRational.Numerator.ToString();
						break;
					case KnownEXIFIDCodes.ImageDescription:
						metaHash["Description"] = propItem.ParsedString;
						break;
					case KnownEXIFIDCodes.Orientation:
						// This branch adds no display entry; it only stores the orientation for
						// the constructor's exifRotate step.
						exifOrientation = propItem.Value[0];
						break;

				}
			}
			// These entries are added after the EXIF loop, so they appear even when the file has
			// no EXIF data.
			metaHash.Add("Preview Size", "Width: " + previewWidth.ToString() + " Height: " + previewHeight.ToString());
			metaHash.Add("Original Size", "Width: " + fullWidth.ToString() + " Height: " + fullHeight.ToString());
			metaHash.Add("Disk Usage: ", diskUsage);
			metaHash.Add("Preview Ratio", CalcPercentage() + "% of Original");
			metaHash.Add("File Name", fileName);
		}

		/// <summary>
		/// resizes the bmap in the specified new measures
		/// </summary>
		/// <param name="newWidth">new width of the image</param>
		/// <param name="newHeight">new height of the image</param>
		public Bitmap Resize(Bitmap bmap, int newWidth, int newHeight)
		{
			// The result comes from GetThumbnailImage at exactly newWidth by newHeight. The
			// interpolation mode set on g affects only the copy made here, which is then released.
			Bitmap newBmap = new Bitmap(bmap);
			Graphics g = Graphics.FromImage(newBmap);
			g.InterpolationMode = actGallerySettings.actGalleryForm.GetInterpolationMode();
			Bitmap resizedBmap = (Bitmap) newBmap.GetThumbnailImage(newWidth, newHeight, null, IntPtr.Zero);
			g.Dispose();
			newBmap.Dispose();
			return resizedBmap;
		}

		private void CalculateDiskUsage (string fileName)
		{
			FileInfo fileInfo = new	FileInfo(fileName); 
			byteSize = fileInfo.Length;
			// Files under 1000 bytes are shown in bytes; larger ones use integer kilobytes of
			// 1024, for example 1500 bytes gives "1 KB (1500 bytes)".
			if (byteSize < 1000) 
				diskUsage = byteSize + " bytes";
			else
				diskUsage = (byteSize / 1024) + " KB (" + byteSize + " bytes)";
		}


		/// <summary>
		/// calculates the filesize of the preview Size in percent
		/// </summary>
		/// <returns> returns the filesize of the preview size</returns>
		public int CalcPercentage()
		{
			// The ratio compares widths only, for example a preview 400 wide of a file 1600 wide
			// gives 25.
			return (int) ((double)(previewWidth * 100 ) / fullWidth);
		}

		/// <summary>
		/// reload the full size image from disk and restore all manipulations
		/// </summary>
		private void RestoreFullBmap()
		{
			fullBmap = new Bitmap(pathName);
			ApplyRotateFlip(fullBmap);
		}
		
		private void CalcPicBoxDimension(Bitmap actBmp)
		{
			previewWidth = actBmp.Width;
			previewHeight = actBmp.Height;
			if (previewWidth > previewHeight)
			{	
				// The longer side fills the box and the other side scales down, for example a
				// 400x300 image in a box 100 wide gives a height of floor(300*100/400) = 75.
				picBoxImageHeight = (int)System.Math.Floor(previewHeight * ((double)actGallerySettings.picBoxWidth/(double)previewWidth));
				picBoxImageWidth = actGallerySettings.picBoxWidth;
			}
			else
			{	
				picBoxImageWidth = (int)System.Math.Floor(previewWidth * ((double)actGallerySettings.picBoxHeight/(double)previewHeight));
				picBoxImageHeight = actGallerySettings.picBoxHeight;
			}
		}

		private void CalcPicBoxDimension()
		{
			CalcPicBoxDimension(bmap);
		}

		#region EventHandlers

		private void PicBoxMouseDown(object sender, MouseEventArgs e)
		{
			// The scroll offset is stored as a positive value, because AutoScrollPosition reports
			// it negated. PicBoxDragOver adjusts this value.
			actGallerySettings.actGalleryForm.YScrollPos = -actGallerySettings.actGalleryForm.imgPanel.AutoScrollPosition.Y;
			Keys keyPressed = Control.ModifierKeys;
			actGallerySettings.tempSelImg = null;
			Img oldActiveImg = actGallerySettings.actGalleryForm.imgCollection.ActiveImg;
            actGallerySettings.actGalleryForm.imgCollection.ActiveImg = this;
            actGallerySettings.actGalleryForm.FillTabDetail(this);
			actGallerySettings.actGalleryForm.imgCollection.activePicBox = picBox;

			if (keyPressed == Keys.None)
			{
				if (actGallerySettings.imgSel.Count == 0)
				{
					actGallerySettings.imgSel.SetSingle(this);
				}
				else
				{
					if (!actGallerySettings.imgSel.Contains(this))
					{
						actGallerySettings.imgSel.SetSingle(this);
					}
					// A plain click on an image that is already selected keeps the group selection
					// for dragging. If the drop lands back on this same image, it collapses to a
					// single selection.
					actGallerySettings.tempSelImg = this;
				}
			}

			if (keyPressed == Keys.Control)
			{
				actGallerySettings.imgSel.XAdd(this);
			}
			if (keyPressed == Keys.Shift)
			{
				// A shift-click selects the range from the previously active image to this one.
				actGallerySettings.imgSel.AddRange(actGallerySettings.actGalleryForm.imgCollection.GetRange(oldActiveImg, this));
			}
			SetAsDetailPicBox();
			actGallerySettings.mouseDownFlag = true;
			
			if (actGallerySettings.imgSel.Count == 0)
			{
				actGallerySettings.actGalleryForm.imgCollection.ActiveImg = null;
				actGallerySettings.actGalleryForm.ResetTabDetail();	
			}
			if (actGallerySettings.imgSel.Count > 0)
			{
				// DoDragDrop is modal and returns only after the drag ends, so the context menu
				// and the control update run after any drop has been handled.
				picBox.DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);
			}
			if (e.Button == MouseButtons.Right)
			{
				picBox.ContextMenu.Show(picBox, new Point(e.X, e.Y));
			}

			actGallerySettings.actGalleryForm.ImgManipulation.UpdateControls();
		}
		private void PicBoxMouseUp(object sender, MouseEventArgs e)
		{
		}
		private void PicBoxDragOver(object sender, DragEventArgs e)
		{
			Point panelLoc = actGallerySettings.actGalleryForm.PointToScreen(actGallerySettings.actGalleryForm.imgPanel.Location);
			if (actGallerySettings.mouseDownFlag || e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// The auto-scroll below runs only while the cursor is within 25 pixels of the
				// panel's top or bottom edge. Each step moves 4 pixels, clamped between 0 and
				// ScrollBarMax.
				if ((e.AllowedEffect & DragDropEffects.Move) != 0)
				{
					e.Effect = DragDropEffects.Move;
				}
				if (actGallerySettings.actGalleryForm.scrollOn)
				{
					if (e.Y < panelLoc.Y + 25)
					{
						actGallerySettings.actGalleryForm.YScrollPos -= 4;
						if (actGallerySettings.actGalleryForm.YScrollPos < 0)
						{
							actGallerySettings.actGalleryForm.YScrollPos = 0;
						}
						actGallerySettings.actGalleryForm.imgPanel.AutoScrollPosition = new Point(0, actGallerySettings.actGalleryForm.YScrollPos);
					}

					if (e.Y > panelLoc.Y + actGallerySettings.actGalleryForm.imgPanel.Height - 25)
					{
						actGallerySettings.actGalleryForm.YScrollPos += 4;
						if (actGallerySettings.actGalleryForm.YScrollPos > actGallerySettings.actGalleryForm.imgCollection.ScrollBarMax)
						{
							actGallerySettings.actGalleryForm.YScrollPos = actGallerySettings.actGalleryForm.imgCollection.ScrollBarMax;
						}
						actGallerySettings.actGalleryForm.imgPanel.AutoScrollPosition = new Point(0, actGallerySettings.actGalleryForm.YScrollPos);
					}
					// scrollOn is cleared after one step, so the form must set it again before the
					// next scroll.
					actGallerySettings.actGalleryForm.scrollOn = false;
				}
			}	
		}

		private void PicBoxDragDrop(object sender, DragEventArgs e)
		{
			actGallerySettings.actGalleryForm.imgPanel.SuspendLayout();
			string[] dragFiles;
			System.Drawing.Point imgPanelScrollPoint = actGallerySettings.actGalleryForm.imgPanel.AutoScrollPosition;
			// The panel is scrolled to the origin while the collection is rebuilt. The old offset
			// is restored afterwards negated, because the getter returns negative values.
			actGallerySettings.actGalleryForm.imgPanel.AutoScrollPosition = new Point(0, 0);
			// Mono drops a click without movement with no data.
			if (e.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				dragFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (actGallerySettings.actGalleryForm.imgCollection == null)
				{
					actGallerySettings.actGalleryForm.imgCollection = new ImgCollection(actGallerySettings, dragFiles, true);
					SSGDocumentModel.Instance.ImgCol = actGallerySettings.actGalleryForm.imgCollection;
				}
				else
				{
					actGallerySettings.actGalleryForm.imgCollection.AddImgs(dragFiles, true);
				}
				actGallerySettings.actGalleryForm.CheckForEmptyGallery();
			}
			else
			{
				// This is a drop onto the image that was clicked without dragging, so it only
				// finishes the selection. It does not reorder.
				if (actGallerySettings.tempSelImg == this)
				{
					actGallerySettings.imgSel.SetSingle(this);
					actGallerySettings.tempSelImg = null;
				}
				else if (!Equals(actGallerySettings.actGalleryForm.imgCollection.ActiveImg))
				{
					InsertImgSelectionBefore(actGallerySettings.imgSel);
				}
			}
			actGallerySettings.mouseDownFlag = false;
			actGallerySettings.actGalleryForm.imgPanel.AutoScrollPosition = new Point(-imgPanelScrollPoint.X, -imgPanelScrollPoint.Y);
			actGallerySettings.actGalleryForm.imgPanel.ResumeLayout(true);
			actGallerySettings.actGalleryForm.Cursor = Cursors.Default;

			actGallerySettings.SetDocumentChanged();
		}
		#endregion

		/// <summary>
		/// inserts the image(s) before the actual image with ImgSelection
		/// </summary>
		/// <param name="sel">the ImgSelections to insert before</param>
		public void InsertImgSelectionBefore(ImgSelection sel)
		{
			ArrayList thisImgCol = actGallerySettings.actGalleryForm.imgCollection.imgs;
			// Nothing moves when every image is selected, because there is nowhere else to insert
			// the selection.
			if (actGallerySettings.actGalleryForm.imgCollection.imgs.Count != actGallerySettings.imgSel.Count) 
			{
				actGallerySettings.actGalleryForm.imgCollection.AddSelection(thisImgCol.IndexOf(this), sel);
				actGallerySettings.actGalleryForm.imgCollection.RearrangePicBoxes();
			}
		}

		/// <summary>
		/// rearranges the picBox to a new location
		/// </summary>
		/// <param name="x">x-mouse coordinate for new position</param>
		/// <param name="y">y-mouse coordinate for new position</param>
		public void RearrangePicBox(int x, int y)
		{
			this.picBox.Location = new System.Drawing.Point(x,y);		
			picBox.Refresh();
		}

		/// <summary>
		/// takes a Bitmap and resizes it to a new size based on the current image's dimension and returns the resized bitmap.
		/// </summary>
		/// <param name="actBmp">The Bitmap to resize</param>
		/// <returns> returns a resized bitmap</returns>
		private Bitmap ResizeToDetailBmp(Bitmap actBmp)
		{
			int newWidth, newHeight;
			if (previewWidth > previewHeight)
			{	
				newHeight =(int) System.Math.Floor(previewHeight * ((double)actGallerySettings.actGalleryForm.picBoxDetail.Width / (double)previewWidth));
				newWidth = actGallerySettings.actGalleryForm.picBoxDetail.Width;
			}
			else
			{	
				newWidth = (int)System.Math.Floor(previewWidth * ((double)actGallerySettings.actGalleryForm.picBoxDetail.Height /(double)previewHeight));
				newHeight = actGallerySettings.actGalleryForm.picBoxDetail.Height;
			}		

			return Resize(actBmp, newWidth, newHeight);
		}

		/// <summary>
		/// puts the actual image on the picBoxDetail
		/// </summary>
		public void SetAsDetailPicBox()
		{
			actGallerySettings.actGalleryForm.picBoxDetail.Image = bmap;
	}

		/// <summary>
		/// rotates the image clock wise and resets it thereafter into the picBox
		/// </summary>
		public void RotateCw()
		{
			bmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
			CalcPicBoxDimension();
			picBox.Image = Resize(bmap, picBoxImageWidth, picBoxImageHeight);
			SetAsDetailPicBox();

			// orientation always stays in 0, 90, 180 or 270, which are the cases ApplyRotateFlip
			// handles.
			orientation += 90;
			if (orientation == 360)
			{
				orientation = 0;
			}
			actGallerySettings.SetDocumentChanged();
		}

		/// <summary>
		/// rotates the image counter clock wise and resets it thereafter into the picBox
		/// </summary>
		public void RotateCcw()
		{
			bmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
			CalcPicBoxDimension();
			picBox.Image = Resize(bmap, picBoxImageWidth, picBoxImageHeight);
			SetAsDetailPicBox();

			// Wrapping -90 to 270 keeps the same range when rotating backwards.
			orientation -= 90;
			if (orientation == -90)
			{
				orientation = 270;
			}
			actGallerySettings.SetDocumentChanged();
		}

		/// <summary>
		/// libgdiplus ignores a flip-only RotateFlip on a bitmap made by new Bitmap(image) or
		/// already drawn from, as bmap and origBmap are; a fresh Clone of it flips.
		/// </summary>
		private static Bitmap FreshCopy(Bitmap source)
		{
			return source.Clone(new Rectangle(0, 0, source.Width, source.Height), source.PixelFormat);
		}

		/// <summary>
		/// flips the image horizontal and resets it thereafter into the picBox
		/// </summary>
		public void FlipH()
		{
			bmap = FreshCopy(bmap);
			bmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
			CalcPicBoxDimension();
			picBox.Image = Resize(bmap, picBoxImageWidth, picBoxImageHeight);
			SetAsDetailPicBox();
			// On a turned picture a horizontal flip is a vertical flip of the upright one, which
			// ApplyRotateFlip flips before it turns.
			if (orientation == 90 || orientation == 270)
			{
				vFlip = !vFlip;
			}
			else if (hFlip == true)
			{
				hFlip = false;
			}
			else
			{
				hFlip = true;
			}	
			actGallerySettings.SetDocumentChanged();
		}

		/// <summary>
		/// flips the image vertical and resets it thereafter into the picBox
		/// </summary>
		public void FlipV()
		{
			bmap = FreshCopy(bmap);
			bmap.RotateFlip(RotateFlipType.RotateNoneFlipY);
			CalcPicBoxDimension();
			picBox.Image = Resize(bmap, picBoxImageWidth, picBoxImageHeight);
			SetAsDetailPicBox();
			if (orientation == 90 || orientation == 270)
			{
				hFlip = !hFlip;
			}
			else if (vFlip == true)
			{
				vFlip = false;
			}
			else
			{
				vFlip = true;
			}
			actGallerySettings.SetDocumentChanged();
		}

		/// <summary>
		/// Flips are applied before the rotation, matching the state kept in vFlip, hFlip and
		/// orientation.
		/// </summary>
		private void ApplyRotateFlip(Bitmap filteredBmap)
		{
			//flip
			if (vFlip == true)
			{
				filteredBmap.RotateFlip(RotateFlipType.RotateNoneFlipY);
			}
			if (hFlip == true)
			{
				filteredBmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
			}
			//rotate
			switch (orientation)
			{
				case 90: 
					filteredBmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;
				case 180:
					filteredBmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
					break;
				case 270:
					filteredBmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
			}
		}

		/// <summary>
		/// The filters run in a fixed order: brightness, then contrast, then grayscale. A zero or
		/// false value skips its step.
		/// </summary>
		private void ApplyFilters(Bitmap filteredBmap)
		{
			//bright-adjust
			if (brightness != 0)
			{
				SimpleFilter.Brightness(filteredBmap,brightness);
			}
			//contrast
			if (contrast != 0)
			{
				// The cast to sbyte wraps any contrast value outside -128..127.
				SimpleFilter.Contrast(filteredBmap, (sbyte)contrast);
			}
			//bw
			if (bw)
			{
				SimpleFilter.GrayScale(filteredBmap);
			}
		}

		private void SetAsPicBox(Bitmap picBoxBmap)
		{
			CalcPicBoxDimension();
			picBox.Image = Resize(picBoxBmap, picBoxImageWidth, picBoxImageHeight);
			SetAsDetailPicBox();
		}

		/// <summary>
		/// adjusts the img's brightness and resets it into the picBox
		/// </summary>
		/// <param name="val">the brightness degree</param>
		public void AdjustBrightness(int val)
		{
			brightness = val;
			// Rebuilding from origBmap keeps filter changes from stacking: each call applies all
			// current settings once to a fresh copy.
			bmap = FreshCopy(origBmap);
			ApplyFilters(bmap);
			// Filters run on the unrotated copy first, then the stored rotation and flips are
			// replayed.
			ApplyRotateFlip(bmap);
			SetAsPicBox(bmap);
			actGallerySettings.SetDocumentChanged();
		}

		/// <summary>
		/// adjusts the img's contrast and resets it into the picBox
		/// </summary>
		/// <param name="val">the contrast degree</param>
		public void AdjustContrast(int val)
		{
			contrast = val;
			bmap = FreshCopy(origBmap);
			ApplyFilters(bmap);
			ApplyRotateFlip(bmap);
			SetAsPicBox(bmap);
			actGallerySettings.SetDocumentChanged();
		}

		/// <summary>
		/// black and white the img and resets it into the picBox
		/// </summary>
		public void AdjustBW(bool isBW)
		{
			bw = isBW;
			bmap = FreshCopy(origBmap);
			ApplyFilters(bmap);
			ApplyRotateFlip(bmap);
			SetAsPicBox(bmap);
			actGallerySettings.SetDocumentChanged();
		}

		private System.Drawing.Size CalcProportionedSize(System.Drawing.Size picSize, System.Drawing.Size targetSize)
		{
			System.Drawing.Size returnSize = new System.Drawing.Size(0,0);
			// The longer side of the picture takes the target size, for example 1600x1200 into
			// 800x800 gives 800x600.
			if (picSize.Width > picSize.Height)
			{
				returnSize.Height = (int)System.Math.Floor(picSize.Height * ((double)targetSize.Width / (double)picSize.Width));
				returnSize.Width = targetSize.Width;
			}
			else
			{
				returnSize.Width = (int)System.Math.Floor(picSize.Width * ((double) targetSize.Height / (double) picSize.Height));
				returnSize.Height = targetSize.Height;
			}	
			return returnSize;
		}

       
        /// <summary>
        /// saves the image
        /// </summary>
        /// <param name="savePath">the save path</param>
        /// <param name="resizeFlag">true if it should be resized; false if no resizing</param>
        /// <param name="proportionFlag">true if width/height ratio should stay intact, false if deformation is ok</param>
        /// <param name="isThumbnail">true if the picture is saved as thumbnail</param>
        /// <param name="width">New width</param>
        /// <param name="height">New height</param>
        /// <param name="picName">Filename without extension</param>
		public void Save(string savePath, bool resizeFlag, bool proportionFlag, bool isThumbnail, int width, int height, string picName)
		{
			// Saving starts from the file on disk, not from the detail bitmap, so the output has
			// full resolution with the stored rotation and flips.
			RestoreFullBmap();
			Bitmap saveBmap = fullBmap;

			if (resizeFlag)
			{
				// A width or height of 0 means keep the full-size value for that side.
				if (width == 0)
				{
					width = fullBmap.Width;
				}
				if (height == 0)
				{
					height = fullBmap.Height;
				}
				if (proportionFlag)
				{
					System.Drawing.Size targetSize = CalcProportionedSize(new System.Drawing.Size(fullBmap.Width, fullBmap.Height), new System.Drawing.Size(width, height));
					width = targetSize.Width;
					height = targetSize.Height;
				}
				// The final size is recorded as either the thumbnail size or the detail size,
				// depending on which kind is being saved.
				if (isThumbnail)
				{
					thumbnailWidth = width;
					thumbnailHeight = height;
				}
				else
				{
					detailWidth = width;
					detailHeight = height;
				}
				saveBmap = Resize(fullBmap, width, height);
			}
			else
			{
				if (isThumbnail)
				{
					thumbnailWidth = fullBmap.Width;
					thumbnailHeight = fullBmap.Height;
				}
				else
				{
					detailWidth = fullBmap.Width;
					detailHeight = fullBmap.Height;
				}
			}

			// Filters run after resizing, so they process only the output pixels.
			ApplyFilters(saveBmap);

			if (fileSuffix.ToLower() == ".jpg")
			{
				ImageCodecInfo jpegEncoderInfo = null;
				ImageCodecInfo[] codecInfo = ImageCodecInfo.GetImageEncoders();
				foreach (ImageCodecInfo codec in codecInfo)
				{
					// The JPEG encoder is looked up so the quality parameter can be passed.
					// Thumbnails and full images use separate quality settings.
					if (codec.FormatDescription == "JPEG")
					{
						jpegEncoderInfo = codec;
					}
				}
				EncoderParameters encoderParam = new EncoderParameters(1);
                long quality;
                if (isThumbnail)
                {
                    quality = SSGDocumentModel.Instance.ThumbnailQuality;
                }
                else
                {
                    quality = SSGDocumentModel.Instance.ImageQuality;
                }
				EncoderParameter encoderParamQuality = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
				encoderParam.Param[0] = encoderParamQuality;
				// The file's original property items are copied onto the output so the saved JPEG
				// keeps its metadata. libgdiplus refuses them on a resized bitmap, which is then
				// saved without them.
				foreach(PropertyItem propItem in fullBmap.PropertyItems)
				{
					try
					{
						saveBmap.SetPropertyItem(propItem);
					}
					catch (NotSupportedException)
					{
					}
				}
				saveBmap.Save(savePath + picName + fileSuffix, jpegEncoderInfo, encoderParam);
			}

			// Only these suffixes are written. Any other extension produces no output file.
			if (fileSuffix.ToLower() == ".gif")
			{
				saveBmap.Save(savePath + picName + fileSuffix, ImageFormat.Gif);
			}
			if (fileSuffix.ToLower() == ".bmp")
			{
				saveBmap.Save(savePath + picName + fileSuffix, ImageFormat.Bmp);
			}
			if (fileSuffix.ToLower() == ".png")
			{
				saveBmap.Save(savePath + picName + fileSuffix, ImageFormat.Png);
			}
			if (fileSuffix.ToLower() == ".tif")
			{
				saveBmap.Save(savePath + picName + fileSuffix, ImageFormat.Tiff);
			}

			//memory cleanup
			if (resizeFlag)
			{
				saveBmap.Dispose();
			}
			fullBmap.Dispose();
			GC.Collect();
		}

		/// <summary>
		/// paints the img on a graphic(g) in position x,y
		/// </summary>
		/// <param name="g">the graphic to paint</param>
		/// <param name="x">the cord in height</param>
		/// <param name="y">the cord in width</param>
		public void Paint(Graphics g, int x, int y)
		{
			g.DrawImage(this.bmap,x,y);
		}

		/// <summary>
		/// paints the img on a graphic (g) in height (width) in position x,y
		/// </summary>
		/// <param name="g">the graphic to paint</param>
		/// <param name="x">the cord in height</param>
		/// <param name="y">the cord in width</param>
		/// <param name="width">the width of the image</param>
		/// <param name="height">the height of the image</param>
		public void Paint(Graphics g, int x, int y, int width, int height)
		{
			g.DrawImage(this.bmap, x, y, width, height);
		}

		public bool HFlip
		{
			get{return hFlip;}
			set{hFlip = value;}
		} 

		public int Orientation
		{
			get{return orientation;}
			set{orientation = value;}
		}

		public bool VFlip
		{
			get{return vFlip;}
			set{vFlip = value;}
		} 


		/// <summary>
		/// getter from the image detail text
		/// </summary>
		public String DetailText
		{
			get {return detailText;}
			set {detailText = value;}
		}

		/// <summary>
		/// getter from the image short text
		/// </summary>
		public String ShortText
		{
			get {return shortText;}
			set {shortText = value;}
		}
	}
}
