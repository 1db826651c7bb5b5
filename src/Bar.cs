using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-resource UI state; targetFillAmount is only written by AddResource, while Update reads
/// currentFillAmount.
/// </summary>
[System.Serializable]
public class ResourceBar
{
    public Image fill;
    public float targetFillAmount;
    public float currentFillAmount;
}

/// <summary>
/// Draws one fill image per resource as the ratio of its current value to its "Max" counterpart.
/// </summary>
public class Bar : MonoBehaviour
{
    [SerializeField] private int maxValue = 100; // Valor máximo para mostrar en la barra

    // Referencias a las imágenes de relleno de cada recurso
    public GameObject manaBarFill;
    public GameObject fireBarFill;
    [SerializeField] private Image resourceBarBackground; // Imagen de fondo de la barra de recursos

    private Dictionary<ResourcesEnum, ResourceBar> resourceBars; // Diccionario para almacenar las barras de acuerdo con el recurso

    // Singleton
    public static Bar Instance;

    void Start()
    {
        InitResourcesBar();
    }

    /// <summary>
    /// The dictionary is built in Awake so it exists before any Start or Update reads it;
    /// manaBarFill and fireBarFill must be assigned or GetComponent throws here.
    /// </summary>
    void Awake()
    {
        // Asigna la instancia del Singleton
        Instance = this;

        // Inicializa el diccionario con las barras
        resourceBars = new Dictionary<ResourcesEnum, ResourceBar>
        {
            { ResourcesEnum.Mana, new ResourceBar { fill = manaBarFill.GetComponent<Image>(), targetFillAmount = 0f, currentFillAmount = 1f } },
            { ResourcesEnum.Fire, new ResourceBar { fill = fireBarFill.GetComponent<Image>(), targetFillAmount = 0f, currentFillAmount = 1f } },
        };
    }

    public void Update()
    {
        foreach (var resourceBar in resourceBars)
        {
            // Every key needs a matching "Max" enum member, e.g. Mana needs MaxMana, or Enum.Parse
            // throws.
            ResourcesEnum maxResource = (ResourcesEnum)System.Enum.Parse(typeof(ResourcesEnum), "Max" + resourceBar.Key.ToString());
            if(Character.Instance.resources.ContainsKey(resourceBar.Key))
            {
                // If the Max entry is missing from resources the indexer throws; a max of zero
                // gives Infinity or NaN.
                float fillAmount = Character.Instance.resources[resourceBar.Key] / Character.Instance.resources[maxResource];
                if (fillAmount != resourceBar.Value.currentFillAmount)
                {
                    // Eases a fraction (5 × deltaTime) of the gap each frame, e.g. 0.2 toward 1.0
                    // at 60 fps moves to about 0.267, so the float rarely equals the target and
                    // this keeps running.
                    resourceBar.Value.currentFillAmount = Mathf.Lerp(resourceBar.Value.currentFillAmount, fillAmount, Time.deltaTime * 5);
                    resourceBar.Value.fill.fillAmount = resourceBar.Value.currentFillAmount;
                }
            }
        }
    }

    // Método para actualizar la barra de un recurso específico
    public void AddResource(ResourcesEnum resource, float value)
    {
        resourceBars[resource].targetFillAmount = value;
    }

    // Método para inicializar las barras de recursos
    private void InitResourcesBar()
    {
        // Only resources with a positive regen get their bar and background turned on.
        var regenDict =  Character.Instance.regen.Where(x => x.Value > 0);
        foreach (var regenValue in regenDict)
        {
            ResourcesEnum resourceType;
            // RegenEnum names are matched by text to ResourcesEnum names; regens with no matching
            // resource are skipped.
            if (System.Enum.TryParse<ResourcesEnum>(regenValue.Key.ToString(), out resourceType))
            {
                if (resourceBars.ContainsKey(resourceType))
                {
                    ResourceBar resourceBar = resourceBars[resourceType];
                    resourceBar.fill.enabled = true;
                    resourceBar.fill.gameObject.SetActive(true); 
                    resourceBarBackground.gameObject.SetActive(true); 
                    resourceBar.fill.fillAmount = 1;
                }
            } 
        }
    }
}
