/*
 * Runs a coroutine on a new temporary GameObject and destroys that object once the coroutine
 * finishes.
 */
using UnityEngine;
using System.Collections;

public class CoroutineHelper : MonoBehaviour
{
    public static Coroutine RunCoroutine(IEnumerator coroutine)
    {
        GameObject runner = new GameObject("CoroutineRunner");
        CoroutineHelper helper = runner.AddComponent<CoroutineHelper>();
        return helper.StartCoroutine(helper.Execute(coroutine, runner));
    }

    private IEnumerator Execute(IEnumerator coroutine, GameObject runner)
    {
        // Waits for the inner coroutine to complete before the runner is destroyed.
        yield return StartCoroutine(coroutine);
        Destroy(runner);
    }
}
