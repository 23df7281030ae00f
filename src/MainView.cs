/*
 * Instantiates the main menu prefab from PathMgr.pathMainUI under the UI canvas and attaches
 * OnClickStart to the start button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainView : ViewBase
{
    GameObject m_MainUI;

    Text lbl_Score;
    


    Button btn_Start;
    public override void Init()
    {
        m_MainUI = Gutil.InstanceGameObject(PathMgr.pathMainUI, Singleton.Instance.m_UIMgr.GetCanvas().gameObject);

        btn_Start = Gutil.FindChirdInParent("btn_Start", m_MainUI.transform).GetComponent<Button>();
        btn_Start.onClick.AddListener(OnClickStart);
    }

    void OnClickStart()
    {
    }
}
