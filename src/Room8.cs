/*
 * Wires up and drives one room of the game. Initialize runs once: it caches the main layout and
 * three detail layouts, indexes their children by name, and attaches click handlers that open
 * detail views, pick up items, use a key item and open or close four shelf doors. Each handler
 * changes the shared Globals flags or counts and then calls ChangeImagesByFlag, which moves every
 * object in or out to match them. OnChangeRoom runs on entering the room: it closes the detail
 * views and doors, resets the door puzzle counters and plays a one-time story event. Opening the
 * fourth door checks both counters and, at the right counts, sets the flag that swaps the closed
 * box for the openable one.
 */
using System.Collections.Generic;
using UnityEngine; 
using com.dornetro.unityLibraries.LS; 

public class Room8 : MonoBehaviour
{
	//LayoutのPrefabで動的にeditorから貼れないものがある時に使うpreload
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;

	//Layoutに貼られたGameObject名をキーにGameObjectに保持しているdictionary
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();

	//ゲームを初期化した時に1回だけ実行される
	public static void Initialize ()
	{
		//preload
		detailLayout1 = Control.subLayouts["Room8Detail1"];
		detailLayout2 = Control.subLayouts["Room8Detail2"];
		detailLayout3 = Control.subLayouts["Room8Detail3"];
		//Layoutを取る
		GO = Control.subLayouts["Room8"].FindAllChildrenGameObject();
		GO_detail1 = detailLayout1.FindAllChildrenGameObject();
		GO_detail2 = detailLayout2.FindAllChildrenGameObject();
		GO_detail3 = detailLayout3.FindAllChildrenGameObject();

		//***ヒントコイン入手***
		ClickEvent.SetOnClickEvent(GO_detail1["hint_coin8"], () => {
			HintPop.UPCoin(HintPop.coinGet, () => { 
				HintCoin8Get();}, () => {
				Control.subLayouts["TitlePop"].SetActive(true);});
		}, UIButtonMessage.Trigger.OnClick);
		// A detail view opens by switching the arrows to detail mode, starting a one-word text
		// event and activating its layout; OnChangeRoom deactivates all three again.
		ClickEvent.SetOnClickEvent(GO["room8_desk_object"], () => {
			GameScript.SetDetailModeArrow(); 
			GameScript.StartEventMode("text");
			detailLayout1.SetActive(true);}, UIButtonMessage.Trigger.OnClick);
		//***大きな氷***
		ClickEvent.SetOnClickEvent(GO_detail1["room8detail1_ice1"], () => { 
			OnClickDetail_BigIceGet();}, UIButtonMessage.Trigger.OnClick);
		//***プラスドライバー***
		ClickEvent.SetOnClickEvent(GO_detail1["room8detail1_driver1"], () => { 
			OnClickDetail_DriverGet();}, UIButtonMessage.Trigger.OnClick);
		//***棚***
		ClickEvent.SetOnClickEvent(GO["room8_shelf"], () => {
			GameScript.SetDetailModeArrow(); 
			GameScript.StartEventMode("text");
			detailLayout2.SetActive(true);}, UIButtonMessage.Trigger.OnClick);
		//***棚の三段目の戸(鍵かかっている)***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_door31"], () => {
			// The locked third door has one handler for both states: until item16Use is set, a
			// click tries the key item instead of opening the door.
			if (!Globals.flags["item16Use"])
				OnClickDetail_KeyGlassUse();
			else 
				OnClickDetail_ShelfDoor3Open();}, UIButtonMessage.Trigger.OnClick);	
		//***棚の一段目の戸***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_door11"], () => { 
			OnClickDetail_ShelfDoor1Open();}, UIButtonMessage.Trigger.OnClick);
		//***棚の二段目の戸***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_door21"], () => { 
			OnClickDetail_ShelfDoor2Open();}, UIButtonMessage.Trigger.OnClick);
		//***棚の四段目の戸***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_door41"], () => { 
			OnClickDetail_ShelfDoor4Open();}, UIButtonMessage.Trigger.OnClick);	
		//***棚の一段目の戸(開いている)***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_door12"], () => { 
			OnClickDetail_ShelfDoor1Close();}, UIButtonMessage.Trigger.OnClick);
		//***棚の二段目の戸(開いている)***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_door22"], () => { 
			OnClickDetail_ShelfDoor2Close();}, UIButtonMessage.Trigger.OnClick);
		//***棚の三段目の戸(開いている)***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_door32"], () => { 
			OnClickDetail_ShelfDoor3Close();}, UIButtonMessage.Trigger.OnClick);
		//***棚の四段目の戸(開いている)***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_door42"], () => { 
			OnClickDetail_ShelfDoor4Close();}, UIButtonMessage.Trigger.OnClick);
		//***刺繍の施された布***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_quest_panel"], () => { 
			OnClickDetail_QuestPanelGet();}, UIButtonMessage.Trigger.OnClick);
		//***箱2(回答あり)***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_box2"], () => { 
			GameScript.SetDetailModeArrow(); 
			GameScript.StartEventMode("text");
			detailLayout2.SetActive(false);
			detailLayout3.SetActive(true);}, UIButtonMessage.Trigger.OnClick);
		//***マッチ棒***
		ClickEvent.SetOnClickEvent(GO_detail3["room8detail3_match"], () => {
			OnClickDetail_MatchGet();}, UIButtonMessage.Trigger.OnClick);
		//***ワイン***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_wine"], () => { 
			GameScript.StartEventMode("text 高級ワインが３本もあります@ kyouka_odoroki");}, UIButtonMessage.Trigger.OnClick);
		//***猫の絵***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_cat"], () => { 
			GameScript.StartEventMode("text お花があります@ kyouka_hohoemi");}, UIButtonMessage.Trigger.OnClick);
		//***箱1(回答なし)***
		ClickEvent.SetOnClickEvent(GO_detail2["room8detail2_box1"], () => { 
			GameScript.StartEventMode("text この箱開かないのに、鍵穴がありません@ kyouka_komari");}, UIButtonMessage.Trigger.OnClick);
		//***絵***
		ClickEvent.SetOnClickEvent(GO["room8_picture"], () => { 
			GameScript.StartEventMode("text 凄い心得ですね…@ kyouka_ikari");}, UIButtonMessage.Trigger.OnClick);	
	}

	//部屋を変えた時に実行される
	public static void OnChangeRoom ()
	{
		// Hiding the detail layouts makes every entry start from the room view.
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		
		// Door counters survive an entry only when the puzzle was cleared during the last visit.
		// The flag is cleared at the end of this method, so the counters are reset on the entry
		// after that one.
		if (!Globals.flags["R8_panelQuestClear"]) {
			Globals.count["shelfDoor1"] = 0;
			Globals.count["shelfDoor4"] = 0;
		}
		
		// All doors start closed; closing them here leaves the counters as they are.
		Globals.flags["shelfDoor1Open"] = false;
		Globals.flags["shelfDoor2Open"] = false;
		Globals.flags["shelfDoor3Open"] = false;
		Globals.flags["shelfDoor4Open"] = false;

		GameScript.SetRoomBackOnlyModeArrow();

		// Runs while R8_panelQuestClear still holds its old value, so a puzzle cleared on the last
		// visit still shows box2 on this entry.
		ChangeImagesByFlag();

		// The story event plays once, because its own flag command sets storyEvent3. Its last step
		// asks for an image refresh after the dialogue.
		if (!Globals.flags["storyEvent3"]) {
			//***ヒロインの条件***
			GameScript.StartEventMode(
				"voice 19",
				"textbig ヒロインの条件@ kyouka_komari",
				"voice 20",
				"textbig ヒロインの心構えが貼りだされていますね@ kyouka_niga",
				"voice 21",
				"textbig ヒロインたるもの、一度は死んでみる@ kyouka_odoroki",
				"voice 22",
				"textbig ただ、死ぬ演技は面倒だし血のメイクも面倒@ kyouka_ikari",
				"voice 23",
				"textbig お墓に入り、目をつぶるべし@ kyouka_ikari",
				"voice 24",
				"textbig 後は勝手に死んだと思ってくれるから♪@ kyouka_ikari",
				"voice 25",
				"textbig なんのことでしょう？@ kyouka_niga",
				"flag storyEvent3 true",
				"changeimagesbyflag()");
		}		

		// Every entry ends with this flag false, so a later refresh shows box1 again unless the
		// puzzle is solved again.
		Globals.flags["R8_panelQuestClear"] = false;
	}
	
	//ゲームのループ
	void Loop ()
	{
		
	}

	//今のflagによって画像を更新【選択した時】と【変更があった時】実行される
	public static void ChangeImagesByFlag ()
	{
		// Every branch places both objects of a pair, so the result depends only on the current
		// flags and not on earlier calls; this is why each handler can simply call it after a
		// change. The collected hint coin is parked at x = 1500 rather than moved out.
		if (!Globals.coinFlags["hintCoin8Get"]) {
			GO_detail1["hint_coin8"].transform.localPosition = new Vector3(-177.0f, -5.0f, 0.0f);
		} else {
			GO_detail1["hint_coin8"].transform.localPosition = new Vector3(1500.0f, 0.0f, 0.0f);
		}
		
		if (!Globals.flags["item15Get"]) {
			GameScript.ObjectMoveIn(GO["room8_ice1"]);
			GameScript.ObjectMoveOut(GO["room8_ice2"]);
		} else {
			GameScript.ObjectMoveOut(GO["room8_ice1"]);
			GameScript.ObjectMoveIn(GO["room8_ice2"]);
		}
		
		if (!Globals.flags["item18Get"]) {
			GameScript.ObjectMoveIn(GO["room8_driver1"]);
			GameScript.ObjectMoveOut(GO["room8_driver2"]);
		} else {
			GameScript.ObjectMoveOut(GO["room8_driver1"]);
			GameScript.ObjectMoveIn(GO["room8_driver2"]);
		}
		
		// The ice and the driver appear both in the room view and in detail view 1, and each copy
		// follows the same Get flag as the room view.
		if (!Globals.flags["item15Get"]) {
			GameScript.ObjectMoveIn(GO_detail1["room8detail1_ice1"]);
			GameScript.ObjectMoveOut(GO_detail1["room8detail1_ice2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail1["room8detail1_ice1"]);
			GameScript.ObjectMoveIn(GO_detail1["room8detail1_ice2"]);
		}
		
		if (!Globals.flags["item18Get"]) {
			GameScript.ObjectMoveIn(GO_detail1["room8detail1_driver1"]);
			GameScript.ObjectMoveOut(GO_detail1["room8detail1_driver2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail1["room8detail1_driver1"]);
			GameScript.ObjectMoveIn(GO_detail1["room8detail1_driver2"]);
		}
		
		// For each door, clicking the x1 object runs the Open handler and clicking the x2 object
		// runs the Close handler, so exactly one of the two is shown at a time.
		if (!Globals.flags["shelfDoor1Open"]) {
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_door11"]);
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_door12"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_door11"]);
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_door12"]);
		}

		if (!Globals.flags["shelfDoor2Open"]) {
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_door21"]);
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_door22"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_door21"]);
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_door22"]);
		}

		if (!Globals.flags["shelfDoor3Open"]) {
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_door31"]);
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_door32"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_door31"]);
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_door32"]);
		}

		if (!Globals.flags["shelfDoor4Open"]) {
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_door41"]);
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_door42"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_door41"]);
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_door42"]);
		}
		
		if (!Globals.flags["item17Get"]) {
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_quest_panel"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_quest_panel"]);
		}

		// Box1 and box2 swap on the flag set in OnClickDetail_ShelfDoor4Open.
		if (!Globals.flags["R8_panelQuestClear"]) {
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_box1"]);
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_box2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room8detail2_box1"]);
			GameScript.ObjectMoveIn(GO_detail2["room8detail2_box2"]);
		}
		
		if (!Globals.flags["item20Get"]) {
			GameScript.ObjectMoveIn(GO_detail3["room8detail3_match"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail3["room8detail3_match"]);
		}
	}
	
	//ヒントコインを手に入れた時
	public static void HintCoin8Get ()
	{
		// The coin flag is set before the refresh, so the coin is moved off-screen and cannot be
		// clicked a second time.
		Globals.coinFlags["hintCoin8Get"] = true;
		Globals.coinCount["hintCoin"]++;
		Sound.PlaySE("Sound/hintcoin");
		GameScript.StartEventMode("textonly ヒントコインを入手しました@");

		ChangeImagesByFlag();
	}

	//大きな氷を手に入れた時
	public static void OnClickDetail_BigIceGet ()
	{
		// Every pickup follows the same pattern. It is refused while itemAll is set. Otherwise it
		// adds the item, sets its Get flag, refreshes so the picked object is swapped, shows the
		// ItemGet popup with sprite item_get_15, and plays a line whose last step refreshes again.
		if (!Globals.flags["itemAll"]) {
			GameScript.GetItem(15);
			Globals.flags["item15Get"] = true;
			ChangeImagesByFlag();
			Control.subLayouts["ItemGet"].transform.Find("item").ChangeSprite("item_get_15");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get");
			GameScript.StartEventMode("text きゃっ、冷たい！@ kyouka_warai", "changeimagesbyflag()");
		} else {
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}

	//鍵の形をしたガラスを使用を押した時
	public static void OnClickDetail_KeyGlassUse ()
	{
		// Acts only when item 16 is the selected item. The key is consumed and item16Use is set,
		// and from then on the door handler opens the door instead of calling here. With any other
		// selection it shows the locked message.
		if (Globals.selectedItem == 16) {
			GameScript.LostItem(16);
			Globals.flags["item16Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open");
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "16");
		} else if (!Globals.flags["item16Use"]) {
			GameScript.StartEventMode("text 鍵がかかっているみたいです@ kyouka_komari");
		}
	}

	//棚の一段目の戸を開けた時
	public static void OnClickDetail_ShelfDoor1Open ()
	{
		// Door puzzle rules: only openings of door 1 and door 4 are counted, and opening door 2 or
		// 3 resets both counts. Closing a door changes no count, and opening any door closes the
		// other three.
		Globals.count["shelfDoor1"]++;
		Globals.flags["shelfDoor1Open"] = true;
		Globals.flags["shelfDoor2Open"] = false;
		Globals.flags["shelfDoor3Open"] = false;
		Globals.flags["shelfDoor4Open"] = false;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/small_door");
	}

	//棚の二段目の戸を開けた時
	public static void OnClickDetail_ShelfDoor2Open ()
	{
		Globals.count["shelfDoor1"] = 0;
		Globals.count["shelfDoor4"] = 0;
		Globals.flags["shelfDoor2Open"] = true;
		Globals.flags["shelfDoor1Open"] = false;
		Globals.flags["shelfDoor3Open"] = false;
		Globals.flags["shelfDoor4Open"] = false;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/small_door");
	}

	//棚の三段目の戸を開けた時
	public static void OnClickDetail_ShelfDoor3Open ()
	{
		Globals.count["shelfDoor1"] = 0;
		Globals.count["shelfDoor4"] = 0;
		Globals.flags["shelfDoor3Open"] = true;
		Globals.flags["shelfDoor2Open"] = false;
		Globals.flags["shelfDoor1Open"] = false;
		Globals.flags["shelfDoor4Open"] = false;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/small_door");
	}

	//棚の四段目の戸を開けた時
	public static void OnClickDetail_ShelfDoor4Open ()
	{
		// The counts are checked only here, when door 4 opens. Example: open door 1 four times
		// (counts 4, 0), then door 4 twice: the first gives 4, 1 and fails, the second gives 4, 2
		// and clears. A fifth door-1 opening makes 5, and no door-4 opening can clear until door 2
		// or 3 resets the counts.
		Globals.count["shelfDoor4"]++;
		Globals.flags["shelfDoor4Open"] = true;
		Globals.flags["shelfDoor2Open"] = false;
		Globals.flags["shelfDoor3Open"] = false;
		Globals.flags["shelfDoor1Open"] = false;
		if (Globals.count["shelfDoor1"] == 4 && Globals.count["shelfDoor4"] == 2) {
			Globals.flags["R8_panelQuestClear"] = true;
			Sound.PlaySE("Sound/small_door");
			Sound.PlaySE("Sound/key_open", 2);
			GameScript.StartEventMode("text ちょっと難しかったですね@ kyouka_warai");
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "18");
		} else {
			Sound.PlaySE("Sound/small_door");
		}
		// The refresh comes after the check, so a solve swaps box1 for box2 in this same call.
		ChangeImagesByFlag();
	}

	//棚の一段目の戸を閉めた時
	public static void OnClickDetail_ShelfDoor1Close ()
	{
		Globals.flags["shelfDoor1Open"] = false;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/small_door");
	}

	//棚の二段目の戸を閉めた時
	public static void OnClickDetail_ShelfDoor2Close ()
	{
		Globals.flags["shelfDoor2Open"] = false;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/small_door");
	}

	//棚の三段目の戸を閉めた時
	public static void OnClickDetail_ShelfDoor3Close ()
	{
		Globals.flags["shelfDoor3Open"] = false;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/small_door");
	}

	//棚の四段目の戸を閉めた時
	public static void OnClickDetail_ShelfDoor4Close ()
	{
		Globals.flags["shelfDoor4Open"] = false;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/small_door");
	}

	//刺繍の施された布を手に入れた時
	public static void OnClickDetail_QuestPanelGet ()
	{
		// Same pickup pattern as the ice; setting item17Get moves the cloth out of detail view 2.
		if (!Globals.flags["itemAll"]) {
			GameScript.GetItem(17);
			Globals.flags["item17Get"] = true;
			ChangeImagesByFlag();
			Control.subLayouts["ItemGet"].transform.Find("item").ChangeSprite("item_get_17");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get");
			GameScript.StartEventMode("text これは何でしょう？@ kyouka_niga", "changeimagesbyflag()");
		} else {
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}

	//プラスドライバーを手に入れた時
	public static void OnClickDetail_DriverGet ()
	{
		// Same pickup pattern; item18Get swaps both driver pairs on refresh.
		if (!Globals.flags["itemAll"]) {
			GameScript.GetItem(18);
			Globals.flags["item18Get"] = true;
			ChangeImagesByFlag();
			Control.subLayouts["ItemGet"].transform.Find("item").ChangeSprite("item_get_18");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get");
			GameScript.StartEventMode("text ドライバーを見つけました♪@ kyouka_warai", "changeimagesbyflag()");
		} else {
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}

	//マッチ棒を手に入れた時
	public static void OnClickDetail_MatchGet ()
	{
		// Same pickup pattern; item20Get moves the match out of detail view 3.
		if (!Globals.flags["itemAll"]) {
			GameScript.GetItem(20);
			Globals.flags["item20Get"] = true;
			ChangeImagesByFlag();
			Control.subLayouts["ItemGet"].transform.Find("item").ChangeSprite("item_get_20");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get");
			GameScript.StartEventMode("text マッチ棒を発見しました♪@ kyouka_warai", "changeimagesbyflag()");
		} else {
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}
}
