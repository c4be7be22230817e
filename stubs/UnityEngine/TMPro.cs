// Stand-in for TextMesh Pro (namespace TMPro): a text that holds its value like UnityEngine.UI.Text.
// The game only imports the namespace. See README "Stand-ins".
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Text
    {
    }
}
