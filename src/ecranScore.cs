using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ecranScore : MonoBehaviour
{
	public GameObject prefabFourchette;


	// Use this for initialization
	private void Start()
	{
		float num = -6.26f;
		float num2 = -0.54f;
		bool flag = false;
		string[] array = new string[0];
		// A null default means a missing key skips the merge entirely.
		if (PlayerPrefs.GetString("fourchettes", null) != null)
		{
			string @string = PlayerPrefs.GetString("fourchettes", null);
			array = @string.Split(';');
			flag = true;
		}
		string text = string.Empty;
		int num3 = 0;
		for (int i = 0; i < Data.fourchettes.Count; i++)
		{
			for (int j = 0; j < Data.fourchettes[i].Count; j++)
			{
				if (flag && num3 < array.Length)
				{
					// Earned awards are OR-ed with the saved ones, so a saved award is never lost.
					Data.fourchettes[i][j] = (Data.fourchettes[i][j] || (array[num3] == "1"));
				}
				num3++;
				if (Data.fourchettes[i][j])
				{
					text += "1;";
					// Grid origin at (-6.26, -0.54): columns 1.5 apart per award, rows 1.4 lower
					// per level.
					GameObject obj = UnityEngine.Object.Instantiate(prefabFourchette, new Vector3(num + (float)j * 1.5f, num2 - (float)i * 1.4f, 0f), Quaternion.identity);
					switch (j)
					{
					case 0:
						obj.transform.Find("texte").GetComponent<TextMesh>().text = "Humeur";
						break;
					case 1:
						obj.transform.Find("texte").GetComponent<TextMesh>().text = "Quantité";
						break;
					case 2:
						obj.transform.Find("texte").GetComponent<TextMesh>().text = "Équilibre";
						break;
					}
					obj.transform.localScale = new Vector3(0.15f, 0.15f, 1f);
				}
				else
				{
					text += "0;";
				}
			}
		}
		// Writes back the merged state, one "0;" or "1;" per cell.
		PlayerPrefs.SetString("fourchettes", text);
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
