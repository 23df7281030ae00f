/*
 * Wraps hue, saturation and value as floats and converts them to and from a Unity Color through
 * Color.RGBToHSV and Color.HSVToRGB.
 */
using UnityEngine;

public class ColorHsv
{
    public ColorHsv()
    {
    }
    public ColorHsv(float h, float s, float v)
    {
        H = h; S = s; V = v;
    }

    public float H { get; set; }
    public float S { get; set; }
    public float V { get; set; }

    public static ColorHsv RGBToHSV(Color color)
    {
        float h, s, v;
        // Unity returns each component in the 0 to 1 range, and the color's alpha is dropped.
        Color.RGBToHSV(color, out h, out s, out v);
        return new ColorHsv(h, s, v);
    }

    public static Color HSVToRGB(ColorHsv hsv)
    {
        return Color.HSVToRGB(hsv.H, hsv.S, hsv.V);
    }
}
