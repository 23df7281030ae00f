/*
 * Shared record, created lazily, that captures the app identifier, the app version, the graphics
 * device ID and the graphics device version string when Instanced is first read.
 */
using UnityEngine;

public class SystemData {
    public string m_PackageName;
    public string m_AppVersion;
    public string m_SystemVersion;
    public int m_DevicesId;
    private static SystemData instanced;
    public SystemData()
    {
        m_PackageName = Application.identifier;
        m_AppVersion = Application.version;
        m_DevicesId = SystemInfo.graphicsDeviceID;
        m_SystemVersion = SystemInfo.graphicsDeviceVersion;
    }

    public static SystemData Instanced
    {
        get
        {
            if(instanced == null)
            {
                instanced = new SystemData();
            }
            return instanced;
        }
    }
}
