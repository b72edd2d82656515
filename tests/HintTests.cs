using System;
using Xunit;
using com.dornetro.unityLibraries.LS;

public class HintTests
{
	[Fact]
	public void EachRoomsHintCoinRaisesTheBalanceAndLeavesTheScreen ()
	{
		Play play = Play.NewGame ();
		Play.SetCoins (0);
		Globals.flags ["R1_PanelQuestClear_ver1"] = true;
		string[] taps = { "Room1/hint_coin1", "Room2/hint_coin2", "Room3/hint_coin3", "Room5/hint_coin4",
			"Room5/room5_stove_kettle Room5Detail1/hint_coin5", "Room2/hint_coin6", "Room7/hint_coin7", "Room8/room8_desk_object Room8Detail1/hint_coin8" };

		// The room number is the fifth character of the path: "Room5/..." gives tap[4] - '0' = 5.
		// nowRoom is set and the layout refreshed without a door.
		foreach (string tap in taps) {
			Globals.nowRoom = tap [4] - '0';
			GameScript.SetActiveRoomLayout ();
			play.TapThrough ();
			// Paths separated by a space are tapped in order: first the close-up object, then the
			// coin inside it. Any text is finished after each tap.
			foreach (string path in tap.Split (' ')) {
				play.Tap (path);
				play.TapThrough ();
			}

			Assert.False (play.OnScreen (tap.Substring (tap.LastIndexOf (' ') + 1)));
		}
		// Starting from a balance of 0, the eight coins give 8 both in the game's count and in
		// HintPop's count.
		Assert.Equal (8, Globals.coinCount ["hintCoin"]);
		Assert.Equal (8, HintPop.coinCount);
	}

	[Fact]
	public void WithTheServerOfflineACoinShowsTitlePopAndStays ()
	{
		Play play = Play.NewGame ();
		Environment.SetEnvironmentVariable ("POINT_SERVER_OFFLINE", "1");
		try {
			play.Tap ("Room1/hint_coin1");
		} finally {
			Environment.SetEnvironmentVariable ("POINT_SERVER_OFFLINE", null);
		}

		// With the server unreachable, the test expects TitlePop, the coin still on screen and
		// nothing counted.
		Assert.True (Control.subLayouts ["TitlePop"].activeSelf);
		Assert.True (play.OnScreen ("Room1/hint_coin1"));
		Assert.Equal (0, Globals.coinCount ["hintCoin"]);
	}

	[Fact]
	public void TheHintButtonOpensTheListAtPage1WithTheBalance ()
	{
		Play play = Play.NewGame ();
		Play.SetCoins (12);

		play.Tap ("Game/hint_button");

		Assert.True (Control.subLayouts ["HintList"].activeSelf);
		Assert.Equal ("hint_list_lock_1", play.Sprite ("HintList/hint_list1"));
		// A balance of 12 is shown as the digit sprites number1 and number2.
		Assert.Equal ("number1", play.Sprite ("HintList/nowPoint/number_1"));
		Assert.Equal ("number2", play.Sprite ("HintList/nowPoint/number_2"));
		Assert.False (play.OnScreen ("HintList/hint_list_previous"));

		for (int i = 0; i < 3; i++) {
			play.Tap ("HintList/hint_list_next");
		}
		// The lock numbers show five hints per page: page 4 starts at 16, so its fourth entry is
		// 19 and it has no fifth entry. Page 3 starts at 11.
		Assert.Equal ("hint_list_lock_19", play.Sprite ("HintList/hint_list4"));
		Assert.False (play.OnScreen ("HintList/hint_list5"));
		Assert.False (play.OnScreen ("HintList/hint_list_next"));
		play.Tap ("HintList/hint_list_previous");
		Assert.Equal ("hint_list_lock_11", play.Sprite ("HintList/hint_list1"));

		play.Tap ("HintList/hint_list_back");
		Assert.False (Control.subLayouts ["HintList"].activeSelf);
	}

	[Fact]
	public void ACoinUnlocksAHintThatThenOpens ()
	{
		Play play = Play.NewGame ();
		Play.SetCoins (1);
		play.Tap ("Game/hint_button");

		play.Tap ("HintList/hint_list2");
		Assert.True (play.OnScreen ("HintPop/hintCoinUse/hint_popup_yes"));
		play.Tap ("HintPop/hintCoinUse/hint_popup_yes");

		// The single coin is spent, the hint is marked bought, the popup closes and the entry
		// turns to its open sprite.
		Assert.Equal (0, HintPop.coinCount);
		Assert.True (Globals.coinFlags ["coinUse_Hint2"]);
		Assert.False (Control.subLayouts ["HintPop"].activeSelf);
		Assert.Equal ("hint_list_open_2", play.Sprite ("HintList/hint_list2"));

		play.Tap ("HintList/hint_list2");
		play.Tap ("Hint/hint_back_list");
		play.Tap ("HintList/hint_list2");
		Assert.True (Control.subLayouts ["Hint"].activeSelf);
		Assert.Equal ("hint_2", play.Sprite ("Hint/hint_text"));
		// Split returns one more piece than there are matches, so a length of 2 means the
		// analytics line was printed exactly once across both openings.
		Assert.Equal (2, play.printed.ToString ().Split ("[analytics] director / hint / 2").Length);
	}

