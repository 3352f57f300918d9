/*
 * A lazily created, shared gallery model that adds an image collection to the base settings. Clear
 * discards the shared instance, so the next Instance access builds a new one with default settings
 * and no collection.
 */
namespace SlideStudio.Models 
{
	public class SSGDocumentModel : BaseDocumentModel 
	{
		private ImgCollection imgCol;

		private static SSGDocumentModel docMod = null;

		private SSGDocumentModel() 
		{
			thumbnailTemplateModel = new TemplateDocumentModel();
			imageTemplateModel = new TemplateDocumentModel();
		}

		public static SSGDocumentModel Instance 
		{
			get 
			{
				if (docMod == null) 
				{
					docMod = new SSGDocumentModel();
				}
				return docMod;
			}
		}

		public ImgCollection ImgCol 
		{
			get { return imgCol; }
			set { imgCol = value; }
		}

		public override void Clear() 
		{
			docMod = null;
		}

	}
}
