using UnityEngine;

public class jauge : MonoBehaviour {

	float targetScale;

	// Use this for initialization
	void Start () {
		targetScale = transform.localScale.x;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Only x eases toward the target; y is kept as it is.
		transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(targetScale, transform.localScale.y, 1f),Time.deltaTime*3f);

	}

	public void setScale(float scale){
		targetScale = scale;
    }
}
