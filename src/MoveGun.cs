/*
 * Turns a held mouse button or touch into swipe events. On every frame it is held, the pointer's
 * movement since the previous frame is sorted as vertical or horizontal and sent as MoveY or
 * MoveX, carrying its signed length in screen pixels.
 */
using UnityEngine;

/// <summary>
/// 控制枪的移动
/// </summary>

public class MoveGun : MonoBehaviour {
    private bool isInput=false;

    //当前点击屏幕的位置
    private Vector3 mousePos;

    private Vector3 newPos;

    private Vector3 oldPos;
     

    public void Init()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isInput = true;
            oldPos = Input.mousePosition;
        }

        if (Input.GetMouseButton(0)&&isInput)
        {
            newPos = Input.mousePosition;
            Vector3 subPos = newPos - oldPos;

            // The angle to up (0 to 180 degrees) is tested first, so vertical wins. Example: a
            // movement of (3,4) normalizes to (0.6,0.8), giving an angle of about 36.9 degrees and
            // MoveY +5. A frame with no movement normalizes to zero, which gives 90 degrees for
            // both tests, so nothing is sent.
            float dotUp = Vector3.Dot(Vector3.up, subPos.normalized);
            float angleUp = Mathf.Acos(dotUp) * Mathf.Rad2Deg;
          
            float dotRight=Vector3.Dot(Vector3.right, subPos.normalized);
            float angleRight = Mathf.Acos(dotRight) * Mathf.Rad2Deg;
            //0-45 45-135 135-180
            if (angleUp <=45)
            {
                Singleton.Instance.m_EventMgr.DisEvent(EventName.MoveY,subPos.magnitude);
            }
            else if (angleUp >= 135)
            {
                Singleton.Instance.m_EventMgr.DisEvent(EventName.MoveY, -subPos.magnitude);
            }
            else if (angleRight < 45)
            {
                Singleton.Instance.m_EventMgr.DisEvent(EventName.MoveX,  subPos.magnitude);
            }
            else if(angleRight>=135)
            {
                Singleton.Instance.m_EventMgr.DisEvent(EventName.MoveX, -subPos.magnitude);
            }

            oldPos = newPos;
        }

        if (Input.GetMouseButtonUp(0))
        {
            isInput = false;
        }
    }
}
