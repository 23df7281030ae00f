/*
 * Shared numeric constants for coins and ads; Singleton.InitAds uses bannerRepeatTime as the
 * banner timer interval in seconds.
 */
using UnityEngine;

public class GameDefine {
    public const float coinCardinalNumber = 5f;
    public const int AddAdsCoin=200;
    public const float bannerRepeatTime = 20f;
    public const int AddSubCoin = 1000;
    public const int AdDoubleCount = 2;
    public const int GameShowAdsRepeatCount = 3;
    public const long DoubleCoinAddHour = 2;
    public const int DoubleCoinCount = 4;
}
