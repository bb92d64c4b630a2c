/*
 * Drives one Simon button: a click flashes its `Light2D` and reports the `GameObject` name to the
 * `PuntuacionSimon` found by the `Puntuacion` tag, which calls `Iluminar` when playing patterns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering.Universal;

public class pulsado : MonoBehaviour
{
    [SerializeField]
    private Light2D light;
    private PuntuacionSimon script;
    void Start()
    {
        script = GameObject.FindWithTag("Puntuacion").GetComponent<PuntuacionSimon>();
    }

    
    void Update()
    {
        
    }
    public void onClick()
    {
        
        Iluminar();
        script.recibirDatos(gameObject.name);
    }
    public IEnumerator encender()
    {
        // The flash lasts 0.3 s before the light turns off.
        light.intensity = 100;
        yield return new WaitForSeconds(0.3f);
        light.intensity = 0;
    }
    public void Iluminar() {
       StartCoroutine( encender());

    }


}
