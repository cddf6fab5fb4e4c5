using UnityEngine;

/// <summary>
/// On-screen stick: while the pointer is held, the pull from the stick to the pointer gives its
/// angle ZZZ in degrees and its length ddist, and qwe is 1; released, qwe is 0 and both keep their
/// last values.
/// </summary>
public class joy : MonoBehaviour {
	public float ZZZ;
	public float ddist;
	public int qwe;

	void Update () {
		if (Input.GetMouseButton (0)) {
			Vector3 pull = Input.mousePosition - transform.position;
			ZZZ = Mathf.Atan2 (pull.y, pull.x) * Mathf.Rad2Deg;
			ddist = pull.magnitude;
			qwe = 1;
		} else {
			qwe = 0;
		}
	}
}
