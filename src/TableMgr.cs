/*
 * Loads data tables stored as ScriptableObject assets under Resources/Table and indexes them for
 * lookup. Init must run before any lookup (Singleton.Awake calls it): it loads the Action and
 * Language tables and maps the rows of each table's first sheet by Level and by Key. Lookups
 * return null for unknown ids, and GetTable caches each loaded asset by path.
 */
using System.Collections.Generic;
using UnityEngine;

public class TableMgr  {
    static TableMgr instance;
    public static TableMgr Instance
    {
        get
        {
            if(instance == null)
            {
                instance = new TableMgr();
            }
            return instance;
        }
    }

    Td_Language m_Language;
    Td_Action m_Action;
    
    

    Dictionary<int, Td_Language.Param> dicLanguage = new Dictionary<int, Td_Language.Param>();
    Dictionary<int, Td_Action.Param> dicAction = new Dictionary<int, Td_Action.Param>();
    private Dictionary<string, ScriptableObject> dicTable = new Dictionary<string, ScriptableObject>();

    public void Init()
    {
        Debug.Log("Init Table...............");

        m_Action = GetTable<Td_Action>("Action");
        for (int i = 0; i < m_Action.sheets[0].list.Count; i++)
        {
            // When two rows share a Level (or a Key below), the first one wins and later ones are
            // skipped, so calling Init again adds nothing.
            if (!dicAction.ContainsKey(m_Action.sheets[0].list[i].Level))
            {
                dicAction.Add(m_Action.sheets[0].list[i].Level, m_Action.sheets[0].list[i]);
            }
        }

        m_Language = GetTable<Td_Language>("Language");
        for (int i = 0; i < m_Language.sheets[0].list.Count; i++)
        {
            if (!dicLanguage.ContainsKey(m_Language.sheets[0].list[i].Key))
            {
                dicLanguage.Add(m_Language.sheets[0].list[i].Key, m_Language.sheets[0].list[i]);
            }
        }

    }

    public Td_Language.Param GetLanguage(int key)
    {
        if (dicLanguage.ContainsKey(key))
        {
            return dicLanguage[key];
        }
        return null;
    }

    public Td_Action.Param GetAction(int level)
    {
        if (dicAction.ContainsKey(level))
        {
            return dicAction[level];
        }

        return null;
    }

    /// <summary>
    /// Returns the loaded table's own list, so changes made by the caller alter the loaded data.
    /// </summary>
    public List<Td_Action.Param> GetActionList()
    {
        return m_Action.sheets[0].list;
    }
    public T GetTable<T>(string path)
    where T : ScriptableObject
    {
         
        if (dicTable.ContainsKey(path))
        {
            return dicTable[path] as T;
        }
        // A missing asset, or one of another type, comes back null; it is logged and not cached,
        // and Init would then throw when it reads sheets.
        T t = Resources.Load("Table/" + path) as T;
        if (t == null)
        {
            Debug.Log("Table Error---------" + path);
            return null;
        }
        if (!dicTable.ContainsKey(path))
        {
            dicTable.Add(path, t);
        }
        return t;
    }
}
