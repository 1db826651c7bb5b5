using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SoundManager : MonoBehaviour
{
    public AudioSource audioSource;      // Reproductor de sonido
    public GameObject soundButton;       // Botón Play/Mute
    private bool isMuted = false;        // Estado del sonido
    private TextMeshProUGUI buttonText;       // Texto del botón

    private void Start()
    {
        // Looked up only once. Without a TextMeshProUGUI child, the toggle still mutes but the
        // label never changes.
        buttonText = soundButton.GetComponentInChildren<TextMeshProUGUI>();
    }

    public void ToggleSound()
    {
        isMuted = !isMuted;             // Alternar el estado
        audioSource.mute = isMuted;     // Silenciar o activar el sonido

        // Cambiar el texto del botón
        if (buttonText != null)
        {
            // The label shows the current state, not the action.
            buttonText.text = isMuted ? "Mute" : "Sonido";
        }
    }
}
