/*
 * End-screen food item without dragging. It destroys itself 5 s after Start. When setPos sets a
 * target, it glides there at about 0.09 units per fixed step, three times the minigame item's
 * speed, and stops within 0.01 of the target.
 */
using UnityEngine;

public class alimScriptEnd : MonoBehaviour {

	Vector3 targetPos;
	Vector3 posDepart;
	Vector3 startValue;
	Vector3 targetPosMove;
	public bool right;
	GameObject panierEntered;
	float focale;

	float moveTime;
	float distance;

	bool movingbool;

	public bool modeEnd;

	Main main;

	public alimentClass alimDatas;
	public GameObject prefabMiss;

	// Use this for initialization
	void Start () {
		targetPos = transform.localPosition;
		posDepart = transform.localPosition;
		startValue = transform.localPosition;
		targetPosMove = transform.localPosition;
		focale = 7.48f;

		main = GameObject.Find("fond").GetComponent<Main>();

		Destroy(this.gameObject,5f);

	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if(movingbool){
			// For example, a 4.5-unit move adds 0.02 per step and finishes in 50 steps.
			moveTime += 0.09f/distance;
			transform.position = Vector3.Lerp(startValue, targetPosMove, moveTime);
			if (Vector3.Distance(transform.position, targetPosMove)<=0.01f){
				movingbool = false;
			}
		}
	}

    public void setPos(Vector3 pos)
    {
		moveTime = 0;
		startValue = transform.localPosition;
		movingbool = true;
		targetPosMove=pos;
		distance = Vector3.Distance(startValue, targetPosMove);
    }

}
