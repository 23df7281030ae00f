/*
 * Plain holder for camera framing values; the constructor overwrites every field initializer, and
 * it is the only way to build one.
 */
using UnityEngine;

public class CameraData
{
    public float distance = 4.98f;
    public float mX = 180f;
    public float mY = 15f;
    public float mHeight = 2f;
    public float damping = 5f;

    public CameraData(float distance, float mX, float mY, float mHeight, float damping)
    {
        this.distance = distance;
        this.mX = mX;
        this.mY = mY;
        this.mHeight = mHeight;
        this.damping = damping;
    }
}
