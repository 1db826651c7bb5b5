// Stand-in for the scene-fade package's fader object: waits the fade time, then loads the scene.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fader : MonoBehaviour
{
    internal IEnumerator FadeAndLoad(string scene, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        SceneManager.LoadScene(scene);
        Destroy(gameObject);
    }
}
