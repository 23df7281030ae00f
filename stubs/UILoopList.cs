// Stand-in for the loop-list widget, which is not rebuilt here: a list that shows a few item views
// over many data. It keeps the data, gives each item view its datum, and tapping an item view (a
// Button named Item<n>) hands that item to onSelectedEvent.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILoopList : MonoBehaviour
{
    public Action<UILoopItem> onSelectedEvent;
    /// <summary>
    /// How many item views are shown.
    /// </summary>
    public int itemCount = 10;

    private List<UILoopItem> m_Items = new List<UILoopItem>();

    public void Data(IList data)
    {
        for (int i = 0; i < Math.Min(itemCount, data.Count); i++)
        {
            if (i == m_Items.Count)
            {
                var obj = new GameObject("Item" + i);
                obj.transform.SetParent(transform, false);
                var item = obj.AddComponent<UILoopItem>();
                obj.AddComponent<Button>().onClick.AddListener(() => onSelectedEvent?.Invoke(item));
                m_Items.Add(item);
            }
            m_Items[i].m_Data = data[i];
        }
    }
}

public class UILoopItem : MonoBehaviour
{
    internal object m_Data;

    public object GetData()
    {
        return m_Data;
    }
}
