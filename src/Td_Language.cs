/*
 * Asset type for the localization table: sheets of rows, each row holding a numeric Key and one
 * text column per language. TableMgr indexes only sheets[0] by Key, and GameLanguage.GetInfo picks
 * the column.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Td_Language : ScriptableObject
{
    public List<Td_Language.Sheet> sheets = new List<Td_Language.Sheet>();

    [Serializable]
    public class Sheet
    {
        public string name = string.Empty;
        public List<Td_Language.Param> list = new List<Td_Language.Param>();
    }

    [Serializable]
    public class Param
    {
        public int Key;
        public string EN;
        public string CN;
        public string TW;
        public string NL;
        public string FR;
        public string DE;
        public string IT;
        public string ML;
        public string PT;
        public string XB;
    }
}
