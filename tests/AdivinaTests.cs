/*
 * Plays Adivina, where the player must click the card that matches the job profile shown at y 2: a
 * wrong card turns to 180 and back, and the right one stays turned while its profile gives way to
 * the next.
 */
using System.Linq;
using Xunit;

public class AdivinaTests : Partida
{
    static readonly string[] oficios = { "Bombero", "Medico", "Cocinero", "Piloto", "Granjero", "Pintor" };

    // The profile at the profile's place; its card comes first in the scene, the profile second.
    string Perfil() => oficios.FirstOrDefault(o => jugador.Buscar(o + "#2")?.transform.position.y == 2);

    [Fact]
    public void LaCartaDelPerfilSeQuedaYPasaAlSiguienteOtraSeVuelve()
    {
        Hacer("click Adivina");
        var perfil = Perfil();
        var otra = oficios.First(o => o != perfil);
        Hacer("click " + otra, "wait 0.3");
        Assert.Equal(180, Giro(otra));
        Hacer("wait 1.5");
        Assert.Equal(0, Giro(otra));
        Assert.Equal(perfil, Perfil());
        // One round per job: after each round the matched profile is gone, so at the end no
        // profile is left at its place.
        foreach (var _ in oficios)
        {
            perfil = Perfil();
            Hacer("click " + perfil, "wait 1.5");
            Assert.Equal(180, Giro(perfil));
            Assert.Null(jugador.Buscar(perfil + "#2"));
        }
        Assert.Null(Perfil());
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
