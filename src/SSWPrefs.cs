/*
 * Wraps PlayerPrefs so every key is stored under a per-app prefix, sswAppid followed by an
 * underscore; after Init("A"), SetInt("coin", 5) writes key "A_coin". Until Init has run, each
 * method logs an error through checkInit and does nothing more. Setters and deletes return early,
 * numeric getters return 0 and string getters return an empty string.
 */
using UnityEngine;

public class SSWPrefs{
	private static bool hasInited = false;
	/// <summary>
	/// This value works as the prefix only after Init replaces it, since before that checkInit
	/// refuses every call.
	/// </summary>
	public static string sswAppid="10000";
	
	public static void Init(string sswAppid)
	{
		SSWPrefs.sswAppid = sswAppid;
		hasInited = true;
	}
	
	private static bool checkInit()
	{
		if(!hasInited)
		{
			Debug.LogError("请先初始化随身玩id,在使用SSWPrefs之前先调用SSWPrefs.Init(\"sswappid\")");
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 向PlayPrefs中保存一个整数，key为sswAppid+"_"+key
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public static void SetInt(string key, int value)
	{
		if(!checkInit())
		{
			return;
		}
		PlayerPrefs.SetInt(sswAppid+"_"+key, value);
	}

	/// <summary>
	/// 向PlayPrefs中保存一个浮点数，key为sswAppid+"_"+key
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public static void SetFloat(string key, float value)
	{
		if(!checkInit())
		{
			return;
		}
		PlayerPrefs.SetFloat(sswAppid+"_"+key, value);
	}

	/// <summary>
	/// 向PlayPrefs中保存一个字符串，key为sswAppid+"_"+key
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public static void SetString(string key, string value)
	{
		if(!checkInit())
		{
			return;
		}
		PlayerPrefs.SetString(sswAppid+"_"+key, value);
	}

	/// <summary>
	/// 从PlayPrefs中读取整数，key是sswAppid+"_"+key
	/// </summary>
	/// <returns>int value.</returns>
	public static int GetInt(string key, int defaultValue)
	{
		if(!checkInit())
		{
			// Before Init this returns 0, not defaultValue.
			return 0;
		}
		return PlayerPrefs.GetInt(sswAppid+"_"+key, defaultValue);
	}
	
	public static int GetInt(string key)
	{
		if(!checkInit())
		{
			return 0;
		}
		// Without a default, PlayerPrefs gives 0 for a missing key.
		return PlayerPrefs.GetInt(sswAppid+"_"+key);
	}

	/// <summary>
	/// 从PlayPrefs中读取浮点数，key是sswAppid+"_"+key
	/// </summary>
	/// <returns>float value.</returns>
	/// <param name="key">Key.</param>
	public static float GetFloat(string key,float defaultValue)
	{
		if(!checkInit())
		{
			return 0;
		}
		return PlayerPrefs.GetFloat(sswAppid+"_"+key, defaultValue);
	}
	
	public static float GetFloat(string key)
	{
		if(!checkInit())
		{
			return 0;
		}
		// Without a default, PlayerPrefs gives 0 for a missing key.
		return PlayerPrefs.GetFloat(sswAppid+"_"+key);
	}

	/// <summary>
	/// 从PlayPrefs中读取字符串，key是sswAppid+"_"+key
	/// </summary>
	/// <returns>string value.</returns>
	/// <param name="key">Key.</param>
	public static string GetString(string key,string defaultValue)
	{
		if(!checkInit())
		{
			return string.Empty;
		}
		return PlayerPrefs.GetString(sswAppid+"_"+key, defaultValue);
	}
	
	public static string getString(string key)
	{
		if(!checkInit())
		{
			return string.Empty;
		}
		// Without a default, PlayerPrefs gives an empty string for a missing key.
		return PlayerPrefs.GetString(sswAppid+"_"+key);
	}

	/// <summary>
	/// 删除指定的key值，key是sswAppid+"_"+key.
	/// </summary>
	/// <param name="key">Key.</param>
	public static void DeleteKey(string key)
	{
		if(!checkInit())
		{
			return ;
		}
		PlayerPrefs.DeleteKey(sswAppid+"_"+key);
	}

	/// <summary>
	/// 删除所有存储key值.
	/// </summary>
	public static void DeleteAll()
	{
		if(!checkInit())
		{
			return ;
		}
		// Clears every PlayerPrefs key, including unprefixed ones such as the
		// PlayerPrefsController states, not only those under sswAppid.
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// 立即将内存中的数据写入文件
	/// 会影响游戏流畅度
	/// </summary>
	public static void Save()
	{
		if(!checkInit())
		{
			return ;
		}
		PlayerPrefs.Save();
	}
}
