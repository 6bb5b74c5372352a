// Stand-in for TextMesh Pro (TMPro): a UI text that keeps the text it would draw.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
