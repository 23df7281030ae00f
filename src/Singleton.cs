/*
 * Central MonoBehaviour that publishes itself as Singleton.Instance and owns the game's managers.
 * Awake runs startup: subsystem Init calls, background music, the gameplay view, the once-a-day
 * login count, ad setup and ad event subscriptions. Each manager property creates its object on
 * first access, either as a plain object or as a component on a new GameObject. Banners are
 * requested on a timer and shown only when an SDK reply carries the latest request time.
 */
using UnityEngine;

public class Singleton : MonoBehaviour
{
    private static Singleton instance = null;
    public static Singleton Instance
    {
        get
        {
            return instance;
        }
        set
        {
            instance = value;
        }
    }

    private void Awake()
    {
        // Instance is assigned before anything else because GameDataMgr and other callers reach
        // the managers through Singleton.Instance. A later instance's Awake would overwrite it.
        Instance = this;
        Application.targetFrameRate = 100;

        m_GSdk.Init();
        TableMgr.Instance.Init();
        m_TimeUtil.Init();
        m_MusicMgr.Init();
        m_GameMgr.Init();

        instance.m_MusicMgr.PlayerBgMusic("bg2");

        instance.m_UIMgr.Show(ViewName.GamePlay, new GamePlayerView());

        // IsLogin is false on the first start of a local calendar day, so m_LoginDays rises once
        // per day and SetLogin marks that day.
        if (!instance.m_GameDataMgr.IsLogin())
        {
            instance.m_GameDataMgr.m_LoginDays++;
            instance.m_GameDataMgr.SetLogin();
        }

        InitAds();

        instance.m_EventMgr.AddEvent(EventName.AdMoiveEnd, AdMoiveEndCallBack);
        instance.m_EventMgr.AddEvent(EventName.AdRequestCallBack, AdRequestCallBack);


        instance.m_GSdk.MyEvent("GameAction","GameAction");
    }

    public void InitAds()
    {
        if (!instance.m_GameDataMgr.m_IsNoAds && instance.m_GameDataMgr.m_IsGdpr)
        {
            // launchTimer is set only when ads are not removed and consent is given; otherwise it
            // stays -1.
            launchTimer = TimeUtil.GetNowTimeFrom1970();
        }

        // InvokeRepeating finds the method by its string name, so "InitBlanner" must match the
        // method below exactly. The first call comes after one second.
        if (!m_GameDataMgr.m_IsNoAds)
        {
            //加载Banner
            InvokeRepeating("InitBlanner", 1.0f, GameDefine.bannerRepeatTime);
        }
    }

    public void InitLaunch()
    {
        if (!instance.m_GameDataMgr.m_IsNoAds)
        {
            launchTimer = TimeUtil.GetNowTimeFrom1970();
        }
    }

    private void AdMoiveEndCallBack(int id, object param)
    {
    }

    /// <summary>
    /// Parses the SDK's JSON reply and displays a banner only when adReqTime equals the latest
    /// bannerTimer, so replies to older banner requests are ignored.
    /// </summary>
    private void AdRequestCallBack(int id, object param)
    {
        string str = param as string;
        AdsitData adsitData = JsonUtility.FromJson<AdsitData>(str);
        if (adsitData != null)
        {
            if (adsitData.adSite == "Launch" && adsitData.adReqTime == launchTimer)
            {
            }

            if (adsitData.adSite == "Banner" && adsitData.adReqTime == bannerTimer)
            {
                m_GSdk.DisplayAd("Banner", bannerTimer);
            }
        }
    }
    /// <summary>
    /// Time stamps of the latest launch and banner requests, where -1 means no request has been
    /// made yet.
    /// </summary>
    long launchTimer = -1;
    long bannerTimer = -1;

    /// <summary>
    /// Runs every bannerRepeatTime seconds and checks the no-ads and consent flags again on each
    /// call, so consent given later lets banners start without restarting the timer. The new
    /// bannerTimer tags the request that AdRequestCallBack later matches.
    /// </summary>
    void  InitBlanner()
    {
        Debug.Log("InitBanner");
        if (instance.m_GameDataMgr.m_IsNoAds || !instance.m_GameDataMgr.m_IsGdpr)
            return;

        bannerTimer = TimeUtil.GetNowTimeFrom1970();
        if (m_GSdk.AdAvailable("Banner", bannerTimer))
        {
            m_GSdk.DisplayAd("Banner", bannerTimer);
        }
    }


    private EventMgr eventMgr;
    public EventMgr m_EventMgr
    {
        get
        {
            if (eventMgr == null)
            {
                eventMgr = new EventMgr();
            }
            return eventMgr;
        }
    }

    private PlayerPrefsMgr playerPrefsMgr;
    public PlayerPrefsMgr m_PlayerPrefsMgr
    {
        get
        {
            if (playerPrefsMgr == null)
            {
                playerPrefsMgr = new PlayerPrefsMgr();
            }

            return playerPrefsMgr;
        }
    }

    private UIManager uiMgr;
    public UIManager m_UIMgr
    {
        get
        {
            if (uiMgr == null)
            {
                uiMgr = new UIManager();
                uiMgr.Init();
            }
            return uiMgr;
        }
    }

    private GameDataMgr gameDataMgr;
    public GameDataMgr m_GameDataMgr
    {
        get
        {
            if (gameDataMgr == null)
            {
                gameDataMgr = new GameDataMgr();
            }
            return gameDataMgr;
        }
    }

    private MusicMgr musicMgr;
    public MusicMgr m_MusicMgr
    {
        get
        {
            if (musicMgr == null)
            {
                GameObject obj = new GameObject("MusicMgr");
                obj.transform.parent = transform;
                musicMgr = obj.AddComponent<MusicMgr>();
            }
            return musicMgr;
        }
    }

    private GSdk sdk;
    public GSdk m_GSdk
    {
        get
        {
            if (sdk == null)
            {
                GameObject obj = new GameObject("GSdk");
                obj.transform.parent = transform;
                sdk = obj.AddComponent<GSdk>();
            }
            return sdk;
        }
    }

    private AndroidMoble androidMoble;
    public AndroidMoble m_AndroidMoble
    {
        get
        {
            if (androidMoble == null)
            {
                GameObject obj = new GameObject("AndroidMoble");
                obj.transform.parent = transform;
                androidMoble = obj.AddComponent<AndroidMoble>();
            }
            return androidMoble;
        }
    }

    GameLanguage gameLanguage;
    public GameLanguage m_GameLanguage
    {
        get
        {
            if (gameLanguage == null)
            {
                gameLanguage = new GameLanguage();
            }

            return gameLanguage;
        }
    }

    private TimeUtil timeUtil;
    public TimeUtil m_TimeUtil
    {
        get
        {
            if (timeUtil == null)
            {
                var go = new GameObject("TimeUti");
                go.transform.parent = transform;
                timeUtil = go.AddComponent<TimeUtil>();
            }

            return timeUtil;
        }
    }

    GameMgr gameMgr;
    public GameMgr m_GameMgr
    {
        get
        {
            if (gameMgr == null)
            {
                // Unlike the other component managers, GameMgr's GameObject is not parented under
                // this object.
                var go = new GameObject("GameMgr");
                gameMgr = go.AddComponent<GameMgr>();
            }

            return gameMgr;
        }
    }


    private void OnApplicationFocus(bool focus)
    {
    } 

    private void OnApplicationQuit()
    {
    }

}
