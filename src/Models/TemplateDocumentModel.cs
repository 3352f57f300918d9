/*
 * Holds one template's page settings as plain get/set properties with no checks: whether pages are
 * generated, and the background, text and link colors. A new instance starts with GeneratePages
 * false and every color equal to Color.Empty, the default value of the Color struct.
 */
namespace SlideStudio.Models
{
	using System.Drawing;

	/// <summary>
	/// Holds the page generation settings of a template
	/// </summary>
	public class TemplateDocumentModel
	{
		private bool generatePages;
		private Color bgColor;
		private Color textColor;
		private Color linkColor;
		private Color vlinkColor;
		private Color alinkColor;

		public TemplateDocumentModel()
		{
		}

		public bool GeneratePages
		{
			get
			{
				return generatePages;
			}
			set
			{
				generatePages = value;
			}
		}

		public Color BgColor
		{
			get
			{
				return bgColor;
			}
			set
			{
				bgColor = value;
			}
		}

		public Color TextColor
		{
			get
			{
				return textColor;
			}
			set
			{
				textColor = value;
			}
		}

		public Color LinkColor
		{
			get
			{
				return linkColor;
			}
			set
			{
				linkColor = value;
			}
		}

		public Color VlinkColor
		{
			get
			{
				return vlinkColor;
			}
			set
			{
				vlinkColor = value;
			}
		}

		public Color AlinkColor
		{
			get
			{
				return alinkColor;
			}
			set
			{
				alinkColor = value;
			}
		}
	}
}
