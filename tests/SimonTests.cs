/*
 * Plays the four Simon modes by reading the lights each pattern prints. The classic mode grows the
 * pattern by one after each right repetition and ends on a mistake. Lives mode hides one of three
 * images per mistake, from Vida3 down. Timed mode gives three-light patterns and takes four
 * seconds per mistake, and plane mode moves the plane as the bar falls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class SimonTests : Partida
{
    static readonly string[] colores = { "Rojo", "Verde", "Azul", "Amarillo" };

    /// <summary>
    /// Light2D prints "light: " and the button's name when it is lit, so this list is the pattern
    /// in order.
    /// </summary>
    List<string> Luces(params string[] comandos) => Lineas(Hacer(comandos), "light:");

    static string Otro(string color) => colores.First(c => c != color);

    /// <summary>
    /// The seconds part of the mm:ss clock: "00:47" gives 47.
    /// </summary>
    int Segundos() => int.Parse(Texto("Tiempo").Split(':')[1]);

    [Fact]
    public void ElClasicoCreceAlRepetirloYAcabaAlFallar()
    {
        // Nothing lights during the opening countdown.
        Assert.Empty(Luces("click Simon", "wait 4"));
        var patron = Luces("wait 2.5");
        Assert.Single(patron);
        Hacer("click " + patron[0]);
        var siguiente = Luces("wait 3");
        Assert.Equal(2, siguiente.Count);
        Assert.Equal(patron[0], siguiente[0]);
        Assert.Equal("2", Texto("Puntos"));
        Hacer("click " + Otro(siguiente[0]));
        Assert.Equal("2", Texto("PuntuacionFinal"));
    }

    [Fact]
    public void ConVidasCadaFalloEscondeUnaImagenYLaUltimaAcaba()
    {
        var patron = Luces("click SimonVidas", "wait 6.5");
        for (int vida = 3; vida >= 1; vida--)
        {
            Assert.Null(jugador.Buscar("Final"));
            Hacer("click " + Otro(patron[0]), "wait 2.5");
            Assert.False(jugador.Buscar("Vida" + vida).GetComponent<RawImage>().enabled);
        }
        Assert.NotNull(jugador.Buscar("Final"));
    }

    [Fact]
    public void ContrarrelojPuntuaDaOtroPatronQuitaCuatroSegundosYAcabaSinTiempo()
    {
        var patron = Luces("click SimonTiempo", "wait 4", "wait 3.5");
        Assert.Equal(3, patron.Count);
        Hacer(patron.Select(c => "click " + c).ToArray());
        Assert.Equal("1", Texto("Puntos"));
        patron = Luces("wait 3.5");
        Assert.Equal(3, patron.Count);
        var antes = Segundos();
        Hacer("click " + Otro(patron[0]));
        Assert.Equal(antes - 4, Segundos());
        Assert.Null(jugador.Buscar("Final"));
        Hacer("wait 60");
        Assert.Equal("00:00", Texto("Tiempo"));
        Assert.NotNull(jugador.Buscar("Final"));
    }

    [Fact]
    public void ElAvionAvanzaYLaBarraBajaEnVezDelReloj()
    {
        Hacer("click SimonAvion", "wait 4");
        Assert.Equal(-6, jugador.Buscar("Avion").transform.position.x);
        Hacer("wait 10");
        var barra = jugador.Buscar("Barra").GetComponent<Slider>().value;
        Assert.InRange(barra, 50, 57);
        // The plane has covered the used share of the bar across maxDistance 12: with the bar at
        // 54 it is at -6 + 12 * 0.1 = -4.8.
        Assert.Equal(-6 + 12 * (1 - barra / 60), jugador.Buscar("Avion").transform.position.x, 3);
        Assert.Equal("", Texto("Tiempo"));
    }
}
