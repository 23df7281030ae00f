/*
 * Static helpers shared across the game: instantiating prefabs under a parent, searching and
 * toggling child hierarchies, loading sprites and materials from Resources, formatting large
 * numbers with suffixes, converting positions between UI and world space, parsing hex colors, and
 * checking network and UI touch state. The methods keep no state of their own. The position
 * converters read the canvas camera from Singleton.Instance.m_UIMgr, so a UI manager must exist
 * before they are called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Gutil : MonoBehaviour
{

    /// <summary>
    /// 实例化子对象返回克隆体
    /// </summary>
    /// <param name="path"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static GameObject InstanceGameObject(string path, GameObject parent)
    {
        // Resources.Load returns null for an unknown path, and Instantiate then throws; the
        // clone's local position and scale are reset so callers start from the parent's origin.
        GameObject temp = Instantiate(Resources.Load(path) as GameObject, parent.transform);
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        return temp;
    }

    public static GameObject InstanceGameObject(GameObject obj, GameObject parent)
    {
        GameObject temp = Instantiate(obj, parent.transform);
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        return temp;
    }

    /// <summary>
    /// 在子对象里寻找对象
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static GameObject FindChirdInParent(string name, Transform parent)
    {
        // The search is depth-first: each child's whole subtree is searched before the next
        // sibling, and the first match in that order wins. parent itself is not tested, and null
        // means no match.
        for (int i = 0; i < parent.childCount; i++)
        {
            if (name == parent.GetChild(i).name)
            {
                return parent.GetChild(i).gameObject;
            }
            else
            {
                GameObject obj = FindChirdInParent(name, parent.GetChild(i));
                if (obj != null)
                {
                    return obj;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 激活所有对象
    /// </summary>
    /// <param name="targent"></param>
    public static void ActiveAll(Transform targent, bool state = true)
    {
        for (int i = 0; i < targent.childCount; i++)
        {
            // Descendants are set before the child itself, and targent's own active state is not
            // changed.
            if (targent.GetChild(i).childCount > 0)
            {
                ActiveAll(targent.GetChild(i), state);
            }
            targent.GetChild(i).gameObject.SetActive(state);
        }
    }

    /// <summary>
    /// 清空结构
    /// </summary>
    /// <param name="tran"></param>
    public static void ClearList(Transform tran)
    {
        // The loop walks backwards because DestroyImmediate removes each child at once and shifts
        // the indices of later ones.
        for (int i = tran.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(tran.GetChild(i).gameObject);
        }
    }


    public static void SetBtnEvent(Button btn, EventTriggerType triggerType, UnityEngine.Events.UnityAction<BaseEventData> action)
    {
        // Each call adds a new EventTrigger component, so repeated calls stack triggers rather
        // than reuse one.
        EventTrigger trigger = btn.gameObject.AddComponent<EventTrigger>();
        var entry = new EventTrigger.Entry();
        entry.eventID = triggerType;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(action);
        trigger.triggers.Add(entry);
    }

    /// <summary>
    /// 加载图集里的图片
    /// </summary>
    /// <param name="spriteName"></param>
    /// <returns></returns>
    public static Sprite GetUISprite(string spriteName)
    {
        // Looks under Sprite/UI, and logs a message and returns null when the sprite is missing;
        // GetUISpriteByPath does the same with a full resource path.
        Sprite temp = Resources.Load("Sprite/UI/" + spriteName, typeof(Sprite)) as Sprite;
        if (temp == null)
        {
            Debug.Log("<color=#00FFB5>Sprite</color>" + spriteName + " Not Found!!");
        }
        return temp;
    }

    public static Sprite GetUISpriteByPath(string spriteName)
    {
        Sprite temp = Resources.Load(spriteName, typeof(Sprite)) as Sprite;
        if (temp == null)
        {
            Debug.Log("<color=#00FFB5>Sprite</color>" + spriteName + " Not Found!!");
        }
        return temp;
    }

    /// <summary>
    /// 货币转换一个数
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static string ConvertNum(float num)
    {
        string conver = string.Empty;
        // Example: 1500 gives 1.5K and 2500000 gives 2.5M, and values below 1000 are rounded to
        // whole numbers. From 1e18 up no branch matches, so conver stays string.Empty.
        if (num < 1e+3)
        {
            conver = num.ToString("f0");
        }
        else if (num >= 1e+3 && num < 1e+6)
        {
            conver = (num / 1e+3).ToString("f1") + "K";
        }
        else if (num >= 1e+6 && num < 1e+9)
        {
            conver = (num / 1e+6).ToString("f1") + "M";
        }
        else if (num >= 1e+9 && num < 1e+12)
        {
            conver = (num / 1e+9).ToString("f1") + "B";
        }
        else if (num >= 1e+12 && num < 1e+15)
        {
            conver = (num / 1e+12).ToString("f1") + "AA";
        }
        else if (num >= 1e+15 && num < 1e+18)
        {
            conver = (num / 1e+15).ToString("f1") + "BB";
        }
        return conver;
    }

    public static string ConvertLongNum(float num)
    {
        string conver = string.Empty;
        // Unlike ConvertNum, whole numbers run up to 9999 before K begins, and everything from
        // 1e12 up uses AA: 5000 gives 5000 and 25000 gives 25.0K.
        if (num < 1e+4)
        {
            conver = num.ToString("f0");
        }
        else if (num >= 1e+4 && num < 1e+6)
        {
            conver = (num / 1e+3).ToString("f1") + "K";
        }
        else if (num >= 1e+6 && num < 1e+9)
        {
            conver = (num / 1e+6).ToString("f1") + "M";
        }
        else if (num >= 1e+9 && num < 1e+12)
        {
            conver = (num / 1e+9).ToString("f1") + "B";
        }
        else
        {
            conver = (num / 1e+12).ToString("f1") + "AA";
        }
        return conver;
    }

    public static GameObject CreateCamerRender(GameObject parent, int offsetIndex = 0)
    {
        GameObject camerRender = InstanceGameObject("UI/CamerRenderTex", parent);
        // Each index shifts the rig 2000 units further along x from 10000, so index 2 gives 14000
        // and several rigs sit apart from the scene and from each other.
        camerRender.transform.localPosition = new Vector3(10000 + offsetIndex * 2000, 0, 0);
        return camerRender;
    }

    public static Vector3 ConvertUIToWorldPos(Camera camera, GameObject obj)
    {
        // The object's position is projected to the screen with the canvas camera, then
        // unprojected with the given camera.
        Vector3 tv_Pos = RectTransformUtility.WorldToScreenPoint(Singleton.Instance.m_UIMgr.GetCanvas().worldCamera, obj.transform.position);
        // ScreenToWorldPoint reads z as the distance from the camera, so zero puts the result on
        // the camera's plane.
        tv_Pos.z = 0;
        return camera.ScreenToWorldPoint(tv_Pos);
    }

    public static Vector2 ConvertWorldToUI(Camera camera, Vector3 wpos, RectTransform uiParent)
    {
        Vector3 temp = camera.WorldToScreenPoint(wpos);
        Vector2 pos = Vector2.zero;
        pos.Set(temp.x, temp.y);
        Vector2 newPos;
        // The screen point is turned into uiParent's local coordinates with the canvas camera, not
        // the camera argument.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(uiParent, pos, Singleton.Instance.m_UIMgr.GetCanvas().worldCamera, out newPos);
        return newPos;
    }

    public static Color StringToColor(string colorStr)
    {
        // Null or empty input gives new Color(), with every component zero, alpha included.
        if (string.IsNullOrEmpty(colorStr))
        {
            return new Color();
        }

        // The text is parsed as plain hex digits; AllowHexSpecifier accepts no prefix such as 0x,
        // so a prefixed or non-hex string throws FormatException.
        int intC = int.Parse(colorStr, System.Globalization.NumberStyles.AllowHexSpecifier);
        return IntToColor(intC);
    }

    public static Color IntToColor(int colorInt)
    {
        float divF = 255f;
        // Example: 0x3366CC gives B 0xCC (204), G 0x66 (102) and R 0x33 (51), so the result is
        // Color(0.2, 0.4, 0.8, 1); bits above the low 24 are ignored and alpha is always 1.
        int colorB = colorInt & 0xFF;
        int colorG = colorInt & 0xFF00;
        colorG >>= 8;
        int colorR = colorInt & 0xFF0000;
        colorR >>= 16;
        return new Color(colorR / divF, colorG / divF, colorB / divF, 1);
    }


    public static string GetRankInfo(int Rank)
    {
        // Exactly 10000 matches none of the bands and is returned as its digits, and values below
        // 1000 are also shown as they are.
        if (Rank > 10000)
        {
            return ">10000";
        }
        else if (Rank >= 5000 && Rank < 10000)
        {
            return ">5000";
        }
        else if (Rank >= 1000 && Rank < 5000)
        {
            return ">1000";
        }
        return Rank.ToString();
    }

    /// <summary>
    /// 设置变灰
    /// </summary>
    /// <param name="image"></param>
    public static void SetColorGrey(Image image)
    {
        // Replaces the image's material with the loaded asset; the previous material is not
        // stored, so this method cannot undo it.
        Material mat = Resources.Load("Mat/btn_DefaultGray") as Material;
        image.material = mat;
    }

    public static bool IsInternet()
    {
        // Only NotReachable counts as offline; carrier or local network reachability returns true
        // without checking real access.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }

    public static List<T> RandomSort<T>(List<T> list)
    {
        System.Random rand = new System.Random();
        List<T> _list = new List<T>();
        foreach (T t in list)
        {
            // Each item is inserted at a random index from 0 to the current count, which gives a
            // shuffled copy while the input list stays unchanged.
            _list.Insert(rand.Next(_list.Count + 1), t);
        }
        return _list;
    }

    /// <summary>
    /// UI是否在点击中
    /// </summary>
    /// <returns></returns>
    public static bool IsTouchedUI()
    {
        bool temp = false;
        // On mobile only the first touch is tested, and with no touch the result is false; on
        // other platforms the mouse pointer is tested. Both paths need an active EventSystem.
        if (Application.isMobilePlatform)
        {
            if (Input.touchCount > 0)
            {
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    temp = true;
                }
            }
        }
        else
        {
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
            {
                temp = true;
            }
        }
        return temp;
    }

}
