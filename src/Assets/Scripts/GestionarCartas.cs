/*
 * Runs a matching round. At start it spreads the card objects at random over the slot positions
 * and shows one random profile at posicionPerfil. GirarCarta passes the name of each opened card
 * to recibirNombre, which compares it with the shown profile's object name. Either answer locks
 * every card for one second. A match also hides the profile and draws the next one, and profiles
 * are drawn without repeats until perfilesList is empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GestionarCartas : MonoBehaviour
{
    [SerializeField] private GameObject[] perfiles;
    [SerializeField] private GameObject[] cartas;
    [SerializeField] private GameObject[] PosicionCartas;
    [SerializeField] private GameObject posicionPerfil;
    [SerializeField] private GameObject tiempo;
    [SerializeField] private GameObject ListaCartas;
    GameObject cartaActual;
    private List<GameObject> perfilesList = new();
    private List<GameObject> cartasList = new();

    // Start is called before the first frame update
    void Start()
    {
        cartasList = cartas.ToList();
        perfilesList = perfiles.ToList();
        generarCartas();
        generarPerfil();

        // generarCartas emptied cartasList while drawing, so it is refilled here. The lock and
        // unlock loops in the coroutines rely on it holding every card.
        cartasList = cartas.ToList();
    }

    // Update is called once per frame
    void Update()
    {
    }


    private void generarCartas()
    {
        for (int i = 0; i < PosicionCartas.Length; i++)
        {
            if (cartasList.Count == 0)
            {
                
                break;
                
                
            }

            // Drawing an index and then removing it places each card at most once. If there are
            // more cards than slots, the cards not drawn keep their scene position.
            int index = UnityEngine.Random.Range(0, cartasList.Count);

            RectTransform rectCarta = cartasList[index].GetComponent<RectTransform>();
            RectTransform rectPos = PosicionCartas[i].GetComponent<RectTransform>();

            rectCarta.anchoredPosition = rectPos.anchoredPosition;

            cartasList.RemoveAt(index);
        }

    }

    public void generarPerfil()
    {
        // Once all profiles are used, nothing changes here, so cartaActual keeps pointing at the
        // last profile, which is already hidden.
        if (perfilesList.Count <= 0)
        {
            return;
        }


        int index = UnityEngine.Random.Range(0, (perfilesList.Count));
        perfilesList[index].gameObject.transform.position = posicionPerfil.gameObject.transform.position;
        cartaActual = perfilesList[index];
        perfilesList.RemoveAt(index);
    }

    public bool recibirNombre(string nombre)
    {

        // Needs cartaActual to have been set by generarPerfil in Start. Matching goes by
        // GameObject name, so a card must be named exactly like its profile.
        if(cartaActual.name == nombre)
        {
            StartCoroutine(ComprobarCartas());
            return true;
        }
        else
        {
            StartCoroutine(ComprobarCartasFallo());
            return false;
        }

        
    }

    private IEnumerator ComprobarCartas()
    {
        for (int i = 0; i < cartasList.Count; i++)
        {
            cartasList[i].GetComponent<GirarCarta>().setIsAvaible(false);
        }
        yield return new WaitForSeconds(1f);

        for (int i = 0; i < cartasList.Count; i++)
        {
            cartasList[i].GetComponent<GirarCarta>().setIsAvaible(true);
        }

        cartaActual.SetActive(false);
        generarPerfil();
        
    }

    private IEnumerator ComprobarCartasFallo()
    {
        for (int i = 0; i < cartasList.Count; i++)
        {
            cartasList[i].GetComponent<GirarCarta>().setIsAvaible(false);
        }
        yield return new WaitForSeconds(1f);

        for (int i = 0; i < cartasList.Count; i++)
        {
            cartasList[i].GetComponent<GirarCarta>().setIsAvaible(true);
        }

    }
}
