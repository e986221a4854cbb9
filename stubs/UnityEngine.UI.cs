// A stand-in for Unity's UI: the screen prints each new value of a Text as a line.
namespace UnityEngine.UI;

public class Text : Component
{
    string shown;
    public string text { get => shown; set { if (value != shown) System.Console.WriteLine(value); shown = value; } }
}
