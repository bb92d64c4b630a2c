/*
 * Plays Recoger: after the countdown the points fall, and the basket is dragged within its limits
 * and scores what it hits. The one-minute timer ends the game with the score shown, and in lives
 * mode each negative catch costs one of three lives.
 */
using Xunit;

public class RecogerTests : Partida
{
    [Fact]
    public void LaCestaRecogeDentroDeSusLimitesYALasCeroSaleLaPuntuacion()
    {
        Hacer("click Recoger", "wait 3.1");
        Assert.Null(jugador.Buscar("CuentaAtras"));
        var altura = jugador.Buscar("Cinco(Clone)").transform.position.y;
        Hacer("wait 0.5");
        Assert.True(jugador.Buscar("Cinco(Clone)").transform.position.y < altura);
        // A drag far to the right leaves the basket at x 8.4, and at y -3 rather than the -4 it
        // was built at.
        Hacer("drag Cesta 20 0");
        Assert.Equal(8.4f, jugador.Buscar("Cesta").transform.position.x);
        Assert.Equal(-3f, jugador.Buscar("Cesta").transform.position.y);
        Hacer("hit Cesta Cinco(Clone)");
        Assert.Equal("5", Texto("Puntuacion"));
        Hacer("wait 59");
        Assert.Null(jugador.Buscar("Final"));
        Hacer("wait 1");
        Assert.Equal("5", Texto("PuntuacionFinal"));
        Assert.Equal("00:00", Texto("Tiempo"));
    }

    [Fact]
    public void LoNegativoNoBajaDeCeroSinVidasYConVidasGastaUnaHastaAcabar()
    {
        // Without lives, a -1 caught at score 0 leaves the score at 0; the wait lets a MenosUno
        // clone appear so there is one to hit.
        Hacer("click Recoger", "wait 13.5", "hit Cesta MenosUno(Clone)");
        Assert.Equal("0", Texto("Puntuacion"));
        Hacer("click Menu", "click RecogerVidas", "wait 13.5");
        foreach (var vidas in new[] { "2", "1", "0" })
        {
            Assert.Null(jugador.Buscar("Final"));
            Hacer("hit Cesta MenosUno(Clone)");
            Assert.Equal(vidas, Texto("Vidas"));
        }
        Assert.NotNull(jugador.Buscar("Final"));
    }
}
