// Part of the plain stand-in for the Unity engine: the UI text the game's scripts set.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
    internal override string Shown => text;
}
