using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// AES-256 in CBC mode with PKCS7 padding. The key is the SHA-256 of the GAME_AES_KEY setting's text;
// an encrypted value is base64 of the 16-byte IV followed by the cipher text. Without the setting
// nothing can be decrypted, and DecryptString answers an empty string, which its callers treat as a
// bad payload.
public static class AESEncryption
{
	public static readonly string Key = Environment.GetEnvironmentVariable("GAME_AES_KEY");

	public static string DecryptString(string cipherText)
	{
		try
		{
			return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(cipherText), Key));
		}
		catch (Exception e)
		{
			Debug.LogWarning("AES decryption failed: " + e.Message);
			return string.Empty;
		}
	}

	public static byte[] Encrypt(byte[] plain, string key)
	{
		using (Aes aes = Create(key))
		{
			aes.GenerateIV();
			byte[] cipher = aes.EncryptCbc(plain, aes.IV);
			byte[] result = new byte[aes.IV.Length + cipher.Length];
			Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
			Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
			return result;
		}
	}

	public static byte[] Decrypt(byte[] data, string key)
	{
		using (Aes aes = Create(key))
		{
			byte[] iv = new byte[16];
			Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
			return aes.DecryptCbc(new ReadOnlySpan<byte>(data, iv.Length, data.Length - iv.Length), iv);
		}
	}

	private static Aes Create(string key)
	{
		if (string.IsNullOrEmpty(key))
		{
			throw new CryptographicException("no key: the GAME_AES_KEY setting is not set");
		}
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
		return aes;
	}
}
