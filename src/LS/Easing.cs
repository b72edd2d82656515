using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	/// <summary>
	/// Named tweens from one value to another, advanced once a frame by Update.
	/// </summary>
	public class Easing
	{
		public enum Type
		{
			QuarticIn
		}

		private class Tween
		{
			public float duration, from, to, time;
			public Action<float> onUpdate;
			public Action onComplete;
		}

		private static Dictionary<string, Tween> tweens = new Dictionary<string, Tween> ();

		/// <summary>
		/// A new tween of a name that runs already replaces it. QuarticIn eases by t^4.
		/// </summary>
		public static void EasyStart (string name, Type type, float duration, float from, float to, Action<float> onUpdate, Action onComplete)
		{
			tweens [name] = new Tween { duration = duration, from = from, to = to, onUpdate = onUpdate, onComplete = onComplete };
		}

		/// <summary>
		/// Advances every tween by Time.deltaTime; one that reaches its end is removed and its
		/// onComplete runs once. MainScript calls it every frame.
		/// </summary>
		public static void Update ()
		{
			foreach (KeyValuePair<string, Tween> pair in new List<KeyValuePair<string, Tween>> (tweens)) {
				Tween tween = pair.Value;
				tween.time = Math.Min (tween.time + Time.deltaTime, tween.duration);
				float t = tween.time / tween.duration;
				tween.onUpdate (tween.from + (tween.to - tween.from) * t * t * t * t);
				if (tween.time >= tween.duration) {
					tweens.Remove (pair.Key);
					tween.onComplete ();
				}
			}
		}
	}
}
