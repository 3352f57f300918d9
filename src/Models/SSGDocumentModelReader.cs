/*
 * Reads a gallery file. The constructor sets the document type, lets the base class load the XML
 * and fill the settings, then reads the image elements from the same xmlDoc. The images it keeps
 * go into the model's collection. After that, the saved output folder is restored, the per-image
 * settings are applied and the active image is reset.
 */
using System;
using System.IO;
using System.Xml;

namespace SlideStudio.Models 
{
	public class SSGDocumentModelReader : BaseDocumentModelReader 
	{
		public SSGDocumentModelReader(String fileName) 
		{
			// This must come before Read, which picks the target model from docType.
			docType = DocType.SSG;
			Read(fileName);
			ReadImages();
		}

		private void ReadImages() 
		{
			MetaImgCollection imgList = new MetaImgCollection();

			MetaImg metaImg;

			XmlNodeList imageElems = xmlDoc.GetElementsByTagName("image");

			if (imageElems != null && imageElems.Count > 0) 
			{
				for (int imageElemsCtr=0; imageElemsCtr<imageElems.Count; imageElemsCtr++) 
				{
					XmlNode imageElem = imageElems[imageElemsCtr];
					// pathName
					XmlNode srcAttr = imageElem.Attributes.GetNamedItem("src");
					string pathName = srcAttr != null ? srcAttr.Value : null;
					// An image without a src attribute, or whose file no longer exists on disk, is
					// skipped.
					if (pathName != null) 
					{
						if (!File.Exists(pathName)) 
						{
							continue;
						}
						
						metaImg = new MetaImg(pathName);

						// shorttext and detailtext
						foreach (XmlNode xmlNode in imageElem.ChildNodes) 
						{
							// Element and attribute names are matched case-insensitively, and
							// unknown ones are ignored.
							if (xmlNode.Name.ToLower() == "shorttext") 
							{
								metaImg.ShortText = xmlNode.InnerText;
							}
							if (xmlNode.Name.ToLower() == "detailtext") 
							{
								metaImg.DetailText = xmlNode.InnerText;
							}
						}

						// all attributes
						foreach (XmlAttribute xmlAttr in imageElem.Attributes) 
						{
							if (xmlAttr.Name.ToLower() == "orientation") 
							{
								// Unparseable numbers fall back to 0 and unparseable flags to
								// false; these are the same values the writer leaves out.
								metaImg.Orientation = ConvertToInt(xmlAttr.Value, 0);
							}
							if (xmlAttr.Name.ToLower() == "hflip") 
							{
								metaImg.HFlip = ConvertToBool(xmlAttr.Value, false);
							}
							if (xmlAttr.Name.ToLower() == "vflip") 
							{
								metaImg.VFlip = ConvertToBool(xmlAttr.Value, false);
							}
							if (xmlAttr.Name.ToLower() == "brightness")
							{
								metaImg.Brightness = ConvertToInt(xmlAttr.Value, 0);
							}
							if (xmlAttr.Name.ToLower() == "contrast")
							{
								metaImg.Contrast = ConvertToInt(xmlAttr.Value, 0);
							}
							if (xmlAttr.Name.ToLower() == "blackwhite")
							{
								metaImg.BW = ConvertToBool(xmlAttr.Value, false);
							}
						}
						imgList.Add(metaImg);
					}
				}
			}

			// When the model has no collection yet, one is built from the file names; otherwise
			// the names are appended to the existing collection.
			if (SSGDocumentModel.Instance.ImgCol == null)
			{
				SSGDocumentModel.Instance.ImgCol = new ImgCollection(GallerySettingsModel.Instance, imgList.GetFileNames(), false);
			}
			else
			{
				SSGDocumentModel.Instance.ImgCol.AddImgs(imgList.GetFileNames(), false);
			}

			// overwrite the webfolder property by the value saved, if present...
			XmlNodeList gallerySettings = xmlDoc.GetElementsByTagName("gallerysettings");
			if (gallerySettings != null && gallerySettings.Count > 0) 
			{
				SSGDocumentModel.Instance.ImgCol.SetWebFolder(ReadStringAttr((XmlElement)gallerySettings[0], "outputfolder", ""));
			}

			// finish up - apply the meta image setting
			imgList.Apply(SSGDocumentModel.Instance.ImgCol); 
			SSGDocumentModel.Instance.ImgCol.ResetActiveImg();
		}
	}
}