	[Fact]
	public void WithoutACoinTheGetCoinsPanelOpensTheOfferWallWhichGrantsNothing ()
	{
		Play play = Play.NewGame ();
		Play.SetCoins (0);
		play.Tap ("Game/hint_button");

		play.Tap ("HintList/hint_list1");
		Assert.True (play.OnScreen ("HintPop/hintCoinGet/hint_popup_yes"));
		play.Tap ("HintPop/hintCoinGet/hint_popup_yes");
		Assert.Contains ("[offer wall] opened", play.printed.ToString ());
		play.Tap ("HintPop/hintCoinGet/hint_popup_no");
		play.Tap ("HintList/hint_list1");

		Assert.Equal (0, HintPop.coinCount);
		Assert.False (Globals.coinFlags ["coinUse_Hint1"]);
		Assert.True (play.OnScreen ("HintPop/hintCoinGet"));
	}

	[Fact]
	public void ThreeCoinsBuyTheMoreHintAndTwoOnlyOfferMore ()
	{
		Play play = Play.NewGame ();
		Play.SetCoins (3);
		// Hint 4 is marked bought beforehand, so only the more-hint is paid for.
		Globals.coinFlags ["coinUse_Hint4"] = true;
		play.Tap ("Game/hint_button");
		play.Tap ("HintList/hint_list4");

		play.Tap ("Hint/hint_more_hint_before");
		play.Tap ("HintPop/hintMoreCoinUse/hint_popup_yes");
		// The more-hint takes all three coins.
		Assert.Equal (0, HintPop.coinCount);
		Assert.True (Globals.coinFlags ["coinUse_HintMore4"]);
		play.Tap ("Hint/hint_more_hint_after");
		Assert.True (Control.subLayouts ["HintMore"].activeSelf);
		Assert.Equal ("hintmore_4", play.Sprite ("HintMore/hintmore_text"));
		play.Tap ("HintMore/hintmore_back");
		Assert.True (Control.subLayouts ["Hint"].activeSelf);

		// With 2 coins, hint 3 costs one, which leaves 1. That is too few for its more-hint, so
		// the coin-get popup appears and nothing is bought.
		Play.SetCoins (2);
		play.Tap ("Hint/hint_back_list");
		play.Tap ("HintList/hint_list3");
		play.Tap ("HintPop/hintCoinUse/hint_popup_yes");
		play.Tap ("HintList/hint_list3");
		play.Tap ("Hint/hint_more_hint_before");
		Assert.True (play.OnScreen ("HintPop/hintMoreCoinGet"));
		Assert.False (Globals.coinFlags ["coinUse_HintMore3"]);
	}

	[Fact]
	public void TheCoinButtonShowsTheCoinsLeftTheThanksOrNoCoins ()
	{
		Play play = Play.NewGame ();
		Play.SetCoins (0);
		play.Tap ("Game/hint_button");
		play.Tap ("HintList/hint_list_coin");
		Assert.True (play.OnScreen ("HintPop/hintCoinNone"));
		play.Tap ("HintPop/hintCoinNone/hint_popup_batsu");
		Assert.False (Control.subLayouts ["HintPop"].activeSelf);

		Play.SetCoins (3);
		Globals.coinCount ["hintCoin"] = 3;
		play.Tap ("Game/hint_button");
		play.Tap ("HintList/hint_list_coin");
		Assert.True (play.OnScreen ("HintPop/hintCoinRest"));
		// Three coins found shows 05 left, which fits eight coins in all. At 8 found the complete
		// popup shows instead.
		Assert.Equal ("number0", play.Sprite ("HintPop/hintCoinRest/restCoin/number1"));
		Assert.Equal ("number5", play.Sprite ("HintPop/hintCoinRest/restCoin/number2"));
		play.Tap ("HintPop/hintCoinRest/hint_popup_batsu");

		Globals.coinCount ["hintCoin"] = 8;
		play.Tap ("HintList/hint_list_coin");
		Assert.True (play.OnScreen ("HintPop/hintCoinComp"));
		play.Tap ("HintPop/hintCoinComp/hint_popup_batsu");
		Assert.True (Control.subLayouts ["HintList"].activeSelf);
		Assert.False (Control.subLayouts ["HintPop"].activeSelf);
	}
}
