using UnityEngine;

public class FloatingEffect : MonoBehaviour
{
    public float velocidad = 5f;  // Velocidad del efecto flotante
    public float cantidad = 0.1f;  // Cantidad de desplazamiento vertical (puedes cambiar este valor)
    private Vector3 posicionInicial; // Posición inicial del objeto

    void Start()
    {
        // Captured only once. Later changes to localPosition are overwritten every frame.
        posicionInicial = transform.localPosition; // Guarda la posición inicial
    }

    void Update()
    {
        // El seno produce un valor entre -1 y 1, multiplicado por 'cantidad' para limitar el rango
        float desplazamiento = Mathf.Sin(Time.time * velocidad) * cantidad;
        
        // Aplica el desplazamiento sobre la posición inicial
        transform.localPosition = posicionInicial + new Vector3(0.0f, desplazamiento, 0.0f);
    }
}
