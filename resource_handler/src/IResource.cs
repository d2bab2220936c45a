namespace resource_handler
{
	/// <summary>
	/// Representation of the IResource interface.
	/// This interface handles the resource gahtering from the 
	/// resource store.
	/// </summary>
	public interface IResource
	{
		/// <summary>
		/// This method gets the stream object for the key
		/// that is being searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The stream object for the key that is being searched for</returns>
		object GetObject(string sFieldId);
	
		
		/// <summary>
		/// Returns the string value for the key that is being searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The value for the key that is being searched for</returns>
		string GetString (string sFieldId );
		
		
		/// <summary>
		/// This method returns the control width for the key
		/// that is searched for
		/// </summary>
		/// <param name="sFieldId">The key being searched for</param>
		/// <returns>The control width for the key that is being searched for</returns>
		string GetControlWidth(string sFieldId);
		
		
		/// <summary>
		/// This method returns the control height for the key
		/// that is being searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The control height for the key</returns>
		string GetControlHeight(string sFieldId);
		
		
		/// <summary>
		/// Returns the Label width for the key that is being searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The label width for the key that is being searched for</returns>
		string GetLabelWidth(string sFieldId);
		
		
		/// <summary>
		/// This function gets the label height for the key that is being searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The label height for the key that is being searched for</returns>
		string GetLabelHeight(string sFieldId);
		
		
		/// <summary>
		/// This function gets the spacer for the key that is being searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The spacer value</returns>
		string GetSpacer(string sFieldId);
		
		
		/// <summary>
		/// This function gets the tooltip value required for the key that is being
		/// searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>Returns the tooltip for the key that is being searched for</returns>
		string GetToolTip(string sFieldId);
		
	}
}
