namespace SlideStudio.Models
{
	using System.Xml;

	/// <summary>
	/// Reads the project settings, including the FTP settings, from a file
	/// </summary>
	public class SSPDocumentModelReader : BaseDocumentModelReader
	{
		public SSPDocumentModelReader(string fileName)
		{
			docType = DocType.SSP;
			// Read must run first: ReadFTPSettings works only on the document Read has loaded, and
			// does nothing while xmlDoc is null.
			Read(fileName);
			ReadFTPSettings();
		}

		protected void ReadFTPSettings()
		{
			if (xmlDoc != null)
			{
				XmlNodeList ftpNodes = xmlDoc.GetElementsByTagName("ftpsettings");
				if (ftpNodes != null && ftpNodes.Count > 0)
				{
					// Only the first ftpsettings element is used; any others are ignored.
					XmlElement ftpElem = (XmlElement)ftpNodes[0];
					SSPDocumentModel.Instance.HostName = ReadStringAttr(ftpElem, "hostname", "");
					SSPDocumentModel.Instance.UserName = ReadStringAttr(ftpElem, "username", "");
					SSPDocumentModel.Instance.RemoteDir = ReadStringAttr(ftpElem, "remotedirectory", "");
					// The file holds the password as the writer stores it, already encoded.
					SSPDocumentModel.Instance.EncryptedPassword = ReadStringAttr(ftpElem, "password", null);
					// The absent attribute defaults to null, so SavePassword is true only when the
					// file held a password.
					SSPDocumentModel.Instance.SavePassword = (SSPDocumentModel.Instance.EncryptedPassword != null);
				}
			}
		}
	}
}
