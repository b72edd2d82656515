/*
 * Sets up the fifth room and its two detail panels, its two hint coins, and two item puzzles. Item
 * 15 on the stove starts a fade, and when the fade completes the water and a key appear; picking
 * up the key yields item 16. Item 10 on the confetti is swapped for item 11. Initialize fills the
 * dictionaries first; OnChangeRoom then marks the room as visited, sets GameStarted, and redraws
 * from the flags.
 */
using com.dornetro.unityLibraries.LS;
using System.Collections.Generic;
using System;
using UnityEngine;

public class Room5 : MonoBehaviour {

public static GameObject detailLayout1;
public static GameObject detailLayout2;

public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();

public static void Initialize()
{
	detailLayout1 = Control.subLayouts["Room5Detail1"];
	detailLayout2 = Control.subLayouts["Room5Detail2"];

	GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room5"]);
	GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
	GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);

	// Coin taps go through HintPop.UPCoin with HintPop.coinGet. It is handed one callback that
	// records the coin and another that opens the TitlePop layout.
	ClickEvent.SetOnClickEvent(GO["hint_coin4"], () => HintPop.UPCoin(HintPop.coinGet, () => HintCoin4Get(), () => Control.subLayouts["TitlePop"].SetActive(true)), UIButtonMessage.Trigger.OnClick);
	ClickEvent.SetOnClickEvent(GO_detail1["hint_coin5"], () => HintPop.UPCoin(HintPop.coinGet, () => HintCoin5Get(), () => Control.subLayouts["TitlePop"].SetActive(true)), UIButtonMessage.Trigger.OnClick);

	ClickEvent.SetOnClickEvent(GO["room5_stove_kettle"], () => {
		GameScript.SetDetailModeArrow();
		GameScript.StartEventMode("text");
		detailLayout1.SetActive(true);
	}, UIButtonMessage.Trigger.OnClick);

	ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_stove"], () => OnClickDetail_BigIceUse(), UIButtonMessage.Trigger.OnClick);

	ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_key"], () => OnClickDetail_KeyGlassGet(), UIButtonMessage.Trigger.OnClick);

	ClickEvent.SetOnClickEvent(GO["room5_stove"], () => {
		GameScript.SetDetailModeArrow();
		GameScript.StartEventMode("text");
		detailLayout2.SetActive(true);
	}, UIButtonMessage.Trigger.OnClick);
	
	ClickEvent.SetOnClickEvent(GO_detail2["room5detail2_confetti"], () => OnClickDetail_ElectricityUse(), UIButtonMessage.Trigger.OnClick);

	// This door has no open state here, so a click only shows a line.
	ClickEvent.SetOnClickEvent(GO["room5_door"], () => GameScript.StartEventMode("text 開きません…@ kyouka_naki"), UIButtonMessage.Trigger.OnClick);
}

public static void OnChangeRoom()
{
	detailLayout1.SetActive(false);
	detailLayout2.SetActive(false);

	Globals.flags["room5Visit"] = true;

	GameScript.SetRoomRightOnlyModeArrow();

	ChangeImagesByFlag();

	Globals.flags["GameStarted"] = true;

	// The intro script sets miniEvent itself with "flag miniEvent true", so this guard lets the
	// intro play only on the first entry. The script's last command redraws again.
	if(!Globals.flags["miniEvent"])
	{
			GameScript.StartEventMode("text この部屋は…？@ kyouka_komari",
			"text ！と、扉が開きません…どうしましょう@ kyouka_naki",
			"flag miniEvent true",
			"changeimagesbyflag()");
	}
}

	private void Loop()
	{
		
	}

