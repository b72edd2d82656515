/*
 * Plays each room's puzzles by tapping scene paths. Play.Use gives an item if it is missing and
 * taps its slot to select it. The tests check bag contents, flags and what is on screen. TapAll
 * runs button and panel sequences. Most steps finish the waiting text with TapThrough, and
 * arrow_back leaves a close-up.
 */
using Xunit;
using com.dornetro.unityLibraries.LS;

public class RoomTests
{
	private static void TapAll (Play play, string layout, params string[] names)
	{
		foreach (string name in names) {
			play.Tap (layout + "/" + name);
		}
	}

	[Fact]
	public void Room1TrophyKeypadClockAndMatchBox ()
	{
		Play play = Play.NewGame ();
		play.Tap ("Room1/room1_rack1");
		play.Use (2);
		play.Tap ("Room1Detail1/room1detail1_button");
		Assert.True (play.OnScreen ("Room1Detail1/room1detail1_trophy"));
		// Item 2 on the button shows the trophy and counts one lightOn.
		Assert.Equal (1, Globals.count ["lightOn"]);
		play.TapThrough ();
		play.Tap ("Game/arrow_back");

		play.Tap ("Room1/room1_table_object1");
		play.TapThrough ();
		play.Tap ("Room1Detail5/room1detail5_keypad1");
		play.Use (1);
		play.Tap ("Room1Detail5/room1detail5_keypad2");
		play.Tap ("Room1Detail5/room1detail5_keypad3");
		// Entering 7513 and judging fails, and the fourth answer digit shows a question mark. 7512
		// clears the keypad and shows 2 in that place.
		TapAll (play, "Room1Detail7", "button7", "button5", "button1", "button3", "button_judge");
		Assert.Equal ("number_hatena", play.Sprite ("Room1Detail7/answer4"));
		Assert.False (Globals.flags ["R1_KeyPadQuestClear"]);
		TapAll (play, "Room1Detail7", "button7", "button5", "button1", "button2", "button_judge");
		Assert.True (Globals.flags ["R1_KeyPadQuestClear"]);
		Assert.Equal ("number2", play.Sprite ("Room1Detail7/answer4"));
		play.TapThrough ();
		play.Tap ("Game/arrow_back");

		play.Tap ("Room1/room1_clock1");
		play.Use (14);
		play.Tap ("Room1Detail6/room1detail6_clock_dial_s1");
		play.TapThrough ();
		// Taps per digit: number1 once, number2 five times, number3 four times, number4 five
		// times, then OK. This clears the clock panel and swaps in room1_clock4.
		TapAll (play, "Room1Detail6", "number1", "number2", "number2", "number2", "number2", "number2",
			"number3", "number3", "number3", "number3", "number4", "number4", "number4", "number4", "number4", "room1detail6_button_ok");
		Assert.True (Globals.flags ["R1_PanelQuestClear_ver2"]);
		Assert.True (play.OnScreen ("Room1/room1_clock4"));
		play.TapThrough ();
		play.Tap ("Game/arrow_back");

		play.Tap ("Room1/room1_table_object1");
		play.Use (20);
		play.Tap ("Room1Detail5/room1detail5_match_box");
		play.TapThrough ();
		// After all the uses and the match box, the bag holds only item 21.
		Assert.Equal (new int[] { 21, 0, 0, 0, 0, 0 }, Globals.itemBag);
		Assert.True (Globals.flags ["item21Get"]);
	}

