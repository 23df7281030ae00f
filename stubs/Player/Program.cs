// The start, standing in for Unity's player on a device (not rebuilt here): it loads StartUp,
// then reads one command a line from standard input and does the host's part for it.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Host.Start("StartUp");
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] word = line.Trim().Split(' ', 3);
    switch (word[0])
    {
        case "wait":
            Host.Wait(float.Parse(word[1], CultureInfo.InvariantCulture));
            break;
        case "tap":
            if (!Host.Tap(word[1]))
            {
                Console.WriteLine("no active Button " + word[1]);
            }
            break;
        case "type":
            if (!Host.Type(word[1], word.Length > 2 ? word[2] : ""))
            {
                Console.WriteLine("no active InputField " + word[1]);
            }
            break;
        case "key":
            Host.Key(Enum.Parse<KeyCode>(word[1]));
            break;
        case "drag":
            float[] p = Array.ConvertAll(line.Trim().Split(' ')[1..], s => float.Parse(s, CultureInfo.InvariantCulture));
            Host.Drag(new Vector2(p[0], p[1]), new Vector2(p[2], p[3]));
            break;
        case "screen":
            foreach (Transform child in GameObject.Find("Canvas").transform)
            {
                PrintScreen(child);
            }
            break;
        case "":
            break;
        default:
            Console.WriteLine("unknown command " + word[0]);
            break;
    }
}

// Each active object with its screen point and, where it has one, its text or value.
static void PrintScreen(Transform t)
{
    if (!t.gameObject.activeInHierarchy)
    {
        return;
    }
    var text = t.GetComponent<Text>();
    var slider = t.GetComponent<Slider>();
    var input = t.GetComponent<InputField>();
    string value = text != null ? text.text : slider != null ? slider.value.ToString(CultureInfo.InvariantCulture) : input != null ? input.text : null;
    Console.WriteLine(t.name + " " + Mathf.RoundToInt(t.position.x) + "," + Mathf.RoundToInt(t.position.y) + (value == null ? "" : ": " + value));
    foreach (Transform child in t)
    {
        PrintScreen(child);
    }
}
