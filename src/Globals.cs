using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The game in progress: every flag, coin flag, analytics mark and count that the rooms and the
/// hint screens read or set, the six item slots (0 is an empty slot), the selected item (0 is
/// none), and the stage and room. Saved to PlayerPrefs in one string.
/// </summary>
public class Globals
{
	public static Dictionary<string, bool> flags;
	public static Dictionary<string, bool> coinFlags;
	public static Dictionary<string, bool> analytics;
	public static Dictionary<string, int> coinCount;
	public static Dictionary<string, int> count;
	public static int[] itemBag;
	public static int selectedItem;
	public static int nowStage;
	public static int nowRoom;

	private const string saveKey = "Globals";

	private static string[] flagKeys = new string[] {
		"GameStarted", "firstEvent", "tutorial", "miniEvent", "itemAll", "error", "changeBackground", "escapeDoorOpen",
		"storyEvent1", "storyEvent2", "storyEvent3", "storyEvent4", "room5Go", "room5Visit",
		"R1_KeyPadQuestClear", "R1_PanelQuestClear", "R1_PanelQuestClear_ver1", "R1_PanelQuestClear_ver2",
		"R2_ButtonQuestClear", "R2_PanelQuestClear", "R3_SignalQuestClear", "R7_PanelQuestClear", "R8_panelQuestClear",
		"keypadTap", "swtichOff", "bookOpen", "matchBoxOpen", "elevatorOpen", "lightOn", "pendulumTap", "fadeOutEnd_Paper",
		"fadeOutEnd_Ice", "knifeTap", "shelfDoorOpen", "closetOpen", "clothesRightTap",
		"shelfDoor1Open", "shelfDoor2Open", "shelfDoor3Open", "shelfDoor4Open",
		"item4Use_Paper", "item5Use_Clothes", "item5Use_Handle", "item12Use_Water", "item13Use_Hole", "item13Use_Hourglass", "item13Use_Lid"
	};

	/// <summary>
	/// A new game: everything false or 0, no items, stage 1 room 1. Each item 1 to 21 has its
	/// "item{n}Get" and "item{n}Use" flags, each hint its coin flags and analytics mark.
	/// </summary>
	public static void NewGame ()
	{
		flags = new Dictionary<string, bool> ();
		foreach (string key in flagKeys) {
			flags [key] = false;
		}
		for (int i = 1; i <= 21; i++) {
			flags ["item" + i + "Get"] = false;
			flags ["item" + i + "Use"] = false;
		}
		coinFlags = new Dictionary<string, bool> ();
		for (int i = 1; i <= HintPop.hintCoinRest_default; i++) {
			coinFlags ["hintCoin" + i + "Get"] = false;
		}
		analytics = new Dictionary<string, bool> ();
		for (int i = 1; i <= HintList.hintCount; i++) {
			coinFlags ["coinUse_Hint" + i] = false;
			coinFlags ["coinUse_HintMore" + i] = false;
			analytics ["hint" + i] = false;
		}
		coinCount = new Dictionary<string, int> { { "hintCoin", 0 } };
		count = new Dictionary<string, int> { { "lightOn", 0 }, { "shelfDoor1", 0 }, { "shelfDoor4", 0 } };
		itemBag = new int[6];
		selectedItem = 0;
		nowStage = 1;
		nowRoom = 1;
	}

	/// <summary>
	/// The saved game, or a new one where none is saved.
	/// </summary>
	public static void Load ()
	{
		NewGame ();
		string saved = PlayerPrefs.GetString (saveKey, string.Empty);
		if (saved == string.Empty) {
			return;
		}
		foreach (KeyValuePair<string, JsonElement> value in JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (saved)) {
			FieldInfo field = typeof(Globals).GetField (value.Key);
			field.SetValue (null, value.Value.Deserialize (field.FieldType));
		}
	}

	public static void Save ()
	{
		Dictionary<string, object> values = new Dictionary<string, object> ();
		foreach (FieldInfo field in typeof(Globals).GetFields ()) {
			values [field.Name] = field.GetValue (null);
		}
		PlayerPrefs.SetString (saveKey, JsonSerializer.Serialize (values));
		PlayerPrefs.Save ();
	}
}
