/*
 * Runs the first room of a point-and-click puzzle. Initialize finds the room's main layout and
 * seven detail layouts, caches their children in dictionaries keyed by name, and wires each
 * clickable object to a handler. Handlers check the selected item and the flags in Globals, update
 * flags, items and counters, start scripted text through GameScript.StartEventMode, then call
 * ChangeImagesByFlag, which decides from the current flags alone which objects are moved in or
 * out. OnChangeRoom hides the detail layouts, resets the keypad and clock-panel puzzles and may
 * start the opening scene. Initialize must run before every other method, because they all read
 * the static state it fills.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// Every member is static, so the room's state lives in one shared copy that is reached without any
/// instance.
/// </summary>
public class Room1 : MonoBehaviour
{
	//**********************************************
	//宣言
	//**********************************************
	
	//detailLayout
	public static GameObject detailLayout1;
	/// <summary>
	/// The seven detail layout fields stay null until Initialize fills them from
	/// Control.subLayouts, and OnChangeRoom and ChangeImagesByFlag call SetActive or lookups on
	/// them.
	/// </summary>
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	public static GameObject detailLayout6;
	public static GameObject detailLayout7;


	/// <summary>
	/// Children of the main Room1 layout, looked up by the object names used in Initialize and
	/// ChangeImagesByFlag. Initialize replaces the empty starting dictionary, and indexing a name
	/// that is not present throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	/// <summary>
	/// GO_detail1 to GO_detail7 hold the children of detailLayout1 to detailLayout7 in the same
	/// way, one dictionary for each detail layout.
	/// </summary>
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail6 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail7 = new Dictionary<string, GameObject>();



	/// <summary>
	/// Counts keypad presses since the last reset, and R1_KeyPadClickKeypad uses it to pick the
	/// next answer slot. In both answer and panel only slots 1 to 4 are read. Slot 0 is never used,
	/// and -1 in answer marks an empty slot.
	/// </summary>
	public static int count_click;

	//通常設問用
	public static int[] answer = new int[] { 0, -1, -1, -1, -1};


	//１連番号設問用
	public static int[] panel = new int[5];

	//**********************************************
	//Initialize
	//**********************************************
	public static void Initialize ()
	{
		//ディテールレイアウト取得
		detailLayout1 = Control.subLayouts ["Room1Detail1"];
		// The dictionary indexer is used for each lookup, so a layout name that is missing throws
		// here instead of leaving the field null.
		detailLayout2 = Control.subLayouts ["Room1Detail2"];
		detailLayout3 = Control.subLayouts ["Room1Detail3"];
		detailLayout4 = Control.subLayouts ["Room1Detail4"];
		detailLayout5 = Control.subLayouts ["Room1Detail5"];
		detailLayout6 = Control.subLayouts ["Room1Detail6"];
		detailLayout7 = Control.subLayouts ["Room1Detail7"];


		// Each child dictionary is rebuilt from its layout, and every GO and GO_detail lookup
		// below needs its name to exist in the result.
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["Room1"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject (detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject (detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject (detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject (detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject (detailLayout6);
		GO_detail7 = GameObjectUtils.FindAllChildrenGameObject (detailLayout7);


		//メインレイアウト
		ClickEvent.SetOnClickEvent (GO ["hint_coin1"], () => {
			// UPCoin receives two callbacks: the first grants the coin through HintCoin1Get, the
			// second activates the TitlePop layout.
			HintPop.UPCoin (HintPop.coinGet, ()=>{
				HintCoin1Get ();
			}, () => {
				Control.subLayouts ["TitlePop"].SetActive (true);
			});
		}, UIButtonMessage.Trigger.OnClick);
	
		// This only sets the tutorial flag. ChangeImagesByFlag then moves the tutorial object out.
		ClickEvent.SetOnClickEvent (GO ["tutorial"], () => {
			OnClick_Tutorial ();
		}, UIButtonMessage.Trigger.OnClick);
	
		//振り子を取る
		ClickEvent.SetOnClickEvent (GO ["room1_pendulum"], () => {
			OnClick_PendulumGet ();
		}, UIButtonMessage.Trigger.OnClick);
	
		//スイッチをoffにする
		ClickEvent.SetOnClickEvent (GO ["room1_switch1"], () => {
			OnClick_SwitchOff ();
		}, UIButtonMessage.Trigger.OnClick);

	
		//ラックを調べる
		for (int i = 1; i <= 2; i++) {
			// The lambda does not read i, so both rack objects behave the same way: show the
			// detail-mode arrows, start an event whose script is a bare text command, and open
			// detail layout 1.
			ClickEvent.SetOnClickEvent (GO ["room1_rack" + i], () => {
				GameScript.SetDetailModeArrow ();
				GameScript.StartEventMode (new string[] {
					"text"
				});
				detailLayout1.SetActive (true);
			}, UIButtonMessage.Trigger.OnClick);
		}
	
		//1-1 カップラック
		ClickEvent.SetOnClickEvent (GO_detail1 ["room1detail1_button"], () => {
			OnClickDetail_TrophyUse ();
		}, UIButtonMessage.Trigger.OnClick);
	
		//1-2 カップラック貯金箱
		ClickEvent.SetOnClickEvent (GO_detail1 ["room1detail1_rack_hint"], () => {
			// The rack hint advances only while item 4 is selected. No LostItem call is made, so
			// item 4 stays in the inventory.
			if (Globals.selectedItem == 4) {
				GameScript.SetDetailModeArrow ();
				GameScript.StartEventMode (new string[] {
					"text 「歩・止・歩・止・止・止・歩」@ kyouka_hohoemi",
					"text …何の事かしら？@ kyouka_niga"
				});
				// Layout 1 is hidden before layout 2 is shown, so the rack view is replaced and
				// not stacked under the new one.
				detailLayout1.SetActive (false);
				detailLayout2.SetActive (true);
	
			} else {
				GameScript.StartEventMode (new string[] {
					"text 何か小さな文字が書かれてますね@ kyouka_ikari"
				});
			}
	
		}, UIButtonMessage.Trigger.OnClick);

	
		//マッチを調べる
		for (int i = 1; i <= 2; i++) {
			// Both match objects open detail layout 3. As in the rack loop, the handler does not
			// use i.
			ClickEvent.SetOnClickEvent (GO ["room1_match" + i], () => {
				GameScript.SetDetailModeArrow ();
				GameScript.StartEventMode (new string[] {
					"text"
				});
				detailLayout3.SetActive (true);
			}, UIButtonMessage.Trigger.OnClick);
		}
	
		//3-2 毎日使う量
		ClickEvent.SetOnClickEvent (GO_detail3 ["room1detail3_match42"], () => {
			// match42 is moved in only after swtichOff is set (see ChangeImagesByFlag), so this
			// route to layout 4 opens only after the switch is turned off.
			GameScript.SetDetailModeArrow ();
			GameScript.StartEventMode (new string[] {
				"text"
			});
			detailLayout3.SetActive (false);
			detailLayout4.SetActive (true);
		}, UIButtonMessage.Trigger.OnClick);
	
		//4-1　薬コーナー
		ClickEvent.SetOnClickEvent (GO_detail4 ["room1detail4_match"], () => {
			// After item5Use is set, the pad stays shown and further clicks on it do nothing.
			if (Globals.flags ["item5Use"]) {
				return;
			}
			OnClickDetail_DeskPadUse ();
		}, UIButtonMessage.Trigger.OnClick);
	
		//テーブルを調べる
		ClickEvent.SetOnClickEvent (GO ["room1_table_object1"], () => {
			// Layout 5 opens on every click, but the story scene starts only while storyEvent1 is
			// false. The flag command inside the script is what sets that flag.
			GameScript.SetDetailModeArrow ();
			detailLayout5.SetActive (true);
			if (!Globals.flags ["storyEvent1"]) {                 
				GameScript.StartEventMode (new string[] {
					"voice 8", "textbig ご主人さま、実は…@ kyouka_ikari",
					"voice 9", "textbig マッチ1年分、2500箱を契約させられてしまいました。。。@ kyouka_niga",
					"voice 10", "textbig 解約希望の場合、隣の解約ルームまで来て下さいと言われています。@ kyouka_komari",
					"voice 11", "textbig 私一人では、とてもこの部屋の謎を解けそうにないので@ kyouka_naki",
					"voice 12", "textbig よければお知恵を貸してください@ kyouka_naki",
					"flag storyEvent1 true",
					"changeimagesbyflag()"
				});
			}
		}, UIButtonMessage.Trigger.OnClick);

	
		//5-1 契約書
		ClickEvent.SetOnClickEvent (GO_detail5 ["room1detail5_keypad1"], () => {
			// The contract view advances in stages. keypad1 takes a tap, keypad2 takes the match,
			// and keypad3 leads to the keypad. ChangeImagesByFlag moves in only the object for the
			// current stage.
			OnClickDetail_KeypadTap ();
		}, UIButtonMessage.Trigger.OnClick);
	
		//5-2 　マッチ用紙
		ClickEvent.SetOnClickEvent (GO_detail5 ["room1detail5_keypad2"], () => {
			OnClickDetail_MatchUse ();
		}, UIButtonMessage.Trigger.OnClick);
	
		//5-3　マッチ箱
		ClickEvent.SetOnClickEvent (GO_detail5 ["room1detail5_match_box"], () => {
			OnClickDetail_MatchFireGet ();
		}, UIButtonMessage.Trigger.OnClick);
	
		//時計を調べる
		for (int i = 1; i <= 2; i++) {
			// Both clock objects open detail layout 6. The handler does not use i.
			ClickEvent.SetOnClickEvent (GO ["room1_clock" + i], () => {
				GameScript.SetDetailModeArrow ();
				GameScript.StartEventMode (new string[] {
					"text"
				});
				detailLayout6.SetActive (true);
			}, UIButtonMessage.Trigger.OnClick);
		}

		//6-4時計のパネルをクリック
		for (int i = 1; i <= 4; i++) {
			// i_copy is needed because a C# for-loop variable is shared by every closure created
			// in the loop. If i were captured directly, all four panels would receive 5, the value
			// i has when the loop ends.
			int i_copy = i;
			ClickEvent.SetOnClickEvent (GO_detail6 ["number" + i_copy], () => {
				// Panel clicks are ignored once either accepted combination has been judged, so
				// the solved digits stay fixed.
				if (Globals.flags ["R1_PanelQuestClear_ver1"] == false && Globals.flags ["R1_PanelQuestClear_ver2"] == false) {
					R1_PanelQuestClickPanel (i_copy);

				}
			}, UIButtonMessage.Trigger.OnClick);
		}

		//6-5　時計のOK
		ClickEvent.SetOnClickEvent (GO_detail6 ["room1detail6_button_ok"], () => {
			// The OK button uses the same guard, so a solved clock cannot be judged a second time.
			if (Globals.flags ["R1_PanelQuestClear_ver1"] == false && Globals.flags ["R1_PanelQuestClear_ver2"] == false) {
				R1_PanelQuestClearJudge ();
			}
		}, UIButtonMessage.Trigger.OnClick);


		//6-1　文字盤
		ClickEvent.SetOnClickEvent (GO_detail6 ["room1detail6_clock_dial_s1"], () => {
			// The small dial is where item 14 is used. OnClickDetail_MoonUse checks the selected
			// item.
			OnClickDetail_MoonUse ();
		}, UIButtonMessage.Trigger.OnClick);

		//5-4 暗証番号入力へ
		ClickEvent.SetOnClickEvent (GO_detail5 ["room1detail5_keypad3"], () => {
			// Layout 5 is hidden before layout 7 opens, so the keypad view replaces the contract
			// view.
			GameScript.SetDetailModeArrow ();
			GameScript.StartEventMode (new string[] {
				"text"
			});
			detailLayout5.SetActive (false);
			detailLayout7.SetActive (true);
		}, UIButtonMessage.Trigger.OnClick);

	
		//７暗証解除ボタン
		for (int i = 0; i <= 9; i++) {
			// The same capture rule as the panel loop applies here. Without i_copy, every one of
			// the ten buttons would enter 10.
			int i_copy = i;
			ClickEvent.SetOnClickEvent (GO_detail7 ["button" + i_copy], () => {
				// The handler checks R1_KeyPadQuestClear, and R1_KeyPadClickKeypad checks it again
				// and shows a text when it is set. That text is only reached if the method is
				// called from elsewhere.
				if (Globals.flags ["R1_KeyPadQuestClear"] == false) {
					R1_KeyPadClickKeypad (i_copy);
				}
			}, UIButtonMessage.Trigger.OnClick);
		}

		//答えるボタン
		ClickEvent.SetOnClickEvent (GO_detail7 ["button_judge"], () => {
			if (Globals.flags ["R1_KeyPadQuestClear"] == false) {
				R1_KeyPadClearJudge ();
			}
		}, UIButtonMessage.Trigger.OnClick);

		//リセットボタン
		ClickEvent.SetOnClickEvent (GO_detail7 ["button_reset"], () => {
			// Reset runs the same routine as a wrong answer and clears all four slots.
			if (Globals.flags ["R1_KeyPadQuestClear"] == false) {
				R1_KeyPadSetImage ();
			}
		}, UIButtonMessage.Trigger.OnClick);





		//**********************************************
		//ヒント
		//**********************************************
	
		//主人公
		ClickEvent.SetOnClickEvent (GO ["room1_chair_left"], () => {
			// Plays two lines of dialogue and changes no state.
			GameScript.StartEventMode (new string[] {
				"text しかし、凄い部屋ですね…とても貧しいようには見えません@ kyouka_ikari",
				"text 凍えていた姿に騙されました@ kyouka_niga"
			});
		}, UIButtonMessage.Trigger.OnClick);
	
		//少女
		ClickEvent.SetOnClickEvent (GO ["room1_chair_right"], () => {
			// Plays the same two lines as the left chair.
			GameScript.StartEventMode (new string[] {
				"text しかし、凄い部屋ですね…とても貧しいようには見えません@ kyouka_ikari",
				"text 凍えていた姿に騙されました@ kyouka_niga"
			});
		}, UIButtonMessage.Trigger.OnClick);
	
	
		//1-1　トロフィー
		ClickEvent.SetOnClickEvent (GO_detail1 ["room1detail1_trophy"], () => {
			// Only shows a line. The trophy is moved in once item2Use is set.
			GameScript.StartEventMode (new string[] {
				"text MVPって書いてありますが、何のトロフィーなんだろう？@ kyouka_hohoemi"
			});
		}, UIButtonMessage.Trigger.OnClick);
	
		//1-2　本
		ClickEvent.SetOnClickEvent (GO_detail1 ["room1detail1_book"], () => {
			GameScript.StartEventMode (new string[] {
				"text お金の本ばかりです@ kyouka_niga"
			});
		}, UIButtonMessage.Trigger.OnClick);
	
		//3-1　日用品
		ClickEvent.SetOnClickEvent (GO_detail3 ["room1detail3_match11"], () => {
			// match11, match21, match31 and match41 all play the same two lines. They are shown
			// only before swtichOff is set.
			GameScript.StartEventMode (new string[] {
				"text マッチの形をした照明です@ kyouka_warai",  
				"text おしゃれ…ではないですね@ kyouka_niga"
			});
		}, UIButtonMessage.Trigger.OnClick);
	
		//１年
		ClickEvent.SetOnClickEvent (GO_detail3 ["room1detail3_match21"], () => {
			GameScript.StartEventMode (new string[] {
				"text マッチの形をした照明です@ kyouka_warai",  
				"text おしゃれ…ではないですね@ kyouka_niga"
			});
		}, UIButtonMessage.Trigger.OnClick);
	
		//2500箱
		ClickEvent.SetOnClickEvent (GO_detail3 ["room1detail3_match31"], () => {
			GameScript.StartEventMode (new string[] {
				"text マッチの形をした照明です@ kyouka_warai",  
				"text おしゃれ…ではないですね@ kyouka_niga"
			});
		}, UIButtonMessage.Trigger.OnClick);
	
		//毎日使う量
		ClickEvent.SetOnClickEvent (GO_detail3 ["room1detail3_match41"], () => {
			GameScript.StartEventMode (new string[] {
				"text マッチの形をした照明です@ kyouka_warai",  
				"text おしゃれ…ではないですね@ kyouka_niga"
			});
		}, UIButtonMessage.Trigger.OnClick);
	

	

		// match12, match22 and match32 are the objects shown after the switch, and they share one
		// line. match42 opens layout 4 instead.
		ClickEvent.SetOnClickEvent (GO_detail3 ["room1detail3_match12"], () => {
			GameScript.StartEventMode (new string[] {
				"text これは何でしょう？@ kyouka_ikari"
			});
		}, UIButtonMessage.Trigger.OnClick);
	
		ClickEvent.SetOnClickEvent (GO_detail3 ["room1detail3_match22"], () => {
			GameScript.StartEventMode (new string[] {
				"text これは何でしょう？@ kyouka_ikari"
			});
		}, UIButtonMessage.Trigger.OnClick);
	
		ClickEvent.SetOnClickEvent (GO_detail3 ["room1detail3_match32"], () => {
			GameScript.StartEventMode (new string[] {
				"text これは何でしょう？@ kyouka_ikari"
			});
		}, UIButtonMessage.Trigger.OnClick);

		//5-1　契約書
		ClickEvent.SetOnClickEvent (GO_detail5 ["room1detail5_paper"], () => {
			// Shows text only. The contract stages are advanced by the keypad objects.
			GameScript.StartEventMode (new string[] {
				"text 契約書が勝手に書かれてます！@ kyouka_odoroki",
				"text 何とか解約してもらわないと…@ kyouka_naki"
		});
		}, UIButtonMessage.Trigger.OnClick);

		//6-1　月
		ClickEvent.SetOnClickEvent (GO_detail6 ["room1detail6_clock_dial_l1"], () => {
			// After the moon is used the click returns silently. Before that it repeats the
			// broken-clock line that OnClickDetail_MoonUse also shows for a wrong item.
			if(Globals.flags["item14Use"] == true){
				return;
			}
			GameScript.StartEventMode (new string[] {
				"text 時計は壊れているようです@ kyouka_komari"
			});
		}, UIButtonMessage.Trigger.OnClick);

	}

	//**********************************************
	//OnChangeRoom
	//**********************************************
	public static void OnChangeRoom ()
	{
		// All seven detail layouts are hidden, so every entry starts at the main view.
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		detailLayout3.SetActive (false);
		detailLayout4.SetActive (false);
		detailLayout5.SetActive (false);
		detailLayout6.SetActive (false);
		detailLayout7.SetActive (false);
		// Keypad entry is cleared on every room change, so a partly entered code is lost when the
		// player leaves.
		R1_KeyPadSetImage ();
		// Unsolved clock panels go back to zeros. After a solve they are set back to the accepted
		// combination.
		R1_PanelQuestResetPanel ();
		GameScript.SetRoomRightOnlyModeArrow ();
		// Images are recomputed from the flags, so the room reflects any state that changed while
		// the player was away.
		ChangeImagesByFlag ();
		//チュートリアル
		Globals.flags ["GameStarted"] = true;
		// The opening scene plays only once. The script sets firstEvent as soon as the match is
		// given, so a game quit before that plays it again on the next entry. An entry while a
		// text still waits queues nothing, so a room left during the scene does not queue it twice.
		if (!Globals.flags ["firstEvent"] && !GameScript.eventPause) {
			GameScript.StartEventMode (new string[] {
				"voice 1",  "textbig ご主人さま@ kyouka_hohoemi",
				"voice 2",  "textbig マッチを売る、凍える少女についてきたら@ kyouka_hohoemi",
				"voice 3",  "textbig ものすごい豪邸でした@ kyouka_niga",
				"voice 4",  "textbig 凍える少女に、温かいスープをご馳走しようと思ったのですが@ kyouka_komari",
				"voice 5",  "textbig ロイヤルロピンハーゲンの食器じゃないと、@ kyouka_komari",
				"voice 6",  "textbig スープは飲めないと言われました。@ kyouka_komari",
				"voice 7",  "textbig 困りました…@ kyouka_niga",
				"se item_get",
				"itemgetwindow 1",
				"itemget 1",
				"flag item1Get true",
				"flag firstEvent true",
				"text 先ほど少女から貰ったマッチです@ kyouka_warai",
				"changeimagesbyflag()"
			});
						
		} 

	}

	//**********************************************
	//Loop
	//**********************************************
	private void Loop ()
	{
	}

	//**********************************************
	//ChangeImagesByFlag
	//**********************************************
	public static void ChangeImagesByFlag ()
	{
		//始める
		if (!Globals.flags ["firstEvent"]) {
			// The tutorial object stays out until the opening scene sets firstEvent. It is then
			// shown until OnClick_Tutorial sets tutorial.
			GameScript.ObjectMoveOut (GO ["tutorial"]);


		} else {
			if (!Globals.flags ["tutorial"]) {
				GameScript.ObjectMoveIn (GO ["tutorial"]);
			} else {
				GameScript.ObjectMoveOut (GO ["tutorial"]);
			}
		}
		// The hint coin is placed, not moved: local position (0, 25, 0) while it has not been
		// collected, and (1500, 0, 0) once HintCoin1Get has set hintCoin1Get.
		if (Globals.coinFlags ["hintCoin1Get"] == false) {
			GO ["hint_coin1"].transform.localPosition = new Vector3 (0, 25, 0);
		} else {
			GO ["hint_coin1"].transform.localPosition = new Vector3 (1500, 0, 0);
		}

		

		//
		//部屋
		//

		//置物２＋１
		if (!Globals.flags ["item2Use"]) {
			// Each pair below keeps one object in and the other out, chosen by a single flag, so
			// running this method again with unchanged flags gives the same layout.
			GameScript.ObjectMoveIn (GO ["room1_rack1"]);
			GameScript.ObjectMoveOut (GO ["room1_rack2"]);
		} else {
			GameScript.ObjectMoveOut (GO ["room1_rack1"]);
			GameScript.ObjectMoveIn (GO ["room1_rack2"]);
		}
	
		//マッチ＋スイッチ
		//スイッチに反応
		if (!Globals.flags ["swtichOff"]) {
			// The swtichOff flag swaps the two switch objects and the two match objects together.
			// The same key is set in OnClick_SwitchOff and read again in the shelf section below.
			GameScript.ObjectMoveIn (GO ["room1_switch1"]);
			GameScript.ObjectMoveOut (GO ["room1_switch2"]);
			GameScript.ObjectMoveIn (GO ["room1_match1"]);
			GameScript.ObjectMoveOut (GO ["room1_match2"]);
	
		} else {
			GameScript.ObjectMoveOut (GO ["room1_switch1"]);
			GameScript.ObjectMoveIn (GO ["room1_switch2"]);
			GameScript.ObjectMoveOut (GO ["room1_match1"]);
			GameScript.ObjectMoveIn (GO ["room1_match2"]);
	
		}
	
		//柱時計＋時計
		//月に反応
		//文字盤が見えるように、6-1に反応
		if (!Globals.flags ["item14Use"]) {//月入手前
			// Before the moon is used, only clock1 is in. After it is used, clock1 goes out and
			// one of clock2 to clock4 comes in: clock2 if no combination has been accepted, clock3
			// for ver1, clock4 for ver2.
			GameScript.ObjectMoveIn (GO ["room1_clock1"]);
			GameScript.ObjectMoveOut (GO ["room1_clock2"]);
			GameScript.ObjectMoveOut (GO ["room1_clock3"]);
			GameScript.ObjectMoveOut (GO ["room1_clock4"]);

		} else {//月入手後
			GameScript.ObjectMoveOut (GO ["room1_clock1"]);
			// If both flags are true, none of these branches runs and clock2 to clock4 keep their
			// previous placement.
			if (!Globals.flags ["R1_PanelQuestClear_ver1"] && !Globals.flags ["R1_PanelQuestClear_ver2"]) {
				GameScript.ObjectMoveIn (GO ["room1_clock2"]);
				GameScript.ObjectMoveOut (GO ["room1_clock3"]);	
				GameScript.ObjectMoveOut (GO ["room1_clock4"]);	

			}  else if (Globals.flags ["R1_PanelQuestClear_ver1"] && !Globals.flags ["R1_PanelQuestClear_ver2"]) {
				GameScript.ObjectMoveOut (GO ["room1_clock2"]);
				GameScript.ObjectMoveIn (GO ["room1_clock3"]);	
				GameScript.ObjectMoveOut (GO ["room1_clock4"]);	

			}  else if (!Globals.flags ["R1_PanelQuestClear_ver1"] && Globals.flags ["R1_PanelQuestClear_ver2"]){
				GameScript.ObjectMoveOut (GO ["room1_clock2"]);
				GameScript.ObjectMoveOut (GO ["room1_clock3"]);	
				GameScript.ObjectMoveIn (GO ["room1_clock4"]);	

			}

		}
	
	
		//
		//ラック
		//
	
		//入手前
		if (!Globals.flags ["item3Get"]) {
			// The pendulum leaves the main view once item3Get is set by OnClick_PendulumGet.
			GameScript.ObjectMoveIn (GO ["room1_pendulum"]);
		} else {
			GameScript.ObjectMoveOut (GO ["room1_pendulum"]);
		}
	
		//1-1　カップラック
		//入手前
		if (!Globals.flags ["item2Use"]) {
			// The button and the trophy swap on item2Use, the same flag that swaps the two rack
			// objects in the main view.
			GameScript.ObjectMoveIn (GO_detail1 ["room1detail1_button"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room1detail1_trophy"]);
		} else {
			GameScript.ObjectMoveOut (GO_detail1 ["room1detail1_button"]);
			GameScript.ObjectMoveIn (GO_detail1 ["room1detail1_trophy"]);
		}
	
		//
		//棚
		//
	
		//3-1
		//入手前
		if (!Globals.flags ["swtichOff"]) {
			// The shelf detail follows the main-view switch: objects ending in 1 are in before
			// swtichOff is set, and objects ending in 2 are in after.
			GameScript.ObjectMoveIn (GO_detail3 ["room1detail3_match11"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room1detail3_match21"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room1detail3_match31"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room1detail3_match41"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room1detail3_match12"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room1detail3_match22"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room1detail3_match32"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room1detail3_match42"]);

		} else {
			GameScript.ObjectMoveOut (GO_detail3 ["room1detail3_match11"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room1detail3_match21"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room1detail3_match31"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room1detail3_match41"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room1detail3_match12"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room1detail3_match22"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room1detail3_match32"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room1detail3_match42"]);
		}

	
		//pad
		//入手前
		if (Globals.flags ["item5Use"] == false) {
			// Unlike most pairs here, the desk pad is moved in only after the flag is set, that
			// is, after item 5 has been used.
			GameScript.ObjectMoveOut (GO_detail4 ["room1detail4_desk_pad"]);
		} else {
			GameScript.ObjectMoveIn (GO_detail4 ["room1detail4_desk_pad"]);
		}
	
	
		//5-1　契約書
		//入手前
		if (!Globals.flags ["keypadTap"]) {
			// One of keypad1 to keypad4 is moved in, chosen by the first stage not yet passed:
			// keypadTap, then item1Use, then R1_KeyPadQuestClear. For example, tapped and match
			// used but code unsolved gives keypad3.
			GameScript.ObjectMoveIn (GO_detail5 ["room1detail5_keypad1"]);
			GameScript.ObjectMoveOut (GO_detail5 ["room1detail5_keypad2"]);
			GameScript.ObjectMoveOut (GO_detail5 ["room1detail5_keypad3"]);
			GameScript.ObjectMoveOut (GO_detail5 ["room1detail5_keypad4"]);

		} else {
			GameScript.ObjectMoveOut (GO_detail5 ["room1detail5_keypad1"]);
			if (!Globals.flags ["item1Use"]) {
				GameScript.ObjectMoveIn (GO_detail5 ["room1detail5_keypad2"]);
				GameScript.ObjectMoveOut (GO_detail5 ["room1detail5_keypad3"]);
				GameScript.ObjectMoveOut (GO_detail5 ["room1detail5_keypad4"]);
			} else {
				GameScript.ObjectMoveOut (GO_detail5 ["room1detail5_keypad2"]);
				if (Globals.flags ["R1_KeyPadQuestClear"] == false) {
					GameScript.ObjectMoveIn (GO_detail5 ["room1detail5_keypad3"]);
					GameScript.ObjectMoveOut (GO_detail5 ["room1detail5_keypad4"]);
				} else {
					GameScript.ObjectMoveOut (GO_detail5 ["room1detail5_keypad3"]);
					GameScript.ObjectMoveIn (GO_detail5 ["room1detail5_keypad4"]);
				}
				
			}
			
		
		}
	
		
		//
		//時計
		//

		//6-4　時計のパネル
		//入手前
		if (Globals.flags ["item14Use"] == false) {
			// Until the moon is used, the four number panels and the quiz and answer dials are out
			// and only dial s1 is in.
			GameScript.ObjectMoveOut (GO_detail6 ["number1"]);
			GameScript.ObjectMoveOut (GO_detail6 ["number2"]);
			GameScript.ObjectMoveOut (GO_detail6 ["number3"]);
			GameScript.ObjectMoveOut (GO_detail6 ["number4"]);
			GameScript.ObjectMoveIn (GO_detail6 ["room1detail6_clock_dial_s1"]);//6-1
			GameScript.ObjectMoveOut (GO_detail6 ["room1detail6_clock_dial_s2"]);//6-2クイズ
			GameScript.ObjectMoveOut (GO_detail6 ["room1detail6_clock_dial_s3"]);//6-3答え
		} else {//入手後
			// After the moon is used, the panels are placed at fixed local positions in one row at
			// y -177 instead of going through ObjectMoveIn.
			GO_detail6 ["number1"].transform.localPosition = new Vector3 (-200, -177, 0);
			GO_detail6 ["number2"].transform.localPosition = new Vector3 (-66, -177, 0);
			GO_detail6 ["number3"].transform.localPosition = new Vector3 (87, -177, 0);
			GO_detail6 ["number4"].transform.localPosition = new Vector3 (221, -177, 0);
			GameScript.ObjectMoveOut (GO_detail6 ["room1detail6_clock_dial_s1"]);//6-1
			// The quiz dial s2 shows while neither combination has been accepted. The answer dial
			// s3 shows once either has.
			if (Globals.flags ["R1_PanelQuestClear_ver1"] == false && Globals.flags ["R1_PanelQuestClear_ver2"] == false) {
				GameScript.ObjectMoveIn (GO_detail6 ["room1detail6_clock_dial_s2"]);//6-2クイズ
				GameScript.ObjectMoveOut (GO_detail6 ["room1detail6_clock_dial_s3"]);//6-3答え
			} else {
				GameScript.ObjectMoveOut (GO_detail6 ["room1detail6_clock_dial_s2"]);//6-2クイズ
				GameScript.ObjectMoveIn (GO_detail6 ["room1detail6_clock_dial_s3"]);//6-3答え
			}
		}


	}

	//**********************************************
	//HintCoin
	//**********************************************
	public static void HintCoin1Get ()
	{
		// The flag is set before ChangeImagesByFlag runs, so the coin moves to x 1500 in the same
		// call. The hintCoin counter is incremented with no upper limit.
		Globals.coinFlags ["hintCoin1Get"] = true;
		Globals.coinCount ["hintCoin"]++;
	
		Sound.PlaySE ("Sound/hintcoin", 1, 1);
		GameScript.StartEventMode (new string[] { "textonly ヒントコインを入手しました@" });
		ChangeImagesByFlag ();
	}


	//**********************************************
	//OnClick_Tutorial
	//**********************************************
	public static void OnClick_Tutorial ()
	{
		// Only sets the flag. ChangeImagesByFlag then moves the tutorial object out because
		// firstEvent is already set.
		Globals.flags ["tutorial"] = true;  
		ChangeImagesByFlag ();
	}
	


	//***************************************
	//１-１ボタンにアイテム2を使う
	//***************************************
	public static void OnClickDetail_TrophyUse ()
	{
		// Only item 2 works on the button. It is removed, item2Use is set, and the lightOn counter
		// goes up (a keypad solve raises it too). The images refresh before the text starts.
		if (Globals.selectedItem == 2) {
			GameScript.LostItem (2);
			Globals.flags ["item2Use"] = true;
			Globals.count ["lightOn"]++;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/lamp",1,1);
			GameScript.StartEventMode (new string[] {
				"text よいしょっと@ kyouka_ikari"
			});
			// Sends an analytics event labelled 1. The other solves in this room send labels 4, 6
			// and 15.
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "1");
			
		} else {
			GameScript.StartEventMode (new string[] {
				"text 困りました…硬くて押せません@ kyouka_naki"
			});
		}
	
	}

	//***************************************
	//振り子を取る
	//***************************************
	public static void OnClick_PendulumGet ()
	{
		// The itemAll check comes first, so with a full inventory the pendulum stays in place and
		// item3Get stays unset.
		if (!Globals.flags ["itemAll"]) {
			GameScript.GetItem (3);
			Globals.flags ["item3Get"] = true;
			ChangeImagesByFlag ();
			// The ItemGet layout's child named item gets sprite item_get_3 before the layout is
			// activated, so the window opens already showing the pendulum.
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_3");
			Control.subLayouts ["ItemGet"].SetActive (true);
			Sound.PlaySE ("Sound/item_get",1,1);
			GameScript.StartEventMode (new string[] {
				"text 振り子が取れちゃいました！@ kyouka_odoroki",
				"changeimagesbyflag()"
			});
		} else {
			GameScript.StartEventMode (new string[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
		}
	}

	//***************************************
	//スイッチをoffにする
	//***************************************
	public static void OnClick_SwitchOff ()
	{
		// There is no item check or guard, so any click turns the switch off and plays the sound.
		Globals.flags ["swtichOff"] = true;
		ChangeImagesByFlag ();
		Sound.PlaySE ("Sound/switch2",1,1);
	}

	//***************************************
	//6-1文字盤に月を使う→フラグを立て進む
	//***************************************
	public static void OnClickDetail_MoonUse ()
	{

		// Only item 14 works on the dial. It is removed and item14Use is set, which
		// ChangeImagesByFlag uses to bring in the number panels and the quiz dial.
		if (Globals.selectedItem == 14) {
			GameScript.LostItem (14);
			Globals.flags ["item14Use"] = true;
			
			ChangeImagesByFlag ();
			GameScript.StartEventMode (new string[] {
				"text ここの部品だったんですね@ kyouka_warai"
			});

		} else {
			GameScript.StartEventMode (new string[] {
				"text 時計は壊れているようです@ kyouka_komari"
			});
		}
	}

	//***************************************
	//４-１にアイテム5を使う→フラグを立て進む
	//***************************************
	public static void OnClickDetail_DeskPadUse ()
	{
		
			// No LostItem call is made here, so item 5 stays in the inventory after item5Use is
			// set.
			if (Globals.selectedItem == 5) {
				Globals.flags ["item5Use"] = true;
				ChangeImagesByFlag ();
				Sound.PlaySE ("Sound/monooto",1,1);
				GameScript.StartEventMode (new string[] {
					"text 何かの暗号でしょうか？@ kyouka_komari"
				});
			
			} else {
				GameScript.StartEventMode (new string[] {
					"text これは何でしょう？@ kyouka_ikari"
				});
			}
			
	}

	//***************************************
	//5-1タップして進む
	//***************************************
	public static void OnClickDetail_KeypadTap ()
	{
		// Any tap moves the contract from the keypad1 stage to the keypad2 stage.
		Globals.flags ["keypadTap"] = true;
		ChangeImagesByFlag ();
		Sound.PlaySE ("Sound/monooto",1,1);
	}

	//***************************************
	//5-2にマッチを使う
	//***************************************
	public static void OnClickDetail_MatchUse ()
	{
		
		// Item 1 is removed and item1Use is set, which moves the contract to the keypad3 stage.
		// Any other selection only shows a line.
		if (Globals.selectedItem == 1) {
			GameScript.LostItem (1);
			Globals.flags ["item1Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/machine",1,1);
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "4");
			
		} else {
			GameScript.StartEventMode (new string[] {
				"text 小さな穴が空いてますね@ kyouka_hohoemi"
			});
		}
		
	}
	
	//***************************************
	//5-3マッチ箱→火を獲得
	//***************************************
	public static void OnClickDetail_MatchFireGet ()
	{
		// There are three cases by selected item. Item 20 is exchanged for item 21 when the
		// inventory has room. Item 1 plays a failed-lighting scene. Anything else shows a plain
		// line.
		if (Globals.selectedItem == 20) {
			// The inventory check comes before LostItem(20), so a full inventory leaves item 20 in
			// hand. Item 21 and the flags are given at once, so a game quit while a text still
			// waits keeps them; the event script only shows them.
			if (!Globals.flags ["itemAll"]) {
				
				
				
				GameScript.LostItem (20);
				Globals.flags ["item20Use"] = true;
				GameScript.GetItem (21);
				Globals.flags ["item21Get"] = true;
				GameScript.StartEventMode (new string[] {
					"changeimagesbyflag()",
				
					"se fire_set",
					"itemgetwindow 21",
					"text 火が着きました！@ kyouka_warai",
					"changeimagesbyflag()",
				});
			} else {
				GameScript.StartEventMode (new string[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
			}

		}  else if (Globals.selectedItem == 1) {//マッチを使って火をつける
			// Selecting item 1 here changes no state, and the match stays in the inventory.
			GameScript.StartEventMode (new string[] {
				"se fire_set",
				"text マッチに火をつけましょう♪@ kyouka_warai",
				"text …\u3000…\u3000…@ kyouka_komari",
				"se horror",
				"text このマッチしけってます！不良品です！！@ kyouka_ikari"
			});
		}  else {
			GameScript.StartEventMode (new string[] {
				"text マッチ箱です@ kyouka_hohoemi"
			});
		}
	}




	//***************************
	//数字画像リセット
	//***************************
	public static void R1_KeyPadSetImage ()
	{
		// Sets slots 1 to 4 back to -1 and shows the question-mark sprite in each. count_click is
		// zeroed on every pass, so it ends at zero and the next press fills slot 1.
		for (int i = 1; i <= 4; i++) {
			count_click = 0;
			answer [i] = -1;
			ImageUtils.ChangeSprite (GO_detail7 ["answer" + i], "number_hatena");

		}
	}
	//***************************
	//キーパッドボタンクリック
	//***************************
	public static void R1_KeyPadClickKeypad (int keypadNumber)
	{
		// The slot is found by matching count_click against 1 to 4. On the third press count_click
		// is 3, so answer[3] receives the digit and answer3 shows, for example, number7. From the
		// fifth press on no j matches, so extra presses are ignored until a reset.
		if (Globals.flags ["R1_KeyPadQuestClear"] == false) {
			count_click++;
			for (int j = 1; j <= 4; j++) {
				
				
				
				if (count_click == j) {
					answer [count_click] = keypadNumber;
					ImageUtils.ChangeSprite (GO_detail7 ["answer" + j], "number" + keypadNumber);
				}
			}
		} else {
			GameScript.StartEventMode (new string[] {
				"text ？？？反応してくれません…@ kyouka_komari",
			});
		}
	}
	
	//***************************
	//キーパッドクリアジャッジ
	//***************************
	public static void R1_KeyPadClearJudge ()
	{
		// Accepts only 7, 5, 1, 2 in slots 1 to 4. A slot still at -1 never matches, so entering
		// fewer than four digits always fails.
		if (answer [1] == 7 && answer [2] == 5 && answer [3] == 1 && answer [4] == 2) {
			Globals.flags ["R1_KeyPadQuestClear"] = true;
			Globals.count ["lightOn"]++;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/lamp",1,1);
			GameScript.StartEventMode (new string[] {
				"text 正解みたいですね♪@ kyouka_warai"
			});
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "6");
		} else {
			// A wrong or incomplete code clears the entry immediately.
			R1_KeyPadSetImage ();
		}
	}

	//***************************
	//１連番設問：画像リセット
	//***************************
	public static void R1_PanelQuestResetPanel ()
	{
		// While unsolved, all four digits go to 0. After a solve they are set to the accepted
		// combination, 0,3,4,5 for ver1 or 1,5,4,5 for ver2, so the clock keeps showing it. If
		// both flags are true, nothing changes.
		if (Globals.flags ["R1_PanelQuestClear_ver1"] == false && Globals.flags ["R1_PanelQuestClear_ver2"] == false) {
			panel [1] = 0;
			panel [2] = 0;
			panel [3] = 0;
			panel [4] = 0;
			R1_PanelQuestSetPanelImage ();

		}  else if (Globals.flags ["R1_PanelQuestClear_ver1"] == true && Globals.flags ["R1_PanelQuestClear_ver2"] == false) {
			panel [1] = 0;
			panel [2] = 3;
			panel [3] = 4;
			panel [4] = 5;
			R1_PanelQuestSetPanelImage ();
		}  else if (Globals.flags ["R1_PanelQuestClear_ver1"] == false && Globals.flags ["R1_PanelQuestClear_ver2"] == true) {
			panel [1] = 1;
			panel [2] = 5;
			panel [3] = 4;
			panel [4] = 5;
			R1_PanelQuestSetPanelImage ();
		}
	}
	//***************************
	//クリックしたパネルの値を変える
	//***************************
	public static void R1_PanelQuestClickPanel (int panelNumber)
	{
		// This method is guarded by the R1_PanelQuestClear flag, which is a different key from the
		// _ver1 and _ver2 flags checked by the click handlers.
		if (Globals.flags ["R1_PanelQuestClear"] == false) {
			// Digits cycle from 0 to 9. A click on 9 gives 10, which wraps to 0.
			panel [panelNumber]++;
			if (panel [panelNumber] > 9) {
				panel [panelNumber] = 0;
			}
			R1_PanelQuestSetPanelImage ();
		}else{
			return;
		}
	}

	//***************************
	//值に合わせて画像を変する
	//***************************
	public static void R1_PanelQuestSetPanelImage ()
	{
		// Sprite names are built from the digit: for example, panel[2] = 3 gives
		// room1detail6_number3.
		ImageUtils.ChangeSprite (GO_detail6 ["number1"], "room1detail6_number" + panel [1]);
		ImageUtils.ChangeSprite (GO_detail6 ["number2"], "room1detail6_number" + panel [2]);
		ImageUtils.ChangeSprite (GO_detail6 ["number3"], "room1detail6_number" + panel [3]);
		ImageUtils.ChangeSprite (GO_detail6 ["number4"], "room1detail6_number" + panel [4]);
	}
	
	//***************************
	//6-3 クリアジャッジ
	//***************************
	public static void R1_PanelQuestClearJudge ()
	{
		// Two combinations are accepted. Each sets its own flag and leads to a different clock
		// image (clock3 or clock4), with the same sound, text and analytics label 15.
		if (panel [1] == 0 && panel [2] == 3 && panel [3] == 4 && panel [4] == 5) {
			Globals.flags ["R1_PanelQuestClear_ver1"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/slide_door",1,1);
			GameScript.StartEventMode (new string[] {
				"text 何の音ですか！？@ kyouka_odoroki"
			});
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "15");
			
		} else if (panel [1] == 1 && panel [2] == 5 && panel [3] == 4 && panel [4] == 5) {
			// The ver1 branch is tested first, so a combination can only set ver2 here if it fails
			// the ver1 test.
			Globals.flags ["R1_PanelQuestClear_ver2"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/slide_door",1,1);
			GameScript.StartEventMode (new string[] {
				"text 何の音ですか！？@ kyouka_odoroki"
			});
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "15");
		}else{
			// A wrong combination resets the panels. Neither flag is set yet at this point, so all
			// four digits return to 0.
			R1_PanelQuestResetPanel ();
		}
	}


	
}
