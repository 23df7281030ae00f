/*
 * Enumerations shared across the game: bricks, bullets, items, camera modes, game states, input
 * positions, languages, upgrades, views, event ids and preference keys. Some members have explicit
 * values, so their numbers stay fixed if members are reordered.
 */
using UnityEngine;

public enum BrickType{
    Normal,
    Red,
    Black,
    Green
}

public enum BulletType
{
    Normal,
    Scattering,
    Follow
}

public enum CameraMoveType
{
    Stay,
    Follow,
    End
}

public enum CoinColor
{
    Yellow=1,
    Green=2,
    Blue=5,
    Purpl=10,
    Red=20,
}

public enum EventName
{
    UpdateCoin = 10001,
    UpdateGameScore = 10002,
    UpdateGameCoin = 10003,
    UpdateLanguage = 10004,
    MusicUpdate = 10005,
    /// <summary>
    /// With no value of its own, MoveX continues from MusicUpdate, so it is 10006, MoveY is 10007,
    /// and each later member adds one more.
    /// </summary>
    MoveX,
    MoveY,
    Up,
    Down,
    Left,
    Right,    
    InputDrag,
    InputClick,
    UpdateGameArray,
    UpdateBreakNum,
    UpdateMiss,
    ResetGameUI,
    AdMoiveEnd,
    AdClose,
    AdClick,
    AdImpressed,
    AdRequestCallBack,
}

public enum GameState
{
    Begin,
    Ready,
    Wait,
    Gaming,
    Relive,
    Pause,
    Result,
}


public enum InputPos
{
    /// <summary>
    /// None is set to 100 so that it stays clear of the 0 to 3 range used by the four positions.
    /// </summary>
    None =100,
    Left=0,
    MidLeft=1,
    MidRight=2,
    Right=3
}

public enum ItemType
{
    None=0,
    Suction,
    Scattering,
    Follow,
    Wingman,
    Ice,
    Bomb,
    ChangeOne,
    Small,
    Speed,
    Power,
    Coin,
    Invincible,
    BlackHole,
    BanishBullet,
}

public enum Language
{
    None,
    En,
    Cn,
    NL,
    FR ,
    DE,
    IT,
    ML,
    PT,
    XB,
    TW,

}

public enum PrefsKey
{
    Uid = 10000,
    Sex = 10001,
    UserName = 10002,

    Coin = 10003,
    GameTimes = 10004,

    SpeedLevel = 10005,
    PowerLevel=10006,
    CoinLevel=10007,
    OffLineLevel=10008,
    TimeLevel=10010,

    /// <summary>
    /// ActionLevel is written after TimeLevel but is 10009, so every key in this group still has
    /// its own number.
    /// </summary>
    ActionLevel = 10009,

    HeartNum = 10011,
    loginDays = 10012,
    SingleScore = 10013,

    PlayAction=10014,
    Skin=10015,
    Weapon=10016,

    HighScore = 20000,
    HighDistance = 20001,
    SeasonId = 20002,
    CarId = 20003,
    NoAdsRewardData=20004,
    HighSeasonScore=20005,
    LoginData=20006,


    Music = 90000,     //音效
    Sound = 90001,     //音量
    MobelShake= 90002,   //震动

    IsGdpr=90003,

    IsNoAds = 90004,
}

public enum UpgradeType
{
    Speed=0,
    Power=1,
    Time=2,
    Coin=3,
    OffTime=4,
}



public enum ViewName
{
    Base,
    Main,
    GamePlay,
    Pause,
    Relife,
    Result,
    InfiniteResult,
    OffLine,
    Skin,
    Weapon,
    WeaponAndSkin,
    Language,
    Rank,
    DoubleCoin,
    Noads,
    Gdpr,
    RateUs,
    GM
}
