using UnityEngine;

public class frigoScroll : MonoBehaviour {

	Vector3 targetPos;

	public float speed;

	bool cliqued;

	Vector3 refPos;
	Vector3 mousePos;

	Transform fondFrigo;
	public GameObject scrollButton;



	// Use this for initialization
	void Awake () {
		targetPos = transform.localPosition;
		speed=40f;
		fondFrigo = transform.Find("fondFrigo");
    }
	
	// Update is called once per frame
	void FixedUpdate () {
		
    }

	public void setY(float pos){
		targetPos = new Vector3(fondFrigo.localPosition.x, pos,0f);
	}

	void OnMouseDrag(){
		scroll();
	}

	void OnMouseDown(){
		scroll();
	}

	void scroll(){
		float yInitMouse = Input.mousePosition.y;

		Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,yInitMouse,10));
		Debug.Log("mousePos = "+mousePos);
		// Cursor clamped to the scrollbar's range from -2.3 to 2.6.
		if(mousePos.y>2.6f)
			mousePos.y = 2.6f;
		if(mousePos.y<-2.3f)
			mousePos.y = -2.3f;

		scrollButton.transform.position = new Vector3(scrollButton.transform.position.x,mousePos.y,0f);

		// Gives 0 at the top and 1 at the bottom.
		float per_scroll = (2.6f - mousePos.y)/(2.6f-(-2.3f));

		// Spans 13.5 units, rising from -12 at the top to 1.5 at the bottom.
		float y_fondFrigo = -12f+per_scroll*(-0.5f-(-14f));
		fondFrigo.localPosition = new Vector3(fondFrigo.localPosition.x,y_fondFrigo,0f);

	}


}
