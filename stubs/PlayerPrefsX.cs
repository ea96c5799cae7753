// Stand-in for the PlayerPrefsX helper: booleans and int arrays kept in PlayerPrefs.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string k, bool d = false)
	{
		return PlayerPrefs.GetInt(k, d ? 1 : 0) == 1;
	}

	public static void SetBool(string k, bool v)
	{
		PlayerPrefs.SetInt(k, v ? 1 : 0);
	}

	public static int[] GetIntArray(string k)
	{
		return PlayerPrefs.GetString(k, string.Empty).Split(',').Where(it => it.Length > 0).Select(int.Parse).ToArray();
	}

	public static void SetIntArray(string k, int[] v)
	{
		PlayerPrefs.SetString(k, string.Join(",", v));
	}
}
