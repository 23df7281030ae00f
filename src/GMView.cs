/*
 * A debug panel built from the UI/GMUI prefab under the UI canvas. One button writes a typed level
 * into the game data, and the other advances through m_GameMgr.NextAction. Both then reload the
 * StartUp scene, and Exit destroys the instantiated panel.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GMView : ViewBase
{
    public GameObject m_GMUI;

    Button btn_Change;
    Button btn_Next;
    InputField InputChange;
    public override void Init()
    {
        m_GMUI= Gutil.InstanceGameObject("UI/GMUI", Singleton.Instance.m_UIMgr.GetCanvas().gameObject);
        btn_Change = Gutil.FindChirdInParent("btn_Change", m_GMUI.transform).GetComponent<Button>();
        btn_Change.onClick.AddListener(OnClickChange);
        btn_Next = Gutil.FindChirdInParent("btn_Next", m_GMUI.transform).GetComponent<Button>();
        btn_Next.onClick.AddListener(OnClickNext);


        InputChange = Gutil.FindChirdInParent("InputChange", m_GMUI.transform).GetComponent<InputField>();
    }

    void OnClickNext()
    {
        Singleton.Instance.m_GameMgr.NextAction();
        SceneManager.LoadScene("StartUp");
    }

    void OnClickChange()
    {



        // If the text is empty or not a number, int.Parse throws, and none of the steps below run.
        int level = int.Parse(InputChange.text);
        if (level < 1)
        {
            Debug.LogError("Level Error---------" + level);
            return;
        }
        Singleton.Instance.m_GameDataMgr.m_CurActionLevel = level;

        
            // Levels beyond the table size wrap around it. With 5 actions, level 12 gives (11 % 5)
            // + 1 = 2, while level 5 stays 5.
            if (Singleton.Instance.m_GameDataMgr.m_CurActionLevel > TableMgr.Instance.GetActionList().Count)
            {
                Singleton.Instance.m_GameDataMgr.m_ActionLevel = (Singleton.Instance.m_GameDataMgr.m_CurActionLevel - 1) % TableMgr.Instance.GetActionList().Count + 1;
            }
            else
            {
            Singleton.Instance.m_GameDataMgr.m_ActionLevel = Singleton.Instance.m_GameDataMgr.m_CurActionLevel;
            }

        SceneManager.LoadScene("StartUp");
    }

    public override void Exit()
    {
        GameObject.Destroy(m_GMUI);
    }
}
