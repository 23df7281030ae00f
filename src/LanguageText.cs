/*
 * Keeps one UI Text localized. Awake fills it from GameLanguage.GetInfo using the key set in the
 * inspector and subscribes to UpdateLanguage, whose callback fills it again; OnDestroy
 * unsubscribes. When the object has no Text component, Awake only logs a warning and never
 * subscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageText : MonoBehaviour
{
    public int key;

    Text text;
   
    private void Awake()
    {
        text = GetComponent<Text>();
        if (text != null)
        {
            text.text = Singleton.Instance.m_GameLanguage.GetInfo(key, text);
            Singleton.Instance.m_EventMgr.AddEvent(EventName.UpdateLanguage, UpdateLanguageCallBack);
        }
        else
        {
            Debug.LogWarning("Language Warning Text is Null");
        }

        
    }

    private void OnDestroy()
    {
        Singleton.Instance.m_EventMgr.RemoveEvent(EventName.UpdateLanguage, UpdateLanguageCallBack);
    }

    private void UpdateLanguageCallBack(int id,object param)
    {
        text.text = Singleton.Instance.m_GameLanguage.GetInfo(key, text);
    }
}
