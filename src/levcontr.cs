/*
 * Spawns enemies into slots whose positions are in posss and whose occupancy is in arraybots,
 * through a reloadd coroutine that restarts itself after each wait. Update makes the first spawn
 * of a round when startgame is set and StartStage is 0, and that spawn starts the chain. Each
 * spawn shortens trel; below 3.5, Level rises and trel resets. Update also bounds the score, sets
 * lose at zero and stores the best count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class levcontr : MonoBehaviour {


	public GameObject[] posss = new GameObject[25];

	public int enemeshot=0;

	public int rand;
	public bool[] arraybots = new bool[25];
	public float trel = 9f;
	public float CanReload = 1f;
	public Transform EnemyPrefab;
	public int Index;
	public Text ShotsText,CountText;
	public int collich;
	public float scor = 100;
	public GameObject ScoreBar;
	public bool lose;
	public float dobltrobl;
	public int kildob;
	public AudioClip dobl,tribl;
	public float trelnach=9;
	public int Level=0;
	public float mndob;
	public GameObject MainCamera;
	public GameObject DoubleBanner, trib;
	public Text ResultText;
	public bool startgame;
	public int StartStage=0;

	/// <summary>
	/// A call while the window is closed opens it at 100; Update drains it by mndob per frame and
	/// clears kildob when it runs out. The second call within the window plays dobl, shows
	/// DoubleBanner and adds 5 to scor; the third plays tribl, swaps the banners, adds 5 and closes
	/// the window.
	/// </summary>
	public void stdestr()
	{
		if (dobltrobl <= 0f) {
			dobltrobl = 100f;
		}


		kildob++;
		if (kildob == 2) {
			AudioSource.PlayClipAtPoint (dobl, transform.position, 1f);
			DoubleBanner.SetActive (true);
			scor += 5;
		}
		if (kildob >= 3) {
			DoubleBanner.SetActive (false);
			trib.SetActive (true);
			AudioSource.PlayClipAtPoint (tribl, transform.position, 1f);
			scor += 5;
			dobltrobl = 0;
			kildob = 0;
		}
	}

	// Use this for initialization
	void Start () {
		
			
	}
	IEnumerator reloadd(float trel)
		/*в этом методе класса запускается перезарядка:
		  активация таймера перезарядки, обнуление изменяемой величены, 
		  ожидание выполнения нужного*/
	{
		CanReload = 0f;
		yield return new WaitForSeconds(trel);//ожидаем
		// Spawns only while the round is not lost and any of slots 0 to 14 is free.
		if (!lose && System.Array.IndexOf (arraybots, false, 0, 15) >= 0) {
			
			// Below 3.5 a new wave begins: delay resets to 9 minus 1.5 per level, e.g. level 2
			// gives 6, but never below 4.5, so each wave starts above 3.5.
			if (trel < 3.5f) {
				trelnach = Mathf.Max (9 - Level * 1.5f, 4.5f);
				trel = trelnach;
				Level += 1;
			}
			// Slots 0 to 14; while all are taken, the check above skips the spawn.
			do {
				rand = Random.Range (0, 15);
			} while(arraybots [rand] == true);
			arraybots [rand] = true;
			// Each spawn cuts the next wait by 0.2 to 0.4 seconds, so 9 becomes about 8.7.
			trel = trel - Random.Range(0.2f,0.4f);
			Transform st = Instantiate (EnemyPrefab, posss [rand].transform.position, transform.rotation);
			st.GetComponent<EnemyController>().pos = rand;
			collich += 1;
		}
		CanReload = 1f;


		// Checked again after the spawn cut, so the next wait never starts below 3.5; Update
		// repeats the same reset.
		if (trel < 3.5f) {
			trelnach = Mathf.Max (9 - Level * 1.5f, 4.5f);
			trel = trelnach;
			Level += 1;
		}





		StartCoroutine (reloadd (trel));//рекурсивный вызов и нова перезарядка


	}
	// Update is called once per frame
	void Update () {
		if (trel < 3.5f) {
			trelnach = Mathf.Max (9f - (Level*1.5f), 4.5f);
			trel = trelnach;
			Level++;
		}

		if (lose) {
			if(enemeshot>PlayerPrefs.GetInt ("best"))
			PlayerPrefs.SetInt ("best", enemeshot);
		}

		if (startgame) {
			if (StartStage == 0) {
				do {
					// The first spawn picks from slots 0 to 13, and StartStage++ keeps it to once
					// per round.
					rand = Random.Range (0, 14);
				} while(arraybots [rand] == true);
				arraybots [rand] = true;
				trel = trel - Random.Range (0.2f, 0.4f);
				Transform st = Instantiate (EnemyPrefab, posss [rand].transform.position, transform.rotation);
				st.GetComponent<EnemyController> ().pos = rand;
				collich += 1;
				CanReload = 1f;
				StartCoroutine (reloadd (trel));
				StartStage++;
			}
		}
		if (dobltrobl <= 0f) {
			kildob = 0;
		}

		if (kildob >= 4) {
			kildob = 0;
		}
		if (dobltrobl > 0f) {
			dobltrobl -= mndob;
		}
		// Score stays within 0 to 100 and sets the bar's x scale; reaching 0 ends the round.
		if (scor <= 0f) {
			scor = 0f;
			lose = true;
		}
		if (scor > 100) {
			scor = 100f;
		}
		ScoreBar.GetComponent<RectTransform> ().localScale = new Vector3 (scor, 1, 1);
		ResultText.text = enemeshot.ToString ();
		ShotsText.text = enemeshot.ToString ();
		CountText.text = collich.ToString ();	

	}
}
