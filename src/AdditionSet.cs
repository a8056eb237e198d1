/// <summary>
/// Supplies two fixed banks of multiple-choice addition questions: one of small sums and one of
/// larger two- and three-digit sums. Each bank comes back as a freshly built array of Problem
/// objects. Every entry pairs an expression string with six answer strings and the operator string
/// "+", and in every entry the first answer string is the true sum while the other five are
/// distractors. Both methods are static and keep no state, so they can be called in any order and
/// any number of times.
/// </summary>
public class AdditionSet
{
    /// <summary>
    /// Returns 60 problems for results from 2 up to 50. The first block takes each left operand a
    /// from 1 to 10 and pairs it with every right operand from a to 10, so each unordered pair
    /// appears once and 1 + 1 through 10 + 10 gives 55 entries. Five sums of tens follow, such as
    /// 10 + 20 = 30 and 10 + 40 = 50. The order follows that walk and is not randomized here.
    /// </summary>
    public static Problem[] GetEasySet () {
        // A new array and new Problem objects are created on every call, so a caller that
        // shuffles, removes from or edits the result does not change what the next call returns.
        // The true sum sits at index 0 in each entry; for example "2 + 9" carries "11" first, then
        // "2", "13", "14", "5", "16". Code that checks an answer can rely on element 0 being the
        // result for this data. Many distractors are small numbers far from the sum, so the set of
        // options does not always hint at the size of the answer.
        return new Problem[] {
            new Problem("1 + 1", new string[] {"2","1","3","4","5","6"}, "+"),
			new Problem("1 + 2", new string[] {"3","2","13","4","5","6"}, "+"),
			new Problem("1 + 3", new string[] {"4","2","3","14","5","6"}, "+"),
			new Problem("1 + 4", new string[] {"5","2","3","4","7","6"}, "+"),
			new Problem("1 + 5", new string[] {"6","2","3","4","5","7"}, "+"),
			new Problem("1 + 6", new string[] {"7","2","3","4","5","6"}, "+"),
			new Problem("1 + 7", new string[] {"8","2","3","4","5","6"}, "+"),
			new Problem("1 + 8", new string[] {"9","2","3","4","5","6"}, "+"),
			new Problem("1 + 9", new string[] {"10","2","3","4","5","6"}, "+"),
			new Problem("1 + 10", new string[] {"11","12","3","4","5","6"}, "+"),
			new Problem("2 + 2", new string[] {"4","12","3","14","15","6"}, "+"),
			new Problem("2 + 3", new string[] {"5","2","3","4","9","6"}, "+"),
			new Problem("2 + 4", new string[] {"6","2","3","4","5","9"}, "+"),
			new Problem("2 + 5", new string[] {"7","2","3","4","5","6"}, "+"),
			new Problem("2 + 6", new string[] {"8","2","3","4","5","6"}, "+"),
			new Problem("2 + 7", new string[] {"9","2","3","4","5","6"}, "+"),
			new Problem("2 + 8", new string[] {"10","12","13","14","15","6"}, "+"),
			new Problem("2 + 9", new string[] {"11","2","13","14","5","16"}, "+"),
			new Problem("2 + 10", new string[] {"12","2","13","14","15","6"}, "+"),
			new Problem("3 + 3", new string[] {"6","2","3","4","5","7"}, "+"),
			new Problem("3 + 4", new string[] {"7","2","3","4","5","6"}, "+"),
			new Problem("3 + 5", new string[] {"8","2","3","4","5","6"}, "+"),
			new Problem("3 + 6", new string[] {"9","2","3","4","5","6"}, "+"),
			new Problem("3 + 7", new string[] {"10","12","13","14","15","16"}, "+"),
			new Problem("3 + 8", new string[] {"11","12","13","14","15","6"}, "+"),
			new Problem("3 + 9", new string[] {"12","2","13","4","15","6"}, "+"),
			new Problem("3 + 10", new string[] {"13","12","3","14","5","6"}, "+"),
			new Problem("4 + 4", new string[] {"8","2","3","4","5","6"}, "+"),
			new Problem("4 + 5", new string[] {"9","2","3","4","5","6"}, "+"),
			new Problem("4 + 6", new string[] {"10","2","3","14","5","6"}, "+"),
			new Problem("4 + 7", new string[] {"11","2","13","4","15","6"}, "+"),
			new Problem("4 + 8", new string[] {"12","2","13","4","15","6"}, "+"),
			new Problem("4 + 9", new string[] {"13","12","3","14","5","16"}, "+"),
			new Problem("4 + 10", new string[] {"14","2","13","4","15","6"}, "+"),
			new Problem("5 + 5", new string[] {"10","12","13","4","15","6"}, "+"),
			new Problem("5 + 6", new string[] {"11","2","13","4","15","6"}, "+"),
			new Problem("5 + 7", new string[] {"12","2","13","4","15","6"}, "+"),
			new Problem("5 + 8", new string[] {"13","2","3","14","15","6"}, "+"),
			new Problem("5 + 9", new string[] {"14","2","13","4","15","6"}, "+"),
			new Problem("5 + 10", new string[] {"15","2","13","14","5","16"}, "+"),
			new Problem("6 + 6", new string[] {"12","2","13","14","5","16"}, "+"),
			new Problem("6 + 7", new string[] {"13","12","3","4","15","6"}, "+"),
			new Problem("6 + 8", new string[] {"14","2","13","4","5","16"}, "+"),
			new Problem("6 + 9", new string[] {"15","2","13","4","5","16"}, "+"),
			new Problem("6 + 10", new string[] {"16","2","13","4","15","6"}, "+"),
			new Problem("7 + 7", new string[] {"14","12","3","4","5","16"}, "+"),
			new Problem("7 + 8", new string[] {"15","2","13","4","5","16"}, "+"),
			new Problem("7 + 9", new string[] {"16","2","13","4","5","6"}, "+"),
			new Problem("7 + 10", new string[] {"17","2","13","4","5","16"}, "+"),
			new Problem("8 + 8", new string[] {"16","2","13","4","15","6"}, "+"),
			new Problem("8 + 9", new string[] {"17","2","13","4","5","16"}, "+"),
			new Problem("8 + 10", new string[] {"18","2","13","4","5","16"}, "+"),
			new Problem("9 + 10", new string[] {"19","2","13","4","15","6"}, "+"),
			new Problem("9 + 9", new string[] {"18","2","13","4","5","16"}, "+"),
			new Problem("10 + 10", new string[] {"20","2","13","24","5","26"}, "+"),
			new Problem("10 + 20", new string[] {"30","2","13","40","5","60"}, "+"),
			new Problem("20 + 30", new string[] {"50","12","13","40","15","16"}, "+"),
			new Problem("10 + 30", new string[] {"40","2","30","4","5","6"}, "+"),
			new Problem("20 + 20", new string[] {"40","2","30","4","5","60"}, "+"),
			new Problem("10 + 40", new string[] {"50","2","30","40","5","6"}, "+")
        };
    }
    /// <summary>
    /// Returns 47 problems. The first 40 have a left operand that runs from 11 to 50 in steps of
    /// one and a right operand between 7 and 48, for results from 28 to 97. Many of these need a
    /// carry, as in 19 + 45 = 64. Seven sums of whole hundreds follow, with results from 400 to
    /// 900, such as 300 + 600 = 900.
    /// </summary>
    public static Problem[] GetHardSet () {
        // Uses the same layout, with the sum at index 0 and five distractors after it, and builds
        // a fresh array per call. In the two-digit block the distractors are mostly close to the
        // sum; for example "46 + 48" gives "94" against "91", "93", "96", "97", "99", so a guess
        // must tell nearby values apart. In the hundreds block the distractors mix other hundreds
        // with values ten times too small, such as "40" for "200 + 200" or "90" for "100 + 800".
        return new Problem[] {
        	new Problem("11 + 17", new string[] {"28","22","23","25","29","33"}, "+"),
    		new Problem("12 + 23", new string[] {"35","33","44","34","37","38"}, "+"),
    		new Problem("13 + 41", new string[] {"54","51","52","53","55","56"}, "+"),
    		new Problem("14 + 17", new string[] {"31","32","33","34","35","36"}, "+"),
    		new Problem("15 + 17", new string[] {"32","31","33","34","35","36"}, "+"),
    		new Problem("16 + 22", new string[] {"38","31","33","34","39","36"}, "+"),
    		new Problem("17 + 31", new string[] {"48","44","45","46","47","49"}, "+"),
    		new Problem("18 + 21", new string[] {"39","33","34","36","37","41"}, "+"),
    		new Problem("19 + 45", new string[] {"64","60","61","62","63","66"}, "+"),
    		new Problem("20 + 36", new string[] {"56","51","52","54","55","59"}, "+"),
    		new Problem("21 + 7", new string[] {"28","21","23","25","26","27"}, "+"),
    		new Problem("22 + 34", new string[] {"56","52","54","57","58","59"}, "+"),
    		new Problem("23 + 33", new string[] {"56","51","52","53","54","57"}, "+"),
    		new Problem("24 + 22", new string[] {"46","41","24","43","63","32"}, "+"),
    		new Problem("25 + 42", new string[] {"67","42","49","54","77","81"}, "+"),
    		new Problem("26 + 32", new string[] {"58","32","35","63","48","87"}, "+"),
    		new Problem("27 + 45", new string[] {"72","42","44","55","84","99"}, "+"),
    		new Problem("28 + 41", new string[] {"69","47","58","63","82","66"}, "+"),
    		new Problem("29 + 43", new string[] {"72","49","53","68","84","93"}, "+"),
    		new Problem("30 + 29", new string[] {"59","48","53","55","58","73"}, "+"),
    		new Problem("31 + 17", new string[] {"48","36","47","49","52","85"}, "+"),
    		new Problem("32 + 41", new string[] {"73","56","77","71","68","92"}, "+"),
    		new Problem("33 + 39", new string[] {"72","67","69","77","82","28"}, "+"),
    		new Problem("34 + 25", new string[] {"59","55","61","67","74","77"}, "+"),
    		new Problem("35 + 16", new string[] {"51","48","53","58","61","18"}, "+"),
    		new Problem("36 + 14", new string[] {"50","40","67","57","77","55"}, "+"),
    		new Problem("37 + 33", new string[] {"70","50","60","99","44","67"}, "+"),
    		new Problem("38 + 44", new string[] {"82","81","85","78","79","77"}, "+"),
    		new Problem("39 + 41", new string[] {"80","72","77","83","85","88"}, "+"),
    		new Problem("40 + 26", new string[] {"66","57","58","61","69","71"}, "+"),
    		new Problem("41 + 11", new string[] {"52","50","54","56","58","60"}, "+"),
    		new Problem("42 + 16", new string[] {"58","51","52","55","61","72"}, "+"),
    		new Problem("43 + 41", new string[] {"84","81","82","85","88","99"}, "+"),
    		new Problem("44 + 19", new string[] {"63","58","61","77","67","65"}, "+"),
    		new Problem("45 + 24", new string[] {"69","66","67","68","70","71"}, "+"),
    		new Problem("46 + 48", new string[] {"94","91","93","96","97","99"}, "+"),
    		new Problem("47 + 19", new string[] {"66","64","65","67","68","69"}, "+"),
    		new Problem("48 + 47", new string[] {"95","91","92","93","94","96"}, "+"),
    		new Problem("49 + 37", new string[] {"86","83","84","85","87","88"}, "+"),
    		new Problem("50 + 47", new string[] {"97","96","99","88","93","94"}, "+"),
    		new Problem("200 + 200", new string[] {"400","200","40","700","100","0"}, "+"),
			new Problem("300 + 200", new string[] {"500","400","40","700","100","50"}, "+"),
			new Problem("100 + 700", new string[] {"800","600","700","900","90","50"}, "+"),
			new Problem("400 + 200", new string[] {"600","50","500","60","800","80"}, "+"),
			new Problem("300 + 600", new string[] {"900","600","700","800","80","90"}, "+"),
			new Problem("100 + 800", new string[] {"900","90","700","600","500","400"}, "+"),
			new Problem("200 + 400", new string[] {"600","400","500","800","80","70"}, "+")
        };
    }
}
