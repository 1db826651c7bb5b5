using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterSelectionManager : MonoBehaviour
{
    private string objectToActivate;  // El objeto que se va a activar al cargar la escena

    private void Awake()
    {
        // Survives the load so OnSceneLoaded can run in the Game scene.
        DontDestroyOnLoad(gameObject); // Hace que este objeto no se destruya al cambiar de escena
    }

    public void Jugar()
    {
        // Subscribed here, not in Awake, so the handler reacts only to a load started by a
        // selection.
        SceneManager.sceneLoaded += OnSceneLoaded;  // Suscribirse al evento de carga de escena
        Initiate.Fade("Game", Color.black, 1f);     // Hacer la transición a la nueva escena
    }

    /// <summary>
    /// Needs an active object named "Player" in the loaded scene. The hero is its child named by
    /// objectToActivate.
    /// </summary>
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Busca el objeto que está desactivado en la escena "Game" y lo activa
        Transform objTransform = GameObject.Find("Player").transform.Find(objectToActivate);

        // Verificar si el objeto fue encontrado y activarlo
        if (objTransform != null)
        {
            objTransform.gameObject.SetActive(true); // Activar el objeto encontrado
        }

        // Dejar de escuchar el evento para evitar múltiples llamadas
        SceneManager.sceneLoaded -= OnSceneLoaded;
        // Unsubscribed before this point, so the event keeps no handler on the destroyed object.
        Destroy(gameObject);
    }

    // Asignar el valor de la opción antes de cargar la escena
    public void Archer()
    {
        // Must match the hero's child name under Player exactly.
        objectToActivate = "Archer"; // El nombre del objeto a activar
        Jugar(); // Inicia el juego y carga la nueva escena
    }
    
    public void Dragon()
    {
        objectToActivate = "Dragon"; // El nombre del objeto a activar
        Jugar(); // Inicia el juego y carga la nueva escena
    }
    
    public void Wizard()
    {
        objectToActivate = "Wizard"; // El nombre del objeto a activar
        Jugar(); // Inicia el juego y carga la nueva escena
    }
}
