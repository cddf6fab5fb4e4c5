/*
 * Moves a sprite back and forth along one axis, reversing every trel seconds and flipping the
 * sprite to face its travel direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class targetdv : MonoBehaviour {
    public float trel;
    public int Direction = -1;
    public float plus;
    public bool Horizontal;
    /// <summary>
    /// Flips before waiting, so the starting -1 becomes 1 at Start and the first leg runs up or
    /// right; each run starts the next, so this repeats for the object's life.
    /// </summary>
    IEnumerator reload(float trel) {
        Direction *= -1;
        yield return new WaitForSeconds(trel);
        StartCoroutine(reload(trel));
    }


    // Use this for initialization
    void Start () {
        StartCoroutine(reload(trel));
    }

    // Update is called once per frame
    void Update () {
        if (Direction == 1 )
            {
            transform.GetComponent<SpriteRenderer>().flipX = false;
        }
        if (Direction == -1)
        {
            transform.GetComponent<SpriteRenderer>().flipX = true;
        }
        // Moves plus units per frame; only a Direction of 1 or -1 moves or flips the sprite.
        if (!Horizontal)
        {
            if (Direction == 1)
            {
                transform.position = new Vector2(transform.position.x, transform.position.y + plus);
            }
            if (Direction == -1)
            {
                transform.position = new Vector2(transform.position.x, transform.position.y - plus);
            }
        }
        if (Horizontal)
        {
            if (Direction == 1)
            {
                transform.position = new Vector2(transform.position.x + plus, transform.position.y);
            }
            if (Direction == -1)
            {
                transform.position = new Vector2(transform.position.x - plus, transform.position.y);
            }
        }
    }
}
