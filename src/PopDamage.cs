/*
 * Subtracts pophp from the parent enemy's Health once each time popad is set while active is true.
 */
using UnityEngine;

public class PopDamage : MonoBehaviour {
    public bool popad = false;
    public bool active = false;
    public int pophp;


    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if ( (active) && (popad) ){

            gameObject.transform.parent.GetComponent<EnemyController>().Health -= pophp;
            popad = false;
        }
    }
}
