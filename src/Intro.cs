using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
	public bool skipIntro;

	// Use this for initialization
	private void Start()
	{
		StartCoroutine(finIntro());
	}

	// Update is called once per frame
	private void Update()
	{
	}

	public IEnumerator finIntro()
	{
		// With skipIntro set, the menu loads at once instead of after the 9 second intro.
		if (!skipIntro)
		{
			yield return new WaitForSeconds(9f);
		}
		SceneManager.LoadScene("mainmenu");
	}
}
