/*
 * Keeps an enemy's head or limb colliders off until this part holds enough child objects, then
 * turns them on and lets the part detach.
 */
using UnityEngine;

public class targett : MonoBehaviour {
    public GameObject PartOne;
    public GameObject PartTwo;
    public GameObject head;
    public int collpop = 3;
    public bool IsLimbPart = false;

    void Start() {
        if (IsLimbPart) {
            // Limb parts control the polygon colliders of siblings 0 and 9; other parts control
            // the head's circle collider at sibling 7.
            PartTwo = gameObject.transform.parent.GetChild(9).gameObject;
            PartOne = gameObject.transform.parent.GetChild(0).gameObject;
            PartOne.GetComponent<PolygonCollider2D>().enabled = false;
            PartTwo.GetComponent<PolygonCollider2D>().enabled = false;


        }
        if(IsLimbPart == false) {
            head = gameObject.transform.parent.GetChild(7).gameObject;
            head.GetComponent<CircleCollider2D>().enabled = false;
        }
            
    }

    // Update is called once per frame
    void Update() {
        // With the default collpop of 3, the third child re-enables those colliders and disables
        // this part's hinge joint.
        if(gameObject.transform.childCount >= collpop) {
            if (IsLimbPart) {
                PartOne.GetComponent<PolygonCollider2D>().enabled = true;
                PartTwo.GetComponent<PolygonCollider2D>().enabled = true;
            }
            if (IsLimbPart == false) {
                head.GetComponent<CircleCollider2D>().enabled = true;
            }
            gameObject.GetComponent<HingeJoint2D>().enabled = false;
        }
    }
}
