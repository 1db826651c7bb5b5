// Stand-in for the scene-fade package's Initiate: loads the scene once the fade time has passed;
// nothing is drawn.
using UnityEngine;

public static class Initiate
{
    public static void Fade(string scene, Color color, float damp)
    {
        var fader = new GameObject("Fader").AddComponent<Fader>();
        Object.DontDestroyOnLoad(fader.gameObject);
        fader.StartCoroutine(fader.FadeAndLoad(scene, 1f / damp));
    }
}
