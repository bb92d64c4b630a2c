/*
 * Plays the games' audio through two sources: `music` holds one background clip that
 * `ActivarMusica` swaps and restarts, and `sonidos` fires the effect clips that callers such as
 * the Simon scorer pick from the public fields.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    [SerializeField]
    private AudioSource sonidos;
    [SerializeField]
    private AudioSource music;
    [SerializeField]
    [Header("Efectos de Sonido")]
    public AudioClip contador,inicio,acierto,error,crash,finalizar;
    [Header("Musica Fondo")]
    [SerializeField]
    public AudioClip fondo;
   
    // Start is called before the first frame update
    void Start()
    {
        // Both volumes are set to half on `Start`, replacing whatever the inspector held.
        music.volume = 0.5f;
        sonidos.volume = 0.5f;
    }
    public void ActivarMusica(AudioClip audio) {
        this.music.clip = audio;
        music.Play();
    }
    public void PararMusica() {
        music.Stop();
    }
    public void ReproducirSonido(AudioClip audio)
    {
        // `PlayOneShot` lets effects overlap without cutting each other off.
        sonidos.PlayOneShot(audio);
    }
}
