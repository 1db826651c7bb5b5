using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps one heart child per point of MaxHealth and fills the first Health hearts.
/// </summary>
public class VidaJugador : MonoBehaviour
{
    [SerializeField] private GameObject corazonPrefab; // Prefab del corazón
    [SerializeField] private Transform contenedorCorazones; // Panel donde se organizan los corazones
    [SerializeField] private Sprite corazonLleno; // Sprite del corazón lleno
    [SerializeField] private Sprite corazonVacio; // Sprite del corazón vacío

    private Character character; // Referencia directa al Singleton Character

    void Start()
    {
        // Suscribirse al evento de cambios en las stats
        character = Character.Instance;
        // Character.Instance must be set already; Character assigns it in Awake, which runs before
        // this Start.
        character.OnStatsChanged += ActualizarBarraDeVida;

        // Actualizar al inicio
        ActualizarBarraDeVida();
    }

    /// <summary>
    /// Unsubscribing stops the event from calling into this destroyed object.
    /// </summary>
    void OnDestroy()
    {
        // Cancelar la suscripción para evitar errores
        character.OnStatsChanged -= ActualizarBarraDeVida;
    }

    private void ActualizarBarraDeVida()
    {
        // Adds hearts until the count reaches MaxHealth; a fractional max rounds the count up.
        while (contenedorCorazones.childCount < character.stats[StatsEnum.MaxHealth])
        {
            Instantiate(corazonPrefab, contenedorCorazones);
        }

        // Destroy is deferred to the end of the frame, so childCount still includes the removed
        // hearts in the loop below.
        for (int i = contenedorCorazones.childCount - 1; i >= character.stats[StatsEnum.MaxHealth]; i--)
        {
            Destroy(contenedorCorazones.GetChild(i).gameObject);
        }

        for (int i = 0; i < contenedorCorazones.childCount; i++)
        {
            Image corazonImage = contenedorCorazones.GetChild(i).GetComponent<Image>();
            // Heart i is full when i < Health, e.g. Health 2.5 fills hearts 0, 1 and 2.
            corazonImage.sprite = (i < character.stats[StatsEnum.Health]) ? corazonLleno : corazonVacio;
        }
    }
}
