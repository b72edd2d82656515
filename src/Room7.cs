/*
 * Runs room 7 of a point-and-click puzzle screen, plus its two close-up layouts (a closet and a
 * notebook). Initialize has to run first: it looks up the room's layouts, caches their child
 * objects by name and attaches click handlers that call the static methods below. Those handlers
 * change entries in Globals.flags, the selected item and the panel array, then call
 * ChangeImagesByFlag, which reads the flags and moves each staged object in or out. OnChangeRoom
 * resets the close-ups and the panel puzzle, then redraws from the flags.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room7 : MonoBehaviour {

	
	/// <summary>
	/// Closet close-up layout; the closet1 to closet4 clicks show it and leaving the room or moving
	/// to stage 1 hides it.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	/// <summary>
	/// Child objects of the main room layout, keyed by object name and filled by Initialize;
	/// lookups throw if a name is missing.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	
	
	/// <summary>
	/// Panel puzzle state indexed 1 to 12 so that index equals the panel number; index 0 is never
	/// read. Each entry is 1 or 2, and every panel starts at 1.
	/// </summary>
	public static int[] panel = new int[] {
		0,	//ダミー
		1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1	//本番12どまり
	};
	
	/// <summary>
	/// Must run before any other method here, since the static layout fields and the GO maps are
	/// null or empty until it has run.
	/// </summary>
	public static void Initialize () {
		detailLayout1 = Control.subLayouts ["Room7Detail1"];
		detailLayout2 = Control.subLayouts ["Room7Detail2"];

		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts ["Room7"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		
		// The second callback to UPCoin opens the TitlePop layout instead of granting the coin.
		ClickEvent.SetOnClickEvent(GO ["hint_coin7"], () => {
			HintPop.UPCoin (HintPop.coinGet, () => {
				HintCoin7Get ();
			}, () => {
				Control.subLayouts ["TitlePop"].SetActive (true);
			});
		}, UIButtonMessage.Trigger.OnClick);
		
		// The last closet stage and the big hole in the close-up both lead to stage 1 through
		// OnClick_MoveStage1.
		ClickEvent.SetOnClickEvent(GO ["room7_closet5"], () => {
			OnClick_MoveStage1 ();
		}, UIButtonMessage.Trigger.OnClick);
		
		// The handler body does not use i, so sharing the loop variable is harmless here; all four
		// closet stages open the same close-up.
		for (int i=1;i<=4;i++) {
			ClickEvent.SetOnClickEvent(GO ["room7_closet" + i], () => {
				GameScript.SetDetailModeArrow ();
				GameScript.StartEventMode(new string[]{"text"});
				detailLayout1.SetActive(true);
			}, UIButtonMessage.Trigger.OnClick);
		}
		
		ClickEvent.SetOnClickEvent(GO_detail1 ["room7detail1_door_handle1"], () => {
			OnClickDetail_DeskPadUse_Handle ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room7detail1_door_handle2"], () => {
			OnClickDetail_ClosetOpen ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room7detail1_clothes_center"], () => {
			OnClickDetail_HeartGet ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room7detail1_clothes_right1"], () => {
			OnClickDetail_ClothesRightTap ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room7detail1_clothes_left"], () => {
			OnClickDetail_DeskPadUse_Clothes ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room7detail1_hole_small"], () => {
			OnClickDetail_HammerUse_Hole ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room7detail1_hole_big"], () => {
			OnClick_MoveStage1 ();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO ["room7_notebook"], () => {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{"text"});
			detailLayout2.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail2 ["room7detail2_page1"], () => {
			OnClickDetail_ConfettiUse ();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail2 ["room7detail2_page3"], () => {
			GameScript.StartEventMode(new string[]{"text 何もないですね@ kyouka_hohoemi"});
		}, UIButtonMessage.Trigger.OnClick);
		
		for (int i=1;i<=12;i++) {
			// C# shares one for-loop variable across every lambda made in the loop, so without
			// this copy each panel would receive 13 once the loop ended.
			int i_copy = i;
			ClickEvent.SetOnClickEvent(Control.subLayouts["Room7Detail2"].transform.Find("quest_panel/panel" + i), () => {
				// Once the puzzle is solved the panels stop reacting, which keeps the solved
				// layout fixed.
				if (!Globals.flags["R7_PanelQuestClear"]) {
					R7_PanelQuestClickPanel(i_copy);
				}
			});
		}
		
		ClickEvent.SetOnClickEvent(GO ["room7_mirror"], () => {
			GameScript.StartEventMode(new string[]{
				"text 鏡よ鏡よ鏡さん\u3000世界で一番美しいのは誰？@ kyouka_hohoemi",
				"text …何やってるのかしら私。疲れてるのかしら？@ kyouka_hajirai"
			});
		}, UIButtonMessage.Trigger.OnClick);
		
		
	}
	
	/// <summary>
	/// Runs on every entry into the room, so the close-ups always start hidden and an unsolved
	/// puzzle loses any partial progress.
	/// </summary>
	public static void OnChangeRoom () {
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		
		//パネルパズルリセット
		R7_PanelQuestResetPanel ();
		
		//矢印リセット
		GameScript.SetRoomLeftOnlyModeArrow ();
		ChangeImagesByFlag();
	}
	
	void Loop() {

	}
	
	/// <summary>
	/// Redraws the room from the flags alone, so any caller can run it at any time and get the same
	/// result for the same flags.
	/// </summary>
	public static void ChangeImagesByFlag () {
		//ヒントコイン
		if (!Globals.coinFlags ["hintCoin7Get"]) {
			// The coin sits at (-280, 25) until it has been collected; after that it is moved to x
			// = 1500.
			GO ["hint_coin7"].transform.localPosition = new Vector3 (-280f, 25f, 0f);
		}
		else {
			//出ない
			GO ["hint_coin7"].transform.localPosition = new Vector3 (1500f, 0f, 0f);
		}
		
		//遠景
		if (!Globals.flags ["item5Use_Handle"]) {
			// The closet image follows the chain item5Use_Handle, then closetOpen, then
			// clothesRightTap, then item13Use_Hole. Exactly one of closet1 to closet5 is moved in;
			// for example, a painted handle with the closet still shut shows only closet2.
			GameScript.ObjectMoveIn (GO ["room7_closet1"]);
			GameScript.ObjectMoveOut (GO ["room7_closet2"]);
			GameScript.ObjectMoveOut (GO ["room7_closet3"]);
			GameScript.ObjectMoveOut (GO ["room7_closet4"]);
			GameScript.ObjectMoveOut (GO ["room7_closet5"]);
		}
		else {
			GameScript.ObjectMoveOut (GO ["room7_closet1"]);
			if (!Globals.flags["closetOpen"]) {
				GameScript.ObjectMoveIn (GO ["room7_closet2"]);
				GameScript.ObjectMoveOut (GO ["room7_closet3"]);
				GameScript.ObjectMoveOut (GO ["room7_closet4"]);
				GameScript.ObjectMoveOut (GO ["room7_closet5"]);
			}
			else {
				GameScript.ObjectMoveOut (GO ["room7_closet2"]);
				if (!Globals.flags["clothesRightTap"]) {
					GameScript.ObjectMoveIn (GO ["room7_closet3"]);
					GameScript.ObjectMoveOut (GO ["room7_closet4"]);
					GameScript.ObjectMoveOut (GO ["room7_closet5"]);
				}
				else {
					GameScript.ObjectMoveOut (GO ["room7_closet3"]);
					if (!Globals.flags["item13Use_Hole"]) {
						GameScript.ObjectMoveIn (GO ["room7_closet4"]);
						GameScript.ObjectMoveOut (GO ["room7_closet5"]);
					}
					else {
						GameScript.ObjectMoveOut (GO ["room7_closet4"]);
						GameScript.ObjectMoveIn (GO ["room7_closet5"]);
					}
				}
			}
		}
		//近景1
		if (!Globals.flags ["item5Use_Handle"]) {
			// The close-up follows the same chain as the room view: the handle stays clickable
			// until it is dry, then the second handle opens the doors.
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_door_handle1"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_door_handle2"]);
		}
		else {
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_door_handle1"]);
			if (!Globals.flags["closetOpen"]) {
				GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_door_handle2"]);
			}
			else {
				GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_door_handle2"]);
			}
		}
		// Behind the closed doors, every clothes and hole object is moved out, so none of them can
		// be clicked.
		if (!Globals.flags ["closetOpen"]) {
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_door_left1"]);
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_door_right1"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_door_left2"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_door_right2"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_clothes_left"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_clothes_center"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_clothes_right1"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_clothes_right2"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_hole_small"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_hole_big"]);
		}
		else {
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_door_left1"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_door_right1"]);
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_door_left2"]);
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_door_right2"]);
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_clothes_left"]);
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_clothes_center"]);
			
			if (!Globals.flags["clothesRightTap"]) {
				GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_clothes_right1"]);
				GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_clothes_right2"]);
				GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_hole_small"]);
				GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_hole_big"]);
			}
			else {
				GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_clothes_right1"]);
				GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_clothes_right2"]);
				// The small hole takes the hammer; once it is struck, the big hole takes its place
				// and leads to stage 1.
				if (!Globals.flags["item13Use_Hole"]) {
					GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_hole_small"]);
					GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_hole_big"]);
				}
				else {
					GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_hole_small"]);
					GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_hole_big"]);
				}
			}
		}
		
		//近景2
		if (!Globals.flags ["item11Use"]) {
			GameScript.ObjectMoveIn (GO_detail2 ["room7detail2_page1"]);
			GameScript.ObjectMoveOut (GO_detail2 ["room7detail2_page2"]);
			GameScript.ObjectMoveOut (GO_detail2 ["room7detail2_page3"]);
			GameScript.ObjectMoveOut (GO_detail2 ["quest_panel"]);
		}
		else {
			if (!Globals.flags ["item12Get"]) {
				GameScript.ObjectMoveOut (GO_detail2 ["room7detail2_page1"]);
				GameScript.ObjectMoveIn (GO_detail2 ["room7detail2_page2"]);
				GameScript.ObjectMoveOut (GO_detail2 ["room7detail2_page3"]);
				GameScript.ObjectMoveIn (GO_detail2 ["quest_panel"]);
			}
			else {
				GameScript.ObjectMoveOut (GO_detail2 ["room7detail2_page1"]);
				GameScript.ObjectMoveOut (GO_detail2 ["room7detail2_page2"]);
				GameScript.ObjectMoveIn (GO_detail2 ["room7detail2_page3"]);
				GameScript.ObjectMoveOut (GO_detail2 ["quest_panel"]);
			}
		}
	}
	
	/// <summary>
	/// Reached through the HintPop success callback; it also redraws the view so the coin moves
	/// away from (-280, 25).
	/// </summary>
	public static void HintCoin7Get () {
		Globals.coinFlags ["hintCoin7Get"] = true;
		Globals.coinCount ["hintCoin"]++;
		Sound.PlaySE ("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode (new string[]{"textonly ヒントコインを入手しました@"});
		ChangeImagesByFlag();
	}
	
	/// <summary>
	/// Item 5 is not taken away here, so it stays available for the clothes step that follows.
	/// </summary>
	public static void OnClickDetail_DeskPadUse_Handle () {
		if (Globals.selectedItem == 5) {
			Globals.flags["item5Use_Handle"] = true;
			ChangeImagesByFlag();
			
			GameScript.StartEventMode (new string[]{"text 乾いたようですね…@ kyouka_ikari", "text これは謎解きというより、ただの嫌がらせです！@ kyouka_ikari"});
		}
		else {
			GameScript.StartEventMode (new string[]{"text この取っ手、ペンキが塗りたてです！@ kyouka_odoroki", "text 早く乾かないかしら@ kyouka_komari"});
		}
	}
	
	/// <summary>
	/// Sets the flag without any item check; the second handle can only be clicked after
	/// item5Use_Handle has made it visible.
	/// </summary>
	public static void OnClickDetail_ClosetOpen () {
		Globals.flags ["closetOpen"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE ("Sound/small_door", 1, 1f);
	}
	
	/// <summary>
	/// Nothing happens after item 9 has been taken, and a full inventory (itemAll) only shows a
	/// message. The event list ends with the "changeimagesbyflag()" command, so the view is redrawn
	/// again when the dialogue ends.
	/// </summary>
	public static void OnClickDetail_HeartGet () {
		if (!Globals.flags["item9Get"]) {
			if (!Globals.flags["itemAll"]) {
				GameScript.GetItem (9);
				Globals.flags["item9Get"] = true;
				ChangeImagesByFlag();
				
				ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_9");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE ("Sound/item_get", 1, 1f);
				GameScript.StartEventMode (new string[]{"text ハートのボタンを見つけました♪@ kyouka_warai", "changeimagesbyflag()"});
			}
			else {
				GameScript.StartEventMode (new string[]{"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
			}
		}
	}

	public static void OnClickDetail_ClothesRightTap () {
		Globals.flags ["clothesRightTap"] = true;
		ChangeImagesByFlag();
	}

	/// <summary>
	/// Swaps item 5 for item 10 only while itemAll is false; any other selection just shows a
	/// remark about the clothes.
	/// </summary>
	public static void OnClickDetail_DeskPadUse_Clothes () {
		if (Globals.selectedItem == 5) {
			if (!Globals.flags["itemAll"]) {
				GameScript.LostItem (5);
				Globals.flags["item5Use_Clothes"] = true;
				
				GameScript.GetItem (10);
				Globals.flags["item10Get"] = true;
				ChangeImagesByFlag();
				
				ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_10");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE ("Sound/item_get", 1, 1f);
				GameScript.StartEventMode (new string[]{"text 下敷きに静電気が集まったみたいです@ kyouka_warai", "changeimagesbyflag()"});
			}
			else {
				GameScript.StartEventMode (new string[]{"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
			}
		}
		else {
			GameScript.StartEventMode (new string[]{"text ウールの服ですね@ kyouka_hohoemi"});
		}
	}
	
	/// <summary>
	/// Spending item 11 moves the notebook to page 2, where the panel grid appears.
	/// </summary>
	public static void OnClickDetail_ConfettiUse () {
		if (Globals.selectedItem == 11) {
			GameScript.LostItem (11);
			Globals.flags ["item11Use"] = true;
			ChangeImagesByFlag();
			
			GameScript.StartEventMode (new string[]{"text これは何でしょう？@ kyouka_odoroki"});
		}
		else {
			GameScript.StartEventMode (new string[]{"text ノートが破られてますね@ kyouka_komari"});
		}
	}

	/// <summary>
	/// Hitting the hole with item 13 also sends an analytics event with label "12".
	/// </summary>
	public static void OnClickDetail_HammerUse_Hole () {
		if (Globals.selectedItem == 13) {
			Globals.flags ["item13Use_Hole"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE ("Sound/striking", 1, 1f);
			
			GameScript.StartEventMode (new string[]{"text 普段の私ならこんな事しませんが、今は緊急事態です！@ kyouka_ikari"});
			// クリア報告
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "12");
		}
		else {
			GameScript.StartEventMode (new string[]{"text この穴は何でしょう？何か壊れそうですね@ kyouka_ikari"});
		}
	}
	
	/// <summary>
	/// Sends the player to stage 1, room 3. The close-up is hidden before the stage texture and
	/// room layout are rebuilt, and the "blackout()" event runs after the redraw.
	/// </summary>
	public static void OnClick_MoveStage1 () {
		Globals.nowStage = 1;
		Globals.nowRoom = 3;
		detailLayout1.SetActive (false);
		GameScript.ChangeTexture ();
		GameScript.SetActiveRoomLayout ();
		ChangeImagesByFlag();
		GameScript.StartEventMode (new string[]{"blackout()"});
	}
	
	/// <summary>
	/// Before the puzzle is solved, every panel goes back to 1. After it is solved, the array is
	/// set to the winning pattern that R7_PanelQuestClearJudge checks for, so the grid keeps
	/// showing the answer.
	/// </summary>
	public static void R7_PanelQuestResetPanel () {	//解いているときにお題に戻る
		if (!Globals.flags ["R7_PanelQuestClear"]) {
			//1で初期化
			for (int i=1;i<=12;i++) {
				panel[i] = 1;
			}
			R7_PanelQuestSetPanelImage ();
		}
		else {
			panel[1] = 1;
			panel[2] = 2;
			panel[3] = 2;
			panel[4] = 1;
			panel[5] = 2;
			panel[6] = 1;
			panel[7] = 1;
			panel[8] = 1;
			panel[9] = 1;
			panel[10] = 2;
			panel[11] = 1;
			panel[12] = 2;
			
			R7_PanelQuestSetPanelImage ();
		}
		
	}
	/// <summary>
	/// Flips the panel between 1 and 2. Any other value is left unchanged, but the clear check runs
	/// after every click either way.
	/// </summary>
	public static void R7_PanelQuestClickPanel (int panelNumber) {
		if (!Globals.flags ["R7_PanelQuestClear"]) {
			if (panel[panelNumber] == 1) {
				panel[panelNumber] = 2;
				R7_PanelQuestSetPanelImage ();
			}
			else if (panel[panelNumber] == 2) {
				panel[panelNumber] = 1;
				R7_PanelQuestSetPanelImage ();
			}
			
			R7_PanelQuestClearJudge ();
		}
	}
	
	
	public static void R7_PanelQuestSetPanelImage () {
		for (int i=1;i<=12;i++) {
			// The sprite name adds the panel number and then its value, for example panel 3 with
			// value 2 becomes "room7detail2_panel32" and panel 10 with value 1 becomes
			// "room7detail2_panel101".
			ImageUtils.ChangeSprite(Control.subLayouts["Room7Detail2"].transform.Find("quest_panel/panel" + i), "room7detail2_panel" + i + panel[i]);
		}
	}
	
	/// <summary>
	/// Requires all twelve entries to match at the same time. On success it sets the clear flag
	/// first, so no later click can run the item reward a second time.
	/// </summary>
	public static void R7_PanelQuestClearJudge () {
		if (
			(panel[1] == 1)&&(panel[2] == 2)&&(panel[3] == 2)&&(panel[4] == 1)&&
			(panel[5] == 2)&&(panel[6] == 1)&&(panel[7] == 1)&&(panel[8] == 1)&&
			(panel[9] == 1)&&(panel[10] == 2)&&(panel[11] == 1)&&(panel[12] == 2)
			) {
			Globals.flags ["R7_PanelQuestClear"] = true;
			
			// Grants item 12 and sets item12Get with no itemAll check, then sends an analytics
			// event with label "10".
			GameScript.GetItem (12);
			Globals.flags["item12Get"] = true;
			ChangeImagesByFlag();
			
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_12");
			Control.subLayouts ["ItemGet"].SetActive(true);
			Sound.PlaySE ("Sound/item_get", 1, 1f);
			GameScript.StartEventMode (new string[]{"text 上手くいったみたいですね@ kyouka_warai", "changeimagesbyflag()"});
			
			// クリア報告
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "10");
		}
	}
	
}
