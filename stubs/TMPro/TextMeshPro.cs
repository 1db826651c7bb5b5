// Stand-in for TextMeshPro's TextMeshPro: text placed in the world.
namespace TMPro
{
    public class TextMeshPro : TMP_Text
    {
    }
}
