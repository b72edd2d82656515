// Stand-in for NGUI, the UI kit: the button trigger, the sprite and label widgets, and the input
// part of UICamera, through which the host and the tests tap the scene's objects.
using UnityEngine;

public class UIButtonMessage
{
	public enum Trigger
	{
		OnClick
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UICamera
{
	/// <summary>
	/// An object is on screen when it and its parents are active and none of them stands at
	/// |x| >= 1000, where the game parks what it takes away (x = 1500).
	/// </summary>
	public static bool IsOnScreen (GameObject target)
	{
		if (!target.activeInHierarchy) {
			return false;
		}
		for (Transform t = target.transform; t != null; t = t.parent) {
			if (System.Math.Abs (t.localPosition.x) >= 1000) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// A tap: an object on screen gets OnClick; one off screen is refused (false).
	/// </summary>
	public static bool Tap (GameObject target)
	{
		if (!IsOnScreen (target)) {
			return false;
		}
		target.SendMessage ("OnClick");
		return true;
	}
}
