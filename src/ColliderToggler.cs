using UnityEngine;

/// <summary>
/// Disables this collider while the parent's child at index 13 is active.
/// </summary>
public class ColliderToggler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Requires the parent to have at least 14 children.
		if (gameObject.transform.parent.GetChild (13).gameObject.activeSelf) {
			gameObject.transform.GetComponent<CircleCollider2D> ().enabled = false;
		}
		else
		{
			gameObject.transform.GetComponent<CircleCollider2D> ().enabled = true;
		}
	}
}
