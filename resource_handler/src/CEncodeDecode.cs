using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace secure
{
	/// <summary>
	/// Representation of the CEncodeDecode: AES (CBC, PKCS7) over the UTF-8 text of a file.
	/// The AES key is the SHA-256 of the key bytes and the IV the MD5 of the IV bytes, so
	/// every byte of both counts.
	/// </summary>
	public class CEncodeDecode : ISecure
	{
		/// <summary>
		/// Decrypts a file into its text
		/// </summary>
		/// <param name="sFileName">The encrypted file</param>
		/// <param name="sContent">Set to the text of the file</param>
		/// <param name="key">The key bytes that the file was encrypted with</param>
		/// <param name="iv">The IV bytes that the file was encrypted with</param>
		public void DecryptFile(string sFileName, ref string sContent, byte[] key, byte[] iv)
		{
			byte[] abFile = File.ReadAllBytes(sFileName);
			using (ICryptoTransform decryptor = CreateAes(key, iv).CreateDecryptor())
			{
				sContent = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(abFile, 0, abFile.Length));
			}
		}//end of DecryptFile


		/// <summary>
		/// Encrypts a text into a file
		/// </summary>
		/// <param name="sFileName">The file to write</param>
		/// <param name="sContent">The text to encrypt</param>
		/// <param name="key">The key bytes</param>
		/// <param name="iv">The IV bytes</param>
		public void EncryptFile(string sFileName, string sContent, byte[] key, byte[] iv)
		{
			byte[] abText = Encoding.UTF8.GetBytes(sContent);
			using (ICryptoTransform encryptor = CreateAes(key, iv).CreateEncryptor())
			{
				File.WriteAllBytes(sFileName, encryptor.TransformFinalBlock(abText, 0, abText.Length));
			}
		}//end of EncryptFile


		/// <summary>
		/// Makes the AES cipher for the key and IV bytes
		/// </summary>
		private static Aes CreateAes(byte[] key, byte[] iv)
		{
			Aes aes = Aes.Create();
			aes.Mode	= CipherMode.CBC;
			aes.Padding	= PaddingMode.PKCS7;
			aes.Key		= SHA256.Create().ComputeHash(key);
			aes.IV		= MD5.Create().ComputeHash(iv);
			return aes;
		}//end of CreateAes
	}//end of class
}//end of namespace
