/*
 * Encrypt uses the random IV of a new Aes instance and writes it before the PKCS7-padded CBC
 * output, so the same text and pass encrypt differently each time. Decrypt reads the first 16
 * bytes back as that IV.
 */
using System;
using System.Security.Cryptography;
using System.Text;

// AES-256-CBC, key = SHA-256 of the pass; text = Base64(IV + cipher). Undecodable text decrypts to "" (invalid data).
public static class AES
{
	public static string Encrypt(string data, string pass) {
		using (Aes aes = Create(pass)) {
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(data), aes.IV);
			byte[] result = new byte[aes.IV.Length + cipher.Length];
			aes.IV.CopyTo(result, 0);
			cipher.CopyTo(result, aes.IV.Length);
			return Convert.ToBase64String(result);
		}
	}

	public static string Decrypt(string data, string pass) {
		try {
			byte[] bytes = Convert.FromBase64String(data);
			using (Aes aes = Create(pass))
				return Encoding.UTF8.GetString(aes.DecryptCbc(bytes.AsSpan(16), bytes.AsSpan(0, 16)));
		} catch (Exception) {
			// Bad Base64, input shorter than 16 bytes, or a padding failure all end here.
			return string.Empty;
		}
	}

	private static Aes Create(string pass) {
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(pass));
		return aes;
	}
}
