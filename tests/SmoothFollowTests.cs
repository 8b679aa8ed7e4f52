/*
 * Drives SmoothFollow frame by frame through the stub engine and checks where the camera settles.
 * Each instance makes a new camera on its own object, hands it the ten shared points, and calls
 * Awake then Start itself. Frames then runs Update with a fixed 0.1 s step. Settings reach the
 * camera only through PlayerPrefs keys set before the frames.
 */
using System;
using UnityEngine;
using Xunit;

// PlayerPrefs and the objects are static: all tests stay in this one class
public class SmoothFollowTests
{
	/// <summary>
	/// Point i sits at (30i+10, i, -20i) with heading 25i+15; for example, point 2 is at (70, 2,
	/// -40) facing 65°.
	/// </summary>
	static GameObject[] points = new GameObject[10];
	static GameObject selection = new GameObject { tag = "target" };
	SmoothFollow cam = new GameObject().AddComponent<SmoothFollow>();

	static SmoothFollowTests()
	{
		for (int i = 0; i < 10; i++) {
			points[i] = new GameObject();
			points[i].transform.position = new Vector3(30f * i + 10f, i, -20f * i);
			points[i].transform.eulerAngles = new Vector3(0f, 25f * i + 15f, 0f);
		}
	}

	public SmoothFollowTests()
	{
		cam.followpoints = points;
		cam.Awake();
		cam.Start();
		Time.deltaTime = 0.1f;
	}

	void Frames(int n)
	{
		for (int i = 0; i < n; i++) {
			cam.Update();
		}
	}

	// distance behind the target on its heading + side, height above, looking at it
	void AssertView(Transform target, float distance, float height, float side)
	{
		Vector3 d = target.position - cam.transform.position;
		Assert.Equal(distance, Math.Sqrt(d.x * d.x + d.z * d.z), 2);
		Assert.Equal(-height, d.y, 2);
		Assert.Equal(0, Math.IEEERemainder(cam.transform.eulerAngles.y - target.eulerAngles.y - side, 360), 2);
	}

	[Fact]
	public void StartsOnTheFirstVehicleAndChasesTheChosenOne()
	{
		Frames(1);
		Assert.Same(points[0].transform, cam.target);
		Assert.Equal(0, PlayerPrefs.GetInt("change"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentTruck"));
		Assert.Equal(2.5, cam.transform.position.y, 3);
		Frames(300);
		AssertView(points[0].transform, 15f, 12.5f, 0f);
		// Vehicle n is 1-based: each value should move the target to points[n-1] within one frame.
		for (int n = 1; n <= 10; n++) {
			PlayerPrefs.SetInt("Vehicle", n);
			Frames(1);
			Assert.Same(points[n - 1].transform, cam.target);
		}
	}

	/// <summary>
	/// The columns are the cam value, the vehicle, the settled horizontal distance, the height, and
	/// the heading offset. For example, row (4, 3, 22, 22, 90) ends 22 units from points[2], 22
	/// above it, turned 90° from its heading.
	/// </summary>
	[Theory]
	[InlineData(0, 3, 10f, 1f, 10f)]
	[InlineData(1, 3, 22f, 22f, -90f)]
	[InlineData(2, 4, 15f, 12.5f, 0f)]
	[InlineData(2, 5, 10f, 2.5f, 0f)]
	[InlineData(3, 3, 22f, 10f, 0f)]
	[InlineData(4, 3, 22f, 22f, 90f)]
	[InlineData(5, 3, 22f, 20f, -180f)]
	public void EachViewSettlesAtItsOwnPlace(int view, int vehicle, float distance, float height, float side)
	{
		PlayerPrefs.SetInt("Vehicle", vehicle);
		PlayerPrefs.SetInt("cam", view);
		Frames(300);
		AssertView(points[vehicle - 1].transform, distance, height, side);
	}

	[Fact]
	public void SelectionCirclesTheTaggedTarget()
	{
		PlayerPrefs.SetInt("targetfirst", 1);
		PlayerPrefs.SetInt("cam", 0);
		PlayerPrefs.SetInt("selectionOn", 1);
		// 300 frames of 0.1 s give 30 s of simulated time to settle.
		Frames(300);
		Assert.Same(selection.transform, cam.target);
		Assert.Equal(2, PlayerPrefs.GetInt("cam"));
		Assert.Equal(0, PlayerPrefs.GetInt("targetfirst"));
		float heading = cam.transform.eulerAngles.y;
		Frames(1);
		// After settling, the heading is expected to advance 0.5° per 0.1 s frame, that is 5° per
		// second.
		Assert.Equal(0.5, Math.IEEERemainder(cam.transform.eulerAngles.y - heading, 360), 2);
	}

	[Fact]
	public void KeepsItsLastTargetWhileTargetfirstIsSet()
	{
		Frames(1);
		PlayerPrefs.SetInt("targetfirst", 1);
		PlayerPrefs.SetInt("Vehicle", 3);
		Frames(1);
		// The first frame picked points[0], and while targetfirst is 1 a new Vehicle value is not
		// expected to take effect.
		Assert.Same(points[0].transform, cam.target);
	}

	[Fact]
	public void WaitsWhileItHasNoTarget()
	{
		// Vehicle 0 selects no point, so one frame is expected to leave the position unchanged.
		PlayerPrefs.SetInt("Vehicle", 0);
		Vector3 before = cam.transform.position;
		Frames(1);
		Assert.Equal(before, cam.transform.position);
	}
}
