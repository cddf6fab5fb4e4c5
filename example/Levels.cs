/*
 * Register hands Host.levels two builders, and Host.Load runs one of them by index to fill an
 * emptied scene. Game creates the root objects and the three windows. It then gives each game
 * component the objects and settings it reads, by setting their fields directly. Enemy, Arrow and
 * Drop build whole trees and pass each root to Host.Prefab, which takes the tree out of the scene
 * so that it serves only as a template for Instantiate. Every object is made through Make.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two levels in code, as the scenes would hold them: level 0 the loader,
/// level 1 the game.
/// </summary>
public static class Levels {
	public static void Register () {
		// The array index is the level number. Program.Start loads 0, whose single object carries
		// SceneLoader, and index 1 builds the game scene through Game.
		Host.levels = new Action[] { () => new GameObject ("loader", typeof (SceneLoader)), Game };
	}

	/// <summary>
	/// The parent is set before localPosition because the parent setter keeps the world position.
	/// Setting the offset first would turn x, y into world coordinates, so child (0, 5) of the bow
	/// at (-8, -2) would end up with local (8, 7). With a null parent, x and y are world
	/// coordinates.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x, float y, params Type[] types) {
		var go = new GameObject (name, types);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static Text Label (string name, GameObject window) {
		return Make (name, window, 0, 0, typeof (RectTransform), typeof (Text)).GetComponent<Text> ();
	}

	/// <summary>
	/// Each call returns a new array, so the background and every armour piece hold their own seven
	/// colours, indices 0 to 6.
	/// </summary>
	static Color[] Palette () {
		return new[] { new Color (1, 1, 1), new Color (1, 0, 0), new Color (0, 1, 0), new Color (0, 0, 1),
			new Color (1, 1, 0), new Color (1, 0, 1), new Color (0, 1, 1) };
	}

	static void Game () {
		Make ("Main Camera", null, 0, 0, typeof (AudioSource));
		Make ("AdManager", null, 0, 0, typeof (AdManager));
		GameObject menu = Make ("menuwindow", null, 0, 0, typeof (RectTransform));
		GameObject game = Make ("gamewindow", null, 0, 0, typeof (RectTransform));
		GameObject restart = Make ("restartwindow", null, 0, 0, typeof (RectTransform));
		GameObject resume = Make ("ResumeButton", game, 0, 0, typeof (RectTransform));

		var lev = Make ("levcontroll", null, 0, 0, typeof (levcontr)).GetComponent<levcontr> ();
		// Fifteen bare slot objects sit on y = -4, spaced 17/14 apart: slot 0 is at x = 4 and slot
		// 14 at x = 4 + 14 · 17/14 = 21.
		for (int i = 0; i < 15; i++)
			lev.posss [i] = Make ("slot" + i, null, 4 + i * 17f / 14, -4);
		// The enemy template is built and taken out of the scene before this assignment, so it
		// never receives messages itself.
		lev.EnemyPrefab = Enemy ().transform;
		lev.ShotsText = Label ("ShotsText", game);
		lev.CountText = Label ("CountText", game);
		lev.ResultText = Label ("ResultText", restart);
		lev.ScoreBar = Make ("ScoreBar", game, 0, 0, typeof (RectTransform));
		// These are bare clips that carry only a name. The stub's PlayClipAtPoint prints "sound: "
		// and that name, which the tests look for.
		lev.dobl = new AudioClip { name = "double" };
		lev.tribl = new AudioClip { name = "triple" };
		lev.mndob = 1;
		lev.DoubleBanner = Make ("DoubleBanner", null, 0, 3, typeof (dobtribtext));
		lev.trib = Make ("trib", null, 0, 3, typeof (dobtribtext));
		foreach (GameObject banner in new[] { lev.DoubleBanner, lev.trib }) {
			banner.GetComponent<dobtribtext> ().paus = resume;
			banner.GetComponent<dobtribtext> ().trel = 1;
			banner.SetActive (false);
		}

		var ctrl = Make ("controllergame", null, 0, 0, typeof (controllergame)).GetComponent<controllergame> ();
		ctrl.gamewindow = game;
		ctrl.restartwindow = restart;
		ctrl.minemenewindow = menu;
		ctrl.levcontr = lev.gameObject;
		ctrl.button = Make ("button", menu, 0, 0, typeof (RectTransform));
		ctrl.button1 = Make ("button1", menu, 0, 0, typeof (RectTransform));
		ctrl.best = Label ("best", restart);
		ctrl.bestm = Label ("bestm", menu);
		ctrl.PauseButton = Make ("PauseButton", game, 0, 0, typeof (RectTransform));
		ctrl.ResumeButton = resume;
		ctrl.Background = Make ("Background", null, 0, 0, typeof (RectTransform), typeof (Image), typeof (RandomBackground));
		ctrl.Background.GetComponent<RandomBackground> ().arraybots = Palette ();
		ctrl.Background.GetComponent<RandomBackground> ().randomcolor = 7;

		// Children of the bow take offsets from (-8, -2), so the power indicators sit at world
		// (-8, 3) and the bowstring ends at y -1 and -3. The stick has no parent, so it stays at
		// world (-2, -1), the point joy measures its pull from.
		var bow = Make ("bow", null, -8, -2, typeof (Cannon)).GetComponent<Cannon> ();
		Make ("bsp", bow.gameObject, 0, 0);
		bow.bar = Make ("bar", bow.gameObject, 0, 0);
		bow.PowerIndicatorA = Make ("PowerIndicatorA", bow.gameObject, 0, 5);
		bow.PowerIndicatorB = Make ("PowerIndicatorB", bow.gameObject, 0, 5);
		bow.str = Make ("str", bow.gameObject, 0, 0);
		bow.minemene = menu;
		bow.joyst = Make ("stick", null, -2, -1, typeof (joy)).transform;
		bow.silmin = 1;
		bow.silmax = 2;
		bow.trel = 1;
		bow.bullet = Arrow ().transform;
		var line = Make ("bowstring", bow.gameObject, 0, 0, typeof (LineRenderer), typeof (line1)).GetComponent<line1> ();
		line.StartPoint = Make ("top", bow.gameObject, 0, 1);
		line.EndPoint = Make ("bottom", bow.gameObject, 0, -1);

		var target = Make ("target", menu, 0, 4, typeof (SpriteRenderer), typeof (targetdv)).GetComponent<targetdv> ();
		target.trel = 2;
		target.plus = 0.05f;
		target.Horizontal = true;
	}

	/// <summary>
	/// The body's box collider is a trigger, which the stub physics skips. Only the tip's circle of
	/// radius 0.1 can hit anything, and arowvt on the tip handles the hit.
	/// </summary>
	static GameObject Arrow () {
		GameObject arrow = Make ("arrow", null, 0, 0, typeof (Rigidbody2D), typeof (BoxCollider2D), typeof (OffscreenCleanup), typeof (ArrowActivator));
		arrow.GetComponent<BoxCollider2D> ().isTrigger = true;
		Make ("tip", arrow, 0, 0, typeof (CircleCollider2D), typeof (arowvt)).GetComponent<CircleCollider2D> ().radius = 0.1f;
		return Host.Prefab (arrow);
	}

	static GameObject Drop (string name) {
		return Host.Prefab (Make (name, null, 0, 0, typeof (Rigidbody2D), typeof (OffscreenCleanup)));
	}

	// Limbs 0 to 10 (x, y): torso, arms, legs, head (7) and pelvis (9), each pinned by its hinge.
	static readonly float[] limbs = { 0, 1.2f, -0.5f, 1.6f, -0.8f, 1.1f, 0.5f, 1.6f, 0.8f, 1.1f, -0.25f, 0.4f,
		-0.25f, -0.3f, 0, 2.1f, 0.25f, 0.4f, 0, 0.7f, 0.25f, -0.3f };

	static GameObject Enemy () {
		var enemy = Make ("enemy", null, 0, 0, typeof (EnemyController)).GetComponent<EnemyController> ();
		enemy.cooloch = 0.4f;
		enemy.headsot = Host.Prefab (Make ("boom", null, 0, 0, typeof (boomarrow))).transform;
		enemy.headsot.GetComponent<boomarrow> ().time = 1;
		enemy.heads = new AudioClip { name = "headshot" };
		enemy.randaplmx = 3;
		enemy.ParticlePrefab = Drop ("particle").transform;
		enemy.randpar2 = 4;
		enemy.BonusPrefab = Drop ("bonus").transform;
		enemy.BonusPrefab.gameObject.tag = "tnt";
		enemy.randbn12 = 4;
		// Limbs are created in order, so transform child i is limb i. Limb 7 gets a circle
		// collider and pophp 6, limbs 0 and 9 get polygons, and the rest get boxes with pophp 2.
		// Limb 7 sits at (limbs[14], limbs[15]) = (0, 2.1).
		for (int i = 0; i < 11; i++) {
			Type collider = i == 7 ? typeof (CircleCollider2D) : i == 0 || i == 9 ? typeof (PolygonCollider2D) : typeof (BoxCollider2D);
			GameObject limb = Make ("limb" + i, enemy.gameObject, limbs [2 * i], limbs [2 * i + 1],
				typeof (Rigidbody2D), typeof (HingeJoint2D), typeof (RagdollLimbLock), collider, typeof (PopDamage));
			limb.GetComponent<Collider2D> ().radius = 0.25f;
			limb.GetComponent<PopDamage> ().active = true;
			limb.GetComponent<PopDamage> ().pophp = i == 7 ? 6 : 2;
		}
		enemy.transform.GetChild (0).gameObject.AddComponent<FallDamage> ();
		// Children added after the eleven limbs take indexes 11 (alive), 12 (armour), 13 (helmet)
		// and 14 (apple), which the tests use.
		Make ("alive", enemy.gameObject, 0, 2.6f);
		Armour ("armour", enemy.gameObject, 0.95f, 0.6f, true);
		Armour ("helmet", enemy.gameObject, 2.1f, 0.45f, false);
		GameObject apple = Make ("apple", enemy.gameObject, 0, 2.9f, typeof (ColliderToggler), typeof (CircleCollider2D));
		apple.GetComponent<CircleCollider2D> ().radius = 0.2f;
		apple.SetActive (false);
		// Prefab walks only the children present when it is called, so it must come after the last
		// child is added.
		return Host.Prefab (enemy.gameObject);
	}

	/// <summary>
	/// Each piece starts inactive with an enabled hinge, which the stub physics treats as holding
	/// the body still until the hinge is disabled. The helmet at y 2.1 sits where the head limb
	/// does.
	/// </summary>
	static void Armour (string name, GameObject enemy, float y, float radius, bool limbPart) {
		GameObject armour = Make (name, enemy, 0, y, typeof (Rigidbody2D), typeof (HingeJoint2D), typeof (CircleCollider2D),
			typeof (SpriteRenderer), typeof (targett), typeof (TargetColorizer));
		armour.GetComponent<CircleCollider2D> ().radius = radius;
		armour.GetComponent<targett> ().IsLimbPart = limbPart;
		armour.GetComponent<TargetColorizer> ().ColorPalette = Palette ();
		armour.SetActive (false);
	}
}
