/*
 * Launches the mini-game once per day, and only when at least three foods have been eaten with one
 * of them in the drink group. Otherwise it shows a message through overmind.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class boutonMiniJeu : MonoBehaviour {
	private overmind overmind;
	public GameObject dontdisable;
	// Use this for initialization
	void Start () {
		overmind=GameObject.Find("overmind").GetComponent<overmind>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseUpAsButton(){
		if(Data.alimsEatenDay.Count>=3){
			if(!Data.minijeuDone){

				if(Data.alimsEatenDay.Find(delegate (alimentClass s) { return s.groupe == "boisson"; })!=null){
					// Every active object is deactivated and kept in Data.savedNourrir, so the
					// feeding scene stays loaded but hidden under the additive miniJeu1 scene.
					// dontdisable is turned back on afterward.
					GameObject[] objectsofscene = FindObjectsOfType<GameObject>();
					Data.savedNourrir= new List<GameObject>();
					foreach (GameObject go in objectsofscene) {
				    	if( go.active ){
				    		Data.savedNourrir.Add(go);
				    		go.SetActive(false);
				    	}
					}
					dontdisable.SetActive(true);
					Data.minijeuDone=true;
					SceneManager.LoadScene("miniJeu1" ,LoadSceneMode.Additive);
				}else{
					overmind.popInfotext("Vous n'avez pas assez bu pour lancer le mini-jeu !");
				}

			}else{
				overmind.popInfotext("Vous avez déja lancé le mini mini-jeu !");
			}

		}else{
			overmind.popInfotext("Vous n'avez pas assez mangé pour lancer le mini-jeu !");
		}
	}
}
