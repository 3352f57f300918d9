/*
 * Process-wide holder for one GallerySettings object, which is null until a caller assigns it.
 */
namespace SlideStudio.Models
{
	public class GallerySettingsModel
	{
		public static GallerySettings Instance 
		{
			get { return sm_gallerySettings; }
			set { sm_gallerySettings = value; }
		}

		private static GallerySettings sm_gallerySettings = null;
	}
}
