using System;
using System.Text;
using UnityEngine;

// Encrypts the cached config files with AESEncryption's scheme. Without a key, Encrypt answers null
// (so nothing is cached) and Decrypt an empty string.
public class RijndaleEnc
{
	public byte[] Encrypt(string plainText, string key)
	{
		try
		{
			return AESEncryption.Encrypt(Encoding.UTF8.GetBytes(plainText), key);
		}
		catch (Exception e)
		{
			Debug.LogWarning("Encryption failed: " + e.Message);
			return null;
		}
	}

	public string Decrypt(byte[] data, string key)
	{
		try
		{
			return Encoding.UTF8.GetString(AESEncryption.Decrypt(data, key));
		}
		catch (Exception e)
		{
			Debug.LogWarning("Decryption failed: " + e.Message);
			return string.Empty;
		}
	}
}
