/*
 * Switches between the menu, game and restart windows, resets levcontr for a new round, and
 * applies pause through Time.timeScale. Update works each frame from window state: an active game
 * window sets levcontr.startgame, and a hidden one resets StartStage to 0. So after btplay opens
 * the game window, levcontr's next Update spawns the first enemy and starts its spawn chain.
 */
using UnityEngine;
using UnityEngine.UI;

public class controllergame : MonoBehaviour {

public GameObject gamewindow,restartwindow,minemenewindow,levcontr,button,button1;

	public Text best,bestm;

public GameObject PauseButton, ResumeButton,Background;


	/// <summary>
	/// -1 means running and 1 means paused; pausse flips the sign.
	/// </summary>
	public int pause=-1;
	// Use this for initialization
	void Start () {
		ResumeButton.SetActive (false);
		PauseButton.SetActive (true);
		gamewindow.SetActive (false);
		minemenewindow.SetActive (true);
		restartwindow.SetActive (false);
	}
	public void btplay()
	{
		ResumeButton.SetActive (false);
		PauseButton.SetActive (true);
		Destroy (GameObject.FindWithTag ("tnt"));
		// Each button is hidden by zeroing its y scale while keeping x and z.
		button.GetComponent<RectTransform> ().localScale = new Vector3 (button.GetComponent<RectTransform> ().localScale.x,
			0,
			button.GetComponent<RectTransform> ().localScale.z);
		button1.GetComponent<RectTransform> ().localScale = new Vector3 (button1.GetComponent<RectTransform> ().localScale.x,
			0,
			button1.GetComponent<RectTransform> ().localScale.z);
		restartwindow.SetActive (false);
		gamewindow.SetActive (true);
		minemenewindow.SetActive (false);
		// Round values return to their start; lose must be false here, or Update would reopen the
		// restart window on the next frame.
		levcontr.GetComponent<levcontr> ().trelnach = 0;
		levcontr.GetComponent<levcontr> ().Level = 0;
		levcontr.GetComponent<levcontr> ().trel = 10;
		levcontr.GetComponent<levcontr> ().scor = 100;
		levcontr.GetComponent<levcontr> ().enemeshot = 0;
		levcontr.GetComponent<levcontr> ().lose = false;
		// The last round's enemies leave the field, and its count with them.
		foreach (EnemyController enemy in FindObjectsOfType<EnemyController> ())
			enemy.destr ();
		levcontr.GetComponent<levcontr> ().collich = 0;
		// Stops the reloadd chain; levcontr starts a new one once it sees startgame with
		// StartStage 0.
		levcontr.GetComponent<levcontr> ().StopAllCoroutines();
		// Marks slots 0 to 19 free, which covers slots 0 to 14 that spawns use.
		levcontr.GetComponent<levcontr> ().arraybots [0] = false;
		levcontr.GetComponent<levcontr> ().arraybots [1] = false;
		levcontr.GetComponent<levcontr> ().arraybots [2] = false;
		levcontr.GetComponent<levcontr> ().arraybots [3] = false;
		levcontr.GetComponent<levcontr> ().arraybots [4] = false;
		levcontr.GetComponent<levcontr> ().arraybots [5] = false;
		levcontr.GetComponent<levcontr> ().arraybots [6] = false;
		levcontr.GetComponent<levcontr> ().arraybots [7] = false;
		levcontr.GetComponent<levcontr> ().arraybots [8] = false;
		levcontr.GetComponent<levcontr> ().arraybots [9] = false;
		levcontr.GetComponent<levcontr> ().arraybots [10] = false;
		levcontr.GetComponent<levcontr> ().arraybots [11] = false;
		levcontr.GetComponent<levcontr> ().arraybots [12] = false;
		levcontr.GetComponent<levcontr> ().arraybots [13] = false;
		levcontr.GetComponent<levcontr> ().arraybots [14] = false;
		levcontr.GetComponent<levcontr> ().arraybots [15] = false;
		levcontr.GetComponent<levcontr> ().arraybots [16] = false;
		levcontr.GetComponent<levcontr> ().arraybots [17] = false;
		levcontr.GetComponent<levcontr> ().arraybots [18] = false;
		levcontr.GetComponent<levcontr> ().arraybots [19] = false;


		button.GetComponent<RectTransform> ().localScale = new Vector3 (button.GetComponent<RectTransform> ().localScale.x,
			0,
			button.GetComponent<RectTransform> ().localScale.z);
		button1.GetComponent<RectTransform> ().localScale = new Vector3 (button1.GetComponent<RectTransform> ().localScale.x,
			0,
			button1.GetComponent<RectTransform> ().localScale.z);


	}

	public void reclam()
	{
		AdManager.manager.ShowInterstitial ();
	}
	public void pausse()
	{
		// Starting from -1, one call gives 1 and Update freezes time; a second call returns to -1.
		pause = pause * -1;
	}
	public void minemene()
	{
		DestroyObject(GameObject.FindWithTag ("tnt"));
		gamewindow.SetActive (false);
		minemenewindow.SetActive (true);
		restartwindow.SetActive (false);
		Time.timeScale = 1;
		pause = -1;
		// Pause is cleared and timescale restored before leaving, so neither the menu nor the next
		// round stays frozen after a paused round.
		// The round's reloadd chain stops here; btplay's first spawn starts it again.
		levcontr.GetComponent<levcontr> ().StopAllCoroutines();
		AdManager.manager.ShowInterstitial ();
		Background.GetComponent<RandomBackground> ().color ();
	}
	// Update is called once per frame
	void Update () {
		
		// Audio pitch follows timescale, so sound stops at 0 while paused and plays normally at 1.
		GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch = Time.timeScale;

		if (pause == 1) {
			ResumeButton.SetActive (true);
			PauseButton.SetActive (false);
			Time.timeScale = 0;
		}
		if (pause == -1)
		{
			ResumeButton.SetActive (false);
			PauseButton.SetActive (true);
			Time.timeScale = 1;
		}
		bestm.text = PlayerPrefs.GetInt ("best").ToString ();
		best.text = PlayerPrefs.GetInt ("best").ToString ();
		// StartStage resets only while the game window is hidden, so each reopening spawns a first
		// enemy once.
		if (gamewindow.activeSelf)
		{
			levcontr.GetComponent<levcontr>().startgame = true;
		}
		else
		{
			levcontr.GetComponent<levcontr>().startgame = false;
			levcontr.GetComponent<levcontr>().StartStage = 0;
		}
		// lose keeps reopening the restart window; the menu check after it wins, so an open menu
		// hides that window again.
		if (levcontr.GetComponent<levcontr> ().lose) {
			restartwindow.SetActive (true);
			gamewindow.SetActive (false);
		}
		if (minemenewindow.activeSelf)
		{
			Destroy (GameObject.FindWithTag ("tnt"));
			gamewindow.SetActive (false);
			restartwindow.SetActive (false);
		}
	}
}
