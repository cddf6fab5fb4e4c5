using UnityEngine;

public class boomarrow : MonoBehaviour
{
    /// <summary>
    /// Lifetime in seconds.
    /// </summary>
    public float time;
    // Use this for initialization
    void Start()
    {
        // Timer counts from Start; zero destroys after the current frame.
        Destroy(gameObject, time);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
