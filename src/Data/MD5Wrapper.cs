/*
 * Hashes the UTF-8 bytes of the text with MD5 and returns 32 lowercase hex characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class MD5Wrapper
{
	public static string Md5Sum(string text) {
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
	}
}
