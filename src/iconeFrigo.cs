using UnityEngine;

public class iconeFrigo : MonoBehaviour {

	private overmind overmind;

	// Use this for initialization
	void Start () {
		overmind = GameObject.Find("overmind").GetComponent<overmind>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseUpAsButton(){
		// Toggles the fridge open or shut depending on the overmind's current state.
		if(overmind.modeFrigo)
			overmind.closeFrigo();
		else
			overmind.openFrigo();
	}
}
