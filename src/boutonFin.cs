using UnityEngine;

public class boutonFin : MonoBehaviour {
	private overmind overmind;

	// Use this for initialization
	void Start () {
		overmind=GameObject.Find("overmind").GetComponent<overmind>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Ends the day and moves on through overmind.
	/// </summary>
	void OnMouseUpAsButton(){
		overmind.nextLvl();
	}
}
