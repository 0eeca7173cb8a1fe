// Stand-in for NGUI's widgets: buttons that run their delegates when clicked, and labels whose
// text is looked up in a small static localization table.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback ();

	private Callback callback;

	public EventDelegate (Callback call)
	{
		callback = call;
	}

	public void Execute ()
	{
		callback ();
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate> ();

	/// <summary>
	/// A click runs the button's delegates.
	/// </summary>
	public void OnClick ()
	{
		foreach (EventDelegate del in onClick) {
			del.Execute ();
		}
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public static class Localization
{
	public static Dictionary<string, string> dictionary = new Dictionary<string, string> ();
}

public class UILocalize : MonoBehaviour
{
	public string key;

	/// <summary>
	/// Sets the label's text to the key's entry, or to the key itself where there is none.
	/// </summary>
	public void ReLocalize ()
	{
		string text;
		GetComponent<UILabel> ().text = Localization.dictionary.TryGetValue (key, out text) ? text : key;
	}
}
