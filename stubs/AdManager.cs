// Stand-in for the ad SDKs' manager: keeps which ads show and where, and prints it. No ads are
// fetched or drawn.
using System;
using System.Collections.Generic;

public class AdManager
{
	private static AdManager instance;
	private Dictionary<string, Ad> ads = new Dictionary<string, Ad> ();

	public static AdManager GetInstance ()
	{
		if (instance == null) {
			instance = new AdManager ();
		}
		return instance;
	}

	public void HideAll ()
	{
		foreach (Ad ad in ads.Values) {
			ad.shown = false;
		}
	}

	public void ShowSelect (params string[] names)
	{
		foreach (string name in names) {
			Get (name).shown = true;
		}
		Console.WriteLine ("[ads] showing " + string.Join (", ", names));
	}

	public Ad Get (string name)
	{
		if (!ads.ContainsKey (name)) {
			ads [name] = new Ad (name);
		}
		return ads [name];
	}

	public class Ad
	{
		public string name;
		public bool shown;
		public float x, y;

		public Ad (string name)
		{
			this.name = name;
		}

		public void Move (float x, float y)
		{
			this.x = x;
			this.y = y;
			Console.WriteLine ("[ads] " + name + " at (" + x + ", " + y + ")");
		}
	}
}
