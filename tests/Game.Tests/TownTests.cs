/*
 * Builds pieces of a town on the test level in code and checks how they act with the bus. Pavement
 * lays a strip of tiles with interest points across the road and Citizen puts a walker on it. Wall
 * finds the wall that a light, crossing or sign makes from its template, and Open tells whether
 * the path between a pavement's first two interest points can be walked. Drive moves the bus by
 * holding the pointer on it and then toward an iso point, while Sound and Plays let a clip be seen
 * playing. The tests cover a light's cycle, a crossing, walking citizens, a one-way sign, stars
 * and clouds.
 */
using System.Linq;
using System.Threading;
using Engine.Location;
using Engine.Map;
using IsoTools;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The town around the test level's road, built in code as its scene would hold it: a pavement
/// across the road with an interest point on each side, traffic lights, crossings, signs,
/// citizens, stars and clouds.
/// </summary>
public class TownTests
{
	/// <summary>
	/// Iso targets for Drive, one on each side, at the bus's y of 2.
	/// </summary>
	static readonly Vector3 Left = new Vector3(-8, 2, 0), Right = new Vector3(24, 2, 0);

	/// <summary>
	/// A pavement of 1x1 tiles across the road at x from y -1 to 4, turning right at y 5 to x + 3;
	/// its interest points are the tiles at y -1 and 4 on each side of the road and the row's end,
	/// or the tiles given.
	/// </summary>
	static PavmentController Pavement(Level level, float x, params int[] points)
	{
		GameObject go = Level.Make("pavement", level.map.transform, typeof(PavmentController));
		if (points.Length == 0)
		{
			points = new[] { -1, 4, 8 };
		}
		for (int i = -1; i <= 8; i++)
		{
			// Tiles up to i = 5 climb the vertical run at x − 0.5 with y = i. Later tiles run
			// along y 5 at x − 6.5 + i, so for x = 2 the run stands at x 1.5 and tile 8 at (3.5,
			// 5).
			Vector3 at = i <= 5 ? new Vector3(x - 0.5f, i, 0) : new Vector3(x - 6.5f + i, 5, 0);
			PavmentPathElement tile = Level.Iso<PavmentPathElement>("pavement_" + i, go.transform, at, new Vector3(1, 1, 0));
			// Tiles below 5 are straight vertical pieces, tile 5 is the corner, and the rest are
			// straight horizontal pieces.
			tile.roadType = i < 5 ? PedestrianPathElementType.STRAIGHT_VERTICAL : i == 5 ? PedestrianPathElementType.CORNER_BOTTOM : PedestrianPathElementType.STRAIGHT_HORIZONTAL;
			if (points.Contains(i))
			{
				tile.gameObject.AddComponent<CitizenInteresPoint>();
			}
		}
		// The pavement is activated only after every tile and interest point exists.
		go.SetActive(true);
		return go.GetComponent<PavmentController>();
	}

	/// <summary>A citizen standing at an iso point of the pavement, walking at speed a frame.</summary>
	static CitizenController Citizen(Level level, PavmentController pavement, Vector3 at, float speed, params System.Type[] more)
	{
		// Any extra component types, such as CitizenWithStar, are added together with the
		// citizen's own.
		GameObject go = Level.Make("citizen", level.map.transform, new[] { typeof(Animator), typeof(Spine.Unity.SkeletonAnimator), typeof(CitizenController) }.Concat(more).ToArray());
		go.tag = LayersAndTags.TAGS.CITIZEN.GetStringValue();
		CitizenController citizen = go.GetComponent<CitizenController>();
		citizen.IsoObject.size = new Vector3(0.5f, 0.5f, 1);
		citizen.position = at;
		citizen.pavmentController = pavement;
		citizen.maxSpeed = speed;
		citizen.animator = go.GetComponent<Animator>();
		citizen.skeleton = go.GetComponent<Spine.Unity.SkeletonAnimator>();
		// Skin names pair charName 'man' with a back or front view, with and without 'Star'; the
		// star test checks that 'Star' leaves the skin once the star is taken.
		citizen.skeleton.skins.AddRange(new[] { "manBack", "manFront", "manBackStar", "manFrontStar" });
		citizen.charName = "man";
		// A ten-second click sound keeps playing long enough for Plays to see it.
		citizen.clickSounds = new[] { new AudioClip { name = "hello", seconds = 10f } };
		return citizen;
	}

