using UnityEngine;

/// <summary>
/// Colours a target by current level and sets collpop to level plus 1.
/// </summary>
public class TargetColorizer : MonoBehaviour {
public Color[] ColorPalette = new Color[7];
	// Use this for initialization
	void Start () {
	// Levels past the palette's end keep its last colour.
	transform.GetComponent<SpriteRenderer>().color = ColorPalette[Mathf.Min(GameObject.Find("levcontroll").GetComponent<levcontr>().Level, ColorPalette.Length - 1)];

		GetComponent<targett> ().collpop = GameObject.Find ("levcontroll").GetComponent<levcontr> ().Level + 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
