using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as the start does: a new process, the scenes the start builds, the
/// server up, nothing saved. What the game prints is kept in Out.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		PhotonServer.Reset();
		PhotonJoin.isSet = false;
		UIController.canUseName = false;
		DestroyNewUnlocks.clicked = false;
		PlayerScoreManager.score = 0;
		Host.Output = output;
		Scenes.Register();
	}

	protected string Out => output.ToString();

	/// <summary>The game's start: the music object, then the menu, connecting to the server.</summary>
	protected void Launch() => Scenes.Start();

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines)
			Commands.Run(line);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>From the menu into a match: scene 2 online, or scene 3 offline, with the own car spawned.</summary>
	protected void Play(bool offline = false)
	{
		Launch();
		Do("wait 3.5", offline ? "click MainMenuScript.OfflinePlayButtonDown" : "click MainMenuScript.PlayButtonDown", "wait 0.6");
	}

	protected static GameObject OwnCar => PhotonServer.View(1001).gameObject;
}
