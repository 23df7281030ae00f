/*
 * Moves the main camera between a fixed viewpoint (m_StaticObj) and a follow rig (CameraControl),
 * easing it toward the target over about one second of frames. Setting m_CameraType resets the
 * shared timer to 0, which restarts the ease, and OnUpdate, ticked by GameMgr while gaming,
 * advances the timer and lerps. End first asks the rig to move back, waits a second and then
 * switches to Stay. Stay brings the camera back to the static viewpoint and, on arrival, parents
 * it there, re-targets the rig at the ball and hands control to GameMgr.
 */
using UnityEngine;

public class CameraMgr : MonoBehaviour
{
    public GameObject m_StaticObj;        //静态位置
    public GameObject m_EndPos;           //结算位置
    public CameraControl m_CamreaControl;
    public Camera m_Camera;

    private CameraMoveType cameraType;
    /// <summary>
    /// Starts at 1, so OnUpdate moves nothing until the first change of m_CameraType resets it.
    /// </summary>
    private float timer = 1;
    public CameraMoveType m_CameraType
    {
        get
        {
            return cameraType;
        }
        set
        {
            // Assigning the current type again is ignored, so it does not restart the ease.
            if(cameraType ==value)
            {
                return;
            }
            timer = 0;
            cameraType = value;
            switch (cameraType)
            {
                case CameraMoveType.Stay:

                    break;
                case CameraMoveType.Follow:
                    break;
                case CameraMoveType.End:
                    m_CamreaControl.MoveBack();
                    break;
                default: break;
            }
        }
    }

    private void Awake()
    {
        m_StaticObj = new GameObject("StaticObj");
        m_StaticObj.transform.SetParent(transform);

        m_EndPos= new GameObject("EndPos");
        m_EndPos.transform.SetParent(transform);

        GameObject ControlCamera = new GameObject("CameraControl");
        ControlCamera.transform.SetParent(transform);
        m_CamreaControl = ControlCamera.AddComponent<CameraControl>();

        // Needs a scene object named MainCamera with a Camera component, or Awake throws a
        // NullReferenceException.
        m_Camera = GameObject.Find("MainCamera").GetComponent<Camera>();
        
    }

    public void OnUpdate()
    {

        switch (m_CameraType)
        {
            case CameraMoveType.Stay:
                if (timer < 1)
                {
                    timer = timer + Time.deltaTime;
                    // Lerping from the current position with a growing t gives an ease-out. At 60
                    // fps, t rises by about 0.017 per frame, so each frame closes a growing share
                    // of the remaining gap.
                    m_Camera.transform.position = Vector3.Lerp(m_Camera.transform.position, m_StaticObj.transform.position, timer);
                    m_Camera.transform.rotation = Quaternion.Lerp(Quaternion.Euler(m_Camera.transform.eulerAngles), Quaternion.Euler(m_StaticObj.transform.eulerAngles), timer);
                    // Lerp clamps t at 1, so once timer reaches 1 the camera lands on the target
                    // and this branch runs by then at the latest. Forcing timer to 1 makes it run
                    // once.
                    if (Vector3.Distance(m_Camera.transform.position, m_StaticObj.transform.position) < 0.2f)
                    {

                        Debug.Log("Stay");
                        timer = 1;
                        // The camera is parented and the rig re-aimed first, because
                        // GameMgr.SetCamera then resets the camera pose from the level data.
                        m_Camera.transform.SetParent( m_StaticObj.transform);
                        m_CamreaControl.Init(Singleton.Instance.m_GameMgr.m_Ball.m_BallMove.gameObject);
                        m_CamreaControl.SetCurrentToFreeCamera(m_Camera.gameObject);
                        Singleton.Instance.m_GameMgr.UpdateBreakGlassNum();
                        Singleton.Instance.m_GameMgr.SetCamera();
                    }
                }
                break;
            case CameraMoveType.Follow:
                if(timer<1)
                {
                    timer = timer + Time.deltaTime;
                    m_Camera.transform.position = Vector3.Lerp(m_Camera.transform.position, m_CamreaControl.transform.position, timer);
                    // No timer reset here, so the parenting repeats every frame while the camera
                    // is within range until timer reaches 1.
                    if (Vector3.Distance(m_Camera.transform.position, m_CamreaControl.transform.position) < 0.2f)
                    {
                        m_Camera.transform.SetParent(m_CamreaControl.transform);
                    }
                }
                break;
            case CameraMoveType.End:
                if (timer < 1)
                {
                    timer = timer + Time.deltaTime;
                }
                else
                {
                    // End holds for one full second after MoveBack before returning to Stay, and
                    // the setter zeroes timer again for the Stay ease.
                    timer = 0;
                    m_CameraType = CameraMoveType.Stay;
                }
                break;
            default:
                break;
        }
    }

}
