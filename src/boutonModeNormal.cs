using UnityEngine;
using UnityEngine.SceneManagement;

public class boutonModeNormal : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// The mode must be set before loading, since later scenes read Data.modeJeu.
	/// </summary>
	void OnMouseUpAsButton(){
		Data.modeJeu="normal";
		SceneManager.LoadScene("consignes" ,LoadSceneMode.Single);
	}
}
