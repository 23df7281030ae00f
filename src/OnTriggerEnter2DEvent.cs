/*
 * Forwards each 2D trigger enter on this object to the callback given to Init; before Init nothing
 * is forwarded.
 */
using UnityEngine;
using System;
public class OnTriggerEnter2DEvent : MonoBehaviour
{
    //执行回调函数
    private Action<Collider2D> m_CallBack;
    public void Init(Action<Collider2D> callBack)
    {
        // Replaces any earlier callback.
        m_CallBack = callBack;
    }
    //碰撞时候执行回调函数
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (m_CallBack != null)
        {
            m_CallBack.Invoke(collision);
        }
    }
}
