using System;
using System.Globalization;
using Prime31;

/// <summary>
/// Saved values, all kept in P31Prefs; an unset key reads 0 or "".
/// </summary>
public class SaveManager : Manager
{
	public void SaveData(string key, int value)
	{
		P31Prefs.setInt(key, value);
	}

	public int GetSaveData(string key)
	{
		return P31Prefs.getInt(key);
	}

	public void SaveDataDouble(string key, double value)
	{
		P31Prefs.setString(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	public double GetSaveDataDouble(string key)
	{
		string value = P31Prefs.getString(key);

		if (value == "")
		{
			return 0;
		}
		return double.Parse(value, CultureInfo.InvariantCulture);
	}

	public void SaveDataString(string key, string value)
	{
		P31Prefs.setString(key, value);
	}

	public string GetSaveDataString(string key)
	{
		return P31Prefs.getString(key);
	}

	/// <summary>
	/// Seconds since 1970 of the last save; 0 before the first.
	/// </summary>
	public double GetLastSaveTime()
	{
		return GetSaveDataDouble("LastSaveTime");
	}

	public void ManualSave()
	{
		SaveDataDouble("LastSaveTime", DateTimeOffset.UtcNow.ToUnixTimeSeconds());
	}
}
