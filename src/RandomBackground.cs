using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Paints the background Image with a random palette colour.
/// </summary>
public class RandomBackground : MonoBehaviour {

	public Color[] arraybots = new Color[7];

	public int randomcolor;
	// Use this for initialization
	void Awake () {
		// Range with ints excludes the upper bound, so randomcolor must be between 1 and the
		// palette length 7.
		transform.GetComponent<Image> ().color = arraybots [Random.Range (0,randomcolor)];
		
	}

	public void color()
	{
		transform.GetComponent<Image> ().color = arraybots [Random.Range (0,randomcolor)];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
