/*
 * Drives the whole game headless through Levels and the stub engine, one Frame at a time at 60
 * frames a second, and checks what the scene, the Text labels, the saved settings, the ad count
 * and the store show. Menu gives each test a fresh start: a new empty prefs file, a Restart, a
 * held frame that builds level 0 and touches the splash, then a released frame that builds the
 * menu; Game then clicks play. Crash and Round bring a round to its hit and to its end in fixed
 * frame counts. Engine, input and prefs state is all static and shared, so tests run one after
 * another.
 */
using System;
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the player does and plays it frame by frame.
public class GameTests {

	// the splash touched, so the menu is loaded
	static Ustawienia Menu(string controller = "MalpaKontroller", string prefs = "") {
		// Debug.Log writes to standard error in the stub; muting it keeps game logs out of the
		// test output.
		Console.SetError(TextWriter.Null);
		File.WriteAllText(PlayerPrefs.path = Path.GetTempFileName(), prefs);
		Levels.Start(controller);
		Levels.Run(1, true);
		Levels.Run(1);
		return GameObject.Find("ScoreHolder").GetComponent<Ustawienia>();
	}

	static Ustawienia Game(string controller = "MalpaKontroller") {
		var ustawienia = Menu(controller);
		Levels.Click("play");
		return ustawienia;
	}

	static GameObject[] All(string name) {
		return GameObject.scene.Where(o => o.name == name).ToArray();
	}

	// the first wave's first potato put on the monkey
	static GameObject Crash() {
		// Level 2 was built in the click's frame; 300 more frames, 5 s, bring the first wave, made
		// during the last of them.
		Levels.Run(300);
		var ziemnior = All("ziemnior(Clone)")[0];
		// The two radius-20 colliders still overlap after the next frame's moves, so its collision
		// pass fires OnTriggerEnter2D on both objects.
		ziemnior.transform.position = GameObject.Find("malpa").transform.position;
		Levels.Run(1);
		return ziemnior;
	}

	// from the menu: a round played to the end and again clicked; the ads shown back in the menu
	static int Round() {
		Levels.Click("play");
		Crash();
		// PotatoesFallAndAHitEndsTheRoundThreeSecondsLater shows 179 frames after the hit still
		// leave level 2 up and 182 reach level 3.
		Levels.Run(182);
		var ads = Advertisement.shown;
		Levels.Click("again");
		return Advertisement.shown - ads;
	}

