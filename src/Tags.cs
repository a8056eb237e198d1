/*
 * Shared static name strings and text sizes. Each size pair is chosen by answer length, with the
 * smaller size used for three digits.
 */
using UnityEngine;

public class Tags : MonoBehaviour {

	public static string mainMenu = "MainMenu";
	public static string subs = "Subs";
	public static string boats = "Riverboat";
	public static string penguins = "Penguin";
	public static string gopher = "Gopher";
    public static string factory = "factory";
    public static string cars = "Cars";
	public static string birdHouse = "BirdHouse";
	public static string settings = "MainMenu";
	public static string parentGate = "ParentGate";
	public static string more = "More";
	
	/// <summary>
	/// VehicleItem.AnswerText reads the car sizes: 1.0 for up to two characters, 0.9 beyond that.
	/// </summary>
	public static float twoDigitSize = 1.400f;
	public static float threeDigitSize = 0.850f;
	public static float twoDigitCarSize = 1.0f;
	public static float threeDigitCarSize = 0.9f;
}
