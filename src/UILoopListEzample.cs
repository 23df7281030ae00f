using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILoopListEzample : MonoBehaviour
{
    public UILoopList uiList;
    // Start is called before the first frame update
    void Start()
    {
        uiList.onSelectedEvent = OnSelectedEventHandler;
        List<int> list = new List<int>();
        for (int i = 0; i < 1000; i++)
        {
            list.Add(i);
        }
        // Feeds 1000 items holding 0 through 999; the handler above logs the data of whichever
        // item gets selected.
        uiList.Data(list);
    }

    private void OnSelectedEventHandler(UILoopItem item)
    {
        Debug.LogError("选择的单元数据为:" + item.GetData().ToString());
    }

    // Update is called once per frame
    void Update()
    {

    }
}
