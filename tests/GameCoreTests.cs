using System;
using Xunit;
using com.dornetro.unityLibraries.LS;

public class GameCoreTests
{
	/// <summary>
	/// Seven text-window taps reach the last line of the opening, which shows the match text, the
	/// smiling mini face and the item_get_1 window, with the match (item 1) already in the first
	/// bag slot.
	/// </summary>
	[Fact]
	public void Room1sOpeningEndsWithFirstEventEvenWhenItemGetIsClosedBeforeTheLastTap ()
	{
		Play play = new Play ();
		play.Tap ("Title/title_start");
		for (int i = 0; i < 7; i++) {
			play.Tap ("Game/text_window");
		}

		Assert.Equal ("先ほど少女から貰ったマッチです", GameScript.textArea.text);
		Assert.Equal ("mini_kyouka_warai", play.Sprite ("Game/MiniCharacter/MiniFace"));
		Assert.True (play.OnScreen ("Game/MiniCharacter"));
		Assert.False (play.OnScreen ("Game/BigCharacter"));
		Assert.False (play.OnScreen ("Game/BigCharacter/text_area_big2"));
		Assert.False (play.OnScreen ("Game/BigOther/text_area_big1"));
		Assert.Equal ("item_get_1", play.Sprite ("ItemGet/item"));
		Assert.Equal (1, Globals.itemBag [0]);
		Assert.Contains ("[sound] Sound/Item_Get", play.printed.ToString ());

		// ItemGet is closed while a line still waits; the tutorial must stay hidden until the
		// final text tap ends the event.
		play.Tap ("ItemGet/item_get_batsu");
		Assert.False (play.OnScreen ("Room1/tutorial"));
		play.Tap ("Game/text_window");

		Assert.True (Globals.flags ["firstEvent"]);
		Assert.False (GameScript.eventPause);
		Assert.True (play.OnScreen ("Room1/tutorial"));
	}

	/// <summary>
	/// First half: leaving Room1 and coming back in the middle of the opening, then finishing it,
	/// must leave exactly one match and not a second copy.
	/// </summary>
	[Fact]
	public void Room1sOpeningGivesOneMatchWhenRoom1IsLeftOrTheGameQuitDuringIt ()
	{
		Play play = new Play ();
		play.Tap ("Title/title_start");
		play.Tap ("Game/arrow_right");
		play.Tap ("Game/arrow_left");
		play.TapThrough ();
		play.Tap ("ItemGet/item_get_batsu");
		play.TapThrough ();
		Assert.Equal (new int[] { 1, 0, 0, 0, 0, 0 }, Globals.itemBag);

		// Second half: quit after closing ItemGet but before the last text tap, then Continue and
		// finish; the bag must again hold a single match.
		play = new Play ();
		play.Tap ("Title/title_start");
		for (int i = 0; i < 7; i++) {
			play.Tap ("Game/text_window");
		}
		play.Tap ("ItemGet/item_get_batsu");
		play.session.Quit ();

		play = new Play ();
		play.Tap ("Title/title_continue");
		play.TapThrough ();
		Assert.Equal (new int[] { 1, 0, 0, 0, 0, 0 }, Globals.itemBag);
	}

	[Fact]
	public void EventLinesSplitOnSpacesAndTabsAndRunEachCommand ()
	{
		Play play = Play.NewGame ();

		// The first line puts a space and a tab between its words, so words must split on both.
		// The textonly line keeps the full-width space U+3000 inside its text and drops the
		// trailing @.
		GameScript.StartEventMode ("flag \tstoryEvent4 true", "se doOpen", "bgm game_3_r", "itemget 5", "itemlost 1",
			"objectmoveout room1_pendulum", "blackout()", "textonly\t\t…\u3000…@", "textbig 声だけ@");

		Assert.True (Globals.flags ["storyEvent4"]);
		Assert.Contains ("[sound] Sound/doOpen", play.printed.ToString ());
		Assert.Contains ("[sound] Sound/game_3_r (loop)", play.printed.ToString ());
		// itemget 5 turns {1} into {1, 5}; itemlost 1 then moves 5 up into slot 1, which gives {5,
		// 0, 0, 0, 0, 0}.
		Assert.Equal (new int[] { 5, 0, 0, 0, 0, 0 }, Globals.itemBag);
		Assert.False (play.OnScreen ("Room1/room1_pendulum"));
		// The lines up to textonly all run at once; the test expects the textonly text to stop the
		// run there, with the blackout still on screen.
		Assert.Equal ("…\u3000…", GameScript.textAreaOnly.text);
		Assert.True (play.OnScreen ("Game/NoCharacter"));
		Assert.True (play.OnScreen ("Game/black_screen"));

		// The next tap runs textbig, which shows its text in the BigOther area and removes the
		// black screen.
		play.Tap ("Game/text_window");
		Assert.Equal ("声だけ", GameScript.textAreaBig1.text);
		Assert.True (play.OnScreen ("Game/BigOther"));
		Assert.False (play.OnScreen ("Game/black_screen"));
	}

