/*
 * Once LimitsEnabled is set, which EnemyController does on death, each frame turns on this part's
 * hinge limits and stops its motor.
 */
using UnityEngine;

public class RagdollLimbLock : MonoBehaviour {
    public float maxl = 0f;
    public float minl = 0f;
    public bool LimitsEnabled = false;
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (LimitsEnabled) {
            gameObject.transform.GetComponent<HingeJoint2D>().useLimits = true;
            gameObject.transform.GetComponent<HingeJoint2D>().useMotor = false;
        }
    }
}
