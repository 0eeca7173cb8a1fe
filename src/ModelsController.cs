using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller class gets Targets and Models and manages it
/// </summary>
public class ModelsController : MonoBehaviour
{
	private int currentModel;

	/// <summary>
	/// Contains refernce to current getting model game object
	/// </summary>
	private GameObject currentModelGameObject;
	private static ModelsController instance;
	private List<ModelBehaviour> allModelBehaviours = new List<ModelBehaviour>();
	private List<TrackableBehaviour> currentTrackableBehaviours = new List<TrackableBehaviour>();

	/// <summary>
	/// Set current model index to display.
	/// Also changes message.
	/// </summary>
	/// <value>The current model.</value>
	public int CurrentModel {
		get {
			return currentModel;
		}
		set {
			// Any index past the last model wraps to 0 and any negative index wraps to the last,
			// so with 3 models, 3 becomes 0 and -1 becomes 2. With no models, the index becomes -1
			// and the indexing below throws.
			if (value > allModelBehaviours.Count - 1) {
				currentModel = 0;
			} else if (value < 0) {
				currentModel = allModelBehaviours.Count - 1;
			} else {
				currentModel = value;
			}

			ModelBehaviour mb = allModelBehaviours [currentModel];

			// This loop only resets the selected model and points the message at its Key and the
			// header at Key + "Desc". It does not activate or hide anything; ShowModel does that.
			foreach (ModelBehaviour behaviour in allModelBehaviours) {
				if (behaviour == mb) {
					behaviour.Default ();
					GUIManager.Instance.MessageLocalize.key = behaviour.Key;
					GUIManager.Instance.MessageLocalize.ReLocalize ();
					GUIManager.Instance.HeaderLocalize.key = behaviour.Key + "Desc";
					GUIManager.Instance.HeaderLocalize.ReLocalize ();
				}
			}
		}
	}

	public static ModelsController Instance {
		get {
			return instance;
		}
	}

	void Start(){
	}

