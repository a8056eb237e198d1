/// <summary>
/// Supplies two fixed banks of multiple-choice subtraction questions, returned as a new Problem
/// array on each call with the operator string "-". In every entry the minuend is larger than the
/// subtrahend, so all results are positive whole numbers. The first of the six answer strings is
/// always that result. The easy bank keeps to numbers up to 20, and the hard bank has two-digit
/// differences from minuends 51 to 100. The static methods hold no state and can be called in any
/// order.
/// </summary>
public class SubtractionSet
{
    /// <summary>
    /// Returns 49 problems with minuends from 2 to 20 and results from 1 to 17, for example 20 - 3
    /// = 17 and 2 - 1 = 1. Entries run downward by minuend from 20 to 16, then from 11 to 2, and
    /// end with a block for 14 and 13. No problem uses 12 or 15 as the minuend.
    /// </summary>
    public static Problem[] GetEasySet () {
        // Each call creates a new array and new Problem objects, so shuffling or trimming the
        // result stays local to the caller. Index 0 holds the difference; for example "13 - 4"
        // gives "9" ahead of "2", "3", "4", "5", "6". Some distractors repeat an operand, such as
        // "3" in "20 - 3" or "11" in "11 - 2". Others sit just above or below the answer, as with
        // "16" and "18" for "18 - 1".
        return new Problem[] {
			new Problem("20 - 10", new string[] { "10" , "7" , "8" , "11" , "17" , "18"}, "-"),
			new Problem("20 - 7", new string[] { "13" , "11" , "12" , "16" , "15" , "5"}, "-"),
			new Problem("20 - 4", new string[] { "16" , "5" , "21" , "17" , "4" , "8"}, "-"),
			new Problem("20 - 3", new string[] { "17" , "11" , "16" , "5" , "3" , "8"}, "-"),
			new Problem("19 - 7", new string[] { "12" , "8" , "7" , "6" , "15" , "17"}, "-"),
			new Problem("19 - 5", new string[] { "14" , "11" , "18" , "8" , "5" , "3"}, "-"),
			new Problem("19 - 9", new string[] { "10" , "4" , "5" , "6" , "7" , "8"}, "-"),
			new Problem("19 - 3", new string[] { "16" , "11" , "17" , "8" , "5" , "4"}, "-"),
			new Problem("18 - 1", new string[] { "17" , "16" , "18" , "6" , "4" , "9"}, "-"),
			new Problem("18 - 5", new string[] { "13" , "11" , "17" , "4" , "3" , "8"}, "-"),
			new Problem("18 - 2", new string[] { "16" , "15" , "19" , "5" , "6" , "9"}, "-"),
			new Problem("18 - 3", new string[] { "15" , "13" , "16" , "1" , "5" , "9"}, "-"),
			new Problem("17 - 5", new string[] { "12" , "11" , "17" , "5" , "9" , "5"}, "-"),
			new Problem("17 - 6", new string[] { "11" , "9" , "8" , "7" , "6" , "16"}, "-"),
			new Problem("17 - 7", new string[] { "10" , "8" , "9" , "11" , "17" , "21"}, "-"),
			new Problem("16 - 3", new string[] { "13" , "14" , "8" , "6" , "5" , "3"}, "-"),
			new Problem("16 - 5", new string[] { "11" , "9" , "10" , "5" , "6" , "22"}, "-"),
			new Problem("16 - 4", new string[] { "12" , "10" , "11" , "15" , "16" , "18"}, "-"),
			new Problem("11 - 3", new string[] { "8" , "4" , "5" , "6" , "7" , "9"}, "-"),
			new Problem("11 - 2", new string[] { "9" , "4" , "11" , "7" , "8" , "3"}, "-"),
			new Problem("10 - 4", new string[] { "6" , "1" , "2" , "3" , "4" , "5"}, "-"),
			new Problem("10 - 3", new string[] { "7" , "2" , "5" , "6" , "9" , "11"}, "-"),
			new Problem("9 - 1", new string[] { "8" , "9" , "6" , "5" , "4" , "3"}, "-"),
			new Problem("9 - 3", new string[] { "6" , "8" , "7" , "5" , "4" , "3"}, "-"),
			new Problem("8 - 4", new string[] { "4" , "1" , "2" , "3" , "5" , "6"}, "-"),
			new Problem("8 - 3", new string[] { "5" , "9" , "8" , "7" , "6" , "4"}, "-"),
			new Problem("8 - 2", new string[] { "6" , "3" , "4" , "5" , "8" , "7"}, "-"),
			new Problem("7 - 5", new string[] { "2" , "1" , "4" , "5" , "6" , "7"}, "-"),
			new Problem("7 - 4", new string[] { "3" , "1" , "2" , "8" , "9" , "11"}, "-"),
			new Problem("7 - 3", new string[] { "4" , "1" , "2" , "8" , "9" , "6"}, "-"),
			new Problem("6 - 4", new string[] { "2" , "1" , "4" , "5" , "6" , "7"}, "-"),
			new Problem("6 - 3", new string[] { "3" , "8" , "6" , "5" , "4" , "1"}, "-"),
			new Problem("6 - 2", new string[] { "4" , "1" , "2" , "3" , "8" , "9"}, "-"),
			new Problem("5 - 3", new string[] { "2" , "3" , "5" , "6" , "7" , "8"}, "-"),
			new Problem("5 - 2", new string[] { "3" , "2" , "4" , "5" , "6" , "7"}, "-"),
			new Problem("5 - 1", new string[] { "4" , "1" , "2" , "3" , "5" , "6"}, "-"),
			new Problem("4 - 1", new string[] { "3" , "2" , "4" , "5" , "6" , "7"}, "-"),
			new Problem("4 - 2", new string[] { "2" , "1" , "3" , "4" , "5" , "6"}, "-"),
			new Problem("3 - 2", new string[] { "1" , "2" , "3" , "4" , "5" , "6"}, "-"),
			new Problem("3 - 1", new string[] { "2" , "1" , "3" , "4" , "5" , "6"}, "-"),
			new Problem("2 - 1", new string[] { "1" , "2" , "3" , "4" , "5" , "6"}, "-"),
			new Problem("14 - 7", new string[] { "7" , "5" , "6" , "8" , "9" , "11"}, "-"),
			new Problem("14 - 6", new string[] { "8" , "5" , "6" , "7" , "9" , "11"}, "-"),
			new Problem("14 - 5", new string[] { "9" , "5" , "6" , "7" , "8" , "11"}, "-"),
			new Problem("14 - 4", new string[] { "10" , "7" , "8" , "9" , "11" , "12"}, "-"),
			new Problem("13 - 7", new string[] { "6" , "3" , "4" , "5" , "7" , "8"}, "-"),
			new Problem("13 - 6", new string[] { "7" , "3" , "4" , "5" , "6" , "8"}, "-"),
			new Problem("13 - 5", new string[] { "8" , "4" , "5" , "6" , "7" , "9"}, "-"),
			new Problem("13 - 4", new string[] { "9" , "2" , "3" , "4" , "5" , "6"}, "-")
        };
    }
	/// <summary>
	/// Returns 50 problems, one for each minuend from 100 down to 51 in steps of one. Each has a
	/// subtrahend from 11 to 53 and a result from 22 to 84, for example 98 - 14 = 84 and 68 - 46 =
	/// 22. Many need borrowing, as in 100 - 27 = 73 or 85 - 29 = 56. Several results repeat: 65 -
	/// 29, 64 - 28, 63 - 27 and 62 - 26 all give 36.
	/// </summary>
	public static Problem[] GetHardSet () {
        // Index 0 holds the difference, and five distractors follow. Most distractors lie within a
        // few units of the answer; for example "90 - 53" gives "37" against "34", "35", "36",
        // "38", "39". Every option in this bank is a two-digit string, so the length of an option
        // gives no hint. The array and its Problem objects are rebuilt on each call, like the easy
        // bank.
        return new Problem[] {
			new Problem("100 - 27", new string[] {"73","45", "54", "67", "81", "99"}, "-"),
			new Problem("99 - 31", new string[] {"68","54", "47", "63", "78", "77"}, "-"),
			new Problem("98 - 14", new string[] {"84","78", "87", "88", "92", "44"}, "-"),
			new Problem("97 - 34", new string[] {"63","57", "58", "59", "74", "77"}, "-"),
			new Problem("96 - 19", new string[] {"77","71", "72", "75", "78", "79"}, "-"),
			new Problem("95 - 26", new string[] {"69","61", "64", "65", "77", "66"}, "-"),
			new Problem("94 - 15", new string[] {"79","71", "27", "76", "77", "81"}, "-"),
			new Problem("93 - 22", new string[] {"71","66", "68", "69", "77", "73"}, "-"),
			new Problem("92 - 31", new string[] {"61","57", "58", "59", "71", "77"}, "-"),
			new Problem("91 - 42", new string[] {"49","54", "47", "51", "55", "56"}, "-"),
			new Problem("90 - 53", new string[] {"37","34", "35", "36", "38", "39"}, "-"),
			new Problem("89 - 11", new string[] {"78","71", "72", "77", "89", "90"}, "-"),
			new Problem("88 - 16", new string[] {"72","77", "65", "66", "67", "69"}, "-"),
			new Problem("87 - 23", new string[] {"64","61", "62", "66", "68", "88"}, "-"),
			new Problem("86 - 27", new string[] {"59","51", "52", "55", "56", "66"}, "-"),
			new Problem("85 - 29", new string[] {"56","57", "58", "66", "32", "53"}, "-"),
			new Problem("84 - 45", new string[] {"39","31", "33", "35", "36", "66"}, "-"),
			new Problem("83 - 36", new string[] {"47","44", "45", "46", "64", "41"}, "-"),
			new Problem("82 - 38", new string[] {"44","41", "42", "43", "46", "47"}, "-"),
			new Problem("81 - 31", new string[] {"50","44", "51", "52", "53", "55"}, "-"),
			new Problem("80 - 34", new string[] {"46","41", "42", "44", "45", "47"}, "-"),
			new Problem("79 - 17", new string[] {"62","61", "63", "64", "65", "66"}, "-"),
			new Problem("78 - 45", new string[] {"33","31", "32", "34", "35", "36"}, "-"),
			new Problem("77 - 41", new string[] {"36","33", "34", "35", "37", "38"}, "-"),
			new Problem("76 - 44", new string[] {"32","33", "34", "35", "36", "37"}, "-"),
			new Problem("75 - 48", new string[] {"27","22", "23", "24", "25", "26"}, "-"),
			new Problem("74 - 24", new string[] {"50","45", "46", "47", "48", "49"}, "-"),
			new Problem("73 - 21", new string[] {"52","51", "54", "55", "56", "57"}, "-"),
			new Problem("72 - 27", new string[] {"45","41", "42", "43", "44", "46"}, "-"),
			new Problem("71 - 29", new string[] {"42","35", "39", "41", "33", "43"}, "-"),
			new Problem("70 - 33", new string[] {"37","31", "33", "34", "36", "41"}, "-"),
			new Problem("69 - 37", new string[] {"32","31", "34", "43", "26", "47"}, "-"),
			new Problem("68 - 46", new string[] {"22","21", "23", "32", "26", "29"}, "-"),
			new Problem("67 - 44", new string[] {"23","21", "22", "24", "25", "26"}, "-"),
			new Problem("66 - 41", new string[] {"25","24", "26", "27", "22", "28"}, "-"),
			new Problem("65 - 29", new string[] {"36","33", "34", "35", "37", "38"}, "-"),
			new Problem("64 - 28", new string[] {"36","31", "23", "33", "34", "35"}, "-"),
			new Problem("63 - 27", new string[] {"36","33", "34", "35", "37", "38"}, "-"),
			new Problem("62 - 26", new string[] {"36","33", "34", "35", "37", "38"}, "-"),
			new Problem("61 - 24", new string[] {"37","33", "34", "35", "36", "38"}, "-"),
			new Problem("60 - 21", new string[] {"39","33", "35", "37", "38", "41"}, "-"),
			new Problem("59 - 15", new string[] {"44","22", "33", "43", "46", "66"}, "-"),
			new Problem("58 - 17", new string[] {"41","33", "35", "37", "38", "44"}, "-"),
			new Problem("57 - 18", new string[] {"39","31", "32", "36", "41", "44"}, "-"),
			new Problem("56 - 19", new string[] {"37","44", "41", "34", "35", "36"}, "-"),
			new Problem("55 - 22", new string[] {"33","31", "32", "34", "35", "36"}, "-"),
			new Problem("54 - 11", new string[] {"43","41", "42", "44", "45", "46"}, "-"),
			new Problem("53 - 19", new string[] {"34","31", "32", "33", "35", "36"}, "-"),
			new Problem("52 - 17", new string[] {"35","31", "32", "33", "34", "37"}, "-"),
			new Problem("51 - 12", new string[] {"39","33", "44", "24", "55", "56"}, "-")
		};
    }
}
