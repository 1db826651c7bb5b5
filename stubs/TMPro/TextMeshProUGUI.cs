// Stand-in for TextMeshPro's TextMeshProUGUI: text on the canvas.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
