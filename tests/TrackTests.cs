/*
 * Tests the track code and a few UI pieces. Helpers build Unity objects at set positions and
 * headings, and they build the first level's race with its horses. Program.RunFor drives the loop
 * for a given span of time. Each test starts from World.Empty or World.Title, which reset the save
 * and the static flags shared between tests. Each test ends with World.NoErrors, so an exception
 * thrown by any script during the test fails it.
 */
using System;
using UnityEngine;
using Xunit;

public class TrackTests
{
	/// <summary>
	/// Short aliases so each test can write its expected directions as a compact array.
	/// </summary>
	const EuOperateDir R = EuOperateDir.enum_right, L = EuOperateDir.enum_left, N = EuOperateDir.enum_none;

	/// <summary>
	/// Makes a new scene object on the ground plane (y 0), turned rotY degrees about the vertical
	/// axis; the x and z given here become a rectangle's x and y in the Quar tests.
	/// </summary>
	static Transform At(float x, float z, float rotY)
	{
		Transform t = new GameObject("at").transform;
		t.position = new Vector3(x, 0, z);
		t.eulerAngles = new Vector3(0, rotY, 0);
		return t;
	}

	static T Put<T>(float x, float z, float rotY) where T : Component, new()
	{
		return At(x, z, rotY).gameObject.AddComponent<T>();
	}

	static void Near(Vector3 want, Vector3 got)
	{
		// Passes when the sum of the three axis differences is under 0.01, e.g. (0,0,1) against
		// (0.004,0,0.997) sums to 0.007.
		Assert.True(Mathf.Abs(want.x - got.x) + Mathf.Abs(want.y - got.y) + Mathf.Abs(want.z - got.z) < 0.01f);
	}

	static float[] Round(params float[] v)
	{
		// Rounds to three places, so that values computed through a rotation, such as 13.9999995,
		// compare equal to the exact numbers a test expects.
		return Array.ConvertAll(v, f => (float)Math.Round(f, 3));
	}

	/// <summary>The race of the first level (two horses) after the menu loaded the game data.</summary>
	static CHorse[] Race()
	{
		// Title starts the game on a new save so that its data is loaded. The scene is cleared
		// next, and the level number is set before GameLogic is added because AddComponent runs
		// Awake at once. The audio object must exist under the name GamingUI, which Effects later
		// looks up.
		World.Title();
		PlayerLoop.ClearScene();
		ChooseLevel.m_iLevelNum = 0;
		new GameObject("GamingUI").AddComponent<CGameScenceAudio>();
		return new GameObject("GameLogic").AddComponent<GameLogic>().m_InstanHorse.m_arrHorse;
	}

	static void Place(int i, float x, float z, float speed, EuHorseState state)
	{
		// Speed is written to both the horse and its entity, so a test can tell which of the two
		// an obstacle changed.
		GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position = new Vector3(x, 0, z);
		CHorse horse = GameLogic.instance.m_InstanHorse.m_arrHorse[i];
		horse.m_fCurSpeed = horse.m_oHorseEntity.m_fCurSpeed = speed;
		horse.m_euState = state;
	}