	/// <summary>The wall a script made from its template.</summary>
	static IsoObject Wall(Level level)
	{
		// Inactive objects are searched too, because the wall stays hidden until it is shown. The
		// template under 'templates' is left out, which leaves the one copy that Single requires.
		return level.map.GetComponentsInChildren<IsoObject>(true).Single(it => it.name.StartsWith("wall") && it.transform.parent.name != "templates");
	}

	static bool Open(PavmentController pavement)
	{
		// Walkable means every transition along the path between the first two interest points is
		// active. Zip pairs each node with the next one, so a one-node path has no pairs and
		// counts as walkable.
		var path = PathFinding.FindPach(pavement.interestNodes[0].PathNode, pavement.interestNodes[1].PathNode);
		return path.Zip(path.Skip(1), (a, b) => a.TransitonToNode(b).active).All(it => it);
	}

	/// <summary>Gives the config's clip ten seconds of sound, so the source that plays it can be seen playing.</summary>
	static AudioClip Sound(AudioClip clip)
	{
		clip.seconds = 10f;
		return clip;
	}

	static bool Plays(AudioClip clip)
	{
		// A clip counts as playing when any sfx source holds it and is playing.
		return GameController.Instance.sfxController.GetComponentsInChildren<AudioSource>().Any(it => it.clip == clip && it.isPlaying);
	}

	/// <summary>Grabs the bus, drags it toward an iso point for that long (pointing anew as the map scrolls) and lets go.</summary>
	static void Drive(Level level, Vector3 toward, float seconds)
	{
		// The time is spent in 0.1 s holds, so 1.5 s makes fifteen holds after the grab. The
		// release happens wherever the pointer last was.
		level.Hold(level.bus.car.position, 0.1f);
		for (float t = 0; t < seconds; t += 0.1f)
		{
			level.Hold(toward, 0.1f);
		}
		Player.Pointer(Input.mousePosition, false);
		Player.Run(0.1f);
	}

	[Fact]
	public void ATrafficLightCyclesOpensTheCrossingOnRedAndStopsTheCars()
	{
		Level level = Level.Play();
		AppSFXConfig sfx = GameController.Instance.sfxConfig;
		AudioClip wallShowed = Sound(sfx.wall_showed);
		GameObject lightGO = Level.Make("light", level.map.transform, typeof(TraficLightsController));
		lightGO.GetComponent<IsoObject>().position = new Vector3(7, 4, 0);
		TraficLightsController light = lightGO.GetComponent<TraficLightsController>();
		// Both the cycle and the yellow phase are set to 2.
		light.cicleDuration = 2;
		light.yellowStateDuration = 2;
		light.road = Level.Road(1);
		light.roadController = Object.FindObjectOfType<RoadController>();
		PavmentController pavement = Pavement(level, 6);
		// The light guards the crossing between the pavement's first two interest points.
		light.citizenInterestPoint1 = pavement.interestNodes[0];
		light.citizenInterestPoint2 = pavement.interestNodes[1];
		light.greenLight = Level.Make("green", lightGO.transform);
		light.yellowLight = Level.Make("yellow", lightGO.transform);
		light.redLight = Level.Make("red", lightGO.transform);
		light.wallPref = level.Template("wall", typeof(IsoObject));
		lightGO.SetActive(true);
		// A 0.1 s run starts the light on green with the green one-shot, the crossing closed and
		// the wall hidden.
		Player.Run(0.1f);
		AudioSource audio = lightGO.GetComponent<AudioSource>();
		IsoObject wall = Wall(level);
		Assert.True(light.greenLight.activeSelf && !light.yellowLight.activeSelf && !light.redLight.activeSelf);
		Assert.Equal(sfx.traficLight_green, audio.oneShot);
		Assert.False(audio.isPlaying);
		Assert.False(Open(pavement));
		Assert.False(wall.gameObject.activeSelf);
		// Thread.Sleep lets 2.1 s of real time pass, just over the cycle, without running frames;
		// the light is still green afterwards.
		Thread.Sleep(2100);
		Player.Run(0.1f);
		Assert.True(light.greenLight.activeSelf);

		// The light turns yellow, with the change sound, only after the bus has driven toward it;
		// the crossing stays closed.
		Drive(level, Right, 1.5f);
		Assert.True(light.yellowLight.activeSelf && !light.greenLight.activeSelf);
		Assert.Equal(sfx.traficLight_changeState, audio.oneShot);
		Assert.False(Open(pavement));
		// Another 2.1 s, past the yellow phase, turn the light red: the tick loops and the
		// crossing opens.
		Thread.Sleep(2100);
		Player.Run(0.1f);
		Assert.True(light.redLight.activeSelf && !light.yellowLight.activeSelf);
		Assert.True(audio.isPlaying && audio.loop && audio.clip == sfx.traficLight_tick);
		Assert.True(Open(pavement));

		// On red, the bus driven left for 5 s halts at x 10, and the wall shows at (5.5, 1.5, 0)
		// with its sound.
		Drive(level, Left, 5f);
		Assert.Equal(10, level.bus.car.position.x, 3);
		Assert.True(light.redLight.activeSelf);
		Assert.True(wall.gameObject.activeSelf && Plays(wallShowed));
		Assert.Equal(new Vector3(5.5f, 1.5f, 0), wall.position);
	}

