/*
 * Each test gets a fresh scene from Host.Load in the constructor, because xUnit builds a new
 * instance per test: the target starts NOT_FOUND and Ball is selected. It then feeds Host.Run
 * lines and checks the printed model name, position, rotation and scale, followed by the message
 * and header labels.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Runs each job through the scene that the start loads and the frames that it runs.
/// </summary>
public class ViewerTests
{
	public ViewerTests ()
	{
		Host.Load ();
	}

	[Fact]
	public void ButtonsAndArrowsStepThroughModelsInNameOrderWrappingAndResetTheSelected ()
	{
		Host.Run ("found");
		Host.Run ("touch Moved 100 100 5 0");
		// The 5-pixel move shifted Ball, yet Ball shows at (0, 0, 0) again at 662. Steps go Ball,
		// Cube, Ship and wrap, and the right arrow steps like next.
		Assert.Equal ("Cube (0.00, 0.00, 0.00) (0.00, 0.00, 0.00, 1.00) (1.00, 1.00, 1.00) | Cube | A blank cube", Host.Run ("next"));
		Assert.StartsWith ("Ship", Host.Run ("right"));
		Assert.StartsWith ("Ball (0.00, 0.00, 0.00)", Host.Run ("right"));
		Assert.StartsWith ("Ship", Host.Run ("left"));
		Assert.StartsWith ("Cube", Host.Run ("previous"));
	}

	[Fact]
	public void FoundTargetShowsSelectedModelAndLostHidesAll ()
	{
		Assert.StartsWith ("none", Host.Run (""));
		Assert.StartsWith ("Ball", Host.Run ("found"));
		Assert.StartsWith ("none", Host.Run ("lost"));
		// While the target is lost, next shows no model, but it still changes the labels to
		// Cube's.
		Assert.Equal ("none | Cube | A blank cube", Host.Run ("next"));
		Assert.StartsWith ("Cube", Host.Run ("found"));
	}

	[Fact]
	public void DetectedAndExtendedTrackedCountAsFound ()
	{
		// Calls the handler directly, bypassing SetStatus, to feed statuses the host has no
		// command for.
		SubscriebableEventHandler handler = Object.FindObjectsOfType<SubscriebableEventHandler> () [0];
		foreach (TrackableBehaviour.Status status in new[] { TrackableBehaviour.Status.DETECTED, TrackableBehaviour.Status.EXTENDED_TRACKED }) {
			handler.OnTrackableStateChanged (TrackableBehaviour.Status.NOT_FOUND, status);
			Assert.StartsWith ("Ball", Host.Run (""));
			handler.OnTrackableStateChanged (status, TrackableBehaviour.Status.NOT_FOUND);
			Assert.StartsWith ("none", Host.Run (""));
		}
	}

	[Fact]
	public void OneFingerSlidesModelAndFlickSwitchesOncePerTouch ()
	{
		Host.Run ("found");
		// 5 pixels is below the 50-pixel swipe threshold, so this is a finger move of (0.05, 0.03)
		// after the 0.01 scale.
		Assert.StartsWith ("Ball (-0.05, 0.00, -0.03)", Host.Run ("touch Moved 100 100 5 3"));
		Host.Run ("touch Began 100 100 0 0");
		Assert.StartsWith ("Cube (0.00, 0.00, 0.00)", Host.Run ("touch Moved 200 100 100 0"));
		// The first 100-pixel move swiped to Cube, so later moves of the same touch do nothing
		// until a new Began.
		Assert.StartsWith ("Cube (0.00, 0.00, 0.00)", Host.Run ("touch Moved 300 100 100 0"));
		Host.Run ("touch Began 300 100 0 0");
		Assert.StartsWith ("Ball", Host.Run ("touch Moved 200 100 -100 0"));
	}

	[Fact]
	public void TwoFingersRaiseLowerTwistAndPinchButNeverBelowTarget ()
	{
		Host.Run ("found");
		// Both fingers move (0, 20): the distance and angle are unchanged, so zoom and twist are
		// 0, and the mean move (0, 20) times 0.01 lifts the model 0.20.
		Assert.StartsWith ("Ball (0.00, 0.20, 0.00)", Host.Run ("touch Moved 100 100 0 20 200 100 0 20"));
		// A drop of 0.5 would take y below 0, so the move is refused whole rather than clamped.
		Assert.StartsWith ("Ball (0.00, 0.20, 0.00)", Host.Run ("touch Moved 100 100 0 -50 200 100 0 -50"));
		Assert.StartsWith ("Ball (0.00, 0.10, 0.00) (0.00, 0.00, 0.00, 1.00) (1.00, 1.00, 1.00)", Host.Run ("touch Moved 100 100 0 -10 200 100 0 -10"));
		// Before the move the gap was (100, 0) and now it is (0, 100), a 90-degree twist about y
		// at the same length, so there is no zoom.
		Assert.StartsWith ("Ball (0.00, 0.10, 0.00) (0.00, 0.71, 0.00, 0.71) (1.00, 1.00, 1.00)", Host.Run ("touch Moved 100 50 50 -50 100 150 -50 50"));
		// The gap grows from 100 to 200 pixels: zoom 200/100 - 1 = 1 doubles the scale.
		Assert.StartsWith ("Ball (0.00, 0.10, 0.00) (0.00, 0.71, 0.00, 0.71) (2.00, 2.00, 2.00)", Host.Run ("touch Moved 50 100 -50 0 250 100 50 0"));
	}

	[Fact]
	public void GesturesChangeNothingWhileNoModelIsShown ()
	{
		Host.Run ("touch Moved 100 100 5 3");
		Host.Run ("touch Moved 100 20 50 -80 100 220 -50 120");
		Assert.StartsWith ("Ball (0.00, 0.00, 0.00) (0.00, 0.00, 0.00, 1.00) (1.00, 1.00, 1.00)", Host.Run ("found"));
	}
}
