using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES of UTF-8 text, Base64 out and in. The key and IV are made from the key text, so the same
/// text and key always give the same line; the table and save files are read back this way.
/// </summary>
public static class CryptUtil
{
	static Aes Create(string key)
	{
		Aes aes = Aes.Create();
		byte[] keyBytes = Encoding.UTF8.GetBytes(key);
		aes.Key = SHA256.HashData(keyBytes);
		aes.IV = MD5.HashData(keyBytes);
		return aes;
	}

	public static string AESEncryptString(string text, string key)
	{
		using (Aes aes = Create(key))
		{
			byte[] plain = Encoding.UTF8.GetBytes(text);
			return Convert.ToBase64String(aes.EncryptCbc(plain, aes.IV));
		}
	}

	public static string AESDecryptString(string text, string key)
	{
		using (Aes aes = Create(key))
		{
			byte[] cipher = Convert.FromBase64String(text);
			return Encoding.UTF8.GetString(aes.DecryptCbc(cipher, aes.IV));
		}
	}
}
