using System;

namespace SlideStudio
{
	#region RenameMethod
	///<summary>
	/// This enum is used to define how images will be renamed.
	/// GUID: Images will be renamed to globally unique identifiers.
	/// NUMBER: Images will be renamed to numbers (starting from above the already existing ones).
	/// ORIGINALNAME: Images will keep their original names.
	/// </summary>
	public enum RenameMethod
	{
		/// <summary>Use GUID (globally unique identifier) as &lt;filename&gt; - ensures unique image names</summary>
		Guid,
		/// <summary>Use numbers as &lt;filename&gt;, starting from above the ones already existing (e.g. IMG000001.jpg)</summary>
		Number,
		/// <summary>Use the images filename as &lt;filename&gt; - keeps original image names</summary>
		OriginalName
	};
	#endregion
}
