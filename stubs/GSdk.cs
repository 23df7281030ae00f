// Stand-in for the publisher's native SDK bridge (ads, analytics, vibration), which is not
// rebuilt here: there is no ad network or device, so no ad is ever available, and each call is
// logged. Only a test's own call sends Singleton an AdRequestCallBack reply.
using UnityEngine;

public class GSdk : MonoBehaviour
{
    public void Init()
    {
        Debug.Log("GSdk Init");
    }

    public void Shake(int time, int amplitude)
    {
        Debug.Log("GSdk Shake " + time + " " + amplitude);
    }

    public void MyEvent(string eventName, string value)
    {
        Debug.Log("GSdk MyEvent " + eventName + " " + value);
    }

    public bool AdAvailable(string adSite, long reqTime)
    {
        Debug.Log("GSdk AdAvailable " + adSite + " " + reqTime);
        return false;
    }

    public void DisplayAd(string adSite, long reqTime)
    {
        Debug.Log("GSdk DisplayAd " + adSite + " " + reqTime);
    }
}
