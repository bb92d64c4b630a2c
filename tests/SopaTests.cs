/*
 * Plays the word search by reading the 10 by 10 grid of Letra_row_column cells and finding each
 * listed word in one of eight directions, then clicking its cells. A picked cell turns yellow and
 * Borrar clears it, found words turn green, and the third word brings Spiderman and a new board.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SopaTests : Partida
{
    /// <summary>
    /// Row and column step for each of the eight straight directions, diagonals included.
    /// </summary>
    static readonly (int, int)[] direcciones = { (0, 1), (0, -1), (1, 0), (-1, 0), (1, 1), (1, -1), (-1, 1), (-1, -1) };

    // The letters of the word on the board, in the word's order.
    List<string> Celdas(string palabra)
    {
        // Cell i is at row i / 10 and column i % 10; only its first character is kept.
        var tablero = Enumerable.Range(0, 100).Select(i => Texto($"Letra_{i / 10}_{i % 10}")[0]).ToArray();
        // A position off the board gives a space, so a word that would run past an edge never
        // matches.
        char Letra(int f, int c) => f < 0 || f > 9 || c < 0 || c > 9 ? ' ' : tablero[f * 10 + c];
        // Tries every cell and direction and returns the first match as cell names: a three-letter
        // word from row 2, column 3 going (1, 1) gives Letra_2_3, Letra_3_4, Letra_4_5; it returns
        // null when nothing spells the word.
        for (int f = 0; f < 10; f++)
            for (int c = 0; c < 10; c++)
                foreach (var (df, dc) in direcciones)
                    if (Enumerable.Range(0, palabra.Length).All(k => Letra(f + k * df, c + k * dc) == palabra[k]))
                        return Enumerable.Range(0, palabra.Length).Select(k => $"Letra_{f + k * df}_{c + k * dc}").ToList();
        return null;
    }

    [Fact]
    public void LasPalabrasEncontradasSePonenVerdesYLaTerceraTraeOtraSopa()
    {
        string[] palabras = null;
        List<string>[] celdas = null;
        // A letter of a found word can't be picked again: look for a board whose words don't cross.
        for (int intento = 0; intento < 20 && (celdas == null || celdas.Any(c => c == null) || celdas.SelectMany(c => c).Distinct().Count() < celdas.Sum(c => c.Count)); intento++)
        {
            // Builds up to 20 new boards, until all three words are found and no cell is counted
            // twice.
            Hacer("click Menu", "click Sopa");
            palabras = new[] { "Palabra1", "Palabra2", "Palabra3" }.Select(Texto).ToArray();
            celdas = palabras.Select(Celdas).ToArray();
        }
        var listas = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Palabras"), "*.txt").Select(File.ReadAllLines);
        Assert.Contains(listas, lista => palabras.All(lista.Contains));
        Assert.All(celdas, Assert.NotNull);

        Hacer("click " + celdas[0][0]);
        Assert.Equal(Color.yellow, ColorDe(celdas[0][0]));
        Hacer("click Borrar");
        Assert.Equal(Color.white, ColorDe(celdas[0][0]));
        foreach (var palabra in celdas)
        {
            Assert.Null(jugador.Buscar("Spiderman"));
            Hacer(palabra.Select(c => "click " + c).ToArray());
            Assert.All(palabra, c => Assert.Equal(Color.green, ColorDe(c)));
        }
        Hacer("wait 1.6");
        Assert.NotNull(jugador.Buscar("Spiderman"));
        // The board has been rebuilt, so the third word's cells are white again.
        Assert.All(celdas[2], c => Assert.Equal(Color.white, ColorDe(c)));
        Hacer("wait 1");
        Assert.Null(jugador.Buscar("Spiderman"));

        Hacer("click Salir");
        Assert.NotNull(jugador.Buscar("PanelSalir"));
        Hacer("click No");
        Assert.Null(jugador.Buscar("PanelSalir"));
        // No closes the exit panel, and the Sopa scene, index 8, stays loaded.
        Assert.Equal(8, jugador.Escena);
    }

    [Fact]
    public void CadaSopaTieneSusTresPalabras()
    {
        // About one board in 250 has no room for a word on the first direction tried.
        for (int sopa = 0; sopa < 1500; sopa++)
        {
            Hacer("click Menu", "click Sopa");
            Assert.All(new[] { "Palabra1", "Palabra2", "Palabra3" }, palabra => Assert.NotNull(Celdas(Texto(palabra))));
        }
    }
}
