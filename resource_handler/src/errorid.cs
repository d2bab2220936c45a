namespace custom_exception
{
	/// <summary>
	/// The error ids that the resource handler reports, cast to ulong.
	/// </summary>
	public enum errorid
	{
		/// <summary>The resource file could not be found, decrypted or read</summary>
		RES_COULD_NOT_LOAD_FILE = 1,
		/// <summary>No data could be had for the key that was searched for</summary>
		RES_NO_DATA_FOUND
	};
}
