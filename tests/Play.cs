// Helpers: a fresh save and a new run of the example's scenes, as the host starts them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable {
	protected Host host;
	protected StringWriter output = new StringWriter();
	private TextWriter console = Console.Out;

	public Play() {
		Console.SetOut(output);
		CoinState.reset();
		PlayerPrefs.DeleteAll();
		fresh();
	}

	// What a new run holds: the engine, the game's display state and switches as at launch.
	protected void fresh() {
		Engine.reset();
		DisplayState.setState(DisplayState.MAIN);
		DisplayState.setAnime(false);
		DisplayState.setTouch(false);
		DisplayState.setMake(false);
		JewelState.tsukureru = false;
		BigCoinState.setThrowOK();
		Property.auto = Property.autoReset = Property.autoJewel = Property.autoTest = false;
		Property.fps = Property.canMake = Property.reset = Property.gemplus = false;
		Property.language = SystemLanguage.English;
		host = new Host();
	}

	// Starts the board and waits out the camera's intro.
	protected void start() {
		host.start();
		host.wait(3);
	}

	protected int count(string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	protected bool onScreen(string image) {
		return host.show().Contains("  " + image + " (");
	}

	public void Dispose() {
		Console.SetOut(console);
		Assert.Empty(Engine.errors);
	}
}
