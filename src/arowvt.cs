using System.Collections;
using UnityEngine;

/// <summary>
/// The arrow's tip: on a hit the arrow stops and sticks into the part that it hit, which takes
/// ksil times its pophp through its PopDamage.
/// </summary>
public class arowvt : MonoBehaviour {
	public float ksil = 1f;

	void OnCollisionEnter2D (Collision2D coll) {
		Rigidbody2D body = transform.parent.GetComponent<Rigidbody2D> ();
		body.isKinematic = true;
		body.velocity = Vector2.zero;
		transform.parent.parent = coll.transform;
		GetComponent<Collider2D> ().enabled = false;
		PopDamage pop = coll.gameObject.GetComponent<PopDamage> ();
		if (pop != null) {
			StartCoroutine (damage (pop));
		}
	}

	// PopDamage takes pophp once per popad flag, so each further hit raises it a frame later.
	IEnumerator damage (PopDamage pop) {
		for (int i = 0; i < ksil; i++) {
			pop.popad = true;
			yield return null;
		}
	}
}
