// Stand-in for TextMeshPro's TMP_Dropdown: the selected option, -1 for none.
using UnityEngine;

namespace TMPro
{
    public class TMP_Dropdown : Behaviour
    {
        public int value;
    }
}
