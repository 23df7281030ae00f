/*
 * Spawns particle effect prefabs loaded from the Effect resource folder, places them, and mutes
 * their AudioSource when the game's sound setting is off. Each Show method takes the largest
 * constant start lifetime among the prefab's particle systems and, in most variants only when
 * looping is not requested, destroys the effect after that time. The variants differ in where the
 * instance lives: under the given parent, beside it under the parent's parent, or at a world
 * position. EnemyHitEffect instances spawned through ShowEffectOut are pooled in m_ListEffectCatch
 * instead of destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectMgr
{
    private List<GameObject> listEffect = new List<GameObject>();
    /// <summary>
    /// Pool of inactive EnemyHitEffect instances; ShowEffectOut takes from the front, and its timer
    /// callback appends finished ones.
    /// </summary>
    private List<GameObject> m_ListEffectCatch = new List<GameObject>();

    private static EffectMgr instance;
    /// <summary>
    /// Created lazily on first access, so every caller shares one manager and its pool.
    /// </summary>
    public static EffectMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new EffectMgr();
            }
            return instance;
        }
    }

    /// <summary>
    /// Sets startColor on each active ParticleSystem under the effect, root included; particles
    /// already emitted keep their color.
    /// </summary>
    public void ChangeEffectColor(Color color, GameObject effect)
    {
        var effects = effect.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < effects.Length; i++)
        {
            var main = effects[i].main;
            main.startColor = color;
        }
    }

    public GameObject ShowEffect(string effectName, GameObject parent, Vector3 offset, Color color, bool isLoop = false)
    {
        // The instance becomes a child of parent, and Gutil.InstanceGameObject resets its local
        // position and scale, so offset is in the parent's local space.
        var effect = Gutil.InstanceGameObject("Effect/" + effectName, parent);
        effect.transform.localPosition = offset;
        // Only the root's AudioSource is muted, by setting its volume to 0; audio on child objects
        // is left as authored.
        if (!Singleton.Instance.m_GameDataMgr.m_SoundOpen && effect.GetComponent<AudioSource>() != null)
        {
            effect.GetComponent<AudioSource>().volume = 0;
        }

        var effects = effect.GetComponentsInChildren<ParticleSystem>();
        // Example: child systems with start lifetimes 0.5 and 1.2 give destoryTime 1.2, so a
        // non-looping effect is destroyed 1.2 seconds after spawn; with no particle systems it
        // stays 0 and the object is destroyed at the end of the frame.
        float destoryTime = 0;
        for (int i = 0; i < effects.Length; i++)
        {
            if (effects[i].main.startLifetime.constant > destoryTime)
            {
                destoryTime = effects[i].main.startLifetime.constant;
            }
            var main = effects[i].main;
            if (isLoop)
            {
                // This only switches looping on; a false isLoop leaves the prefab's own loop
                // setting.
                main.loop = true;
            }
            main.startColor = color;
        }
        if (!isLoop)
        {
            MonoBehaviour.Destroy(effect, destoryTime);
        }
        return effect;
    }

    /// <summary>
    /// 对象直接创建在外面
    /// </summary>
    public GameObject ShowEffectOut(string effectName, GameObject parent, Vector3 offset, Color color, bool isLoop = false)
    {
        GameObject effect = null;
        // Only this effect name is pooled; every other name is instantiated and destroyed
        // normally.
        if (effectName == "EnemyHitEffect")
        {
            if (m_ListEffectCatch.Count > 0)
            {
                effect = m_ListEffectCatch[0];
                m_ListEffectCatch.RemoveAt(0);
                // A reused instance is moved under parent's parent like a new one but keeps its
                // current scale, since only new instances get Gutil's reset.
                effect.transform.SetParent(parent.transform.parent);
                effect.SetActive(true);
            }
            else
            {
                effect = Gutil.InstanceGameObject("Effect/" + effectName, parent.transform.parent.gameObject);
            }
        }
        else
        {
            effect = Gutil.InstanceGameObject("Effect/" + effectName, parent.transform.parent.gameObject);
        }
        // The position is parent's local position plus offset, which works because the effect
        // shares parent's own parent as its space.
        effect.transform.localPosition = parent.transform.localPosition + offset;
        if (!Singleton.Instance.m_GameDataMgr.m_SoundOpen && effect.GetComponent<AudioSource>() != null)
        {
            effect.GetComponent<AudioSource>().volume = 0;
        }

        var effects = effect.GetComponentsInChildren<ParticleSystem>();
        float destoryTime = 0;
        for (int i = 0; i < effects.Length; i++)
        {
            if (effects[i].main.startLifetime.constant > destoryTime)
            {
                destoryTime = effects[i].main.startLifetime.constant;
            }
            var main = effects[i].main;
            if (isLoop)
            {
                main.loop = true;
            }
            main.startColor = color;
        }
        if (!isLoop)
        {
            if (effectName == "EnemyHitEffect")
            {
                // Instead of being destroyed, the instance goes to a timer built with destoryTime
                // whose callback returns it to the pool, hides it and parks it at x 10000.
                Singleton.Instance.m_TimeUtil.AddTimer(new TimerData(destoryTime, () =>
                {
                    m_ListEffectCatch.Add(effect);
                    effect.SetActive(false);
                    effect.transform.localPosition = new Vector3(10000, 0, 0);
                }));
            }
            else
            {
                MonoBehaviour.Destroy(effect, destoryTime);
            }
        }
        return effect;
    }


    /// <summary>
    /// Places the effect beside parent as ShowEffectOut does, but it never pools and leaves
    /// particle colors as authored.
    /// </summary>
    public GameObject ShowEffect(string effectName, GameObject parent, Vector3 offset, bool isLoop = false)
    {
        var effect = Gutil.InstanceGameObject("Effect/" + effectName, parent.transform.parent.gameObject);
        effect.transform.localPosition = parent.transform.localPosition + offset;
        if (!Singleton.Instance.m_GameDataMgr.m_SoundOpen && effect.GetComponent<AudioSource>() != null)
        {
            effect.GetComponent<AudioSource>().volume = 0;
        }
        var effects = effect.GetComponentsInChildren<ParticleSystem>();
        float destoryTime = 0;
        for (int i = 0; i < effects.Length; i++)
        {
            if (effects[i].main.startLifetime.constant > destoryTime)
            {
                destoryTime = effects[i].main.startLifetime.constant;
            }
            if (isLoop)
            {
                effects[i].loop = true;
            }
        }
        if (!isLoop)
        {
            MonoBehaviour.Destroy(effect, destoryTime);
        }
        return effect;
    }

    /// <summary>
    /// Works like the colored ShowEffect, with offset in parent's local space, but particle colors
    /// are left unchanged.
    /// </summary>
    public GameObject ShowEffectLocal(string effectName, GameObject parent, Vector3 offset, bool isLoop = false)
    {
        var effect = Gutil.InstanceGameObject("Effect/" + effectName, parent);
        effect.transform.localPosition = offset;
        if (!Singleton.Instance.m_GameDataMgr.m_SoundOpen && effect.GetComponent<AudioSource>() != null)
        {
            effect.GetComponent<AudioSource>().volume = 0;
        }

        var effects = effect.GetComponentsInChildren<ParticleSystem>();
        float destoryTime = 0;
        for (int i = 0; i < effects.Length; i++)
        {
            if (effects[i].main.startLifetime.constant > destoryTime)
            {
                destoryTime = effects[i].main.startLifetime.constant;
            }
            if (isLoop)
            {
                effects[i].loop = true;
            }
        }
        if (!isLoop)
        {
            MonoBehaviour.Destroy(effect, destoryTime);
        }
        return effect;
    }

    /// <summary>
    /// Positions the effect in world space under parent; it is destroyed after the computed
    /// lifetime whatever isLoop is, and nothing is returned.
    /// </summary>
    public void ShowEffectAtPos(string effectName, GameObject parent, Vector3 pos, bool isLoop = false)
    {
        var effect = Gutil.InstanceGameObject("Effect/" + effectName, parent);
        effect.transform.position = pos;
        if (!Singleton.Instance.m_GameDataMgr.m_SoundOpen && effect.GetComponent<AudioSource>() != null)
        {
            effect.GetComponent<AudioSource>().volume = 0;
        }
        var effects = effect.GetComponentsInChildren<ParticleSystem>();
        float destoryTime = 0;
        for (int i = 0; i < effects.Length; i++)
        {
            if (effects[i].main.startLifetime.constant > destoryTime)
            {
                destoryTime = effects[i].main.startLifetime.constant;
            }
            if (isLoop)
            {
                effects[i].loop = true;
            }
        }
        MonoBehaviour.Destroy(effect, destoryTime);
    }
}
