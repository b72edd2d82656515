// Plays the game from standard input, one command a line:
//   tap Room1/room1_pendulum   taps the object at that path under Layouts/
//   look                       lists the objects on screen, their sprites and the label texts
// After each line 3 s of frames run and the label texts that changed are printed. The end of the
// input quits the game, which saves it.
using System;

Console.OutputEncoding = System.Text.Encoding.UTF8;
Session session = new Session ();
Console.Write (session.Look ());

string line;
while ((line = Console.ReadLine ()) != null) {
	Console.Write (session.Play (line));
}
session.Quit ();
