using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Floating text, such as the damage number over a hit enemy.
/// </summary>
public static class TextHelper
{
    private const float duration = 1f; // Segundos que tarda en subir y desvanecerse
    private const float riseSpeed = 1f; // Unidades por segundo hacia arriba

    public static void ShowUpwardText(string text, Vector3 position, Color color, FontStyles style)
    {
        GameObject textObject = new GameObject("UpwardText");
        textObject.transform.position = position;
        TextMeshPro textMesh = textObject.AddComponent<TextMeshPro>();
        textMesh.text = text;
        textMesh.color = color;
        textMesh.fontStyle = style;
        CoroutineHelper.RunCoroutine(RiseAndFade(textMesh, color));
    }

    private static IEnumerator RiseAndFade(TextMeshPro textMesh, Color color)
    {
        for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
        {
            textMesh.transform.position += Vector3.up * riseSpeed * Time.deltaTime;
            textMesh.color = new Color(color.r, color.g, color.b, 1f - elapsed / duration);
            yield return null;
        }
        Object.Destroy(textMesh.gameObject);
    }
}
