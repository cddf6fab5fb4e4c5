/*
 * Runs one enemy figure: it picks random cosmetic and drop options at start, drains the shared
 * score while alive, and handles its death once. Death begins when Health reaches zero; PopDamage
 * and FallDamage lower Health from child parts. The first dead frame awards points, checks for a
 * headshot, notifies the object named levcontroll and starts a delayed coroutine that frees the
 * enemy's slot, may spawn drops and destroys it. Every dead frame also keeps the ragdoll limbs
 * limited.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;




public class EnemyController : MonoBehaviour {
    public int Health = 6;
    public float trel = 5;
    public float IsReady = 1; 
    public bool dest;
    public int pos;
    public int randsh; 
    public int rands; 
    public float cooloch;
    public Transform headsot;
    public AudioClip heads;
    public int randapl;
    public int randaplmx;

    public Transform ParticlePrefab;
    public int randpar;
    public int randpar2;
    public Transform BonusPrefab;
    public int randbn1;
    public int randbn12;

    void Start() {
        // Integer Range excludes its upper bound, so a randpar2 of 4 gives 0 to 3 and a
        // one-in-four chance of 1; a randpar2 of 0 or 1 never gives 1.
        randpar = UnityEngine.Random.Range(0, randpar2);
        randbn1 = UnityEngine.Random.Range(0, randbn12);

        randapl = UnityEngine.Random.Range(0, randaplmx);
        if (randapl == 1) {
            transform.GetChild(14).gameObject.SetActive(true);
        }
        // Both rolls give 1 to 3, so children 12 and 13 each show with a two-in-three chance.
        rands = UnityEngine.Random.Range(1, 4);
        randsh = UnityEngine.Random.Range(1, 4);

        if (rands == 1) {

        }
        else {
            gameObject.transform.GetChild(12).gameObject.SetActive(true);
        }
        if(randsh == 1) {

        }
        else {
            gameObject.transform.GetChild(13).gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Adds 10 points at once, then waits trel seconds before releasing slot pos; IsReady stays 0
    /// during the wait.
    /// </summary>
    IEnumerator reload(float trel) {
        IsReady = 0;
        GameObject.Find("levcontroll").GetComponent<levcontr>().scor += 10;
        yield return new WaitForSeconds(trel);
        GameObject.Find("levcontroll").transform.GetComponent<levcontr>().collich--;
        GameObject.Find("levcontroll").transform.GetComponent<levcontr>().arraybots[pos] = false;
        if (randpar == 1) {
            Instantiate(ParticlePrefab, new Vector3(UnityEngine.Random.Range(4, 21), 16, 0), new Quaternion(0, 0, 0, 0));
            randpar = -5;
        }
        if (randbn1 == 1) {
            Instantiate(BonusPrefab, new Vector3(UnityEngine.Random.Range(4, 21), 16, 0), new Quaternion(0,0, 0, 0));
            randbn1 = -5;
        }
        Destroy(gameObject);
        // Destroy is deferred to the end of the frame, so this line still runs.
        IsReady = 1;
    }
    /// <summary>
    /// Removes the enemy without reload's score, slot or drop steps.
    /// </summary>
    public void destr() {
        Destroy(gameObject);
    }
    void Update() {

        if (!dest) {
            // Drains cooloch points per second while alive; deltaTime ties the rate to time, not
            // frames.
            GameObject.Find("levcontroll").GetComponent<levcontr>().scor = GameObject.Find("levcontroll").GetComponent<levcontr>().scor - cooloch * Time.deltaTime;
        }
    
        if (Health <= 0)
        {
            if (!dest)
            {
                // dest is set below, so this block runs only on the first frame with Health at or
                // below zero.
                StartCoroutine(reload(trel));
                // Any child under child 7 counts as a headshot: 5 bonus points unless lose is set,
                // plus a sound and an effect.
                if(gameObject.transform.GetChild(7).childCount >= 1){
                    if (!GameObject.Find("levcontroll").GetComponent<levcontr>().lose){
                        GameObject.Find("levcontroll").GetComponent<levcontr>().scor += 5;
                    }
                    
                    AudioSource.PlayClipAtPoint(heads, transform.position);
                    Instantiate(headsot, transform.GetChild(7).position, transform.rotation);
                    
                }
                
                GameObject.Find("levcontroll").transform.GetComponent<levcontr>().stdestr();
                GameObject.Find("levcontroll").GetComponent<levcontr>().enemeshot += 1;
                dest = true;
                
            }
            // Runs every frame after death, hiding child 11 and turning on joint limits for
            // children 0 to 10.
            transform.GetChild(11).gameObject.SetActive(false);
            transform.GetChild(0).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(1).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(2).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(3).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(4).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(5).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(6).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(7).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(8).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(9).GetComponent<RagdollLimbLock>().LimitsEnabled = true;
            transform.GetChild(10).GetComponent<RagdollLimbLock>().LimitsEnabled = true;

        }
    }
}
