using UnityEngine;
using UnityEngine.SceneManagement;

public class boutonLvlChooser : MonoBehaviour {

	public int lvl;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// The chosen level must be stored before the scene loads so the next scene reads it.
	/// </summary>
	void OnMouseUpAsButton(){
		Data.currenrtLvl = lvl;
		SceneManager.LoadScene("choixperso" ,LoadSceneMode.Single);
	}

}