	[Fact]
	public void Room2BookMatchBoxGlassMoonAndSandpaper ()
	{
		Play play = Play.InRoom (1, 2);
		play.Tap ("Room2/show_case/room2_stand");
		play.Tap ("Room2Detail2/room2detail2_match_box1");
		// The match box stays closed on the first tap. lightOn is then forced to 3 before the next
		// tap.
		Assert.False (Globals.flags ["matchBoxOpen"]);
		Globals.count ["lightOn"] = 3;
		play.Tap ("Room2Detail2/room2detail2_match_box1");
		play.Tap ("Room2Detail2/room2detail2_scissors");
		play.TapThrough ();
		play.Tap ("Game/arrow_back");

		play.Tap ("Room2/room2_book_fire");
		play.Tap ("Room2Detail1/room2detail1_page1");
		play.Use (6);
		play.Tap ("Room2Detail1/room2detail1_page3");
		play.TapThrough ();
		// Item 6 used on page 3 gives item 7 in the second slot.
		Assert.Equal (new int[] { 1, 7, 0, 0, 0, 0 }, Globals.itemBag);
		play.Tap ("Game/arrow_back");

		Globals.flags ["item13Use_Hole"] = Globals.flags ["item13Use_Hourglass"] = true;
		Room2.ChangeImagesByFlag ();
		play.Tap ("Room2/room2_hourglass3");
		play.Tap ("Room2Detail3/room2detail3_quest_panel2");
		// Only the eighth tap, button1, removes the glass. Its last six taps, 1 1 1 2 2 1, are the
		// sequence used in GameCoreTests.
		TapAll (play, "Room2Detail5", "button1", "button2", "button1", "button1", "button1", "button2", "button2");
		Assert.True (play.OnScreen ("Room2Detail5/room2detail5_glass"));
		play.Tap ("Room2Detail5/button1");
		Assert.False (play.OnScreen ("Room2Detail5/room2detail5_glass"));
		play.TapThrough ();
		play.Tap ("Room2Detail5/room2detail5_moon");
		play.TapThrough ();
		// The moon behind the glass gives item 14.
		Assert.Contains (14, Globals.itemBag);
		play.Tap ("Game/arrow_back");

		play.Tap ("Room2/room2_hourglass3");
		play.Use (18);
		play.Tap ("Room2Detail3/room2detail3_plate1");
		play.TapThrough ();
		play.Tap ("Room2Detail3/room2detail3_plate2");
		play.Use (17);
		play.Tap ("Room2Detail4/room2detail4_plate_hole");
		play.TapThrough ();
		// Twelve panel taps leave the puzzle unsolved. The thirteenth, button3, clears it.
		TapAll (play, "Room2Detail4/quest_panel", "button1", "button1", "button2", "button2", "button2", "button2", "button2", "button2",
			"button3", "button3", "button3", "button3");
		Assert.False (Globals.flags ["R2_PanelQuestClear"]);
		play.Tap ("Room2Detail4/quest_panel/button3");
		Assert.True (Globals.flags ["R2_PanelQuestClear"]);
		Assert.Equal ("room2detail4_button27", play.Sprite ("Room2Detail4/quest_panel/button2"));
		play.TapThrough ();
		// The sandpaper becomes reachable after the panel and adds item 19.
		play.Tap ("Room2Detail4/room2detail4_sandpaper");
		Assert.Contains (19, Globals.itemBag);
	}

	[Fact]
	public void ItemsSwappedWhileATextWaitsAreGivenOnceAndKeptWhenTheGameQuits ()
	{
		Play play = Play.InRoom (1, 2);
		play.Tap ("Room2/room2_book_fire");
		play.Tap ("Room2Detail1/room2detail1_page1");
		// This first page 3 tap happens without item 6 selected. The swaps below take place while
		// a text still waits.
		play.Tap ("Room2Detail1/room2detail1_page3");
		play.Use (6);
		play.Tap ("Room2Detail1/room2detail1_page3");
		play.Tap ("Game/arrow_back");
		play.Tap ("Game/arrow_left");
		play.Tap ("Room1/room1_table_object1");
		play.Use (20);
		play.Tap ("Room1Detail5/room1detail5_match_box");
		Assert.True (GameScript.eventPause);
		// The game quits with a text still waiting, before TapThrough.
		play.session.Quit ();

		play = new Play ();
		play.Tap ("Title/title_continue");
		// Continue must hold 7 and 21 exactly once each, along with both use flags.
		Assert.Equal (new int[] { 1, 7, 21, 0, 0, 0 }, Globals.itemBag);
		Assert.True (Globals.flags ["item6Use"] && Globals.flags ["item20Use"]);

		play = Play.InRoom (2, 5);
		play.Tap ("Room5/room5_stove");
		play.Tap ("Room5Detail2/room5detail2_confetti");
		play.Use (10);
		play.Tap ("Room5Detail2/room5detail2_confetti");
		// The confetti is tapped twice after item 10 is selected, yet item 11 must appear only
		// once.
		play.Tap ("Room5Detail2/room5detail2_confetti");
		play.TapThrough ();
		Assert.Equal (new int[] { 1, 11, 0, 0, 0, 0 }, Globals.itemBag);
	}

