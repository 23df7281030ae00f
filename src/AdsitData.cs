/// <summary>
/// 广告请求回调数据 adSite广告位 adReqTime请求时间戳
/// </summary>
[System.Serializable]
public class AdsitData
{
    public string adSite;
    public long adReqTime;
}
