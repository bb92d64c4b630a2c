/*
 * Spawns the point prefabs under the canvas in timed waves, based on the player's countdown. Three
 * fives appear at the start, then extra objects are added below 50, 20 and 10 seconds left, each
 * wave only once because of its flag. The 50 and 20 second waves also raise the fall speed range
 * of every object spawned so far. Once the player reports terminar, all spawned objects are
 * hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class generarPuntos : MonoBehaviour
{
    [SerializeField] private Canvas canvas;
    [SerializeField] private GameObject cinco;
    [SerializeField] private GameObject diez;
    [SerializeField] private GameObject menosuno;
    [SerializeField] private GameObject menoscinco;

    private dragRecogerCosas script;
    private bool primeraParte = true;
    private bool terceraParte = true;
    private bool cuartaParte = true;


    List<GameObject> generados = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        
        script = GameObject.FindGameObjectWithTag("player").GetComponent<dragRecogerCosas>();
    }


    public void inicio()
    {
        
        for (int i = 0; i < 3; i++)
        {
            generarObjeto(cinco);
        }

    }
    

    // Update is called once per frame
    void Update()
    {

        // This check runs first, which also keeps the waves from firing during the intro while the
        // remaining time is still 0.
        if (script.getTerminar())
        {
            if(generados.Count > 0)
            {
                for(int i = 0; i < generados.Count; i++)
                {
                    generados[i].SetActive(false);
                }
            }
            return;
        }

        if(script.getTimeRemaining() < 50)
        {
            if (primeraParte)
            {
                generarObjeto(diez);
                generarObjeto(menosuno);
                generarObjeto(menosuno);
               
                primeraParte = false;
                for(int i = 0; i< generados.Count;i++)
                {
                    // New limits take effect at each object's next respawn, where nuevaPosicion
                    // draws speed. The single object of the 10-second wave is spawned after the
                    // last such loop, so it keeps its default limits.
                    generados[i].GetComponent<Puntos>().SetVelocidadMinima(-4f);
                    generados[i].GetComponent<Puntos>().SetVelocidadMaxima(-7f);
                }
            }
        }
        

        if(script.getTimeRemaining() < 20)
        {
            if (cuartaParte)
            {
                // Negative-five objects only appear outside lives mode.
                if (!script.getModoVidas())
                {
                    generarObjeto(menoscinco);
                    generarObjeto(diez);
                }
                generarObjeto(cinco);
                generarObjeto(diez);
               
               
                for(int i =0; i< generados.Count; i++)
                {
                    generados[i].GetComponent<Puntos>().SetVelocidadMinima(-6);
                    generados[i].GetComponent<Puntos>().SetVelocidadMaxima(-10);
                }
                cuartaParte = false;
            }
        }

        if (script.getTimeRemaining() < 10)
        {
            if (terceraParte)
            {
                generarObjeto(diez);
                terceraParte = false;
            }
        }

    }

    public void generarObjeto(GameObject obj)
    {
        if (obj != null && canvas != null)
        {
            GameObject spawnedObject = Instantiate(obj);
            // Parenting with worldPositionStays false keeps the prefab's local layout relative to
            // the canvas. The centred position is temporary, since Puntos.Start moves the object
            // to the top.
            spawnedObject.transform.SetParent(canvas.transform, false);
            spawnedObject.transform.localPosition = Vector3.zero;
            spawnedObject.transform.localScale = Vector3.one;
            generados.Add(spawnedObject);
        }
        else
        {
            Debug.LogError("Prefab u Canvas no asignados.");
        }
    }
}
