// Stand-in for the maker's native plugin, of which the game uses the analytics events: each event
// is printed instead of being sent.
using System;

public class dornetroUnityPlugin2
{
	public static void sendGoogleAnalyticsEvent (string category, string action, string label)
	{
		Console.WriteLine ("[analytics] " + category + " / " + action + " / " + label);
	}
}
