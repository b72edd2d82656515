/*
 * Implements the event commands as static methods. Each takes an array of words whose arguments
 * start at index 1, as in the usage line above each method. The three text commands share one
 * dialogue screen: each one empties the other two text areas and hides their characters, so only
 * one style shows, and a trailing @ on the text pauses the event. The other commands set a flag,
 * play a voice, sound or music track, move an object of the current room in or out, show the item
 * popup, or refresh the current room's images chosen by room number.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

//イベント内で呼び出す機能
public class ScriptEvent
{
	//*****textエリアに表示*****
	//text 土@ 2
	public static void text (string[] words)
	{
		GameScript.textAreaBig1.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["BigCharacter"]);
		GameScript.textAreaOnly.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["NoCharacter"]);

		// Defaults to a single space when no text is given, so the area shows a blank and the @
		// test still has a character to read.
		string word = " ";
		if (words.Length >= 2) {
			word = words[1];
		}
		// A trailing @ marks a line that waits: eventPause is set and the @ is cut off, so
		// "Hello@" shows "Hello".
		if (word.Substring(word.Length - 1, 1) == "@") {
			GameScript.eventPause = true;
			word = word.Substring(0, word.Length - 1);
		}
		GameScript.textArea.text = word;
		
		// A third word picks the face: the MiniFace sprite becomes mini_ plus that word. Without
		// it the small character is moved out.
		if (words.Length >= 3) {
			GameScript.GO["MiniCharacter"].transform.Find("MiniFace").ChangeSprite("mini_" + words[2]);
			GameScript.ObjectMoveIn(GameScript.GO["MiniCharacter"]);
		} else {
			GameScript.ObjectMoveOut(GameScript.GO["MiniCharacter"]);
		}
	}
	//text終わり
	
	//*****textエリアに表示(顔enabled)*****
	//textbig 土@ 2
	public static void textbig (string[] words)
	{
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["MiniCharacter"]);
		GameScript.textAreaOnly.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["NoCharacter"]);

		string word = " ";
		if (words.Length >= 2) {
			word = words[1];
		}
		if (word.Substring(word.Length - 1, 1) == "@") {
			GameScript.eventPause = true; 
			word = word.Substring(0, word.Length - 1);
		}
		// Both big text areas get the same text.
		GameScript.textAreaBig1.text = word;
		GameScript.textAreaBig2.text = word;
		
		if (words.Length >= 3) {
			// With a face word the big character shows with that face and BigOther is hidden;
			// without one the two are swapped.
			FaceAnimation.change_face(words[2]);
			GameScript.ObjectMoveIn(GameScript.GO["BigCharacter"]);
			GameScript.ObjectMoveOut(GameScript.GO["BigOther"]);
		} else {
			GameScript.ObjectMoveOut(GameScript.GO["BigCharacter"]);
			GameScript.ObjectMoveIn(GameScript.GO["BigOther"]);
		}
	}
	//textbig終わり
	
	//*****textエリアに表示(顔No)*****
	//textonly 土@ 2
	public static void textonly (string[] words)
	{	
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["MiniCharacter"]);
		GameScript.textAreaBig1.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["BigCharacter"]);

		string word = " ";
		if (words.Length >= 2) {
			word = words[1];
			// NoCharacter is shown only when text is given.
			GameScript.ObjectMoveIn(GameScript.GO["NoCharacter"]);
		} else {
			GameScript.ObjectMoveOut(GameScript.GO["NoCharacter"]);
		}
		if (word.Substring(word.Length - 1, 1) == "@") {
			GameScript.eventPause = true;
			word = word.Substring(0, word.Length - 1);
		}
		GameScript.textAreaOnly.text = word;
	}
	//textonly終わり

	//*****アイテム取得、所持状態設定*****
	//flag itemGet1 true
	public static void flag (string[] words)
	{
		// Only the exact words true or false change the flag; any other word logs an error and
		// leaves the flag as it was.
		if (words[2] == "true") {
			Globals.flags[words[1]] = true;
		} else if (words[2] == "false") {
			Globals.flags[words[1]] = false;
		} else {
			Debug.LogError("ScriptEvent : syntax error itemget true or false");
		}
	}
	//flag終わり

	//*****変更があった時にその部屋のflagから画像表示してるやつを見てくれるスクリプトを呼び出す時に使う*****
	public static void CallChangeImagesByFlag ()
	{
		// Dispatches on Globals.nowRoom to that room's ChangeImagesByFlag; a room number outside 1
		// to 8 only logs an error.
		if (Globals.nowRoom == 1) {
			Room1.ChangeImagesByFlag();
		} else if (Globals.nowRoom == 2) {
			Room2.ChangeImagesByFlag();
		} else if (Globals.nowRoom == 3) {
			Room3.ChangeImagesByFlag();
		} else if (Globals.nowRoom == 4) {
			Room4.ChangeImagesByFlag();
		} else if (Globals.nowRoom == 5) {
			Room5.ChangeImagesByFlag();
		} else if (Globals.nowRoom == 6) {
			Room6.ChangeImagesByFlag();
		} else if (Globals.nowRoom == 7) {
			Room7.ChangeImagesByFlag();
		} else if (Globals.nowRoom == 8) {
			Room8.ChangeImagesByFlag();
		} else {
			Debug.LogError("ScriptEvent : CallChangeImagesByFlag() script not found");
		}
	}

	//*****voice再生*****
	//voice g0
	public static void voice (string[] words)
	{
		// Looks under Sound/Voice/ and passes 0 as the second argument, where se passes 1.
		Sound.PlaySE("Sound/Voice/" + words[1], 0);
	}

	//*****se再生*****
	//se doOpen
	public static void se (string[] words)
	{
		Sound.PlaySE("Sound/" + words[1], 1);
	}

	//*****BGM再生*****
	//bgm game_3_r
	public static void bgm (string[] words)
	{
		Sound.PlayBGM("Sound/" + words[1], true);
	}

	//*****オブジェクトの表示*****
	//objectmovein door1
	public static void objectmovein (string[] words)
	{
		// Looks up words[1] only in the current room's main GO dictionary, so objects of detail
		// layouts can't be named here. With nowRoom outside 1 to 8, nothing happens and no error
		// is logged.
		if (Globals.nowRoom == 1) {
			GameScript.ObjectMoveIn(Room1.GO[words[1]]);
		} else if (Globals.nowRoom == 2) {
			GameScript.ObjectMoveIn(Room2.GO[words[1]]);
		} else if (Globals.nowRoom == 3) {
			GameScript.ObjectMoveIn(Room3.GO[words[1]]);
		} else if (Globals.nowRoom == 4) {
			GameScript.ObjectMoveIn(Room4.GO[words[1]]);
		} else if (Globals.nowRoom == 5) {
			GameScript.ObjectMoveIn(Room5.GO[words[1]]);
		} else if (Globals.nowRoom == 6) {
			GameScript.ObjectMoveIn(Room6.GO[words[1]]);
		} else if (Globals.nowRoom == 7) {
			GameScript.ObjectMoveIn(Room7.GO[words[1]]);
		} else if (Globals.nowRoom == 8) {
			GameScript.ObjectMoveIn(Room8.GO[words[1]]);
		}
	}

	//*****オブジェクトの非表示*****
	//objectmoveout door1
	public static void objectmoveout (string[] words)
	{
		if (Globals.nowRoom == 1) {
			GameScript.ObjectMoveOut(Room1.GO[words[1]]);
		} else if (Globals.nowRoom == 2) {
			GameScript.ObjectMoveOut(Room2.GO[words[1]]);
		} else if (Globals.nowRoom == 3) {
			GameScript.ObjectMoveOut(Room3.GO[words[1]]);
		} else if (Globals.nowRoom == 4) {
			GameScript.ObjectMoveOut(Room4.GO[words[1]]);
		} else if (Globals.nowRoom == 5) {
			GameScript.ObjectMoveOut(Room5.GO[words[1]]);
		} else if (Globals.nowRoom == 6) {
			GameScript.ObjectMoveOut(Room6.GO[words[1]]);
		} else if (Globals.nowRoom == 7) {
			GameScript.ObjectMoveOut(Room7.GO[words[1]]);
		} else if (Globals.nowRoom == 8) {
			GameScript.ObjectMoveOut(Room8.GO[words[1]]);
		}
	}

	//*****アイテム取得ウインドウの表示*****
	//itemgetwindow 4
	public static void itemgetwindow (string[] words)
	{
		// "itemgetwindow 4" shows sprite item_get_4, the same popup that the Room8 pickups set up
		// directly.
		Control.subLayouts["ItemGet"].transform.Find("item").ChangeSprite("item_get_" + words[1]);
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/Item_Get");
	}
}
