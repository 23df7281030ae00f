/*
 * Holds a local-clock moment to the second as integer fields, captured by SetNow and rebuilt by
 * GetDateTime.
 */
using UnityEngine;
using System;
public class BoxTimeData
{
    public int Year;
    public int Mouth;
    public int Day;
    public int Hour;
    public int Minute;
    public int Second;

    public void SetNow()
    {
        var time = DateTime.Now;
        Year = time.Year;
        Mouth = time.Month;
        Day = time.Day;
        Hour = time.Hour;
        Minute = time.Minute;
        Second = time.Second;
    }

    public DateTime GetDateTime()
    {
        // All-zero fields are not a valid DateTime and the constructor throws, so the fields must
        // be set first.
        return new DateTime(Year, Mouth, Day, Hour, Minute, Second);
    }

}
