/*
 * Encrypts and decrypts strings with DES in ECB mode under one fixed key built from a static
 * string, so Decrypt only recovers text that Encrypt produced with the same key. Encrypt writes
 * the text through a CryptoStream into memory and returns Base64, while Decrypt decodes the
 * Base64, decrypts it and reads the text back. Both throw on null or empty input.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

public class Encryption
{
	public Encryption ()
	{
	}
	
	#region	Encryption Algorithm
	
	/// <summary>
	/// DES takes an 8-byte key; this string gives 8 ASCII bytes, and a string of any other length
	/// would make CreateEncryptor and CreateDecryptor throw.
	/// </summary>
	private static string strKey="CHANGEME";
	private static byte[] keyBytes = Encoding.ASCII.GetBytes (strKey);
	
	//Symmetric Key Encryption
	public static string Encrypt (string originalString)
	{

		if (String.IsNullOrEmpty (originalString)) {
			throw new ArgumentNullException ("The string which needs to be encrypted can not be null.");
		}
		DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider ();
		cryptoProvider.Mode=CipherMode.ECB;
		MemoryStream memoryStream = new MemoryStream ();
		CryptoStream cryptoStream = new CryptoStream (memoryStream, cryptoProvider.CreateEncryptor(keyBytes,keyBytes), CryptoStreamMode.Write);

		StreamWriter writer = new StreamWriter (cryptoStream);
		writer.Write (originalString);
		// Flushing the writer first pushes its buffered characters into the cipher, and
		// FlushFinalBlock then pads and writes the last block.
		writer.Flush ();
		cryptoStream.FlushFinalBlock ();
		writer.Flush ();
		// GetBuffer returns the whole backing array, which can be longer than the data, so only
		// Length bytes are encoded.
		return Convert.ToBase64String (memoryStream.GetBuffer (), 0, (int)memoryStream.Length);
		
	}
	
	
	//Symmetric Key Decryption
	public static string Decrypt (string cryptedString)
	{
		if (String.IsNullOrEmpty (cryptedString)) {
			throw new ArgumentNullException ("The string which needs to be decrypted can not be null.");
		}
		DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider ();
		cryptoProvider.Mode=CipherMode.ECB;
		MemoryStream memoryStream = new MemoryStream (Convert.FromBase64String (cryptedString));
		CryptoStream cryptoStream = new CryptoStream (memoryStream, cryptoProvider.CreateDecryptor(keyBytes,keyBytes), CryptoStreamMode.Read);
		StreamReader reader = new StreamReader (cryptoStream);
		return reader.ReadToEnd ();
	}
	
	#endregion
}
