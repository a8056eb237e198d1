/*
 * Holds the game state that persists across scenes: settings, the current problem set and
 * per-operation results, plus scene navigation through the doors. Awake keeps the first instance
 * as the static control and loads saved settings; PlayButtonScript.OnPlay rebuilds the problem set
 * from the settings and zeroes the counts. Each answered problem goes through
 * IncrementProblemCounts, which feeds SetComplete and the lifetime counter behind Expired and
 * FreeRemaining. Save writes the settings, with the results embedded, to one binary file under
 * persistentDataPath, and Load reads it back. LoadNext cycles through the seven activity scenes in
 * a fixed order.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GameControl : MonoBehaviour {
	public static GameControl control;
	public bool showLink;
	public GameSettings settings;
	public ProblemSet problemSet;
	public Results results;
	/// <summary>
	/// SetComplete is true when the four attempt counts add up to exactly this value, e.g. 30
	/// attempts.
	/// </summary>
	public int setSize = 30;
	/// <summary>
	/// Lifetime attempts allowed before Expired returns true. FreeRemaining is this minus the
	/// attempts, e.g. 60 - 45 = 15, and it goes negative past the limit.
	/// </summary>
	private int freeLimit = 60;
	/// <summary>
	/// Index of the scene LoadNext will load; it starts at 0 and is not saved.
	/// </summary>
	private int sceneIndex;
	private string[] scenes = new string[] {Tags.cars, Tags.subs, Tags.birdHouse, Tags.penguins, Tags.factory, Tags.gopher, Tags.boats};

	void Awake () {
		System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		if (control == null) {
			DontDestroyOnLoad(gameObject);
			control = GetComponent<GameControl>();
		}
		else if (control != this) Destroy (this);
		Load();
		
	}
	
	public bool Expired () {
		if (settings.LifetimeAttempts >= freeLimit) return true;
		return false;
	}
	
	/// <summary>
	/// Replaces settings with a new GameSettings, whose initialisers already enable Easy and every
	/// operation, and rebuilds the problem set.
	/// </summary>
	public void initProbs () {
		settings = new GameSettings();
		settings.Add = true;
		settings.Divide = true;
		GenerateProblemSet();
	}
	
	public int FreeRemaining {
        get { return freeLimit-settings.LifetimeAttempts; }
    }

	/// <summary>
	/// Zeroes the counts, then appends the easy or hard set of each enabled operation and calls
	/// MixupList on the combined data. With no operation enabled the set gets no data.
	/// </summary>
	void GenerateProblemSet () {
		ResetCounts();
		problemSet = new ProblemSet();
		if (settings.Add) {
			if (settings.Easy) problemSet.AddData(AdditionSet.GetEasySet());
			else problemSet.AddData(AdditionSet.GetHardSet());
		}
		if (settings.Subtract) {
			if (settings.Easy) problemSet.AddData(SubtractionSet.GetEasySet());
			else problemSet.AddData(SubtractionSet.GetHardSet());
		}
		if (settings.Multiply) {
			if (settings.Easy) problemSet.AddData(MultiplicationSet.GetEasySet());
			else problemSet.AddData(MultiplicationSet.GetHardSet());
		}
		if (settings.Divide) {
			if (settings.Easy) problemSet.AddData(DivisionSet.GetEasySet());
			else problemSet.AddData(DivisionSet.GetHardSet());
		}
		problemSet.MixupList();
	}
	
	public int GetLifetimeAttempts () {
		return settings.LifetimeAttempts;
	}
	
	public void IncrementLifetimeAttempts () {
		settings.LifetimeAttempts++;
	}
	
	public void LoadParentGate () {
		Doors.doors.dontOpen = true;
		Application.LoadLevel(Tags.parentGate);
	}
	
	public void LoadMainMenu () {
		StartCoroutine(Doors.doors.CloseDoor(Tags.mainMenu));
	}
	
	public void LoadMore () {
		StartCoroutine(Doors.doors.CloseDoor(Tags.more));
	}
	
	/// <summary>
	/// Example: with sceneIndex 6 this loads the boats scene and wraps the index back to 0.
	/// </summary>
	public void LoadNext () {
		string nextScene = scenes[sceneIndex];
		sceneIndex = (sceneIndex+1)%scenes.Length;
		StartCoroutine(Doors.doors.CloseDoor(nextScene));
	}
	
	void ResetCounts () {
		results.AddAttempts = 0;
		results.AddCorrects = 0;
		results.SubAttempts = 0;
		results.SubCorrects = 0;
		results.MultAttempts = 0;
		results.MultCorrects = 0;
		results.DivAttempts = 0;
		results.DivCorrects = 0;
	}
	
	/// <summary>
	/// Copies results into settings so a single object graph is written; File.Create replaces any
	/// earlier save.
	/// </summary>
	public void Save () {
		System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		string path = Application.persistentDataPath + "/mathQuizData.dat";
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(path);
        settings.ReportCard = results;
		bf.Serialize(file, settings);
		file.Close();	
	}
	
	/// <summary>
	/// The binder accepts only GameSettings and Results and throws SerializationException for any
	/// other type name. The finally block closes the stream, but the exception still leaves Load,
	/// and Awake with it. A missing file gives fresh defaults, and a save with no ReportCard gets a
	/// new Results.
	/// </summary>
	public void Load () {
		System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		string path = Application.persistentDataPath + "/mathQuizData.dat";
		if (File.Exists(path)) {
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new SaveDataBinder();
			FileStream file = File.Open(path, FileMode.Open);
			try {
				settings = (GameSettings)bf.Deserialize(file);
				results = settings.ReportCard;
				if (results == null) results = new Results();
			}
			finally {
				file.Close();
			}
		}
		else {
			settings = new GameSettings();
            results = new Results();
		}
	}

	void OnEnable () {
		PlayButtonScript.OnPlay += GenerateProblemSet;
	}

	void OnDisable () {
		PlayButtonScript.OnPlay -= GenerateProblemSet;
	}
	
	public bool SetComplete {
		get {
			return (results.AddAttempts+results.SubAttempts+results.MultAttempts+results.DivAttempts == setSize);
		}
	}
	
	/// <summary>
	/// The sign strings "+", "-", "x" and "/" pick the counters; any other sign updates no
	/// per-operation count but still adds a lifetime attempt.
	/// </summary>
	public void IncrementProblemCounts (string sign, bool correct) {
		if (sign.Equals("+")) {
			results.AddAttempts++;
			if (correct) results.AddCorrects++;
		}
		else if (sign.Equals("-")) {
			results.SubAttempts++;
			if (correct) results.SubCorrects++;
		}
		else if (sign.Equals("x")) {
			results.MultAttempts++;
			if (correct) results.MultCorrects++;
		}
		else if (sign.Equals("/")) {
			results.DivAttempts++;
			if (correct) results.DivCorrects++;
		}
		IncrementLifetimeAttempts();
	}
}

/// <summary>
/// Per-operation attempt and correct counts, saved inside GameSettings.ReportCard.
/// </summary>
[System.Serializable]
public class Results {
	private int addAttempts;
	private int addCorrects;
	private int subAttempts;
	private int subCorrects;
	private int multAttempts;
	private int multCorrects;
	private int divAttempts;
	private int divCorrects;
	
	public int TotalAttempts {
		get { return addAttempts+subAttempts+multAttempts+divAttempts; }
	}

	public int TotalCorrects {
		get { return addCorrects+subCorrects+multCorrects+divCorrects; }
	}
	
	public int AddAttempts {
		get { return addAttempts; }
		set { addAttempts = value; }
	}
	public int AddCorrects {
		get { return addCorrects; }
		set { addCorrects = value; }
	}
	public int SubAttempts {
		get { return subAttempts; }
		set { subAttempts = value; }
	}
	public int SubCorrects {
		get { return subCorrects; }
		set { subCorrects = value; }
	}
	public int MultAttempts {
		get { return multAttempts; }
		set { multAttempts = value; }
	}
	public int MultCorrects {
		get { return multCorrects; }
		set { multCorrects = value; }
	}
	public int DivAttempts {
		get { return divAttempts; }
		set { divAttempts = value; }
	}
	public int DivCorrects {
		get { return divCorrects; }
		set { divCorrects = value; }
	}
}

/// <summary>
/// Saved player options and the lifetime attempt count; a new instance enables Easy and every
/// operation.
/// </summary>
[System.Serializable]
public class GameSettings {
	private Results reportCard;
	private int lifetimeAttempts;
	private bool easy = true;
	private bool add = true;
	private bool subtract = true;
	private bool multiply = true;
	private bool divide = true;

    public Results ReportCard {
        get { return reportCard; }
        set { reportCard = value; }
    }
    public int LifetimeAttempts {
        get { return lifetimeAttempts; }
        set { lifetimeAttempts = value; }
    }
    public bool Easy {
		get { return easy; }
		set { easy = value; }
	}
	public bool Add {
		get { return add; }
		set { add = value; }
	}
	public bool Subtract {
		get { return subtract; }
		set { subtract = value; }
	}
	public bool Multiply {
		get { return multiply; }
		set { multiply = value; }
	}
	public bool Divide {
		get { return divide; }
		set { divide = value; }
	}
}

/// <summary>
/// Maps serialized type names to GameSettings or Results by full name, ignoring the assembly name,
/// and rejects every other type.
/// </summary>
sealed class SaveDataBinder : SerializationBinder {
	public override System.Type BindToType (string assemblyName, string typeName) {
		if (typeName == typeof(GameSettings).FullName) return typeof(GameSettings);
		if (typeName == typeof(Results).FullName) return typeof(Results);
		throw new SerializationException("Unexpected type in save data: " + typeName);
	}
}
