using UnityEngine;

/// <summary>
/// Once both flags are set, the arrow becomes a trigger under physics.
/// </summary>
public class ArrowActivator : MonoBehaviour {
public bool shoot;
public bool activ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Both flags must be true; nothing here clears them again.
		if (activ == true && shoot == true) {
			transform.GetComponent<BoxCollider2D> ().isTrigger = true;
			transform.GetComponent<Rigidbody2D> ().isKinematic = false;
		}
	}
}
