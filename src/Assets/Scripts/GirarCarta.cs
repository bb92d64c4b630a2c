/*
 * Flips a card open with a half turn when it is clicked. If the GameController object has a
 * GestionParejas, the card is handed to it; otherwise the card is checked with GestionarCartas and
 * turned back on a wrong answer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GirarCarta : MonoBehaviour
{

    private RectTransform rect;
    bool isRotating;
    private GestionParejas gestion;
    private GestionarCartas gestionCartas;
    private bool isAvaiable = true;

    // Start is called before the first frame update
    void Start()
    {
        gestion = GameObject.FindGameObjectWithTag("GameController").GetComponent<GestionParejas>();
        gestionCartas = GameObject.FindGameObjectWithTag("GameController").GetComponent<GestionarCartas>();
        rect = GetComponent<RectTransform>();
    }

    void OnMouseDown()
    {
        if (!isAvaiable || isRotating)
        {
            return;
        }

        StartCoroutine(AbrirCarta());


    }

    IEnumerator AbrirCarta()
    {
        isRotating = true;
        // Nine steps of 20 degrees make 180, about 0.01 s apart. isRotating stays true after a
        // correct answer, so a matched card stays open and ignores further clicks.
        for (int i = 0; i < 9; i++)
        {

            rect.localEulerAngles += new Vector3(0, 20, 0);
            yield return new WaitForSeconds(.01f);
        }
        if (gestion != null)
            gestion.ComprobarCarta(this.gameObject);
        else if (!gestionCartas.recibirNombre(this.gameObject.name))
            RealizarGiro();
    }

    public void RealizarGiro()
    {
       StartCoroutine(CerrarCarta());

    }

    IEnumerator CerrarCarta()
    {
        // The half-second pause keeps a wrong card visible before it turns back.
        yield return new WaitForSeconds(.5f);
        for (int i = 0; i < 9; i++)
        {

            rect.localEulerAngles -= new Vector3(0, 20, 0);
            yield return new WaitForSeconds(.01f);
        }
        isRotating = false;
    }

    public void setIsAvaible(bool estado)
    {
        isAvaiable = estado;
    }
}