	static string Label(string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	static float Distance(Vector3 a, Vector3 b) {
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	[Fact]
	public void SplashLeavesAfterFiveSecondsOrAtATouch() {
		Menu();
		Assert.Equal(1, Application.loadedLevel);
		Levels.Start("MalpaKontroller");
		// Frames run from the one that built level 0; a load queued during a frame is built only
		// at the start of the next, so after 301 frames the splash still shows and one more shows
		// the menu.
		Levels.Run(301);
		Assert.Equal(0, Application.loadedLevel);
		Levels.Run(1);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PlayResetsTheScoreAndLoadsTheGame() {
		var ustawienia = Menu();
		// A nonzero score, so the reset by play can be seen.
		ustawienia.Punkty = 3;
		Levels.Click("play");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, ustawienia.Punkty);
		Assert.Equal("0", Label("score"));
	}

	[Fact]
	public void WavesComeEveryFiveSecondsInsideAndAboveTheCanvas() {
		Game();
		Levels.Run(299);
		Assert.Empty(All("banan(Clone)"));
		Levels.Run(1);
		var banan = Assert.Single(All("banan(Clone)")).transform.localPosition;
		// localPosition is relative to the canvas centre, so ±400 and ±300 keep the banana on the
		// 800 by 600 screen.
		Assert.InRange(banan.x, -400, 400);
		Assert.InRange(banan.y, -300, 300);
		Assert.Equal(2, All("ziemnior(Clone)").Length);
		// Local y 300 to 600 is the screen's top edge to 300 px above it.
		Assert.All(All("ziemnior(Clone)"), z => Assert.InRange(z.transform.localPosition.y, 300, 600));
		Levels.Run(299);
		Assert.Single(All("banan(Clone)"));
		Levels.Run(1);
		Assert.Equal(2, All("banan(Clone)").Length);
	}

	[Theory]
	[InlineData("malpaController")]
	[InlineData("MalpaKontroller")]
	[InlineData("MalpaControllerNew")]
	public void EachSteeringWrapsAtTheScreenEdge(string controller) {
		Game(controller);
		foreach (var o in new[] { GameObject.Find("malpa"), GameObject.Find("srodek") }) {
			// srodek exists only for MalpaKontroller.
			if (o) {
				// The monkey starts at x 400, so +500 puts it past the 800 px right edge; moving
				// the centre with it keeps MalpaKontroller's orbit intact.
				o.transform.position = o.transform.position + new Vector3(500, 0, 0);
			}
		}
		Levels.Run(1);
		Assert.InRange(GameObject.Find("malpa").transform.position.x, 0, 800);
	}

	[Fact]
	public void MalpaControllerTapMirrorsTheHorizontalStep() {
		Game("malpaController");
		var malpa = GameObject.Find("malpa").transform;
		// The monkey starts at the canvas centre (400, 300), so this is its step in the level's
		// first frame.
		var first = malpa.position - new Vector3(400, 300, 0);
		Levels.Run(30);
		Levels.Run(1, true);
		var before = malpa.position;
		Levels.Run(1);
		// The third argument is the number of decimal places compared.
		Assert.Equal(-first.x, malpa.position.x - before.x, 3);
		Assert.Equal(first.y, malpa.position.y - before.y, 3);
	}

	[Fact]
	public void MalpaControllerSmokeLandsWhereTheMonkeyWas() {
		Game("malpaController");
		var malpa = GameObject.Find("malpa").transform.position;
		while (All("dym(Clone)").Length == 0) {
			// Taken before each frame, so after the loop it holds the monkey's position at the
			// start of the frame that made the smoke.
			malpa = GameObject.Find("malpa").transform.position;
			Levels.Run(1);
		}
		Assert.Equal(0, Distance(malpa, All("dym(Clone)")[0].transform.position), 3);
	}

	[Fact]
	public void MalpaKontrollerOrbitsAndAPressMovesTheCentreThroughTheMonkey() {
		Game();
		var malpa = GameObject.Find("malpa").transform;
		var srodek = GameObject.Find("srodek").transform;
		Levels.Run(10);
		// The monkey orbits srodek at radius 80.
		Assert.Equal(80, Distance(malpa.position, srodek.position), 3);
		var stary = srodek.position;
		var gdzie = malpa.position;
		Levels.Run(1, true);
		// A press puts the centre through the monkey on its far side: old centre C and monkey M
		// give 2M - C, which is 160 from C and 80 from M.
		Assert.Equal(160, Distance(srodek.position, stary), 3);
		Assert.Equal(80, Distance(srodek.position, gdzie), 3);
		Levels.Run(20, true);
		Assert.Equal(80, Distance(malpa.position, srodek.position), 3);
		Assert.NotEmpty(All("dym(Clone)"));
	}

	[Fact]
	public void MalpaControllerNewCirclesAndTurnsItsSprite() {
		Game("MalpaControllerNew");
		var malpa = GameObject.Find("malpa").transform;
		var start = malpa.position;
		var obrot = malpa.rotation.z;
		Levels.Run(1);
		// One frame's step is 800 / 150, about 5.333 px.
		Assert.Equal(800 / 150f, Distance(malpa.position, start), 3);
		Assert.NotEqual(obrot, malpa.rotation.z);
		Levels.Run(125);
		Assert.InRange(Distance(malpa.position, start), 0, 800 / 150f);
		var r = malpa.rotation;
		var przed = malpa.position;
		Levels.Run(1);
		var krok = (malpa.position - przed).normalized;
		// A turn by angle a about z alone has w = cos(a/2) and z = sin(a/2), so w² - z² = cos a
		// and 2wz = sin a: the step points where the sprite faces.
		Assert.Equal(r.w * r.w - r.z * r.z, krok.x, 3);
		Assert.Equal(2 * r.w * r.z, krok.y, 3);
	}

	[Fact]
	public void SmokeVanishesOneSecondAfterItAppears() {
		Game();
		while (All("dym(Clone)").Length == 0) {
			Levels.Run(1);
		}
		var dym = All("dym(Clone)")[0];
		// A clone made during a frame's Update gets its Start only in the next frame, since Frame
		// takes its list of objects first; 60 frames are one second.
		Levels.Run(60);
		Assert.Contains(dym, GameObject.scene);
		Levels.Run(1);
		Assert.DoesNotContain(dym, GameObject.scene);
	}

	[Fact]
	public void EatingABananaScoresAPointOnce() {
		var ustawienia = Game();
		Levels.Run(300);
		var banan = All("banan(Clone)")[0];
		banan.transform.position = GameObject.Find("malpa").transform.position;
		Levels.Run(2);
		Assert.Equal(1, ustawienia.Punkty);
		Assert.Equal("1", Label("score"));
		Assert.DoesNotContain(banan, GameObject.scene);
	}

	[Fact]
	public void PotatoesFallAndAHitEndsTheRoundThreeSecondsLater() {
		Game();
		var ziemnior = Crash();
		Assert.Null(GameObject.Find("malpa"));
		Assert.Equal("zderzenie", ziemnior.GetComponent<Animator>().trigger);
		Assert.True(ziemnior.GetComponent<AudioSource>().isPlaying);
		Assert.False(GameObject.Find("Muzyka").GetComponent<AudioSource>().isPlaying);
		var drugi = All("ziemnior(Clone)")[1].transform;
		var y = drugi.position.y;
		Levels.Run(1);
		// The fall is exactly 0.5 per frame, so the float comparison is exact.
		Assert.Equal(y - 0.5f, drugi.position.y);
		drugi.position = new Vector3(0, -19, 0);
		// 100 px from drugi, more than the two radii of 20 add up to, so the potatoes don't touch.
		ziemnior.transform.position = new Vector3(100, -19, 0);
		Levels.Run(1);
		Assert.Contains(drugi.gameObject, GameObject.scene);
		Levels.Run(1);
		Assert.DoesNotContain(drugi.gameObject, GameObject.scene);
		Levels.Run(176);
		Assert.Equal(2, Application.loadedLevel);
		Levels.Run(3);
		// 1 + 1 + 1 + 176 = 179 frames after the hit still show level 2; three more load level 3.
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void GameOverShowsTheScoreAndSavesOnlyANewBest() {
		var ustawienia = Game();
		Crash();
		ustawienia.Punkty = 4;
		Levels.Run(182);
		Assert.Equal("4", Label("punkty1"));
		Assert.Equal("4", Label("best 1"));
		// The new best is also written to the prefs file.
		Assert.Equal(4, PlayerPrefs.GetInt("bestScore"));
		Levels.Click("again");
		Levels.Click("play");
		Crash();
		ustawienia.Punkty = 2;
		Levels.Run(182);
		Assert.Equal("2", Label("punkty1"));
		Assert.Equal("4", Label("best 1"));
		Assert.Equal(4, PlayerPrefs.GetInt("bestScore"));
	}

	[Fact]
	public void AgainCountsTheRoundAndTheMenuShowsOneAd() {
		var ustawienia = Menu();
		Assert.Equal(1, Round());
		Assert.Equal(1, Application.loadedLevel);
		// The ad shown resets the round counter to 0.
		Assert.Equal(0, ustawienia.ktoraGra);
		var ads = Advertisement.shown;
		// Further menu frames show no second ad.
		Levels.Run(10);
		Assert.Equal(ads, Advertisement.shown);
	}

	[Fact]
	public void SettingsLastAcrossLevelsAndRuns() {
		Menu();
		// An empty prefs file gets wykupionenoads written as 0 on the first run.
		Assert.Equal(0, PlayerPrefs.GetInt("wykupionenoads"));
		Assert.True(PlayerPrefs.HasKey("wykupionenoads"));
		// Each line of the prefs string is a key=value pair, read as an int by PlayerPrefs.
		var ustawienia = Menu("MalpaKontroller", "bestScore=7\nwykupionenoads=1");
		Assert.Equal(7, ustawienia.Best);
		Assert.False(GameObject.Find("noadsbtn").GetComponent<Image>().enabled);
		Assert.Equal(0, Round());
		// The same score holder survives the round, so it is kept across level loads.
		Assert.Same(ustawienia, GameObject.Find("ScoreHolder").GetComponent<Ustawienia>());
		Assert.Equal(0, ustawienia.ktoraGra);
	}

	[Fact]
	public void APaidNoAdsPurchaseTurnsTheAdsOff() {
		var ustawienia = Menu();
		// The stub market pays for this one purchase only.
		StoreInventory.payNext = true;
		Levels.Click("noadsbtn");
		Assert.Equal(1, ustawienia.wykupioneNoAds);
		Assert.Equal(1, PlayerPrefs.GetInt("wykupionenoads"));
		Assert.False(GameObject.Find("noadsbtn").GetComponent<Image>().enabled);
		Assert.Equal(0, Round());
	}

	[Fact]
	public void AnUnpaidPurchaseChangesNothing() {
		var ustawienia = Menu();
		Levels.Click("noadsbtn");
		Assert.Equal(0, ustawienia.wykupioneNoAds);
		Assert.Equal(0, PlayerPrefs.GetInt("wykupionenoads"));
		Assert.True(GameObject.Find("noadsbtn").GetComponent<Image>().enabled);
		Assert.Equal(1, Round());
	}

	[Fact]
	public void CloudsDriftRightAndBirdsLeftReenteringOffScreen() {
		Game();
		var chmura = GameObject.Find("chmura").transform;
		var ptak = GameObject.Find("ptak").transform;
		var x = chmura.position.x;
		var xp = ptak.position.x;
		Levels.Run(1);
		// Clouds drift +0.05 px a frame, birds -0.1.
		Assert.Equal(x + 0.05f, chmura.position.x, 3);
		Assert.Equal(xp - 0.1f, ptak.position.x, 3);
		// One more step takes the cloud past 1200 and the bird past -400; each comes back at the
		// other end, x -400 and 1200, at a new random height.
		chmura.position = new Vector3(1199.99f, 500, 0);
		ptak.position = new Vector3(-399.95f, 450, 0);
		Levels.Run(1);
		Assert.Equal(-400, chmura.position.x);
		Assert.InRange(chmura.position.y, 60, 600);
		Assert.Equal(1200, ptak.position.x);
		Assert.InRange(ptak.position.y, 300, 600);
	}
}
