using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// The hint list (layout HintList): one hint for each "clear" step that the rooms report, five a
/// page. An entry opens its hint once a coin has unlocked it.
/// </summary>
public class HintList
{
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject> ();

	public const int hintCount = 19;
	private const int hintsPerPage = 5;

	/// <summary>
	/// The hint that is open or asked for, 1 to hintCount.
	/// </summary>
	public static int hintNumber = 1;
	public static int page = 1;

	public static void Initialize ()
	{
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["HintList"]);

		for (int i = 1; i <= hintsPerPage; i++) {
			int i_copy = i;
			ClickEvent.SetOnClickEvent (GO ["hint_list" + i_copy], delegate() {
				OnClick_Hint ((page - 1) * hintsPerPage + i_copy);
			});
		}
		ClickEvent.SetOnClickEvent (GO ["hint_list_next"], delegate() {
			page++;
			DisplayHintList ();
		});
		ClickEvent.SetOnClickEvent (GO ["hint_list_previous"], delegate() {
			page--;
			DisplayHintList ();
		});
		ClickEvent.SetOnClickEvent (GO ["hint_list_coin"], delegate() {
			OnClick_Coin ();
		});
		ClickEvent.SetOnClickEvent (GO ["hint_list_back"], delegate() {
			Control.subLayouts ["HintList"].SetActive (false);
			GameScript.SetAdPosition ();
		});
	}

	/// <summary>
	/// Shows the page's entries, each locked or unlocked, and the balance.
	/// </summary>
	public static void DisplayHintList ()
	{
		Control.subLayouts ["Hint"].SetActive (false);
		Control.subLayouts ["HintMore"].SetActive (false);
		Control.subLayouts ["HintList"].SetActive (true);

		for (int i = 1; i <= hintsPerPage; i++) {
			int number = (page - 1) * hintsPerPage + i;
			GO ["hint_list" + i].SetActive (number <= hintCount);
			if (number <= hintCount) {
				GO ["hint_list" + i].ChangeSprite ((Globals.coinFlags ["coinUse_Hint" + number] ? "hint_list_open_" : "hint_list_lock_") + number);
			}
		}
		GO ["hint_list_previous"].SetActive (page > 1);
		GO ["hint_list_next"].SetActive (page * hintsPerPage < hintCount);

		HintPop.NowPoint ();
		SetAdPosition ();
	}

	/// <summary>
	/// An unlocked hint opens; a locked one offers to spend a coin on it, or to get coins when the
	/// balance is short.
	/// </summary>
	private static void OnClick_Hint (int number)
	{
		hintNumber = number;
		if (Globals.coinFlags ["coinUse_Hint" + number]) {
			Hint.DisplayHint ();
		} else if (HintPop.coinCount < HintPop.coinUseHint) {
			HintPop.DisplayCoinGet_Hint ();
		} else {
			HintPop.DisplayCoinUse_Hint ();
		}
	}

	/// <summary>
	/// No coins, coins still to find in the rooms, or all of them found.
	/// </summary>
	private static void OnClick_Coin ()
	{
		if (HintPop.coinCount == 0) {
			HintPop.DisplayCoinNone ();
		} else if (Globals.coinCount ["hintCoin"] < HintPop.hintCoinRest_default) {
			HintPop.DisplayCoinRest ();
		} else {
			HintPop.DisplayCoinComp ();
		}
	}

	/// <summary>
	/// The ads stand as on the hint screen.
	/// </summary>
	public static void SetAdPosition ()
	{
		Hint.SetAdPosition ();
	}
}
