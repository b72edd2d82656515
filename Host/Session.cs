// Unity's part, and no more: the scene placeholder loaded, MainScript started on its root, taps
// through the UICamera stand-in, frames at 1/60 s, and the quit. The host and the tests play
// through this class.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Session
{
	public GameObject scene;
	public Transform layouts;

	public Session ()
	{
		scene = SceneLoader.Load ();
		layouts = scene.transform.Find ("Layouts");
		scene.AddComponent<MainScript> ();
		scene.SendMessage ("Start");
	}

	/// <summary>
	/// One line of the host's input: "tap " and a path under Layouts/, or "look". Then 3 s of frames
	/// run. Returns what the host prints: the command's answer and the label texts that changed.
	/// </summary>
	public string Play (string line)
	{
		StringBuilder output = new StringBuilder ();
		string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		Dictionary<string, string> before = Labels ();
		if (words.Length == 2 && words [0] == "tap") {
			Transform target = layouts.Find (words [1].Trim ());
			if (target == null) {
				output.AppendLine ("there is no Layouts/" + words [1]);
			} else if (!UICamera.Tap (target.gameObject)) {
				output.AppendLine ("refused: " + words [1] + " is not on screen");
			}
		} else if (words.Length == 1 && words [0] == "look") {
			output.Append (Look ());
		} else if (words.Length > 0) {
			output.AppendLine ("commands: tap <path under Layouts/>, look");
		}
		for (int i = 0; i < 180; i++) {
			scene.SendMessage ("Update");
		}
		foreach (KeyValuePair<string, string> label in Labels ()) {
			if (label.Value != before [label.Key]) {
				output.AppendLine (label.Key + ": " + label.Value);
			}
		}
		return output.ToString ();
	}

	public void Quit ()
	{
		scene.SendMessage ("OnApplicationQuit");
	}

	/// <summary>
	/// The objects on screen in the active layouts, one a line: the path to tap, the sprite name
	/// and the label text.
	/// </summary>
	public string Look ()
	{
		StringBuilder look = new StringBuilder ();
		Visit (layouts, string.Empty, (path, target) => {
			if (!UICamera.IsOnScreen (target)) {
				return;
			}
			UISprite sprite = target.GetComponent<UISprite> ();
			UILabel label = target.GetComponent<UILabel> ();
			look.AppendLine (path + (sprite != null ? "  [" + sprite.spriteName + "]" : string.Empty) + (label != null ? "  \"" + label.text + "\"" : string.Empty));
		});
		return look.ToString ();
	}

	private Dictionary<string, string> Labels ()
	{
		Dictionary<string, string> labels = new Dictionary<string, string> ();
		Visit (layouts, string.Empty, (path, target) => {
			UILabel label = target.GetComponent<UILabel> ();
			if (label != null) {
				labels [path] = label.text;
			}
		});
		return labels;
	}

	private static void Visit (Transform parent, string prefix, Action<string, GameObject> action)
	{
		foreach (Transform child in parent) {
			string path = prefix + child.gameObject.name;
			action (path, child.gameObject);
			Visit (child, path + "/", action);
		}
	}
}
