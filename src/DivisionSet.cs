/// <summary>
/// Supplies two fixed lists of division problems, an easy one and a hard one, as arrays of Problem.
/// Each entry gives the statement text, six answer options and the same third argument "/". In
/// every entry the first option is the true quotient, and the other five are nearby wrong values.
/// The class keeps no state; each method builds and returns its own array.
/// </summary>
public class DivisionSet {

	/// <summary>
	/// Returns 33 problems, mostly with small divisors and quotients from 1 to 6, plus a few
	/// entries whose quotients are 10 or 100. For example, "30 ÷ 6" lists "5" first because 30 / 6
	/// = 5.
	/// </summary>
	public static Problem [] GetEasySet () {

		// The array initializer creates a new array and new Problem objects on every call, so a
		// caller that changes them does not affect later calls.
		Problem [] mySet = {

										new Problem("36 ÷ 6", new string[] {"6", "5", "4", "3", "7", "8"}, "/"),
										new Problem("25 ÷ 5", new string[] {"5", "2", "3", "4", "6", "7"}, "/"),
										new Problem("16 ÷ 4", new string[] {"4", "2", "3", "5", "6", "7"}, "/"),
										new Problem("9 ÷ 3", new string[] {"3", "2", "4", "5", "6", "7"}, "/"),
										new Problem("4 ÷ 2", new string[] {"2", "1", "3", "4", "5", "6"}, "/"),
										new Problem("1 ÷ 1", new string[] {"1", "2", "3", "4", "5", "6"}, "/"),
										new Problem("30 ÷ 6", new string[] {"5", "2", "3", "4", "6", "7"}, "/"),
										new Problem("20 ÷ 5", new string[] {"4", "2", "3", "5", "6", "7"}, "/"),
										new Problem("12 ÷ 4", new string[] {"3", "1", "2", "4", "5", "6"}, "/"),
										new Problem("6 ÷ 3", new string[] {"2", "1", "3", "4", "5", "6"}, "/"),
										new Problem("2 ÷ 2", new string[] {"1", "2", "3", "4", "5", "6"}, "/"),
										new Problem("24 ÷ 6", new string[] {"4", "2", "3", "5", "6", "7"}, "/"),
										new Problem("18 ÷ 6", new string[] {"3", "1", "2", "4", "5", "6"}, "/"),
										new Problem("12 ÷ 6", new string[] {"2", "1", "3", "4", "5", "6"}, "/"),
										new Problem("15 ÷ 5", new string[] {"3", "1", "2", "4", "5", "6"}, "/"),
										new Problem("10 ÷ 5", new string[] {"2", "1", "3", "4", "5", "6"}, "/"),
										new Problem("5 ÷ 5", new string[] {"1", "2", "3", "4", "5", "6"}, "/"),
										new Problem("6 ÷ 6", new string[] {"1", "2", "3", "4", "5", "6"}, "/"),
										new Problem("8 ÷ 4", new string[] {"2", "1", "3", "4", "5", "6"}, "/"),
										new Problem("4 ÷ 4", new string[] {"1", "2", "3", "4", "5", "6"}, "/"),
										new Problem ("18 ÷ 3", new string[] {"6", "3", "4", "5", "7", "8"}, "/"),
										new Problem ("15 ÷ 3", new string[] {"5", "2", "3", "4", "6", "7"}, "/"),
										new Problem ("12 ÷ 3", new string[] {"4", "2", "3", "5", "6", "7"}, "/"),
										new Problem ("3 ÷ 3", new string[] {"1", "2", "3", "4", "5", "6"}, "/"),
										new Problem ("6 ÷ 2", new string[] {"3", "1", "2", "4", "5", "6"}, "/"),
										new Problem ("100 ÷ 10", new string[] {"10", "20", "30", "40", "50", "60"}, "/"),
										new Problem ("2 ÷ 1", new string[] {"2", "1", "3", "4", "5", "6"}, "/"),
										new Problem ("3 ÷ 1", new string[] {"3", "1", "2", "5", "4", "6"}, "/"),
										new Problem ("4 ÷ 1", new string[] {"4", "2", "3", "5", "6", "7"}, "/"),
										new Problem ("5 ÷ 1", new string[] {"5", "2", "3", "4", "6", "7"}, "/"),
										new Problem ("6 ÷ 1", new string[] {"6", "4", "5", "7", "8", "9"}, "/"),
										new Problem ("100 ÷ 100", new string[] {"1", "2", "3", "4", "5", "6"}, "/"),
										new Problem ("100 ÷ 1", new string[] {"100", "200", "300", "400", "500", "40"}, "/")

									};
		// The order of the returned array is the listing order below, with no shuffling done here.
		return mySet; 
	}

