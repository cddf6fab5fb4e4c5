using UnityEngine;

/// <summary>
/// Removes this object once it falls to y of -10 or below.
/// </summary>
public class OffscreenCleanup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.y <= -10) {
			Destroy (gameObject);
		}
	}
}
