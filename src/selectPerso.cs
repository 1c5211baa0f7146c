/*
 * Shows the selectable character on the selection screen and records the choice in
 * Data.persoSelected for later scenes. Awake reads Data.modeJeu. In normal mode it spawns Marie
 * with the choice animation and a joy sound; in training mode it spawns a monster prefab from
 * listMonstres. changePerso switches between Paul and Marie, replacing the displayed instance and
 * updating the label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class selectPerso : MonoBehaviour {
    public GameObject perso;
    public GameObject prefabGarcon;
    public GameObject prefabFille;
    public GameObject prefabBatisseur;
    public GameObject prefabEnergetique;
    public GameObject prefabFonctionnel;
    public GameObject prefabMalbouffe;
    private List<GameObject> listMonstres;

    private int indexMonstre;
    private string persoselected;

    public GameObject text;
    private soundManager sound_manager;

    private void Awake()
    {
        // The list is built from the inspector fields in Awake, so its order decides what
        // indexMonstre picks: index 0 is prefabBatisseur and index 3 is prefabMalbouffe.
        listMonstres = new List<GameObject>() { prefabBatisseur, prefabEnergetique, prefabFonctionnel, prefabMalbouffe };

        // The sound manager is optional; each sound call checks it for null, so the scene also
        // runs without one.
        if (GameObject.Find("soundmanager") != null)
        {
            sound_manager = GameObject.Find("soundmanager").GetComponent<soundManager>();
        }
        if (Data.modeJeu == "normal")
        {
            persoselected = "Marie";
            perso = Instantiate(prefabFille, new Vector3(0.27f, 0.23f, 0), Quaternion.identity);
            perso.transform.localScale = new Vector3(0.6f, 0.6f, 1f);

            perso.GetComponent<Animator>().SetBool("choixPerso", true);
            if (sound_manager != null)
            {
                sound_manager.playJoie(persoselected);
            }

        }
        else if (Data.modeJeu == "training")
        {
            perso = Instantiate(listMonstres[indexMonstre], new Vector3(0.27f, 0.23f, 0), Quaternion.identity);
        }

        Data.persoSelected = persoselected;
    }


    // Update is called once per frame
    void Update() {}
    
    public void changePerso()
    {
        Destroy(perso);
        // Any value other than "Paul", including the initial "Marie", switches to Paul, and Paul
        // switches back to Marie.
        persoselected = persoselected == "Paul" ? "Marie" : "Paul";
        text.GetComponent<TextMesh>().text = persoselected;
        GameObject prefab = persoselected == "Paul" ? prefabGarcon : prefabFille;
        perso = Instantiate(prefab, new Vector3(0.27f, 0.23f, 0), Quaternion.identity);
        perso.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
        perso.GetComponent<Animator>().SetBool("choixPerso", true);
        Data.persoSelected = persoselected;
        if (sound_manager != null)
        {
            sound_manager.playJoie(persoselected);
        }
    }

}
