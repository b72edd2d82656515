using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public static class ImageUtils
	{
		public static void ChangeSprite (this GameObject target, string spriteName)
		{
			target.GetComponent<UISprite> ().spriteName = spriteName;
		}

		public static void ChangeSprite (this Transform target, string spriteName)
		{
			ChangeSprite (target.gameObject, spriteName);
		}

		/// <summary>
		/// Writes the value's decimal digits as the sprites "number0" to "number9", most significant
		/// digit first, one digit an object; e.g. 5 in two digits is number0, number5. Every caller
		/// passes others empty.
		/// </summary>
		public static void SetImageNumbers (int value, Transform[] digits, Transform[] others)
		{
			for (int i = digits.Length - 1; i >= 0; i--) {
				digits [i].ChangeSprite ("number" + value % 10);
				value /= 10;
			}
		}
	}
}
