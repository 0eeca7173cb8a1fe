using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine host's part: loads the scene, then runs one frame a line of typed input
/// and prints what is shown.
/// </summary>
public static class Host
{
	private static GUIManager gui;
	private static TrackableBehaviour target;
	private static List<GameObject> models;

	public static void Main ()
	{
		Load ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine (Run (line));
		}
	}

	/// <summary>
	/// Creates each object before the ones whose Awake needs it, runs the first frame and
	/// reports the target not found.
	/// </summary>
	public static void Load ()
	{
		PlayerLoop.NewScene ();
		new GameObject ("Camera").AddComponent<Camera> ().transform.localRotation = Quaternion.AngleAxis (90, new Vector3 (1, 0, 0));
		gui = new GameObject ("GUI").AddComponent<GUIManager> ();
		gui.NextButton = new GameObject ("Next").AddComponent<UIButton> ();
		gui.PreviousButton = new GameObject ("Previous").AddComponent<UIButton> ();
		gui.MessageLocalize = Label ("Message");
		gui.HeaderLocalize = Label ("Header");
		GameObject imageTarget = new GameObject ("ImageTarget");
		target = imageTarget.AddComponent<TrackableBehaviour> ();
		imageTarget.AddComponent<SubscriebableEventHandler> ();
		GameObject controller = new GameObject ("Controller");
		controller.AddComponent<GestureHandler> ();
		controller.AddComponent<ModelsController> ();
		models = new List<GameObject> ();
		foreach (string name in new string[] { "Ship", "Ball", "Cube" }) {
			GameObject model = new GameObject (name);
			string key = name.ToLower ();
			model.AddComponent<ModelBehaviour> ().Key = key;
			Localization.dictionary [key] = name;
			Localization.dictionary [key + "Desc"] = "A blank " + key;
			models.Add (model);
		}
		PlayerLoop.Frame ();
		target.SetStatus (TrackableBehaviour.Status.NOT_FOUND);
	}

	static UILocalize Label (string name)
	{
		GameObject label = new GameObject (name);
		label.AddComponent<UILabel> ();
		return label.AddComponent<UILocalize> ();
	}

	/// <summary>
	/// Runs one frame with the line's input and tells what is shown, or that the line can't be read.
	/// </summary>
	public static string Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words [0]) {
		case "":
			break;
		case "next":
			gui.NextButton.OnClick ();
			break;
		case "previous":
			gui.PreviousButton.OnClick ();
			break;
		case "left":
			Input.keysUp.Add (KeyCode.LeftArrow);
			break;
		case "right":
			Input.keysUp.Add (KeyCode.RightArrow);
			break;
		case "found":
			target.SetStatus (TrackableBehaviour.Status.TRACKED);
			break;
		case "lost":
			target.SetStatus (TrackableBehaviour.Status.NOT_FOUND);
			break;
		case "touch":
			if (!ReadTouches (words)) {
				return "can't read: " + line;
			}
			break;
		default:
			return "can't read: " + line;
		}
		PlayerLoop.Frame ();
		GameObject shown = models.Find (m => m.activeSelf);
		Transform t = shown == null ? null : shown.transform;
		return (t == null ? "none" : shown.name + " " + t.localPosition + " " + t.localRotation + " " + t.localScale)
			+ " | " + gui.MessageLocalize.GetComponent<UILabel> ().text + " | " + gui.HeaderLocalize.GetComponent<UILabel> ().text;
	}

	/// <summary>
	/// Reads "touch PHASE x y dx dy", with a second finger's "x y dx dy" after it.
	/// </summary>
	static bool ReadTouches (string[] words)
	{
		TouchPhase phase;
		if (words.Length != 6 && words.Length != 10 || !Enum.TryParse (words [1], out phase)) {
			return false;
		}
		float[] n = new float[words.Length - 2];
		for (int i = 0; i < n.Length; i++) {
			if (!float.TryParse (words [i + 2], NumberStyles.Float, CultureInfo.InvariantCulture, out n [i])) {
				return false;
			}
		}
		for (int i = 0; i < n.Length; i += 4) {
			Input.touches.Add (new Touch { phase = phase, position = new Vector2 (n [i], n [i + 1]), deltaPosition = new Vector2 (n [i + 2], n [i + 3]) });
		}
		return true;
	}
}
