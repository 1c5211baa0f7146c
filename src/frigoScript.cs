using UnityEngine;

public class frigoScript : MonoBehaviour {

	Vector3 targetPos;
	Vector3 posDepart;

	public bool modeOpen;

	// Use this for initialization
	void Start () {
		modeOpen = false;
		targetPos = transform.position;
    }
	
	// Update is called once per frame
	void FixedUpdate () {
		transform.localPosition = Vector3.Lerp(transform.localPosition,targetPos,12f*Time.deltaTime);
	}

	public void setPosition(float x, float y, float z){
		// When open, the target sits 6 units right of the requested x.
		targetPos.x=x+ (modeOpen ? 6f : 0f);
		targetPos.y=y;
		// Note that Start takes targetPos from world position but FixedUpdate lerps localPosition.
		targetPos.z=z;
	}
}
