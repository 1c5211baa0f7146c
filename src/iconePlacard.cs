using UnityEngine;

public class iconePlacard : MonoBehaviour {

	private overmind overmind;

	// Use this for initialization
	void Start () {
		overmind = GameObject.Find("overmind").GetComponent<overmind>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseUpAsButton(){
		// Toggles the cupboard open or shut depending on the overmind's current state.
		if(overmind.modePlacard){
            overmind.closePlacard();
			}
		else
			overmind.openPlacard();
	}
}
