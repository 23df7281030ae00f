using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器数据 seconds秒后执行一次callBack
/// </summary>
public class TimerData
{
    public float m_Time;
    public Action m_CallBack;

    public TimerData(float seconds, Action callBack)
    {
        m_Time = seconds;
        m_CallBack = callBack;
    }
}

/// <summary>
/// 定时器管理 Update里按游戏时间倒数每个定时器，到时执行一次回调
/// </summary>
public class TimeUtil : MonoBehaviour
{
    private List<TimerData> m_ListTimer = new List<TimerData>();

    public void Init()
    {
        m_ListTimer.Clear();
    }

    public void AddTimer(TimerData timerData)
    {
        m_ListTimer.Add(timerData);
    }

    /// <summary>
    /// 取消所有定时器
    /// </summary>
    public void CancelTimerAll()
    {
        m_ListTimer.Clear();
    }

    /// <summary>
    /// 1970年起的毫秒数(UTC)
    /// </summary>
    public static long GetNowTimeFrom1970()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    private void Update()
    {
        // A callback may add or cancel timers, so the due ones are taken out before any runs.
        for (int i = 0; i < m_ListTimer.Count; i++)
        {
            m_ListTimer[i].m_Time -= Time.deltaTime;
        }
        List<TimerData> listDue = m_ListTimer.FindAll(timer => timer.m_Time <= 0);
        m_ListTimer.RemoveAll(timer => timer.m_Time <= 0);
        for (int i = 0; i < listDue.Count; i++)
        {
            listDue[i].m_CallBack();
        }
    }
}
