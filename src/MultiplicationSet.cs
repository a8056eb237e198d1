/// <summary>
/// Supplies two fixed banks of multiple-choice multiplication questions, returned as new Problem
/// arrays on each call. The question text uses the multiplication sign "×", yet every entry passes
/// the plain letter "x" as its operator string, so anything that matches on the operator has to use
/// "x" rather than the sign in the text. In every entry the first of the six answer strings is the
/// correct product. The static methods share no state and need no call order.
/// </summary>
public class MultiplicationSet
{
    /// <summary>
    /// Returns 40 problems with products from 1 to 80. The first 21 cover every pair a × b with 1 ≤
    /// a ≤ b ≤ 6, and seven more multiply 2 through 8 by 10. The last twelve repeat products from
    /// the first block with the factors swapped, for example "3 × 2" after "2 × 3", so those
    /// products can come up twice within one set.
    /// </summary>
    public static Problem[] GetEasySet () {
        // Each call builds a new array and new Problem objects, so callers may reorder or drop
        // entries freely. The swapped-factor entries at the end copy the option list of their
        // mirror. The one exception is "6 × 3", whose last distractor is "11" where "3 × 6" has
        // "17".
        return new Problem[] {
        	new Problem("1 × 1", new string[] {"1","2","3","4","5","6"}, "x"),
			new Problem("1 × 2", new string[] {"2","1","5","6","8","9"}, "x"),
			new Problem("1 × 3", new string[] {"3","1","2","6","6","9"}, "x"),
			new Problem("1 × 4", new string[] {"4","1","3","5","7","8"}, "x"),
			new Problem("1 × 5", new string[] {"5","2","3","1","9","10"}, "x"),
			new Problem("1 × 6", new string[] {"6","4","3","7","8","9"}, "x"),
			new Problem("2 × 2", new string[] {"4","2","3","6","7","9"}, "x"),
			new Problem("2 × 3", new string[] {"6","4","5","7","8","9"}, "x"),
			new Problem("2 × 4", new string[] {"8","4","5","6","7","9"}, "x"),
			new Problem("2 × 5", new string[] {"10","5","6","7","8","9"}, "x"),
			new Problem("2 × 6", new string[] {"12","9","10","11","14","15"}, "x"),
			new Problem("3 × 3", new string[] {"9","4","5","7","11","12"}, "x"),
			new Problem("3 × 4", new string[] {"12","9","11","8","6","14"}, "x"),
			new Problem("3 × 5", new string[] {"15","11","13","17","12","10"}, "x"),
			new Problem("3 × 6", new string[] {"18","12","14","19","20","17"}, "x"),
			new Problem("4 × 4", new string[] {"16","11","12","15","17","19"}, "x"),
			new Problem("4 × 5", new string[] {"20","11","14","22","26","32"}, "x"),
			new Problem("4 × 6", new string[] {"24","22","23","26","27","29"}, "x"),
			new Problem("5 × 5", new string[] {"25","21","23","24","26","32"}, "x"),
			new Problem("5 × 6", new string[] {"30","31","33","35","36","37"}, "x"),
			new Problem("6 × 6", new string[] {"36","31","32","34","38","41"}, "x"),
			new Problem("2 × 10", new string[] {"20","10","40","60","6","12"}, "x"),
			new Problem("3 × 10", new string[] {"30","12","10","55","60","80"}, "x"),
			new Problem("4 × 10", new string[] {"40","12","50","60","70","80"}, "x"),
			new Problem("5 × 10", new string[] {"50","10","30","40","60","70"}, "x"),
			new Problem("6 × 10", new string[] {"60","70","50","40","30","20"}, "x"),
			new Problem("7 × 10", new string[] {"70","60","90","80","10","20"}, "x"),
			new Problem("8 × 10", new string[] {"80","40","50","60","70","90"}, "x"),
			new Problem("2 × 1", new string[] {"2","1","5","6","8","9"}, "x"),
			new Problem("3 × 1", new string[] {"3","1","2","6","6","9"}, "x"),
			new Problem("4 × 1", new string[] {"4","1","3","5","7","8"}, "x"),
			new Problem("5 × 1", new string[] {"5","2","3","1","9","10"}, "x"),
			new Problem("6 × 1", new string[] {"6","4","3","7","8","9"}, "x"),
			new Problem("3 × 2", new string[] {"6","4","5","7","8","9"}, "x"),
			new Problem("4 × 2", new string[] {"8","4","5","6","7","9"}, "x"),
			new Problem("5 × 2", new string[] {"10","5","6","7","8","9"}, "x"),
			new Problem("6 × 2", new string[] {"12","9","10","11","14","15"}, "x"),
			new Problem("4 × 3", new string[] {"12","9","11","8","6","14"}, "x"),
			new Problem("5 × 3", new string[] {"15","11","13","17","12","10"}, "x"),
			new Problem("6 × 3", new string[] {"18","12","14","19","20","11"}, "x")

        };
    }
    /// <summary>
    /// Returns 52 problems from the 7 to 12 times tables, plus "10 × 1" at the top. They are
    /// ordered by first factor from 12 down to 7, and within each table the second factor runs from
    /// the first factor down to 2. Each pair therefore appears once with the larger factor first,
    /// and products range from 10 to 144, as in 12 × 12 = 144.
    /// </summary>
    public static Problem[] GetHardSet () {
        // Index 0 again holds the product. Distractors tend to be digit patterns or near
        // neighbours rather than other products; for example "11 × 7" gives "77" against "44",
        // "55", "66", "88", "99", and "9 × 6" gives "54" against 51 to 56. For three-digit
        // products some distractors have only two digits, such as "22" for "12 × 12", so answer
        // length can hint at the answer there.
        return new Problem[] {
			new Problem("10 × 1", new string[] {"10","20","30","40","50","60"}, "x"),
			new Problem("12 × 12", new string[] {"144","22","33","112","177","142"}, "x"),
			new Problem("12 × 11", new string[] {"132","111","144","42","122","212"}, "x"),
			new Problem("12 × 10", new string[] {"120","99","66","111","124","166"}, "x"),
			new Problem("12 × 9", new string[] {"108","98","102","141","88","85"}, "x"),
			new Problem("12 × 8", new string[] {"96","85","66","77","88","98"}, "x"),
			new Problem("12 × 7", new string[] {"84","88","85","68","86","98"}, "x"),
			new Problem("12 × 6", new string[] {"72","71","77","76","82","88"}, "x"),
			new Problem("12 × 5", new string[] {"60","50","70","56","65","76"}, "x"),
			new Problem("12 × 4", new string[] {"48","44","46","64","72","27"}, "x"),
			new Problem("12 × 3", new string[] {"36","33","44","35","53","64"}, "x"),
			new Problem("12 × 2", new string[] {"24","22","23","25","26","27"}, "x"),
			new Problem("11 × 11", new string[] {"121","122","12","133","144","14"}, "x"),
			new Problem("11 × 10", new string[] {"110","11","111","98","99","91"}, "x"),
			new Problem("11 × 9", new string[] {"99","88","82","86","98","78"}, "x"),
			new Problem("11 × 8", new string[] {"88","55","66","77","99","11"}, "x"),
			new Problem("11 × 7", new string[] {"77","44","55","66","88","99"}, "x"),
			new Problem("11 × 6", new string[] {"66","44","55","77","88","99"}, "x"),
			new Problem("11 × 5", new string[] {"55","44","33","66","77","88"}, "x"),
			new Problem("11 × 4", new string[] {"44","11","12","21","27","54"}, "x"),
			new Problem("11 × 3", new string[] {"33","22","44","36","63","66"}, "x"),
			new Problem("11 × 2", new string[] {"22","11","21","24","25","26"}, "x"),
			new Problem("10 × 10", new string[] {"100","10","11","12","88","99"}, "x"),
			new Problem("10 × 9", new string[] {"90","92","93","94","95","99"}, "x"),
			new Problem("10 × 8", new string[] {"80","88","77","89","98","38"}, "x"),
			new Problem("10 × 7", new string[] {"70","66","77","79","80","50"}, "x"),
			new Problem("10 × 6", new string[] {"60","50","80","90","99","33"}, "x"),
			new Problem("10 × 5", new string[] {"50","40","60","66","20","34"}, "x"),
			new Problem("10 × 4", new string[] {"40","34","43","50","90","12"}, "x"),
			new Problem("10 × 3", new string[] {"30","12","22","28","32","33"}, "x"),
			new Problem("10 × 2", new string[] {"20","11","22","80","40","30"}, "x"),
			new Problem("9 × 9", new string[] {"81","99","88","61","62","63"}, "x"),
			new Problem("9 × 8", new string[] {"72","77","88","66","62","86"}, "x"),
			new Problem("9 × 7", new string[] {"63","61","62","64","65","66"}, "x"),
			new Problem("9 × 6", new string[] {"54","51","52","53","55","56"}, "x"),
			new Problem("9 × 5", new string[] {"45","41","42","44","46","47"}, "x"),
			new Problem("9 × 4", new string[] {"36","34","35","37","38","39"}, "x"),
			new Problem("9 × 3", new string[] {"27","22","26","28","41","42"}, "x"),
			new Problem("9 × 2", new string[] {"18","16","14","15","17","19"}, "x"),
			new Problem("8 × 8", new string[] {"64","61","62","63","66","68"}, "x"),
			new Problem("8 × 7", new string[] {"56","55","54","53","52","51"}, "x"),
			new Problem("8 × 6", new string[] {"48","41","44","45","46","47"}, "x"),
			new Problem("8 × 5", new string[] {"40","44","41","42","43","35"}, "x"),
			new Problem("8 × 4", new string[] {"32","55","44","33","22","23"}, "x"),
			new Problem("8 × 3", new string[] {"24","25","26","27","28","22"}, "x"),
			new Problem("8 × 2", new string[] {"16","12","13","14","15","18"}, "x"),
			new Problem("7 × 7", new string[] {"49","44","45","46","47","48"}, "x"),
			new Problem("7 × 6", new string[] {"42","43","44","45","46","47"}, "x"),
			new Problem("7 × 5", new string[] {"35","31","32","33","34","36"}, "x"),
			new Problem("7 × 4", new string[] {"28","22","24","26","29","32"}, "x"),
			new Problem("7 × 3", new string[] {"21","22","23","24","52","25"}, "x"),
			new Problem("7 × 2", new string[] {"14","11","12","15","16","19"}, "x")
		};
    }
}