	/// <summary>Distance on a straight and a bend, each bend's angle, rectangles from a turned transform, inside/outside/edge.</summary>
	[Fact]
	public void GeometryMeasuresTheOvalAndItsRectangles()
	{
		World.Empty();
		// On the straight the distance is the absolute offset (-3 gives 3); on the bend, (30,-170)
		// gives 50.
		Assert.Equal(3f, Quar.GetDisToCenter(-3, 50));
		Assert.Equal(50f, Quar.GetDisToCenter(30, -170), 3);
		Assert.Equal(90f, Quar.CalculateAngle(0, 170), 3);
		Assert.Equal(-45f, Quar.CalculateAngle(40, -170), 3);

		// Turned 90°, so the transform's forward axis points along +x.
		Transform t = At(10, 20, 90);
		CRect rect = new CRect();
		Quar.Construct(t, rect, 1, 4);
		// Construct(1,4) starts at the position and runs 4 forward (x 10 to 14), spreading 1 to
		// each side (y 19 to 21); the corners come in left, down, right, top order.
		Assert.Equal(Round(14, 21, 10, 21, 10, 19, 14, 19), Round(rect.xLeft, rect.yLeft, rect.xDown, rect.yDown, rect.xRight, rect.yRight, rect.xTop, rect.yTop));
		float x0 = 0, y0 = 0, x1 = 0, y1 = 0, x2 = 0, y2 = 0, x3 = 0, y3 = 0;
		// ConstructRect(1,2) is centred on the position instead: x 8 to 12, y 19 to 21.
		Quar.ConstructRect(t, 1, 2, ref x0, ref y0, ref x1, ref y1, ref x2, ref y2, ref x3, ref y3);
		Assert.Equal(Round(12, 21, 8, 21, 12, 19, 8, 19), Round(x0, y0, x1, y1, x2, y2, x3, y3));

		// (12,20) lies in x 10..14 and y 19..21; (15,20) lies beyond x 14.
		Assert.True(Quar.IsInside(rect, new Point(12, 20)));
		Assert.False(Quar.IsInside(rect, new Point(15, 20)));
		Point a = new Point(0, 0), b = new Point(4, 0), c = new Point(4, 2), d = new Point(0, 2);
		// A point on an edge counts as inside, and the same rectangle given with its corners in
		// reverse order still works.
		Assert.True(Quar.IsInside(a, b, c, d, new Point(4, 1)));
		Assert.True(Quar.IsInside(d, c, b, a, new Point(1, 1)));
		World.NoErrors();
	}

	/// <summary>Bars steer a jumping rider within 2.5, others within 1.5; sand within 1.5; water and fence no hint.</summary>
	[Fact]
	public void ObstaclesSteerAndJumpAsTheirCodeSays()
	{
		Race();
		CObstacle cross = Put<CCrossBar>(40, 0, 0), horizon = Put<CHorizonBar>(40, 0, 0), sand = Put<CSand>(40, 0, 0);
		CObstacle water = Put<CWater>(40, 0, 0), fence = Put<CLongFence>(40, 0, 0);
		Program.RunFor(0);
		// The rider is 2 short of the obstacles in x and 3 behind them in z, with a 5 by 10
		// rectangle.
		Transform rider = At(38, -3, 0);
		CRect rect = new CRect();
		Quar.Construct(rider, rect, 5, 10);
		// With the last argument true, both bars give none; with it false, they give right. Sand
		// gives right even with true, and water and fence give none.
		Assert.Equal(new[] { N, R, N, R, R, N, N },
			new[] { cross.GetOperateDir(rider, rect, true), cross.GetOperateDir(rider, rect, false),
				horizon.GetOperateDir(rider, rect, true), horizon.GetOperateDir(rider, rect, false),
				sand.GetOperateDir(rider, rect, true),
				water.GetOperateDir(rider, rect, true), fence.GetOperateDir(rider, rect, true) });
		World.NoErrors();
	}

	/// <summary>Side by x on a straight, by distance on a bend where Init turns the bar's right axis outward; none when not just ahead.</summary>
	[Fact]
	public void VerticalBarTellsTheSideToPassAfterInit()
	{
		World.Empty();
		CVerticalBar straight = Put<CVerticalBar>(40, 0, 0), bend = Put<CVerticalBar>(0, 170, 0);
		straight.Init();
		bend.Init();
		// Init turns the bend bar's right axis to +z.
		Near(new Vector3(0, 0, 1), bend.transform.right);
		Assert.False(straight.IsJump());
		Transform rider = At(0, 0, 0);
		// Each call moves the shared rider and passes a null rectangle.
		Func<CVerticalBar, float, float, EuOperateDir> dir = (bar, x, z) =>
		{
			rider.position = new Vector3(x, 0, z);
			return bar.GetOperateDir(rider, null, false);
		};
		// On the straight bar at x 40: x 39 gives left, 41 gives right, and z -5 is too far behind
		// to give any hint.
		Assert.Equal(new[] { L, R, N }, new[] { dir(straight, 39, -1), dir(straight, 41, -1), dir(straight, 39, -5) });
		// On the bend the rider faces -x; z 171 gives right and 169.5 gives left.
		rider.eulerAngles = new Vector3(0, -90, 0);
		Assert.Equal(new[] { R, L }, new[] { dir(bend, 1, 171), dir(bend, 1, 169.5f) });
		World.NoErrors();
	}

