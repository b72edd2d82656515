/*
 * Static controller for one room scene and its four close-up layouts. Initialize caches each
 * layout's child objects by name and binds click handlers, so it must run before any other member.
 * Each handler checks the selected item and the shared Globals flags, sets flags, and calls
 * ChangeImagesByFlag, which recomputes which variant of every object is moved in or out from those
 * flags alone. OnChangeRoom closes the close-ups, resets an unfinished signal puzzle, may play a
 * one-time story script and re-syncs the visuals. The puzzle keeps its progress in the static
 * count_button and order fields.
 */
using UnityEngine;
using System.Collections.Generic;

using com.dornetro.unityLibraries.LS;

public class Room3 : MonoBehaviour {

	/// <summary>
	/// Child objects of the "Room3" layout keyed by name; Initialize replaces this dictionary, and
	/// every lookup below relies on those names existing.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	/// <summary>
	/// Close-up layouts opened by clicks in the main room: 2 for the lights, 3 for the glass case,
	/// 4 for the opened box, 5 for the paper reached from layout 3.
	/// </summary>
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;

	/// <summary>
	/// Children of each close-up layout keyed by name, filled in Initialize alongside GO.
	/// </summary>
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();

	//シグナルクエスト用の変数
	public static int count_button = 0;
	/// <summary>
	/// Slots 1 to 7 hold the card numbers pressed in order; slot 0 is never written because
	/// count_button is incremented before it is used as an index.
	/// </summary>
	public static int[] order = new int[8];

