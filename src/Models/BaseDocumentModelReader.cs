/*
 * Loads a document file into the shared model for the current document type. Read parses the XML
 * and copies the image, thumbnail and webpage settings into the model. Derived readers set docType
 * first, then read their own elements from xmlDoc. The typed helpers return the given default when
 * an attribute is absent, and the converters also return it when the text does not parse.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml;

namespace SlideStudio.Models 
{
	public class BaseDocumentModelReader 
	{
		protected XmlDocument xmlDoc;
		/// <summary>
		/// This is set by the derived reader before Read, because DocInst chooses the model from
		/// it.
		/// </summary>
		protected DocType docType;

		protected BaseDocumentModelReader() 
		{
		}

		/// <summary>
		/// The Instance getter is called on every access. So after Clear drops the SSG instance,
		/// the first later access creates a new one, and every following assignment lands on it.
		/// </summary>
		private BaseDocumentModel DocInst 
		{
			get 
			{
				if (docType == DocType.SSG) 
				{
					return SSGDocumentModel.Instance;
				} 
				else if (docType == DocType.SSP) 
				{
					return SSPDocumentModel.Instance;
				}
				return null;
			}
		}


		protected void Read(String fileName)
		{
			// A missing file leaves both the model and xmlDoc unchanged.
			if (File.Exists(fileName)) 
			{
				xmlDoc = new XmlDocument();
				// With no resolver, external resources referenced by the file are not fetched
				// while loading.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(fileName);

				// For SSG this discards the old model, so any value the file does not supply keeps
				// its class default.
				DocInst.Clear();
				
				// GetElementsByTagName searches the whole document at any depth; only the first
				// match is used.
				XmlNodeList imageSts = xmlDoc.GetElementsByTagName("imagesettings");
				if (imageSts != null && imageSts.Count > 0) 
				{
					DocInst.ImageWidth = ReadStringAttr((XmlElement)imageSts[0], "width", "");
					DocInst.ImageHeight = ReadStringAttr((XmlElement)imageSts[0], "height", "");
					DocInst.ImageProportions = ReadBoolAttr((XmlElement)imageSts[0], "proportions", true);
					DocInst.ImageResize = ReadBoolAttr((XmlElement)imageSts[0], "resize", true);
					DocInst.ImageQuality = ReadIntAttr((XmlElement)imageSts[0], "quality", 75);
					DocInst.ImageRenameMethod = ReadRenameMethodAttr((XmlElement)imageSts[0]);
					DocInst.ImageNumberPrefix = ReadStringAttr((XmlElement)imageSts[0], "renameprefix", "");
				}
				
				
				XmlNodeList thumbnailSts = xmlDoc.GetElementsByTagName("thumbnailsettings");
				if (thumbnailSts != null && thumbnailSts.Count > 0) 
				{
					DocInst.ThumbnailWidth = ReadStringAttr((XmlElement)thumbnailSts[0], "width", "");
					DocInst.ThumbnailHeight = ReadStringAttr((XmlElement)thumbnailSts[0], "height", "");
					DocInst.ThumbnailProportions = ReadBoolAttr((XmlElement)thumbnailSts[0], "proportions", true);
					DocInst.ThumbnailQuality = ReadIntAttr((XmlElement)thumbnailSts[0], "quality", 75);
					DocInst.ThumbnailRenameMethod = ReadRenameMethodAttr((XmlElement)thumbnailSts[0]);
					DocInst.ThumbnailNumberPrefix = ReadStringAttr((XmlElement)thumbnailSts[0], "renameprefix", "");
				}

				XmlNodeList webpageSts = xmlDoc.GetElementsByTagName("webpagesettings");
				if (webpageSts != null && webpageSts.Count > 0) 
				{
					ReadWebpageAttrs(DocInst.ImageTemplateModel, "detail", (XmlElement)webpageSts[0]);
					ReadWebpageAttrs(DocInst.ThumbnailTemplateModel, "thumbnails", (XmlElement)webpageSts[0]);
					DocInst.GenerateIndex = ReadBoolAttr((XmlElement)webpageSts[0], "generateindex", true);
					// Only the last path segment is kept; for example, "templates/blue" becomes
					// "blue".
					DocInst.TemplateDir = Path.GetFileName(ReadStringAttr((XmlElement)webpageSts[0], "templatedir", ""));
				}
			}
		}

		/// <summary>
		/// Attribute names are the prefix plus a suffix; for example, prefix "detail" reads
		/// "detailbgcolor" and "generatedetailpages". Missing colors default to blue links, a white
		/// background and black text.
		/// </summary>
		private void ReadWebpageAttrs(TemplateDocumentModel mod, String prefix, XmlElement elem) 
		{
			mod.AlinkColor = ReadColorAttr(elem, prefix+ "alinkcolor", Color.Blue);
		    mod.BgColor = ReadColorAttr(elem, prefix+ "bgcolor", Color.White);
			mod.LinkColor = ReadColorAttr(elem, prefix+ "linkcolor", Color.Blue);
			mod.TextColor = ReadColorAttr(elem, prefix+ "textcolor", Color.Black);
			mod.VlinkColor = ReadColorAttr(elem, prefix+ "vlinkcolor", Color.Blue);
			mod.GeneratePages = ReadBoolAttr(elem, "generate" + prefix + "pages", true);
		}

		private Color ReadColorAttr(XmlElement elem, String attrKey, Color def) 
		{
			Color attrVal = def;
			if (elem.HasAttribute(attrKey)) 
			{
				attrVal = HexColorUtil.HexToColor(elem.GetAttribute(attrKey));
			}
			return attrVal;
		}

		protected bool ReadBoolAttr(XmlElement elem, String attrKey, bool def) 
		{
			bool attrVal = def;
			if (elem.HasAttribute(attrKey)) 
			{
				attrVal = ConvertToBool(elem.GetAttribute(attrKey), def);
			}
			return attrVal;
		}

		protected int ReadIntAttr(XmlElement elem, String attrKey, int def) 
		{
			int attrVal = def;
			if (elem.HasAttribute(attrKey)) 
			{
				attrVal = ConvertToInt(elem.GetAttribute(attrKey), def);
			}
			return attrVal;
		}

		protected String ReadStringAttr(XmlElement elem, String attrKey, String def) 
		{
			String attrVal = def;
			if (elem.HasAttribute(attrKey)) 
			{
				attrVal = elem.GetAttribute(attrKey);
			}
			return attrVal;
		}

		/// <summary>
		/// Matching is exact and case-sensitive, and a missing or unrecognized value gives
		/// OriginalName.
		/// </summary>
		private RenameMethod ReadRenameMethodAttr(XmlElement elem) 
		{
			RenameMethod attrVal = RenameMethod.OriginalName;
			if (elem.HasAttribute("renamemethod")) 
			{
				switch(elem.GetAttribute("renamemethod")) 
				{
					case BaseDocumentModel.GUID_METHOD:
						attrVal = RenameMethod.Guid;
						break;
					case BaseDocumentModel.NUMBER_METHOD:
						attrVal = RenameMethod.Number;
						break;
					case BaseDocumentModel.ORIGINAL_METHOD:
						attrVal = RenameMethod.OriginalName;
						break;
				}
			}
			return attrVal;
		}

		// Converters

		protected int ConvertToInt(String val, int def) 
		{
			int result = def;
			try 
			{
				// Convert.ToInt32 throws on text that is not an integer or is outside the int
				// range; in either case the default is returned.
				result = Convert.ToInt32(val);
			} 
			catch 
			{
				result = def;
			}
			return result;
		}
		
		protected bool ConvertToBool(String val, bool def) 
		{
			bool result = def;
			// The text is trimmed and compared case-insensitively, so " TRUE " gives true. Any
			// other text, such as "1" or "yes", leaves the default.
			if (val.Trim().ToLower()=="true")
			{
				result = true;
			}
			if (val.Trim().ToLower()=="false") 
			{
				result = false;
			}
			return result;
		}

	}
}
