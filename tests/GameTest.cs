using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine with a data folder of its own and drives the
/// game through the player's scenes and loop.</summary>
public abstract class GameTest : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "mathquiz-tests", Guid.NewGuid().ToString("N"));

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
		Engine.Reset();
	}

	public void Dispose ()
	{
		string errors = string.Join("\n", Engine.Errors);
		Engine.Reset();
		if (Directory.Exists(data)) Directory.Delete(data, true);
		Assert.True(errors == "", "the scripts threw:\n" + errors);
	}

	protected static string Run (string command) { return Player.Run(command); }

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static Results Results { get { return GameControl.control.results; } }

	/// <summary>From the start to the main menu with its doors open.</summary>
	protected static string Menu ()
	{
		Player.Boot();
		return Run("wait 4");
	}

	/// <summary>Stores lifetime answers in the save file, as earlier play would have, then starts.</summary>
	protected static string MenuAfter (int lifetimeAnswers)
	{
		Player.Boot();
		GameControl.control.settings.LifetimeAttempts = lifetimeAnswers;
		GameControl.control.Save();
		return Menu();
	}

	/// <summary>From the start through the play scenes, answering right, to the named scene.</summary>
	protected static void PlayTo (string scene)
	{
		Menu();
		while (Scene != scene) {
			if (Scene == Tags.mainMenu) {
				Run("tap play");
				Run("wait 2.5");
			}
			else AnswerUntilSceneChanges();
		}
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	protected static void WaitFor (Func<bool> condition, float seconds = 30)
	{
		for (float t = 0; !condition(); t += Engine.FrameTime) {
			Assert.True(t < seconds, "waited " + seconds + " s in " + Scene + " for what did not come:\n" + Run("show"));
			Engine.Frame();
		}
	}

	protected static DynamicText Text (string name)
	{
		GameObject go = GameObject.Find(name);
		return go == null ? null : go.GetComponent<DynamicText>();
	}

	protected static bool Shown (string name)
	{
		return Run("show").Split('\n').Any(l => l.StartsWith("shown: ") && (" " + l.Substring(7) + " ").Contains(" " + name + " "));
	}

	/// <summary>The answer to the problem on screen, worked out from its statement.</summary>
	protected static string Solve (string statement)
	{
		string[] parts = statement.Split(' ');
		int a = int.Parse(parts[0]), b = int.Parse(parts[2]);
		switch (parts[1]) {
			case "+": return (a + b).ToString();
			case "-": return (a - b).ToString();
			case "×": return (a * b).ToString();
			default: return (a / b).ToString();
		}
	}

	/// <summary>Waits until the problem is fully shown and an item on screen carries the right,
	/// or a wrong, answer and can be tapped, then taps it through the loop.</summary>
	protected static void Answer (bool right)
	{
		string target = null;
		int ready = 0;
		WaitFor(() => {
			ready = Ready() ? ready + 1 : 0;
			target = ready > 1 ? Carrier(Solve(Text("problem").text), right) : null;
			return target != null;
		});
		Run("tap " + target);
	}

	static bool Ready ()
	{
		DynamicText problem = Text("problem");
		return problem != null && problem.color.a >= 1 && problem.text != "" && !problem.text.Contains("=");
	}

	static string Carrier (string answer, bool right)
	{
		foreach (GameObject go in Engine.Objects) {
			DynamicText label = go.GetComponent<DynamicText>();
			if (label == null || !go.activeInHierarchy || !label.renderer.enabled || label.color.a < 1 || label.text == "" || label.text == "57") continue;
			if ((label.text == answer) != right || go.transform.parent == null) continue;
			for (Transform t = go.transform.parent; t != null; t = t.parent) {
				Collider2D collider = t.GetComponent<Collider2D>();
				if (collider != null) {
					if (collider.enabled) return t.name;
					break;
				}
			}
		}
		return null;
	}

	/// <summary>Answers right until the scene changes; returns the new scene once its doors are
	/// open, or as it loads.</summary>
	protected static string AnswerUntilSceneChanges (bool waitForTheDoors = true)
	{
		string scene = Scene;
		while (true) {
			WaitFor(() => Scene != scene || Ready());
			if (Scene != scene) break;
			Answer(true);
		}
		if (waitForTheDoors) Run("wait 1.2");
		return Scene;
	}
}
