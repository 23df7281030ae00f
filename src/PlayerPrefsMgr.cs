/*
 * Typed wrapper over PlayerPrefs whose keys are the names of PrefsKey members. Code that calls
 * PlayerPrefs directly with PrefsKey.X.ToString(), as GameDataMgr does, reaches the same entries.
 */
using UnityEngine;

public class PlayerPrefsMgr {

    public void SetPrefs(PrefsKey key, int value = 0)
    {
        PlayerPrefs.SetInt(key.ToString(), value);
    }

    public void SetPrefs(PrefsKey key, float value = 0f)
    {
        PlayerPrefs.SetFloat(key.ToString(), value);
    }
    public void SetPrefs(PrefsKey key,string value="")
    {
        PlayerPrefs.SetString(key.ToString(),value);
    }

    public int GetPrefsInt(PrefsKey key,int defaultNum = 0)
    {
        return PlayerPrefs.GetInt(key.ToString(),defaultNum);
    }
    public float GetPrefsFloat(PrefsKey key, float defaultNum = 0f)
    {
        return PlayerPrefs.GetFloat(key.ToString(), defaultNum);
    }
    public string GetPrefsString(PrefsKey key,string defaultNum="")
    {
        return PlayerPrefs.GetString(key.ToString(),defaultNum);
    }

    public void DeletePrefs(PrefsKey key)
    {
        PlayerPrefs.DeleteKey(key.ToString());
    }

    /// <summary>
    /// Clears every PlayerPrefs entry, including those written under literal keys rather than
    /// PrefsKey names.
    /// </summary>
    public void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
