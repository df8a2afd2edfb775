using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh install: the stand-in engine reset, the save in a temp folder.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
		Host.Reset();
		Constants.reset();
		Constants.Selected_Level = 1;
		Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
		Constants.OnNextPressed = false;
		Constants.isFirstGameLaunch = true;
		// The game's own static flags, which a fresh start of the app clears.
		Controller3DExample.readyForHandJump = false;
		tutorialScripts.jumpCrossed = false;
		incrementTutorial.finalHandJump = false;
		incrementTutorial.ReadySneakOut = false;
		movementOffLeftRight.isflag = false;
	}

	public void Dispose() { Host.Reset(); }

	/// <summary>Runs frames of 1/30 s for the given seconds.</summary>
	protected static void Run(float seconds) { Host.Run(seconds, 1f / 30f); }
}
