using UnityEngine;

/// <summary>
/// Colours a target by current level and sets collpop to level plus 1.
/// </summary>
public class TargetColorizer : MonoBehaviour {
public Color[] ColorPalette = new Color[7];
	// Use this for initialization
	void Start () {
	// Level must stay below the palette length 7.
	transform.GetComponent<SpriteRenderer>().color = ColorPalette[GameObject.Find("levcontroll").GetComponent<levcontr>().Level];

		GetComponent<targett> ().collpop = GameObject.Find ("levcontroll").GetComponent<levcontr> ().Level + 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
