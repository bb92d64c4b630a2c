/*
 * Drives the main menu: each game button loads its scene and Menu returns to scene 0, and Salir
 * ends the run. The settings panel stores lives and a maximum that Suma then uses, and it refuses
 * a zero, empty or non-numeric value with a warning.
 */
using UnityEngine.UI;
using Xunit;

public class MenuTests : Partida
{
    [Fact]
    public void CadaBotonAbreSuJuegoMenuVuelveYSalirTermina()
    {
        var juegos = new[] { "Suma", "Simon", "SimonVidas", "SimonTiempo", "SimonAvion", "Parejas", "Adivina", "Sopa", "Recoger", "RecogerVidas" };
        for (int i = 0; i < juegos.Length; i++)
        {
            Hacer("click " + juegos[i]);
            Assert.Equal(i + 1, jugador.Escena);
            Hacer("click Menu");
            Assert.Equal(0, jugador.Escena);
        }
        Assert.DoesNotContain("Exception", log.ToString());
        // Salir quits the application, so Ejecutar returns false, the value that ends the player's
        // read loop.
        Assert.False(jugador.Ejecutar("click Salir"));
    }

    [Fact]
    public void LasVidasYElMaximoSeGuardanSeVuelvenAMostrarYLasSumasLosUsan()
    {
        Hacer("click Ajustes");
        Assert.Equal("5", Campo("Vidas"));
        Assert.Equal("20", Campo("Maximo"));
        Hacer("type Vidas 3", "type Maximo 4", "click Volver");
        Assert.Null(jugador.Buscar("PanelAjustes"));
        // Reopening the panel shows the stored values, not the 5 and 20 the fields were built
        // with.
        Hacer("click Ajustes");
        Assert.Equal("3", Campo("Vidas"));
        Assert.Equal("4", Campo("Maximo"));
        Hacer("click Cerrar");
        Assert.Null(jugador.Buscar("PanelAjustes"));
        Hacer("click Suma");
        Assert.Equal("3", Texto("Vida"));
        // With Maximo 4, both operands shown fall between 1 and 3.
        Assert.InRange(int.Parse(Texto("Num1")), 1, 3);
        Assert.InRange(int.Parse(Texto("Num2")), 1, 3);
    }

    [Fact]
    public void UnCeroOUnCampoSinNumeroMuestraSuAvisoYDejaElPanelAbierto()
    {
        Hacer("click Ajustes", "type Vidas 0", "click Cerrar");
        Assert.Equal("Las vidas tienen que ser mas de 0", Texto("Aviso"));
        Hacer("type Vidas 2", "type Maximo 0", "click Volver");
        Assert.Equal("El maximo tiene que ser mas de 0", Texto("Aviso"));
        // An empty field counts as a bad value, the same as zero, and so does text that is not a
        // number below.
        Hacer("type Vidas", "click Cerrar");
        Assert.Equal("Las vidas tienen que ser mas de 0", Texto("Aviso"));
        Hacer("type Vidas 2", "type Maximo dos", "click Volver");
        Assert.Equal("El maximo tiene que ser mas de 0", Texto("Aviso"));
        Assert.NotNull(jugador.Buscar("PanelAjustes"));
    }

    string Campo(string nombre) => jugador.Buscar(nombre).GetComponent<InputField>().text;
}
