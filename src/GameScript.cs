using System;
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// The game screen (layout Game): runs the event lines, holds the text areas and the character
/// frames, the arrows that move between rooms, the six item slots and the hint button.
/// </summary>
public class GameScript
{
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject> ();

	public static UILabel textArea;
	public static UILabel textAreaBig1;
	public static UILabel textAreaBig2;
	public static UILabel textAreaOnly;

	/// <summary>
	/// Set by a text line that ends in "@": the queued lines wait for a tap on the text window.
	/// </summary>
	public static bool eventPause = false;

	/// <summary>
	/// The slot of the selected item, 0 to 5.
	/// </summary>
	public static int selectItemNum = 0;

	private static Queue<string> eventLines = new Queue<string> ();
	private static bool detailMode = false;
	private static Dictionary<GameObject, Vector3> inPositions = new Dictionary<GameObject, Vector3> ();

	public static void Initialize ()
	{
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["Game"]);
		textArea = GO ["text_area"].GetComponent<UILabel> ();
		textAreaBig1 = GO ["text_area_big1"].GetComponent<UILabel> ();
		textAreaBig2 = GO ["text_area_big2"].GetComponent<UILabel> ();
		textAreaOnly = GO ["text_area_only"].GetComponent<UILabel> ();

		ObjectMoveOut (GO ["BigCharacter"]);
		ObjectMoveOut (GO ["BigOther"]);
		ObjectMoveOut (GO ["NoCharacter"]);
		ObjectMoveOut (GO ["MiniCharacter"]);
		ObjectMoveOut (GO ["black_screen"]);

