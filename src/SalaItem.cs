/*
 * Places one random item in the room, standing on a pedestal chosen by the item's tier.
 * ConfigurarSala stores both lists and generates the item straight away, so both lists must be
 * ready when it is called. The pedestal is placed 0.7 units below the spawn point, and the item
 * floats at the point itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class SalaItem : SalaBase
{
    [Header("Punto de aparición del ítem")]
    public Transform puntoSpawnItem;         // Ahora es pública para asignar desde el Inspector

    private List<GameObject> objetosPosibles;
    private List<GameObject> pedestalesPosibles;

    public void ConfigurarSala(List<GameObject> listaObjetos, List<GameObject> listaPedestales)
    {
        pedestalesPosibles = listaPedestales;

        objetosPosibles = listaObjetos;
        GenerarItem();
    }
    void GenerarItem()
        {
            if (objetosPosibles != null && objetosPosibles.Count > 0 && puntoSpawnItem != null)
            {
                GameObject itemAleatorio = objetosPosibles[Random.Range(0, objetosPosibles.Count)];
                Vector3 pos = puntoSpawnItem.position;
                pos.y-=0.7f;
                // The item prefab's TriggerEvent reward must be an Item, and its tier's integer
                // value is used as the index into the pedestal list.
                ItemTier tier = (itemAleatorio.GetComponent<TriggerEvent>().reward as Item).tier;
                Instantiate(pedestalesPosibles[(int)tier], pos, Quaternion.identity);
                Instantiate(itemAleatorio,puntoSpawnItem.position,Quaternion.identity).AddComponent<FloatingEffect>();
            }
            else
            {
                Debug.LogWarning("No hay objetos en la lista o el punto de spawn no está asignado.");
            }
        }
}
