using UnityEngine;

public class changePerso : MonoBehaviour {

	public GameObject changerPerso;

	// Use this for initialization
	void Start () {}
	// Update is called once per frame
	void Update () {}

	void OnMouseUpAsButton(){
		// Delegates the switch to the selectPerso component on the linked object.
		changerPerso.GetComponent<selectPerso>().changePerso();
	}
}
