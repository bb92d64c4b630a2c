// Stand-in for Unity's player: starts the game at scene 0 and plays a command a line from standard input.
using System;

var jugador = new Jugador();
string linea;
while ((linea = Console.ReadLine()) != null && jugador.Ejecutar(linea))
{
}
