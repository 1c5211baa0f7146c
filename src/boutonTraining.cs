using UnityEngine;
using UnityEngine.SceneManagement;

public class boutonTraining : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// Training skips the instructions and opens the feeding scene directly.
	/// </summary>
	void OnMouseUpAsButton(){
		Data.modeJeu="training";
		SceneManager.LoadScene("nourrir2" ,LoadSceneMode.Single);
	}
}