	/// <summary>Horses in the footprint (z band 0.8 on a straight, turned rectangle on a bend) jump at 5 at most; a jumper at 8 or more is kept.</summary>
	[Fact]
	public void CrossBarMakesHorsesInItsFootprintJump()
	{
		CHorse[] horse = Race();
		Put<CCrossBar>(40, 0, 0);
		Put<CCrossBar>(0, 170, 90);
		// At z 0.5 this horse is within the 0.8 band and jumps at 5; the other, at z 1, keeps
		// running at 7.2.
		Place(0, 41, 0.5f, 7.2f, EuHorseState.enum_Run);
		Place(1, 40, 1, 7.2f, EuHorseState.enum_Run);
		Program.RunFor(0);
		Assert.Equal(new[] { 5f, 7.2f }, new[] { horse[0].m_fCurSpeed, horse[1].m_fCurSpeed });
		Assert.Equal(new[] { EuHorseState.enum_Jump, EuHorseState.enum_Run }, new[] { horse[0].m_euState, horse[1].m_euState });

		// (6,171) lies in the turned bend bar's footprint, so the horse jumps at 5; the horse
		// already jumping at 9 keeps its speed.
		Place(0, 6, 171, 7.2f, EuHorseState.enum_Run);
		Place(1, -6, 169, 9, EuHorseState.enum_Jump);
		Program.RunFor(0);
		Assert.Equal(new[] { 5f, 9f }, new[] { horse[0].m_fCurSpeed, horse[1].m_fCurSpeed });
		Assert.Equal(EuHorseState.enum_Jump, horse[0].m_euState);
		World.NoErrors();
	}

	/// <summary>A horizon bar on a straight only sets the jump (z band 3); sand caps the entity's speed at 5 within 2.5.</summary>
	[Fact]
	public void HorizonBarSetsTheJumpAndSandSlowsTheEntity()
	{
		CHorse[] horse = Race();
		Put<CHorizonBar>(40, 0, 0);
		Put<CSand>(-40, 0, 0);
		// At z 2.5 this horse is inside the band of 3 and jumps with its speed unchanged; the
		// other, 3 along x, keeps running.
		Place(0, 41, 2.5f, 7.2f, EuHorseState.enum_Run);
		Place(1, 43, 0, 7.2f, EuHorseState.enum_Run);
		Program.RunFor(0);
		Assert.Equal(new[] { EuHorseState.enum_Jump, EuHorseState.enum_Run }, new[] { horse[0].m_euState, horse[1].m_euState });
		Assert.Equal(7.2f, horse[0].m_fCurSpeed);

		// The first horse is 1.5 from the sand in both x and z, and only its entity drops to 5;
		// the second, 2 along x and 1.6 in z, keeps 7.
		Place(0, -38.5f, 1.5f, 7, EuHorseState.enum_Run);
		Place(1, -38, 1.6f, 7, EuHorseState.enum_Run);
		Program.RunFor(0);
		Assert.Equal(new[] { 5f, 7f, 7f }, new[] { horse[0].m_oHorseEntity.m_fCurSpeed, horse[0].m_fCurSpeed, horse[1].m_oHorseEntity.m_fCurSpeed });
		World.NoErrors();
	}

	/// <summary>
	/// Builds a section, then a wall at local (2,0,3) holding an Animation and a flag child.
	/// CWoodWall is added last so that the Animation already exists when its Awake runs.
	/// </summary>
	static CWoodWall Wall(out GameObject section, out GameObject flag)
	{
		section = new GameObject("Section");
		GameObject wall = new GameObject("WoodWall");
		wall.transform.parent = section.transform;
		wall.transform.localPosition = new Vector3(2, 0, 3);
		wall.AddComponent<Animation>();
		flag = new GameObject("AvoidFlag");
		flag.transform.parent = wall.transform;
		return wall.AddComponent<CWoodWall>();
	}

