/*
 * Replays menu input through Play sessions and checks which screens exist, what text is drawn,
 * what PlayerPrefs holds and which "open ..." lines the session logs. Click positions are screen
 * pixels; 801,38 opens the More view and 725,55 closes a screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The loader, the name screen, the menu's 3D buttons and the screens they open.
public class MenuTests
{
	[Fact]
	public void LoaderLoadsTheGameAfterOneSecond()
	{
		// The loader exists at 0.9 s and has given way to the game scene by 1.1 s.
		using var p = new Play().Do("wait 0.9");
		Assert.True(GameObject.Find("loadScene"));
		p.Do("wait 0.2");
		Assert.Null(GameObject.Find("loadScene"));
		Assert.True(GameObject.Find("Camera"));
	}

	[Fact]
	public void NameEntryEditsTheDeviceNameAndSavesIt()
	{
		using var p = new Play().Do("wait 1.1");
		var device = SystemInfo.deviceName;
		Assert.True(p.Drawn(device.Length > 15 ? device.Substring(0, 15) : device));
		Assert.Null(GameObject.Find("tapForStart"));
		// Fifteen backspaces clear the name, then 19 characters are typed but 15 are kept: Zoe
		// plus 0123456789ab.
		p.Do("click 427 220", "type " + string.Concat(Enumerable.Repeat("\\b", 15)) + "Zoe", "type 0123456789abcdef");
		Assert.True(p.Drawn("Zoe0123456789ab"));
		p.Do("click 427 285");
		Assert.Equal("Zoe0123456789ab", PlayerPrefs.GetString("name"));
		Assert.True(GameObject.Find("tapForStart"));
		Assert.Null(GameObject.Find("typeName"));
	}

	[Fact]
	public void MoreMenuCyclesAndDoesEachChoice()
	{
		// 597,340 steps to the next choice and 427,340 does the current one: Play, Rules, a page
		// link, a best-score reset, a mail link, then Credits, after which one more step wraps to
		// Play.
		using var p = new Play().Menu().Do("click 801 38");
		Assert.True(p.Drawn("Play"));
		p.Do("click 597 340");
		Assert.True(p.Drawn("Rules"));
		p.Do("click 597 340", "click 427 340");
		Assert.Contains("open http://www.facebook.com/pages/Example-Game-Page/000000000000000", p.log.ToString());
		PlayerPrefs.SetInt("bestScore", 10);
		p.Do("click 597 340", "click 427 340");
		Assert.Equal(0, PlayerPrefs.GetInt("bestScore"));
		p.Do("click 597 340", "click 427 340");
		Assert.Contains("open mailto:contact@studio.example", p.log.ToString());
		p.Do("click 597 340", "click 427 340");
		Assert.True(GameObject.Find("ecranCredits"));
		Assert.Null(GameObject.Find("labelMore"));
		p.Do("click 725 55", "click 597 340", "wait 0.1");
		Assert.True(p.Drawn("Play"));
		p.Do("click 427 340", "wait 4.6");
		Assert.True(Play.Get<MoleGeneration>("GenerationMole").gameIsPlay);
		Assert.Null(GameObject.Find("labelMore"));
	}

	[Fact]
	public void MoreMenuWrapsBackFromPlayToCredits()
	{
		// 257,340 steps back, so from Play it reaches Credits.
		using var p = new Play().Menu().Do("click 801 38", "click 257 340", "wait 0.1");
		Assert.True(p.Drawn("Credits"));
	}

	[Fact]
	public void RulesScreensGoNextBackCloseAndStart()
	{
		// 730,230 goes forward and 124,230 back, each followed by 0.5 s for the change; 427,410
		// starts the game from a rule screen.
		using var p = new Play().Menu().Do("click 801 226");
		Assert.True(Play.Get<Animation>("ecranRule01").IsPlaying("scaleRule"));
		p.Do("click 730 230", "wait 0.5");
		Assert.Null(GameObject.Find("ecranRule01"));
		p.Do("click 730 230", "wait 0.5");
		Assert.True(GameObject.Find("ecranRule03"));
		p.Do("click 124 230", "wait 0.5");
		Assert.Equal(new[] { false, true, false }, new[] { "ecranRule01", "ecranRule02", "ecranRule03" }.Select(n => (bool)GameObject.Find(n)));
		p.Do("click 725 55");
		Assert.Null(GameObject.Find("ecranRule02"));
		Assert.True(GameObject.Find("labelMore"));
		p.Do("click 801 226", "click 730 230", "wait 0.5", "click 427 410", "wait 4.6");
		Assert.True(Play.Get<MoleGeneration>("GenerationMole").gameIsPlay);
	}

	[Fact]
	public void CreditsScreenLinksAndCloses()
	{
		using var p = new Play().Menu().Do("click 801 163");
		Assert.True(GameObject.Find("ecranCredits"));
		p.Do("click 300 325", "click 554 325");
		Assert.Contains("open http://www.studio.example\nopen http://www.studio.example/apps", p.log.ToString().Replace("\r", ""));
		p.Do("click 725 55");
		Assert.Null(GameObject.Find("ecranCredits"));
		Assert.True(GameObject.Find("labelMore"));
	}

	[Fact]
	public void MenuButtonsSwitchViewOpenPagesAndReset()
	{
		using var p = new Play().Menu().Do("click 801 38");
		Assert.True(Play.Get<Animation>("Camera").IsPlaying("camSwitchView"));
		Assert.True(GameObject.Find("labelMore"));
		p.Do("click 801 101");
		Assert.True(Play.Get<Animation>("Camera").IsPlaying("camSwitchViewBack"));
		Assert.Null(GameObject.Find("labelMore"));
		p.Do("click 801 288", "click 801 350");
		Assert.Contains("open http://www.facebook.com/pages/example-game-page/000000000000000\nopen http://www.studio.example/apps", p.log.ToString().Replace("\r", ""));
		p.Do("click 801 413");
		Assert.Equal("", PlayerPrefs.GetString("name"));
	}

	[Fact]
	public void BuyScreenCloseLoadsTheLoaderAgain()
	{
		using var p = new Play().Menu().Do("click 165 450");
		Assert.True(GameObject.Find("loadScene"));
		p.Do("wait 1.1");
		// Splitting gives one part more than there are matches, so 2 means scene 1 was loaded
		// twice.
		Assert.Equal(2, p.log.ToString().Split("scene 1 loaded").Length - 1);
	}
}
