using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Health bar driven by its own health count, starting full at maxHealth.
/// </summary>
public class BossBar : MonoBehaviour
{
    [SerializeField] private int maxHealth = 100; // Vida máxima del jefe
    [SerializeField] private Image healthBarFill; // Imagen de relleno de la barra de vida
    private int currentHealth; // Vida actual del jefe

    void Start()
    {
        currentHealth = maxHealth; // Inicializa la vida actual con la vida máxima
        UpdateHealthBar(); // Actualiza la barra de vida al inicio
    }

    // Método para actualizar la vida del jefe
    public void TakeDamage(int damage)
    {
        currentHealth -= damage;
        // Clamping keeps the fill in 0..1, e.g. 30 damage at 20 health shows empty rather than
        // negative.
        currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth); // Asegura que la vida se mantenga dentro de los límites
        UpdateHealthBar(); // Actualiza la barra de vida después de recibir daño
    }

    // Método para actualizar la barra de vida
    private void UpdateHealthBar()
    {
        // The float cast avoids integer division, which would give 0 for anything below full.
        float fillAmount = (float)currentHealth / maxHealth; // Calcula el porcentaje de vida restante
        healthBarFill.fillAmount = fillAmount; // Actualiza la barra de vida
    }
}
