/*
 * Unit tests of GameControl's answer counts, set completion, trial expiry and save file, and of
 * the problem sets and Problem's answer shuffle. Most tests first boot the player through Control
 * so that the static GameControl.control exists.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class GameControlTests : GameTest
{
	static GameControl Control ()
	{
		Player.Boot();
		return GameControl.control;
	}

	[Fact]
	public void EachSignCountsItsOwnOperationAndEveryAnswerUsesALifetimeAnswer ()
	{
		GameControl control = Control();
		control.IncrementProblemCounts("+", true);
		control.IncrementProblemCounts("-", false);
		control.IncrementProblemCounts("x", true);
		control.IncrementProblemCounts("/", false);
		control.IncrementProblemCounts("?", true);
		Results r = control.results;
		// The order is attempts then corrects for add, subtract, multiply and divide; "?" counts
		// in none of the eight, yet the five calls still give 5 lifetime answers.
		Assert.Equal(new[] { 1, 1, 1, 0, 1, 1, 1, 0 }, new[] { r.AddAttempts, r.AddCorrects, r.SubAttempts, r.SubCorrects, r.MultAttempts, r.MultCorrects, r.DivAttempts, r.DivCorrects });
		Assert.Equal(5, control.GetLifetimeAttempts());
	}

	[Fact]
	public void TheSetIsCompleteOnlyAtExactlyItsSize ()
	{
		GameControl control = Control();
		// With 29 attempts already counted, one answer of any sign makes 30 and completes the set;
		// a 31st answer makes SetComplete false again, so it is true only at exactly 30.
		control.results.AddAttempts = 29;
		Assert.False(control.SetComplete);
		control.IncrementProblemCounts("/", false);
		Assert.True(control.SetComplete);
		control.IncrementProblemCounts("-", true);
		Assert.False(control.SetComplete);
	}

	[Fact]
	public void TheTrialExpiresAt60LifetimeAnswers ()
	{
		GameControl control = Control();
		control.settings.LifetimeAttempts = 59;
		Assert.False(control.Expired());
		// FreeRemaining is not clamped: at 59, 60 and 61 lifetime answers it reads 1, 0 and -1,
		// while Expired stays true from 60 on.
		Assert.Equal(1, control.FreeRemaining);
		control.IncrementProblemCounts("+", true);
		Assert.True(control.Expired());
		Assert.Equal(0, control.FreeRemaining);
		control.IncrementProblemCounts("+", true);
		Assert.True(control.Expired());
		Assert.Equal(-1, control.FreeRemaining);
	}

	[System.Serializable]
	public class NotSaveData { public int value = 60; }

	[Fact]
	public void ASaveFileHoldingAnotherTypeIsRefused ()
	{
		GameControl control = Control();
		// A different serializable type is written under the file name that Load reads, so Load
		// must throw; the following Save replaces the file and Load reads 7 back.
		using (FileStream file = File.Create(Application.persistentDataPath + "/mathQuizData.dat")) new BinaryFormatter().Serialize(file, new NotSaveData());
		Assert.Throws<SerializationException>(() => control.Load());
		control.settings.LifetimeAttempts = 7;
		control.Save();
		control.Load();
		Assert.Equal(7, control.settings.LifetimeAttempts);
	}

	[Fact]
	public void MixingTheSetKeepsEveryProblemOnce ()
	{
		Control();
		Problem[] problems = AdditionSet.GetEasySet().Concat(DivisionSet.GetHardSet()).ToArray();
		ProblemSet set = new ProblemSet();
		set.AddData(problems);
		set.MixupList();
		// Ordering both sequences by hash code compares them as multisets, so the assert holds
		// only if mixing neither dropped nor duplicated a problem.
		Assert.Equal(problems.OrderBy(p => p.GetHashCode()), set.DataSet.OrderBy(p => p.GetHashCode()));
	}

	[Fact]
	public void EveryProblemOffersItsCorrectAnswerOnce ()
	{
		Problem[] all = AdditionSet.GetEasySet().Concat(AdditionSet.GetHardSet()).Concat(SubtractionSet.GetEasySet()).Concat(SubtractionSet.GetHardSet())
			.Concat(MultiplicationSet.GetEasySet()).Concat(MultiplicationSet.GetHardSet()).Concat(DivisionSet.GetEasySet()).Concat(DivisionSet.GetHardSet()).ToArray();
		// Every problem in all eight sets must list its correct answer exactly once among its
		// answers.
		Assert.All(all, p => Assert.Single(p.Answers, a => a == p.CorrectAns));
	}

	[Fact]
	public void AProblemKeepsItsCorrectAnswerThroughItsShuffle ()
	{
		Control();
		// The shuffle is random, so the checks repeat 20 times; the correct answer is the first
		// one passed in, and after shuffling the sorted answers must still equal the six given.
		for (int i = 0; i < 20; i++) {
			Problem problem = new Problem("6 × 7", new[] { "42", "41", "36", "48", "49", "35" }, "x");
			Assert.Equal("42", problem.CorrectAns);
			Assert.True(problem.IsCorrect("42") && !problem.IsCorrect("41"));
			Assert.Equal(new[] { "35", "36", "41", "42", "48", "49" }, problem.Answers.OrderBy(a => a));
		}
	}
}