	[Fact]
	public void Room3BoxSignalsPaperFireplaceAndGlassCase ()
	{
		Play play = Play.InRoom (1, 3);
		play.Use (3);
		play.Tap ("Room3/room3_box1");
		play.TapThrough ();
		play.Tap ("Room3/room3_box2");
		play.Tap ("Room3/room3_box3");
		play.Tap ("Room3Detail4/room3detail4_loupe");
		play.TapThrough ();
		// Ten signals leave the puzzle open. The eleventh, signal2, clears it. Taps 5 to 11 give 2
		// 1 2 1 1 1 2, the sequence used in GameCoreTests.
		TapAll (play, "Room3Detail4", "signal2", "signal1", "signal2", "signal2", "signal2", "signal1", "signal2", "signal1", "signal1", "signal1");
		Assert.False (Globals.flags ["R3_SignalQuestClear"]);
		play.Tap ("Room3Detail4/signal2");
		Assert.True (Globals.flags ["R3_SignalQuestClear"]);
		play.TapThrough ();
		play.Tap ("Game/arrow_back");

		play.Tap ("Room3/room3_light1");
		play.Tap ("Room3Detail2/room3detail2_desk_pad");
		play.TapThrough ();
		play.Tap ("Room3Detail2/room3detail2_light1");
		play.TapThrough ();
		play.Use (7);
		play.Tap ("Room3Detail2/room3detail2_light2");
		play.TapThrough ();
		play.Use (4);
		play.Tap ("Room3Detail2/room3detail2_paper1");
		play.TapThrough ();
		play.Tap ("Room3Detail2/room3detail2_paper2");
		play.TapThrough ();
		// After the light and paper steps, the bag is expected to be 1, 5, 8.
		Assert.Equal (new int[] { 1, 5, 8, 0, 0, 0 }, Globals.itemBag);
		play.Tap ("Game/arrow_back");
		play.Use (8);
		// Item 8 on the firewood uncovers door2.
		play.Tap ("Room3/room3_firewood1");
		play.TapThrough ();
		Assert.True (play.OnScreen ("Room3/room3_door2"));

		// The flags are set directly, and going left and right re-enters Room3 so its images
		// reflect them.
		Globals.flags ["item13Use_Hole"] = Globals.flags ["item12Use"] = true;
		play.Tap ("Game/arrow_left");
		play.Tap ("Game/arrow_right");
		play.Tap ("Room3/room3_glass_case2");
		play.Use (13);
		play.Tap ("Room3Detail3/room3detail3_case_lid");
		play.TapThrough ();
		play.Use (12);
		play.Tap ("Room3Detail3/room3detail3_water2");
		// No frames run between taps, so the paper fade is already finished: paper1 is gone,
		// paper2 is at full alpha, and item 12 is used up.
		Assert.True (Globals.flags ["fadeOutEnd_Paper"]);
		Assert.False (play.OnScreen ("Room3Detail3/room3detail3_paper1"));
		Assert.Equal (1f, play.session.layouts.Find ("Room3Detail3/room3detail3_paper2").gameObject.GetComponent<UISprite> ().alpha);
		Assert.DoesNotContain (12, Globals.itemBag);
		play.TapThrough ();
		play.Tap ("Room3Detail3/room3detail3_paper2");
		Assert.True (Control.subLayouts ["Room3Detail5"].activeSelf);
	}

