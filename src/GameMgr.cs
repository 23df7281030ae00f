/*
 * Runs one level. Init builds the stone controller, camera manager and ball, then InitAction reads
 * the current level's table row and places the camera and ball from its comma-separated coordinate
 * strings. Update ticks the camera manager and ball only in the Gaming state. When the camera
 * returns to its static view, CameraMgr calls UpdateBreakGlassNum. That call either resets the UI
 * or, once enough glass is broken, switches to Result, shows the result view a second later,
 * advances the level and reloads the StartUp scene. The coin and score setters broadcast their new
 * values through the event manager.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMgr : MonoBehaviour
{
    /// <summary>
    /// Starts in Gaming, so Update ticks the camera and ball from the first frame without passing
    /// through Ready.
    /// </summary>
    private GameState gameState = GameState.Gaming;

    public GameState m_GameState {
        get
        {
            return gameState;
        }
        set
        {
            gameState = value;
            switch (gameState)
            {
                case GameState.Begin:
                    break;
                case GameState.Ready:
                    break;
                case GameState.Gaming:
                    break;
                case GameState.Pause:
                    break;
                case GameState.Relive:
                    // Relive at once reassigns Result, entering this setter a second time.
                    m_GameState = GameState.Result;
                    break;
                case GameState.Result:
                    break;
                default:
                    break;
            }
        }
    }


    private int gameCoin;
    private int gameScore;
    private Td_Action.Param m_TdAction;
    //当前环境时间
    public float m_DeltaTime { get; set; }
    /// <summary>
    /// 游戏管理层
    /// </summary>
    public GameControl m_GameControl;
    /// <summary>
    /// 相机管理类
    /// </summary>
    public CameraMgr m_CameraMgr;
   /// <summary>
   /// 主角
   /// </summary>
    public Ball m_Ball { get; set; }

    /// <summary>
    /// 分数
    /// </summary>
    /// 
    public int m_GameCoin
    {
        get
        {
            return gameCoin;
        }
        set
        {
            gameCoin = value;
            // The event fires on every assignment, even when the value is unchanged.
            Singleton.Instance.m_EventMgr.DisEvent(EventName.UpdateGameCoin, gameCoin);
        }
    }
    // 时间(秒)
    public int m_GameScore {
        get
        {
            return gameScore;
        }
        set
        {
            gameScore = value;
            Singleton.Instance.m_EventMgr.DisEvent(EventName.UpdateGameScore, gameScore);
        }
    }

    /// <summary>
    /// 碰碎玻璃的次数
    /// </summary>
    public int BreakNumer;
    public void Init()
    {
        GameObject objControl = new GameObject("GameControl");
        objControl.transform.parent = transform;
        m_GameControl = objControl.AddComponent<GameControl>();

        GameObject objCameraMgr = new GameObject("CameraMgr");
        m_CameraMgr = objCameraMgr.AddComponent<CameraMgr>();

        GameObject ball=new GameObject("Ball");
        m_Ball = ball.AddComponent<Ball>();

        m_Ball.Init();

        // Must come last, because it uses the camera found in CameraMgr.Awake (AddComponent runs
        // it at once) and the ball spawned by m_Ball.Init.
        InitAction();
    }

    public void ChangeCamera()
    {
        //胜利页面
        Singleton.Instance.m_UIMgr.Show(ViewName.Result, new ResultView());
        //下一重场景
        NextAction();
        //加载下一个页面
        Invoke("LoadScene", 0.8f);
    }

    public void  LoadScene()
    {
        SceneManager.LoadScene("StartUp");
    }

    private void Update()
    {
        m_DeltaTime = Time.deltaTime;
        switch (m_GameState)
        {
            case GameState.Begin:

                break;
            case GameState.Ready:
                // Ready lasts one frame before play starts.
                m_GameState = GameState.Gaming;
                break;
            case GameState.Gaming:
                
                m_CameraMgr.OnUpdate();

                m_Ball.OnUpdate();
                break;
            case GameState.Pause:
                break;
            case GameState.Relive:
                break;
            case GameState.Result:
                break;
            default:
                break;
        }
    }

    #region   Action 

    // 设置关卡
    private void InitAction()
    {
        m_TdAction=TableMgr.Instance.GetAction(Singleton.Instance.m_GameDataMgr.m_ActionLevel);
        Debug.Log(  m_TdAction.Camera);
        m_CameraMgr.m_Camera.transform.position= ConvertPos(m_TdAction.Position);
        m_CameraMgr.m_Camera.transform.eulerAngles = ConvertPos(m_TdAction.Rotation);
        m_Ball.m_BallMove.transform.position= ConvertPos(m_TdAction.BallPosition);

        //记录视角
        m_CameraMgr.m_StaticObj.transform.position = m_CameraMgr.m_Camera.transform.position;
        m_CameraMgr.m_StaticObj.transform.rotation = m_CameraMgr.m_Camera.transform.rotation;

        m_CameraMgr.m_CamreaControl.Init(m_Ball.m_BallMove.gameObject);
        m_CameraMgr.m_CamreaControl.SetCurrentToFreeCamera(m_CameraMgr.m_Camera.gameObject);

        // Parenting happens last, after the pose is set, so the camera then moves with the static
        // object.
        m_CameraMgr.m_Camera.transform.SetParent(m_CameraMgr.m_StaticObj.transform);
    }

    public void SetCamera()
    {
        m_CameraMgr.m_Camera.transform.position = ConvertPos(m_TdAction.Position);
        m_CameraMgr.m_Camera.transform.eulerAngles = ConvertPos(m_TdAction.Rotation);
    }

    public void UpdateBreakGlassNum()
    {
        // Uses >=, so breaking more glass than the level's GlassCount also ends the level.
        if(BreakNumer>= m_TdAction.GlassCount)
        {
            Invoke("ChangeCamera", 1f);
            // Result stops Update from ticking the camera and ball while the delayed ChangeCamera
            // waits one second.
            Singleton.Instance.m_GameMgr.gameState = GameState.Result;
        }
        else
        {
            Singleton.Instance.m_EventMgr.DisEvent(EventName.ResetGameUI, null);
        }        
    }

    public void NextAction()
    {
        BreakNumer = 0;
        //进入下一关
        Singleton.Instance.m_GameDataMgr.m_CurActionLevel++;

        if (Singleton.Instance.m_GameDataMgr.m_CurActionLevel > TableMgr.Instance.GetActionList().Count)
        {
            // Wraps the table index while the level counter keeps growing. With 5 levels, counter
            // 6 gives (5 % 5) + 1 = 1, 7 gives 2, and 10 gives 5, so ActionLevel stays in
            // 1..Count.
            Singleton.Instance.m_GameDataMgr.m_ActionLevel = (Singleton.Instance.m_GameDataMgr.m_CurActionLevel - 1) % TableMgr.Instance.GetActionList().Count + 1;
        }
        else
        {
            Singleton.Instance.m_GameDataMgr.m_ActionLevel = Singleton.Instance.m_GameDataMgr.m_CurActionLevel;
        }

    }

    /// <summary>
    /// 转换坐标
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private  Vector3 ConvertPos(string  str)
    {
        string[] parts = str.Split(',');
        // Expects at least three numbers in invariant format (dot decimals), e.g. "1.5,0,-2" gives
        // (1.5, 0, -2). Fewer parts throw IndexOutOfRangeException, non-numbers throw
        // FormatException, and extra parts are ignored.
        return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
    }


    #endregion

    public void Reset()
    {

    }
}
