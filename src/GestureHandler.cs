using UnityEngine;

/// <summary>
/// Turns touches into swipes, moves, zooms and rotations
/// </summary>
public class GestureHandler : MonoBehaviour
{
	/// <summary>
	/// One finger moving further than this many pixels along x in one frame is a swipe.
	/// </summary>
	public float SwipeThreshold = 50f;

	/// <summary>
	/// Turns finger movement in pixels into model movement.
	/// </summary>
	public float MoveScale = 0.01f;

	public System.Action OnRightSwipe = delegate() {
	};
	public System.Action OnLeftSwipe = delegate() {
	};
	public System.Action<float> OnZoom = delegate(float delta) {
	};
	public System.Action<float> OnFingerRotation = delegate(float delta) {
	};
	public System.Action<Vector2> OnDoubleFingerMove = delegate(Vector2 delta) {
	};
	public System.Action<Vector2> OnFingerMove = delegate(Vector2 delta) {
	};

	/// <summary>
	/// Set once the current touch has swiped; the rest of that touch raises nothing.
	/// </summary>
	private bool swiped;

	void Update ()
	{
		if (Input.touchCount == 1) {
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
				swiped = false;
			} else if (touch.phase == TouchPhase.Moved && !swiped) {
				if (touch.deltaPosition.x > SwipeThreshold) {
					swiped = true;
					OnRightSwipe ();
				} else if (touch.deltaPosition.x < -SwipeThreshold) {
					swiped = true;
					OnLeftSwipe ();
				} else {
					OnFingerMove (touch.deltaPosition * MoveScale);
				}
			}
		} else if (Input.touchCount == 2) {
			Touch first = Input.GetTouch (0);
			Touch second = Input.GetTouch (1);
			Vector2 now = second.position - first.position;
			Vector2 before = now - (second.deltaPosition - first.deltaPosition);
			OnZoom (now.magnitude / before.magnitude - 1f);
			OnFingerRotation (Vector2.SignedAngle (before, now));
			OnDoubleFingerMove ((first.deltaPosition + second.deltaPosition) * (0.5f * MoveScale));
		}
	}
}