	[Fact]
	public void Room4StandSensorAndDoor ()
	{
		Play play = Play.InRoom (1, 4);
		play.Tap ("Room4/room4_match_object_right1");
		play.Use (19);
		play.Tap ("Room4Detail3/room4detail3_stand_hint1");
		play.TapThrough ();
		Assert.True (play.OnScreen ("Room4Detail3/room4detail3_stand_hint2"));
		play.Tap ("Game/arrow_back");

		play.Tap ("Room4/room4_door1");
		// Before the sensor accepts an item, door1 leaves escapeDoorOpen false.
		Assert.False (Globals.flags ["escapeDoorOpen"]);
		play.TapThrough ();
		play.Tap ("Room4/room4_switch1");
		play.Use (8);
		play.Tap ("Room4Detail4/room4detail4_sensor");
		play.TapThrough ();
		// Item 8 gives the sensor error, and leaving and coming back clears it.
		Assert.True (play.OnScreen ("Room4Detail4/room4detail4_sensor_error"));
		play.Tap ("Game/arrow_back");
		play.Tap ("Room4/room4_switch1");
		Assert.False (play.OnScreen ("Room4Detail4/room4detail4_sensor_error"));
		play.Use (21);
		play.Tap ("Room4Detail4/room4detail4_sensor");
		play.TapThrough ();
		Assert.True (play.OnScreen ("Room4Detail4/room4detail4_sensor_open"));
		// Item 21 opens the sensor and is used up, while items 1 and 8 remain.
		Assert.Equal (new int[] { 1, 8, 0, 0, 0, 0 }, Globals.itemBag);
		play.Tap ("Game/arrow_back");

		play.Tap ("Room4/room4_door1");
		Assert.True (play.OnScreen ("Room4/room4_door2"));
	}

	[Fact]
	public void Room5IceMeltsToTheGlassKeyAndThePadTakesTheConfetti ()
	{
		Play play = Play.InRoom (2, 5);
		play.Tap ("Room5/room5_stove_kettle");
		play.Use (15);
		play.Tap ("Room5Detail1/room5detail1_stove");
		// Item 15 on the stove melts the ice without waiting frames. The room view also shows
		// room5_stove_ice2.
		Assert.True (Globals.flags ["fadeOutEnd_Ice"]);
		Assert.True (play.OnScreen ("Room5/room5_stove_ice2"));
		play.Tap ("Room5Detail1/room5detail1_key");
		play.TapThrough ();
		Assert.Equal (new int[] { 1, 16, 0, 0, 0, 0 }, Globals.itemBag);
		play.Tap ("Game/arrow_back");

		play.Tap ("Room5/room5_stove");
		play.Use (10);
		play.Tap ("Room5Detail2/room5detail2_confetti");
		play.TapThrough ();
		// Item 10 on the confetti adds item 11 and takes the confetti off screen.
		Assert.Equal (new int[] { 1, 16, 11, 0, 0, 0 }, Globals.itemBag);
		Assert.False (play.OnScreen ("Room5Detail2/room5detail2_confetti"));
	}

	[Fact]
	public void Room6KnifeClockKeySystemShelfDoorAndHammer ()
	{
		Play play = Play.InRoom (2, 6);
		play.Tap ("Room6/room6_table");
		play.Tap ("Room6Detail1/room6detail1_knife_set");
		Assert.True (Globals.flags ["knifeTap"]);
		// The knife set sets knifeTap and swaps chicken2 for chicken3.
		Assert.True (play.OnScreen ("Room6Detail1/room6detail1_chicken3"));
		Assert.False (play.OnScreen ("Room6Detail1/room6detail1_chicken2"));
		play.Tap ("Game/arrow_back");

		play.Tap ("Room6/room6_shelf");
		play.Tap ("Room6Detail3/room6detail3_door_left1");
		play.TapThrough ();
		// The left shelf door stays shut until item 9 is used on the clock and item 12 on the key
		// system.
		Assert.False (Globals.flags ["shelfDoorOpen"]);
		play.Use (9);
		play.Tap ("Room6Detail3/room6detail3_clock");
		play.TapThrough ();
		play.Tap ("Room6Detail3/room6detail3_key_system");
		play.Use (12);
		play.Tap ("Room6Detail4/room6detail4_key_system_on");
		play.TapThrough ();
		Assert.True (play.OnScreen ("Room6Detail4/room6detail4_key_system_ok"));
		play.Tap ("Game/arrow_back");
		play.Tap ("Room6/room6_shelf");
		play.Tap ("Room6Detail3/room6detail3_door_left1");
		play.Tap ("Room6Detail3/room6detail3_hammer");
		play.TapThrough ();
		// The hammer adds 13, and item 12 is still in the bag.
		Assert.Equal (new int[] { 1, 12, 13, 0, 0, 0 }, Globals.itemBag);
	}