	[Fact]
	public void ACitizenCrossesWhenTheBusIsFarAndTheRoadIsLockedWhileItCrosses()
	{
		Level level = Level.Play();
		AudioClip wallShowed = Sound(GameController.Instance.sfxConfig.wall_showed);
		PavmentController pavement = Pavement(level, 2);
		CrossRoad crossing = Level.Road(0).gameObject.AddComponent<CrossRoad>();
		crossing.roadController = Object.FindObjectOfType<RoadController>();
		crossing.pavmentController = pavement;
		crossing.citizenInterestPoint1 = pavement.interestNodes[0];
		crossing.citizenInterestPoint2 = pavement.interestNodes[1];
		crossing.wallPref = level.Template("wall", typeof(IsoObject));
		// A very slow walker starts on the row at y 5.5, above the road.
		CitizenController citizen = Citizen(level, pavement, new Vector3(3, 5.5f, 0), 0.01f);
		citizen.gameObject.SetActive(true);
		// After ten seconds the crossing has not opened, no one crosses and the citizen has not
		// reached y 4.
		Player.Run(10f);
		Assert.False(crossing._citizensCrossAlowed || Open(pavement));
		Assert.Empty(crossing.nowCrossingCitizens);
		Assert.True(citizen.position.y > 4);

		// Once the bus has driven right, frames run, up to 6000, until the citizen starts
		// crossing.
		Drive(level, Right, 2f);
		for (int i = 0; i < 6000 && crossing.nowCrossingCitizens.Count == 0; i++)
		{
			Player.Frame();
		}
		Assert.Equal(new[] { citizen }, crossing.nowCrossingCitizens);
		Assert.False(Wall(level).gameObject.activeSelf);
		// Driven back left while the citizen crosses, the bus halts at x 6 behind the shown wall,
		// and the citizen is still crossing.
		Drive(level, Left, 7f);
		Assert.Equal(6, level.bus.car.position.x, 3);
		Assert.True(Wall(level).gameObject.activeSelf && Plays(wallShowed));
		Assert.Equal(new[] { citizen }, crossing.nowCrossingCitizens);
	}

