using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public class Control
	{
		/// <summary>
		/// Every layout of the scene by its name, e.g. "Room1" or "HintPop"; MainScript fills it.
		/// </summary>
		public static Dictionary<string, GameObject> subLayouts = new Dictionary<string, GameObject> ();
	}
}
