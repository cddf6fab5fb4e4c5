using UnityEngine;

/// <summary>
/// Holds only a sound number and a flag.
/// </summary>
public class prowsoundshot : MonoBehaviour {

public int sound;
public bool crow;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
