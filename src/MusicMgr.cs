/*
 * Plays looping background music and one-shot sound effects through two AudioSources that Init
 * adds to this object, so Init must run before any other member is used. Each clip is loaded from
 * Resources by name on every call. Background music plays only while the music setting is on, and
 * a MusicUpdate event starts or stops it to follow that setting.
 */
using UnityEngine;

/// <summary>
/// 音乐音效管理 背景音乐只在m_MusicOpen时播放 音效只在m_SoundOpen时播放
/// </summary>
public class MusicMgr : MonoBehaviour
{
    private AudioSource m_BgSource;
    private AudioSource m_SoundSource;

    public void Init()
    {
        m_BgSource = gameObject.AddComponent<AudioSource>();
        m_BgSource.loop = true;
        m_SoundSource = gameObject.AddComponent<AudioSource>();
        Singleton.Instance.m_EventMgr.AddEvent(EventName.MusicUpdate, MusicUpdateCallBack);
    }

    /// <summary>
    /// 播放背景音乐 Resources/Music/name
    /// </summary>
    public void PlayerBgMusic(string name)
    {
        // The clip is set even while music is off, so a later MusicUpdate with music on plays it.
        m_BgSource.clip = Resources.Load("Music/" + name, typeof(AudioClip)) as AudioClip;
        if (Singleton.Instance.m_GameDataMgr.m_MusicOpen)
        {
            m_BgSource.Play();
        }
    }

    /// <summary>
    /// 播放一次音效 Resources/Sound/name
    /// </summary>
    public void PlayerSound(string name)
    {
        if (Singleton.Instance.m_GameDataMgr.m_SoundOpen)
        {
            m_SoundSource.PlayOneShot(Resources.Load("Sound/" + name, typeof(AudioClip)) as AudioClip);
        }
    }

    /// <summary>
    /// 碎玻璃音效的时长
    /// </summary>
    public float GlassTime
    {
        get
        {
            return (Resources.Load("Sound/glass", typeof(AudioClip)) as AudioClip).length;
        }
    }

    private void MusicUpdateCallBack(int id, object param)
    {
        if (Singleton.Instance.m_GameDataMgr.m_MusicOpen)
        {
            m_BgSource.Play();
        }
        else
        {
            m_BgSource.Stop();
        }
    }
}
