/*
 * Plays the example through Play and checks how the score runs. The tests cover the level timer,
 * the game-over screen and its text, its buttons and the posting of names to a local high-score
 * server. Most tests reach game over with Menu then GameOver, which scores one 50-point mole and
 * then taps a bomb. A test then clicks fixed screen points for the buttons. Clicks at x 504 and x
 * 365 both hit a Restart button, depending on whether the best score was beaten. The posting tests
 * redirect HSController to a loopback port before the high-score button is pressed.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// GUIScore, the score screen and its buttons, the high-score list.
public class ScoreTests
{
	/// <summary>
	/// The component is looked up from the scene on every use, so it always reflects the current
	/// Play.
	/// </summary>
	static GUIScore Score => Play.Get<GUIScore>("GUIScore");

	[Fact]
	public void TheLevelRisesWhenItsTimeRunsOutAndStopsAtTen()
	{
		using var p = new Play().Menu();
		// Spawn starts the game and leaves gameIsPlay off, so it is switched back on here for the
		// timer to run.
		p.Spawn("fruit");
		// With both at 0.5 s, the level rises within the 0.6 s wait.
		Score.levelTime = 0.5f;
		Score.timecount = 0.5f;
		Play.Get<MoleGeneration>("GenerationMole").gameIsPlay = true;
		p.Do("wait 0.6");
		Assert.Equal(2, Score.level);
		Assert.True(Play.Get<Animation>("GUIScore").IsPlaying("animLevel"));
		// Five more seconds would carry the level well past 10 if nothing capped it.
		p.Do("wait 5");
		Assert.Equal(10, Score.level);
		Assert.Equal(10, Play.Get<MoleGeneration>("GenerationMole").level);
	}

	[Fact]
	public void AGameOverBelowTheBestKeepsTheBestAndResetsTheScore()
	{
		using var p = new Play();
		// The best score is set before the game starts, so this run's 50 stays below it.
		PlayerPrefs.SetInt("bestScore", 1000);
		p.Menu().GameOver();
		Assert.Equal((50, 1000), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("bestScore")));
		// The running score shown on screen is back to 0, and the high-score prompt is not
		// offered.
		Assert.True(p.Drawn("Score : 0"));
		Assert.True(p.Drawn("Best Score : 1000"));
		Assert.False(p.Drawn("HighScoreText"));
	}

	[Fact]
	public void TheScoreScreenShowsTheTotalThenTheBest()
	{
		using var p = new Play().Menu();
		p.Tap(p.Spawn("mole"));
		p.Tap(p.Spawn("bomb"));
		// At 2.9 s after the bomb, only the total is on screen. The best appears within the next
		// second.
		p.Do("wait 2.9");
		Assert.True(p.Drawn("Total Score : 50"));
		Assert.False(p.Drawn("Best Score : 50"));
		p.Do("wait 1");
		Assert.True(p.Drawn("Best Score : 50"));
	}

	[Fact]
	public void ScoreScreenButtonsOfferTheHighScoreAndTheLikePage()
	{
		using var p = new Play().Menu().GameOver();
		// The finished score is stored under level1 as an unsigned long.
		Assert.Equal(50UL, DuelBinding.lastScores["level1"]);
		p.Do("click 640 420");
		Assert.Contains("open http://www.facebook.com/pages/Example-Game/000000000000000", p.log.ToString());
		// The high-score button opens setName, filled with the device name cut to its first 15
		// characters.
		p.Do("click 365 420", "wait 0.1");
		Assert.True(GameObject.Find("setName"));
		Assert.True(p.Drawn(SystemInfo.deviceName.Length > 15 ? SystemInfo.deviceName.Substring(0, 15) : SystemInfo.deviceName));
	}

	[Fact]
	public void RestartStartsANewGame()
	{
		// With no earlier best, the 50 is a new best, and Restart sits at x 504.
		using var p = new Play().Menu().GameOver().Do("click 504 420");
		Assert.Null(GameObject.Find("EcranScore"));
		var generation = Play.Get<MoleGeneration>("GenerationMole");
		var last = generation.clone;
		// Waiting 4.6 s, the same delay Playing waits after tapForStart, lets a new object spawn.
		p.Do("wait 4.6");
		Assert.True(generation.gameIsPlay);
		Assert.NotSame(last, generation.clone);

		// Below the best score, Restart stands further left; the score screen's backdrop goes too.
		using var below = new Play();
		PlayerPrefs.SetInt("bestScore", 1000);
		below.Menu().GameOver().Do("click 365 420");
		Assert.Null(GameObject.Find("EcranScore"));
		Assert.Null(GameObject.Find("rayon"));
	}

	[Fact]
	public void MenuThenTapForStartStartsANewGame()
	{
		// x 250 is the Menu button, which brings the camera back to the menu.
		using var p = new Play().Menu().GameOver().Do("click 250 420");
		Assert.Null(GameObject.Find("EcranScore"));
		Assert.True(Play.Get<Animation>("Camera").IsPlaying("camMenu"));
		p.Do("click 427 120");
		Assert.True(Play.Get<Animation>("MENU").IsPlaying("menuOff"));
		p.Do("wait 4.6");
		Assert.True(Play.Get<MoleGeneration>("GenerationMole").gameIsPlay);

		// Menu pressed before tapForStart is back does nothing.
		using var early = new Play().Menu();
		early.Tap(early.Spawn("bomb"));
		// Two seconds after the bomb, tapForStart is not back yet, so the click leaves the score
		// screen up.
		early.Do("wait 2", "click 250 420");
		Assert.True(GameObject.Find("EcranScore"));
	}

	static int FreePort()
	{
		// Port 0 lets the system choose a free port, which is read and then released for the test
		// to use.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	static void Post(Play p, string name)
	{
		// Fifteen backspaces clear the prefilled name, which is at most 15 characters. The click
		// at 427 180 then sends it.
		p.Do("click 427 115", "type " + string.Concat(System.Linq.Enumerable.Repeat("\\b", 15)) + name, "click 427 180", "wait 0.1");
	}

	[Fact]
	public void PostedScoresShowInTheHighScoreList()
	{
		int port = FreePort();
		using var server = HighScores.Start(port);
		using var p = new Play().Menu().GameOver();
		// EcranScore exists only after game over, so the URL can be changed only now.
		Play.Get<HSController>("EcranScore").addScoreURL = "http://127.0.0.1:" + port + "/";
		p.Do("click 365 420");
		Post(p, "Zoe");
		Assert.Null(GameObject.Find("setName"));
		Assert.True(p.Drawn("HighScore Players"));
		Assert.True(p.Drawn("Zoe 50"));
		var final = Play.Get<GUIScoreFinal>("EcranScore");
		final.setName.SetActive(true);
		// A second post sends the raised best of 80, and the list shows the higher score first.
		PlayerPrefs.SetInt("bestScore", 80);
		Post(p, "Ann");
		Assert.Equal("Ann 80\nZoe 50", HSController.textResult);
	}

	[Fact]
	public void WithNoServerTheListHoldsTheError()
	{
		using var p = new Play().Menu().GameOver();
		// The released port has no listener, so the post's connection error is left in textResult.
		Play.Get<HSController>("EcranScore").addScoreURL = "http://127.0.0.1:" + FreePort() + "/";
		p.Do("click 365 420");
		Post(p, "Zoe");
		Assert.Contains("refused", HSController.textResult);
	}
}
