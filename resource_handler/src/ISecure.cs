namespace secure
{
	/// <summary>
	/// Representation of the ISecure interface.
	/// This interface encrypts and decrypts the resource files.
	/// </summary>
	public interface ISecure
	{
		/// <summary>
		/// Decrypts a file into its text
		/// </summary>
		/// <param name="sFileName">The encrypted file</param>
		/// <param name="sContent">Set to the text of the file</param>
		/// <param name="key">The key bytes that the file was encrypted with</param>
		/// <param name="iv">The IV bytes that the file was encrypted with</param>
		void DecryptFile(string sFileName, ref string sContent, byte[] key, byte[] iv);


		/// <summary>
		/// Encrypts a text into a file
		/// </summary>
		/// <param name="sFileName">The file to write</param>
		/// <param name="sContent">The text to encrypt</param>
		/// <param name="key">The key bytes</param>
		/// <param name="iv">The IV bytes</param>
		void EncryptFile(string sFileName, string sContent, byte[] key, byte[] iv);
	}
}
