/*
 * Xunit tests that build a fresh Play, tap objects by layout path, and check which layouts are
 * active along with the text, sprites and printed output that follow.
 */
using Xunit;
using com.dornetro.unityLibraries.LS;

public class StartTests
{
	[Fact]
	public void TheTitleShowsAtTheStart ()
	{
		Play play = new Play ();

		Assert.True (Control.subLayouts ["Title"].activeSelf);
		Assert.False (Control.subLayouts ["Game"].activeSelf);
		Assert.True (play.OnScreen ("Title/title_start"));
	}

	[Fact]
	public void StartPlaysRoom1sOpening ()
	{
		Play play = new Play ();

		play.Tap ("Title/title_start");

		Assert.Equal ("ご主人さま", GameScript.textAreaBig1.text);
		Assert.Equal ("kyouka_hohoemi", play.Sprite ("Game/BigCharacter"));
		// The played voice is checked through the text Play prints, not through audio.
		Assert.Contains ("[sound] Sound/Voice/1", play.printed.ToString ());
		Assert.True (Control.subLayouts ["Room1"].activeSelf);
	}

	[Fact]
	public void ATapOnAnObjectOffScreenIsRefused ()
	{
		Play play = Play.NewGame ();

		// Tap returns text, and only the word "refused" is checked, not the exact wording.
		Assert.Contains ("refused", play.Tap ("Room1/room1_clock2"));
		Assert.Contains ("refused", play.Tap ("Room2/room2_hourglass1"));
	}
}