	[Fact]
	public void CitizensWalkBetweenInterestPointsAlongThePavementAndSpeakWhenTapped()
	{
		Level level = Level.Play();
		PavmentController pavement = Pavement(level, 2);
		CitizenController citizen = Citizen(level, pavement, new Vector3(3, 5.5f, 0), 0.05f);
		citizen.gameObject.SetActive(true);
		var entered = new System.Collections.Generic.List<CitizenInteresPoint>();
		foreach (CitizenInteresPoint point in pavement.interestNodes)
		{
			point.onCitizenEnter += it => entered.Add(point);
		}
		// 1800 frames at 0.05 a frame. The citizen must stand on a pavement tile in each frame,
		// and by the end must have entered every interest point at least once, compared by name.
		for (int i = 0; i < 1800; i++)
		{
			Player.Frame();
			Assert.NotNull(pavement.GetPathElementByIsoPos(citizen.position));
		}
		Assert.Equal(pavement.interestNodes.OrderBy(it => it.name), entered.Distinct().OrderBy(it => it.name));

		// Tapping the citizen's screen point plays its click sound.
		Player.Pointer(level.ScreenOf(citizen.position), true);
		Player.Frame();
		Player.Pointer(level.ScreenOf(citizen.position), false);
		Player.Run(0.1f);
		Assert.True(Plays(citizen.clickSounds[0]));
	}

	[Fact]
	public void ACitizenStandingOnThePavementsOnlyInterestPointKeepsWalking()
	{
		Level level = Level.Play();
		// Only tile 4 is an interest point, and the citizen starts on it.
		CitizenController citizen = Citizen(level, Pavement(level, 2, 4), new Vector3(2, 4.5f, 0), 0.05f);
		citizen.gameObject.SetActive(true);
		// Within 0.5 s the citizen has taken a transition and left its start instead of staying on
		// its only goal.
		Player.Run(0.5f);
		Assert.NotNull(citizen.currentTransition);
		Assert.NotEqual(new Vector3(2, 4.5f, 0), citizen.position);
	}

	[Fact]
	public void AOneWaySignStopsTheBusEnteringFromTheForbiddenSide()
	{
		Level level = Level.Play();
		AudioClip wallShowed = Sound(GameController.Instance.sfxConfig.wall_showed);
		GameObject sign = Level.Make("sign", level.map.transform, typeof(SignMovementForbidden));
		sign.GetComponent<SignMovementForbidden>().crossRoad = Level.Road(0);
		sign.GetComponent<SignMovementForbidden>().wallRoad = Level.Road(1);
		// The sign watches road 0, forbids moving right and puts its wall on road 1.
		sign.GetComponent<SignMovementForbidden>().forbiddenDirrection = PathNodeType.RIGHT;
		sign.GetComponent<SignMovementForbidden>().wallPref = level.Template("wall", typeof(IsoObject));
		sign.SetActive(true);
		GameObject hint = GameController.Instance.screenManager.canvas.gameObject.GetComponentsInChildren<Transform>(true).Single(it => it.name == "onlyMoveForwardIcon").gameObject;
		int against = 0;
		level.bus.car.onMoveAgainstTraffic += () => against++;
		Player.Run(0.1f);
		Assert.False(Wall(level).gameObject.activeSelf);

		// The first try from the forbidden side stops the bus at (6, 2, 0), raises
		// onMoveAgainstTraffic once and shows the one-way icon for less than a second.
		Drive(level, Right, 0.5f);
		Assert.Equal(new Vector3(6, 2, 0), level.bus.car.position);
		Assert.Equal(1, against);
		Assert.True(hint.activeSelf);
		Player.Run(1f);
		Assert.False(hint.activeSelf);

		// After backing left and driving right again, the bus halts at x 2 behind the wall at
		// (5.5, 1.5, 0), with no second against-traffic event.
		Drive(level, Left, 2f);
		Drive(level, Right, 1.5f);
		Assert.Equal(2, level.bus.car.position.x, 3);
		Assert.Equal(1, against);
		Assert.True(Wall(level).gameObject.activeSelf && Plays(wallShowed));
		Assert.Equal(new Vector3(5.5f, 1.5f, 0), Wall(level).position);
	}

