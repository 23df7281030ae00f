/*
 * Runs a two-stage aim. A sight sweeps back and forth horizontally, and the first shoot press
 * locks X and starts a vertical sweep. The second press locks Y and, after a short delay, passes
 * the sight's screen point to the ball's Shoot. Reset prepares the next shot, but it runs only
 * once per shot, because isReset is cleared only by the second press. The left and right buttons
 * separately collect a tap sequence that opens the GM view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GamePlayerUI : MonoBehaviour
{
    GameObject frontsightY;
    GameObject frontsightX;
    GameObject frontsight;
    GameObject Image_Y;
    GameObject Image_X;
    bool isPause;
    bool IsRow = true;
    bool IsRevert;
    GameObject m_Root;
    Button btn_Shoot;

    float posX;
    float speed = 350;

    List<int> listCode = new List<int>();
    /// <summary>
    /// 0 is added by a left press and 1 by a right press. The code is therefore three lefts, three
    /// rights, and then the same again.
    /// </summary>
    List<int> listNeedCode = new List<int>()
    {
        0,0,0,1,1,1,
        0,0,0,1,1,1
    };
    /// <summary>
    /// Counts the seconds since the last left or right press. After 2 seconds the collected taps
    /// are cleared.
    /// </summary>
    float codeTimer;
    bool IsCode;


    Button btn_Left;
    Button btn_Right;
    private void Start()
    {
        m_Root = Gutil.FindChirdInParent("Root", this.transform);
        frontsight = Gutil.FindChirdInParent("frontsight", this.transform);
        frontsightY = Gutil.FindChirdInParent("frontsight_Y", this.transform);
        frontsightX = Gutil.FindChirdInParent("frontsight_X", this.transform);

        Image_Y = Gutil.FindChirdInParent("Image_Y", this.transform);
        Image_Y.SetActive(false);
        Image_X = Gutil.FindChirdInParent("Image_X", this.transform);

        btn_Shoot = Gutil.FindChirdInParent("btn_Shoot", this.transform).GetComponent<Button>();
        btn_Shoot.onClick.AddListener(OnClickShoot);

        btn_Left = Gutil.FindChirdInParent("btn_Left", this.transform).GetComponent<Button>();
        btn_Left.onClick.AddListener(OnClickLeft);

        btn_Right = Gutil.FindChirdInParent("btn_Right", this.transform).GetComponent<Button>();
        btn_Right.onClick.AddListener(OnClickRight);
    }

    /// <summary>
    /// Starts false, so the first Reset runs. The second shoot press clears it again.
    /// </summary>
    bool isReset;
    public void Reset()
    {
        if (isReset) return;
        isReset = true;

        isPause = false;
        IsRow = true;
        frontsight.transform.localPosition = Vector3.zero;
        frontsightX.transform.localPosition = new Vector3(0, frontsightX.transform.localPosition.y);
        frontsightY.transform.localPosition = new Vector3(frontsightY.transform.localPosition.x, 0);
        Image_Y.SetActive(false);

        m_Root.SetActive(true);
    }


    private void Update()
    {
        // The code timer is placed before the pause check, so taps still expire while the sight is
        // paused.
        if (IsCode)
        {
            codeTimer += Time.deltaTime;
            if (codeTimer >= 2f)
            {
                listCode.Clear();
                IsCode = false;
                
            }
        }


        if (isPause)
            return;

        // Movement uses m_GameMgr.m_DeltaTime multiplied by speed. The direction flips once the
        // sight passes ±490 in X or ±700 in Y, so it can overshoot by one frame's step. IsRevert
        // is not cleared when the axis changes, so the vertical sweep starts in whichever
        // direction the horizontal one was moving.
        if (IsRow)
        {
            if (!IsRevert)
            {
                 frontsightX.transform.localPosition += new Vector3(1, 0, 0) * Singleton.Instance.m_GameMgr.m_DeltaTime * speed;
                frontsight.transform.localPosition += new Vector3(1, 0, 0) * Singleton.Instance.m_GameMgr.m_DeltaTime * speed;


                if (frontsightX.transform.localPosition.x > 490)
                {
                    IsRevert = true;
                }
            }
            else
            {
                 frontsightX.transform.localPosition -= new Vector3(1, 0, 0) * Singleton.Instance.m_GameMgr.m_DeltaTime*speed;
                frontsight.transform.localPosition -= new Vector3(1, 0, 0) * Singleton.Instance.m_GameMgr.m_DeltaTime*speed;
                if (frontsightX.transform.localPosition.x < -490)
                {  
                    IsRevert = false;
                }
            }
        }
        else
        {
            if (!IsRevert)
            {
                frontsightY.transform.localPosition += new Vector3(0, 1, 0) * Singleton.Instance.m_GameMgr.m_DeltaTime* speed;
                frontsight.transform.localPosition += new Vector3(0, 1, 0) * Singleton.Instance.m_GameMgr.m_DeltaTime * speed;
                if (frontsightY.transform.localPosition.y > 700)
                {
                    IsRevert = true;
                    
                }
            }
            else
            {
                frontsightY.transform.localPosition -= new Vector3(0, 1, 0) * Singleton.Instance.m_GameMgr.m_DeltaTime * speed;
                frontsight.transform.localPosition -= new Vector3(0, 1, 0) * Singleton.Instance.m_GameMgr.m_DeltaTime * speed;
                if (frontsightY.transform.localPosition.y < -700)
                {
                    IsRevert = false;
                }
            }
        }


        // The A key gives the keyboard the same action as the shoot button.
        if(Input.GetKeyDown(KeyCode.A))
        {
            OnClickShoot();
        }
    }

    void OnClickShoot()
    {
        // On the first press the sweep stops and switches to the Y axis. Pause restarts it 0.2
        // seconds later.
        if (IsRow)
        {
            isPause = true;
            IsRow = false;
            posX= this.transform.localPosition.x;
            Image_Y.SetActive(true);
            Invoke( "Pause",0.2f);
        }
        else
        {
            // On the second press isPause stays true, so the sight stays frozen until Reset clears
            // it.
            isPause = true;
            isReset = false;
            Invoke("Shoot", 0.2f);
        }
    }

    void Pause()
    {
        isPause = false;
        frontsightY.SetActive(true);
    }


    /// <summary>
    /// Hides the aiming UI. It converts the sight's world position to screen coordinates through
    /// the canvas camera, because the ball's Shoot takes a screen point.
    /// </summary>
    void Shoot()
    {
        m_Root.SetActive(false);
       Vector3 pos= RectTransformUtility.WorldToScreenPoint(Singleton.Instance.m_UIMgr.GetCanvas().worldCamera, frontsight.transform.position);
          Singleton.Instance.m_GameMgr.m_Ball.m_BallMove.Shoot(pos);
    }


    void OnClickLeft()
    {
        IsCode = true;
        codeTimer = 0;
        listCode.Add(0);

    }
    /// <summary>
    /// The match is checked only on right presses, because the sequence ends with one. A wrong tap
    /// makes the list grow past 12 entries, so no match is possible until the 2-second gap clears
    /// it.
    /// </summary>
    void OnClickRight()
    {
        IsCode = true;
        codeTimer = 0;
        listCode.Add(1);


        if(listCode.Count == listNeedCode.Count)
        {
            bool IsOK = true;
            for(int i = 0; i < listNeedCode.Count; i++)
            {
                if(listNeedCode[i] != listCode[i])
                {
                    IsOK = false;
                }
            }

            if(IsOK)
            {
                Singleton.Instance.m_UIMgr.Show(ViewName.GM,new GMView());
            }
        }
    }
}
