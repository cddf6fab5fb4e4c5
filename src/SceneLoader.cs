using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Immediately loads scene index 1 on start.
/// </summary>
public class SceneLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.LoadLevel (1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
