// Stand-in for the game's Unity scenes, which the first commit doesn't hold: each build index is built in
// code with the objects, tags, field values and button wiring that the scene and its inspector would hold.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene for a build index. Every index above 0 first gets a Menu button that
/// loads scene 0. Index 0 gets the menu, whose game buttons load indices 1 to 10 in the order of
/// juegos, and 1 to 10 each get the objects of one game: Simon covers 2 to 5 and Recoger 9 and 10,
/// with flags for lives, time and the plane. Every object is made with a RectTransform and a tag,
/// and panels start hidden. Asignar sets script fields by reflection, so a field name the script
/// lacks throws a NullReferenceException while the scene is built. Sopa's word lists come from the
/// .txt files of a Palabras folder beside the program, sorted by path.
/// </summary>
static class Escenas
{
    static readonly string[] juegos = { "Suma", "Simon", "SimonVidas", "SimonTiempo", "SimonAvion", "Parejas", "Adivina", "Sopa", "Recoger", "RecogerVidas" };
    static readonly string[] animales = { "Perro", "Gato", "Leon", "Tigre", "Jirafa", "Pato", "Vaca", "Cerdo", "Caballo", "Oveja", "Conejo", "Raton", "Mono", "Zorro" };
    static readonly (string nombre, string perfil)[] oficios =
    {
        ("Bombero", "Apaga los fuegos"), ("Medico", "Cura a los enfermos"), ("Cocinero", "Prepara la comida"),
        ("Piloto", "Vuela en avion"), ("Granjero", "Cuida de los animales"), ("Pintor", "Pinta las paredes")
    };

    public static void Construir(int indice)
    {
        if (indice > 0)
            Boton<CambiarEscena>("Menu", c => c.ChangeScene, null, ("index", 0));
        switch (indice)
        {
            case 0: Menu(); break;
            case 1: Suma(); break;
            case 2: case 3: case 4: case 5: Simon(indice == 3, indice >= 4, indice == 5); break;
            case 6: Parejas(); break;
            case 7: Adivina(); break;
            case 8: Sopa(); break;
            case 9: case 10: Recoger(indice == 10); break;
        }
    }

    static void Menu()
    {
        var audio = Audio();
        for (int i = 0; i < juegos.Length; i++)
            Boton<CambiarEscena>(juegos[i], c => c.ChangeScene, null, ("index", i + 1));
        var panel = Panel("PanelAjustes");
        Boton<abrirAjustes>("Ajustes", a => a.ActivarAjustes, null, ("panel", panel));
        var volver = Asignar(panel.AddComponent<VolverEscenaSuma>(), ("input", Campo("Vidas", "VidaSuma", 5, panel)), ("input2", Campo("Maximo", "vidaMaxSuma", 20, panel)),
            ("aviso", Texto("Aviso", "", panel.transform)), ("textoAviso", "Las vidas tienen que ser mas de 0"), ("textoAviso2", "El maximo tiene que ser mas de 0"), ("panel", panel));
        Boton("Volver", volver.VolverMenu, panel.transform);
        Boton("Cerrar", volver.QuitarMenu, panel.transform);
        Boton("Musica", () => audio.ActivarMusica(audio.fondo));
        Boton("Silencio", audio.PararMusica);
        Boton<salir>("Salir", s => s.SalirDelJuego, null);
    }

    static InputField Campo(string nombre, string clave, int numero, GameObject panel)
    {
        var campo = Objeto(nombre, panel.transform).AddComponent<InputField>();
        var registrar = Asignar(campo.gameObject.AddComponent<RegistrarNumero>(), ("nombre", clave), ("numero", numero));
        campo.onEndEdit.AddListener(texto => registrar.onChange());
        return campo;
    }

    static void Suma()
    {
        Audio();
        var (panel, puntu) = Final();
        Asignar(Objeto("Operacion").AddComponent<OperacionManager>(), ("num1", Texto("Num1", "")), ("operacion", Texto("Operador", "")),
            ("num2", Texto("Num2", "")), ("resultado", Texto("Resultado", "0")), ("vida", Texto("Vida", "")), ("puntuacion", Texto("Puntuacion", "0")),
            ("panel", panel), ("puntu", puntu));
        for (int i = 1; i <= 4; i++)
        {
            var boton = Boton("Respuesta" + i);
            boton.gameObject.tag = "BotonSumar";
            Texto("Texto", "", boton.transform);
        }
    }

