/*
 * Logs a message and quits the application; `Application.Quit` has no effect inside the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class salir : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
    public void SalirDelJuego()
    {
        Debug.Log("Saliendo del juego...");
        Application.Quit();
    }
}
