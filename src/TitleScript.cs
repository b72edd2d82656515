using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// The title (layout Title): a new game or the saved one. TitlePop, shown when the point server
/// can't be reached, and the GameClear screen both lead back here.
/// </summary>
public class TitleScript
{
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject> ();

	public static void Initialize ()
	{
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["Title"]);

		// The point server is checked first; HintPop calls OnClick_Start or OnClick_Continue.
		ClickEvent.SetOnClickEvent (GO ["title_start"], delegate() {
			HintPop.StartConnectConf ();
		});
		ClickEvent.SetOnClickEvent (GO ["title_continue"], delegate() {
			HintPop.ContinueConnectConf ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["TitlePop"].transform.Find ("title_pop_ok"), delegate() {
			DisplayTitle ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["GameClear"], delegate() {
			DisplayTitle ();
		});
	}

	/// <summary>
	/// Every other layout closes and the title shows.
	/// </summary>
	public static void DisplayTitle ()
	{
		foreach (GameObject layout in Control.subLayouts.Values) {
			layout.SetActive (false);
		}
		Control.subLayouts ["Title"].SetActive (true);
	}

	public static void OnClick_Start ()
	{
		Globals.NewGame ();
		GameScript.EndEventMode ();
		StartGame ();
	}

	/// <summary>
	/// Goes on with the loaded game. GameStarted is set once a room has been entered, so where no
	/// game was saved this starts a new one.
	/// </summary>
	public static void OnClick_Continue ()
	{
		if (!Globals.flags ["GameStarted"]) {
			OnClick_Start ();
			return;
		}
		StartGame ();
	}

	private static void StartGame ()
	{
		Control.subLayouts ["Title"].SetActive (false);
		Control.subLayouts ["Game"].SetActive (true);
		GameScript.SetAdPosition ();
		GameScript.ShowItems ();
		GameScript.ChangeTexture ();
		GameScript.SetActiveRoomLayout ();
	}
}
