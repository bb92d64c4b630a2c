// Stand-in for Unity's player: loads scene 0, runs the frames and turns each typed command (show, click,
// type, drag, hit, wait) into what the screen, the pointer, the keyboard and the physics would give.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Jugador
{
    /// <summary>
    /// Each frame advances the clock by this fixed step, unlike Unity's player, whose frame time
    /// follows the real clock.
    /// </summary>
    const float Paso = 0.02f;

    public Jugador()
    {
        Engine.Reset(Escenas.Construir);
        Engine.Frame(Paso);
    }

    public int Escena => Engine.loadedScene;

    // Runs the command, then one frame (wait: its seconds of frames); false once the game has ended.
    public bool Ejecutar(string linea)
    {
        var partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var orden = partes.FirstOrDefault();
        var objeto = partes.Length > 1 ? Buscar(partes[1]) : null;
        var frames = 1;
        if (orden == "wait" && partes.Length > 1 && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var segundos))
            frames = (int)Math.Round(segundos / Paso);
        else if (orden == "show")
            Mostrar();
        else if (objeto == null || !Actuar(orden, objeto, partes))
            Console.WriteLine($"? {linea}: show | click NAME | type NAME TEXT | drag NAME X Y | hit NAME OTHER | wait SECONDS (NAME#K: the K-th NAME on screen)");
        for (var i = 0; i < frames && !Engine.quit; i++)
            Engine.Frame(Paso);
        return !Engine.quit;
    }

    bool Actuar(string orden, GameObject objeto, string[] partes)
    {
        switch (orden)
        {
            case "click":
                var boton = objeto.GetComponent<Button>();
                // An object without a Button gets OnMouseDown whether or not it has a collider or
                // lies under the pointer, unlike Unity, which sends it only through a collider hit
                // by the pointer.
                if (boton == null)
                    Engine.Send(objeto, "OnMouseDown");
                else if (boton.interactable)
                    Engine.Safe(boton.onClick.Invoke);
                return true;
            case "type" when objeto.GetComponent<InputField>() is InputField campo:
                campo.text = string.Join(" ", partes.Skip(2));
                Engine.Safe(() => campo.onEndEdit.Invoke(campo.text));
                return true;
            case "drag" when partes.Length > 3 && float.TryParse(partes[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
                && float.TryParse(partes[3], NumberStyles.Float, CultureInfo.InvariantCulture, out var y):
                Input.mousePosition = objeto.transform.position;
                Engine.Send(objeto, "OnMouseDown");
                Input.mousePosition = new Vector3(x, y);
                // OnMouseDrag is sent once for the whole move, where Unity sends it on each frame
                // that the button stays held.
                Engine.Send(objeto, "OnMouseDrag");
                return true;
            case "hit" when partes.Length > 2 && Buscar(partes[2]) is GameObject otro:
                // Both sides get the message without any physics, whereas Unity needs colliders
                // and a Rigidbody2D.
                Engine.Send(objeto, "OnCollisionEnter2D", new Collision2D(otro));
                Engine.Send(otro, "OnCollisionEnter2D", new Collision2D(objeto));
                return true;
        }
        return false;
    }

    // The K-th active object of that name (NAME#K), in the order of the scene.
    public GameObject Buscar(string nombre)
    {
        var partes = nombre.Split('#');
        var k = partes.Length > 1 && int.TryParse(partes[1], out var n) ? n : 1;
        return Activos().Select(a => a.objeto).Where(go => go.name == partes[0]).Skip(k - 1).FirstOrDefault();
    }

    static IEnumerable<(GameObject objeto, int nivel)> Activos() =>
        Engine.scene.Where(go => go.transform.parent == null).ToList().SelectMany(go => Activos(go, 0));

    static IEnumerable<(GameObject objeto, int nivel)> Activos(GameObject objeto, int nivel) =>
        !objeto.activeSelf ? Enumerable.Empty<(GameObject, int)>()
            : new[] { (objeto, nivel) }.Concat(objeto.transform.Cast<Transform>().SelectMany(hijo => Activos(hijo.gameObject, nivel + 1)));

    // Each active object that a person would see, a line each, children indented under their parent.
    void Mostrar()
    {
        foreach (var (objeto, nivel) in Activos())
        {
            var partes = new List<string>();
            var texto = objeto.GetComponent<Text>();
            if (texto != null && texto.enabled)
                partes.Add($"\"{texto.text}\"");
            var campo = objeto.GetComponent<InputField>();
            if (campo != null)
                partes.Add($"[{campo.text}]");
            var imagen = objeto.GetComponent<Image>();
            if (imagen != null && imagen.enabled)
                partes.Add(Nombre(imagen.color));
            if (objeto.GetComponent<RawImage>() is RawImage foto && foto.enabled)
                partes.Add("image");
            if (objeto.GetComponent<Button>() is Button boton)
                partes.Add(boton.interactable ? "button" : "button (off)");
            if (objeto.GetComponent<Slider>() is Slider barra)
                partes.Add(FormattableString.Invariant($"slider {barra.value:0.##}"));
            if (partes.Count == 0)
                continue;
            var giro = objeto.transform.localEulerAngles.y;
            if (giro != 0)
                partes.Add(FormattableString.Invariant($"turned {giro:0}"));
            var p = objeto.transform.position;
            if (p.x != 0 || p.y != 0)
                partes.Add(FormattableString.Invariant($"at ({p.x:0.##}, {p.y:0.##})"));
            Console.WriteLine(new string(' ', 2 * nivel) + objeto.name + " " + string.Join(" ", partes));
        }
    }

    static string Nombre(Color color) =>
        color == Color.white ? "white" : color == Color.red ? "red" : color == Color.green ? "green" : color == Color.yellow ? "yellow" : color.ToString();
}
