/*
 * Gives each test a new Jugador with standard output and standard error redirected to writers, so
 * a test can read what was printed and logged. Tests run one at a time because the console streams
 * are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A game started as a person starts it, played with the player's commands.
public abstract class Partida
{
    protected readonly Jugador jugador;
    protected readonly StringWriter log = new StringWriter();
    readonly StringWriter salida = new StringWriter();

    protected Partida()
    {
        // Redirect before the Jugador is made, so anything it prints while starting is caught too.
        Console.SetOut(salida);
        Console.SetError(log);
        jugador = new Jugador();
    }

    // What the commands printed.
    protected string Hacer(params string[] comandos)
    {
        salida.GetStringBuilder().Clear();
        foreach (var comando in comandos)
            jugador.Ejecutar(comando);
        return salida.ToString();
    }

    protected string Texto(string nombre) => jugador.Buscar(nombre).GetComponentInChildren<Text>().text;

    protected Color ColorDe(string nombre) => jugador.Buscar(nombre).GetComponent<Image>().color;

    protected float Giro(string nombre) => jugador.Buscar(nombre).transform.localEulerAngles.y;

    /// <summary>
    /// Keeps the lines that start with the prefix, with the prefix removed: "light: Rojo" with
    /// prefix "light:" gives "Rojo".
    /// </summary>
    protected static List<string> Lineas(string salida, string prefijo) =>
        salida.Split('\n').Where(l => l.StartsWith(prefijo)).Select(l => l.Substring(prefijo.Length).Trim()).ToList();
}