	void Update(){
		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			OnLeftSwipe ();
		}
		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			OnRightSwipe ();
		}
	}

	void Awake ()
	{
		instance = this;

		// Only handlers that already exist when Awake runs get subscribed. Ones created later
		// never report to this controller.
		SubscriebableEventHandler[] listenerHandlers = FindObjectsOfType<SubscriebableEventHandler> ();
		foreach (SubscriebableEventHandler handler in listenerHandlers) {
			handler.OnTrackingFound += OnTrackingFound;
			handler.OnTrackingLost += OnTrackingLost;
		}	

		GestureHandler gestureHandler = GetComponent<GestureHandler> ();

		gestureHandler.OnRightSwipe += OnRightSwipe;
		gestureHandler.OnLeftSwipe += OnLeftSwipe;
		gestureHandler.OnZoom += OnZoom;
		gestureHandler.OnFingerRotation += OnFingerRotation;
		gestureHandler.OnDoubleFingerMove += OnDoubleFingerMove;
		gestureHandler.OnFingerMove += OnFingerMove;

		// GUIManager.Instance must already be set here, or this line throws.
		GUIManager.Instance.NextButton.onClick.Add (new EventDelegate (OnRightSwipe));
		GUIManager.Instance.PreviousButton.onClick.Add (new EventDelegate (OnLeftSwipe));
	}

	/// <summary>
	/// Raises the finger move event.
	/// Simulates move current getting target model
	/// </summary>
	/// <param name="delta">Delta.</param>
	void OnFingerMove(Vector2 delta){
		if (currentModelGameObject == null) {
			return;
		}

		Transform t = currentModelGameObject.transform;

		Vector3 move = Camera.main.transform.up * delta.x + Vector3.Cross (Camera.main.transform.forward, Camera.main.transform.up) * delta.y;
		Vector3 up = t.forward;
		Vector3 right = Vector3.Cross (t.forward, t.up);
		// Projects the camera-relative drag onto the model's own forward and right axes, then maps
		// those onto local X and Z so the model slides along the target plane.
		Vector3 newpos = -Vector3.left * (Vector3.Dot (move, up)) + Vector3.forward * (Vector3.Dot (move, right));
		t.localPosition -= newpos;
	}

	/// <summary>
	/// Raises the double finger move event.
	/// Simulates elevation for current getting target model
	/// </summary>
	/// <param name="delta">Delta.</param>
	void OnDoubleFingerMove(Vector2 delta){
		if (currentModelGameObject == null) {
			return;
		}

		Vector3 oldPosition = currentModelGameObject.transform.localPosition;
		currentModelGameObject.transform.localPosition += Vector3.up * delta.y;
		// Raising or lowering is undone whenever it would push the model below local y = 0, so it
		// never sinks under the target.
		if (currentModelGameObject.transform.localPosition.y < 0) {
			currentModelGameObject.transform.localPosition = oldPosition;
		}
	}

	/// <summary>
	/// Raises the finger rotation event.
	/// Simulates circle rotation current getting target model 
	/// </summary>
	/// <param name="delta">Delta.</param>
	void OnFingerRotation(float delta){
		if (currentModelGameObject == null) {
			return;
		}

		// Rotates about the world origin and world up axis, not about the model's own pivot.
		currentModelGameObject.transform.RotateAround (Vector3.zero, Vector3.up, delta);
	}

	/// <summary>
	/// Raises the zoom event.
	/// Simulates scale current getting target model
	/// </summary>
	/// <param name="delta">Delta.</param>
	void OnZoom(float delta){
		if (currentModelGameObject == null) {
			return;
		}

		// Scale is multiplicative, so a delta of 0.1 grows the model by 10%. A delta of -1 scales
		// it to zero, and anything below -1 flips it.
		currentModelGameObject.transform.localScale *= 1f + delta;
	}

	/// <summary>
	/// Raises the left swipe event.
	/// Simulate Previous button
	/// </summary>
	void OnLeftSwipe ()
	{
		CurrentModel--;
		// Switching models only changes what is shown while a target is visible. Otherwise just
		// the index and texts change, and the next tracking-found event shows the new model.
		if (currentModelGameObject != null) {
			ShowModel(CurrentModel);
		}
	}

	/// <summary>
	/// Raises the right swipe event
	/// Simulate Next button
	/// </summary>
	void OnRightSwipe ()
	{
		CurrentModel++;
		if (currentModelGameObject != null) {
			ShowModel(CurrentModel);
		}
	}

	/// <summary>
	/// Raises the tracking lost event.
	/// Hides all models in current targets
	/// </summary>
	/// <param name="tb">Tb.</param>
	void OnTrackingLost (TrackableBehaviour tb)
	{
		Debug.LogWarning ("OnTrackingLost " + tb.name);
		RemoveFromCurrentTrackableBehaviours (tb);
		// Models are hidden only once no target is tracked.
		if (currentTrackableBehaviours.Count == 0) {
			HideAllModel ();
		}
	}

	/// <summary>
	/// Raises the tracking found event.
	/// Display get model in taget
	/// </summary>
	/// <param name="tb">Tb.</param>
	void OnTrackingFound (TrackableBehaviour tb)
	{
		Debug.LogWarning ("OnTrackingFound " + tb.name);
		AddToCurrentTrackableBehaviours (tb);
		// Shows the same selected model whichever target was found, and it is the same for every
		// target.
		ShowModel (CurrentModel);
	}

	/// Add new model behaviour and sort list.
	public void AddModel (ModelBehaviour mb)
	{
		allModelBehaviours.Add (mb);
		// Models are kept in ordinal name order, so the step order does not depend on the order in
		// which AddModel is called.
		allModelBehaviours.Sort (delegate(ModelBehaviour modelBehaviour, ModelBehaviour behaviour) {
			return string.Compare (modelBehaviour.name, behaviour.name, System.StringComparison.Ordinal);
		});
	}

	/// <summary>
	/// Add current target to list
	/// </summary>
	/// <param name="tb">Tb.</param>
	void AddToCurrentTrackableBehaviours (TrackableBehaviour tb)
	{
		if (!currentTrackableBehaviours.Contains (tb)) {
			currentTrackableBehaviours.Add (tb);
		}
	}

	/// <summary>
	/// Remove current targer from list
	/// </summary>
	/// <param name="tb">Tb.</param>
	void RemoveFromCurrentTrackableBehaviours (TrackableBehaviour tb)
	{
		if (currentTrackableBehaviours.Contains (tb)) {
			currentTrackableBehaviours.Remove (tb);
		}
	}

	/// Displays the model.
	void ShowModel (int index)
	{
		Debug.LogWarning ("ShowModel " + index);
		// An index past the end is ignored. The previously shown model stays active and
		// currentModelGameObject is kept.
		if (allModelBehaviours.Count > index) {
			ModelBehaviour mb = allModelBehaviours [index];

			foreach (ModelBehaviour behaviour in allModelBehaviours) {
				if (behaviour == mb) {
					behaviour.gameObject.SetActive (true);
					currentModelGameObject = behaviour.gameObject;
				} else {
					behaviour.gameObject.SetActive (false);
				}
			}
		}
	}

	/// Hides all models.
	void HideAllModel ()
	{
		foreach (ModelBehaviour behaviour in allModelBehaviours) {
			behaviour.gameObject.SetActive (false);
		}
		currentModelGameObject = null;
	}
}
