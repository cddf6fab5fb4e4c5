/*
 * Aims a cannon from a joystick object on each physics step, turns the joystick's drag distance
 * into shot power, drives a power bar and two indicators, and fires once tapogon has set tapog.
 * Firing needs CanFire at 1, which reload clears and restores after trel seconds. While trarr is
 * above zero a shot is a three-bullet volley, otherwise it is one bullet, and while colbn1 is
 * above zero each bullet fired gets ksil 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cannon : MonoBehaviour {
public Transform ArmTransform;

public float CanFire = 1f;


public float Power;
public float silmax;
public float silmin;
public float silplus;
public bool tapog = false;
public Transform bullet;
public int tapstadia = 0;
public bool storonagrad = true;
public bool storonasil = true;
public float grad;
public float mingr;
public float maxgr;
public float gradplus;
public GameObject bar;
public GameObject PowerIndicatorA;
	public GameObject PowerIndicatorB;
public GameObject Base;
public GameObject stick;
	public float rot;
public Transform joyst;
public int trarr;
public float trel = 1f;
	public GameObject minemene;
	public float DisplayPower;
	public GameObject str;
	/// <summary>
	/// Number of shots left whose bullets get ksil 2; each such shot or volley uses one.
	/// </summary>
	public int colbn1=0;
	// Use this for initialization
	void Start () {
		// Starts the cannon in reload, so the first shot waits trel seconds.
		StartCoroutine (reload (trel));
	}
	IEnumerator reload(float trel)
		/*в этом методе класса запускается перезарядка:
		  активация таймера перезарядки, обнуление изменяемой величены, 
		  ожидание выполнения нужного*/
	{
		Power = 0f;
		CanFire = 0f;
		yield return new WaitForSeconds(trel);//ожидаем
		CanFire = 1f;
		tapstadia = 0;
	}


	public void tapogon() 
	{
		tapog = true;

	}


	void FixedUpdate () {
		// Aim follows the joystick's ZZZ angle plus 90, and the checks below snap z: ZZZ 20 gives
		// 110, snapped to 0, and ZZZ 60 gives 150, snapped to 230, so only 0 or 230 to 360 remain.
		transform.rotation = Quaternion.Euler (joyst.rotation.eulerAngles.x, joyst.rotation.eulerAngles.y,joyst.GetComponent<joy>().ZZZ+90);
		if (transform.rotation.eulerAngles.z > 0f)
		{
			if (transform.rotation.eulerAngles.z <= 115) {
				transform.rotation = Quaternion.Euler (joyst.rotation.eulerAngles.x, joyst.rotation.eulerAngles.y,0);
			}

		}
		if (transform.rotation.eulerAngles.z > 115)
		{
			if (transform.rotation.eulerAngles.z < 230) {
				transform.rotation = Quaternion.Euler (joyst.rotation.eulerAngles.x, joyst.rotation.eulerAngles.y,230);
			}

		}
		// This is the raw drag distance, and the bar and indicator A use it before the clamp
		// below.
		Power = joyst.GetComponent<joy> ().ddist;
		bar.transform.localScale = new Vector3 (0.19f, Power, 1);
		if (joyst.GetComponent<joy> ().qwe > 0) {
			DisplayPower = joyst.GetComponent<joy> ().ddist;
			if (CanFire == 1f) {
				str.SetActive (true);
			}
		} else {
			str.SetActive (false);
			DisplayPower = 0;
		}

			// Each indicator keeps the other's x and z and drops 1.4 units per unit of power, so
			// power 2 puts it at y 2.2.
			PowerIndicatorB.transform.localPosition = new Vector3(PowerIndicatorA.transform.localPosition.x,5-DisplayPower*1.4f,PowerIndicatorA.transform.localPosition.z);
			PowerIndicatorA.transform.localPosition = new Vector3(PowerIndicatorB.transform.localPosition.x,5-Power*1.4f,PowerIndicatorB.transform.localPosition.z);

		

		// The clamp comes before firing, so a shot in this step uses the bounded power; storonasil
		// records which bound was hit.
		if (Power < silmin) {
			Power = silmin;
		
			storonasil = true;
		}
		if (Power > silmax) {
			Power = silmax;
			storonasil = false;
		}



		// A shot needs tapog, and either the level not lost or the menu object active.
		if (tapog == true && !GameObject.Find ("levcontroll").GetComponent<levcontr> ().lose || tapog == true && minemene.activeSelf == true) {
			if (CanFire == 1f) {
				if (trarr > 0) {
					
					CanFire = 0f;
					if (colbn1 <= 0) {
						// Bullets spawn at the bsp child: one straight, two pushed sideways by 45
						// per unit of power, so with power 2 each gets 866 forward and the side
						// ones 90 sideways.
						Transform bd = Instantiate (bullet, transform.FindChild ("bsp").position, transform.rotation);
						bd.GetComponent<Rigidbody2D> ().AddForce (transform.up * Power * 433f);

						Transform be = Instantiate (bullet, transform.FindChild ("bsp").position, transform.rotation);
						be.GetComponent<Rigidbody2D> ().AddForce (transform.up * Power * 433f);
						be.GetComponent<Rigidbody2D> ().AddForce (transform.right * 45f* Power);
						Transform bf = Instantiate (bullet, transform.FindChild ("bsp").position, transform.rotation);
						bf.GetComponent<Rigidbody2D> ().AddForce (transform.up * Power * 433f);
						bf.GetComponent<Rigidbody2D> ().AddForce (transform.right * -45f* Power);

						StartCoroutine (reload (trel));
						trarr -= 1;
					}

					if (colbn1 > 0) {

						Transform bd= Instantiate (bullet, transform.FindChild ("bsp").position, transform.rotation);
						bd.GetComponent<Rigidbody2D> ().AddForce (transform.up * Power * 433f);
						bd.GetChild(0).GetComponent<arowvt>().ksil = 2f;
						Transform be= Instantiate (bullet, transform.FindChild ("bsp").position, transform.rotation);
						be.GetComponent<Rigidbody2D> ().AddForce (transform.up * Power * 433f);
						be.GetComponent<Rigidbody2D> ().AddForce (transform.right * 45f* Power);
						be.GetChild(0).GetComponent<arowvt>().ksil = 2f;
						Transform bf = Instantiate (bullet, transform.FindChild ("bsp").position, transform.rotation);
						bf.GetComponent<Rigidbody2D> ().AddForce (transform.up * Power * 433f);
						bf.GetComponent<Rigidbody2D> ().AddForce (transform.right * -45f* Power);
						bf.GetChild(0).GetComponent<arowvt>().ksil = 2f;
						StartCoroutine (reload (trel));
						trarr -= 1;
						colbn1 -= 1;
					}

				} else {


					if (colbn1 <= 0) {
						Transform bd = Instantiate (bullet, transform.FindChild ("bsp").position, transform.rotation);
						bd.GetComponent<Rigidbody2D> ().AddForce (transform.up * Power * 433f);
						// StartCoroutine runs reload up to its first yield at once, so CanFire
						// drops to 0 within this step.
						StartCoroutine (reload (trel));

					}

					if (colbn1 > 0) {
						Transform bd= Instantiate (bullet, transform.FindChild ("bsp").position, transform.rotation);
						bd.GetComponent<Rigidbody2D> ().AddForce (transform.up * Power * 433f);
						bd.GetChild (0).GetComponent<arowvt> ().ksil = 2f;
						colbn1 -= 1;
						StartCoroutine (reload (trel));

					}

				}
			}
		}
	}
}
