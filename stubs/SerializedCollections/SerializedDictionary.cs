// Stand-in for the serialized-dictionary package's SerializedDictionary: a Dictionary the editor
// can show.
using System.Collections.Generic;

namespace AYellowpaper.SerializedCollections
{
    public class SerializedDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