    static void Simon(bool vidas, bool tiempo, bool avion)
    {
        Audio();
        var (panel, puntu) = Final();
        var botones = new[] { "Rojo", "Verde", "Azul", "Amarillo" }.Select(color =>
        {
            var boton = Boton<pulsado>(color, p => p.onClick, null);
            Asignar(boton, ("light", boton.gameObject.AddComponent<Light2D>()));
            return boton.GetComponent<Button>();
        }).ToArray();
        var aviones = En(Objeto("Avion"), -6, 3);
        aviones.AddComponent<Image>();
        aviones.SetActive(avion);
        var barra = avion ? Objeto("Barra").AddComponent<Slider>() : null;
        Asignar(Objeto("Simon", null, "Puntuacion").AddComponent<PuntuacionSimon>(), ("botones", botones), ("texto", Texto("Puntos", "0")),
            ("tiempoText", tiempo ? Texto("Tiempo", "") : null), ("image", Enumerable.Range(1, vidas ? 3 : 0).Select(i => Objeto("Vida" + i).AddComponent<RawImage>()).ToArray()),
            ("isTiempo", tiempo), ("isRepetir", avion), ("isVida", vidas), ("isTiming", tiempo), ("isSliding", avion),
            ("slider", barra), ("avion", aviones), ("maxDistance", 12f), ("countdown", Texto("CuentaAtras", "3 2 1").gameObject), ("panel", panel), ("puntu", puntu));
    }

    static void Parejas()
    {
        foreach (var animal in animales.Concat(animales))
            Carta(animal).tag = "carta";
        for (int i = 0; i < 28; i++)
            En(Objeto("Punto", null, "Finish"), -6 + 2 * (i % 7), 3 - 2 * (i / 7));
        var cartel = En(Texto("CartelFinal", "Enhorabuena").gameObject, 0, 20);
        var final = Panel("Final");
        Asignar(Objeto("Gestion", null, "GameController").AddComponent<GestionParejas>(), ("textoTiempo", Texto("Tiempo", "")),
            ("particulas1", Particulas()), ("particulas2", Particulas()), ("particulas3", new[] { Particulas(), Particulas() }),
            ("final", final), ("cartelFinal", cartel));
    }

    static GameObject Carta(string nombre)
    {
        var carta = Objeto(nombre);
        carta.AddComponent<Image>();
        carta.AddComponent<GirarCarta>();
        return carta;
    }

    static ParticleSystem Particulas() => Objeto("Particulas").AddComponent<ParticleSystem>();

    static void Adivina()
    {
        var cartas = oficios.Select(o => Carta(o.nombre)).ToArray();
        var posiciones = oficios.Select((o, i) => En(Objeto("PosicionCarta"), -5 + 2 * i, -3)).ToArray();
        var perfiles = oficios.Select(o => En(Texto(o.nombre, o.perfil).gameObject, 0, 20)).ToArray();
        Asignar(Objeto("Gestion", null, "GameController").AddComponent<GestionarCartas>(), ("perfiles", perfiles), ("cartas", cartas),
            ("PosicionCartas", posiciones), ("posicionPerfil", En(Objeto("PosicionPerfil"), 0, 2)));
    }

