/*
 * Declares the Shell call SHGetFileInfo and the struct it fills in, used to fetch a file's icon or
 * display data.
 */
using System;
using System.Runtime.InteropServices;
namespace SlideStudio
{
	/// <summary>
	/// The file information that SHGetFileInfo fills in.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct SHFILEINFO
	{
		public IntPtr hIcon;
		public int iIcon;
		public uint dwAttributes;
		/// <summary>
		/// The 260- and 80-character inline buffers match the native struct layout.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
		public string szTypeName;
	}

	class Win32
	{
		/// <summary>
		/// SHGFI_ICON asks for hIcon; OR it with SHGFI_LARGEICON or SHGFI_SMALLICON to choose the
		/// size.
		/// </summary>
		public const uint SHGFI_ICON = 0x100;
		public const uint SHGFI_LARGEICON = 0x0;
		public const uint SHGFI_SMALLICON = 0x1;

		[DllImport("shell32.dll")]
		public static extern IntPtr SHGetFileInfo( 
			string pszPath,
			uint dwFileAttributes,
			ref SHFILEINFO psfi,
			uint cbSizeFileInfo,
			uint uFlags);
	}
}
