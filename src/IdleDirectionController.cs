using UnityEngine;

/// <summary>
/// Turns the last move direction into a single idle facing; vertical wins when both axes are
/// non-zero.
/// </summary>
public class IdleDirectionController : MonoBehaviour
{
    private Animator animator;
    public float lastHorizontalInput;
    public float lastVerticalInput;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        // Reads back the values Movement writes to the animator each frame.
        lastHorizontalInput = animator.GetFloat("MoveX");
        lastVerticalInput = animator.GetFloat("MoveY");

        // Lógica de idle basada en el último movimiento
        if (lastHorizontalInput != 0)
        {
            animator.SetFloat("IdleX", lastHorizontalInput);
            animator.SetFloat("IdleY", 0); // Reinicia el eje Y para mirar hacia los lados
        }
        if (lastVerticalInput != 0)
        {
            animator.SetFloat("IdleY", lastVerticalInput);
            animator.SetFloat("IdleX", 0); // Reinicia el eje X para mirar hacia arriba/abajo
        }
    }
}
