using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The example's scenes, played through its commands, with Random seeded.
public sealed class Play : IDisposable
{
	public readonly StringWriter log = new StringWriter();

	public Play()
	{
		Engine.Reset();
		Engine.Log = log;
		UnityEngine.Random.seed = 1;
		Example.Start();
	}

	public Play Do(params string[] commands)
	{
		foreach (var c in commands) Example.Command(c);
		return this;
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	// The loader, then OK on the name screen.
	public Play Menu() => Do("wait 1.1", "click 427 285");

	// Tap for start; 4.5 s later objects spawn.
	public Play Playing() => Menu().Do("click 427 120", "wait 4.6");

	public Play Tap(GameObject g)
	{
		var p = Camera.main.WorldToScreenPoint(g.transform.position);
		return Do($"click {p.x:0} {Screen.height - p.y:0}");
	}

	public void Until(Func<bool> done, float seconds = 60)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < seconds / Engine.frameTime, "timed out");
			Engine.Frame();
		}
	}

	GameObject[] all;

	// The prefabs that the game's last level holds: all of them.
	public GameObject Prefab(string name) => (all ??= Get<MoleGeneration>("GenerationMole").objectLevel10).First(o => o.name == name);

	// Every level holds only that prefab; the game starts if it hasn't, and spawning stops once
	// MoleGeneration has placed one. Returns that object's body, the part a tap meets.
	public GameObject Spawn(string prefab)
	{
		var generation = Get<MoleGeneration>("GenerationMole");
		var only = new[] { Prefab(prefab) };
		for (int level = 1; level <= 10; level++) typeof(MoleGeneration).GetField("objectLevel" + level).SetValue(generation, only);
		var before = generation.clone;
		if (GameObject.Find("tapForStart")) Do("click 427 120");
		else generation.gameIsPlay = true;
		Until(() => generation.clone != before);
		generation.gameIsPlay = false;
		return Engine.Objects.First(g => g.transform.parent == generation.clone.transform);
	}

	// A mole tapped (50 points), then a bomb tapped; the score screen's buttons are there.
	public Play GameOver()
	{
		Tap(Spawn("mole"));
		Tap(Spawn("bomb"));
		return Do("wait 4");
	}

	public bool Drawn(string text) => GUI.drawn.Any(d => d.text == text);

	public void Dispose() => Assert.DoesNotContain("Exception", log.ToString());
}
