/*
 * Score screen. It ORs the flags in Data.fourchettes with the ones saved in PlayerPrefs and shows
 * a labelled fork for each set flag in a grid. It then saves the merged flags back as "1;" or "0;"
 * per cell.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ecranScore : MonoBehaviour
{
	public GameObject prefabFourchette;


	// Use this for initialization
	private void Start()
	{
		float startX = -6.26f;
		float startY = -0.54f;
		bool hasSaved = false;
		string[] saved = new string[0];
		// With a null default, GetString returns null only when the key has never been saved.
		if (PlayerPrefs.GetString("fourchettes", null) != null)
		{
			saved = PlayerPrefs.GetString("fourchettes", null).Split(';');
			hasSaved = true;
		}
		string toSave = string.Empty;
		int cell = 0;
		for (int i = 0; i < Data.fourchettes.Count; i++)
		{
			for (int j = 0; j < Data.fourchettes[i].Count; j++)
			{
				if (hasSaved && cell < saved.Length)
				{
					// OR-ing means a fork once earned stays earned; a saved string like "1;0;0;"
					// splits into four parts, and the trailing empty part is never matched.
					Data.fourchettes[i][j] = (Data.fourchettes[i][j] || (saved[cell] == "1"));
				}
				cell++;
				if (Data.fourchettes[i][j])
				{
					toSave += "1;";
					// Columns are 1.5 apart and rows go down 1.4; for example i = 1, j = 2 lands
					// at (−3.26, −1.94).
					GameObject obj = Instantiate(prefabFourchette, new Vector3(startX + j * 1.5f, startY - i * 1.4f, 0f), Quaternion.identity);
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
					toSave += "0;";
				}
			}
		}
		PlayerPrefs.SetString("fourchettes", toSave);
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
