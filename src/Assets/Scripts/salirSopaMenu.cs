/*
 * Sets `panel` active when `Activar` is true and inactive otherwise, each time `activarPanel` is
 * called.
 */
using UnityEngine;

public class salirSopaMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject panel;
    [SerializeField]
    private bool Activar;
    void Start()
    {
        
    }

   
    void Update()
    {
        
    }
    public void activarPanel() {
        if (Activar)
            panel.SetActive(true);
        else
            panel.SetActive(false);
    }
}
