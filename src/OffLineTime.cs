/*
 * Plain date and time fields to the second, with no behavior.
 */
using UnityEngine;

public class OffLineTime
{
    public int Year;
    public int Mouth;
    public int Day;
    public int Hour;
    public int Minute;
    public int Second;
}
