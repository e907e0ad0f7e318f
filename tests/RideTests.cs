/*
 * Plays the ride scene with the garage's saved choices and checks the GamePlay script on the
 * camera. It covers the three acceleration tiers, braking, steering limits, road and tree
 * recycling, overtakes, collisions, the end-of-run payout, pause and the level exits. Private
 * GamePlay fields are read by reflection through Get, so renaming one breaks these tests. Collide
 * parks every opponent far off before placing the first one just ahead of the player.
 */
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

public class RideTests
{
	static GamePlay Ride => Play.Find("Camera").GetComponent<GamePlay>();
	/// <summary>
	/// Reads a non-public instance field of the current GamePlay. A wrong name makes GetField
	/// return null, and GetValue then throws.
	/// </summary>
	static T Get<T>(string field) => (T)typeof(GamePlay).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Ride);
	static float Speed => Get<float>("speed");

	/// <summary>The ride as the garage leaves it: bike 3 with paint 2 and tyre 4, options on.</summary>
	static void StartRide(string level = "GamePlay_1", bool mobile = false, int steering = 1) => Play.Start(level, mobile, ("selectedCar", 3), ("selectedColour3", 2), ("selectedTyre3", 4),
		("speedPercernt3", 35), ("handlingPercent3", 35), ("breakPercent3", 30),
		("option1", steering), ("option2", 1), ("option3", 1), ("option4", 1));

	static void Accelerate(float above)
	{
		Host.SetAxis("Vertical", 1);
		// Holds full throttle and steps one frame at a time until speed passes the given value,
		// giving up after 3000 frames.
		for (int i = 0; i < 3000 && Speed <= above; i++) Play.Frames(1);
	}

	/// <summary>Puts an opponent just ahead of the player in its lane: a rear hit on the next frame.</summary>
	static void Collide()
	{
		var body = Ride.player.body;
		// The other opponents are parked at lane -3.5 and z 60. The first is stopped 1.5 ahead at
		// the player's own x.
		foreach (var other in Ride.opponents) other.body.position = new Vector3(-3.5f, other.body.position.y, 60);
		Ride.opponents[0].speed = 0;
		Ride.opponents[0].body.position = new Vector3(body.position.x, Ride.opponents[0].body.position.y, body.position.z + 1.5f);
		Play.Frames(1);
	}

	[Fact]
	public void SavedBikeRidesInThreeTiersSlowsBrakesAndSteersWithinTheRoad()
	{
		StartRide();
		Play.Frames(1);
		var body = Ride.player.body;
		Assert.Equal("bike_3(Clone)", body.name);
		var links = body.GetComponent<Links>();
		Assert.Equal("bike_3_paint_2", links.onlyBody.renderer.material.mainTexture.name);
		Assert.Equal(0.78431374f, links.mtrl.color.r, 4);

		// One step is 1.75 × 35 / 100 / 2400, about 0.000255 per frame. The first tier adds three
		// steps a frame, the second two, and the third one.
		float accel = 1.75f * 35 / 100 / 2400;
		Host.SetAxis("Vertical", 1);
		float s = Speed; Play.Frames(1);
		Assert.Equal(3 * accel, Speed - s, 5);
		// Passing a quarter and then a half of 0.7875 drops the per-frame gain to two steps and
		// then to one.
		Accelerate(0.7875f / 4 + 0.01f);
		s = Speed; Play.Frames(1);
		Assert.Equal(2 * accel, Speed - s, 5);
		Accelerate(0.7875f / 2 + 0.01f);
		s = Speed; Play.Frames(1);
		Assert.Equal(accel, Speed - s, 5);
		Assert.True(Get<float>("printedSpeed") > 60);
		Assert.True(GamePlay.score > 0);

		// With no throttle, speed falls by five steps a frame. Braking removes 45/3000 of the
		// speed, which is 1.5%.
		Host.SetAxis("Vertical", 0);
		s = Speed; Play.Frames(1);
		Assert.Equal(-5 * accel, Speed - s, 5);
		Host.SetAxis("Vertical", -1);
		s = Speed; Play.Frames(1);
		Assert.Equal(-s * 45 / 3000, Speed - s, 5);
		Play.Frames(2);
		// The tyre mark lies 1.8 behind the bike, checked to the nearest whole unit.
		Assert.Equal(body.position.z - 1.8f, Ride.tyremarkright.position.z, 0);

		Accelerate(0.5f);
		var wheel = body.GetComponent<Links>().actualBody.GetChild(2).GetChild(0);
		var turn = wheel.rotation;
		// Steering right for 120 frames stops at x 3.75 with the lean animations at their ends.
		// Steering left for 240 frames stops at -3.75.
		Host.SetAxis("Horizontal", 1);
		Play.Frames(120);
		Assert.Equal(3.75f, body.position.x, 3);
		Assert.Equal(1f, body.GetComponent<Animation>()["RIGHT"].normalizedTime);
		Assert.Equal(-1f, body.GetComponent<Animation>()["LEFT"].normalizedTime);
		Assert.NotEqual(turn, wheel.rotation);
		Host.SetAxis("Horizontal", -1);
		Play.Frames(240);
		Assert.Equal(-3.75f, body.position.x, 3);
	}

	[Fact]
	public void PhoneButtonsAccelerateBrakeAndSteerByTouch()
	{
		// The phone flag and steering option 2 make the ride use on-screen buttons.
		StartRide("GamePlay_1", true, 2);
		Play.Press("btn_Accelerate");
		Play.Frames(120);
		float s = Speed;
		Assert.True(s > 0);
		// Releasing the throttle lowers speed at once, and the brake press takes off 1.5% within
		// its frame.
		Play.Release("btn_Accelerate");
		Assert.True(Speed < s);
		s = Speed;
		Play.Press("btn_Brake");
		Assert.Equal(-s * 45 / 3000, Speed - s, 5);
		Play.Release("btn_Brake");

		float x = Ride.player.body.position.x;
		Play.Press("btn_SteerRight");
		Play.Frames(60);
		Assert.True(Ride.player.body.position.x > x + 1);
	}

	[Fact]
	public void RoadsLeapfrogTreesAndOpponentsAreRecycled()
	{
		StartRide();
		Play.Frames(2);
		var lanes = new[] { -3.5f, -1f, 1f, 3.5f };
		// Opponents start in one of four lanes and at least 70 ahead.
		Assert.All(Ride.opponents, o => Assert.Contains(o.body.position.x, lanes));
		Assert.All(Ride.opponents, o => Assert.True(o.body.position.z >= 70));
		var roads = Host.Objects.Where(o => o.name == "road(Clone)").Select(o => o.transform).ToArray();
		Assert.Equal(2, roads.Length);
		var tree = Host.Objects.First(o => o.name == "tree_0(Clone)" && o.activeSelf).transform;
		bool leapt = false, treeRecycled = false;
		Accelerate(0.5f);
		for (int i = 0; i < 600; i++)
		{
			float before = roads[0].position.z;
			string tag = tree.tag;
			Play.Frames(1);
			// A road piece whose z jumps forward has leapfrogged the other. A tree whose tag goes
			// from 1 to 0 is counted as recycled.
			leapt |= roads[0].position.z > before;
			treeRecycled |= tag == "1" && tree.tag == "0";
		}
		Assert.True(leapt);
		Assert.True(treeRecycled);
		Assert.All(Ride.opponents, o => Assert.Contains(o.body.position.x, lanes));
	}

	[Fact]
	public void CloseOvertakeAtSpeedAddsPointsWithAPopUp()
	{
		StartRide();
		Accelerate(0.5f);
		var body = Ride.player.body;
		foreach (var other in Ride.opponents) other.body.position = new Vector3(-3.5f, other.body.position.y, 60);
		// An opponent 0.9 to the side and 1.6 behind counts as a close overtake. It is worth 100
		// plus 100 per recent overtake, and one point of slack is allowed.
		Ride.opponents[0].body.position = new Vector3(body.position.x + 0.9f, Ride.opponents[0].body.position.y, body.position.z - 1.6f);
		float score = GamePlay.score;
		Play.Frames(1);
		int points = 100 + 100 * Get<int>("recentOvertakes");
		Assert.InRange(GamePlay.score - score, points, points + 1);
		Assert.Equal(1, Ride.opponents[0].overtakeFlag);
		Assert.Contains("+" + points, Play.Texts());
	}

	[Fact]
	public void FastHitEndsTheRunPaysTheResultsAndStopsTheCamera()
	{
		StartRide();
		PlayerPrefs.SetInt("availableCash", 1000);
		var camera = Play.Find("Camera").transform;
		Host.SetAxis("Horizontal", 1);
		Play.Frames(60);
		// Steering right, the camera follows sideways but stays behind the bike's x.
		Assert.True(camera.position.x > 0.2f);
		Assert.True(camera.position.x < Ride.player.body.position.x);
		float x = camera.position.x;
		Play.Frames(30);
		Assert.True(camera.position.x > x);
		Host.SetAxis("Horizontal", 0);

		// A hit above half of 0.7875 ends the run, requests the interstitial and disables the
		// follow script. The camera moves for a while and then comes back to rest, and the pause
		// button is gone.
		Accelerate(0.7875f / 2 + 0.01f);
		Collide();
		Assert.Equal(1, GamePlay.gameOver);
		Assert.True(JCBridge.interstitialLaunch);
		Assert.False(Play.Find("Camera").GetComponent<SmoothFollowPlayer>().enabled);
		var rest = camera.position;
		Play.Frames(5);
		Assert.NotEqual(rest, camera.position);
		Play.Frames(30);
		Assert.Equal(rest, camera.position);
		Assert.Null(Host.Find("btn_PauseGame"));

		float distance = Get<float>("distance"), fast = Get<float>("highDistance");
		int overtakes = Get<int>("closeOvertakeCount"), score = (int)GamePlay.score;
		Play.Frames(150);
		Assert.True(Play.Gui("resultsAlert").enabled);
		Play.Frames(300);
		// The payout is 100 per distance unit, 50 per fast unit and 10 per close overtake, each
		// truncated, added to the 1000. For example, distance 1.234, fast 0.5 and 2 overtakes pay
		// 123 + 25 + 20.
		Assert.Equal(1000 + (int)(distance * 100) + (int)(fast * 50) + overtakes * 10, Play.Pref("availableCash"));
		Assert.Equal(score, Play.Pref("bestScoreInOneWay"));
		Assert.True(Play.Gui("bestScoreStamp").enabled);

		Play.Click("btn_GameGarage");
		Assert.Equal("VehicleSelection", Host.Level);
	}

	[Fact]
	public void SlowHitOnlyCostsSpeed()
	{
		StartRide();
		// Below 0.2 a hit keeps the run going but cuts speed by more than a fifth.
		Accelerate(0.2f);
		float s = Speed;
		Collide();
		Assert.Equal(0, GamePlay.gameOver);
		Assert.True(Speed < s * 0.8f);
	}

	[Fact]
	public void AKColliderHoldsOnlyPointsWithinTheBoxItCollidesWith()
	{
		// The results fit a box centred at the origin with half-widths 1, 1 and 2. The point (1,
		// -1, 2) lies on its edge, while 1.5 on x and -3 on z are outside.
		var box = new AKCollider(new Vector3(0, 0, 0), new Vector3(2, 2, 4));
		Assert.True(box.containsPoint(new Vector3(1, -1, 2)));
		Assert.False(box.containsPoint(new Vector3(1.5f, 0, 0)));
		Assert.False(box.containsPoint(new Vector3(0, 0, -3)));
	}

	[Fact]
	public void PauseFreezesTheRideAndResumeGoesOn()
	{
		StartRide();
		Accelerate(0.2f);
		Play.Click("btn_PauseGame");
		Assert.True(GamePlay.isPaused);
		Assert.True(Play.Gui("pauseAlert").enabled);
		Assert.False(Get<AudioSource>("carSound").isPlaying);
		Assert.False(Get<AudioSource>("backgroungMusic").isPlaying);
		// Pausing brings up an ad object.
		Assert.NotNull(Host.Find("AdMob(Clone)"));
		// Distance does not grow while the game is paused.
		float distance = Get<float>("distance");
		Play.Frames(30);
		Assert.Equal(distance, Get<float>("distance"));

		Play.Click("btn_ResumeGame");
		Assert.False(GamePlay.isPaused);
		Assert.False(Play.Gui("pauseAlert").enabled);
		Play.Frames(10);
		Assert.True(Get<float>("distance") > distance);
	}

	[Fact]
	public void LeavingTheRide()
	{
		StartRide();
		Play.Click("btn_PauseGame");
		Play.Click("btn_PauseMainMenu");
		Assert.Equal("Menu", Host.Level);

		StartRide();
		Play.Click("btn_PauseGame");
		Play.Click("btn_PauseRestart");
		// Restart goes to GamePlay_0 first. A Jump release there then loads the level named by
		// selectedTheme.
		Assert.Equal("GamePlay_0", Host.Level);
		PlayerPrefs.SetInt("selectedTheme", 3);
		Host.ButtonUp("Jump");
		Play.Frames(1);
		Assert.Equal("GamePlay_3", Host.Level);
	}

	[Fact]
	public void WaterWavesAndTheSignBobs()
	{
		StartRide();
		var mesh = Play.Find("water").GetComponent<MeshFilter>().mesh;
		// A water vertex moves over time. The sign rises to 0.3 above its start after 61 frames
		// and is back after 121.
		var first = mesh.vertices[5].y;
		var sign = Play.Find("sign").transform;
		float y = sign.position.y;
		Play.Frames(30);
		Assert.NotEqual(first, mesh.vertices[5].y);
		Assert.True(sign.position.y > y);
		Play.Frames(31);
		Assert.Equal(y + 0.3f, sign.position.y, 3);
		Play.Frames(60);
		Assert.Equal(y, sign.position.y, 3);
	}
}
