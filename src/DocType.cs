namespace SlideStudio
{
	#region DocType
	/// <summary>
	/// enables you to tell what the GDF is build for
	/// </summary>
	public enum DocType
	{
		///<summary>SlideStudioGallery</summary>
		SSG,
		///<summary>SlideStudioProject</summary>
		SSP,
		///<summary>SlideStudioTemplate</summary>
		SST
	}
	#endregion
}
