using UnityEngine;

public class FallDamage : MonoBehaviour {
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Below y = -10 the parent loses 10 Health every frame, so at the default 6 it dies within
        // one frame.
        if (transform.position.y < -10f)
        {
            gameObject.transform.parent.GetComponent<EnemyController>().Health -= 10;
        }
    }
}
