/*
 * Plain year, month and day fields with no behavior or validation.
 */
using UnityEngine;

public class TimeData
{
    public int Year;
    public int Mouth;
    public int Day;
}
