/*
 * Checks the two input fields before leaving the settings screen: `VolverMenu` loads build index 0
 * and `QuitarMenu` hides `panel`, each only when both fields hold positive integers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VolverEscenaSuma : MonoBehaviour
{
    [SerializeField]
    private InputField input,input2;
    [SerializeField]
    private string textoAviso,textoAviso2;
    [SerializeField]
    private Text aviso;
    [SerializeField]
    private GameObject panel;
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
    public void VolverMenu() {
        // `input` is checked first, so its warning wins: 0 and 5 shows `textoAviso`, while 3 and
        // abc shows `textoAviso2`.
        if (int.TryParse(input.text, out int vidas) && vidas > 0)
        {
            if (int.TryParse(input2.text, out int maximo) && maximo > 0)
            {
                SceneManager.LoadScene(0);
            }
            else
            {
                aviso.text = textoAviso2;
            }
        }
        else
        {
            aviso.text = textoAviso;
        }
    }
    public void QuitarMenu()
    {
        if (int.TryParse(input.text, out int vidas) && vidas > 0)
        {
            if (int.TryParse(input2.text, out int maximo) && maximo > 0)
            {
                panel.SetActive(false);
            }
            else
            {
                aviso.text = textoAviso2;
            }
        }
        else
        {
            aviso.text = textoAviso;
        }
    }
}
