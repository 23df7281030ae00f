/*
 * Throws the ball at a window picked by a screen tap and resets it afterwards. Shoot raycasts from
 * the camera: a hit on a window-tagged collider starts an arced flight, and anything else counts
 * as a miss and schedules a reset. OnUpdate must be called from outside each frame; it moves the
 * ball and sweeps a ray along that frame's movement. A window hit breaks the window, raises the
 * game's break count and schedules SetBall. Start must run before the first Shoot so the camera,
 * rest position and Rigidbody are set.
 */
using UnityEngine;

public class ballMove : MonoBehaviour
{
    private float Speed = 10;
    private float ySpeed;
    private Vector3 dir;
    private float dis;
    /// <summary>
    /// Gravity for the arc; Shoot uses the same value to size the launch speed.
    /// </summary>
    private float g = 6.8f;

    private bool Ballmove = false;

    private Camera _camera;
    private float MoveTime;
    private Vector3 ballPos;
    private bool IsBreak = false;
    private bool IsMiss = false;
    private Vector3 oldPos;
    private Rigidbody m_Rigidbody;

    // Start is called before the first frame update
    void Start()
    {
        IsMiss = false;
        IsBreak = false;
        Ballmove = false;
        setCamera();
        ballPos = transform.position;
        m_Rigidbody = GetComponent<Rigidbody>();
    }

    public void setCamera()
    {
        _camera = Singleton.Instance.m_GameMgr.m_CameraMgr.m_Camera;
    }

    private void SetBall()
    {
        Ballmove = false;
        m_Rigidbody.velocity = Vector3.zero;
        transform.position = ballPos;
        MoveTime = 0;
        IsBreak = false;
        // ResetGameUI is raised only while the level's glass count has not yet been reached.
        if (Singleton.Instance.m_GameMgr.BreakNumer < TableMgr.Instance.GetAction(Singleton.Instance.m_GameDataMgr.m_ActionLevel).GlassCount)
        {
            Singleton.Instance.m_EventMgr.DisEvent(EventName.ResetGameUI, null);
        }
    }

    void OnTriggerEnter(Collider other)
    {

    }

    public void OnUpdate()
    {
        oldPos = transform.position;
        if (Ballmove)
        {
            MoveTime += Time.deltaTime;
            // A flight lasts at most three seconds before the ball is reset.
            if (MoveTime < 3)
            {
                ySpeed -= g * Time.deltaTime;
                transform.Translate(dir * Speed * Time.deltaTime);
                transform.Translate(Vector3.up * ySpeed * Time.deltaTime);
            }
            else
            {
                SetBall();
            }
        }
        if (!IsMiss)
        {
            // The ray spans the last and current positions, so a fast ball cannot pass through a
            // pane between frames.
            float distance = (transform.position - oldPos).magnitude;
            Vector3 moveDir = transform.position - oldPos;
            var hits = Physics.RaycastAll(oldPos, moveDir, distance);
            Debug.DrawLine(transform.position, oldPos, Color.red);
            if (hits.Length > 0)
            {
                for (int i = 0; i < hits.Length; i++)
                {
                    // IsBreak limits each throw to one break, though every hit in the frame is
                    // still checked.
                    if (hits[i].transform.CompareTag("window") && !IsBreak)
                    {
                        hits[i].transform.parent.gameObject.AddComponent<breakWin>().Breaks();
                        Singleton.Instance.m_GameMgr.BreakNumer++;
                        Singleton.Instance.m_EventMgr.DisEvent(EventName.UpdateBreakNum, null);
                        IsBreak = true;
                        // The reset runs one second after the break.
                        Invoke("SetBall", 1);
                    }
                }
            }
        }
    }

    public void Shoot(Vector3 screenPos)
    {
        if (Ballmove)
        {
            return;
        }
        // A reset still pending from an earlier miss would stop this throw mid-flight.
        CancelInvoke("SetBall");
        RaycastHit hit;
        Ray ray = _camera.ScreenPointToRay(screenPos);

        if (Physics.Raycast(ray, out hit) && hit.collider.tag == "window")
        {
            Singleton.Instance.m_MusicMgr.PlayerSound("throw");
            hit.transform.localScale *= 1.1f;
            // A hit above the window's pivot shortens the distance by 0.2; a hit level with it or
            // below lengthens it by 0.2.
            dis = Vector3.Distance(transform.position, hit.point) + (hit.point.y > hit.transform.position.y ? -0.2f : 0.2f);
            dir = (hit.point - transform.position).normalized;
            Singleton.Instance.m_GameMgr.m_CameraMgr.m_CameraType = CameraMoveType.Follow;
            IsMiss = false;
            Ballmove = true;
        }
        else
        {
            // z is the depth from the camera, so a miss aims at a point 10 units in front of it.
            screenPos.z = 10;
            var point = _camera.ScreenToWorldPoint(screenPos);
            dis = Vector3.Distance(transform.position, point);
            dir = (point - transform.position).normalized;
            Singleton.Instance.m_EventMgr.DisEvent(EventName.UpdateMiss, null);
            IsMiss = true;
            Invoke("SetBall", 1);
        }
        // dis / Speed is the flight time to the target and half of it is the time to the top of
        // the arc, so a starting ySpeed of g times that brings the ball back to launch height on
        // arrival: dis 10 gives time 0.5 and ySpeed 3.4.
        float time = dis / Speed / 2;
        ySpeed = g * time;
    }
}
