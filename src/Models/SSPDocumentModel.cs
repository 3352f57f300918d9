/*
 * Keeps one shared project-settings object, built on the first read of Instance and dropped by
 * Clear. It holds the FTP host, user, remote directory, password and a save-password flag. The
 * password field holds Base64 text: Password converts to and from plain text, while
 * EncryptedPassword passes the stored form through for reading and writing files.
 */
namespace SlideStudio.Models
{
	using System;
	using System.Text;
	/// <summary>
	/// Extends BaseDocumentModel to hold project-specific data
	/// </summary>
	public class SSPDocumentModel  : BaseDocumentModel
	{
		public static SSPDocumentModel Instance
		{
			get
			{
				if (docMod == null)
				{
					// After Clear, the next read builds a fresh object, while earlier references
					// keep the old one.
					docMod = new SSPDocumentModel();
				}
				return docMod;
			}			

		}
	
		private SSPDocumentModel():base()
		{
			thumbnailTemplateModel = new TemplateDocumentModel();
			imageTemplateModel = new TemplateDocumentModel();
		}

		public override void Clear()
		{
			docMod = null;
		}
		#region members

		private static SSPDocumentModel docMod=null;
		
		// FTP SETTINGS
		private string hostName;
		private string userName;
		private string remoteDir;
		private string password;
		#endregion

		#region Properties FTP

		public string HostName
		{
			get
			{
				return hostName;
			}
			set
			{
				hostName= value;
			}
		}
		public string UserName
		{
			get
			{
				return userName;
			}
			set
			{
				userName = value;
			}
		}
		public string RemoteDir
		{
			get
			{
				return remoteDir;
			}
			set
			{
				remoteDir = value;
			}
		}

		public string EncryptedPassword
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		public string Password
		{
			get
			{
				if (password != null && password.Length > 0)
				{
					byte[] bytes = Convert.FromBase64String(password);
					StringBuilder sb = new StringBuilder();
					foreach (byte b in bytes)
					{
						// Each decoded byte becomes one char, e.g. "YWI=" gives bytes 97, 98 and
						// returns "ab".
						sb.Append((char)b);
					}
					return sb.ToString();
				}
				return null;
			}
			set
			{
				// Null or empty input keeps the previous password; otherwise each char is cast to
				// one byte, so "ab" is stored as "YWI=".
				if (value != null && value.Length > 0)
				{
					byte[] bytes = new byte[value.Length];
					int i = 0;
					foreach (char ch in value)
					{
						bytes[i] = (byte)ch;
						i++;
					}
					password = Convert.ToBase64String(bytes);
				}
			}
		}

		private bool savePassword;
		public bool SavePassword
		{
			get
			{
				return savePassword;
			}
			set
			{
				savePassword = value;
			}
		}



		#endregion

	}
}
