/*
 * Controls the player catcher. The object is dragged with the mouse inside a fixed box. When it
 * collides with a point object, the object's tag value is added to the score, or in lives mode a
 * negative value costs a life. A 3-second intro keeps terminar true; then the spawner starts,
 * along with a 60-second countdown whose remaining time Puntos and generarPuntos read each frame.
 * terminar gates input, collisions and spawning, and the end panel appears when time runs out or
 * lives reach zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class dragRecogerCosas : MonoBehaviour
{
    public float minX = -8.4f; // Límite izquierdo
    public float maxX = 8.4f;  // Límite derecho
    public float minY = -4.5f; // Límite inferior
    public float maxY = -3f;  // Límite superior

    private Vector3 offset;
    private float zCoordinate;

    [SerializeField] private Text puntuacion;
    [SerializeField] private Text tiempo;
    [SerializeField] private Text textoVidas;
    [SerializeField] private GameObject conteo;
    [SerializeField] private bool modoVidas;
    private generarPuntos generar;
    private bool terminar;
    [SerializeField] private GameObject panel;
    [SerializeField] private Text puntu;
    private float timeRemaining;
    /// <summary>
    /// The countdown runs while this is true. Setting it false when lives run out breaks the
    /// countdown loop.
    /// </summary>
    private bool isPaused = true;
    private AudioManager audioManager;


    // Start is called before the first frame update
    void Start()
    {
        generar = GameObject.FindGameObjectWithTag("Finish").GetComponent<generarPuntos>();
        StartCoroutine(preCountDown());
        audioManager = GameObject.FindGameObjectWithTag("audio").GetComponent<AudioManager>();

        if (!modoVidas)
        {
            textoVidas.enabled = false;
        }

    }

    IEnumerator preCountDown()
    {
        // terminar must be true during the intro, because generarPuntos reads the remaining time,
        // still zero, and would otherwise fire its timed waves at once.
        terminar = true;
        yield return new WaitForSeconds(3);
        conteo.SetActive(false);
        terminar = false;
        generar.inicio();
        StartCoroutine(StartCountdown());

    }

    void OnMouseDown()
    {
        if (terminar)
        {
            return;
        }


        // Stores the object's screen depth so the mouse maps onto the object's plane. The offset
        // keeps the grab point under the cursor instead of snapping the object's centre to it.
        zCoordinate = Camera.main.WorldToScreenPoint(transform.position).z;
        offset = transform.position - GetMouseWorldPos();
    }

    void OnMouseDrag()
    {

        if (terminar)
        {
            return;
        }
        Vector3 newPosition = GetMouseWorldPos() + offset;
        newPosition.x = Mathf.Clamp(newPosition.x, minX, maxX);
        newPosition.y = Mathf.Clamp(newPosition.y, minY, maxY);
        transform.position = newPosition;
    }

    Vector3 GetMouseWorldPos()
    {
        Vector3 mousePoint = Input.mousePosition;
        mousePoint.z = zCoordinate;
        return Camera.main.ScreenToWorldPoint(mousePoint);
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (terminar)
        {
            return;
        }

        // Each caught object is sent straight back to the top instead of being destroyed.
        collision.gameObject.GetComponent<Puntos>().nuevaPosicion();
        if (int.TryParse(collision.gameObject.tag, out int valor))
        {
            if (modoVidas)
            {

                if (valor < 0)
                {
                    // Lives are kept only as the label's text, which must hold an integer.
                    textoVidas.text = (int.Parse(textoVidas.text) - 1).ToString();
                    if (textoVidas.text.Equals("0"))
                    {
                        terminar = true;
                        isPaused = false;

                    }

                }
                else
                {

                    puntuacion.text = (int.Parse(puntuacion.text) + valor).ToString();

                }
            }
            else
            {
                // The score is floored at zero: a score of 3 plus a -5 tag gives 0, not -2.
                puntuacion.text = (int.Parse(puntuacion.text) + valor > 0 ? int.Parse(puntuacion.text) + valor : 0).ToString();
            }

        }

        // valor is 0 when the tag is not a number, so such objects play the success sound.
        if(valor < 0)
        {
            audioManager.ReproducirSonido(audioManager.error);
        }
        else
        {
            audioManager.ReproducirSonido(audioManager.acierto);
        }
    }
    public bool getTerminar()
    {
        return terminar;
    }

    public bool getModoVidas()
    {
        return modoVidas;
    }

    public float getTimeRemaining()
    {
        return timeRemaining;
    }

    public void terminarContador()
    {
        panel.SetActive(true);
        puntu.text = puntuacion.text;
        puntuacion.enabled = false;
        tiempo.enabled = false;

    }

    private IEnumerator StartCountdown()
    {
        timeRemaining = 60.0f;
        while (timeRemaining > 0)
        {
            if (!isPaused)
            {
                break;
            }

            timeRemaining -= Time.deltaTime;

            // With 59.5 s left, minutes is 0 and seconds is 59, shown as 00:59.
            int minutes = Mathf.FloorToInt(timeRemaining / 60);
            int seconds = Mathf.FloorToInt(timeRemaining % 60);
            tiempo.text = string.Format("{0:D2}:{1:D2}", minutes, seconds);
            yield return null;
        }
        // Only running out of time sets terminar here; the lives path has already set it.
        if (timeRemaining < 0)
        {
            terminar = true;
        }

        if (terminar)
        {
            tiempo.text = "00:00";
        }

        terminarContador();
    }
}
