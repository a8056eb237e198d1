/*
 * Drives the game through scripted commands such as "tap", "wait" and "show", then checks scoring,
 * scene order, the report card and menu navigation. Each test reaches a scene, acts, waits a set
 * number of seconds, and asserts on the Results counters, the current Scene or the text that
 * "show" returns. Counters are read before acting, so each check is a change from that reading and
 * not an absolute value.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Theory]
	[InlineData("Cars")]
	[InlineData("Subs")]
	[InlineData("BirdHouse")]
	[InlineData("Penguin")]
	public void EachSceneKindScoresARightAndAWrongTap (string scene)
	{
		PlayTo(scene);
		// One right and one wrong tap should add 2 attempts, 1 correct and 2 lifetime attempts.
		int attempts = Results.TotalAttempts, corrects = Results.TotalCorrects, lifetime = GameControl.control.settings.LifetimeAttempts;
		Answer(true);
		// Any single character may sit between the two operands, so "7 + 5 = 12" and "9 x 3 = 27"
		// both match.
		Assert.Matches(@"^\d+ . \d+ = \d+$", Text("problem").text);
		Run("wait 0.6");
		Assert.True(Shown("correct") && Shown("successMarker"));
		Answer(false);
		Run("wait 0.6");
		Assert.True(Shown("incorrect") && Shown("failureMarker"));
		Assert.Equal(attempts + 2, Results.TotalAttempts);
		Assert.Equal(corrects + 1, Results.TotalCorrects);
		Assert.Equal(lifetime + 2, GameControl.control.settings.LifetimeAttempts);
	}

	[Fact]
	public void AWalkingPenguinKeepsItsAnswer ()
	{
		PlayTo(Tags.penguins);
		WaitFor(() => Text("penguinText(Clone)") != null && GameObject.Find("penguin1").renderer.enabled);
		DynamicText label = GameObject.Find("penguin1").GetComponentsInChildren<DynamicText>()[0];
		string answer = label.text;
		// The wait ends within 10 s once the penguin hides or its text changes, and the assert
		// then fails if the text changed while it was still visible.
		WaitFor(() => !GameObject.Find("penguin1").renderer.enabled || label.text != answer, 10);
		Assert.Equal(answer, label.text);
	}

	[Fact]
	public void APenguinTappedWhileTheFirstProblemFadesInScoresNothing ()
	{
		PlayTo(Tags.birdHouse);
		AnswerUntilSceneChanges(false);
		int attempts = Results.TotalAttempts;
		WaitFor(() => GameObject.Find("penguin1").GetComponent<Collider2D>().enabled, 1);
		// An alpha below 1 shows that the tap lands while the first problem is still fading in.
		Assert.True(Text("problem").color.a < 1);
		Run("tap penguin1");
		Assert.Equal(attempts, Results.TotalAttempts);
	}

	[Fact]
	public void EachCarLabelStaysOnItsCarThroughTheDrive ()
	{
		PlayTo(Tags.cars);
		Run("wait 5");
		for (int i = 1; i <= 12; i++) {
			GameObject car = GameObject.Find("car" + i);
			// Only the x positions are compared, for each of cars 1 through 12.
			Assert.Equal(car.transform.position.x, car.GetComponentsInChildren<DynamicText>()[0].transform.position.x);
		}
	}

	[Fact]
	public void TheReportCardShowsWithoutAHaze ()
	{
		Menu();
		GameObject.Find("report").GetComponent<ReportCard>().haze = null;
		Run("tap results");
		Assert.Contains("reportText", Run("wait 1"));
		Run("tap report");
		Assert.DoesNotContain("reportText", Run("wait 1"));
	}

	[Fact]
	public void AFullSetRunsTheScenesInOrderAndEndsInTheReportCard ()
	{
		Menu();
		Run("tap play");
		Run("wait 2.5");
		var order = new System.Collections.Generic.List<string> { Scene };
		// Five scene changes after the first scene give the six names compared below.
		for (int i = 0; i < 5; i++) order.Add(AnswerUntilSceneChanges());
		Assert.Equal(new[] { Tags.cars, Tags.subs, Tags.birdHouse, Tags.penguins, Tags.factory, Tags.gopher }, order);
		for (int i = 0; i < 4; i++) Answer(true);
		// Totals of 30 and 29 mean this is the only wrong answer in the whole set.
		Answer(false);
		Run("wait 4");
		Results r = Results;
		string report = "reportText: \"attempted\" \"correct\" " + string.Join(" ", new object[] {
			"Addition:", r.AddAttempts, r.AddCorrects, "Subtraction:", r.SubAttempts, r.SubCorrects, "Multiplication:", r.MultAttempts, r.MultCorrects,
			"Division:", r.DivAttempts, r.DivCorrects, "Total:", 30, 29 }.Select(v => "\"" + v + "\""));
		Assert.Contains(report, Run("show"));
		Assert.Equal(Tags.gopher, Scene);
		Run("wait 12");
		WaitFor(() => Scene == Tags.mainMenu, 3);
		Run("wait 1.2");
		// The second show comes within 12 s of the first: the first show's timer leaves it up.
		foreach (string wait in new[] { "wait 1", "wait 10" }) {
			Run("tap results");
			Run(wait);
			Assert.Contains(report, Run("show"));
			Run("tap report");
			Run("wait 3");
			Assert.DoesNotContain("reportText", Run("show"));
			Assert.Equal(Tags.mainMenu, Scene);
		}
	}

	[Fact]
	public void BoatsScoreAndTheSceneEndsInTheReportCardWhenTheFreeAnswersRunOut ()
	{
		MenuAfter(27);
		PlayTo(Tags.boats);
		Assert.Contains("doors: open, blue", Run("show"));
		Answer(true);
		Answer(false);
		Assert.Equal(2, Results.TotalAttempts);
		Assert.Equal(1, Results.TotalCorrects);
		// After this third answer Expired() must be true, so the report card appears in the boats
		// scene instead of a new scene.
		Answer(true);
		Assert.True(GameControl.control.Expired());
		Run("wait 4");
		Assert.Contains("reportText", Run("show"));
		Assert.Equal(Tags.boats, Scene);
		Run("wait 14");
		Run("wait 1.2");
		Assert.Contains("expiredText", Run("show"));
	}

	[Fact]
	public void PlayBuildsTheSetFromTheEnabledOperationsAtTheChosenLevel ()
	{
		Menu();
		Run("tap add");
		Run("tap subtract");
		Run("tap level");
		Run("tap play");
		// The expected set is the hard multiplication and division problems, so the add, subtract
		// and level taps must leave only those.
		string[] hard = MultiplicationSet.GetHardSet().Concat(DivisionSet.GetHardSet()).Select(p => p.ProblemStmt).ToArray();
		var set = GameControl.control.problemSet.DataSet;
		Assert.Equal(hard.Length, set.Count);
		Assert.All(set, p => Assert.Contains(p.ProblemStmt, hard));
		Assert.Equal(0, Results.TotalAttempts);
	}

	[Fact]
	public void HomeGoesBackToTheMenuOnceTheDoorsAreOpen ()
	{
		Menu();
		Run("tap play");
		// Home tapped at 1.3 s does not leave the cars scene; the second tap below does.
		Run("wait 1.3");
		Run("tap home");
		Run("wait 1.2");
		Assert.Equal(Tags.cars, Scene);
		Run("tap home");
		Run("wait 1.2");
		Assert.Equal(Tags.mainMenu, Scene);
	}

	[Fact]
	public void TheHintButtonRaisesOnHint ()
	{
		int hints = 0;
		HintButton.GiveHint count = () => hints++;
		HintButton.OnHint += count;
		// The handler is removed in finally even if the test fails, so the static event keeps no
		// counter for later tests.
		try {
			PlayTo(Tags.cars);
			Run("tap hint");
		}
		finally {
			HintButton.OnHint -= count;
		}
		Assert.Equal(1, hints);
	}
}
