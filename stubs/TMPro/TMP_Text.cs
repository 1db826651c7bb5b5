// Stand-in for TextMeshPro's TMP_Text: the text, its colour and style; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public FontStyles fontStyle;
    }
}
