/*
 * Data asset of named sheets of level rows; each row holds a level number, a glass count and
 * camera, position, rotation and ball-position text.
 */
using System.Collections.Generic;
using UnityEngine;

public class Td_Action : ScriptableObject
{
    public List<Sheet> sheets = new List<Sheet>();
    [System.Serializable]
    public class Sheet
    {
        public string name = string.Empty;
        public List<Param> list = new List<Param>();
    }

    [System.Serializable]
    public class Param
    {
        public int Level;
        public string Camera;
        public int GlassCount;
        public string Position;
        public string Rotation;
        public string BallPosition;
    }
}
