// Stand-in for Vuforia's image tracker: the host sets a target's status, and each registered
// handler hears of the change.
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour
{
	public enum Status
	{
		UNKNOWN,
		NOT_FOUND,
		DETECTED,
		TRACKED,
		EXTENDED_TRACKED,
	}

	private Status status = Status.UNKNOWN;
	private List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler> ();

	public void RegisterTrackableEventHandler (ITrackableEventHandler handler)
	{
		handlers.Add (handler);
	}

	/// <summary>
	/// Set by the host when the tracker sees the target change.
	/// </summary>
	public void SetStatus (Status newStatus)
	{
		Status previousStatus = status;
		status = newStatus;
		if (previousStatus != newStatus) {
			foreach (ITrackableEventHandler handler in handlers) {
				handler.OnTrackableStateChanged (previousStatus, newStatus);
			}
		}
	}
}
