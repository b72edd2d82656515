using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// The more hint (layout HintMore), bought with HintPop.coinUseHintMore coins on the hint screen.
/// </summary>
public class HintMore
{
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject> ();

	public static void Initialize ()
	{
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["HintMore"]);

		ClickEvent.SetOnClickEvent (GO ["hintmore_back"], delegate() {
			Hint.DisplayHint ();
		});
	}

	public static void DisplayMoreHint ()
	{
		Control.subLayouts ["Hint"].SetActive (false);
		Control.subLayouts ["HintMore"].SetActive (true);

		GO ["hintmore_text"].ChangeSprite ("hintmore_" + HintList.hintNumber);

		HintPop.NowPoint ();
	}

	/// <summary>
	/// The ads stand as on the hint screen.
	/// </summary>
	public static void SetAdPosition ()
	{
		Hint.SetAdPosition ();
	}
}
