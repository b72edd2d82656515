/*
 * Keeps the player's hint-coin balance in step with a point server and runs the coin popup. Each
 * Display method turns on one of seven child panels of the HintPop layout, turns the rest off,
 * shows the layout and moves the ads. LoadFromServer sets the cached coinCount that the screens
 * read. UPCoin and UseCoin change the balance on the server and, on success, reload it before
 * calling back, so success callbacks see the new count. The failure callbacks given here open the
 * TitlePop layout.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using com.dornetro.unityLibraries.LS;

public class HintPop
{
	/// <summary>
	/// Shared server client, fetched once when the class is first used.
	/// </summary>
	private static LinkBlastPointServerUtils pointUtils = LinkBlastPointServerUtils.GetInstance ();
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Only LoadFromServer writes this. It holds the last balance read, or 0 after a failed read.
	/// </summary>
	private static int coinCount_private = 0;

	public static int coinCount {
		get {
			return coinCount_private;
		}
		set {

		}
	}

	public static int coinGet = 1;
	public static int coinUseHint = 1;
	public static int coinUseHintMore = 3;
	public static int hintCoinRest = 0;
	/// <summary>
	/// CoinRest subtracts Globals.coinCount["hintCoin"] from this to get hintCoinRest.
	/// </summary>
	public static int hintCoinRest_default = 8;
	/// <summary>
	/// Built once in Initialize from the device UUID and the app id, joined by an underscore. Every
	/// server call here passes it as the account key.
	/// </summary>
	private static string appUUID = string.Empty;

	public static void Initialize ()
	{
		if (appUUID == string.Empty) {
			appUUID = com.dornetro.unityLibraries.LS.Globals.UUID + "_" + com.dornetro.unityLibraries.LS.Globals.dornetroAppId;
		}

		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["HintPop"]);

		// Each Find path names a panel and its button. A yes on either earn-coins panel launches
		// the offer wall. A no restores the ad layout of the screen beneath: the hint list for a
		// hint, or the hint page for an extra hint.
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet/hint_popup_yes"), delegate() {
			MainScript.launchOfferWall_metaps ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet/hint_popup_no"), delegate() {
			HintList.SetAdPosition ();
			Control.subLayouts ["HintPop"].SetActive (false);
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet/hint_popup_yes"), delegate() {
			MainScript.launchOfferWall_metaps ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet/hint_popup_no"), delegate() {
			Hint.SetAdPosition ();
			Control.subLayouts ["HintPop"].SetActive (false);
		});
		// The spend happens on the server first. Only after it and the reload succeed is the
		// per-hint flag set and the list redrawn, so a failed call leaves the hint locked and
		// shows TitlePop.
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse/hint_popup_yes"), delegate() {
			UseCoin (coinUseHint, "hint", delegate {
				Globals.coinFlags["coinUse_Hint" + HintList.hintNumber] = true;

				HintList.DisplayHintList();
				
				Control.subLayouts ["HintPop"].SetActive (false);
			}, delegate() {
				Control.subLayouts ["HintPop"].SetActive (false);
				Control.subLayouts ["TitlePop"].SetActive (true);
			});
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse/hint_popup_no"), delegate() {
			HintList.SetAdPosition ();
			Control.subLayouts ["HintPop"].SetActive (false);
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse/hint_popup_yes"), delegate() {
			// Same flow for an extra hint. The flag set here is what makes Hint.DisplayHint slide
			// in the after button on the redraw that follows.
			UseCoin (coinUseHintMore, "hintMore", delegate {
				Globals.coinFlags["coinUse_HintMore" + HintList.hintNumber] = true;
				
				Hint.DisplayHint();
				
				Control.subLayouts ["HintPop"].SetActive (false);
			}, delegate() {
				Control.subLayouts ["HintPop"].SetActive (false);
				Control.subLayouts ["TitlePop"].SetActive (true);
			});
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse/hint_popup_no"), delegate() {
			Hint.SetAdPosition ();
			Control.subLayouts ["HintPop"].SetActive (false);
		});
		// These three message panels have only a close button, and each returns to the hint list
		// ad layout.
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest/hint_popup_batsu"), delegate() {
			HintList.SetAdPosition ();
			Control.subLayouts ["HintPop"].SetActive (false);
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp/hint_popup_batsu"), delegate() {
			HintList.SetAdPosition ();
			Control.subLayouts ["HintPop"].SetActive (false);
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone/hint_popup_batsu"), delegate() {
			HintList.SetAdPosition ();
			Control.subLayouts ["HintPop"].SetActive (false);
		});
	}

	/// <summary>
	/// Panels are toggled before the root is activated, so the popup does not appear showing the
	/// previously chosen panel.
	/// </summary>
	public static void DisplayCoinGet_Hint ()
	{
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (true);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);

		Control.subLayouts ["HintPop"].SetActive (true);
		
		SetAdPosition ();
	}

	public static void DisplayCoinGet_HintMore ()
	{
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (true);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);
		
		Control.subLayouts ["HintPop"].SetActive (true);
		
		SetAdPosition ();
	}

	public static void DisplayCoinUse_Hint ()
	{
		// コイン使う
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (true);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);
		
		Control.subLayouts ["HintPop"].SetActive (true);
		
		SetAdPosition ();
	}

	public static void DisplayCoinUse_HintMore ()
	{
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (true);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);
		
		Control.subLayouts ["HintPop"].SetActive (true);
		
		SetAdPosition ();
	}

	public static void DisplayCoinRest ()
	{
		// あと○枚
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (true);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);
		
		Control.subLayouts ["HintPop"].SetActive (true);

		CoinRest ();

		SetAdPosition ();
	}

	public static void DisplayCoinComp ()
	{
		// ありがとう
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (true);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);

		Control.subLayouts ["HintPop"].SetActive (true);
		
		SetAdPosition ();
	}

	public static void DisplayCoinNone ()
	{
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
		Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (true);
		
		Control.subLayouts ["HintPop"].SetActive (true);
		
		SetAdPosition ();
	}

	public static void CoinRest ()
	{
		// Example: the default of 8 and a hintCoin count of 3 give 5, which is written to the
		// panel's number1 and number2 images.
		hintCoinRest = hintCoinRest_default - Globals.coinCount["hintCoin"];

		ImageUtils.SetImageNumbers (hintCoinRest, new Transform[]{ Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest/restCoin/number1").transform, Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest/restCoin/number2").transform }, new Transform[]{ });
	}

	public static void LoadFromServer (Action successAction, Action failedAction)
	{
		// GetPointByServer returns the balance directly, so the callbacks run before this method
		// returns. -1 is treated as the failure value.
		int point = pointUtils.GetPointByServer (appUUID, 0);

		if (point != -1) {
			coinCount_private = point;
			successAction ();
		} else {
			// Zeroing on failure stops later reads of coinCount from showing a stale balance.
			coinCount_private = 0;
			failedAction ();
		}
	}

	public static void UPCoin (int upPoint, Action successAction, Action failedAction)
	{
		// Only Success reloads the balance; every other result goes straight to failedAction. If
		// the reload fails after a good point-up, failedAction still runs.
		LinkBlastPointServerUtils.PointUpResult res = pointUtils.ServerPointUp (upPoint, appUUID);
        switch (res) {
		case LinkBlastPointServerUtils.PointUpResult.Success:
			LoadFromServer (successAction, failedAction);
            break;
        default:
			failedAction ();
            break;
        }
	}

	public static void UseCoin (int usePoint, string tag, Action successAction, Action failedAction)
	{
		// The transaction code joins the local time, down to a ten-thousandth of a second, with a
		// random fraction, which makes repeated codes unlikely. It is sent along with the tag,
		// such as "hintMore" for an extra hint.
		System.Random rnd = new System.Random ();

		string txCode = System.DateTime.Now.ToString ("yyyyMMddHHmmss.ffff") + "_" + rnd.NextDouble ();
		
		bool res = pointUtils.ServerPointUse (appUUID, usePoint, new string[]{tag, txCode});
		// A false result skips the reload, so coinCount keeps its old value.
		if (res) {
			LoadFromServer (successAction, failedAction);
		} else {
			failedAction ();
		}
	}

	/// <summary>
	/// Reloads the balance and writes it into the counters on the HintList, Hint and HintMore
	/// layouts at once, so each screen shows the same number whichever one opens next.
	/// </summary>
	public static void NowPoint ()
	{
		LoadFromServer (delegate() {
			ImageUtils.SetImageNumbers (coinCount, new Transform[]{ Control.subLayouts ["HintList"].transform.Find ("nowPoint/number_1").transform, Control.subLayouts ["HintList"].transform.Find ("nowPoint/number_2").transform }, new Transform[]{ });
			ImageUtils.SetImageNumbers (coinCount, new Transform[]{ Control.subLayouts ["Hint"].transform.Find ("nowPoint/number_1").transform, Control.subLayouts ["Hint"].transform.Find ("nowPoint/number_2").transform }, new Transform[]{ });
			ImageUtils.SetImageNumbers (coinCount, new Transform[]{ Control.subLayouts ["HintMore"].transform.Find ("nowPoint/number_1").transform, Control.subLayouts ["HintMore"].transform.Find ("nowPoint/number_2").transform }, new Transform[]{ });
		}, delegate() {
			Control.subLayouts ["TitlePop"].SetActive (true);
		});
	}

	/// <summary>
	/// The three ConnectConf methods differ only in their success step. HintConnectConf also resets
	/// HintList.page to 1, so the list opens on its first page.
	/// </summary>
	public static void StartConnectConf ()
	{
		LoadFromServer (delegate() {
			TitleScript.OnClick_Start ();
		}, delegate() {
			Control.subLayouts ["TitlePop"].SetActive (true);
		});
	}

	public static void ContinueConnectConf ()
	{
		LoadFromServer (delegate() {
			TitleScript.OnClick_Continue ();
		}, delegate() {
			Control.subLayouts ["TitlePop"].SetActive (true);
		});
	}

	public static void HintConnectConf ()
	{
		LoadFromServer (delegate() {
			HintList.page = 1;
			HintList.DisplayHintList ();
		}, delegate() {
			Control.subLayouts ["TitlePop"].SetActive (true);
		});
	}

	/// <summary>
	/// While the popup is open, only the icon ad stays visible, moved to y -220. The close handlers
	/// call Hint.SetAdPosition or HintList.SetAdPosition to put back the layout of the screen
	/// beneath.
	/// </summary>
	public static void SetAdPosition ()
	{
		AdManager ad = AdManager.GetInstance ();
		
		ad.HideAll ();
		ad.ShowSelect ("IMobileIconAd_bottom");
		ad.Get ("IMobileIconAd_bottom").Move (0, -220);
	}
}
