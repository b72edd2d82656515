using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public class Globals
	{
		/// <summary>
		/// The device's id; with dornetroAppId it makes the player's account on the point server.
		/// </summary>
		public static string UUID {
			get { return SystemInfo.deviceUniqueIdentifier; }
		}

		public static string dornetroAppId = "escape8rooms";
	}
}
