/*
 * Keeps an integer setting in `PlayerPrefs` under the key `nombre`, seeding it with `numero` on
 * first run and showing it in the attached `InputField`.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegistrarNumero : MonoBehaviour
{
    [SerializeField]
    private string nombre;
    [SerializeField]
    private int numero;
    void Start()
    {
        if (!PlayerPrefs.HasKey(this.nombre))
        {
            PlayerPrefs.SetInt(this.nombre, numero);
            GetComponent<InputField>().text = numero.ToString();

        }
        else
        {
            GetComponent<InputField>().text = PlayerPrefs.GetInt(this.nombre).ToString();
        }
    }

   
    void Update()
    {
       
    }
    public void onChange() {
        // The field text must parse as an integer.
        PlayerPrefs.SetInt(this.nombre, int.Parse(GetComponent<InputField>().text));
    }
}
