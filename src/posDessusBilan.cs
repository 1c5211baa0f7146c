/*
 * Eases this object's local y toward a stored target on each physics step, leaving x and z
 * untouched. setPos sets that target to the current y plus an offset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class posDessusBilan : MonoBehaviour {


    private float targetPos;
	// Use this for initialization
	void Start () {
        targetPos = transform.localPosition.y;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, targetPos, transform.localPosition.z), Time.deltaTime * 1f);


    }

    public void setPos(float p)
    {
        targetPos = transform.localPosition.y + p;
    }
}
