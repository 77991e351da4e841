using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static world: one at a time, each from an empty world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on the start's MainMenuScene, with nothing saved and what the game writes out captured.</summary>
public abstract class GameTest
{
	static readonly string[] defaultProps = Scenes.props;
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		AppStore.paidProducts.Clear();
		Scenes.props = defaultProps;
		Host.scenes = Scenes.names;
		Host.sceneBuilder = Scenes.Build;
		Console.SetOut(output);
		Application.LoadLevel(0);
		Host.Run(1f);
	}

	protected string Output { get { return output.ToString(); } }

	protected static Controller Game { get { return Controller.SharedController(); } }

	protected static GameController Round { get { return GameController.SharedController(); } }

	protected void Tap(string button)
	{
		Assert.True(Host.Tap(button), button);
		Host.Run(1f);
	}

	/// <summary>Loads a gameplay scene as the switcher does, in free play unless missions were chosen.</summary>
	protected static GoatController Play(string scene = "GamePlayScene1", params string[] props)
	{
		if (props.Length > 0) {
			Scenes.props = props;
		}
		Application.LoadLevel(scene);
		Host.Run(0.1f);
		return GoatController.SharedController();
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}
}
