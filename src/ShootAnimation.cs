/*
 * Turns an arrow key press into one or more projectiles. Only one key is read per frame, checked
 * in the order right, left, up, down, and no new shot starts while isShooting is set. When the
 * ProjectileAmmount stat is above one, the shots are spread sideways to the firing direction. The
 * coroutine sets the animator, locks Movement, spawns and aims the projectile and schedules the
 * bow sound. After animatorSpeed divided by FireRate seconds it releases both locks.
 */
using System.Collections;
using UnityEngine;

public class ShootAnimation : MonoBehaviour
{
    private Animator animator;
    private Movement movement;
    private bool isShooting;

    [SerializeField] private AudioSource audioSource; // Fuente de audio
    [SerializeField] private AudioClip bowSound;

    void Start()
    {
        animator = GetComponent<Animator>();
        movement = GetComponent<Movement>();

        // Asegurarse de que hay un AudioSource configurado
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
            if (audioSource == null)
            {
                Debug.LogError("AudioSource no asignado ni encontrado en " + gameObject.name);
            }
        }
    }

    void Update()
    {
        if (!isShooting)
        {
            float shootX = 0f, shootY = 0f;
            bool shooting = false;

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                shootX = 1f;
                shooting = true;
            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                shootX = -1f;
                shooting = true;
            }
            else if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                shootY = 1f;
                shooting = true;
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                shootY = -1f;
                shooting = true;
            }

            if (shooting)
            {
                float ammount = Character.Instance.stats[StatsEnum.ProjectileAmmount];
                // With one projectile or fewer, a single shot is fired from the unshifted
                // position.
                if (ammount > 1)
                {
                    // Calcular el desplazamiento lateral
                    Vector3 shootDirection = new Vector3(shootX, shootY, 0f);
                    // Crossing with forward gives the sideways direction in the 2D plane; e.g.
                    // shooting right, (1,0,0) crossed with (0,0,1) is (0,-1,0).
                    shootDirection = Vector3.Cross(shootDirection.normalized, Vector3.forward);
                    Vector3 lateralOffsetDirection = shootDirection.normalized;
                    float spacing = 0.4f; // Distancia lateral entre proyectiles
                    // The offsets are centred on the player; e.g. 3 projectiles give offsets -0.4,
                    // 0 and 0.4.
                    float offsetStart = -spacing * (ammount - 1) / 2;

                    for (int i = 0; i < ammount; i++)
                    {
                        float lateralOffset = offsetStart + i * spacing;
                        // The transform is shifted, the coroutine is started, and the shift is
                        // undone. StartCoroutine runs ShootCoroutine up to its first yield at
                        // once, so each spawn reads the shifted position.
                        transform.position = transform.position + (lateralOffsetDirection*lateralOffset);
                        StartCoroutine(ShootCoroutine(shootX, shootY));
                        transform.position = transform.position - (lateralOffsetDirection*lateralOffset);
                    }
                }
                else
                {
                    StartCoroutine(ShootCoroutine(shootX, shootY));
                }
            }
        }
    }

    private IEnumerator ShootCoroutine(float shootX, float shootY)
    {
        // The flag is set inside the coroutine, so all shots in one spread are started in the same
        // frame before Update next checks it.
        isShooting = true;

        animator.SetFloat("ShootX", shootX);
        animator.SetFloat("ShootY", shootY);
        animator.SetBool("IsShooting", true);
        // FireRate scales the animator speed, so a higher rate plays the shooting animation
        // faster.
        animator.speed = Character.Instance.stats[StatsEnum.FireRate]; 

        movement.SetShooting(true);

        Vector3 spawnPosition = transform.position;

        // Horizontal shots mirror the X offset by direction and keep the Y offset; vertical shots
        // mirror the Y offset and keep X.
        if (Mathf.Abs(shootX) == 1)
        {
            spawnPosition.y += Character.Instance.projectileOffsetX.y;
            spawnPosition.x += Character.Instance.projectileOffsetX.x * shootX;
        }
        else if (Mathf.Abs(shootY) == 1)
        {
            spawnPosition.y += Character.Instance.projectileOffsetY.y * shootY;
            spawnPosition.x += Character.Instance.projectileOffsetY.x;
        }

        GameObject projectile = Instantiate(Character.Instance.projectilePrefab, spawnPosition, Quaternion.identity);

        Projectile projectileScript = projectile.GetComponent<Projectile>();
        // The direction is set right after spawning, from the unit key direction rather than the
        // sideways offset, so all spread projectiles fly parallel.
        projectileScript.SetDirection(new Vector2(shootX, shootY));

         // Iniciar la corrutina para reproducir el sonido con delay
        StartCoroutine(PlayBowSoundWithDelay(0.7f));

        // The lock lasts animatorSpeed divided by FireRate; e.g. animatorSpeed 1 and FireRate 2
        // give 0.5 seconds before the next shot or any movement.
        yield return new WaitForSeconds(Character.Instance.animatorSpeed / Character.Instance.stats[StatsEnum.FireRate]); 

        isShooting = false;
        animator.SetBool("IsShooting", false);

        // The animator speed is restored to 1 so other animations are not left running at the
        // fire-rate speed.
        animator.speed = 1f;
        movement.SetShooting(false);
    }

     /// <summary>
     /// The bow sound waits a fixed 0.7 seconds, regardless of FireRate.
     /// </summary>
     private IEnumerator PlayBowSoundWithDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (audioSource != null && bowSound != null)
        {
            audioSource.PlayOneShot(bowSound);
        }
    }
}
