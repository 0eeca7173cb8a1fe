using UnityEngine;

/// <summary>
/// Holds the scene's buttons and labels for the controller
/// </summary>
public class GUIManager : MonoBehaviour
{
	public UIButton NextButton;
	public UIButton PreviousButton;
	public UILocalize MessageLocalize;
	public UILocalize HeaderLocalize;

	private static GUIManager instance;

	public static GUIManager Instance {
		get {
			return instance;
		}
	}

	void Awake ()
	{
		instance = this;
	}
}