	[Fact]
	public void Room7ClosetClothesNotebookTilesAndHole ()
	{
		Play play = Play.InRoom (2, 7);
		play.Tap ("Room7/room7_closet1");
		play.Use (5);
		play.Tap ("Room7Detail1/room7detail1_door_handle1");
		play.TapThrough ();
		play.Tap ("Room7Detail1/room7detail1_door_handle2");
		play.Tap ("Room7Detail1/room7detail1_clothes_right1");
		play.Tap ("Room7Detail1/room7detail1_clothes_left");
		play.TapThrough ();
		// The handle and clothes steps leave 1 and 10: item 5 is used up and the left clothes give
		// 10.
		Assert.Equal (new int[] { 1, 10, 0, 0, 0, 0 }, Globals.itemBag);
		play.Use (13);
		play.Tap ("Room7Detail1/room7detail1_hole_small");
		play.TapThrough ();
		Assert.True (play.OnScreen ("Room7Detail1/room7detail1_hole_big"));
		play.Tap ("Game/arrow_back");

		play.Tap ("Room7/room7_notebook");
		play.Use (11);
		play.Tap ("Room7Detail2/room7detail2_page1");
		play.TapThrough ();
		TapAll (play, "Room7Detail2/quest_panel", "panel2", "panel3", "panel5", "panel10");
		// After four taps, panel10 shows its second sprite, room7detail2_panel102, and the puzzle
		// is still unsolved.
		Assert.Equal ("room7detail2_panel102", play.Sprite ("Room7Detail2/quest_panel/panel10"));
		Assert.False (Globals.flags ["R7_PanelQuestClear"]);
		play.Tap ("Room7Detail2/quest_panel/panel12");
		play.TapThrough ();
		// panel12 completes the pattern, gives item 12 and shows page 3.
		Assert.Contains (12, Globals.itemBag);
		Assert.True (play.OnScreen ("Room7Detail2/room7detail2_page3"));
	}

	[Fact]
	public void Room8IceDriverShelfDoorsMatchKeyAndPanel ()
	{
		Play play = Play.InRoom (3, 8);
		play.Tap ("Room8/room8_desk_object");
		play.Tap ("Room8Detail1/room8detail1_ice1");
		play.TapThrough ();
		play.Tap ("Room8Detail1/room8detail1_driver1");
		play.TapThrough ();
		play.Tap ("Game/arrow_back");
		Assert.True (play.OnScreen ("Room8/room8_ice2"));
		Assert.True (play.OnScreen ("Room8/room8_driver2"));

		play.Tap ("Room8/room8_shelf");
		play.Tap ("Room8Detail2/room8detail2_quest_panel");
		play.TapThrough ();
		// The ice, the driver and the shelf panel add items 15, 18 and 17, in that order.
		Assert.Equal (new int[] { 1, 15, 18, 17, 0, 0 }, Globals.itemBag);
		TapAll (play, "Room8Detail2", "room8detail2_door41", "room8detail2_door11", "room8detail2_door12", "room8detail2_door11",
			"room8detail2_door21", "room8detail2_door11", "room8detail2_door12", "room8detail2_door11", "room8detail2_door41");
		// Nine door taps leave box2 hidden. Four more (11, 12, 11, 41) reveal it.
		Assert.False (play.OnScreen ("Room8Detail2/room8detail2_box2"));
		TapAll (play, "Room8Detail2", "room8detail2_door11", "room8detail2_door12", "room8detail2_door11", "room8detail2_door41");
		Assert.True (play.OnScreen ("Room8Detail2/room8detail2_box2"));
		play.TapThrough ();
		play.Tap ("Room8Detail2/room8detail2_box2");
		play.Tap ("Room8Detail3/room8detail3_match");
		play.TapThrough ();
		Assert.Contains (20, Globals.itemBag);
		play.Tap ("Game/arrow_back");

		play.Tap ("Room8/room8_shelf");
		play.Tap ("Room8Detail2/room8detail2_door31");
		play.TapThrough ();
		// Door31 stays shut without item 16. Once 16 is selected, two taps open it to door32 and
		// use up the item.
		Assert.False (Globals.flags ["item16Use"]);
		play.Use (16);
		play.Tap ("Room8Detail2/room8detail2_door31");
		play.Tap ("Room8Detail2/room8detail2_door31");
		Assert.True (play.OnScreen ("Room8Detail2/room8detail2_door32"));
		Assert.DoesNotContain (16, Globals.itemBag);
	}
}
