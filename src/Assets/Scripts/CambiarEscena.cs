/*
 * Loads the scene at build index `index` when `ChangeScene` is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CambiarEscena : MonoBehaviour
{
    public int index;
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
    public void ChangeScene() {
        SceneManager.LoadScene(index); 
    }
}