	/// <summary>
	/// Room1 has no left arrow. Three right taps reach Room4, where the right arrow is gone.
	/// </summary>
	[Fact]
	public void ArrowsMoveInsideAStageAndBackLeavesACloseUp ()
	{
		Play play = Play.NewGame ();
		Assert.False (play.OnScreen ("Game/arrow_left"));

		play.Tap ("Game/arrow_right");
		Assert.True (Control.subLayouts ["Room2"].activeSelf);
		Assert.False (Control.subLayouts ["Room1"].activeSelf);
		play.Tap ("Game/arrow_right");
		play.Tap ("Game/arrow_right");
		Assert.Equal (4, Globals.nowRoom);
		Assert.False (play.OnScreen ("Game/arrow_right"));
		play.Tap ("Game/arrow_left");
		Assert.Equal (3, Globals.nowRoom);

		// room3_light1 opens the close-up Room3Detail2, where the left arrow is hidden. arrow_back
		// closes it and leaves nowRoom at 3.
		play.Tap ("Room3/room3_light1");
		Assert.True (Control.subLayouts ["Room3Detail2"].activeSelf);
		Assert.False (play.OnScreen ("Game/arrow_left"));
		play.Tap ("Game/arrow_back");
		Assert.False (Control.subLayouts ["Room3Detail2"].activeSelf);
		Assert.Equal (3, Globals.nowRoom);
		Assert.True (play.OnScreen ("Game/arrow_left"));
	}

	[Fact]
	public void StagesChangeThroughTheRoomsDoorsAndRoom8sBackArrow ()
	{
		Play play = Play.InRoom (1, 3);
		// Flags are set directly and ChangeImagesByFlag redraws Room3. With item8Use alone, door2
		// keeps the player in room 3.
		Globals.flags ["item8Use"] = true;
		Room3.ChangeImagesByFlag ();
		play.Tap ("Room3/room3_door2");
		Assert.Equal (3, Globals.nowRoom);

		// Once item5Get is also set, door2 leads to Room5, and the background switches to
		// background_stage2.
		Globals.flags ["item5Get"] = true;
		play.Tap ("Room3/room3_door2");
		Assert.Equal (5, Globals.nowRoom);
		Assert.Equal ("background_stage2", play.Sprite ("Game/background"));
		play.TapThrough ();
		play.Tap ("Game/arrow_right");
		play.Tap ("Game/arrow_right");
		Assert.Equal (7, Globals.nowRoom);

		// The chained assignment sets all four closet flags. closet5 in Room7 then leads back to
		// Room3 on stage 1.
		Globals.flags ["item5Use_Handle"] = Globals.flags ["closetOpen"] = Globals.flags ["clothesRightTap"] = Globals.flags ["item13Use_Hole"] = true;
		Room7.ChangeImagesByFlag ();
		play.Tap ("Room7/room7_closet5");
		Assert.Equal (3, Globals.nowRoom);
		Assert.Equal (1, Globals.nowStage);
		play.TapThrough ();

		// From Room3, poster2 goes to Room7. Going left from there brings the player to Room2,
		// where the elevator is tested.
		play.Tap ("Room3/room3_poster2");
		Assert.Equal (7, Globals.nowRoom);
		play.Tap ("Room7/room7_closet5");
		play.Tap ("Game/arrow_left");

		// With the panel flag set, the elevator's two doors reach Room8 on stage 3. arrow_back
		// from Room8 returns to Room2 and brings back the stage 1 background.
		Globals.flags ["R1_PanelQuestClear_ver1"] = true;
		Room2.ChangeImagesByFlag ();
		play.Tap ("Room2/elevator/room2_elevator_door1");
		play.Tap ("Room2/elevator/room2_elevator_door2");
		Assert.Equal (8, Globals.nowRoom);
		Assert.Equal ("background_stage3", play.Sprite ("Game/background"));
		play.TapThrough ();
		play.Tap ("Game/arrow_back");
		Assert.Equal (2, Globals.nowRoom);
		Assert.Equal ("background_stage1", play.Sprite ("Game/background"));
	}

