/*
 * Moves one falling point object. Each frame it drops by a negative speed, and once it falls below
 * groundLevel it is sent back to the top. The object's tag is its point value: tags -1 and -5
 * respawn at -6 instead of -13, and only -5 and 10 use the six random movement patterns. It reads
 * the player's remaining time and hides itself once that reaches zero. generarPuntos can change
 * its speed range, and the new range takes effect at the next respawn.
 */
using UnityEngine;

public class Puntos : MonoBehaviour
{
    private float speed;
    private float groundLevel = -13f;
    private float tiempoEstablecido = 0.5f; // Duración antes de invertir la dirección
    private float delado = 0.01f; // Desplazamiento en el eje X
    private bool moverse;
    private float tiempo;
    private bool moveX;
    /// <summary>
    /// Speed is drawn between these two negative limits, so it always points down. For example,
    /// -3.5 at 60 frames per second moves the object about 0.06 units per frame.
    /// </summary>
    private float velocidadMinimo = -3f;
    private float velocidadMaximo = -4f;

    dragRecogerCosas scriptPlayer;
    private int movimientoActual;

    // Start is called before the first frame update
    void Start()
    {
        scriptPlayer = GameObject.FindWithTag("player").GetComponent<dragRecogerCosas>();

        tiempo = tiempoEstablecido;
        nuevaPosicion();

        if (gameObject.tag.Equals("-1") || gameObject.tag.Equals("-5"))
        {
            groundLevel = -6f;
        }

        if (gameObject.tag.Equals("-5") || gameObject.tag.Equals("10"))
        {
            moverse = true;
        }

        // The integer overload excludes its upper bound, so the values 0 to 5 match the six cases
        // below.
        movimientoActual =  Random.Range(0,6);
    }

    // Update is called once per frame
    void Update()
    {
        //Movimiento vertical base
        float velocidadVertical = speed * Time.deltaTime;

        if (moverse)
        {
            Debug.Log(movimientoActual);
            switch (movimientoActual)
            {
                //Movimiento horizontal constante
                case 0:
                    {
                        tiempo -= Time.deltaTime;

                        if (tiempo < 0)
                        {
                            moveX = !moveX;
                            tiempo = tiempoEstablecido;
                            // Each half-second reversal also draws a new side speed of 4 to 8
                            // units per second.
                            delado = Random.Range(4f, 8f);
                        }

                        float desplazamientoHorizontal = moveX ? delado : -delado;
                        transform.Translate(desplazamientoHorizontal * Time.deltaTime, velocidadVertical, 0);
                        break;
                    }
                //Trayectoria circular
                case 1:
                    {
                        float desplazamientoX = Mathf.Cos(Time.time * 10) * 8 * Time.deltaTime;
                        float desplazamientoY = Mathf.Sin(Time.time * 10) * 8 * Time.deltaTime;
                        transform.Translate(desplazamientoX, velocidadVertical + desplazamientoY, 0);
                        break;
                    }
                //Movimiento ondulatorio
                case 2:
                    {
                        float desplazamientoX = Mathf.Sin(Time.time * 5) * 8 * Time.deltaTime;
                        transform.Translate(desplazamientoX, velocidadVertical, 0);
                        break;
                    }
                //Movimiento en zigzag vertical
                case 3:
                    {

                        // Taking the negative absolute value means this term only adds to the fall
                        // and never lifts the object.
                        float desplazamientoY = -Mathf.Abs(Mathf.Sin(Time.time * 10) * 8 * Time.deltaTime);
                        transform.Translate(0, velocidadVertical + desplazamientoY, 0);
                        break;
                    }
                //Movimiento con aceleración aleatoria
                case 4:
                    {
                        float desplazamientoX = Random.Range(-20f, 20f) * Time.deltaTime;
                        // The vertical step is 1 to 1.3 times the base step, forced downward by
                        // the negative absolute value, while x jitters by up to 20 units per
                        // second either way.
                        float desplazamientoY = -Mathf.Abs(Random.Range(1f, 1.3f) * velocidadVertical);
                        transform.Translate(desplazamientoX, desplazamientoY, 0);
                        break;
                    }
                //Caída acelerada con leve oscilación lateral
                case 5:
                    {
                        // Speed becomes more negative by 10 units per second. This frame's step
                        // was already computed from the old value, and nuevaPosicion resets speed
                        // on respawn.
                        speed += -10 * Time.deltaTime;
                        float desplazamientoX = Mathf.Sin(Time.time * 5) * 2 * Time.deltaTime;
                        transform.Translate(desplazamientoX, velocidadVertical, 0);
                        break;
                    }
            }
        }


        else
        {
            transform.Translate(0, speed * Time.deltaTime, 0);

        }



        // Si el objeto cae por debajo del nivel del "suelo", lo repositiona arriba.
        if (transform.position.y <= groundLevel)
        {
            nuevaPosicion();
        }


        // The player script reports 0 until its countdown starts, so this relies on the countdown
        // having set 60 before the object's first Update.
        if (scriptPlayer.getTimeRemaining() <= 0)
        {
            desaparecer();
        }

    }

    public void nuevaPosicion()
    {
        float x = Random.Range(-7f, 7f);
        gameObject.transform.position = new Vector2(x, 7f);
        speed = Random.Range(velocidadMinimo, velocidadMaximo);

        movimientoActual = Random.Range(0, 6);

    }

    public void desaparecer()
    {
        gameObject.SetActive(false);
    }

    public void SetVelocidadMaxima(float maxima)
    {
        this.velocidadMaximo = maxima;
    }
    public void SetVelocidadMinima(float minima)
    {
        this.velocidadMinimo = minima;
    }
}
