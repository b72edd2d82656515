/*
 * Checks the Easing tween runner and the pair ObjectMoveOut and ObjectMoveIn in isolation.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using com.dornetro.unityLibraries.LS;

public class LibraryTests
{
	[Fact]
	public void ATweenEasesQuarticInEndsOnceAndGivesWayToANewOneOfTheSameName ()
	{
		List<float> values = new List<float> ();
		int ended = 0, replacedEnded = 0;
		Easing.EasyStart ("test", Easing.Type.QuarticIn, 1f, 5f, 0f, value => {}, () => replacedEnded++);
		// Reusing the name "test" replaces the first tween, whose end callback must never run.
		Easing.EasyStart ("test", Easing.Type.QuarticIn, 1f, 0f, 2f, value => values.Add (value), () => ended++);

		for (int i = 0; i < 120; i++) {
			Easing.Update ();
		}

		// Update 30 of a 1 s tween at 1/60 s per frame is t = 0.5, so quartic-in from 0 to 2 gives
		// 2 × 0.5⁴ = 0.125.
		Assert.Equal (2f * 0.5f * 0.5f * 0.5f * 0.5f, values [29], 3);
		Assert.Equal (2f, values [values.Count - 1]);
		Assert.Equal (1, ended);
		Assert.Equal (0, replacedEnded);
	}

	[Fact]
	public void ObjectMoveInPutsBackWhereObjectMoveOutTookItFrom ()
	{
		Play play = Play.NewGame ();
		GameObject pendulum = Room1.GO ["room1_pendulum"];
		pendulum.transform.localPosition = new Vector3 (10, 20, 0);

		// A second move-out must not overwrite the saved position with the parked x = 1500. Off
		// screen, the tap is expected to be refused.
		GameScript.ObjectMoveOut (pendulum);
		GameScript.ObjectMoveOut (pendulum);
		Assert.Equal (1500, pendulum.transform.localPosition.x);
		Assert.Contains ("refused", play.Tap ("Room1/room1_pendulum"));

		GameScript.ObjectMoveIn (pendulum);
		GameScript.ObjectMoveIn (pendulum);
		Assert.Equal (10, pendulum.transform.localPosition.x);
		Assert.Equal (20, pendulum.transform.localPosition.y);
	}
}
