using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// The script that Unity starts, on the scene's root: it loads the game, hands every layout under
/// Layouts to Control.subLayouts, sets up each screen and room, and shows the title.
/// </summary>
public class MainScript : MonoBehaviour
{
	private void Start ()
	{
		Globals.Load ();

		Control.subLayouts.Clear ();
		foreach (Transform layout in transform.Find ("Layouts")) {
			Control.subLayouts [layout.gameObject.name] = layout.gameObject;
			layout.gameObject.SetActive (false);
		}

		GameScript.Initialize ();
		TitleScript.Initialize ();
		HintList.Initialize ();
		HintMore.Initialize ();
		Hint.Initialize ();
		HintPop.Initialize ();
		ItemGet.Initialize ();
		Room1.Initialize ();
		Room2.Initialize ();
		Room3.Initialize ();
		Room4.Initialize ();
		Room5.Initialize ();
		Room6.Initialize ();
		Room7.Initialize ();
		Room8.Initialize ();

		TitleScript.DisplayTitle ();
	}

	private void Update ()
	{
		Easing.Update ();
	}

	private void OnApplicationQuit ()
	{
		Globals.Save ();
	}

	/// <summary>
	/// Opens the offer wall, where players earn hint coins.
	/// </summary>
	public static void launchOfferWall_metaps ()
	{
		MetapsOfferWall.Launch ();
	}
}
