/*
 * Wires the clicks of the fourth room and its three detail panels to puzzle handlers, and keeps
 * the shown sprites in step with the global flags. Initialize must run before any other member,
 * because it fills the layout fields and the name-to-object dictionaries that every handler and
 * ChangeImagesByFlag index into. Each puzzle handler checks Globals.selectedItem, sets a flag in
 * Globals.flags, and calls ChangeImagesByFlag so that paired objects swap in and out. The flags
 * advance as item 19 is used on the stand, item 21 on the sensor, the first door is opened, and
 * the second door is clicked to play the ending.
 */
using com.dornetro.unityLibraries.LS;
using System.Collections.Generic;
using UnityEngine;

public class Room4 : MonoBehaviour {

public static GameObject detailLayout2;
public static GameObject detailLayout3;
public static GameObject detailLayout4;

/// <summary>
/// GO maps the child names of the Room4 layout to their objects, and each detail dictionary does
/// the same for one panel; Initialize replaces all four, and a name missing from a dictionary
/// throws KeyNotFoundException when it is looked up.
/// </summary>
public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();

public static void Initialize()
{
	detailLayout2 = Control.subLayouts["Room4Detail2"];
	detailLayout3 = Control.subLayouts["Room4Detail3"];
	detailLayout4 = Control.subLayouts["Room4Detail4"];
	
	GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room4"]);
	GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
	GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
	GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);

	ClickEvent.SetOnClickEvent(GO["room4_door2"], () => OnClick_Escape(), UIButtonMessage.Trigger.OnClick);

	// A detail panel opens by switching to detail-mode arrows, starting an empty "text" event, and
	// then activating the panel; OnChangeRoom hides it again.
	ClickEvent.SetOnClickEvent(GO["room4_flower"], () => {
		GameScript.SetDetailModeArrow();
		GameScript.StartEventMode("text");
		detailLayout2.SetActive(true);
	}, UIButtonMessage.Trigger.OnClick);