	[Fact]
	public void ItemsArePickedUpSelectedOpenedAndUsed ()
	{
		Play play = Play.NewGame ();

		play.Tap ("Room1/room1_pendulum");
		Assert.True (Control.subLayouts ["ItemGet"].activeSelf);
		Assert.Equal ("item_get_3", play.Sprite ("ItemGet/item"));
		// The pendulum lands in the second bag slot, beside the opening's match.
		Assert.Equal ("item_3", play.Sprite ("Game/item2"));
		play.Tap ("ItemGet/item_get_batsu");
		play.TapThrough ();

		// The first tap on a slot selects it: selectedItem holds item number 3, and selectItemNum
		// holds the zero-based slot 1. Tapping the selected slot again opens the item window, and
		// tapping the item there shows its text.
		play.Tap ("Game/item2");
		Assert.Equal (3, Globals.selectedItem);
		Assert.Equal (1, GameScript.selectItemNum);
		Assert.True (play.OnScreen ("Game/item_cursor"));
		play.Tap ("Game/item2");
		Assert.Equal ("item_get_3", play.Sprite ("ItemGet/item"));
		play.Tap ("ItemGet/item");
		Assert.Equal ("振り子ですね", GameScript.textArea.text);
		play.TapThrough ();
		play.Tap ("ItemGet/item_get_batsu");

		play.Tap ("Game/arrow_right");
		play.Tap ("Game/arrow_right");
		// With the pendulum selected, room3_box1 uses it: item 3 leaves the bag, the selection
		// falls back to 0 and the cursor hides.
		play.Tap ("Room3/room3_box1");
		Assert.True (Globals.flags ["item3Use"]);
		Assert.Equal (new int[] { 1, 0, 0, 0, 0, 0 }, Globals.itemBag);
		Assert.Equal (0, Globals.selectedItem);
		Assert.False (play.OnScreen ("Game/item_cursor"));
	}

	[Fact]
	public void WithSixItemsHeldASeventhIsRefused ()
	{
		Play play = Play.NewGame ();
		// The match plus these five items fill all six slots, which sets itemAll.
		foreach (int item in new int[] { 2, 4, 5, 6, 7 }) {
			GameScript.GetItem (item);
		}
		Assert.True (Globals.flags ["itemAll"]);

		// With a full bag, the pendulum tap only shows the full-bag message, and the pendulum
		// stays on screen.
		play.Tap ("Room1/room1_pendulum");

		Assert.Equal ("！アイテム欄がいっぱいです。今あるアイテムを使って下さい。", GameScript.textAreaOnly.text);
		Assert.DoesNotContain (3, Globals.itemBag);
		Assert.True (play.OnScreen ("Room1/room1_pendulum"));
	}

	[Fact]
	public void LostItemMovesTheLaterItemsUpAndKeepsTheSelection ()
	{
		Play play = Play.NewGame ();
		GameScript.GetItem (19);
		GameScript.GetItem (21);
		play.Use (21);
		GameScript.GetItem (5);
		GameScript.GetItem (6);
		GameScript.GetItem (7);

		// Before this call the bag is 1, 19, 21, 5, 6, 7, with 21 selected at index 2. Removing 19
		// moves every later item up one place, so the selection follows 21 to index 1, the last
		// slot becomes 0 and itemAll is cleared.
		GameScript.LostItem (19);
		Assert.Equal (new int[] { 1, 21, 5, 6, 7, 0 }, Globals.itemBag);
		Assert.False (Globals.flags ["itemAll"]);
		Assert.Equal (1, GameScript.selectItemNum);
		Assert.Equal ("item_7", play.Sprite ("Game/item5"));
		Assert.Equal ("item_0", play.Sprite ("Game/item6"));

		// Removing an item that is no longer held changes nothing.
		GameScript.LostItem (19);
		Assert.Equal (new int[] { 1, 21, 5, 6, 7, 0 }, Globals.itemBag);
	}