	/// <summary>
	/// Needs Control.subLayouts to already hold "Room3" and the four detail layouts.
	/// </summary>
	public static void Initialize(){

		detailLayout2 = Control.subLayouts["Room3Detail2"];
		detailLayout3 = Control.subLayouts["Room3Detail3"];
		detailLayout4 = Control.subLayouts["Room3Detail4"];
		detailLayout5 = Control.subLayouts["Room3Detail5"];

		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts["Room3"]);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject (detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject (detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject (detailLayout5);

		// UPCoin takes two callbacks: the first awards the coin through HintCoin3Get, the second
		// opens the TitlePop layout.
		ClickEvent.SetOnClickEvent (GO ["hint_coin3"], () => {
			HintPop.UPCoin(HintPop.coinGet, () => {
				HintCoin3Get();
			}, () => {
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO ["room3_box1"], () => {
			OnClick_PendulumUse();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO ["room3_box2"], () => {
			OnClick_PendulumTap();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO ["room3_firewood1"], () => {
			OnClick_BlackPaperFireUse();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO ["room3_door2"], () => {
			OnClick_MoveStage2();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO ["room3_poster2"], () => {
			OnClick_MoveStage2_Poster();
		}, UIButtonMessage.Trigger.OnClick);
		// Both light variants open the same close-up; the lambda does not use i, so no
		// per-iteration copy is needed here.
		for(int i=1; i<=2; i++){
			ClickEvent.SetOnClickEvent (GO ["room3_light"+i], () => {
				GameScript.SetDetailModeArrow();
				GameScript.StartEventMode("text");
				detailLayout2.SetActive(true);
			}, UIButtonMessage.Trigger.OnClick);
		}

		ClickEvent.SetOnClickEvent (GO_detail2 ["room3detail2_desk_pad"], () => {
			OnClickDetail_DeskPadGet();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail2 ["room3detail2_light1"], () => {
			OnClickDetail_LightOn();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail2 ["room3detail2_light2"], () => {
			OnClickDetail_BlackPaperUse();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail2 ["room3detail2_paper1"], () => {
			OnClickDetail_LoupeUse_Paper();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail2 ["room3detail2_paper2"], () => {
			OnClickDetail_BlackPaperFireGet();
		}, UIButtonMessage.Trigger.OnClick);

		// All four glass-case stages open close-up 3; which stage is visible is decided by
		// ChangeImagesByFlag.
		for(int i=1; i<=4; i++){
			ClickEvent.SetOnClickEvent (GO ["room3_glass_case"+i], () => {
				GameScript.SetDetailModeArrow();
				GameScript.StartEventMode("text");
				detailLayout3.SetActive(true);
			}, UIButtonMessage.Trigger.OnClick);
		}

		ClickEvent.SetOnClickEvent (GO_detail3 ["room3detail3_case_lid"], () => {
			OnClickDetail_HammerUse_Lid();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail3 ["room3detail3_water2"], () => {
			OnClickDetail_KeyPaperUse();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO ["room3_box3"], () => {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode("text");
			detailLayout4.SetActive(true);
			Sound.PlaySE("Sound/small_door", 1, 1.0f);
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail4 ["room3detail4_loupe"], () => {
			OnClickDetail_LoupeGet();
		}, UIButtonMessage.Trigger.OnClick);

		// The cards stay bound; R3_SignalQuestClickCard ignores them once the puzzle is cleared.
		for(int i = 1; i <= 2; i++) {
			// A C# for loop shares one variable across iterations, so without this copy both cards
			// would pass 3, the value i holds after the loop ends, instead of 1 and 2.
			int i_copy = i;
			ClickEvent.SetOnClickEvent (GO_detail4 ["signal" + i_copy], delegate() {
				R3_SignalQuestClickCard (i_copy);
			}, UIButtonMessage.Trigger.OnClick);
		}

		// Swaps close-up 3 for close-up 5 rather than stacking them.
		ClickEvent.SetOnClickEvent (GO_detail3 ["room3detail3_paper2"], () => {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode("text");
			detailLayout3.SetActive(false);
			detailLayout5.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail3 ["room3detail3_water1"], () => {
			// Event commands are tab-separated strings; the text is followed by @ and a token
			// after it, used the same way in every line of this file.
			GameScript.StartEventMode("text	ガラスケースに水晶が入っています@ kyouka_hohoemi");
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO ["room3_door1"], () => {
			GameScript.StartEventMode("text	鍵がかかっているみたいです@ kyouka_komari");
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO ["room3_poster1"], () => {
			GameScript.StartEventMode("text	あれっ？この子は…@ kyouka_ikari");
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO ["room3_firewood2"], () => {
			GameScript.StartEventMode("text	凄く暖かいです@ kyouka_warai");
		}, UIButtonMessage.Trigger.OnClick);
	}

	/// <summary>
	/// Closing all four close-ups first means a room change never leaves a detail view open over
	/// the new room.
	/// </summary>
	public static void OnChangeRoom(){
		detailLayout2.SetActive (false);
		detailLayout3.SetActive (false);
		detailLayout4.SetActive (false);
		detailLayout5.SetActive (false);
		// Discards partial card presses unless the puzzle is already solved.
		R3_SignalQuestSetImage ();

		//部屋矢印
		GameScript.SetRoomModeArrow();

		//Room5の最初の時だけ起動
		if(!Globals.flags["storyEvent4"] && Globals.flags["room5Visit"]){
			// The script sets storyEvent4 itself, so this plays once, and only after room5Visit
			// has been set.
			GameScript.StartEventMode(
				"voice 26",
				"text	頑張ってるみたいね@ manami_warai",
				"voice 27",
				"textbig	この声は！！@ kyouka_odoroki",
				"voice 28",
				"text	そもそも怪しいと思わなかったの？@ manami_kayui",
				"voice 29",
				"textbig	はい、何で売るものがマッチなんだろうってとても疑問でした@ kyouka_naki",
				"voice 30",
				"text	いいところに気がついたわね@ manami_warai",
				"voice 31",
				"text	マッチを売ることができれば、何でも売ることができる@ manami_ikari",
				"voice 32",
				"text	ようするに、世界中のお金はあたしのものってことよ！！@ manami_azen",
				"flag 	storyEvent4 true",
				"changeimagesbyflag()");
		}

		// Runs immediately as well, since the event script's own changeimagesbyflag() only fires
		// when that script plays.
		ChangeImagesByFlag();
	}

	void Loop() {

	}

	/// <summary>
	/// Each object pair is toggled so one variant is in and the other out for a given state;
	/// calling this again with unchanged flags gives the same layout.
	/// </summary>
	public static void ChangeImagesByFlag(){

		// The coin is moved far off to x 1500 instead of being deactivated, so it stays bound but
		// out of view once collected.
		if(!Globals.coinFlags["hintCoin3Get"]){
			GO["hint_coin3"].transform.localPosition = new Vector3 (320.0f, 210.0f, 0.0f);
		}else{
			GO["hint_coin3"].transform.localPosition = new Vector3 (1500.0f, 0.0f, 0.0f);
		}

		if(Globals.flags["item13Use_Hole"] == false){
			GameScript.ObjectMoveIn(GO["room3_poster1"]);
			GameScript.ObjectMoveOut(GO["room3_poster2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_poster1"]);
			GameScript.ObjectMoveIn(GO["room3_poster2"]);
		}

		// Lighting the fireplace (item8Use) shows the second door; it switches back to door1 once
		// room5Go is set by OnClick_MoveStage2.
		if(Globals.flags["item8Use"] == false){
			GameScript.ObjectMoveIn(GO["room3_firewood1"]);
			GameScript.ObjectMoveOut(GO["room3_firewood2"]);

			GameScript.ObjectMoveIn(GO["room3_door1"]);
			GameScript.ObjectMoveOut(GO["room3_door2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_firewood1"]);
			GameScript.ObjectMoveIn(GO["room3_firewood2"]);

			if(Globals.flags["room5Go"] == false){
				GameScript.ObjectMoveOut(GO["room3_door1"]);
				GameScript.ObjectMoveIn(GO["room3_door2"]);
			}else{
				GameScript.ObjectMoveIn(GO["room3_door1"]);
				GameScript.ObjectMoveOut(GO["room3_door2"]);
			}
		}
		if(Globals.flags["lightOn"] == false){
			GameScript.ObjectMoveIn(GO["room3_light1"]);
			GameScript.ObjectMoveOut(GO["room3_light2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_light1"]);
			GameScript.ObjectMoveIn(GO["room3_light2"]);
		}
		// Four-stage chain: item13Use_Hole, then item13Use_Lid, then item12Use_Water, each
		// advancing the case one stage; a later flag has no effect until the earlier ones are set.
		if(Globals.flags["item13Use_Hole"] == false){
			GameScript.ObjectMoveIn(GO["room3_glass_case1"]);
			GameScript.ObjectMoveOut(GO["room3_glass_case2"]);
			GameScript.ObjectMoveOut(GO["room3_glass_case3"]);
			GameScript.ObjectMoveOut(GO["room3_glass_case4"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_glass_case1"]);
			if(Globals.flags["item13Use_Lid"] == false){
				GameScript.ObjectMoveIn(GO["room3_glass_case2"]);
				GameScript.ObjectMoveOut(GO["room3_glass_case3"]);
				GameScript.ObjectMoveOut(GO["room3_glass_case4"]);
			}else{
				GameScript.ObjectMoveOut(GO["room3_glass_case2"]);
				if(Globals.flags["item12Use_Water"] == false){
					GameScript.ObjectMoveIn(GO["room3_glass_case3"]);
					GameScript.ObjectMoveOut(GO["room3_glass_case4"]);
				}else{
					GameScript.ObjectMoveOut(GO["room3_glass_case3"]);
					GameScript.ObjectMoveIn(GO["room3_glass_case4"]);
				}
			}
		}
		// Box stages: closed until item 3 is used, then box2 until it is tapped, then box3, which
		// opens close-up 4.
		if(Globals.flags["item3Use"] == false){
			GameScript.ObjectMoveIn(GO["room3_box1"]);
			GameScript.ObjectMoveOut(GO["room3_box2"]);
			GameScript.ObjectMoveOut(GO["room3_box3"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_box1"]);
			if(Globals.flags["pendulumTap"] == false){
				GameScript.ObjectMoveIn(GO["room3_box2"]);
				GameScript.ObjectMoveOut(GO["room3_box3"]);
			}else{
				GameScript.ObjectMoveOut(GO["room3_box2"]);
				GameScript.ObjectMoveIn(GO["room3_box3"]);
			}
		}

		if(Globals.flags["item5Get"] == false){
			GameScript.ObjectMoveIn(GO["room3_desk_pad"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_desk_pad"]);
		}

		// Papers on the light appear in sequence once the light is on: paper1 after item 7 is
		// used, paper2 after item 4 is used on it, and neither after item 8 is taken.
		if(Globals.flags["lightOn"] == false){
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_light1"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_light2"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_paper1"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_paper2"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_light1"]);
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_light2"]);
			if(Globals.flags["item7Use"] == false){
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_paper1"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_paper2"]);
			}else if(Globals.flags["item4Use_Paper"] == false){
				GameScript.ObjectMoveIn(GO_detail2["room3detail2_paper1"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_paper2"]);
			}else if(Globals.flags["item8Get"] == false){
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_paper1"]);
				GameScript.ObjectMoveIn(GO_detail2["room3detail2_paper2"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_paper1"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_paper2"]);
			}
		}

		if(Globals.flags["item5Get"] == false){
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_desk_pad"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_desk_pad"]);
		}

		if(Globals.flags["item13Use_Hole"] == false){
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_water1"]);
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_water2"]);
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_stand1"]);
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_stand2"]);

			GameScript.ObjectMoveIn(GO_detail3["room3detail3_case_lid"]);
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_paper1"]);
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_paper2"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_water1"]);
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_water2"]);
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_stand1"]);
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_stand2"]);
			if(Globals.flags["item13Use_Lid"] == false){
				GameScript.ObjectMoveIn(GO_detail3["room3detail3_case_lid"]);
				GameScript.ObjectMoveOut(GO_detail3["room3detail3_paper1"]);
				GameScript.ObjectMoveOut(GO_detail3["room3detail3_paper2"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail3["room3detail3_case_lid"]);
				if(Globals.flags["item12Use_Water"] == false){
					GameScript.ObjectMoveOut(GO_detail3["room3detail3_paper1"]);
					GameScript.ObjectMoveOut(GO_detail3["room3detail3_paper2"]);
				}else{
					// While the crossfade runs, both papers are kept in so paper1 can fade over
					// paper2; FadeOut_paper sets fadeOutEnd_Paper when done, and then only paper2
					// remains.
					if(Globals.flags["fadeOutEnd_Paper"] == false){
						GameScript.ObjectMoveIn(GO_detail3["room3detail3_paper1"]);
						GameScript.ObjectMoveIn(GO_detail3["room3detail3_paper2"]);
					}else{
						GameScript.ObjectMoveOut(GO_detail3["room3detail3_paper1"]);
						GameScript.ObjectMoveIn(GO_detail3["room3detail3_paper2"]);
					}
				}
			}
		}

		if(Globals.flags["item4Get"] == false){
			GameScript.ObjectMoveIn(GO_detail4["room3detail4_loupe"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room3detail4_loupe"]);
		}
	}

//--------------------------------------------------

	public static void HintCoin3Get(){
		// Setting the flag before ChangeImagesByFlag is what moves the coin off-screen.
		Globals.coinFlags["hintCoin3Get"] = true;
		Globals.coinCount["hintCoin"]++;
		Sound.PlaySE("Sound/hintcoin", 1, 1.0f);
		GameScript.StartEventMode("textonly	ヒントコインを入手しました@");
		ChangeImagesByFlag();
	}

	/// <summary>
	/// Item 3 is consumed here, and item3Use swaps box1 for box2.
	/// </summary>
	public static void OnClick_PendulumUse(){
		if(Globals.selectedItem == 3){
			GameScript.LostItem(3);
			Globals.flags["item3Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/mono_in", 1, 1.0f);
			GameScript.StartEventMode("text	これで開けれそうです@ kyouka_warai");
		}else{
			GameScript.StartEventMode("text	あれ？取っ手がありません@ kyouka_komari");
		}
	}

	/// <summary>
	/// No item check: any tap on box2 opens it into box3.
	/// </summary>
	public static void OnClick_PendulumTap(){
		Globals.flags["pendulumTap"] = true;
		ChangeImagesByFlag();
	}

	/// <summary>
	/// itemAll gates every pickup; when set, only the full-inventory message is shown and no flag
	/// changes.
	/// </summary>
	public static void OnClickDetail_LoupeGet(){
		if(Globals.flags["itemAll"] == false){
			GameScript.GetItem (4);
			Globals.flags["item4Get"] = true;
			ChangeImagesByFlag();
			// Shows the ItemGet overlay with the sprite for item 4 before the event text plays.
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_4");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1.0f);
			GameScript.StartEventMode("text	虫眼鏡を見つけました♪@ kyouka_warai", "changeimagesbyflag()");

			//Analytics 「取ったアイテム数」
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "2");

		}else{
			GameScript.StartEventMode ("textonly	！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}

	/// <summary>
	/// Same pickup sequence as the magnifier, for item 5; having item 5 is also what lets
	/// OnClick_MoveStage2 proceed.
	/// </summary>
	public static void OnClickDetail_DeskPadGet(){
		if(Globals.flags["itemAll"] == false){
			GameScript.GetItem (5);
			Globals.flags["item5Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_5");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1.0f);
			GameScript.StartEventMode("text	下敷きがありました。何かに使えるのかな？@ kyouka_warai", "changeimagesbyflag()");

			//Analytics 「取ったアイテム数」
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "5");

		}else{
			GameScript.StartEventMode ("textonly	！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}

	/// <summary>
	/// Turning the light on is what lets the paper steps in close-up 2 appear.
	/// </summary>
	public static void OnClickDetail_LightOn(){
		Globals.flags["lightOn"] = true;
		ChangeImagesByFlag();
		GameScript.StartEventMode("text	電気がつきました@ kyouka_warai");
	}

	/// <summary>
	/// Consumes item 7 and reveals paper1 on the light.
	/// </summary>
	public static void OnClickDetail_BlackPaperUse(){
		if(Globals.selectedItem == 7){
			GameScript.LostItem(7);
			Globals.flags["item7Use"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode("text	後は、あれを使えば…@ kyouka_ikari");
		}else{
			GameScript.StartEventMode("text	このライト凄い熱を発してます@ kyouka_odoroki");
		}
	}

	/// <summary>
	/// Item 4 is used both here and to finish the signal puzzle, so it is only removed on whichever
	/// use comes second; R3_SignalQuestClearJudge checks item4Use_Paper for the other order.
	/// </summary>
	public static void OnClickDetail_LoupeUse_Paper(){
		if(Globals.selectedItem == 4){
			if (Globals.flags ["R3_SignalQuestClear"]) {
				GameScript.LostItem (4);
			}
			Globals.flags ["item4Use_Paper"] = true;
			ChangeImagesByFlag ();
			GameScript.StartEventMode ("text	ようやく火が着きました♪@ kyouka_warai");
		}
	}

	/// <summary>
	/// Taking item 8 hides both papers in close-up 2.
	/// </summary>
	public static void OnClickDetail_BlackPaperFireGet(){
		if(Globals.flags["itemAll"] == false){
			GameScript.GetItem (8);
			Globals.flags["item8Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_8");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1.0f);
			GameScript.StartEventMode("text	ようやく火が着きました♪@ kyouka_warai", "changeimagesbyflag()");
		}else{
			GameScript.StartEventMode ("textonly	！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}

	/// <summary>
	/// Consumes item 8 and lights the fireplace, which also shows the open door via item8Use.
	/// </summary>
	public static void OnClick_BlackPaperFireUse(){
		if(Globals.selectedItem == 8){
			GameScript.LostItem(8);
			Globals.flags["item8Use"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode("se zgon", "text		これで暖かくなります♪@ kyouka_warai", "text	あれっ？何の音かしら？@ kyouka_hohoemi");

			//Analytics 「どのステージまで来たか？」
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "8");

		}else{
			GameScript.StartEventMode("text	ちょっと寒いです…@ kyouka_naki", "text	何とか暖炉に火をつけれないかしら？@ kyouka_komari");
		}
	}

	/// <summary>
	/// Leaving without item 5 only shows a hint; otherwise room5Go is set before moving to stage 2,
	/// room 5.
	/// </summary>
	public static void OnClick_MoveStage2(){
		if (Globals.flags["item5Get"] == false){
			GameScript.StartEventMode("text	役に立ちそうな道具がないか、もう少し探索しましょう@ kyouka_hohoemi");
		}else{
			Globals.flags["room5Go"] = true;
			ChangeImagesByFlag();
			// nowStage and nowRoom must be set before ChangeTexture and SetActiveRoomLayout, which
			// switch the scene.
			Globals.nowStage = 2;
			Globals.nowRoom = 5;
			GameScript.ChangeTexture();
			GameScript.SetActiveRoomLayout();
			GameScript.StartEventMode("blackout()");
		}
	}

	/// <summary>
	/// Not gated here; the second poster that triggers this is only shown after item13Use_Hole.
	/// </summary>
	public static void OnClick_MoveStage2_Poster(){
		Globals.nowStage = 2;
		Globals.nowRoom = 7;
		GameScript.ChangeTexture();
		GameScript.SetActiveRoomLayout();
		ChangeImagesByFlag();
		GameScript.StartEventMode("blackout()");
	}

	/// <summary>
	/// Item 13 is removed only when its hourglass and hole uses are already flagged, so this lid
	/// use, whenever it is the last of the three, consumes it.
	/// </summary>
	public static void OnClickDetail_HammerUse_Lid(){
		if(Globals.selectedItem == 13){
			if(Globals.flags["item13Use_Hourglass"] && Globals.flags["item13Use_Hole"]){
				GameScript.LostItem(13);
			}
			Globals.flags["item13Use_Lid"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/nail", 1, 1.0f);
			GameScript.StartEventMode("text	釘を抜いてみましょう@ kyouka_warai");
		}
	}

	/// <summary>
	/// Item 12 is removed only if item12Use is already set, so the item survives its first use.
	/// </summary>
	public static void OnClickDetail_KeyPaperUse(){
		if(Globals.selectedItem == 12){
			if(Globals.flags["item12Use"]){
				GameScript.LostItem(12);
			}
			Globals.flags["item12Use_Water"] = true;

			// Both fades start together, producing a crossfade from paper1 to paper2.
			FadeOut_paper ();
			FadeIn_paper ();

			Sound.PlaySE ("Sound/water_drop", 1, 1.0f);

			GameScript.StartEventMode("text	あれあれ？@ kyouka_odoroki");

			//Analytics 「どのステージまで来たか？」
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "14");

		}else if(Globals.flags["item12Use_Water"] == false){
			GameScript.StartEventMode("text	水晶が溶けてます！@ kyouka_odoroki");
		}
	}

	/// <summary>
	/// Alpha on paper1 runs from 1 to 0; ObjectMoveIn is repeated on each step so the paper stays
	/// present while fading.
	/// </summary>
	public static void FadeOut_paper(){
		Easing.EasyStart ("fadeOut_Paper", Easing.Type.QuarticIn, 1.0f, 1.0f, 0.0f,
			(float result) => {
				GameScript.ObjectMoveIn(GO_detail3["room3detail3_paper1"]);
				GO_detail3["room3detail3_paper1"].GetComponent<UISprite>().alpha = result;
			},
			() => {
				// Setting the flag and re-syncing moves paper1 out once fully transparent.
				Globals.flags["fadeOutEnd_Paper"] = true;
				ChangeImagesByFlag();
			}
		);
	}

	/// <summary>
	/// Paper2 alpha runs from 0 to 1; nothing is needed on completion because ChangeImagesByFlag
	/// keeps paper2 in once the water is used.
	/// </summary>
	public static void FadeIn_paper(){
		Easing.EasyStart ("fadeIn_Paper", Easing.Type.QuarticIn, 1.0f, 0.0f, 1.0f,
			(float result) => {
				GameScript.ObjectMoveIn(GO_detail3["room3detail3_paper2"]);
				GO_detail3["room3detail3_paper2"].GetComponent<UISprite>().alpha = result;
			},
			() => {
			}
		);
	}

	//シグナルクエストここから

	public static void R3_SignalQuestSetImage(){
		// A solved puzzle is left untouched so its recorded order keeps matching the clear
		// condition.
		if(!Globals.flags["R3_SignalQuestClear"]){
			for(int j=1; j<=7; j++){
				count_button = 0;
				order[j] = 0;
			}
		}
	}

	/// <summary>
	/// Only cards 1 and 2 are recorded; any other number leaves the state unchanged, but the judge
	/// still runs.
	/// </summary>
	public static void R3_SignalQuestClickCard(int buttonNumber){
		if(!Globals.flags["R3_SignalQuestClear"]){
			for(int i=1; i<=2; i++) {
				if(buttonNumber == i){
					count_button ++;
					order[count_button] = buttonNumber;
				}
			}
			R3_SignalQuestClearJudge();
		}
	}

	/// <summary>
	/// The required sequence is 2, 1, 2, 1, 1, 1, 2, checked one press at a time. Example: pressing
	/// 2, 1, 1 fails at press 3 (order[3] is 1, not 2), so everything resets to zero and the wrong
	/// press does not count as a new first press.
	/// </summary>
	public static void R3_SignalQuestClearJudge(){
		if (count_button == 1) {
			if (order [1] != 2) {//正解とは異なる数字のカードを押した時点でシグナルリセット
				R3_SignalQuestSetImage();
			}
		}else if (count_button == 2) {
			if (order [2] != 1) {
				R3_SignalQuestSetImage();
			}
		}else if (count_button == 3) {
			if (order [3] != 2) {
				R3_SignalQuestSetImage();
			}
		}else if (count_button == 4) {
			if (order [4] != 1) {
				R3_SignalQuestSetImage();
			}
		}else if (count_button == 5) {
			if (order [5] != 1) {
				R3_SignalQuestSetImage();
			}
		}else if (count_button == 6) {
			if (order [6] != 1) {
				R3_SignalQuestSetImage();
			}
		}else if (count_button == 7) {
			if (order [7] != 2) {
				R3_SignalQuestSetImage();
			}
		}
		// Only reached with all seven slots filled correctly; after a reset every slot is 0, so
		// this fails.
		if (order [1] == 2 && order [2] == 1 && order [3] == 2 && order [4] == 1 && order [5] == 1 && order [6] == 1 && order [7] == 2) {
			Globals.flags["R3_SignalQuestClear"] = true;//以下の処理のため、setimageを飛ばしてクリアフラグをon
			// Counts one more lit lamp in the shared Globals.count.
			Globals.count["lightOn"]++;//灯りの数関係
			// Removes item 4 only if it was already used on the paper, matching the check in
			// OnClickDetail_LoupeUse_Paper.
			if(Globals.flags["item4Use_Paper"]){
				GameScript.LostItem (4);
			}
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/lamp", 1, 1.0f);
			GameScript.StartEventMode ("text	正解みたいですね♪@ kyouka_warai");

			//Analytics 「どのステージまで来たか？」
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "3");

		}
	}


}
