using UnityEngine;

public class abrirAjustes : MonoBehaviour
{
    [SerializeField] private GameObject panel;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shows the settings panel. This class never hides it.
    /// </summary>
    public void ActivarAjustes()
    {
        panel.SetActive(true);
    }
}
