/*
 * Keeps the player's stats, resources, regeneration rates and inventory in serialized dictionaries
 * and exposes them through one static instance. Every method that changes a value raises
 * OnStatsChanged so listeners can redraw. A coroutine started in Awake adds each positive regen
 * rate to the resource of the same name once per second, going through AddResource, which caps at
 * the matching "Max" resource and floors at zero. Damage through AddStat flashes the sprite and
 * can trigger death. FlashRed and Die use components fetched in Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AYellowpaper.SerializedCollections;
using UnityEngine;

public class Character : MonoBehaviour
{
    public float animatorSpeed;
    public float delayBeforeShoot;

    public Vector3 projectileOffsetX; // Ajuste vertical o horizontal hacia la derecha o izquierda
    public Vector3 projectileOffsetY; // Ajuste vertical o horizontal hacia arriba o abajo
    private SpriteRenderer spriteRenderer;

    public GameObject projectilePrefab;
    private Animator animator;
    public new Transform transform;


    public event Action OnStatsChanged;

    public static Character Instance { get; private set; }

    public SerializedDictionary<RegenEnum,float> regen = new SerializedDictionary<RegenEnum, float>();
    public SerializedDictionary<ResourcesEnum,float> resources = new SerializedDictionary<ResourcesEnum, float>();
    public SerializedDictionary<StatsEnum,float> stats = new SerializedDictionary<StatsEnum, float>();
    public List<Item> inventory = new List<Item>();

    private void Awake()
    {
        // A second copy destroys its own GameObject and returns before it takes Instance or starts
        // regeneration, so only the first instance regenerates.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        StartCoroutine(RegenResources());
    }

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
    }

    private IEnumerator RegenResources()
    {
        while (true)
        {
            // Only rates above zero are applied, so a rate clamped to zero by AddRegen stops
            // regeneration for that resource.
            var regenDict =  regen.Where(x => x.Value > 0);
            foreach (var regenValue in regenDict)
            {
                // The regen key is matched by name to a resource; Enum.Parse throws if a RegenEnum
                // name has no ResourcesEnum counterpart.
                var resource = (ResourcesEnum)Enum.Parse(typeof(ResourcesEnum), regenValue.Key.ToString());
                AddResource(resource, regenValue.Value);
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// SetStat and UpdateStat both overwrite the value with no clamping and then notify listeners.
    /// </summary>
    public void SetStat(StatsEnum stat,float value)
    {
        stats[stat] = value;
        OnStatsChanged?.Invoke();
    }

    public void UpdateStat(StatsEnum stat,float value)
    {
        stats[stat] = value;
        OnStatsChanged?.Invoke();
    }

    public void AddStat(StatsEnum stat,float value)
    {
        stats[stat] += value;

        // Only negative Health changes flash red and check for death; e.g. health 1 plus -3 gives
        // -2, which is clamped to 0 before Die runs.
        if (stat == StatsEnum.Health && value < 0)
        {
            StartCoroutine(FlashRed());
            if (stats[stat] <= 0)
            {
                stats[stat] = 0;
                Die();
            }
        }
        
        // Healing cannot exceed MaxHealth; e.g. MaxHealth 5, health 4, adding 3 gives 7, which is
        // cut back to 5.
        if (stat == StatsEnum.Health && stats[StatsEnum.Health] > stats[StatsEnum.MaxHealth])
        {
            stats[stat] = stats[StatsEnum.MaxHealth];
        }
        OnStatsChanged?.Invoke();
    }

    public void UpdateResource(ResourcesEnum resource, float value)
    {
        resources[resource] = value;
        OnStatsChanged?.Invoke();
    }

    public void SetResource(ResourcesEnum resource, float value)
    {
        resources[resource] = value;
        OnStatsChanged?.Invoke();
    }

    public void AddResource(ResourcesEnum resource, float value)
    {
        if (!resources.ContainsKey(resource))
        {
            resources[resource] = 0f;
        }
        // The cap is the resource whose name is "Max" plus this one's, e.g. Mana uses MaxMana. For
        // example, Mana 8 with MaxMana 10 plus 5 reaches 13, so it is set to 10; Mana 3 plus -12
        // gives -9, which the floor below raises to 0.
        var maxResource = (ResourcesEnum)Enum.Parse(typeof(ResourcesEnum), "Max" + resource.ToString());
        if (resources[resource] + value >= resources[maxResource])
        {
            resources[resource] = resources[maxResource];
        }
        else
        {
             resources[resource] += value;
        }
        if (resources[resource] < 0)
        {
            resources[resource] = 0;
        }
        OnStatsChanged?.Invoke();
    }

    public void AddRegen(RegenEnum regen, float value)
    {
        // A missing regen entry starts at zero, and the total is floored at zero, so negative
        // additions can only switch regeneration off.
        if (!this.regen.ContainsKey(regen))
        {
            this.regen[regen] = 0f;
        }
        this.regen[regen] += value;

        if (this.regen[regen] < 0)
        {
            this.regen[regen] = 0;
        }
        OnStatsChanged?.Invoke();
    }

    private IEnumerator FlashRed()
    {
        spriteRenderer.color = Color.red;
        yield return new WaitForSeconds(0.1f);
        spriteRenderer.color = Color.white;
    }

    private void Die()
    {
        // Movement is disabled so input no longer moves the body, and the animator is sent to its
        // death state.
        Movement movement = GetComponent<Movement>();
        if (movement != null)
        {
            movement.enabled = false;
        }
        animator.SetBool("IsDead", true);
    }
}