		ClickEvent.SetOnClickEvent (GO ["text_window"], delegate() {
			eventPause = false;
			RunEvent ();
		});
		ClickEvent.SetOnClickEvent (GO ["arrow_right"], delegate() {
			Globals.nowRoom++;
			SetActiveRoomLayout ();
		});
		ClickEvent.SetOnClickEvent (GO ["arrow_left"], delegate() {
			Globals.nowRoom--;
			SetActiveRoomLayout ();
		});
		ClickEvent.SetOnClickEvent (GO ["arrow_back"], delegate() {
			// Back from a close-up re-enters the room, whose OnChangeRoom closes it. Room 8 has a
			// back arrow of its own: it goes down to the elevator in room 2.
			if (!detailMode) {
				Globals.nowStage = 1;
				Globals.nowRoom = 2;
				ChangeTexture ();
			}
			SetActiveRoomLayout ();
		});
		for (int i = 0; i < Globals.itemBag.Length; i++) {
			int i_copy = i;
			ClickEvent.SetOnClickEvent (GO ["item" + (i_copy + 1)], delegate() {
				OnClick_Item (i_copy);
			});
		}
		ClickEvent.SetOnClickEvent (GO ["hint_button"], delegate() {
			HintPop.HintConnectConf ();
		});
	}

	//*****イベント*****

	/// <summary>
	/// Queues the lines and runs them in order until one waits for a tap. A call made while a text
	/// waits only queues, so nothing already queued is dropped.
	/// </summary>
	public static void StartEventMode (params string[] lines)
	{
		foreach (string line in lines) {
			eventLines.Enqueue (line);
		}
		RunEvent ();
	}

	/// <summary>
	/// Drops the queued lines of a game that is left for a new one.
	/// </summary>
	public static void EndEventMode ()
	{
		eventLines.Clear ();
		eventPause = false;
	}

	private static void RunEvent ()
	{
		while (!eventPause && eventLines.Count > 0) {
			// The words are split on spaces and tabs; U+3000 inside a message is no separator.
			string[] words = eventLines.Dequeue ().Split (new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			switch (words [0]) {
			case "text":
				ScriptEvent.text (words);
				break;
			case "textbig":
				ScriptEvent.textbig (words);
				break;
			case "textonly":
				ScriptEvent.textonly (words);
				break;
			case "flag":
				ScriptEvent.flag (words);
				break;
			case "voice":
				ScriptEvent.voice (words);
				break;
			case "se":
				ScriptEvent.se (words);
				break;
			case "bgm":
				ScriptEvent.bgm (words);
				break;
			case "objectmovein":
				ScriptEvent.objectmovein (words);
				break;
			case "objectmoveout":
				ScriptEvent.objectmoveout (words);
				break;
			case "itemgetwindow":
				ScriptEvent.itemgetwindow (words);
				break;
			case "changeimagesbyflag()":
				ScriptEvent.CallChangeImagesByFlag ();
				break;
			case "itemget":
				GetItem (int.Parse (words [1]));
				break;
			case "itemlost":
				LostItem (int.Parse (words [1]));
				break;
			case "blackout()":
				BlackOut ();
				break;
			case "gameclear":
				Control.subLayouts ["GameClear"].SetActive (true);
				break;
			default:
				Debug.LogError ("GameScript : unknown event command " + words [0]);
				break;
			}
		}
	}

	/// <summary>
	/// The black screen shows and fades out over one second.
	/// </summary>
	private static void BlackOut ()
	{
		GO ["black_screen"].GetComponent<UISprite> ().alpha = 1;
		ObjectMoveIn (GO ["black_screen"]);
		Easing.EasyStart ("blackout", Easing.Type.QuarticIn, 1f, 1f, 0f, delegate(float result) {
			GO ["black_screen"].GetComponent<UISprite> ().alpha = result;
		}, delegate() {
			ObjectMoveOut (GO ["black_screen"]);
		});
	}

	//*****表示*****

	/// <summary>
	/// Takes the object off screen (x = 1500) and remembers where it stood. An object already off
	/// screen stays where it is.
	/// </summary>
	public static void ObjectMoveOut (GameObject target)
	{
		Vector3 position = target.transform.localPosition;
		if (position.x == 1500) {
			return;
		}
		inPositions [target] = position;
		target.transform.localPosition = new Vector3 (1500, position.y, position.z);
	}

	public static void ObjectMoveOut (Transform target)
	{
		ObjectMoveOut (target.gameObject);
	}

	/// <summary>
	/// Puts an object that ObjectMoveOut took away back where it stood; any other object stays.
	/// </summary>
	public static void ObjectMoveIn (GameObject target)
	{
		Vector3 position;
		if (target.transform.localPosition.x == 1500 && inPositions.TryGetValue (target, out position)) {
			target.transform.localPosition = position;
		}
	}

	public static void ObjectMoveIn (Transform target)
	{
		ObjectMoveIn (target.gameObject);
	}

	/// <summary>
	/// The background of the stage: stage 1 is rooms 1 to 4, stage 2 rooms 5 to 7, stage 3 room 8.
	/// </summary>
	public static void ChangeTexture ()
	{
		GO ["background"].ChangeSprite ("background_stage" + Globals.nowStage);
	}

	/// <summary>
	/// Shows the layout of Globals.nowRoom alone of the eight rooms, then enters it.
	/// </summary>
	public static void SetActiveRoomLayout ()
	{
		for (int i = 1; i <= 8; i++) {
			Control.subLayouts ["Room" + i].SetActive (i == Globals.nowRoom);
		}
		if (Globals.nowRoom == 1) {
			Room1.OnChangeRoom ();
		} else if (Globals.nowRoom == 2) {
			Room2.OnChangeRoom ();
		} else if (Globals.nowRoom == 3) {
			Room3.OnChangeRoom ();
		} else if (Globals.nowRoom == 4) {
			Room4.OnChangeRoom ();
		} else if (Globals.nowRoom == 5) {
			Room5.OnChangeRoom ();
		} else if (Globals.nowRoom == 6) {
			Room6.OnChangeRoom ();
		} else if (Globals.nowRoom == 7) {
			Room7.OnChangeRoom ();
		} else if (Globals.nowRoom == 8) {
			Room8.OnChangeRoom ();
		}
	}

	//*****矢印*****

	public static void SetRoomModeArrow ()
	{
		SetArrows (true, true, false);
	}

	public static void SetRoomRightOnlyModeArrow ()
	{
		SetArrows (false, true, false);
	}

	public static void SetRoomLeftOnlyModeArrow ()
	{
		SetArrows (true, false, false);
	}

	public static void SetRoomBackOnlyModeArrow ()
	{
		SetArrows (false, false, true);
	}

	public static void SetDetailModeArrow ()
	{
		SetArrows (false, false, true);
		detailMode = true;
	}

	private static void SetArrows (bool left, bool right, bool back)
	{
		GO ["arrow_left"].SetActive (left);
		GO ["arrow_right"].SetActive (right);
		GO ["arrow_back"].SetActive (back);
		detailMode = false;
	}

	//*****アイテム*****

	/// <summary>
	/// Puts the item into the first empty slot; itemAll is set when no slot is left.
	/// </summary>
	public static void GetItem (int item)
	{
		Globals.itemBag [Array.IndexOf (Globals.itemBag, 0)] = item;
		Globals.flags ["itemAll"] = Array.IndexOf (Globals.itemBag, 0) < 0;
		ShowItems ();
	}

	/// <summary>
	/// Takes the item out of its slot, and the items after it move up one slot. An item that is not
	/// held changes nothing.
	/// </summary>
	public static void LostItem (int item)
	{
		int slot = Array.IndexOf (Globals.itemBag, item);
		if (slot < 0) {
			return;
		}
		Array.Copy (Globals.itemBag, slot + 1, Globals.itemBag, slot, Globals.itemBag.Length - slot - 1);
		Globals.itemBag [Globals.itemBag.Length - 1] = 0;
		Globals.flags ["itemAll"] = false;
		ShowItems ();
	}

	/// <summary>
	/// Shows the slots' items ("item_" + id) and the cursor on the selected one; an item that is no
	/// longer held is unselected.
	/// </summary>
	public static void ShowItems ()
	{
		selectItemNum = Array.IndexOf (Globals.itemBag, Globals.selectedItem);
		if (Globals.selectedItem == 0 || selectItemNum < 0) {
			Globals.selectedItem = 0;
			selectItemNum = 0;
			GO ["item_cursor"].transform.localPosition = new Vector3 (1500, 0, 0);
		} else {
			GO ["item_cursor"].transform.localPosition = GO ["item" + (selectItemNum + 1)].transform.localPosition;
		}
		for (int i = 0; i < Globals.itemBag.Length; i++) {
			GO ["item" + (i + 1)].ChangeSprite ("item_" + Globals.itemBag [i]);
		}
	}

	/// <summary>
	/// A tap on a slot selects its item; a tap on the selected item opens it in the ItemGet window.
	/// </summary>
	private static void OnClick_Item (int slot)
	{
		int item = Globals.itemBag [slot];
		if (item == 0) {
			return;
		}
		if (item == Globals.selectedItem) {
			Control.subLayouts ["ItemGet"].transform.Find ("item").ChangeSprite ("item_get_" + item);
			Control.subLayouts ["ItemGet"].SetActive (true);
		} else {
			Globals.selectedItem = item;
			ShowItems ();
		}
	}

	/// <summary>
	/// The game screen shows the banner alone, at the bottom.
	/// </summary>
	public static void SetAdPosition ()
	{
		AdManager ad = AdManager.GetInstance ();

		ad.HideAll ();
		ad.ShowSelect ("DornetroBannerAd");
		ad.Get ("DornetroBannerAd").Move (0, -504);
	}
}
