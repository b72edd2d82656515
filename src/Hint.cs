/*
 * Runs the single hint page. Initialize caches the page's child objects by name and wires the
 * back, list and more-hint buttons. DisplayHint shows the page for HintList.hintNumber: it
 * refreshes the coin count, swaps the hint image, and picks which more-hint button to slide in
 * from a per-hint purchase flag. Initialize must run before DisplayHint, since both index GO by
 * name.
 */
using UnityEngine;

using System.Collections.Generic;

using com.dornetro.unityLibraries.LS;

public class Hint
{
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject> ();

	public static void Initialize ()
	{
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["Hint"]);
		
		ClickEvent.SetOnClickEvent (GO ["hint_back_arrow"], delegate() {
			GameScript.SetAdPosition ();
			Control.subLayouts ["Hint"].SetActive (false);
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO ["hint_back_list"], delegate() {
			HintList.DisplayHintList ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO ["hint_more_hint_before"], delegate() {
			// Uses the coin count cached by the last server load. An extra hint costs
			// coinUseHintMore (3), so a count of 2 opens the earn-coins panel and a count of 3
			// opens the spend panel.
			if (HintPop.coinCount <= 2) {
				HintPop.DisplayCoinGet_HintMore ();
			} else {
				HintPop.DisplayCoinUse_HintMore ();
			}
			HintPop.SetAdPosition ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO ["hint_more_hint_after"], delegate() {
			HintMore.SetAdPosition ();
			HintMore.DisplayMoreHint ();
		}, UIButtonMessage.Trigger.OnClick);
	}

	public static void DisplayHint ()
	{
		SetAdPosition ();

		HintPop.NowPoint ();
		
		Control.subLayouts ["HintList"].SetActive (false);
		Control.subLayouts ["HintMore"].SetActive (false);
		Control.subLayouts ["Hint"].SetActive (true);
		
		ImageUtils.ChangeSprite (GO ["hint_text"], "hint_" + HintList.hintNumber);
		
		if (!Globals.coinFlags ["coinUse_HintMore" + HintList.hintNumber]) {
			GameScript.ObjectMoveIn (GO ["hint_more_hint_before"]);
			GameScript.ObjectMoveOut (GO ["hint_more_hint_after"]);
		} else {
			GameScript.ObjectMoveOut (GO ["hint_more_hint_before"]);
			GameScript.ObjectMoveIn (GO ["hint_more_hint_after"]);
		}

		// The analytics flag makes the event fire only on the first view of each hint number.
		if (!Globals.analytics ["hint" + HintList.hintNumber]) {
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "hint", string.Empty + HintList.hintNumber);
			Globals.analytics ["hint" + HintList.hintNumber] = true;
		}
	}

	public static void SetAdPosition ()
	{
		AdManager ad = AdManager.GetInstance ();
		
		ad.HideAll ();
		ad.ShowSelect ("IMobileIconAd_bottom", "DornetroBannerAd");
		ad.Get ("IMobileIconAd_bottom").Move (0, -362);
		ad.Get ("DornetroBannerAd").Move (0, -504);
	}
}
