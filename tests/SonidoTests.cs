/*
 * Checks the sounds AudioSource prints: Musica plays and Silencio stops the fondo clip, Simon's
 * countdown gives three contador beeps and a crash, and a caught Cinco gives acierto.
 */
using Xunit;

public class SonidoTests : Partida
{
    [Fact]
    public void LaMusicaLosPitidosYLosAciertosSuenanPorElAudioManager()
    {
        Assert.Equal(new[] { "fondo" }, Lineas(Hacer("click Musica"), "play:"));
        Assert.Equal(new[] { "fondo" }, Lineas(Hacer("click Silencio"), "stop:"));
        Assert.Equal(new[] { "contador", "contador", "contador", "crash" }, Lineas(Hacer("click Simon", "wait 4"), "sound:"));
        Hacer("click Menu", "click Recoger", "wait 3.1");
        Assert.Equal(new[] { "acierto" }, Lineas(Hacer("hit Cesta Cinco(Clone)"), "sound:"));
    }
}