	[Fact]
	public void ContinueEntersTheSavedRoomWithTheSavedItemsAndFlags ()
	{
		Play play = Play.NewGame ();
		play.Tap ("Room1/room1_pendulum");
		play.Tap ("ItemGet/item_get_batsu");
		play.TapThrough ();
		play.Tap ("Game/arrow_right");
		// Quit after moving to Room2 with the pendulum held; the new Play continues from that
		// save.
		play.session.Quit ();

		play = new Play ();
		play.Tap ("Title/title_continue");

		Assert.Equal (2, Globals.nowRoom);
		Assert.True (Control.subLayouts ["Room2"].activeSelf);
		Assert.Equal ("item_3", play.Sprite ("Game/item2"));
		Assert.True (Globals.flags ["item3Get"]);
		Assert.False (GameScript.eventPause);

		// Back in Room1 the pendulum was already taken, so it must stay off screen.
		play.Tap ("Game/arrow_left");
		Assert.False (play.OnScreen ("Room1/room1_pendulum"));

		// Start must ignore the save: room 1 and an all-zero bag, before the opening hands out the
		// match.
		play = new Play ();
		play.Tap ("Title/title_start");
		Assert.Equal (1, Globals.nowRoom);
		Assert.Equal (new int[6], Globals.itemBag);
		Assert.True (play.OnScreen ("Room1/room1_pendulum"));
	}

	/// <summary>
	/// The first game saves both puzzles as cleared. InRoom then starts a new game, where the
	/// sequences below are entered and both flags are checked.
	/// </summary>
	[Fact]
	public void ANewGameAfterASavedOneThatClearedTheButtonAndSignalPuzzlesCanClearThemAgain ()
	{
		Play play = Play.NewGame ();
		Globals.flags ["R2_ButtonQuestClear"] = Globals.flags ["R3_SignalQuestClear"] = true;
		play.session.Quit ();

		play = Play.InRoom (1, 3);
		Globals.flags ["item3Use"] = Globals.flags ["pendulumTap"] = true;
		Room3.ChangeImagesByFlag ();
		play.Tap ("Room3/room3_box3");
		// These seven signals match the last seven of the eleven taps that clear the signal puzzle
		// in RoomTests.
		foreach (int card in new int[] { 2, 1, 2, 1, 1, 1, 2 }) {
			play.Tap ("Room3Detail4/signal" + card);
		}
		play.TapThrough ();
		play.Tap ("Game/arrow_back");
		Globals.flags ["item13Use_Hole"] = Globals.flags ["item13Use_Hourglass"] = true;
		play.Tap ("Game/arrow_left");
		play.Tap ("Room2/room2_hourglass3");
		play.Tap ("Room2Detail3/room2detail3_quest_panel2");
		// These six buttons match the last six of the eight taps that clear the same puzzle in
		// RoomTests.
		foreach (int button in new int[] { 1, 1, 1, 2, 2, 1 }) {
			play.Tap ("Room2Detail5/button" + button);
		}

		Assert.True (Globals.flags ["R3_SignalQuestClear"]);
		Assert.True (Globals.flags ["R2_ButtonQuestClear"]);
	}

	[Fact]
	public void Room4sOpenEscapeDoorEndsInGameClearAndATapReturnsToTheTitle ()
	{
		Play play = Play.NewGame ();
		Globals.flags ["item21Use"] = true;
		// Setting nowRoom and then calling SetActiveRoomLayout puts the player straight into
		// Room4.
		Globals.nowRoom = 4;
		GameScript.SetActiveRoomLayout ();

		play.Tap ("Room4/room4_door1");
		play.Tap ("Room4/room4_door2");
		Assert.True (play.OnScreen ("Room4/ending_background"));
		play.TapThrough ();

		Assert.True (Control.subLayouts ["GameClear"].activeSelf);
		// Tapping GameClear returns to Title, and both Game and the room layout are turned off.
		play.Tap ("GameClear");
		Assert.True (Control.subLayouts ["Title"].activeSelf);
		Assert.False (Control.subLayouts ["Game"].activeSelf);
		Assert.False (Control.subLayouts ["Room4"].activeSelf);
	}

	[Fact]
	public void WithThePointServerOfflineStartShowsTitlePopWhoseButtonReturnsToTheTitle ()
	{
		Play play = new Play ();
		Environment.SetEnvironmentVariable ("POINT_SERVER_OFFLINE", "1");
		// While the setting is on, every point server call fails. The finally block turns it off
		// even if the tap throws, so later tests see the server online.
		try {
			play.Tap ("Title/title_start");
		} finally {
			Environment.SetEnvironmentVariable ("POINT_SERVER_OFFLINE", null);
		}

		Assert.True (Control.subLayouts ["TitlePop"].activeSelf);
		Assert.False (Control.subLayouts ["Game"].activeSelf);
		// The test expects TitlePop in place of the game, and its OK button to lead back to the
		// title.
		play.Tap ("TitlePop/title_pop_ok");
		Assert.False (Control.subLayouts ["TitlePop"].activeSelf);
		Assert.True (Control.subLayouts ["Title"].activeSelf);
	}
}