	static void Fall(CWoodWall wall)
	{
		// Sets the fallen pose by hand (lowered and tipped 90° about x), so the tests can see
		// whether the wall is put back.
		wall.transform.localPosition = new Vector3(2, -1, 3);
		wall.transform.localEulerAngles = new Vector3(90, 0, 0);
	}

	static void Standing(CWoodWall wall, GameObject flag)
	{
		Assert.False(wall.animation.IsPlaying("WoodFallDown"));
		Assert.True(flag.active);
		Near(new Vector3(2, 0, 3), wall.transform.localPosition);
		Near(Vector3.forward, wall.transform.forward);
	}

	static AudioSource Effects()
	{
		// The second AudioSource under GamingUI is the one the wall plays its sound on.
		return GameObject.Find("GamingUI").GetComponentsInChildren<AudioSource>()[1];
	}

	/// <summary>The player drops the wall once, with animation and sound, hiding the avoid flag; it stands 5 s later.</summary>
	[Fact]
	public void WoodWallFallsOnceForThePlayerAndStandsAfterFiveSeconds()
	{
		Race();
		GameObject section, flag;
		CWoodWall wall = Wall(out section, out flag);
		Program.RunFor(0);
		Collision player = new Collision(GameLogic.instance.m_InstanHorse.m_arrHorsePos[0].gameObject);
		// SendMessage calls the wall's collision handler directly with a collision built on the
		// player's horse object.
		wall.gameObject.SendMessage("OnCollisionEnter", player);
		Assert.True(wall.animation.IsPlaying("WoodFallDown"));
		Assert.False(flag.active);
		Assert.True(Effects().isPlaying);
		Fall(wall);

		// One second on, a second hit leaves the effect source silent and the fall clip still
		// playing; the wall falls only once.
		Program.RunFor(1);
		wall.gameObject.SendMessage("OnCollisionEnter", player);
		Assert.False(Effects().isPlaying);
		Assert.True(wall.animation.IsPlaying("WoodFallDown"));
		// Together with the earlier second, this brings the time past 5 s from the hit.
		Program.RunFor(4.1f);
		Standing(wall, flag);
		Assert.True(wall.gameObject.active);
		World.NoErrors();
	}

	/// <summary>An AI horse 20 from the player drops it silently; it stands when it leaves view.</summary>
	[Fact]
	public void WoodWallFallsSilentlyForAFarAiHorseAndStandsOutOfView()
	{
		CHorse[] horse = Race();
		GameObject section, flag;
		CWoodWall wall = Wall(out section, out flag);
		Program.RunFor(0);
		// Puts this AI horse's run length 20 away from the player's.
		horse[1].m_fTotalRunLength = 20;
		wall.gameObject.SendMessage("OnCollisionEnter", new Collision(GameLogic.instance.m_InstanHorse.m_arrHorsePos[1].gameObject));
		Assert.True(wall.animation.IsPlaying("WoodFallDown"));
		Assert.False(flag.active);
		Assert.False(Effects().isPlaying);
		Fall(wall);

		// Leaving view stands the wall up at once, with no wait.
		wall.gameObject.SendMessage("OnBecameInvisible", null);
		Standing(wall, flag);
		World.NoErrors();
	}

	/// <summary>The check 5 s after Awake finds the section inactive: the wall is stopped, put back and hidden.</summary>
	[Fact]
	public void WoodWallIsRestoredAndHiddenWhileItsSectionIsInactive()
	{
		Race();
		GameObject section, flag;
		CWoodWall wall = Wall(out section, out flag);
		// The hit comes 4 s after Awake, so the section is inactive when the 5 s check runs 1.1 s
		// later.
		Program.RunFor(4);
		wall.gameObject.SendMessage("OnCollisionEnter", new Collision(GameLogic.instance.m_InstanHorse.m_arrHorsePos[0].gameObject));
		Fall(wall);
		section.SetActive(false);
		Program.RunFor(1.1f);
		section.SetActive(true);
		Assert.False(wall.gameObject.active);
		Assert.False(wall.animation.IsPlaying("WoodFallDown"));
		Near(new Vector3(2, 0, 3), wall.transform.localPosition);
		Near(Vector3.forward, wall.transform.forward);
		World.NoErrors();
	}

