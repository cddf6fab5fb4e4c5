/*
 * These xUnit facts drive the game as a player would, through Program.Do and Program.State. They
 * then read or set its components' fields directly through members inherited from Round. Expected
 * numbers follow from the positions, radii and hit points that Levels sets up, and from the stub's
 * fixed 0.02 s frame, so "wait 0.1" runs five frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Jobs : Round {
	[Fact]
	public void Start_loads_the_game_with_its_menu () {
		Assert.Null (GameObject.Find ("loader"));
		Assert.StartsWith ("window=menu health=100 kills=0 enemies=0", Program.State ());
	}

	[Fact]
	public void Play_resets_the_round_and_spawns_ever_sooner () {
		Lev.scor = 5;
		Lev.enemeshot = 3;
		Lev.Level = 2;
		Program.Do ("btplay");
		Assert.StartsWith ("window=game health=100 kills=0", Program.State ());
		Assert.Equal (0, Lev.Level);
		Program.Do ("wait 0.1");
		Assert.Single (Enemies);
		Assert.Equal (1, Lev.arraybots.Count (taken => taken));
		Program.Do ("wait 9.8");
		Assert.Equal (2, Enemies.Length);
		// Zero health ends the round, as the drain test shows, so the next btplay starts over with
		// one enemy.
		Lev.scor = 0;
		Program.Do ("wait 0.1");
		Program.Do ("btplay");
		Program.Do ("wait 0.1");
		Assert.Single (Enemies);
		Assert.Equal ("1", Lev.CountText.text);
	}

	[Fact]
	public void Aim_and_draw_follow_the_stick () {
		Program.Do ("wait 1");
		// The stick sits at (-2, -1), so the pull to (-3, -2) is (-1, -1). Its length, √2 ≈ 1.41,
		// becomes the power, the bar's y scale, and the drop of the indicator below its offset of
		// 5 (times 1.4).
		Program.Do ("down -3 -2");
		Program.Do ("wait 0.02");
		Assert.Equal (315, Bow.transform.rotation.eulerAngles.z, 1);
		Assert.Equal (1.41f, Bow.Power, 2);
		Assert.Equal (1.41f, Bow.bar.transform.localScale.y, 2);
		Assert.Equal (5 - 1.41f * 1.4f, Bow.PowerIndicatorA.transform.localPosition.y, 1);
		Assert.True (Bow.str.activeSelf);
		Program.Do ("up");
		Program.Do ("wait 0.02");
		Assert.False (Bow.str.activeSelf);
	}

	[Fact]
	public void Fire_shoots_one_arrow_then_reloads () {
		Program.Do ("wait 1");
		Program.Do ("tapogon");
		Assert.Single (Arrows);
		// 0.9 s after the shot the bow still has no new arrow; by 1.1 s it has one.
		Program.Do ("wait 0.9");
		Assert.Single (Arrows);
		Program.Do ("wait 0.2");
		Assert.Equal (2, Arrows.Length);
	}

	[Fact]
	public void Hit_sticks_in_the_part_and_hurts_the_enemy () {
		EnemyController enemy = Play ();
		// Child 2 of the enemy is limb 2, whose pophp is 2.
		Transform arm = Aim (enemy, 2);
		Program.Do ("tapogon");
		Program.Do ("wait 0.5");
		Assert.Equal (1, arm.childCount);
		Assert.True (arm.GetChild (0).GetComponent<Rigidbody2D> ().isKinematic);
		Assert.Equal (4, enemy.Health);
		Bow.colbn1 = 1;
		Program.Do ("tapogon");
		Program.Do ("wait 0.8");
		Assert.Equal (2, arm.childCount);
		Assert.Equal (0, enemy.Health);
	}

	[Fact]
	public void Arrow_in_the_head_is_a_headshot () {
		EnemyController enemy = Play ();
		Lev.scor = 50;
		// Child 7 is the head, the one limb with pophp 6 and a circle collider.
		Aim (enemy, 7);
		string printed = Printed (() => {
			Program.Do ("tapogon");
			Program.Do ("wait 1.5");
		});
		Assert.NotEqual (0, enemy.transform.GetChild (7).childCount);
		Assert.Contains ("sound: headshot", printed);
		Assert.InRange (Lev.scor, 64, 65);
	}

	[Fact]
	public void Kill_scores_once_locks_the_limbs_and_frees_the_slot () {
		EnemyController enemy = Play ();
		Lev.scor = 50;
		enemy.Health = 0;
		Program.Do ("wait 0.02");
		// Child 11 is the alive marker and child 3 a limb, by the creation order in Levels.Enemy.
		Assert.InRange (Lev.scor, 59.9, 60);
		Assert.Equal (1, Lev.enemeshot);
		Assert.False (enemy.transform.GetChild (11).gameObject.activeSelf);
		Assert.True (enemy.transform.GetChild (3).GetComponent<HingeJoint2D> ().useLimits);
		Program.Do ("wait 5.1");
		Assert.Empty (Enemies);
		Assert.Equal ("0", Lev.CountText.text);
		Assert.DoesNotContain (true, Lev.arraybots);
	}

	[Fact]
	public void Combos_play_double_then_triple_within_the_window () {
		Lev.scor = 50;
		Lev.stdestr ();
		Program.Do ("wait 2.1");
		string printed = Printed (() => {
			Lev.stdestr ();
			Lev.stdestr ();
		});
		Assert.Contains ("sound: double", printed);
		Assert.True (Lev.DoubleBanner.activeSelf);
		Assert.Equal (55, Lev.scor);
		Assert.Contains ("sound: triple", Printed (() => Lev.stdestr ()));
		Assert.True (Lev.trib.activeSelf);
		Assert.False (Lev.DoubleBanner.activeSelf);
		Assert.Equal (60, Lev.scor);
	}

	[Fact]
	public void Live_enemies_drain_health_until_the_round_is_lost () {
		Play ();
		Assert.InRange (Lev.scor, 99.5, 99.7);
		Lev.scor = 120;
		Program.Do ("wait 0.02");
		Assert.InRange (Lev.scor, 99.9, 100);
		// The stub writes this to PlayerPrefs.txt in the working directory at once, so it outlasts
		// the test run.
		PlayerPrefs.SetInt ("best", 5);
		Lev.enemeshot = 2;
		Lev.scor = 0.001f;
		// The tiny health drains to zero within five frames and ends the round. The restart window
		// shows best=5 because 2 kills do not beat it; raising the kills to 7 then shows 7.
		Program.Do ("wait 0.1");
		Assert.StartsWith ("window=restart health=0 kills=2 enemies=1 best=5", Program.State ());
		Lev.enemeshot = 7;
		Program.Do ("wait 0.1");
		Assert.Equal ("7", Game.best.text);
	}

	[Fact]
	public void Pause_stops_time_and_again_runs_on () {
		Play ();
		Program.Do ("pausse");
		// With timeScale 0, the stub's frames advance no time and run no fixed step, which the
		// unchanged health below relies on.
		Program.Do ("wait 0.1");
		float health = Lev.scor;
		Program.Do ("wait 1");
		Assert.Equal (health, Lev.scor);
		Assert.Equal (0, GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch);
		Assert.True (Game.ResumeButton.activeSelf);
		Assert.False (Game.PauseButton.activeSelf);
		Program.Do ("pausse");
		Program.Do ("wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Game.PauseButton.activeSelf);
		Assert.True (Lev.scor < health);
		Program.Do ("pausse");
		Program.Do ("minemene");
		Program.Do ("btplay");
		Program.Do ("wait 0.1");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Menu_shows_an_ad_and_holds_the_other_windows_shut () {
		Play ();
		// AdManager initializes Appodeal for interstitials in Awake, so the stub's show prints
		// this line.
		Assert.Contains ("ad: interstitial", Printed (() => Program.Do ("minemene")));
		Assert.StartsWith ("window=menu", Program.State ());
		Program.Do ("wait 10");
		Assert.Single (Enemies);
		Game.gamewindow.SetActive (true);
		Game.restartwindow.SetActive (true);
		Program.Do ("wait 0.02");
		Assert.False (Game.gamewindow.activeSelf);
		Assert.False (Game.restartwindow.activeSelf);
		Assert.Contains (Game.Background.GetComponent<Image> ().color, Game.Background.GetComponent<RandomBackground> ().arraybots);
		Assert.Contains ("ad: interstitial", Printed (() => Program.Do ("reclam")));
	}

	[Fact]
	public void Armour_takes_level_plus_one_arrows_then_frees_the_head () {
		Program.Do ("btplay");
		Lev.Level = 1;
		Program.Do ("wait 1");
		EnemyController enemy = Enemies [0];
		GameObject helmet = enemy.transform.GetChild (13).gameObject;
		// At Level 1 the active helmet takes palette colour 1 and the head's collider is disabled,
		// so limb 7 takes no hits while the helmet is on.
		helmet.SetActive (true);
		Program.Do ("wait 0.02");
		Assert.Equal (helmet.GetComponent<TargetColorizer> ().ColorPalette [1], helmet.GetComponent<SpriteRenderer> ().color);
		Assert.False (enemy.transform.GetChild (7).GetComponent<CircleCollider2D> ().enabled);
		Lev.Level = 7;
		// A copy made while Level is 7 takes palette colour 6. Instantiate on a Transform clones
		// the whole helmet tree.
		Transform copy = Object.Instantiate (helmet.transform, helmet.transform.position, helmet.transform.rotation);
		Program.Do ("wait 0.02");
		Assert.Equal (helmet.GetComponent<TargetColorizer> ().ColorPalette [6], copy.GetComponent<SpriteRenderer> ().color);
		Object.Destroy (copy.gameObject);
		Lev.Level = 1;
		Aim (enemy, 13);
		Program.Do ("tapogon");
		Program.Do ("wait 0.5");
		Assert.Equal (1, helmet.transform.childCount);
		Assert.True (helmet.GetComponent<HingeJoint2D> ().enabled);
		// The second arrow, Level + 1 = 2, disables the hinge. The head collider comes back, and
		// the helmet falls under the stub's gravity to below y = -3, one unit under the bow.
		Program.Do ("tapogon");
		Program.Do ("wait 1");
		Assert.False (helmet.GetComponent<HingeJoint2D> ().enabled);
		Assert.True (enemy.transform.GetChild (7).GetComponent<CircleCollider2D> ().enabled);
		Assert.True (helmet.transform.position.y < Bow.transform.position.y - 1);
	}
}
