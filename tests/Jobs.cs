// One test for each job of ../shared/JOBS.md, through the scenes that the example builds, then the
// rules the jobs rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test drives the static Engine, Input and PlayerPrefs state, which is why the assembly
/// turns off parallel runs. xUnit builds a new instance, and so runs this constructor, for each
/// test.
/// </summary>
public class Jobs
{
	private StringWriter output = new StringWriter();

	public Jobs()
	{
		// Reset also drops kept objects and sets frame to 0, so Time.time starts again at 0. The
		// fresh temp file and the cache that the Path setter clears keep saved times from passing
		// between tests.
		Engine.Reset();
		PlayerPrefs.Path = Path.GetTempFileName();
		Console.SetOut(output);
		// Registering again is harmless, because Register overwrites by name.
		Program.Register();
	}

	// What the commands print.
	private string Play(params string[] commands)
	{
		// The output length is marked first, so lines printed earlier in the test are left out.
		int from = output.ToString().Length;
		foreach (string command in commands)
		{
			Program.Command(command);
		}
		return output.ToString().Substring(from);
	}

	/// <summary>
	/// Destroyed objects leave the scene list, so a removed object gives null, while inactive ones
	/// are still found.
	/// </summary>
	private static GameObject Find(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	private static string Text(string name)
	{
		return Find(name).GetComponent<GUIText>().text;
	}

	private static void Frames(Func<bool> until)
	{
		// At most 1000 frames, or 20 seconds of game time, so a condition that never comes true
		// ends the loop instead of hanging.
		for (int i = 0; i < 1000 && !until(); i++)
		{
			Engine.Frame();
		}
	}

	// The initial enemy lands on the player.
	private string EndRound()
	{
		// Both objects have a moving Rigidbody and were born earlier, so during the frame of the
		// wait Collide sends them OnCollisionEnter.
		Find("Enemigo1").transform.position = Find("Player").transform.position;
		return Play("wait 0.02");
	}

	[Fact]
	public void PlayShowsTheBannerAfterASecondAndATapLoadsTheSplash()
	{
		Engine.Load("menu");
		// After Reset the frame is 0, so 49 frames reach 0.98 s with no banner, and the next two
		// pass 1 s. Tapping Play prints "banner hidden", and the pending load runs at the end of
		// that frame.
		Assert.DoesNotContain("banner shown", Play("wait 0.98"));
		Assert.Equal("banner shown\nbanner hidden\nscene loading\n", Play("wait 0.04", "tap Play"));
	}

	[Fact]
	public void TheInterstitialShowsOnOneMenuVisitInFive()
	{
		// Eleven menu loads of one frame each. shown holds the indices that printed the
		// interstitial, and Zip pairs each index with the one before it, so shown 2, 7 gives 7 - 2
		// = 5.
		int[] shown = Enumerable.Range(0, 11).Where(i =>
		{
			Engine.Load("menu");
			return Play("wait 0.02").Contains("interstitial 1");
		}).ToArray();
		Assert.True(shown.Length >= 2);
		Assert.All(shown.Skip(1).Zip(shown), p => Assert.Equal(5, p.First - p.Second));
	}

	[Fact]
	public void TheMenuShowsTheLastTimeAndTheRecord()
	{
		// Times are stored in milliseconds: 12345 is shown as 12.345 seconds.
		PlayerPrefs.SetInt("tiempoms", 12345);
		PlayerPrefs.SetInt("recordms", 23456);
		Engine.Load("menu");
		Play("wait 0.02");
		Assert.Equal("LAST TIME: 12.345 seconds", Text("LastTime"));
		Assert.Equal("RECORD: 23.456 seconds", Text("Record"));
	}

	[Fact]
	public void ScoresShowTheLeaderboardOnlyToASignedInUser()
	{
		Engine.Load("menu");
		Assert.DoesNotContain("leaderboard", Play("tap Scores"));
		// Engine.Reset sets this back to false for the next test.
		Social.localUser.authenticated = true;
		Assert.Contains("leaderboard", Play("tap Scores"));
	}

	[Fact]
	public void MoreGamesIsOneSingletonThatShowsTheOffer()
	{
		Engine.Load("menu");
		Assert.Contains("Chartboost showMoreApps", Play("tap MoreGamesButton"));
		// The 2.1 s wait passes the 2 s splash and reaches the game scene. Loading the menu again
		// builds a second MoreGames, and after one frame only one may be left.
		Play("tap Play", "wait 2.1");
		Engine.Load("menu");
		Play("wait 0.02");
		Assert.Single(Engine.Objects, o => o.name == "MoreGames");
		MoreGames.Hide();
		Assert.False(Find("MoreGames").activeSelf);
		MoreGames.Show();
		Assert.True(Find("MoreGames").activeSelf);
		MoreGames.Launch();
		Assert.EndsWith("Chartboost showMoreApps\n", output.ToString());
	}

	[Fact]
	public void TheOfferIsCachedAgain5SecondsAfterAFailureAnd1SecondAfterItCloses()
	{
		Engine.Load("menu");
		// The stub's cache request fails in the next frame. The following request must come
		// between 4.9 and 5.1 s later.
		Assert.Contains("cacheMoreApps", Play("wait 0.04"));
		Assert.DoesNotContain("cacheMoreApps", Play("wait 4.9"));
		Assert.Contains("cacheMoreApps", Play("wait 0.2"));
		// The tap shows the offer, which the stub closes a frame later. The next request must come
		// after 0.9 s and within 1.1 s.
		Assert.DoesNotContain("cacheMoreApps", Play("tap MoreGamesButton", "wait 0.9"));
		Assert.Contains("cacheMoreApps", Play("wait 0.2"));
	}

	[Fact]
	public void GatwinOpensThePartnerPage()
	{
		Engine.Load("menu");
		Assert.Contains("OpenURL http://gatwin.com/", Play("tap Gatwin"));
	}

	[Fact]
	public void GameCenterRemovesItself()
	{
		Engine.Load("menu");
		// This is checked right after Load, before any frame, so the object must be gone during
		// building or Awake; Load flushes after sending Awake.
		Assert.Null(Find("GameCenter"));
	}

	[Fact]
	public void TheSplashLoadsTheGameAfterTwoSeconds()
	{
		Engine.Load("loading");
		// 99 frames end at 1.98 s, and two more pass 2 s.
		Assert.DoesNotContain("scene juego", Play("wait 1.98"));
		Assert.Contains("scene juego", Play("wait 0.04"));
	}

	[Fact]
	public void TheFirstTapRemovesTheHintAndStartsTheEnemies()
	{
		Engine.Load("juego");
		Transform enemy = Find("Enemigo1").transform;
		Play("wait 1");
		// Before the first tap the enemy stays at its start point.
		Assert.Equal(new Vector3(0, 300, 0), enemy.position);
		Assert.NotNull(Find("HintText"));
		Play("tap", "wait 0.2");
		Assert.Null(Find("HintText"));
		// This is measured as the distance from (0, 300) to three decimals, so only how far the
		// enemy went counts, not which way.
		Assert.Equal(44, Math.Sqrt(enemy.position.x * enemy.position.x + (enemy.position.y - 300) * (enemy.position.y - 300)), 3);
	}

	[Fact]
	public void EnemiesBounceOffWallsAndEachOther()
	{
		Engine.Load("juego");
		Play("tap");
		Enemy enemy = Find("Enemigo1").GetComponent<Enemy>();
		// The enemy's right edge is at 345 and the wall's inner edge at 360. Moving right, it
		// overlaps the wall, and Collide gives it the normal (-1, 0), about which Vector3.Reflect
		// turns (1, 0) into (-1, 0).
		enemy.transform.position = new Vector3(330, 0, 0);
		enemy.direction = Vector3.right;
		Play("wait 0.2");
		Assert.Equal(-1, enemy.direction.x);
		// A copy of the red prefab at x = 100 heads right while the enemy at 200 heads left, so
		// they meet and each must turn back.
		Enemy other = UnityEngine.Object.Instantiate(Find("Huevo").GetComponent<huevos>().enemigoRojo, new Vector3(100, 0, 0), Quaternion.identity).GetComponent<Enemy>();
		other.direction = Vector3.right;
		enemy.transform.position = new Vector3(200, 0, 0);
		Play("wait 0.4");
		Assert.Equal(1, enemy.direction.x);
		Assert.Equal(-1, other.direction.x);
	}

	[Fact]
	public void ThePlayerMovesByTheJoystickOnlyWhileATouchIsHeld()
	{
		Engine.Load("juego");
		// Screen.SetResolution prints this while the game scene loads.
		Assert.Contains("resolution 800x1280", output.ToString());
		Transform player = Find("Player").transform;
		Play("press 480 260", "wait 1", "release", "wait 1");
		// The start (0, -200) plus one second at 300 px/s along (0.8, 0.6) gives (240, -20). The
		// second after the release adds nothing.
		Assert.Equal("(240.0, -20.0, 0.0)", player.position.ToString());
		// With the end flag set, the same held press must not move the player.
		Enemy.end = true;
		Play("press 480 260", "wait 0.2");
		Assert.Equal("(240.0, -20.0, 0.0)", player.position.ToString());
	}

	[Fact]
	public void ThePlayerStopsAtTheMarkers()
	{
		Engine.Load("juego");
		// The enemy is stopped and moved away so the round does not end while the player moves.
		Find("Enemigo1").GetComponent<Enemy>().speed = 0;
		Find("Enemigo1").transform.position = new Vector3(-300, 500, 0);
		Find("Player").GetComponent<MouseMovement>().speed = 1000;
		// (500, 300) is (100, 100) from the pad centre, cut to length 1, so the player moves up
		// and right until the markers at x 330 and y 570 hold it. (300, 100) sends it to the
		// opposite markers.
		Play("press 500 300", "wait 1.5");
		Assert.Equal("(330.0, 570.0, 0.0)", Find("Player").transform.position.ToString());
		Play("press 300 100", "wait 2");
		Assert.Equal("(-330.0, -570.0, 0.0)", Find("Player").transform.position.ToString());
	}

	[Fact]
	public void TouchingAnEnemyEndsTheRoundAndReturnsToTheMenu()
	{
		Engine.Load("juego");
		Play("tap", "wait 1");
		Vector3 at = Find("Player").transform.position;
		EndRound();
		Assert.Null(Find("Player"));
		// Exactly one explosion copy must exist, placed where the player was.
		Assert.Equal(at, Assert.Single(Engine.Objects, o => o.name == "Explosion(Clone)").transform.position);
		// The record is already in the file before the scene changes.
		Assert.Contains("recordms", File.ReadAllText(PlayerPrefs.Path));
		Vector3 enemy = Find("Enemigo1").transform.position;
		Assert.DoesNotContain("scene menu", Play("wait 1.9"));
		// The enemy no longer moves after the round ends, and the menu comes about 2 s later.
		Assert.Equal(enemy, Find("Enemigo1").transform.position);
		Assert.Contains("scene menu", Play("wait 0.1"));
	}

	[Fact]
	public void TheTimerCountsFromTheFirstTapAndSavesTheTime()
	{
		Engine.Load("juego");
		Play("wait 1");
		// Before a tap the timer stays at zero.
		Assert.Equal("TIME: 0.000    RECORD: 0.000", Text("Timer"));
		Play("tap", "wait 0.98");
		// The tap's own frame and 49 more make 50 frames, or 1.000 s. EndRound's frame makes 51,
		// saved as 1020 ms.
		Assert.Equal("TIME: 1.000    RECORD: 0.000", Text("Timer"));
		EndRound();
		Play("wait 0.02");
		Assert.Equal(1020, PlayerPrefs.GetInt("tiempoms"));
		Assert.Equal(1020, PlayerPrefs.GetInt("recordms"));
		Assert.Contains("quit", Play("key escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheTimeFreezesAtTheEndAndOnlyALongerTimeIsARecord()
	{
		PlayerPrefs.SetInt("recordms", 5000);
		Engine.Load("juego");
		Play("tap", "wait 1");
		EndRound();
		// The frame's output and the timer text are joined, so the later timer text must equal
		// what ends this string.
		string frozen = Play("wait 0.02") + Text("Timer");
		Play("wait 1");
		Assert.EndsWith(Text("Timer"), frozen);
		Assert.InRange(PlayerPrefs.GetInt("tiempoms"), 1000, 1100);
		// About 1 s is less than the stored 5 s, so the record stays.
		Assert.Equal(5000, PlayerPrefs.GetInt("recordms"));
	}

	[Fact]
	public void EggsAppearCrackAndHatchAnEnemyThenStartAgain()
	{
		Engine.Load("juego");
		// The player is inactive, so it collides with nothing and hatched enemies cannot end the
		// round.
		Find("Player").SetActive(false);
		Play("tap");
		GameObject egg = Find("Huevo");
		Renderer shell = egg.GetComponent<Renderer>();
		// This waits, for at most 1000 frames, until the egg shows the cracked texture.
		Frames(() => shell.material.mainTexture.name == "HuevoCascado");
		Assert.True(shell.enabled);
		Assert.Contains("sound crack", output.ToString());
		Assert.InRange(egg.transform.position.x, -300, -100);
		Assert.InRange(egg.transform.position.y, 100, 500);
		Play("wait 2");
		Assert.Equal("HuevoAbierto", shell.material.mainTexture.name);
		Assert.True(Find("Cascaron").GetComponent<Renderer>().enabled);
		Assert.Contains(Engine.Objects, o => o.name.EndsWith("(Clone)") && o.transform.position.x == egg.transform.position.x);
		Play("wait 2");
		Assert.False(shell.enabled);
		Frames(() => shell.enabled);
		Assert.True(shell.enabled);
	}

	[Fact]
	public void AHatchedEnemyIsRedOrBlueOfSize27Or30Or33()
	{
		Engine.Load("juego");
		huevos egg = Find("Huevo").GetComponent<huevos>();
		for (int i = 0; i < 40; i++)
		{
			// Forty direct runs of the coroutine give enough clones to expect both colours and all
			// three sizes.
			egg.StartCoroutine(egg.EsperaAbierto());
		}
		GameObject[] clones = Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
		Assert.Equal(new[] { "EnemigoAzul(Clone)", "EnemigoRojo(Clone)" }, clones.Select(o => o.name).Distinct().OrderBy(n => n));
		Assert.Equal(new[] { 27f, 30f, 33f }, clones.Select(o => o.transform.localScale.x).Distinct().OrderBy(x => x));
		Assert.All(clones, o => Assert.Equal(o.transform.localScale.x, o.transform.localScale.y));
	}

	[Fact]
	public void EggEyesMoveEverySecondAmongNineSpots()
	{
		Engine.Load("juego");
		Transform eye = Find("HuevoEye").transform;
		HashSet<(float, float)> spots = new HashSet<(float, float)>();
		for (int i = 0; i < 10; i++)
		{
			Play("wait 1");
			// Sampled once a second, each eye offset must be one of three x values and three y
			// values.
			Assert.Contains(eye.localPosition.x, new[] { -0.08f, 0, 0.08f });
			Assert.Contains(eye.localPosition.y, new[] { 0, 0.06f, 0.16f });
			spots.Add((eye.localPosition.x, eye.localPosition.y));
		}
		Assert.True(spots.Count > 2);
	}

	[Fact]
	public void ThePlayerEyeLooksTowardTheCursor()
	{
		Engine.Load("juego");
		Transform eye = Find("PlayerEye").transform;
		// (0, 1280) is the screen's top-left corner and (800, 0) its bottom-right.
		Play("move 0 1280", "wait 0.02");
		Assert.Equal(new Vector3(0.08f, 0.2f, 0), eye.localPosition);
		Play("move 800 0", "wait 0.02");
		Assert.Equal(new Vector3(-0.08f, 0.08f, 0), eye.localPosition);
	}

	[Fact]
	public void TheBackgroundScrollsLeftToRight()
	{
		Engine.Load("juego");
		Play("wait 1");
		// A damping of 0.1 for one second gives an x offset of -0.1.
		Assert.Equal("(-0.1, 0.0)", Find("Background").GetComponent<Renderer>().material.mainTextureOffset.ToString());
	}

	[Fact]
	public void TheBackgroundScrollsDownToUpOrBoth()
	{
		Engine.Load("juego");
		ShiftTexture shift = Find("Background").GetComponent<ShiftTexture>();
		shift.direction = ScrollDirection.DownToUp;
		Play("wait 1");
		shift.direction = ScrollDirection.LeftToRightAndDownToUp;
		Play("wait 1");
		// One second of DownToUp and then one second of both leave x at -0.1 and y at -0.2.
		Assert.Equal("(-0.1, -0.2)", shift.renderer.material.mainTextureOffset.ToString());
	}
}
