using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class machine : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(finMachine());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public IEnumerator finMachine(){
		// Goes to the balance screen after a fixed 10 seconds.
		yield return new WaitForSeconds(10f);
		SceneManager.LoadScene("EcranBilanJauges");
	}
}
