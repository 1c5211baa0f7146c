/*
 * Reactivates every object saved in Data.savedNourrir, then calls repop on the overmind found in
 * Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class dontdisable : MonoBehaviour
{
	private overmind om;

	// Use this for initialization
	private void Start()
	{
		om = GameObject.Find("overmind").GetComponent<overmind>();
	}

	private void Update()
	{
	}

	public void repop()
	{
		foreach (GameObject item in Data.savedNourrir)
		{
			item.SetActive(true);
		}
		om.repop();
	}
}
