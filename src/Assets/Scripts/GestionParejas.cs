/*
 * Runs a card-matching round. Cards tagged `carta` are shuffled onto points tagged `Finish`, and a
 * clock counts up. Each clicked card goes through `ComprobarCarta`, which holds up to two picks.
 * `ComprobarPareja` then locks every card, compares the two by `GameObject` name, and either hides
 * and celebrates a match or flips both back before freeing the picks. When the pair count reaches
 * `totalParejas` or the clock hits 59:59, `JuegoFinalizado` hides all cards and `startFinal` plays
 * closing particles before showing `final`.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GestionParejas : MonoBehaviour
{
    private List<GameObject> spawn = new List<GameObject>();
    private List<GameObject> cartas = new List<GameObject>();
    [SerializeField]
    private Text textoTiempo; 
    private GameObject carta1, carta2;
    private int parejasEncontradas; 
    /// <summary>
    /// The round ends once this many matches are counted; the value is fixed and not derived from
    /// how many cards are found.
    /// </summary>
    private int totalParejas = 14; 
    private bool contadorActivo = true;
    private float tiempoTranscurrido = 0;
    [SerializeField]
    private ParticleSystem particulas1, particulas2;
    [SerializeField]
    private ParticleSystem[] particulas3;
    [SerializeField]
    private GameObject final;
    [SerializeField]
    private GameObject cartelFinal;
    void Start()
    {
        spawn = GameObject.FindGameObjectsWithTag("Finish").ToList();
        cartas = GameObject.FindGameObjectsWithTag("carta").ToList();

        SpawnCarta();
        ActualizarTiempo();
    }

    void Update()
    {
        if (contadorActivo)
        {
            tiempoTranscurrido += Time.deltaTime;
            
            int minutos = Mathf.FloorToInt(tiempoTranscurrido / 60);
            int segundos = Mathf.FloorToInt(tiempoTranscurrido % 60);

            // Stops the clock at 59:59 and ends the game the same way as finding every pair.
            if(minutos >= 59 && segundos >= 59)
            {
                contadorActivo = false;
                JuegoFinalizado();
            }
            textoTiempo.text = string.Format("{0:00}:{1:00}", minutos, segundos);
        }
    }

    public  void ComprobarCarta(GameObject carta)
    {
        // The first pick is stored and a second, different card starts the check. Any other click
        // turns that card back over through `RealizarGiro`, including the same card again or a
        // third card while a check runs.
        if (carta1 == null)
        {
            carta1 = carta;
        }
        else if (carta2 == null && carta != carta1)
        {
            carta2 = carta;
            StartCoroutine(ComprobarPareja());
        }
        else
        {
            carta.GetComponent<GirarCarta>().RealizarGiro();
        }
    }
    private IEnumerator ComprobarPareja()
    {
        foreach (GameObject x in cartas)
        {
            // Locking every card keeps new picks from arriving while `carta1` and `carta2` are
            // still in use.
            x.GetComponent<GirarCarta>().setIsAvaible(false);
        }
        yield return new WaitForSeconds(0.5f);
        // Cards pair by identical `GameObject` name, so both copies of a pair must share a name.
        if (carta1.name == carta2.name)
        {
            
            carta1.SetActive(false);
            carta2.SetActive(false);
            // Each particle system is moved to its hidden card, offset -1 on z.
            particulas1.transform.position = carta1.transform.position + new Vector3(0, 0, -1);
            particulas1.Play();
            particulas2.transform.position = carta2.transform.position + new Vector3(0, 0, -1);
            particulas2.Play();
            parejasEncontradas++;
            if (parejasEncontradas >= totalParejas)
            {
                contadorActivo = false;
                JuegoFinalizado();
            }
        }
        else
        {
            carta1.GetComponent<GirarCarta>().RealizarGiro();
            carta2.GetComponent<GirarCarta>().RealizarGiro();
        }

        yield return new WaitForSeconds(0.5f);

        // Picks are cleared only after the second half-second wait, so the flip-back finishes
        // before new input. Matched cards stay locked because they are inactive.
        carta1 = null;
        carta2 = null;
        foreach (GameObject x in cartas) { 
            if(x.activeSelf)
            x.GetComponent<GirarCarta>().setIsAvaible(true);
        }
    }
    private void SpawnCarta()
    {
        List<GameObject> avaible = new List<GameObject>(cartas);
        // Each card goes to at most one point, chosen at random. Extra points stay empty, and
        // extra cards keep their position.
        for (int i = 0; i < spawn.Count && avaible.Count > 0; i++)
        {
            int carta = Random.Range(0, avaible.Count);
            avaible[carta].transform.position = spawn[i].transform.position;
            avaible.RemoveAt(carta);
        }
    }
    private void ActualizarTiempo()
    {
        textoTiempo.text = "00:00";
    }
    private void JuegoFinalizado()
    {
        for(int i = 0; i < cartas.Count; i++)
        {
            cartas[i].gameObject.SetActive(false);
        }
        StartCoroutine(startFinal());
    }
    private IEnumerator startFinal()
    {
        int contador = 0;
        cartelFinal.transform.position = new Vector3(0,0, -1);
        // Five bursts half a second apart, about 2.5 s in total, each moving every `particulas3`
        // system to a random spawn point.
        while(contador < 5)
        {
            contador++;
            for (int i = 0; i < particulas3.Length; i++)
            {
                int rdm = Random.Range(0, spawn.Count);
                particulas3[i].transform.position = spawn[rdm].transform.position + new Vector3(0, 0, -1);
                particulas3[i].Play();
            }
            yield return new WaitForSeconds(0.5f);
        }
        cartelFinal.SetActive(false);
        final.SetActive(true);
    }
}
