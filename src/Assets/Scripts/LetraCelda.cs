/*
 * One clickable letter cell of the word search. Its button toggles selection and reports each
 * change to the SopaDeLetras singleton. The colour shows the state: white when free, yellow when
 * selected, green when part of a found word.
 */
using UnityEngine;
using UnityEngine.UI;

public class LetraCelda : MonoBehaviour
{
    public Text letraTexto;
    public char letra;
    public int fila, columna;
    private bool seleccionada = false;
    private Image imagen;

    private bool parteDePalabraCorrecta = false;

    void Awake()
    {
        imagen = GetComponent<Image>();
        if (imagen == null)
        {
            Debug.LogError("No se encontró Image en el mismo objeto");
        }

        GetComponent<Button>().onClick.AddListener(ToggleSeleccion);
    }

    public void Inicializar(char letra, int fila, int columna)
    {
        this.letra = letra;
        this.fila = fila;
        this.columna = columna;

        if (letraTexto != null)
        {
            letraTexto.text = letra.ToString();
        }
        else
        {
            Debug.LogError("letraTexto no está asignado en el prefab");
        }

        if (imagen == null)
        {
            // Awake normally sets this field, but it is fetched again here so the colour reset
            // below has an Image to work on.
            imagen = GetComponent<Image>();
        }

        imagen.color = Color.white;
        seleccionada = false;
    }

    public void ToggleSeleccion()
    {
        // Cells of a found word are locked. ResetearColor turns them white but leaves this flag
        // set.
        if (parteDePalabraCorrecta) return;

        if (seleccionada)
        {
            seleccionada = false;
            imagen.color = Color.white;
            SopaDeLetras.Instance.DeseleccionarLetra(this);
        }
        else
        {
            seleccionada = true;
            imagen.color = Color.yellow;
            SopaDeLetras.Instance.SeleccionarLetra(this);
        }
    }

    public void MarcarCorrecta()
    {
        Debug.Log($"Marcando correcta: {letra} ({fila}, {columna})");
        // This flag is set once and is never cleared in this class, so the cell stays green and
        // unclickable until it is destroyed when the next board is built.
        parteDePalabraCorrecta = true;
        imagen.color = Color.green;
    }

    public void ResetearColor()
    {
        imagen.color = Color.white;
        seleccionada = false;
    }

}