    static void Sopa()
    {
        var letra = Boton("Letra");
        Asignar(letra.gameObject.AddComponent<LetraCelda>(), ("letraTexto", Texto("Texto", "", letra.transform)));
        Engine.Remove(letra.gameObject);
        var spiderman = Objeto("Spiderman");
        spiderman.AddComponent<Image>();
        spiderman.SetActive(false);
        var listas = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Palabras"), "*.txt").OrderBy(f => f)
            .Select(f => new TextAsset(File.ReadAllText(f)) { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        var sopa = Asignar(Objeto("Sopa").AddComponent<SopaDeLetras>(), ("letraPrefab", letra.gameObject), ("gridParent", Objeto("Tablero").transform),
            ("tamaño", 10), ("textoPalabra1", Texto("Palabra1", "")), ("textoPalabra2", Texto("Palabra2", "")), ("textoPalabra3", Texto("Palabra3", "")),
            ("archivosPalabras", listas), ("spiderman", spiderman));
        Boton("Borrar", sopa.ReiniciarSeleccion);
        var panel = Panel("PanelSalir");
        Boton<salirSopaMenu>("Salir", s => s.activarPanel, null, ("panel", panel), ("Activar", true));
        Boton<salirSopaMenu>("No", s => s.activarPanel, panel.transform, ("panel", panel));
        Boton<CambiarEscena>("Si", c => c.ChangeScene, panel.transform, ("index", 0));
    }

    static void Recoger(bool vidas)
    {
        Audio();
        Objeto("Camara", null, "MainCamera").AddComponent<Camera>();
        var canvas = Objeto("Canvas").AddComponent<Canvas>();
        var cesta = En(Objeto("Cesta", null, "player"), 0, -4);
        cesta.AddComponent<Image>();
        var (panel, puntu) = Final();
        Asignar(Objeto("Generador", null, "Finish").AddComponent<generarPuntos>(), ("canvas", canvas),
            ("cinco", Punto("Cinco", "5")), ("diez", Punto("Diez", "10")), ("menosuno", Punto("MenosUno", "-1")), ("menoscinco", Punto("MenosCinco", "-5")));
        Asignar(cesta.AddComponent<dragRecogerCosas>(), ("puntuacion", Texto("Puntuacion", "0")), ("tiempo", Texto("Tiempo", "01:00")),
            ("textoVidas", Texto("Vidas", "3")), ("conteo", Texto("CuentaAtras", "3 2 1").gameObject), ("modoVidas", vidas), ("panel", panel), ("puntu", puntu));
    }

    // A prefab: kept out of the scene until generarPuntos copies it in.
    static GameObject Punto(string nombre, string tag)
    {
        var punto = Objeto(nombre, null, tag);
        punto.AddComponent<Image>();
        punto.AddComponent<Puntos>();
        Engine.Remove(punto);
        return punto;
    }

    static AudioManager Audio()
    {
        var objeto = Objeto("AudioManager", null, "audio");
        var audio = Asignar(objeto.AddComponent<AudioManager>(), ("sonidos", objeto.AddComponent<AudioSource>()), ("music", objeto.AddComponent<AudioSource>()));
        foreach (var clip in new[] { "contador", "inicio", "acierto", "error", "crash", "finalizar", "fondo" })
            Asignar(audio, (clip, new AudioClip { name = clip }));
        return audio;
    }

    static (GameObject panel, Text puntu) Final()
    {
        var panel = Panel("Final");
        return (panel, Texto("PuntuacionFinal", "", panel.transform));
    }

    // Panels that a script opens start hidden.
    static GameObject Panel(string nombre)
    {
        var panel = Objeto(nombre);
        panel.AddComponent<Image>();
        panel.SetActive(false);
        return panel;
    }

    static GameObject Objeto(string nombre, Transform padre = null, string tag = "Untagged")
    {
        var objeto = new GameObject(nombre, typeof(RectTransform)) { tag = tag };
        objeto.transform.SetParent(padre);
        return objeto;
    }

    static GameObject En(GameObject objeto, float x, float y)
    {
        objeto.transform.position = new Vector3(x, y);
        return objeto;
    }

    static Text Texto(string nombre, string texto, Transform padre = null)
    {
        var componente = Objeto(nombre, padre).AddComponent<Text>();
        componente.text = texto;
        return componente;
    }

    static Button Boton(string nombre, Action alPulsar = null, Transform padre = null)
    {
        var objeto = Objeto(nombre, padre);
        objeto.AddComponent<Image>();
        var boton = objeto.AddComponent<Button>();
        if (alPulsar != null)
            boton.onClick.AddListener(alPulsar);
        return boton;
    }

    // A button whose click calls a method of the script beside it, as the inspector wires it.
    static T Boton<T>(string nombre, Func<T, Action> metodo, Transform padre, params (string campo, object valor)[] campos) where T : Component
    {
        var boton = Boton(nombre, null, padre);
        var componente = Asignar(boton.gameObject.AddComponent<T>(), campos);
        boton.onClick.AddListener(metodo(componente));
        return componente;
    }

    // The inspector: sets the script's fields, private ones included.
    static T Asignar<T>(T componente, params (string campo, object valor)[] campos) where T : Component
    {
        foreach (var (campo, valor) in campos)
            componente.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(componente, valor);
        return componente;
    }
}
