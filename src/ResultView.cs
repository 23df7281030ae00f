/*
 * Shows the result screen: it instantiates UI/ResultUI under the canvas and labels it with the
 * current action level. Exit destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultView : ViewBase
{
    GameObject m_ResultUI;
    Text Text_Level;
    public override void Init()
    {
        m_ResultUI = Gutil.InstanceGameObject("UI/ResultUI", Singleton.Instance.m_UIMgr.GetCanvas().gameObject);
        Text_Level = Gutil.FindChirdInParent("level", m_ResultUI.transform).GetComponent<Text>();
        // No space is added, so level 7 reads "LEVEL7".
        Text_Level.text = "LEVEL" + Singleton.Instance.m_GameDataMgr.m_CurActionLevel;
    }

    public override void Exit()
    {
        GameObject.Destroy(m_ResultUI);
    }
}
