using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maps each EventName to its listeners. A name with no listeners has no entry.
/// </summary>
public class EventMgr
{
    public delegate void EventCallBack(int id, object param);//监听调用回调函数

    Dictionary<EventName, List<EventCallBack>> m_DicEvent = new Dictionary<EventName, List<EventCallBack>>();//事件字典

    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="callBack"></param>
    public void AddEvent(EventName eventName, EventCallBack callBack)
    {
        // A callback already registered for this name is logged and not added a second time.
        if (m_DicEvent.ContainsKey(eventName))
        {
            if (m_DicEvent[eventName].Contains(callBack))
            {
                Debug.Log("请勿重复添加");
            }
            else
            {
                m_DicEvent[eventName].Add(callBack);
            }
        }
        else
        {
            List<EventCallBack> callBacks = new List<EventCallBack>();
            callBacks.Add(callBack);
            m_DicEvent.Add(eventName, callBacks);
        }
    }

    /// <summary>
    /// 取消监听
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="callBack"></param>
    public void RemoveEvent(EventName eventName, EventCallBack callBack)
    {
        if (m_DicEvent.ContainsKey(eventName))
        {
            if (m_DicEvent[eventName].Contains(callBack))
            {
                m_DicEvent[eventName].Remove(callBack);
                // The key is dropped with its last listener, so DisEvent then treats the event as
                // absent.
                if (m_DicEvent[eventName].Count <= 0)
                {
                    m_DicEvent.Remove(eventName);
                }
            }
            else
            {
                Debug.Log("未找到此事件-" + eventName);
            }
        }
        else
        {
            Debug.Log("未找到此事件-" + eventName);
        }
    }

    /// <summary>
    /// 触发事件
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="param"></param>
    public void DisEvent(EventName eventName, object param)
    {
        if (m_DicEvent.ContainsKey(eventName))
        {
            int count = 0;
            // Key and count are re-checked each step, so listeners may be removed during dispatch.
            // If a listener at or before the current index is removed, the list shifts and the
            // next listener is already at count.
            while (m_DicEvent.ContainsKey(eventName) && count < m_DicEvent[eventName].Count)
            {
                EventCallBack callBack = m_DicEvent[eventName][count];
                callBack((int)eventName, param);
                if (m_DicEvent.ContainsKey(eventName) && m_DicEvent[eventName].IndexOf(callBack) == count)
                {
                    count++;
                }
            }
        }
    }
}
