/*
 * Moves a pupil toward the cursor. Each step it eases toward a target, and the target is moved
 * 0.4% of the distance toward the cursor, measured relative to the grandparent. An axis freezes
 * once the target drifts too far from its start position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class eyeScript : MonoBehaviour
{
	public bool followCursor;
	private Vector3 targetPos;
	private Vector3 initialPos;


	// Use this for initialization
	void Start ()
	{
		followCursor=true;
		targetPos = transform.localPosition;
		initialPos=targetPos;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		transform.localPosition = Vector3.Lerp(transform.localPosition,targetPos,40f*Time.deltaTime);
		if(followCursor){
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));

			mousePos.x -= transform.parent.parent.position.x;
			mousePos.y -= transform.parent.parent.position.y;

			targetPos = Vector3.MoveTowards(transform.localPosition,mousePos,0.004f*Vector3.Distance(mousePos,transform.localPosition));

			float dist_x = Mathf.Abs(targetPos.x-initialPos.x);
			float dist_y = Mathf.Abs(targetPos.y-initialPos.y);

			// x freezes beyond 0.15 from rest; y freezes beyond 0.04; both freeze once y exceeds
			// 0.03 while x exceeds 0.1.
			if(dist_x>0.15 || (dist_y>0.03 && dist_x>0.1))
				targetPos.x = transform.localPosition.x;
			if(dist_y>0.04 || (dist_y>0.03 && dist_x>0.1))
				targetPos.y = transform.localPosition.y;

		}
	}
}
