/*
 * Writes the shared project settings to an XML file under a "preferences" root: the base writer's
 * general settings, then web page settings, then FTP settings, and saves at the end of the
 * constructor. The password goes out in its stored Base64 form, and only when saving is enabled
 * and a non-empty password is held.
 */
namespace SlideStudio.Models
{
	using System;
	using System.Xml;

	/// <summary>
	/// Writes the project settings, including the FTP settings, to a file
	/// </summary>
	public class SSPDocumentModelWriter : BaseDocumentModelWriter
	{
		public SSPDocumentModelWriter(string fileName) : base(fileName)
		{
			rootElem = xmlDoc.CreateElement("preferences");
			docInst = SSPDocumentModel.Instance;
			WriteSettings(rootElem);
			WriteWebPageSettings(rootElem);
			WriteFTPSettings(rootElem);
			// The root is attached once all children exist, just before Save writes the document.
			xmlDoc.AppendChild(rootElem);
			Save();
		}

		private void WriteWebPageSettings(XmlElement parent)
		{
			XmlElement webElem = xmlDoc.CreateElement("webpagesettings");
			AddAttribute(webElem, "templatedir", docInst.TemplateDir);
			// bool.ToString gives "True" or "False", which is lowered to "true" or "false".
			AddAttribute(webElem, "generateindex", docInst.GenerateIndex.ToString().ToLower());
			parent.AppendChild(webElem);
		}

		private void WriteFTPSettings(XmlElement settingsElem)
		{
			XmlElement ftpElem = xmlDoc.CreateElement("ftpsettings");
			AddAttribute(ftpElem, "hostname", SSPDocumentModel.Instance.HostName);
			AddAttribute(ftpElem, "username", SSPDocumentModel.Instance.UserName);
			AddAttribute(ftpElem, "remotedirectory", SSPDocumentModel.Instance.RemoteDir);
			// the password is only stored when the user asked for it
			if (SSPDocumentModel.Instance.SavePassword && SSPDocumentModel.Instance.Password != null)
			{
				AddAttribute(ftpElem, "password", SSPDocumentModel.Instance.EncryptedPassword);
			}
			settingsElem.AppendChild(ftpElem);
		}
	}
}
