using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a combo banner briefly at half speed, then hides itself.
/// </summary>
public class dobtribtext : MonoBehaviour {

	public float trel;
	public GameObject paus;

	// Use this for initialization
	void Start () {
		
	}
	IEnumerator reload(float trel)
	{
		// Slow motion is skipped while paus is active, so it does not override the pause.
		if (!paus.activeSelf) {
			Time.timeScale = 0.5f;
		}
		yield return new WaitForSeconds(trel);//ожидаем
		Time.timeScale = 1f;
		gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
		if (gameObject.activeSelf) {
			// Starts a new coroutine every active frame until the first one finishes and hides the
			// object.
			StartCoroutine (reload (trel));
		}
	}
}
