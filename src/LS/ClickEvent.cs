using System;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	/// <summary>
	/// The component that runs an object's action when the object gets OnClick.
	/// </summary>
	public class ClickEvent : MonoBehaviour
	{
		private Action action;

		/// <summary>
		/// Setting it again replaces the action. OnClick is the only trigger there is.
		/// </summary>
		public static void SetOnClickEvent (GameObject target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
		{
			ClickEvent clickEvent = target.GetComponent<ClickEvent> ();
			if (clickEvent == null) {
				clickEvent = target.AddComponent<ClickEvent> ();
			}
			clickEvent.action = action;
		}

		public static void SetOnClickEvent (Transform target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
		{
			SetOnClickEvent (target.gameObject, action, trigger);
		}

		private void OnClick ()
		{
			action ();
		}
	}
}
