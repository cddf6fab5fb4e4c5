using UnityEngine;

/// <summary>
/// Stretches a LineRenderer between two points every frame.
/// </summary>
public class line1 : MonoBehaviour {

public GameObject StartPoint,EndPoint;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Index 1 is the start point and index 0 the end point.
		GetComponent<LineRenderer>().SetPosition(1, StartPoint.transform.position);
		GetComponent<LineRenderer>().SetPosition(0, EndPoint.transform.position);
	}
}