/// <summary>
/// Coins are placed by localPosition rather than ObjectMoveIn and ObjectMoveOut. A coin not yet
/// taken sits at its fixed spot, and a taken coin is parked at (1500, 0, 0).
/// </summary>
public static void ChangeImagesByFlag()
{
	//ヒントコイン4
	if(!Globals.coinFlags["hintCoin4Get"])
	{
		GO["hint_coin4"].transform.localPosition = new Vector3(-252, 170, 0);
	}
	else
	{
		GO["hint_coin4"].transform.localPosition = new Vector3(1500, 0, 0);
	}
	//ヒントコイン5
	if(!Globals.coinFlags["hintCoin5Get"])
	{
		GO_detail1["hint_coin5"].transform.localPosition = new Vector3(230, 175, 0);
	}
	else
	{
		GO_detail1["hint_coin5"].transform.localPosition = new Vector3(1500, 0, 0);
	}
	//氷
	if(!Globals.flags["item15Use"])
	{
		GameScript.ObjectMoveOut(GO["room5_stove_ice1"]);
		GameScript.ObjectMoveOut(GO["room5_stove_ice2"]);
		GameScript.ObjectMoveOut(GO["room5_stove_ice3"]);
	}
	else
	{
		if(!Globals.flags["fadeOutEnd_Ice"])
		{
			GameScript.ObjectMoveIn(GO["room5_stove_ice1"]);
			GameScript.ObjectMoveOut(GO["room5_stove_ice2"]);
			GameScript.ObjectMoveOut(GO["room5_stove_ice3"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room5_stove_ice1"]);

			if(!Globals.flags["item16Get"])
			{
				GameScript.ObjectMoveIn(GO["room5_stove_ice2"]);
				GameScript.ObjectMoveOut(GO["room5_stove_ice3"]);
			}
			else
			{
				GameScript.ObjectMoveOut(GO["room5_stove_ice2"]);
				GameScript.ObjectMoveIn(GO["room5_stove_ice3"]);
			}
		}
	}
	//氷2
	if(!Globals.flags["item15Use"])
	{
		GameScript.ObjectMoveOut(GO_detail1["room5detail1_ice"]);
		GameScript.ObjectMoveOut(GO_detail1["room5detail1_key"]);
		GameScript.ObjectMoveOut(GO_detail1["room5detail1_water"]);
	}
	else
	{
		if(!Globals.flags["fadeOutEnd_Ice"])
		{
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_ice"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_key"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_water"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_ice"]);
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_water"]);
			if(!Globals.flags["item16Get"])
			{
				GameScript.ObjectMoveIn(GO_detail1["room5detail1_key"]);
			}
			else
			{
				GameScript.ObjectMoveOut(GO_detail1["room5detail1_key"]);
			}
		}
	}
	//花火
	if(!Globals.flags["item11Get"])
	{
		GameScript.ObjectMoveIn(GO_detail2["room5detail2_confetti"]);
	}
	else
	{
		GameScript.ObjectMoveOut(GO_detail2["room5detail2_confetti"]);
	}
}

/// <summary>
/// The coin flag is set before the redraw, so the redraw parks the coin at (1500, 0, 0); the shared
/// hintCoin count rises by one.
/// </summary>
public static void HintCoin4Get()
{
	Globals.coinFlags["hintCoin4Get"] = true;
	Globals.coinCount["hintCoin"]++;
	Sound.PlaySE("Sound/hintcoin");
	GameScript.StartEventMode("textonly ヒントコインを入手しました@");
	ChangeImagesByFlag();
}
public static void HintCoin5Get()
{
	Globals.coinFlags["hintCoin5Get"] = true;
	Globals.coinCount["hintCoin"]++;
	Sound.PlaySE("Sound/hintcoin");
	GameScript.StartEventMode("textonly ヒントコインを入手しました@");
	ChangeImagesByFlag();
}

/// <summary>
/// Only a selected item 10 counts, and the analytics event is sent only on a successful swap.
/// </summary>
public static void OnClickDetail_ElectricityUse()
{
	if(Globals.selectedItem == 10)
	{
		// itemAll blocks the pickup when the inventory is full, and the item is not consumed.
		// Item 10 is swapped for item 11 at once, so a tap while a text still waits finds no
		// item 10 to swap again; the event script only shows the swap.
		if(!Globals.flags["itemAll"])
		{
			GameScript.LostItem(10);
			Globals.flags["item10Use"] = true;
			GameScript.GetItem(11);
			Globals.flags["item11Get"] = true;
			GameScript.StartEventMode("se item_get",
			"itemgetwindow 11",
			"text この破れた紙、何か書かれてますね@ kyouka_warai",
			"changeimagesbyflag()");
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "9");
		}
		else
		{
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}
	else
	{
		GameScript.StartEventMode("text 紙くず…？手が入らないので取れません@ kyouka_komari");
	}
}

/// <summary>
/// Item 15 is consumed and item15Use is set. The redraw then shows ice1 and the panel's ice, and
/// only after that does the fade start.
/// </summary>
public static void OnClickDetail_BigIceUse()
{
	if(Globals.selectedItem == 15)
	{
		GameScript.LostItem(15);
		Globals.flags["item15Use"] = true;
		ChangeImagesByFlag();
		FadeOut_Ice();
	}
	else
	{
		GameScript.StartEventMode("text あちち…！@ kyouka_niga");
	}
}

/// <summary>
/// The per-step callback is empty, so the easing acts only as a timer. Its completion callback sets
/// fadeOutEnd_Ice and redraws, which reveals the water and the key.
/// </summary>
public static void FadeOut_Ice()
{
	Easing.EasyStart("fadeOut_Ice", Easing.Type.QuarticIn, 1f, 1f, 0, result => 
		{
		},  () => {
	 		Globals.flags["fadeOutEnd_Ice"] = true;
			ChangeImagesByFlag();
		});
}

/// <summary>
/// Only a full inventory blocks this. On success, item 16 is given and item16Get is set, so the
/// redraw hides the key and shows ice3. The ItemGet layout is then shown with the item_get_16
/// sprite.
/// </summary>
public static void OnClickDetail_KeyGlassGet()
{
	if(!Globals.flags["itemAll"])
	{
	 	GameScript.GetItem(16);
		Globals.flags["item16Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_16");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/item_get");
		GameScript.StartEventMode("text 中からガラスの鍵が出てきました！@ kyouka_odoroki",
		"changeimagesbyflag()");
	}
	else
	{
		GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
	}
}




}
