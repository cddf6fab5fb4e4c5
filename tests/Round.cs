using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from the start: level 0 loaded, which loads the game with its menu open.</summary>
public abstract class Round {
	protected Round () {
		Input.held = false;
		Time.timeScale = 1;
		Program.Start ();
	}

	protected static controllergame Game { get { return GameObject.Find ("controllergame").GetComponent<controllergame> (); } }
	protected static levcontr Lev { get { return Game.levcontr.GetComponent<levcontr> (); } }
	protected static Cannon Bow { get { return GameObject.Find ("bow").GetComponent<Cannon> (); } }
	protected static EnemyController[] Enemies { get { return UnityEngine.Object.FindObjectsOfType<EnemyController> (); } }
	protected static arowvt[] Arrows { get { return UnityEngine.Object.FindObjectsOfType<arowvt> (); } }

	/// <summary>Plays, and waits out the bow's first reload: the first enemy stands.</summary>
	protected static EnemyController Play () {
		Program.Do ("btplay");
		Program.Do ("wait 1");
		return Enemies [0];
	}

	/// <summary>Moves the enemy so that its part stands 1 unit right of the bow, and draws the bow level at power 1.</summary>
	protected static Transform Aim (EnemyController enemy, int part) {
		Transform target = enemy.transform.GetChild (part);
		enemy.transform.position = Bow.transform.position + new Vector3 (1, 0, 0) - target.localPosition;
		Program.Do ("down -3 -1");
		return target;
	}

	protected static string Printed (Action act) {
		var output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			act ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}
}
