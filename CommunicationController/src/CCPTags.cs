namespace constants
{
	/// <summary>
	/// Representation of the codeplug tags shared by the controllers.
	/// </summary>
	public class CCPTags
	{
		/// <summary>
		/// The progress callback, given the progress value to show.
		/// </summary>
		public delegate void SetProgressBar(int iProgress);
	}//end of class
}//end of namespace
