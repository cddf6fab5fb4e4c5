/*
 * Exercises single game parts in a running scene: the menu target's motion, the helmet and apple
 * colliders, arrow activation and removal, the headshot effect's lifetime, the bowstring ends and
 * the combo banner. Each test starts from Round's fresh start, advances time and input with
 * Program.Do commands, then asserts on objects found by name, child index or type.
 */
using UnityEngine;
using Xunit;

public class Parts : Round {
	[Fact]
	public void Menu_target_moves_and_turns_back_every_trel () {
		Transform target = GameObject.Find ("target").transform;
		float start = target.position.x;
		Program.Do ("wait 1.9");
		// After 1.9 s the target must have moved right, and one second later it must have moved
		// left with its sprite flipped.
		float turn = target.position.x;
		Assert.True (turn > start);
		Program.Do ("wait 1");
		Assert.True (target.position.x < turn);
		Assert.True (target.GetComponent<SpriteRenderer> ().flipX);
	}

	[Fact]
	public void Helmet_shuts_the_apple_and_a_fall_hurts () {
		EnemyController enemy = Play ();
		// Helmet and apple are found by child index 13 and 14, so reordering the enemy's children
		// breaks this test.
		GameObject helmet = enemy.transform.GetChild (13).gameObject;
		GameObject apple = enemy.transform.GetChild (14).gameObject;
		apple.SetActive (true);
		helmet.SetActive (true);
		Program.Do ("wait 0.02");
		Assert.False (apple.GetComponent<CircleCollider2D> ().enabled);
		helmet.SetActive (false);
		Program.Do ("wait 0.02");
		Assert.True (apple.GetComponent<CircleCollider2D> ().enabled);
		// Putting child 0 at y -11 must cost exactly 10 health within one short wait.
		enemy.transform.GetChild (0).position = new Vector3 (0, -11, 0);
		int health = enemy.Health;
		Program.Do ("wait 0.02");
		Assert.Equal (health - 10, enemy.Health);
	}

	[Fact]
	public void Arrows_activate_and_go_below_the_screen () {
		Program.Do ("wait 1");
		Program.Do ("tapogon");
		GameObject arrow = Arrows [0].transform.parent.gameObject;
		// The body is made kinematic and the collider solid first, so the asserts show that
		// activation switches both.
		arrow.GetComponent<Rigidbody2D> ().isKinematic = true;
		arrow.GetComponent<BoxCollider2D> ().isTrigger = false;
		arrow.GetComponent<ArrowActivator> ().activ = true;
		arrow.GetComponent<ArrowActivator> ().shoot = true;
		Program.Do ("wait 0.02");
		Assert.False (arrow.GetComponent<Rigidbody2D> ().isKinematic);
		Assert.True (arrow.GetComponent<BoxCollider2D> ().isTrigger);
		arrow.transform.position = new Vector3 (0, -11, 0);
		Program.Do ("wait 0.02");
		Assert.Empty (Arrows);
	}

	[Fact]
	public void Headshot_effect_goes_after_its_time () {
		EnemyController enemy = Play ();
		UnityEngine.Object.Instantiate (enemy.headsot, enemy.transform.position, enemy.transform.rotation);
		Program.Do ("wait 0.9");
		Assert.Single (UnityEngine.Object.FindObjectsOfType<boomarrow> ());
		Program.Do ("wait 0.2");
		Assert.Empty (UnityEngine.Object.FindObjectsOfType<boomarrow> ());
	}

	[Fact]
	public void Bowstring_follows_its_points () {
		LineRenderer line = GameObject.Find ("bowstring").GetComponent<LineRenderer> ();
		Assert.Equal (GameObject.Find ("top").transform.position, line.GetPosition (1));
		Assert.Equal (GameObject.Find ("bottom").transform.position, line.GetPosition (0));
	}

	[Fact]
	public void Combo_banner_runs_at_half_speed_then_hides () {
		// With pause at 0 the banner must hold time scale at 0.5, then hide and restore 1 within
		// 2.2 s.
		Game.pause = 0;
		Lev.DoubleBanner.SetActive (true);
		Program.Do ("wait 0.1");
		Assert.Equal (0.5f, Time.timeScale);
		Program.Do ("wait 2.1");
		Assert.False (Lev.DoubleBanner.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}
}
