/*
 * Keeps the camera orbiting a target at a set yaw (mX), pitch (mY), distance and height, easing
 * toward that pose each frame unless damping is off. Init must run first, since LateUpdate does
 * nothing while the target is null. MoveBack switches the target to an end marker and pulls the
 * view out.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    /// <summary>
    /// Read once in Init; Reset puts the camera back here.
    /// </summary>
    private Vector3 m_CameraBeginPos;
    private Vector3 m_PlayerBeginPos;

    private GameObject targent;
    public float OffsetX;
    public float OffsetZ;

    public CameraData beginCameraData = new CameraData(1.5f, 0.0f, 0.0f, 0.5f, 10f);//初始相机数据

    public float distance = 4.98f;
    public float mX = 180.0f;
    public float mY = 15.0f;
    public float mHeight = 0.36f;
    public bool isNeedDamping = true;
    public float damping = 0.1f;//平滑阻尼

    /// <summary>
    /// Stores the local position before the start data is applied, so Reset returns to the pose the
    /// camera had when Init ran.
    /// </summary>
    public void Init(GameObject targent)
    {
        this.targent = targent;
        m_CameraBeginPos = transform.localPosition;
        BeginCamera();
    }

    public void Reset()
    {
        transform.localPosition = m_CameraBeginPos;
    }


    public void BeginCamera()
    {
        isNeedDamping = true;
        InitCamera(beginCameraData);
    }


    public void InitCamera(CameraData cameraData)
    {
        distance = cameraData.distance;
        mX = cameraData.mX;
        mY = cameraData.mY;
        mHeight = cameraData.mHeight;
        damping = cameraData.damping;
    }

    //最后实行
    private void LateUpdate()
    {
        if (targent != null)
        {
            //先决定rotation
            Quaternion rotation = Quaternion.Euler(mY, mX, 0);
            //对位置进行偏移
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + targent.transform.position + new Vector3(OffsetX, mHeight, OffsetZ);
            // The blend factor is deltaTime times damping, so at 60 fps a damping of 0.1 moves
            // about 0.17% of the gap per frame.
            if (isNeedDamping)
            {
                //旋转平滑过渡
                transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*damping);
                //位置平滑过渡
                transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime*damping);
            }
            else
            {
                transform.rotation = rotation;
                transform.position =position;
            }
        }
    }


    public void MoveBack()
    {
        //栓在终点物体上
        Singleton.Instance.m_GameMgr.m_CameraMgr.m_EndPos.transform.position = targent.transform.position;
        //赋值为终点
        targent = Singleton.Instance.m_GameMgr.m_CameraMgr.m_EndPos;
        //调节平滑阻尼
        damping = 3;
        distance += 5;
        mY += 2;
        Debug.Log("end");
    }




    /// <summary>
    /// Setting pitch and yaw from the copied rotation lets LateUpdate keep this orientation. The
    /// target must already be set.
    /// </summary>
    public void SetCurrentToFreeCamera(GameObject pos)
    {
        transform.position = pos.transform.position;
        transform.rotation = pos.transform.rotation;
        mY = transform.rotation.eulerAngles.x;
        mX = transform.rotation.eulerAngles.y;
        distance = Vector3.Distance(pos.transform.position, targent.transform.position);

    }

    /// <summary>
    /// Wraps once by 360 and then clamps, so 370 becomes 10.
    /// </summary>
    private float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
        {
            angle += 360;
        }
        if (angle > 360)
        {
            angle -= 360;
        }
        return Mathf.Clamp(angle, min, max);
    }
}
