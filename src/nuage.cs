/*
 * Scrolls the cloud left by speed each physics step, and past the left bound wraps it to the right
 * edge at a random height.
 */
using UnityEngine;

public class nuage : MonoBehaviour {

    public float speed;

    void Start()
    {
        speed = 0.005f;  
    }

	void FixedUpdate () {
        transform.localPosition = new Vector3(transform.localPosition.x - speed, transform.localPosition.y, 0);
        //-3.39, animation de deplacement des nuages
        if (transform.localPosition.x <= -3.39f)
            transform.localPosition = new Vector3(3.56f, Random.Range(-0.16f, 1.05f), 0);
	}
}
