namespace SlideStudio
{
	#region DirectoryPickerResponse
	/// <summary>
	/// Response for Directory selection
	/// </summary>
	public enum DirectoryPickerResponse
	{
		/// <summary>
		/// OK clicked
		/// </summary>
		Ok,

		/// <summary>
		/// Cancel clicked
		/// </summary>
		Cancel
	};
	#endregion
}
