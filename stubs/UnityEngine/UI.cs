// Stand-in for Unity's UnityEngine.UI: only what the scripts call.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

public class Image : Component
{
    public float fillAmount;
}
