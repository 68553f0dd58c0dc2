// Stand-in for Unity's UI text and image: they hold what a player would read.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }
}
