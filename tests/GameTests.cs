/*
 * Plays the game through a Play session in each fact: the session is set up with Menu() or
 * Playing() or left at its start, objects are spawned by name and tapped, and input lines such as
 * "click x y", "press x y", "release" and "wait s" are replayed. The facts then check scene
 * objects, animations, score, lives and the session's log. Each session sits in a using, so it is
 * disposed when its fact ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A game: the start, spawning, the wheel, taps on what spawns, lives, combo, pause, the cursor.
public class GameTests
{
	/// <summary>
	/// Properties, so every read looks the component up again by object name instead of reusing one
	/// found earlier.
	/// </summary>
	static GUIScore Score => Play.Get<GUIScore>("GUIScore");
	static gestionLife Life => Play.Get<gestionLife>("iconeVie");

	[Fact]
	public void TapForStartStartsTheGame()
	{
		// The 4.6-second wait lets the start sequence run before music, lives, the level animation
		// and spawn points are checked.
		using var p = new Play().Menu().Do("click 427 120");
		Assert.True(Play.Get<Animation>("MENU").IsPlaying("menuOff"));
		p.Do("wait 4.6");
		Assert.True(Play.Get<AudioSource>("MusicGame").isPlaying);
		Assert.True(GameObject.Find("iconeVie"));
		Assert.True(Play.Get<Animation>("GUIScore").IsPlaying("animLevel"));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("spawn"));
		Assert.Null(GameObject.Find("tapForStart"));
	}

	[Fact]
	public void AnObjectOfTheLevelAppearsOnAFreeSpawnPoint()
	{
		using var p = new Play().Playing();
		var generation = Play.Get<MoleGeneration>("GenerationMole");
		// Instantiate names a root copy after its original plus "(Clone)", so the current clone
		// must come from the level 1 list.
		Assert.Contains(generation.objectLevel1, o => o.name + "(Clone)" == generation.clone.name);
		Assert.Equal("spawn", generation.clone.transform.parent.tag);
		Assert.Equal(generation.clone.transform.parent.position, generation.clone.transform.position);
	}

	[Fact]
	public void SpawningTakesTheObjectsOfTheCurrentLevel()
	{
		using var p = new Play().Menu();
		var generation = Play.Get<MoleGeneration>("GenerationMole");
		// The first spawn makes clone non-null before Until reads its name; level 3's list then
		// holds only gem, so the first differently named clone must be gem(Clone).
		p.Spawn("fruit");
		generation.objectLevel3 = new[] { p.Prefab("gem") };
		Score.level = 3;
		generation.gameIsPlay = true;
		p.Until(() => generation.clone.name != "fruit(Clone)");
		Assert.Equal("gem(Clone)", generation.clone.name);
	}

	[Fact]
	public void TheWheelCarriesSpawnPointsThroughTheTriggers()
	{
		using var p = new Play().Playing();
		// With spawning off, one spawnMole point is held by reference while the roue carries it
		// round: renamed, re-tagged and re-parented, then put back.
		Play.Get<MoleGeneration>("GenerationMole").gameIsPlay = false;
		var point = Engine.Objects.First(g => g.name == "spawnMole");
		p.Until(() => point.name == "spawnOK");
		Assert.Equal(("spawnOK", "spawnVisible"), (point.tag, point.transform.parent.name));
		p.Until(() => point.name == "spawnMole");
		Assert.Equal(("Untagged", "group sphere"), (point.tag, point.transform.parent.name));
	}

	[Fact]
	public void ATappedMoleFlashesAndGivesItsPoints()
	{
		using var p = new Play().Menu();
		var mole = p.Spawn("mole");
		// A tapped mole scores 50 and turns red; 2 seconds later it is gone and lives are still 3.
		p.Tap(mole);
		Assert.Equal(Color.red, mole.renderer.material.color);
		Assert.Equal(50, Score.point);
		Assert.True(p.Drawn("Score : 50"));
		Assert.True(GameObject.Find("Bam(Clone)"));
		Assert.Equal(1, Play.Get<TouchMole>("Camera").countMoleCombo);
		p.Do("wait 2");
		Assert.False(mole);
		Assert.Equal(3, Life.lifeInt);
	}

	[Fact]
	public void ATwoHitMoleShakesTheCameraAndExplodesAtTheSecondTap()
	{
		using var p = new Play().Menu();
		var mole = p.Spawn("moleDead");
		// moleDead needs two taps: the first only shakes the camera and scores 0, the second
		// scores 150.
		p.Tap(mole);
		Assert.True(Play.Get<Animation>("Camera").IsPlaying("camTremblement"));
		Assert.Equal(0, Score.point);
		p.Tap(mole);
		Assert.Equal(150, Score.point);
		Assert.False(mole.GetComponent<functionDestroyParentMole>().bomb);
		Assert.True(GameObject.Find("explosion(Clone)"));
		Assert.True(GameObject.Find("typoDead(Clone)"));
	}

	[Fact]
	public void BonusesGivePointsTimeAndALife()
	{
		using var p = new Play().Menu();
		// Worked totals: etoile gives 250, fruit and gem together add 200 for 450, and the two
		// coeur taps add 200 for 650 while lives go from 2 to 3, not 4.
		p.Tap(p.Spawn("etoile"));
		Assert.Equal(250, Score.point);
		Assert.True(Play.Get<TouchMole>("Camera").slideOn);
		Assert.True(GameObject.Find("slideMouseEffect"));
		var time = p.Spawn("time");
		float left = Score.timecount;
		p.Tap(time);
		Assert.Equal(left + 10, Score.timecount);
		p.Tap(p.Spawn("fruit"));
		p.Tap(p.Spawn("gem"));
		Assert.Equal(450, Score.point);
		Life.lifeInt = 2;
		p.Tap(p.Spawn("coeur"));
		p.Tap(p.Spawn("coeur"));
		Assert.Equal((650, 3), (Score.point, Life.lifeInt));
	}

	[Fact]
	public void SlidePowerCountsHeldPressesAndEndsAfterTenSeconds()
	{
		using var p = new Play().Menu();
		p.Tap(p.Spawn("etoile"));
		float tapped = Time.time;
		var mole = p.Spawn("moleDead");
		var at = Camera.main.WorldToScreenPoint(mole.transform.position);
		// WorldToScreenPoint counts y from the bottom and input lines from the top, hence
		// Screen.height - y. Holding the press 0.1 s in slide power scores moleDead's 150 with no
		// second tap, so 250 + 150 = 400.
		p.Do($"press {at.x:0} {Screen.height - at.y:0}", "wait 0.1", "release");
		Assert.Equal(400, Score.point);
		Assert.True(Engine.Objects.Count(g => g.name == "touch(Clone)") >= 4);
		// At 9.5 s the power's icon is leaving but slideOn still holds; by 10.1 s both slideOn
		// flags are off and EtoileGUI is gone.
		p.Until(() => Time.time > tapped + 9.5f);
		Assert.True(Play.Get<Animation>("EtoileGUI").IsPlaying("etoileOut"));
		Assert.True(Play.Get<TouchMole>("Camera").slideOn);
		p.Until(() => Time.time > tapped + 10.1f);
		Assert.False(Play.Get<TouchMole>("Camera").slideOn);
		Assert.False(Play.Get<movetoMousePosition3D>("MousePosition").slideOn);
		Assert.Null(GameObject.Find("EtoileGUI"));
	}

	[Fact]
	public void ATappedBombEndsTheGame()
	{
		using var p = new Play().Menu();
		p.Tap(p.Spawn("bomb"));
		// A bomb tap stops the roue and logs the losing sound; the score screen exists 1.3 s
		// later.
		Assert.Equal(0, Play.Get<rotateScene>("roue").vitesse);
		Assert.Contains("sound sonLost", p.log.ToString());
		p.Do("wait 1.3");
		Assert.True(GameObject.Find("EcranScore"));
	}

	[Fact]
	public void ABombTappedInSlidePowerGivesPoints()
	{
		using var p = new Play().Menu();
		p.Tap(p.Spawn("etoile"));
		p.Tap(p.Spawn("bomb"));
		p.Do("wait 2");
		// 250 from etoile plus 100 for the bomb, with no loss sound and no score screen.
		Assert.Equal(350, Score.point);
		Assert.DoesNotContain("sonLost", p.log.ToString());
		Assert.Null(GameObject.Find("EcranScore"));
	}

	[Fact]
	public void AThrownBombFliesAtTheCameraAndCostsALifeUnlessTapped()
	{
		using var p = new Play().Menu();
		p.Spawn("moleBomb");
		var bomb = GameObject.Find("bombJeter");
		// The bomb can be tapped only once its collider is on; after that its z falls by more than
		// 1 in 0.2 s, and 0.3 s later it is gone and lives are down from 3 to 2.
		p.Until(() => bomb.collider.enabled);
		float z = bomb.transform.position.z;
		p.Do("wait 0.2");
		Assert.True(bomb.transform.position.z < z - 1);
		p.Do("wait 0.3");
		Assert.False(bomb);
		Assert.Equal(2, Life.lifeInt);
		p.Spawn("moleBomb");
		bomb = GameObject.Find("bombJeter");
		p.Until(() => bomb.collider.enabled);
		p.Tap(bomb).Do("wait 0.5");
		Assert.False(bomb);
		Assert.Equal(2, Life.lifeInt);
	}

	[Fact]
	public void TwoMolesInTheComboTimeShowACombo()
	{
		using var p = new Play().Menu();
		var combo = GameObject.Find("comboText");
		p.Tap(p.Spawn("mole"));
		// A lone mole shows no combo; the second shows Combo x2, still up at 3.8 s and hidden,
		// with the count back at 0, by 4.1 s.
		Assert.False(combo.renderer.enabled);
		p.Tap(p.Spawn("mole"));
		Assert.Equal("Combo x2", combo.GetComponent<TextMesh>().text);
		p.Do("wait 3.8");
		Assert.True(combo.renderer.enabled);
		p.Do("wait 0.3");
		Assert.False(combo.renderer.enabled);
		Assert.Equal(0, Play.Get<TouchMole>("Camera").countMoleCombo);
	}

	[Fact]
	public void AnUntappedMoleCostsALife()
	{
		using var p = new Play().Menu();
		p.Spawn("mole");
		// The third icon changes from lifeOk to lifePerdu once the untapped mole costs a life
		// after about 3 s.
		Assert.Equal("lifeOk", GameObject.Find("life3").renderer.material.mainTexture.name);
		p.Do("wait 3.1");
		Assert.Equal(2, Life.lifeInt);
		Assert.Equal("lifePerdu", GameObject.Find("life3").renderer.material.mainTexture.name);
	}

	[Fact]
	public void NoLivesLeftEndsTheGame()
	{
		using var p = new Play().Menu();
		p.Spawn("mole");
		// Lives drop to 1 after the spawn, so the mole's escape ends the game: sonLost is logged,
		// iconeVie is removed and the score screen follows 1.3 s later.
		Life.lifeInt = 1;
		p.Do("wait 3.8");
		Assert.Contains("sound sonLost", p.log.ToString());
		Assert.Null(GameObject.Find("iconeVie"));
		p.Do("wait 1.3");
		Assert.True(GameObject.Find("EcranScore"));

		// Two moles that escape in one frame take the last life and one more.
		using var two = new Play().Menu();
		GameObject first = two.Spawn("mole"), second = two.Spawn("mole");
		Life.lifeInt = 1;
		// Destroy is sent to each mole directly, so both losses land together instead of after the
		// mole's timer.
		first.SendMessage("Destroy");
		second.SendMessage("Destroy");
		two.Do("wait 0.6");
		Assert.Contains("sound sonLost", two.log.ToString());
	}

	[Fact]
	public void GameOverSavesTheScoreAndShowsTheScoreScreen()
	{
		// After a game worth 50, both score and bestScore hold 50, point is back to 0 and the menu
		// state returns with intro music.
		using var p = new Play().Menu().GameOver();
		Assert.Equal((50, 50), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("bestScore")));
		Assert.Equal(0, Score.point);
		Assert.True(GameObject.Find("EcranScore"));
		Assert.True(Play.Get<AudioSource>("MusicIntro").isPlaying);
		Assert.False(Play.Get<AudioSource>("MusicGame").isPlaying);
		Assert.True(GameObject.Find("tapForStart"));
	}

	[Fact]
	public void PauseStopsTimeUntilPressedAgain()
	{
		using var p = new Play().Menu();
		p.Spawn("fruit");
		Play.Get<MoleGeneration>("GenerationMole").gameIsPlay = true;
		// 585,35 toggles pause: at timeScale 0, 2 s of waiting leave timecount unchanged, and
		// after resuming 1 s takes more than 0.9 from it.
		p.Do("click 585 35");
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameObject.Find("ecranPause"));
		float left = Score.timecount;
		p.Do("wait 2");
		Assert.Equal(left, Score.timecount);
		p.Do("click 585 35", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("ecranPause"));
		Assert.True(Score.timecount < left - 0.9f);
	}

	[Fact]
	public void TheCursorFollowsThePointerWithATouchEffectAtEachPress()
	{
		using var p = new Play().Menu();
		int touches = Engine.Objects.Count(g => g.name == "touch(Clone)");
		// One press adds one touch effect, and after 1 s MousePosition projects back onto that
		// pixel once rounded.
		p.Do("press 600 100", "wait 1");
		var at = Camera.main.WorldToScreenPoint(GameObject.Find("MousePosition").transform.position);
		Assert.Equal((600, 100), ((int)System.Math.Round(at.x), (int)System.Math.Round(Screen.height - at.y)));
		Assert.Equal(touches + 1, Engine.Objects.Count(g => g.name == "touch(Clone)"));
	}

	[Fact]
	public void TheSunTheFogAndTheWheelTurn()
	{
		// After the 1.1 s loader, over 3 s soleil turns 30° about y (10°/s), brouillard's offset
		// moves 0.15 (0.05/s) and roue turns 12° about z (4°/s).
		using var p = new Play().Do("wait 1.1");
		var sun = GameObject.Find("soleil").transform;
		var fog = GameObject.Find("brouillard").renderer.material;
		var wheel = GameObject.Find("roue").transform;
		float sunY = sun.rotation.eulerAngles.y, fogY = fog.mainTextureOffset.y, wheelZ = wheel.rotation.eulerAngles.z;
		p.Do("wait 3");
		Assert.InRange(sun.rotation.eulerAngles.y - sunY, 29.9f, 30.1f);
		Assert.InRange(fog.mainTextureOffset.y - fogY, 0.149f, 0.151f);
		Assert.InRange(wheel.rotation.eulerAngles.z - wheelZ, 11.9f, 12.1f);
	}
}
