using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part: registers the levels, loads level 0, then plays the input lines that a player
/// types, printing the game's state after each.
/// </summary>
public static class Program {
	public static void Main () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start ();
		Console.WriteLine ("stick at " + Place (GameObject.Find ("stick").transform.position)
			+ "; commands: down X Y, up, wait S, btplay, pausse, minemene, reclam, tapogon");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Console.WriteLine (Do (line));
	}

	/// <summary>Loads level 0, whose loader loads the game, and runs until the game has started.</summary>
	public static void Start () {
		Levels.Register ();
		Host.Load (0);
		Host.Run (0.1f);
	}

	/// <summary>Plays one input line: a pointer move, a wait, or a button's press, then one frame.</summary>
	public static string Do (string line) {
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		var game = GameObject.Find ("controllergame").GetComponent<controllergame> ();
		try {
			switch (words [0]) {
			case "down":
				Input.held = true;
				Input.mousePosition = new Vector3 (Number (words [1]), Number (words [2]), 0);
				break;
			case "up": Input.held = false; break;
			case "wait": Host.Run (Number (words [1])); return State ();
			case "btplay": game.btplay (); break;
			case "pausse": game.pausse (); break;
			case "minemene": game.minemene (); break;
			case "reclam": game.reclam (); break;
			case "tapogon": GameObject.Find ("bow").GetComponent<Cannon> ().tapogon (); break;
			default: throw new FormatException ();
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			return "unknown command: " + line;
		}
		Host.Frame ();
		return State ();
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static string Place (Vector3 p) {
		return "(" + p.x.ToString ("0.##") + ", " + p.y.ToString ("0.##") + ")";
	}

	/// <summary>The open window, the health bar and the texts that levcontr and controllergame write, the bow, and each enemy.</summary>
	public static string State () {
		var game = GameObject.Find ("controllergame").GetComponent<controllergame> ();
		var lev = game.levcontr.GetComponent<levcontr> ();
		var bow = GameObject.Find ("bow").GetComponent<Cannon> ();
		string window = game.minemenewindow.activeSelf ? "menu" : game.restartwindow.activeSelf ? "restart" : game.gamewindow.activeSelf ? "game" : "none";
		string state = "window=" + window + " health=" + lev.ScoreBar.transform.localScale.x.ToString ("0.#") + " kills=" + lev.ShotsText.text
			+ " enemies=" + lev.CountText.text + " best=" + game.best.text + " level=" + lev.Level + " timescale=" + Time.timeScale
			+ " angle=" + bow.transform.rotation.eulerAngles.z.ToString ("0.#") + " power=" + bow.Power.ToString ("0.##");
		foreach (EnemyController enemy in UnityEngine.Object.FindObjectsOfType<EnemyController> ())
			state += " enemy" + Place (enemy.transform.position) + " hp=" + enemy.Health;
		return state;
	}
}
