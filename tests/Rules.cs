/*
 * Checks game rules by driving pointer, taps and time through Program.Do and reading bow and level
 * state: aim and power, shot counters, losing, spawn slots and wave changes.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class Rules : Round {
	[Theory]
	[InlineData ("-1 -1", 0, 1)]
	[InlineData ("-2 2", 230, 2)]
	[InlineData ("-2.5 -1", 270, 1)]
	public void Bow_angle_snaps_and_power_is_clamped (string pointer, float angle, float power) {
		// Row -2 2, for instance, must give 230 degrees and power 2.
		Program.Do ("down " + pointer);
		Program.Do ("wait 0.02");
		Assert.Equal (angle, Bow.transform.rotation.eulerAngles.z, 1);
		Assert.Equal (power, Bow.Power, 2);
	}

	[Fact]
	public void Spread_and_bonus_shots_use_up_their_counts () {
		Program.Do ("wait 1");
		Bow.trarr = 1;
		// One trarr and one colbn1 must both be spent on a single shot of three arrows.
		Bow.colbn1 = 1;
		Program.Do ("tapogon");
		Assert.Equal (3, Arrows.Count (arrow => arrow.ksil == 2));
		Assert.Equal (0, Bow.trarr + Bow.colbn1);
		Bow.trarr = 1;
		Program.Do ("wait 1.1");
		Assert.Equal (3, Arrows.Count (arrow => arrow.ksil == 1));
		Assert.Equal (0, Bow.trarr);
	}

	[Fact]
	public void No_shot_in_a_lost_round () {
		Play ();
		Lev.lose = true;
		Program.Do ("tapogon");
		Program.Do ("wait 1");
		Assert.Empty (Arrows);
	}

	[Fact]
	public void A_spawn_takes_a_free_slot () {
		Program.Do ("btplay");
		for (int i = 1; i < 15; i++)
			Lev.arraybots [i] = true;
		Program.Do ("wait 0.1");
		Assert.Equal (Lev.posss [0].transform.position, Enemies [0].transform.position);
		// The wait runs on a task with a 5 s limit, so a spawn that finds no free slot fails the
		// test instead of hanging it.
		Assert.True (Task.Run (() => Program.Do ("wait 10")).Wait (5000), "hangs while every slot is taken");
		Assert.Single (Enemies);
		Lev.arraybots [3] = false;
		Program.Do ("wait 10");
		Assert.Equal (Lev.posss [3].transform.position, Enemies [1].transform.position);
	}

	[Theory]
	[InlineData (0, 9)]
	[InlineData (4, 4.5f)]
	public void Below_3_5_s_of_delay_a_new_wave_begins (int level, float delay) {
		Program.Do ("btplay");
		Lev.Level = level;
		// From trel 3.6, one 0.1 s wait must start a wave and reset trel, to 9 at level 0.
		Lev.trel = 3.6f;
		Program.Do ("wait 0.1");
		Assert.Equal (level + 1, Lev.Level);
		Assert.Equal (delay, Lev.trel);
		Program.Do ("wait 3.45");
		Assert.Equal (level + 2, Lev.Level);
		Assert.Equal (2, Enemies.Length);
	}
}
