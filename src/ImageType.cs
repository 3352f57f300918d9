namespace SlideStudio
{
	#region ImageType
	/// <summary>
	/// enables you to tell if a image is a overview image or a detail image
	/// </summary>
	public enum ImageType
	{
		///<summary>is a overview image</summary>
		Thumbnail,
		///<summary>is a detail image</summary>
		Image
	}
	#endregion	
}
