// Stand-in for the outside EncryptedPlayerPrefs script, written from its callers (DEF.SAVE and
// LOAD_DATA): each value is kept in PlayerPrefs beside a check made from the value and the keys,
// and a value whose check fails reads as the default, so a value changed outside the game is not
// taken.
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static string[] keys;

	static string Check(string key, string value)
	{
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(string.Join("|", keys) + "|" + key + "|" + value));
		return System.Convert.ToHexString(hash, 0, 8);
	}

	public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.SetString(key + "_check", Check(key, value));
	}

	public static string GetString(string key)
	{
		string value = PlayerPrefs.GetString(key);
		return PlayerPrefs.GetString(key + "_check") == Check(key, value) ? value : "";
	}

	public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

	public static int GetInt(string key)
	{
		int.TryParse(GetString(key), out int value);
		return value;
	}
}
