using UnityEngine;


public class MenuManager : MonoBehaviour
{
    public void Jugar()
    {
        Initiate.Fade("CharacterSelection", Color.black, 1f);
    }

    // Método para salir del juego
    public void Salir()
    {

        Application.Quit();  // Cierra el juego (funciona en builds)
#if UNITY_EDITOR
        Debug.Log("Saliendo del juego...");  // En el editor solo muestra un mensaje
#endif
    }
}
