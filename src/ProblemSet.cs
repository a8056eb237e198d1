/*
 * Queue of problems. AddData appends batches into a list created on first use, MixupList reorders
 * it randomly, and GetNextProblem removes and returns the front item. AddData must run before the
 * other methods, since the list stays null until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProblemSet {

    private List<Problem> dataSet;

    public ProblemSet() {


    }

    public List<Problem> DataSet {
        get { return dataSet; }
    }

    public void AddData(Problem[] newProbs) {

        if (dataSet == null) dataSet = new List<Problem>();

        foreach (Problem p in newProbs)
            dataSet.Add(p);

    }

    public void MixupList() {

        dataSet.TrimExcess();

        // Ends as a permutation of 0..Count-1, with -1 marking unfilled slots during the draw;
        // dataSet[i] is then placed at position indexes[i].
        int[] indexes = new int[dataSet.Count];

        for (int i = 0; i < indexes.Length; i++) indexes[i] = -1;

        for (int i = 0; i < indexes.Length; i++) {

            int indexRand = Random.Range(0, indexes.Length);

            while (indexes[indexRand] != -1) indexRand = Random.Range(0, indexes.Length);

            indexes[indexRand] = i;
        }

        List<Problem> newData = new List<Problem>();

        for (int i = 0; i < indexes.Length; i++) {
            // Placeholders bring the list to full length, so RemoveAt and Insert at any index stay
            // in range.
            newData.Add(new Problem("", new string[] { "", "", "", "" }, ""));
        }

        // Example with three items: indexes [1,2,0] puts d0 at 1, d1 at 2 and d2 at 0, giving [d2,
        // d0, d1].
        for (int i = 0; i < indexes.Length; i++) {

            newData.RemoveAt(indexes[i]);
            newData.Insert(indexes[i], dataSet[i]);

        }

        dataSet = newData;

    }

    public Problem GetNextProblem() {
        Problem p = null;
        // An empty queue yields null instead of throwing.
        if (dataSet.Count > 0) {
            p = dataSet[0];
            dataSet.RemoveAt(0);
            dataSet.TrimExcess();
        }

        PrintDebug();

        return p;
    }

    public void PrintDebug() {

        for (int i = 0; i < dataSet.Count; i++) {

        }

    }

}
