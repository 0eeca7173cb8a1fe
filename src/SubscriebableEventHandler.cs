/*
 * Turns tracking status changes of the TrackableBehaviour on the same game object into two events:
 * DETECTED, TRACKED or EXTENDED_TRACKED raises OnTrackingFound, and any other status raises
 * OnTrackingLost. Start registers this handler only when that component exists.
 */
using UnityEngine;

/// <summary>
/// Simple event interface
/// </summary>
public class SubscriebableEventHandler : MonoBehaviour,ITrackableEventHandler{
	/// <summary>
	/// Empty default delegates let both events be invoked without a null check, even with no
	/// subscriber.
	/// </summary>
	public System.Action<TrackableBehaviour> OnTrackingFound = delegate(TrackableBehaviour tb) {
	};
	public System.Action<TrackableBehaviour> OnTrackingLost = delegate(TrackableBehaviour tb) {
	};

	private TrackableBehaviour mTrackableBehaviour;

	void Start ()
	{
		mTrackableBehaviour = GetComponent<TrackableBehaviour> ();
		if (mTrackableBehaviour) {
			mTrackableBehaviour.RegisterTrackableEventHandler (this);
		}
	}

	public void OnTrackableStateChanged (
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED ||
		    newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
			OnTrackingFound (mTrackableBehaviour);
		} else {
			OnTrackingLost (mTrackableBehaviour);
		}
	}
}
