/*
 * Shatters a window object made of child pieces. Breaks plays the glass sound and a device shake
 * and schedules an occasional laugh. It then hides the child tagged window, which is the intact
 * pane, shows the pieces and throws most of them with random force and torque under gravity. When
 * no child named fertilizerman exists, GetSideObj picks a random set of edge pieces by local x and
 * y, and these stay in place instead. ballMove adds this component and calls Breaks at once; the
 * method ends by setting the camera to its End mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class breakWin : MonoBehaviour
{
    private GameObject wholeWindow;
    private float DownTime = 0;
    private float Force = 300;
    /// <summary>
    /// Pieces given a Rigidbody in Breaks and launched afterwards.
    /// </summary>
    private List<Transform> childs = new List<Transform>();

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        DownTime += Time.deltaTime;
    }

    private void PlayLaughSound()
    {
        // Random.Range with ints returns 0 to 99, so values below 30 give a 30 percent chance of
        // the laugh.
        int p = 30;
        var value = Random.Range(0, 100);
        if (value < p)
        {
            Singleton.Instance.m_MusicMgr.PlayerSound("laugh");
        }
        else
        {
        }
    }

    public void Breaks()
    {
        Singleton.Instance.m_MusicMgr.PlayerSound("glass");
        Singleton.Instance.m_GSdk.Shake(100, 1);
        Invoke("PlayLaughSound", Singleton.Instance.m_MusicMgr.GlassTime);

        List<Transform> sideList = new List<Transform>();

        // The edge set is chosen only when there is no fertilizerman child; otherwise sideList
        // stays empty and every plain piece falls.
        bool isHave = false;
        foreach (Transform item in transform)
        {
            if (item.name == "fertilizerman")
            {
                isHave = true;
                break;
            }
        }
        if (!isHave)
        {
            sideList = GetSideObj();
        }
        foreach (Transform item in transform)
        {
            // At least one child must be tagged window, or wholeWindow stays null and the
            // SetActive call below throws; with several such children, the last one is hidden.
            if (item.tag == "window")
            {
                item.gameObject.SetActive(true);
                wholeWindow = item.gameObject;
            }
            else if (item.name == "fertilizerman")
            {
                item.gameObject.SetActive(true);
            }
            else
            {
                // Edge pieces are shown with their first child and get no Rigidbody, so they stay
                // attached.
                if (IsContain(item, sideList))
                {
                    item.gameObject.SetActive(true);
                    if (item.childCount > 0)
                    {
                        item.GetChild(0).gameObject.SetActive(true);
                    }
                    continue;
                }
                // The remaining pieces get a Rigidbody with gravity off and are collected; the
                // loop below shows and releases them.
                item.gameObject.AddComponent<Rigidbody>();
                item.gameObject.SetActive(false);
                if (item.childCount > 0)
                {
                    item.GetChild(0).gameObject.SetActive(true);
                }
                item.GetComponent<Rigidbody>().useGravity = false;
                childs.Add(item);
            }
        }
        wholeWindow.SetActive(false);

        for (int i = 0; i < childs.Count; i++)
        {
            childs[i].gameObject.SetActive(true);
            if (childs[i].childCount > 0)
            {
                childs[i].GetChild(0).gameObject.SetActive(true);
            }
            var rigidbody = childs[i].GetComponent<Rigidbody>();
            rigidbody.useGravity = true;
            // Each force and torque component is drawn from -300 to 300, using the Rigidbody's
            // default force mode.
            rigidbody.AddForce(Random.Range(-Force, Force), Random.Range(-Force, Force), Random.Range(-Force, Force));
            rigidbody.AddTorque(Random.Range(-Force, Force), Random.Range(-Force, Force), Random.Range(-Force, Force));
        }

        Singleton.Instance.m_GameMgr.m_CameraMgr.m_CameraType = CameraMoveType.End;
    }

    private bool IsContain(Transform pos, List<Transform> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // Matches by name, not by reference, so any piece that shares a name with a chosen
            // edge piece is also kept; each match is logged.
            if (pos.gameObject.name == list[i].gameObject.name)
            {
                Debug.Log(pos.gameObject.name);
                return true;
            }
        }
        return false;
    }

    private List<Transform> GetSideObj()
    {
        List<Transform> list = new List<Transform>();
        List<Transform> sourceList = new List<Transform>();
        // Needs at least four children, since the loops below read the first three and the last
        // four sorted entries.
        for (int i = 0; i < transform.childCount; i++)
        {
            sourceList.Add(transform.GetChild(i));
        }
        sourceList.Sort(SortListY);
        // Takes the three lowest and the four highest pieces by local y, skipping repeats.
        for (int i = 0; i < 3; i++)
        {
            if (!list.Contains(sourceList[i]))
            {
                list.Add(sourceList[i]);
            }
        }
        for (int i = sourceList.Count - 1; i >= sourceList.Count - 4; i--)
        {
            if (!list.Contains(sourceList[i]))
            {
                list.Add(sourceList[i]);
            }
        }
        sourceList.Sort(SortListX);
        // Repeats the picks by local x without the repeat check, so a corner piece can appear
        // twice.
        for (int i = 0; i < 3; i++)
        {
            list.Add(sourceList[i]);
        }
        for (int i = sourceList.Count - 1; i >= sourceList.Count - 4; i--)
        {
            list.Add(sourceList[i]);
        }
        list = Gutil.RandomSort(list);
        // Random.Range with ints excludes the upper bound, so 0 to Count-2 leading entries of the
        // shuffled list are removed and at least two remain; for example, 14 entries leave between
        // 2 and 14.
        list.RemoveRange(0, Random.Range(0, list.Count - 1));
        return list;
    }

    public int SortListX(Transform pos1, Transform pos2)
    {
        // Null on either side compares equal; otherwise pieces sort ascending by local x, as
        // SortListY does by local y.
        if (pos1 == null || pos2 == null)
        {
            return 0;
        }
        if (pos1.localPosition.x < pos2.localPosition.x)
            return -1;
        if (pos1.localPosition.x > pos2.localPosition.x)
            return 1;
        return 0;
    }

    public int SortListY(Transform pos1, Transform pos2)
    {
        if (pos1 == null || pos2 == null)
        {
            return 0;
        }
        if (pos1.localPosition.y < pos2.localPosition.y)
            return -1;
        if (pos1.localPosition.y > pos2.localPosition.y)
            return 1;
        return 0;
    }
}
