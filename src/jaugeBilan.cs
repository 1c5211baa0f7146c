using UnityEngine;

public class jaugeBilan : MonoBehaviour {

	float targetScale;

	// Use this for initialization
	void Start () {
		targetScale = transform.localScale.y;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Only y eases toward the target, three times slower than jauge.
		transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(transform.localScale.x,targetScale,1f),Time.deltaTime*1f);
	}

	public void setScale(float scale){
		targetScale = scale;
    }
}
