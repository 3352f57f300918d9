/*
 * Writes the shared gallery model to fileName as soon as the writer is constructed. The gallery
 * root gets an images element when there are images. It then gets a settings element with image
 * and thumbnail settings, webpage settings and the gallery output folder, and the finished
 * document is saved. The names used match what SSGDocumentModelReader looks up.
 */
using System;
using System.Xml;

namespace SlideStudio.Models 
{
	public class SSGDocumentModelWriter : BaseDocumentModelWriter 
	{
		public SSGDocumentModelWriter(String fileName) : base(fileName) 
		{
			rootElem = xmlDoc.CreateElement("gallery");
			// This must be set before WriteSettings and WriteWebPageSettings, which read from
			// docInst.
			docInst = SSGDocumentModel.Instance;

			WriteImages();
			XmlElement settingsElem = xmlDoc.CreateElement("settings");
			WriteSettings(settingsElem);
			WriteWebPageSettings(settingsElem);
			WriteGallerySettings(settingsElem);
			rootElem.AppendChild(settingsElem);

			xmlDoc.AppendChild(rootElem);
			Save();
		}

		private void WriteImages() 
		{
			// When there is no collection or it holds no images, the images element is omitted
			// entirely.
			if (	SSGDocumentModel.Instance.ImgCol != null 
				&&	SSGDocumentModel.Instance.ImgCol.imgs.Count > 0) 
			{
				XmlElement imagesElem = xmlDoc.CreateElement("images");

				foreach (Img img in SSGDocumentModel.Instance.ImgCol.imgs) 
				{
					XmlElement imageElem = xmlDoc.CreateElement("image");
					imageElem.SetAttributeNode(xmlDoc.CreateAttribute("src"));
					imageElem.SetAttribute("src", img.PathName);

					// Only non-default values are written. The reader falls back to false or 0 for
					// missing attributes, so such an image reads back unchanged.
					if (img.VFlip) 
					{
						AddAttribute(imageElem, "vflip", "true");
					}
					if (img.HFlip) 
					{
						AddAttribute(imageElem, "hflip", "true");
					}
					if (img.Orientation > 0) 
					{
						AddAttribute(imageElem, "orientation", img.Orientation.ToString());
					}
					if (img.Brightness != 0) 
					{
						AddAttribute(imageElem, "brightness", img.Brightness.ToString());
					}
					if (img.Contrast != 0)
					{
						AddAttribute(imageElem, "contrast", img.Contrast.ToString());
					}
					if (img.BW)
					{
						AddAttribute(imageElem, "blackwhite", img.BW.ToString().ToLower());
					}

					// The texts become child elements rather than attributes, and the reader picks
					// them up from the child nodes by name.
					if (IsNotEmpty(img.ShortText)) 
					{
						XmlElement shortTextElem = xmlDoc.CreateElement("shorttext");
						shortTextElem.InnerText = img.ShortText;
						imageElem.AppendChild(shortTextElem);
					}
					if (IsNotEmpty(img.DetailText)) 
					{
						XmlElement detailTextElem = xmlDoc.CreateElement("detailtext");
						detailTextElem.InnerText = img.DetailText;
						imageElem.AppendChild(detailTextElem);
					}
					imagesElem.AppendChild(imageElem);
				}
				rootElem.AppendChild(imagesElem);
			}
		}

		private void AddElem(XmlElement parentElem, String name, String val) 
		{
			XmlElement elem = xmlDoc.CreateElement(name);
			elem.InnerText = val;
			parentElem.AppendChild(elem);
		}
		

		
		private void WriteWebPageSettings(XmlElement parent) 
		{
			XmlElement webpageStsElem = xmlDoc.CreateElement("webpagesettings");
			// The full TemplateDir is written here; on reading, only its last path segment is
			// kept.
			AddAttribute(webpageStsElem, "templatedir", docInst.TemplateDir);
			AddWebpageAttrs(docInst.ImageTemplateModel, "detail", webpageStsElem);
			AddWebpageAttrs(docInst.ThumbnailTemplateModel, "thumbnails", webpageStsElem);
			AddAttribute(webpageStsElem, "generateindex", docInst.GenerateIndex.ToString().ToLower());
			parent.AppendChild(webpageStsElem);
		}

		private void WriteGallerySettings(XmlElement parent) 
		{
			XmlElement gallerystsElem = xmlDoc.CreateElement("gallerysettings");
			AddAttribute(gallerystsElem, "outputfolder", SSGDocumentModel.Instance.ImgCol.WebFolderName);
			parent.AppendChild(gallerystsElem);
		}
	}
}
