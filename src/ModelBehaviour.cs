using UnityEngine;

/// <summary>
/// One model on the image target
/// </summary>
public class ModelBehaviour : MonoBehaviour
{
	/// <summary>
	/// Localization key of the model's message; the header's is Key + "Desc".
	/// </summary>
	public string Key;

	private Vector3 defaultPosition;
	private Quaternion defaultRotation;
	private Vector3 defaultScale;

	void Start ()
	{
		defaultPosition = transform.localPosition;
		defaultRotation = transform.localRotation;
		defaultScale = transform.localScale;
		ModelsController.Instance.AddModel (this);
	}

	/// <summary>
	/// Puts the model back where it was loaded, undoing the gestures.
	/// </summary>
	public void Default ()
	{
		transform.localPosition = defaultPosition;
		transform.localRotation = defaultRotation;
		transform.localScale = defaultScale;
	}
}
