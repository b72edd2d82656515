// Stand-in for the Metaps offer wall, an ad service where players earn coins: it says that it
// opened, and grants nothing.
using System;

public class MetapsOfferWall
{
	public static void Launch ()
	{
		Console.WriteLine ("[offer wall] opened; no coins granted");
	}
}
