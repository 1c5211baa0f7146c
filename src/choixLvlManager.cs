using UnityEngine;

public class choixLvlManager : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Button names are 1-based, so unlock flag x drives Bouton_jouer(x+1).
		for(int x = 0; x < Data.lvlUnlocked.Count; x++) {
			GameObject.Find("Boutons").transform.Find("Bouton_jouer"+(x+1)).gameObject.SetActive(Data.lvlUnlocked[x]);
		}
	}
	// Update is called once per frame
	void Update () {}
}