	// Both match object variants open panel 3. right1 is shown before item 19 is used and right2
	// after, so whichever one is visible leads to the same panel.
	for(int i = 1; i <= 2; i++)
	{
		ClickEvent.SetOnClickEvent(GO["room4_match_object_right" + i], () => {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode("text");
			detailLayout3.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
	}

	ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_stand_hint1"], () => OnClickDetail_SandPaperUse(), UIButtonMessage.Trigger.OnClick);

	ClickEvent.SetOnClickEvent(GO["room4_switch1"], () => {
		GameScript.SetDetailModeArrow();
		GameScript.StartEventMode("text");
		detailLayout4.SetActive(true);
	}, UIButtonMessage.Trigger.OnClick);

	ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_sensor"], () => OnClickDetail_MatchFireUse(), UIButtonMessage.Trigger.OnClick);

	ClickEvent.SetOnClickEvent(GO["room4_door1"], () => OnClick_DoorOpen(), UIButtonMessage.Trigger.OnClick);

	// The memo and the second stand hint only show a line of dialogue and change no state.
	ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_memo"], () => GameScript.StartEventMode("text 暗号は苦手です～@ kyouka_komari"), UIButtonMessage.Trigger.OnClick);

	ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_stand_hint2"], () => GameScript.StartEventMode("text 何の事でしょうか？@ kyouka_naki"), UIButtonMessage.Trigger.OnClick);

}

/// <summary>
/// Runs on entering the room. It hides every detail panel and clears error and changeBackground, so
/// the sensor error sprite and the ending background start hidden on each visit before the redraw.
/// </summary>
public static void OnChangeRoom()
{
	detailLayout2.SetActive(false);
	detailLayout3.SetActive(false);
	detailLayout4.SetActive(false);

	Globals.flags["error"] = false;

	Globals.flags["changeBackground"] = false;

	GameScript.SetRoomLeftOnlyModeArrow();

	ChangeImagesByFlag();
}

	private void Loop()
	{
		
	}

/// <summary>
/// Redraws from flags alone, so it can be called at any time. Each pair is toggled so that one
/// member is moved in and the other moved out. For example, once item21Use is true, switch1 goes
/// out, switch2 comes in, and the sensor's open sprite appears.
/// </summary>
public static void ChangeImagesByFlag()
{
		if(!Globals.flags["changeBackground"])
		{
			GameScript.ObjectMoveOut(GO["ending_background"]);
		}
		else
		{
			GameScript.ObjectMoveIn(GO["ending_background"]);
		}

		if(!Globals.flags["escapeDoorOpen"])
		{
			GameScript.ObjectMoveIn(GO["room4_door1"]);
			GameScript.ObjectMoveOut(GO["room4_door2"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_door1"]);
			GameScript.ObjectMoveIn(GO["room4_door2"]);
		}

		if(!Globals.flags["item21Use"])
		{
			GameScript.ObjectMoveIn(GO["room4_switch1"]);
			GameScript.ObjectMoveOut(GO["room4_switch2"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_switch1"]);
			GameScript.ObjectMoveIn(GO["room4_switch2"]);
		}

		if(!Globals.flags["item19Use"])
		{
			GameScript.ObjectMoveIn(GO["room4_match_object_right1"]);
			GameScript.ObjectMoveOut(GO["room4_match_object_right2"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_match_object_right1"]);
			GameScript.ObjectMoveIn(GO["room4_match_object_right2"]);
		}

		// item19Use also swaps the stand hints in panel 3: hint1, which accepts the item, gives
		// way to hint2, which only shows a line.
		if(!Globals.flags["item19Use"])
		{
			GameScript.ObjectMoveIn(GO_detail3["room4detail3_stand_hint1"]);
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_stand_hint2"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_stand_hint1"]);
			GameScript.ObjectMoveIn(GO_detail3["room4detail3_stand_hint2"]);
		}

		if(!Globals.flags["item21Use"])
		{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_sensor_open"]);
		}
		else
		{
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_sensor_open"]);
		}

		if(!Globals.flags["error"])
		{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_sensor_error"]);
		}
		else
		{
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_sensor_error"]);
		}

}


/// <summary>
/// Only a selected item 19 is consumed and sets item19Use; any other selection shows a line and
/// changes nothing.
/// </summary>
public static void OnClickDetail_SandPaperUse()
{
	if(Globals.selectedItem == 19)
	{
		GameScript.LostItem(19);
		Globals.flags["item19Use"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/polishing");
		GameScript.StartEventMode("text ゴシゴシ@ kyouka_warai");
	}
	else
	{
		GameScript.StartEventMode("text ここだけ削れてますね@ kyouka_ikari");
	}
}

/// <summary>
/// Item 21 removes items 21 and 19 and sets item21Use. Items 8 and 1 set the error flag, which
/// keeps the error sprite shown until OnChangeRoom clears it.
/// </summary>
public static void OnClickDetail_MatchFireUse()
{
	if(Globals.selectedItem == 21)
	{
		GameScript.LostItem(21);
		GameScript.LostItem(19);
		Globals.flags["item21Use"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/answer");
		GameScript.StartEventMode("text よ、ようやく鍵をあけれました@ kyouka_niga",
		"text ちゃんと解約させてくれるのでしょうか？@ kyouka_komari");
	}
	else if(Globals.selectedItem == 8)
	{
		Globals.flags["error"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/hazure");
		GameScript.StartEventMode("text うう、この炎じゃダメみたいです…！@ kyouka_naki");
	}
	else if(Globals.selectedItem == 1)
	{
		Globals.flags["error"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/hazure");
		GameScript.StartEventMode("text ですよね…@ kyouka_niga");
	}
	else
	{
		// Once the sensor is open, any other item is ignored without a line.
		if(Globals.flags["item21Use"])
		{
			return;
		}
		GameScript.StartEventMode("text 認証で鍵が開く仕組みですか…すごいお家ですね@ kyouka_ikari");
	}
}

/// <summary>
/// The door opens only after item21Use is set. Setting escapeDoorOpen makes the redraw swap door1
/// out and door2 in, and door2's click handler is OnClick_Escape.
/// </summary>
public static void OnClick_DoorOpen()
{
		if(Globals.flags["item21Use"])
		{
			Globals.flags["escapeDoorOpen"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/big_door");
		}
		else
		{
			GameScript.StartEventMode("text ここさえ開ける事ができれば…@ kyouka_komari");
		}
}

public static void OnClick_Escape()
{
	// The script first sets changeBackground and reruns the redraw, which brings in the ending
	// background before the dialogue starts; "gameclear" comes last in the list, after all the
	// voice and text commands.
	GameScript.StartEventMode("flag changeBackground true",
	"changeimagesbyflag()",
	"voice 33",
	"textbig ま、まさかここまでくるとは…@ manami_odoroki",
	"voice 34",
	"textbig ご、ご解約ですね…@ manami_naki",
	"voice 35",
	"textbig はい、マッチ2500箱は困ります@ kyouka_niga",
	"voice 36",
	"textbig …@ manami_niga",
	"voice 37",
	"textbig 1つだけお願いがあります。@ manami_komari",
	"voice 38",
	"textbig あたしのことは嫌いでも、@ manami_niga",
	"voice 39",
	"textbig マッチのことは嫌いにならないで下さい！！@ manami_hajirai",
	"gameclear");

	dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "19");
}

}