	/// <summary>The reward label shows "xN" and hides after 1 s; the general prompt hides with its children after 1 s, each time it shows.</summary>
	[Fact]
	public void RewardAndPromptHideAfterOneSecond()
	{
		World.Empty();
		GameObject reward = new GameObject("Reward");
		RewardUI ui = reward.AddComponent<RewardUI>();
		ui.textReward = reward.AddComponent<GUIText>();
		GameObject prompt = new GameObject("Prompt");
		GameObject child = new GameObject("label");
		child.transform.parent = prompt.transform;
		prompt.AddComponent<promptGeneralGreast>();
		// 200 shows as "x200"; both objects are still shown at 0.9 s and hidden by 1.1 s.
		ui.SetRewardText(200);
		Assert.Equal("x200", ui.textReward.text);
		Program.RunFor(0.9f);
		Assert.True(reward.active && prompt.active);
		Program.RunFor(0.2f);
		Assert.False(reward.active || prompt.active);
		// Detached, the child shows that it was deactivated itself and is not merely hidden by its
		// parent.
		child.transform.parent = null;
		Assert.False(child.active);
		// Showing the prompt again restarts its one-second timer, so it is still shown 0.5 s
		// later.
		prompt.SetActiveRecursively(true);
		Program.RunFor(0.5f);
		Assert.True(prompt.active);
		World.NoErrors();
	}

	/// <summary>Next wins over previous; the display or disappear clip plays once and only that flag clears.</summary>
	[Fact]
	public void TurningPlaysTheChosenClipOnce()
	{
		World.Empty();
		GameObject obj = new GameObject("Turning");
		Animation anim = obj.AddComponent<Animation>();
		UITurning turning = obj.AddComponent<UITurning>();
		// With every flag set, next wins, and only the display flag clears; a further frame after
		// Stop does not replay the clip.
		turning.bNext = turning.bPrevious = turning.bDisplay = true;
		Program.RunFor(0);
		Assert.True(anim.IsPlaying("NextOpDisplay"));
		Assert.True(turning.bNext && !turning.bDisplay);
		anim.Stop();
		Program.RunFor(0);
		Assert.False(anim.IsPlaying("NextOpDisplay"));

		// With next cleared, previous is used, and the disappear clip plays once.
		turning.bNext = false;
		turning.bDisappear = true;
		Program.RunFor(0);
		Assert.True(anim.IsPlaying("ProOpDisappear"));
		Assert.False(turning.bDisappear);
		World.NoErrors();
	}

	/// <summary>The ring's particle follows its texture ring through the tutorial camera, placed at Start and each frame.</summary>
	[Fact]
	public void RingParticleFollowsTheTextureRingThroughTheCamera()
	{
		World.Empty();
		GameObject cam = new GameObject("TutorialCamera");
		Camera camera = cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(1, 2, -10);
		cam.transform.eulerAngles = new Vector3(0, 30, 0);
		GameObject ring = new GameObject("Ring");
		Transform texture = At(0, 0, 0), particle = At(0, 0, 0);
		texture.name = "textureRing";
		particle.name = "particleRing";
		texture.parent = particle.parent = ring.transform;
		// The texture's x and y act as fractions of an 800 by 480 screen and z as depth, so
		// (0.25,0.5,10) maps to screen (200,240,10) and (0.75,0.25,5) to (600,120,5).
		texture.position = new Vector3(0.25f, 0.5f, 10);
		ring.AddComponent<ChangeParticleCoordinate>().oCameraTutorial = cam;
		Program.RunFor(0);
		Near(camera.ScreenToWorldPoint(new Vector3(200, 240, 10)), particle.position);
		texture.position = new Vector3(0.75f, 0.25f, 5);
		Program.RunFor(0);
		Near(camera.ScreenToWorldPoint(new Vector3(600, 120, 5)), particle.position);
		World.NoErrors();
	}
}
