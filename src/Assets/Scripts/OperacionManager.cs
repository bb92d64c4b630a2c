using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Add/subtract quiz: one button tagged "BotonSumar" holds the answer, and each wrong press costs
/// one life from PlayerPrefs "VidaSuma".
/// </summary>
public class OperacionManager : MonoBehaviour
{
    private Button[] botones;
    [SerializeField]
    private Text num1, num2, resultado, operacion,vida,puntuacion;
    [SerializeField]
    private GameObject panel;
    [SerializeField]
    private Text puntu;
    private AudioManager audioManager;
    private Color ColorActual;
    private int index,intentos=5;
    
    void Start()
    {
        // A missing key reads as 0, so a stored value of 0 or less falls back to 5 lives.
        if (string.IsNullOrEmpty(PlayerPrefs.GetInt("VidaSuma").ToString()) || PlayerPrefs.GetInt("VidaSuma")<=0)
        {
            vida.text = "5";
        }
        else
        {
            vida.text = PlayerPrefs.GetInt("VidaSuma").ToString();
        }
        intentos = int.Parse(vida.text);
        audioManager = GameObject.FindGameObjectWithTag("audio").GetComponent<AudioManager>();
        GameObject[] botonesObj = GameObject.FindGameObjectsWithTag("BotonSumar");
        botones = new Button[botonesObj.Length];
        for (int i = 0; i < botonesObj.Length; i++)
        {
           botones[i] = botonesObj[i].GetComponent<Button>();
            Debug.Log(botones[i].name);
            // A per-iteration copy, so each listener keeps its own button position rather than the
            // last i.
            int index = i;
            botones[i].onClick.AddListener(() => AlPulsarBoton(index));
            botones[i].GetComponentInChildren<Text>().text="5";
        }
        getAleatorio();
        // Needs at least two buttons. Button 1's colour becomes the colour every button is reset
        // to after a correct answer.
        ColorActual = botones[1].GetComponent<Image>().color;
    }

   
    void Update()
    {
        
    }
    public void AlPulsarBoton(int index)
    {
        if (index == this.index)
        {
            
            StartCoroutine(Correcto());
        }
        else
        {
            audioManager.ReproducirSonido(audioManager.error);
            botones[index].GetComponent<Image>().color = Color.red;
            intentos--;
            vida.text = intentos.ToString();
            if (intentos <= 0)
            {
                finalizar();
            }
        }
    }
    public void getAleatorio()
    {
        char operador = Random.Range(0, 2) == 1? '+' : '-';
        int max;
         // A missing or non-positive "vidaMaxSuma" gives 20. The int upper bound of Random.Range
         // is exclusive, so max 4 draws 1–3 and max 1 always draws 1.
         if(PlayerPrefs.GetInt("vidaMaxSuma") > 0)
        {
            if(!string.IsNullOrEmpty(PlayerPrefs.GetInt("vidaMaxSuma").ToString()))
            max = PlayerPrefs.GetInt("vidaMaxSuma");
            else
                max = 20;
        }else
            max = 20;

        int num1 = Random.Range(1, max);
        int num2 = Random.Range(1, max);
        // Swapped so a subtraction never goes below 0.
        if(operador == '-' && num1 < num2)
        {
            int c = num1;
            num1 = num2;
            num2 = c;
        }
        this.num1.text = num1.ToString();
        this.num2.text = num2.ToString();
        this.operacion.text = operador.ToString();
        index = Random.Range(0, botones.Length);
        if (operador == '+')
        {
            botones[index].GetComponentInChildren<Text>().text = (int.Parse(this.num1.text) +
                int.Parse(this.num2.text)).ToString();
        }
        else
        {
            botones[index].GetComponentInChildren<Text>().text = (int.Parse(this.num1.text) -
                int.Parse(this.num2.text)).ToString();
        }
        Debug.Log(index);

        for (int i = 0; i < botones.Length; i++)
        {
            // Labels run in consecutive order around the answer, answer + (index - i). With answer
            // 7 at index 2 of 4 buttons they read 9, 8, 7, 6. The answer button itself gets +0, so
            // reading it inside the loop stays correct.
            botones[i].GetComponentInChildren<Text>().text = (int.Parse(botones[index].GetComponentInChildren<Text>().text) +(index-i)).ToString();
        }
    }
    public IEnumerator Correcto()
    {
        audioManager.ReproducirSonido(audioManager.acierto);
        // Buttons are locked for the one-second pause so a correct answer cannot score twice.
        for (int i = 0; i < botones.Length; i++)
        {
            botones[i].interactable = false;
        }
        resultado.text = botones[index].GetComponentInChildren<Text>().text;
        puntuacion.text = (int.Parse(puntuacion.text) + 1).ToString();
        botones[index].GetComponent<Image>().color = Color.green;
        yield return new WaitForSeconds(1.0f);
        resultado.text = "0";
        for (int i = 0; i < botones.Length; i++)
        {
            botones[i].interactable = true;
            botones[i].GetComponent<Image>().color = ColorActual;
        }
        getAleatorio();

    }
    public void finalizar()
    {
        vida.enabled = false;
        puntuacion.enabled = false;
        resultado.enabled = false;
        for (int i = 0; i < botones.Length; i++)
        {
            botones[i].gameObject.SetActive(false);
        }
        puntu.text = puntuacion.text;
        panel.SetActive(true);
    }
}
