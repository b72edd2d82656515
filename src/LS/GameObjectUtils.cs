using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public static class GameObjectUtils
	{
		/// <summary>
		/// Every descendant of the object, children and theirs, keyed by its name.
		/// </summary>
		public static Dictionary<string, GameObject> FindAllChildrenGameObject (this GameObject parent)
		{
			Dictionary<string, GameObject> children = new Dictionary<string, GameObject> ();
			foreach (Transform child in parent.transform) {
				children [child.gameObject.name] = child.gameObject;
				foreach (KeyValuePair<string, GameObject> descendant in FindAllChildrenGameObject (child.gameObject)) {
					children [descendant.Key] = descendant.Value;
				}
			}
			return children;
		}
	}
}
