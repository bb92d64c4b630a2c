/*
 * Plays Suma by working out the right answer from the shown operands and operator, then clicking a
 * right or a wrong one of the four answer buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SumaTests : Partida
{
    int Correcta()
    {
        int a = int.Parse(Texto("Num1")), b = int.Parse(Texto("Num2"));
        // Any operator other than "+" is taken as subtraction: 3, "-", 1 gives 2.
        return Texto("Operador") == "+" ? a + b : a - b;
    }

    string Respuesta(bool buena) =>
        Enumerable.Range(1, 4).Select(i => "Respuesta" + i).First(r => (Texto(r) == Correcta().ToString()) == buena);

    [Fact]
    public void LaBuenaPuntuaYTraeOtraLaMalaQuitaUnaVida()
    {
        Hacer("click Suma");
        Assert.Equal("5", Texto("Vida"));
        var respuestas = Enumerable.Range(1, 4).Select(i => int.Parse(Texto("Respuesta" + i))).ToList();
        // The four answers are consecutive and fall from the first, such as 7, 6, 5, 4.
        Assert.Equal(Enumerable.Range(0, 4).Select(i => respuestas[0] - i), respuestas);
        Assert.Contains(Correcta(), respuestas);
        var buena = Respuesta(true);
        Assert.Contains("sound: acierto", Hacer("click " + buena));
        Assert.Equal("1", Texto("Puntuacion"));
        Assert.Equal(Color.green, ColorDe(buena));
        // A second later a new operation comes: Resultado is back to 0 and the button is white
        // again.
        Hacer("wait 1");
        Assert.Equal("0", Texto("Resultado"));
        Assert.Equal(Color.white, ColorDe(buena));
        var mala = Respuesta(false);
        Assert.Contains("sound: error", Hacer("click " + mala));
        Assert.Equal(Color.red, ColorDe(mala));
        Assert.Equal("4", Texto("Vida"));
    }

    [Fact]
    public void ConTresVidasElTercerFalloMuestraLaPuntuacion()
    {
        Hacer("click Ajustes", "type Vidas 3", "click Cerrar", "click Suma");
        Assert.Equal("3", Texto("Vida"));
        Hacer("click " + Respuesta(true), "wait 1");
        Hacer("click " + Respuesta(false));
        Assert.Equal("2", Texto("Vida"));
        // The third miss ends the game: the answer buttons are gone and the final score is shown.
        Hacer("click " + Respuesta(false), "click " + Respuesta(false));
        Assert.Null(jugador.Buscar("Respuesta1"));
        Assert.Equal("1", Texto("PuntuacionFinal"));
    }
}
