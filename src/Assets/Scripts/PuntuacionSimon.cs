/*
 * Runs a Simon-style memory game whose rules depend on the inspector flags. After a four-beat
 * countdown, `MostrarColores` lights the pattern in `patrones` and unlocks the buttons. Each press
 * reaches `recibirDatos` through `pulsado`; that method advances through the pattern and builds
 * the next round on success. On a mistake it spends a life, removes time, replays, or ends the
 * game. The score text is both shown and parsed back, so it must always hold an integer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;

public class PuntuacionSimon : MonoBehaviour
{
    [SerializeField]
    private Button[] botones;
    [SerializeField]
    private Text texto, tiempoText;
    [SerializeField]
    private RawImage[] image;
    [SerializeField]
    [Header("Cambiar Modo")]
    private bool isTiempo,isRepetir,isVida,isTiming,isSliding;
    private int actualIndex;
    private List<Button> patrones = new List<Button>();
    private int cantidadGenerar = 3,vida;
    /// <summary>
    /// `timing` is the pause in seconds before and between lit buttons.
    /// </summary>
    private float timing = 0.7f,timeRemaining;
    private bool juegoTerminado;
    /// <summary>
    /// Set after a completed `isTiempo` round so `Update` adds one to the score on the next frame.
    /// </summary>
    private bool puntuaje;
    [SerializeField]
    [Header("valores segundo modo")]
    private Slider slider;
    [SerializeField]
    private GameObject avion,countdown;
    [SerializeField]
    private float maxDistance;
    /// <summary>
    /// True while a pattern plays; `StartCountdown` spends no time then.
    /// </summary>
    private bool isPaused;
    private AudioManager audioManager;
    [SerializeField]
    private GameObject panel;
    [SerializeField]
    private Text puntu;
    void Start()
    {
        // `vida` is lives minus one: with three images it starts at 2, and the third mistake takes
        // it to -1 and ends the game.
        vida = image.Length - 1;
        audioManager = GameObject.FindGameObjectWithTag("audio").GetComponent<AudioManager>();
        if (!isVida)
        {
            for(int i = 0; i < image.Length; i++)
            {
                image[i].gameObject.SetActive(false);
            }
        }
        StartCoroutine(PreCountDown());
        actualIndex = 0;
        // `isTiempo` starts with a pattern of three; the growing mode starts with one button.
        if (isTiempo)
            añadirColor(cantidadGenerar);
        else
            añadirColor(1);
        
    }
    private IEnumerator PreCountDown()
    {
        for (int i = 0; i < botones.Length; i++)
        {
            botones[i].gameObject.SetActive(false);
        }
        // Four one-second beats: three count sounds, then the crash sound on the last.
        for (int i = 0; i < 4; i++)
        {
            if (i == 3)
            {
                audioManager.ReproducirSonido(audioManager.crash);

            }
            else
            {
                audioManager.ReproducirSonido(audioManager.contador);
            }
            yield return new WaitForSeconds(1f);
        }
        for(int i = 0; i < botones.Length; i++)
        {
            botones[i].gameObject.SetActive(true);
        }
        countdown.SetActive(false);
        StartCoroutine(MostrarColores());
        if (isTiming)
        {
            StartCoroutine(StartCountdown());
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        if (isTiempo)
        {
            if (puntuaje)
            {
                texto.text = (int.Parse(texto.text) + 1).ToString();
                puntuaje = false;
            }
        }
        else
        {
            texto.text = patrones.Count.ToString();
        }

    }
    public void recibirDatos(string name) {
        // Buttons are matched by name against the expected step; a correct press only advances
        // `actualIndex` until the pattern is done.
        if (patrones[actualIndex].name == name)
        {
            audioManager.ReproducirSonido(audioManager.acierto);
            actualIndex++;
            if (actualIndex == patrones.Count)
            {
                // This reads the score before the current round is added. In `isTiempo` mode
                // playback speeds up after the 5th, 20th, 50th and 100th rounds (for example 0.7 s
                // becomes 0.6 s after the 5th); in the growing mode it speeds up after patterns of
                // length 4, 19, 49 and 99.
                if(int.Parse(texto.text) == 4 || int.Parse(texto.text) == 19
                    || int.Parse(texto.text) == 49 || int.Parse(texto.text) == 99)
                {
                    timing -= 0.1f;

                }
                if (isTiempo)
                {
                    if(int.Parse(texto.text) == 4 || int.Parse(texto.text) == 9
                    || int.Parse(texto.text) == 14 || int.Parse(texto.text) == 19
                    || int.Parse(texto.text) == 24 || int.Parse(texto.text) == 39
                    || int.Parse(texto.text) == 49 || int.Parse(texto.text) == 54
                    || int.Parse(texto.text) == 59 || int.Parse(texto.text) == 69
                    || int.Parse(texto.text) == 79 || int.Parse(texto.text) == 89 || int.Parse(texto.text) == 99)
                    {
                        cantidadGenerar++;
                    }
                    // The finished pattern is discarded and a new random one is built.
                    patrones.Clear();
                    añadirColor(cantidadGenerar);
                    puntuaje = true;
                    StartCoroutine(MostrarColores());
                }
                else
                {
                    // The growing mode keeps the pattern and appends one random button.
                    añadirColor(1);
                    StartCoroutine(MostrarColores());
                }
                actualIndex = 0;
            }

        }
        else
        {
            audioManager.ReproducirSonido(audioManager.error);
            // Checked in order: lives, then clock, then untimed `isTiempo`; with none of these
            // set, the first mistake ends play.
            if (isVida)
            {
                vida--;
                if(vida+1 == 0)
                {
                    desactivarBotones();
                    juegoTerminado = true;
                }
                else
                {
                    if (isTiempo)
                    {
                        if (!isRepetir)
                        {
                            patrones.Clear();
                            añadirColor(cantidadGenerar);
                        }

                    }
                    StartCoroutine(MostrarColores());
                }
                // Hides the icon of the life just lost.
                image[vida+1].enabled = false;
                actualIndex = 0;
            }
            else if (isTiming)
            {

                // A mistake costs four seconds, never going below zero.
                timeRemaining -= 4f;
                timeRemaining = Mathf.Max(0, timeRemaining);
                if (isTiempo)
                {
                    if (!isRepetir)
                    {
                        patrones.Clear();
                        añadirColor(cantidadGenerar);
                    }

                    StartCoroutine(MostrarColores());
                }
                else
                {
                    StartCoroutine(MostrarColores());
                }
                actualIndex = 0;
            }
            else if (isTiempo)
            {
                if (!isRepetir)
                {
                    patrones.Clear();
                    añadirColor(cantidadGenerar);
                }
                StartCoroutine(MostrarColores());
                actualIndex = 0;
            }
            else
            {
                desactivarBotones();
                
            }

        }
    }
    /// <summary>
    /// Locks the buttons and pauses the clock, waits 0.5 s plus `timing`, then lights each step
    /// `timing` apart. It stops early once the game has ended, and unlocks and unpauses only if it
    /// has not.
    /// </summary>
    public IEnumerator MostrarColores()
    {
        isPaused = true;
        for (int i = 0; i < botones.Length; i++)
        {
            botones[i].interactable = false;
        }
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(timing);
        for (int i = 0; i < patrones.Count; i++)
        {
            if (juegoTerminado)
            { 
                yield break;
            }
            else
            {
                audioManager.ReproducirSonido(audioManager.inicio);
                patrones[i].GetComponent<pulsado>().Iluminar();
                yield return new WaitForSeconds(timing);
            }
            
        }
        if (!juegoTerminado)
        {
            for (int i = 0; i < botones.Length; i++)
            {
                botones[i].interactable = true;
            }
            isPaused = false;
        }
        
        
    }
    public void añadirColor(int cantidad)
    {
        for(int i = 0; i < cantidad; i++)
        {
            // Picks with replacement, so a button can repeat within a pattern.
            patrones.Add(botones[Random.Range(0, botones.Length)]);
        }
        
    }
    /// <summary>
    /// Ends play by copying the score to the end panel and hiding the live score.
    /// </summary>
    public void desactivarBotones() { 
        for(int i = 0; i < botones.Length; i++)
        {
            botones[i].interactable = false;
        }
        puntu.text = texto.text;
        panel.SetActive(true);
        texto.enabled = false;
    }
    private IEnumerator StartCountdown()
    {

        float timeLeft = 0f;
        timeRemaining = 60;
        float tolerance = 0.05f;
        Vector3 initialPosition = avion.transform.position;
        // Loops once per frame until time drops below zero or the game ends elsewhere.
        while (timeRemaining >= timeLeft && !juegoTerminado)
        {

            if (!isPaused)
            {
                timeRemaining -= Time.deltaTime;
                
                if (timeRemaining >= timeLeft + tolerance && isPaused == false)
                {
                    isPaused = false;
                }

            }
            
                int minutes = Mathf.FloorToInt(timeRemaining / 60);
                int seconds = Mathf.FloorToInt(timeRemaining % 60);
            if (isSliding)
            {
                slider.value = timeRemaining;
                // With 30 s left, progress is 0.5, so the plane sits half of `maxDistance` right
                // of its start.
                float progress = slider.value / 60; // Normaliza entre 0 y 1
                float targetX = initialPosition.x + maxDistance * (1 - progress);
                Vector3 newPosition = avion.transform.position;
                newPosition.x = targetX;
                avion.transform.position = newPosition;
            }
            else
            {
                tiempoText.text = string.Format("{0:D2}:{1:D2}", minutes, seconds);
                
            }
            
            yield return null;
        }
        tiempoText.text = "00:00";
        desactivarBotones();
        juegoTerminado = true;
    }
}
