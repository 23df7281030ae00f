/*
 * Pools stone objects. A left click fetches a stone, reusing a parked one before instantiating the
 * StoneItem prefab, and RemoveStone parks a stone again. m_ListStone holds active stones and
 * m_ListStoneCatch holds parked ones. onUpdate is not a Unity message, so clicks are read only
 * when something calls it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameControl : MonoBehaviour
{
    private List<StoneItem> m_ListStone = new List<StoneItem> ();
    private List<StoneItem> m_ListStoneCatch=new List<StoneItem>(); 

    public void onUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ShootStone();
        }
    }

    /// <summary>
    /// 射击
    /// </summary>
    private void ShootStone()
    {
        BuildStone();
    }

    /// <summary>
    /// 生成石头
    /// </summary>
    /// <returns></returns>
    private StoneItem BuildStone()
    {
        StoneItem item = null;
        if (m_ListStoneCatch.Count > 0)
        {
            // Takes the oldest parked stone first, so reuse is first-in first-out.
            item =m_ListStoneCatch[0];
            m_ListStoneCatch.RemoveAt(0);
        }
        else
        {
            GameObject objStone = Gutil.InstanceGameObject(PathMgr.pathStoneItem, gameObject);
            item = objStone.AddComponent<StoneItem>();
            // Only new instances are initialized; a reused stone keeps its cached Rigidbody.
            item.Init();
        }
        item.gameObject.SetActive(true);
        m_ListStone.Add(item);
        return item;
    }
    /// <summary>
    /// 移除
    /// </summary>
    /// <param name="item"></param>
    public void RemoveStone(StoneItem item)
    {
        if (m_ListStone.Contains(item))
        {
            m_ListStone.Remove(item);
        }
        m_ListStoneCatch.Add(item);
        item.gameObject.SetActive(false);
        // Disabled stones are parked far off at local x = 10000.
        item.transform.localPosition = new Vector3(10000, 0, 0);
    }



}
