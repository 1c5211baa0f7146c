/*
 * Drinking interaction. When the overmind is not in modeManger, a click sets the Animator's
 * "drinking" flag, starts the overmind's drinkPerso coroutine with this object's name, plays the
 * matching drink sound if a sound manager exists, and clears the flag after 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Drink : MonoBehaviour
{
	private overmind overmind;


	// Use this for initialization
	void Start () {
		overmind = GameObject.Find("overmind").GetComponent<overmind>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseUpAsButton()
	{
		if (!overmind.modeManger)
		{
			GetComponent<Animator>().SetBool("drinking",true);
			StartCoroutine(overmind.drinkPerso(this.name));
			if (Data.sound_manager != null)
			{
				Data.sound_manager.playBoisson(this.name);
			}
			StartCoroutine(stopAnim());
		}
	}
	
	IEnumerator stopAnim(){
		yield return new WaitForSeconds(0.5f);
		this.GetComponent<Animator>().SetBool("drinking",false);
	}
}
