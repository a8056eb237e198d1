/*
 * Holds one multiple-choice problem. The first supplied answer is recorded as the correct one. The
 * answers are then shuffled into a new array, so their display order is random while IsCorrect
 * still compares against the recorded text.
 */
using UnityEngine;

public class Problem {

    private string problemStmt;
    private string[] answers; // Answers as text
    private string correctAns; // Actual Answer
    private string probType; // Problem Type


    public Problem(string problemStmt, string[] answers, string probType) {

        this.problemStmt = problemStmt;
        this.answers = answers;
        // Taken before MixUp reorders the answers, so answers[0] must be the correct one and the
        // array must not be empty.
        this.correctAns = answers[0];
        this.probType = probType;

        MixUp();
    }

    public string ProblemStmt {
        get { return problemStmt; }
    }

    public string[] Answers {
        get { return answers; }
    }

    public string CorrectAns {
        get { return correctAns; }
    }

    private void MixUp() {

        // scramble correct answers
        string[] newAnswers = new string[answers.Length];

        // Each answer goes to a random empty slot, redrawing while the slot is taken. The caller's
        // array keeps its order.
        for (int i = 0; i < answers.Length; i++) {

            int randAns = Random.Range(0, answers.Length);

            while (newAnswers[randAns] != null) randAns = Random.Range(0, answers.Length);

            newAnswers[randAns] = answers[i];

        }

        answers = newAnswers;

    }

    public bool IsCorrect(string guess) {

        // Plain string equality, so the guess must be non-null and match the stored answer
        // exactly, including case and spacing.
        if (guess.Equals(correctAns)) return true;
        else return false;

    }

    public string ProbType {
        get { return probType; }
    }

    public string GetString() {

        return "";
    }

}