	[Fact]
	public void DrivingOverARoadStarAndTakingACitizensStarCollectThem()
	{
		Level level = Level.Play();
		GameLocation location = GameController.Instance.location;
		AudioClip starTaken = Sound(GameController.Instance.sfxConfig.star_taken);
		GameObject star = level.Star(new Vector3(9.5f, 1.5f, 0));
		Animation starAnimation = star.GetComponent<Animation>();
		starAnimation.clip = new AnimationClip { name = "taken", seconds = 3f };
		Drive(level, Right, 2f);
		Assert.Equal(1, location.starsCollected);
		Assert.True(Plays(starTaken) && starAnimation.isPlaying);
		// Four seconds outlast the three-second take animation, after which the star is destroyed,
		// which Unity's == null reports.
		Player.Run(4f);
		Assert.True(star == null);

		// Speed 0 keeps the star citizen in place, and the 'Star' prefix marks it as carrying a
		// star.
		CitizenController citizen = Citizen(level, Pavement(level, 2), new Vector3(3, 5.5f, 0), 0f, typeof(CitizenWithStar));
		citizen.charPrefix = "Star";
		CitizenWithStar withStar = citizen.GetComponent<CitizenWithStar>();
		withStar.starAnimation = Level.Make("star", citizen.transform, typeof(Animation)).GetComponent<Animation>();
		citizen.gameObject.SetActive(true);
		Player.Run(0.5f);
		GameObject button = GameController.Instance.screenManager.canvas.gameObject.GetComponentsInChildren<Transform>(true).Single(it => it.name == "takeStarButton").gameObject;
		Assert.False(button.activeSelf);
		// The take-star button shows only once the bus has driven left toward the citizen.
		Drive(level, Left, 1f);
		Assert.True(button.activeSelf);
		// Taking the star adds it to the count, shows the citizen's star animation with the sound,
		// drops 'Star' from its skin and hides the button.
		Game.Click("takeStarButton");
		Assert.Equal(2, location.starsCollected);
		Assert.True(withStar.starAnimation.gameObject.activeSelf && Plays(starTaken));
		Assert.DoesNotContain("Star", citizen.skeleton.skeleton.skin);
		Assert.False(button.activeSelf);
	}

	[Fact]
	public void CloudsDriftAcrossTheZoomedOutView()
	{
		Level level = Level.Play();
		GameObject cloud = level.Template("cloud", typeof(LocationCloud));
		GameObject sprite = Level.Make("sprite", cloud.transform, typeof(RectTransform), typeof(CloudParticle));
		sprite.GetComponent<CloudParticle>().fluctuationRange = new Vector2(1, 1);
		sprite.SetActive(true);
		GameObject spawner = Level.Make("clouds", level.map.transform, typeof(IsoBoxCollider), typeof(CloudsSpawner));
		// A 16 by 16 box offset by half its size gives the spawner its bounds.
		spawner.GetComponent<IsoBoxCollider>().size = new Vector3(16, 16, 0);
		spawner.GetComponent<IsoBoxCollider>().offset = new Vector3(8, 8, 0);
		spawner.GetComponent<CloudsSpawner>().bounds = spawner.GetComponent<IsoBoxCollider>();
		spawner.GetComponent<CloudsSpawner>().count = 3;
		spawner.GetComponent<CloudsSpawner>().cloudPrefs = new System.Collections.Generic.List<GameObject> { cloud };
		spawner.SetActive(true);
		// The view is zoomed out first, and one second later the three clouds are there.
		Game.Click("btnZoom");
		Player.Run(1f);
		LocationCloud[] clouds = spawner.GetComponentsInChildren<LocationCloud>();
		Assert.Equal(3, clouds.Length);
		Vector3[] before = clouds.Select(it => it.GetComponent<IsoObject>().position).ToArray();
		Vector2[] sprites = clouds.Select(it => it.GetComponentInChildren<RectTransform>().anchoredPosition).ToArray();
		Player.Run(2f);
		for (int i = 0; i < 3; i++)
		{
			Vector3 position = clouds[i].GetComponent<IsoObject>().position;
			// Each cloud keeps its x, equal to both start and finish, and a z of 40. Over 2 s it
			// drifts along y, so it has either moved up or wrapped back by more than 20.
			Assert.True(position.x == clouds[i].start.x && position.x == clouds[i].finish.x && position.z == 40);
			Assert.InRange(clouds[i].start.x, -40, -24);
			Assert.True(position.y > before[i].y || position.y < before[i].y - 20);
			// The sprite inside each cloud has also moved, within its fluctuation range.
			Assert.NotEqual(sprites[i], clouds[i].GetComponentInChildren<RectTransform>().anchoredPosition);
		}
		Assert.Contains(clouds, it => it.GetComponent<IsoObject>().Visible);
	}
}
