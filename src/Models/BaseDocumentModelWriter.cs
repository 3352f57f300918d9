/*
 * Builds the XML document that the readers parse back. The constructor starts it with a
 * declaration and a comment, and derived writers add their root element. WriteSettings and
 * AddWebpageAttrs emit attributes under the names the reader expects. Derived writers must set
 * docInst before calling WriteSettings, and must append the root before Save, because Save writes
 * the document as it stands to fileName.
 */
using System;
using System.Xml;

namespace SlideStudio.Models 
{
	public class BaseDocumentModelWriter 
	{
		public const string ssgXmlComment = "This file has been generated with SlideStudio: http://www.gallery-maker.example/";

		protected XmlDocument xmlDoc;
		/// <summary>
		/// The model being serialized; it is assigned by the derived writer.
		/// </summary>
		protected BaseDocumentModel docInst;
		protected XmlElement rootElem;
		protected string fileName;

		protected BaseDocumentModelWriter(string fileName) 
		{
			this.fileName = fileName;
			xmlDoc = new XmlDocument();

			// write the declaration
			xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "us-ascii", ""));
			xmlDoc.AppendChild(xmlDoc.CreateComment(ssgXmlComment));
		}
	
		protected void WriteSettings(XmlElement parent) 
		{
			XmlElement imageSts = xmlDoc.CreateElement("imagesettings");
			// Null or empty sizes are left out, and the reader then falls back to an empty string.
			if (IsNotEmpty(docInst.ImageHeight)) 
			{
				AddAttribute(imageSts, "height", docInst.ImageHeight);
			}
			if (IsNotEmpty(docInst.ImageWidth)) 
			{
				AddAttribute(imageSts, "width", docInst.ImageWidth);
			}
			// Written also when false, since the reader takes a missing one for true.
			AddAttribute(imageSts, "proportions", docInst.ImageProportions.ToString().ToLower());
			AddAttribute(imageSts, "resize", docInst.ImageResize.ToString().ToLower());

			// Quality is written as decimal text, for example "75", which ConvertToInt parses
			// back.
			AddAttribute(imageSts, "quality", "" + docInst.ImageQuality);
			AddAttribute(imageSts, "renamemethod", GetRenameMethodAttrVal(docInst.ImageRenameMethod));

			// An empty prefix is omitted; the reader's default is also empty.
			if (docInst.ImageNumberPrefix != null && docInst.ImageNumberPrefix.Length > 0)
			{
				AddAttribute(imageSts, "renameprefix", docInst.ImageNumberPrefix);
			}

			parent.AppendChild(imageSts);

			XmlElement thumbnailSts = xmlDoc.CreateElement("thumbnailsettings");
			if (IsNotEmpty(docInst.ThumbnailHeight)) 
			{
				AddAttribute(thumbnailSts, "height", docInst.ThumbnailHeight);
			}
			if (IsNotEmpty(docInst.ThumbnailWidth)) 
			{
				AddAttribute(thumbnailSts, "width", docInst.ThumbnailWidth);
			}
			AddAttribute(thumbnailSts, "proportions", docInst.ThumbnailProportions.ToString().ToLower());

			AddAttribute(thumbnailSts, "quality", "" + docInst.ThumbnailQuality);
			AddAttribute(thumbnailSts, "renamemethod", GetRenameMethodAttrVal(docInst.ThumbnailRenameMethod));
		  
			if (docInst.ThumbnailNumberPrefix != null && docInst.ThumbnailNumberPrefix.Length > 0)
			{
				AddAttribute(thumbnailSts, "renameprefix", docInst.ThumbnailNumberPrefix);
			}
		  
			parent.AppendChild(thumbnailSts);
		}

		protected void Save()
		{
			xmlDoc.Save(fileName);
		}

		/// <summary>
		/// The names mirror the reader's: prefix "thumbnails" yields "thumbnailsbgcolor" and
		/// "generatethumbnailspages". Colors go through HexColorUtil so the reader can convert them
		/// back.
		/// </summary>
		protected void AddWebpageAttrs(TemplateDocumentModel mod, String prefix, XmlElement elem) 
		{
			AddAttribute(elem, prefix + "alinkcolor", HexColorUtil.ColorToHex(mod.AlinkColor));
			AddAttribute(elem, prefix + "bgcolor", HexColorUtil.ColorToHex(mod.BgColor));
			AddAttribute(elem, prefix + "linkcolor", HexColorUtil.ColorToHex(mod.LinkColor));
			AddAttribute(elem, prefix + "textcolor", HexColorUtil.ColorToHex(mod.TextColor));
			AddAttribute(elem, prefix + "vlinkcolor", HexColorUtil.ColorToHex(mod.VlinkColor));
			AddAttribute(elem, "generate" + prefix + "pages", mod.GeneratePages.ToString().ToLower());
		}

		protected bool IsNotEmpty(string inStr) 
		{
			bool ret = false;
			if (inStr != null && inStr.Length > 0)
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// The attribute node is created and then its value is set. If the attribute already
		/// exists, SetAttributeNode replaces it, so the last value written wins.
		/// </summary>
		protected void AddAttribute(XmlElement elem, String attrName, string attrVal) 
		{
			elem.SetAttributeNode(xmlDoc.CreateAttribute(attrName));
			elem.SetAttribute(attrName, attrVal);
		}

		/// <summary>
		/// This is the inverse of the reader's mapping, so each RenameMethod reads back as itself.
		/// </summary>
		private String GetRenameMethodAttrVal(RenameMethod method) 
		{
			String attrVal = "";
			switch(method) 
			{
				case RenameMethod.Guid:
					attrVal = BaseDocumentModel.GUID_METHOD;
					break;
				case RenameMethod.Number:
					attrVal = BaseDocumentModel.NUMBER_METHOD;
					break;
				case RenameMethod.OriginalName:
					attrVal = BaseDocumentModel.ORIGINAL_METHOD;
					break;
			}
			return attrVal;
		}
	}
}