	/// <summary>
	/// Returns 56 problems grouped by quotient: 11 entries each for 12, 11 and 7, 5 for 10, and 9
	/// each for 9 and 8. For example, "84 ÷ 7" gives 12, and "84 ÷ 12" gives 7.
	/// </summary>
	public static Problem [] GetHardSet () {

		// Within each row every entry shares one option list. For example, the 8s row always
		// offers "8", "5", "6", "7", "9" and "10", with the quotient first.
		Problem [] mySet = {

										//12s row
										new Problem("144 ÷ 12", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("132 ÷ 11", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("120 ÷ 10", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("108 ÷ 9", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("96 ÷ 8", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("84 ÷ 7", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("72 ÷ 6", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("60 ÷ 5", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("48 ÷ 4", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("36 ÷ 3", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										new Problem("24 ÷ 2", new string[] {"12", "10", "11", "13", "14", "9"}, "/"),
										
										// 11s row
										new Problem("132 ÷ 12", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("121 ÷ 11", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("110 ÷ 10", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("99 ÷ 9", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("88 ÷ 8", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("77 ÷ 7", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("66 ÷ 6", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("55 ÷ 5", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("44 ÷ 4", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("33 ÷ 3", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										new Problem("22 ÷ 2", new string[] {"11", "9", "8", "10", "12", "7"}, "/"),
										
										// 10s row
										new Problem("120 ÷ 12", new string[] {"10", "6", "12", "8", "9", "11"}, "/"),
										new Problem("110 ÷ 11", new string[] {"10", "6", "12", "8", "9", "11"}, "/"),
										new Problem("100 ÷ 10", new string[] {"10", "6", "12", "8", "9", "11"}, "/"),
										new Problem("90 ÷ 9", new string[] {"10", "6", "12", "8", "9", "11"}, "/"),
										new Problem("80 ÷ 8", new string[] {"10", "6", "12", "8", "9", "11"}, "/"),
										
										// 9s row
										new Problem("108 ÷ 12", new string[] {"9", "6", "7", "8", "10", "11"}, "/"),
										new Problem("99 ÷ 11", new string[] {"9", "6", "7", "8", "10", "11"}, "/"),
										new Problem("90 ÷ 10", new string[] {"9", "6", "7", "8", "10", "11"}, "/"),
										new Problem("81 ÷ 9", new string[] {"9", "6", "7", "8", "10", "11"}, "/"),
										new Problem("72 ÷ 8", new string[] {"9", "6", "7", "8", "10", "11"}, "/"),
										new Problem("63 ÷ 7", new string[] {"9", "6", "7", "8", "10", "11"}, "/"),
										new Problem("54 ÷ 6", new string[] {"9", "6", "7", "8", "10", "11"}, "/"),
										new Problem("45 ÷ 5", new string[] {"9", "6", "7", "8", "10", "11"}, "/"),
										new Problem("36 ÷ 4", new string[] {"9", "6", "7", "8", "10", "11"}, "/"),
										
										// 8s row
										new Problem("96 ÷ 12", new string[] {"8", "5", "6", "7", "9", "10"}, "/"),
										new Problem("88 ÷ 11", new string[] {"8", "5", "6", "7", "9", "10"}, "/"),
										new Problem("80 ÷ 10", new string[] {"8", "5", "6", "7", "9", "10"}, "/"),
										new Problem("72 ÷ 9", new string[] {"8", "5", "6", "7", "9", "10"}, "/"),
										new Problem("64 ÷ 8", new string[] {"8", "5", "6", "7", "9", "10"}, "/"),
										new Problem("56 ÷ 7", new string[] {"8", "5", "6", "7", "9", "10"}, "/"),
										new Problem("48 ÷ 6", new string[] {"8", "5", "6", "7", "9", "10"}, "/"),
										new Problem("40 ÷ 5", new string[] {"8", "5", "6", "7", "9", "10"}, "/"),
										new Problem("32 ÷ 4", new string[] {"8", "5", "6", "7", "9", "10"}, "/"),
										
										// 7s row
										new Problem("84 ÷ 12", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("77 ÷ 11", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("70 ÷ 10", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("63 ÷ 9", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("56 ÷ 8", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("49 ÷ 7", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("42 ÷ 6", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("35 ÷ 5", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("28 ÷ 4", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("21 ÷ 3", new string[] {"7", "4", "5", "6", "8", "9"}, "/"),
										new Problem("14 ÷ 2", new string[] {"7", "4", "5", "6", "8", "9"}, "/")
									};
		// "100 ÷ 10" appears in both this set and the easy set.
		return mySet; 
	}
}
