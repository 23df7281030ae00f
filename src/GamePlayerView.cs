/*
 * Builds the UI/GamePLayerUI prefab under the canvas and attaches GamePlayerUI to it. It also
 * keeps references to the sights, the level labels, the progress slider and the miss label.
 * Between OnRegister and OnUnRegister it handles five events: MoveX and MoveY nudge the sights,
 * UpdateBreakNum refreshes progress against the action's GlassCount, UpdateMiss plays the miss
 * animation, and ResetGameUI forwards to GamePlayerUI.Reset. The table row is chosen by
 * m_ActionLevel, while the labels show m_CurActionLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayerView : ViewBase
{
    GameObject m_GamePLayUI;
    GameObject frontsightY;
    GameObject frontsightX;
    GameObject frontsight;


    Text Text_nowLevel;
    Text Text_nextLevel;
    Slider slide_Score;
    Text lbl_Miss;
    Td_Action.Param m_TdAction;
    public override void Init()
    {
        m_GamePLayUI = Gutil.InstanceGameObject("UI/GamePLayerUI", Singleton.Instance.m_UIMgr.GetCanvas().gameObject);
      
        // The component is added at runtime. Its own Start later looks up the same children of
        // this prefab.
        m_GamePLayUI.AddComponent<GamePlayerUI>();

        frontsight = Gutil.FindChirdInParent("frontsight", m_GamePLayUI.transform);
        frontsightY = Gutil.FindChirdInParent("frontsight_Y", m_GamePLayUI.transform);
        frontsightX = Gutil.FindChirdInParent("frontsight_X", m_GamePLayUI.transform);

        Text_nowLevel = Gutil.FindChirdInParent("Text_nowLevel", m_GamePLayUI.transform).GetComponent<Text>();
        Text_nextLevel = Gutil.FindChirdInParent("Text_nextLevel", m_GamePLayUI.transform).GetComponent<Text>();
        slide_Score = Gutil.FindChirdInParent("Slider_score", m_GamePLayUI.transform).GetComponent<Slider>();
        lbl_Miss = Gutil.FindChirdInParent("lbl_Miss", m_GamePLayUI.transform).GetComponent<Text>();

        m_TdAction = TableMgr.Instance.GetAction(Singleton.Instance.m_GameDataMgr.m_ActionLevel);

        SetLevelText(Singleton.Instance.m_GameDataMgr.m_CurActionLevel);

        // Called once with a zero id and a null param to set the starting slider value, since the
        // handler ignores both.
        UpdateBreakNum(0, null);

    }

    public override void OnRegister()
    {
        Singleton.Instance.m_EventMgr.AddEvent(EventName.MoveX, UpdatefrontsightX);
        Singleton.Instance.m_EventMgr.AddEvent(EventName.MoveY, UpdatefrontsightY);
        Singleton.Instance.m_EventMgr.AddEvent(EventName.UpdateBreakNum, UpdateBreakNum);
        Singleton.Instance.m_EventMgr.AddEvent(EventName.UpdateMiss, UpdateMiss);
        Singleton.Instance.m_EventMgr.AddEvent(EventName.ResetGameUI, ResetGameUI);
    }

    public override void OnUnRegister()
    {
        Singleton.Instance.m_EventMgr.RemoveEvent(EventName.MoveX, UpdatefrontsightX);
        Singleton.Instance.m_EventMgr.RemoveEvent(EventName.MoveY, UpdatefrontsightY);
        Singleton.Instance.m_EventMgr.RemoveEvent(EventName.UpdateBreakNum, UpdateBreakNum);
        Singleton.Instance.m_EventMgr.RemoveEvent(EventName.UpdateMiss, UpdateMiss);
        Singleton.Instance.m_EventMgr.RemoveEvent(EventName.ResetGameUI, ResetGameUI);
    }
    public void SetLevelText(int nowLevel)
    {
        Text_nowLevel.text = nowLevel.ToString();
        Text_nextLevel.text = (nowLevel+1).ToString();
    }


    void UpdateBreakNum(int id, object param)
    {
        // Once the target is reached, the slider is filled and the next-level label takes the
        // current label's colour. A GlassCount of zero lands here whenever BreakNumer is not
        // negative.
        if(Singleton.Instance.m_GameMgr.BreakNumer>=m_TdAction.GlassCount)
        {
            slide_Score.value = 1;
            Text_nextLevel.color = Text_nowLevel.color;
        }
        else
        {
            // Progress maps onto the slider range 0.1295 to 0.8705. For example, 10 of 20 glasses
            // gives 0.1295 + 0.5 × 0.741 ≈ 0.5. The float cast is needed because integer division
            // would floor the fraction to 0.
            slide_Score.value = 0.1295f + (float)Singleton.Instance.m_GameMgr.BreakNumer / m_TdAction.GlassCount * 0.741f;
        }
    }


    void UpdateMiss(int id, object param)
    {
        lbl_Miss.gameObject.SetActive(true);
        lbl_Miss.GetComponent<Animation>().Play("aniMiss");
    }

    void ResetGameUI(int id, object param)
    {
        m_GamePLayUI.GetComponent<GamePlayerUI>().Reset();
    }

    void UpdatefrontsightX(int id,object param)
    {
        // The event param must be a boxed float. Unboxing any other type throws
        // InvalidCastException.
        float frontsightXPos = (float)param;
        frontsightX.transform.localPosition += new Vector3(frontsightXPos, 0);
        frontsight.transform.localPosition += new Vector3(frontsightXPos, 0);
    }
    void UpdatefrontsightY(int id, object param)
    {
        float frontsightYPos = (float)param;
        frontsightY.transform.localPosition += new Vector3(0, frontsightYPos);
        frontsight.transform.localPosition += new Vector3(0, frontsightYPos);
    }

    void OnClickShoot()
    {
        Vector2 Pos = RectTransformUtility.WorldToScreenPoint(Singleton.Instance.m_UIMgr.GetCanvas().worldCamera, frontsight.transform.position);

    }

}
