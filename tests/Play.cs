using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does and plays it through Session: taps, frames, quit. What the
/// stand-ins print (sounds, analytics, the point server) is kept in printed.
/// </summary>
public class Play
{
	public Session session;
	public StringWriter printed = new StringWriter ();

	public Play ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS", Path.Combine (Path.GetTempPath (), "escape-game-tests-prefs.json"));
		Environment.SetEnvironmentVariable ("POINT_SERVER_FILE", Path.Combine (Path.GetTempPath (), "escape-game-tests-points.json"));
		Console.SetOut (printed);
		// A new program holds no event lines of the last one.
		GameScript.EndEventMode ();
		session = new Session ();
	}

	/// <summary>
	/// A new game from the title, its opening played through and the ItemGet window closed.
	/// </summary>
	public static Play NewGame ()
	{
		Play play = new Play ();
		play.Tap ("Title/title_start");
		play.TapThrough ();
		play.Tap ("ItemGet/item_get_batsu");
		play.TapThrough ();
		return play;
	}

	/// <summary>
	/// A new game, entered straight into the room with its intro played through.
	/// </summary>
	public static Play InRoom (int stage, int room)
	{
		Play play = NewGame ();
		Globals.nowStage = stage;
		Globals.nowRoom = room;
		GameScript.ChangeTexture ();
		GameScript.SetActiveRoomLayout ();
		play.TapThrough ();
		return play;
	}

	public string Tap (string path)
	{
		return session.Play ("tap " + path);
	}

	/// <summary>
	/// Taps the text window while a text waits.
	/// </summary>
	public void TapThrough ()
	{
		while (GameScript.eventPause) {
			Tap ("Game/text_window");
		}
	}

	/// <summary>
	/// Gives the item and selects it in its slot.
	/// </summary>
	public void Use (int item)
	{
		if (Array.IndexOf (Globals.itemBag, item) < 0) {
			GameScript.GetItem (item);
		}
		if (Globals.selectedItem != item) {
			Tap ("Game/item" + (Array.IndexOf (Globals.itemBag, item) + 1));
		}
	}

	/// <summary>
	/// Sets the player's balance on the point server.
	/// </summary>
	public static void SetCoins (int coins)
	{
		LinkBlastPointServerUtils server = LinkBlastPointServerUtils.GetInstance ();
		string account = com.dornetro.unityLibraries.LS.Globals.UUID + "_" + com.dornetro.unityLibraries.LS.Globals.dornetroAppId;
		server.ServerPointUse (account, server.GetPointByServer (account, 0), new string[] { "test", "reset" });
		server.ServerPointUp (coins, account);
	}

	public bool OnScreen (string path)
	{
		return UICamera.IsOnScreen (session.layouts.Find (path).gameObject);
	}

	public string Sprite (string path)
	{
		return session.layouts.Find (path).gameObject.GetComponent<UISprite> ().spriteName;
	}
}
