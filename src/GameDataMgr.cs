/*
 * Keeps the player's saved values (coins, hearts, best score and distance, play count, levels,
 * audio, vibration, consent and ad-removal flags, login days) as properties that read PlayerPrefs
 * on demand and write straight back on set. Most storage goes through
 * Singleton.Instance.m_PlayerPrefsMgr, so the Singleton's Awake must have assigned Instance before
 * any property is touched. Two once-a-day checks each store today's JSON date as a "last date"
 * string and also as a flag key of its own: one pair for the no-ads reward and one for login.
 */
using UnityEngine;
using System;
public class GameDataMgr {
    /// <summary>
    /// 财富
    /// </summary>
    #region 数值定义
    private long coin;
    /// <summary>
    /// The getter loads coins into coin lazily, and the setter saves them and notifies listeners.
    /// Because 0 also means "not loaded yet", a balance of exactly 0 is read from storage again on
    /// every get.
    /// </summary>
    public long m_Coin
    {
        get
        {
            if (coin == 0)
            {
                // Coins are stored as text because PlayerPrefs has no 64-bit integer type, and the
                // default "0" covers a first launch. long.Parse throws FormatException if the
                // stored text is not a whole number.
                string c = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsString(PrefsKey.Coin, "0");
                coin = long.Parse(c);
            }
            return coin;
        }
        set
        {
            // Setting the current value returns early, so nothing is saved and no UpdateCoin event
            // is raised.
            if(coin == value)
            {
                return;
            }
            coin = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.Coin, coin.ToString());
            // The event is raised after the save, so listeners that read m_Coin see the new
            // balance.
            Singleton.Instance.m_EventMgr.DisEvent(EventName.UpdateCoin, null);
        }
    }

    private int heartNum;
    /// <summary>
    /// Uses the same lazy-load pattern as m_Coin, but the setter has no equality check and writes
    /// on every assignment.
    /// </summary>
    public int m_HeartNUm
    {
        get
        {
            if (heartNum == 0)
            {
                heartNum = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.HeartNum);
            }
            return heartNum;
        }
        set
        {
            heartNum = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.HeartNum, heartNum);
        }
    }


    private int highScore;
    /// <summary>
    /// Unchanged values are skipped, and unlike m_Coin no event is raised when the value changes.
    /// </summary>
    public int m_HighScore
    {
        get
        {
            if (highScore == 0)
            {
                highScore = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.HighScore);
            }

            return highScore;
        }
        set
        {
            if (highScore == value)
            {
                return;
            }
            highScore = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.HighScore, highScore);
        }
    }

    private float highDistance;
    public float m_HighDistance
    {
        get
        {
            if (highDistance == 0)
            {
                // This value goes through the float overloads of PlayerPrefsMgr, so it is stored
                // as a float entry.
                highDistance = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsFloat(PrefsKey.HighDistance);
            }
            return highDistance;
        }
        set
        {
            highDistance = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.HighDistance, highDistance);
        }
    }

    private int gameTimes;
    public int m_GameTimes
    {
        get
        {
            if(gameTimes == 0)
            {
                gameTimes = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.GameTimes);
            }
            return gameTimes;
        }
        set
        {
            gameTimes = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.GameTimes, gameTimes);
        }
    }

    private int actionLevel;
    public int m_ActionLevel
    {
        get
        {
            if (actionLevel == 0)
            {
                // A missing entry defaults to 1, so a fresh player starts at level 1.
                actionLevel = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.ActionLevel, 1);
            }
            return actionLevel;
        }
        set
        {
            actionLevel = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.ActionLevel, actionLevel);
        }
    }

    private int curActionLevel;
    public int m_CurActionLevel
    {
        get
        {
            if (curActionLevel == 0)
            {
                // Reads and writes PlayerPrefs directly under a literal string key instead of a
                // PrefsKey name; a missing entry defaults to 1.
                curActionLevel = PlayerPrefs.GetInt("curActionLevel", 1);
            }
            return curActionLevel;
        }
        set
        {
            curActionLevel = value;
            PlayerPrefs.SetInt("curActionLevel", curActionLevel);
        }
    }

    private bool musicOpen = true;
    public bool m_MusicOpen
    {
        get
        {
            // Storage is read on every get, so the field only holds the last value read. A missing
            // entry counts as on (1), and any stored number other than 1 counts as off.
            musicOpen = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.Music, 1)==1?true:false;
            return musicOpen;
        }
        set
        {
            musicOpen = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.Music, musicOpen?1:0);
            // Only the music setter raises an event; the sound, vibration, consent and no-ads
            // setters below save without notifying anyone.
            Singleton.Instance.m_EventMgr.DisEvent(EventName.MusicUpdate, null);
        }
    }


    private bool soundOpen = true;
    public bool m_SoundOpen
    {
        get
        {
            soundOpen = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.Sound, 1) == 1 ? true : false;
            return soundOpen;
        }
        set
        {
            soundOpen = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.Sound, soundOpen? 1 : 0);
        }
    }
    private bool mobleOpen = true;
    public bool m_MobleOpen
    {
        get
        {
            // Vibration defaults to off (0) when nothing is stored, unlike music and sound.
            mobleOpen = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.MobelShake,0) == 1 ? true : false;
            return mobleOpen;
        }
        set
        {
            mobleOpen = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.MobelShake, mobleOpen ? 1 : 0);
        }
    }
    private bool isGdpr;

    public bool m_IsGdpr
    {
        get
        {
            // Consent defaults to false, and Singleton checks it together with m_IsNoAds before
            // starting launch and banner ads.
            isGdpr = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.IsGdpr,0)==1?true:false;
            return isGdpr;
        }
        set
        {
            isGdpr = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.IsGdpr, isGdpr==true?1:0);
        }
    }
    private bool isNoAds;

    public bool m_IsNoAds
    {
        get
        {
            isNoAds = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.IsNoAds,0)==1?true:false;
            return isNoAds;
        }
        set
        {
            isNoAds = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.IsNoAds, isNoAds==true?1:0);
        }
    }


    /// <summary>
    /// Answers whether today's no-ads reward is already taken, returning true at once when ads are
    /// not removed. Otherwise a flag under today's JSON date key gives true, and an empty saved
    /// date gives false. A saved date is turned into midnight of that day and compared with now.
    /// </summary>
    public bool IsGetNoAdsReward()
    {
        if (!m_IsNoAds)
        {
            return true;
        }

        DateTime time = DateTime.Now;
        TimeData timeData = new TimeData() { Year = time.Year, Mouth = time.Month, Day = time.Day };
        string timeStr = JsonUtility.ToJson(timeData);

        if (PlayerPrefs.GetInt(timeStr, 0) == 1)
        {
            return true;
        }

        string str = PlayerPrefs.GetString(PrefsKey.NoAdsRewardData.ToString(), string.Empty);
        if (String.IsNullOrEmpty(str))
        {
            return false;
        }
        else
        {
            TimeData oldTimeDate = JsonUtility.FromJson<TimeData>(str);
            DateTime oldTime = new DateTime(oldTimeDate.Year, oldTimeDate.Mouth, oldTimeDate.Day);
            // Now is later than that midnight whenever the saved day is today or earlier, which
            // gives false; only a saved day after today gives true. Example: the saved day is D
            // and it is 09:00 on D, so now is nine hours of ticks past D 00:00 and the result is
            // false.
            if (time.Ticks > oldTime.Ticks)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Marks the reward as taken by saving today's JSON date as the last date and setting a flag
    /// keyed by that same text, which IsGetNoAdsReward checks first.
    /// </summary>
    public void GetNoAdsReward()
    {
        DateTime time = DateTime.Now;
        TimeData timeData = new TimeData() { Year = time.Year, Mouth = time.Month, Day = time.Day };
        string timeStr = JsonUtility.ToJson(timeData);

        PlayerPrefs.SetString(PrefsKey.NoAdsRewardData.ToString(), timeStr);
        PlayerPrefs.SetInt(timeStr, 1);
    }

    private int loginDays;

    public int m_LoginDays
    {
        get
        {
            if(loginDays == 0)
            {
                loginDays = Singleton.Instance.m_PlayerPrefsMgr.GetPrefsInt(PrefsKey.loginDays, 0);
            }
            return loginDays;
        }
        set
        {   
            loginDays = value;
            Singleton.Instance.m_PlayerPrefsMgr.SetPrefs(PrefsKey.loginDays,loginDays);
        }
    }


    /// <summary>
    /// Runs the same date check as IsGetNoAdsReward without the ad-removal shortcut. The "Login-"
    /// prefix keeps the flag key apart from the reward's per-day key, and the saved date lives
    /// under PrefsKey.LoginData.
    /// </summary>
    public bool IsLogin()
    {
        DateTime time = DateTime.Now;
        TimeData timeData = new TimeData() { Year = time.Year, Mouth = time.Month, Day = time.Day };
        string timeStr = JsonUtility.ToJson(timeData);

        if (PlayerPrefs.GetInt("Login-"+timeStr, 0) == 1)
        {
            return true;
        }

        string str = PlayerPrefs.GetString(PrefsKey.LoginData.ToString(), string.Empty);
        if (String.IsNullOrEmpty(str))
        {
            return false;
        }
        else
        {
            TimeData oldTimeDate = JsonUtility.FromJson<TimeData>(str);
            DateTime oldTime = new DateTime(oldTimeDate.Year, oldTimeDate.Mouth, oldTimeDate.Day);
            if (time.Ticks > oldTime.Ticks)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Singleton.Awake calls this right after adding one to m_LoginDays whenever IsLogin is false,
    /// so days are counted once per local calendar day.
    /// </summary>
    public void SetLogin()
    {
        DateTime time = DateTime.Now;
        TimeData timeData = new TimeData() { Year = time.Year, Mouth = time.Month, Day = time.Day };
        string timeStr = JsonUtility.ToJson(timeData);

        PlayerPrefs.SetString(PrefsKey.LoginData.ToString(), timeStr);
        PlayerPrefs.SetInt("Login-" + timeStr, 1);
    }
    #endregion
}
