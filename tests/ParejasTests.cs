/*
 * Plays the Parejas memory game: two different cards turn back, a matched pair leaves the board,
 * and the clock counts up as mm:ss. The final panel shows after the fourteenth pair or when the
 * clock stops at 59:59.
 */
using Xunit;

public class ParejasTests : Partida
{
    [Fact]
    public void LaParejaDesapareceOtrasSeVuelvenYCatorceAcaban()
    {
        Hacer("click Parejas", "wait 1");
        Assert.Equal("00:01", Texto("Tiempo"));
        Hacer("click Perro", "wait 0.3");
        Assert.Equal(180, Giro("Perro"));
        Hacer("click Gato", "wait 1.5");
        Assert.Equal(0, Giro("Perro"));
        Assert.Equal(0, Giro("Gato"));
        // A third click while two unmatched cards are still face up does not turn Leon.
        Hacer("click Perro", "click Gato", "click Leon", "wait 1.5");
        Assert.Equal(0, Giro("Leon"));
        foreach (var animal in new[] { "Perro", "Gato", "Leon", "Tigre", "Jirafa", "Pato", "Vaca", "Cerdo", "Caballo", "Oveja", "Conejo", "Raton", "Mono", "Zorro" })
        {
            // Perro#2 is the second card of the pair, since each animal is placed twice.
            Hacer($"click {animal}", $"click {animal}#2", "wait 1.3");
            Assert.Null(jugador.Buscar(animal));
        }
        Assert.Null(jugador.Buscar("Final"));
        // The final panel comes only after a further delay once the last pair has gone.
        Hacer("wait 2.6");
        Assert.NotNull(jugador.Buscar("Final"));
    }

    [Fact]
    public void ALas5959ElRelojSeParaYSaleElPanel()
    {
        // 3600 seconds in all: the panel is still hidden at 3000 and is shown once the clock
        // stops, with the cards removed.
        Hacer("click Parejas", "wait 3000");
        Assert.Null(jugador.Buscar("Final"));
        Hacer("wait 600");
        Assert.Equal("59:59", Texto("Tiempo"));
        Assert.Null(jugador.Buscar("Perro"));
        Assert.NotNull(jugador.Buscar("Final"));
    }
}
