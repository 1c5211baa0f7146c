using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs one round of the basket game: spawns foods from both sides, scores each drop, ends after 60
/// seconds or 3 errors, then replays the good foods and moves the wrong ones to their right basket.
/// </summary>
public class Main : MonoBehaviour {

    //panniers pour les differents group
    public GameObject dontdisable;
	public GameObject panier1;
	public GameObject panier2;
	public GameObject panier3;

    public GameObject camera;

	//liste des differents paniers disponibles
	private List<GameObject> PanierTab;
	//liste des differents group disponibles
	private List<string> groups;

	//les aliments qui arrive de la droite
	public GameObject prefabAliment;
	//les aliments qui arrive de la gauche
	public GameObject prefabAlimentRight;
    //Massque pour faire disparaitre les alimetns trop longtemps ignoré
    public GameObject prefabOverLay;
    public GameObject overlay;
	//Pour la restitution en fin de jeu
	public GameObject prefabAlimentEnd;
    //fond vert pour bonne repose
    public GameObject prefabOK;
    //fond rouge pour mauvaise reponse
    public GameObject prefabFail;

    //Perso du mini jeu
    private GameObject perso;
    public GameObject prefabMarie;
    public GameObject prefabPaul;


    private int errors;
    private bool popingBool;
    private bool endDone;
    bool[] finish = new bool[3];


	// Use this for initialization
	void Start () {
        //on recupere les aliment dans le json 
        AlimParser alimParser = new AlimParser ();



        /*
         * initialisation des objets et au super perso a mettre
         */

        //reference a la croix pour la gardé visible mm ingame en mode debug
        dontdisable = GameObject.Find("dontdisable");

        //chargement du perso du mini jeu
        if (Data.persoSelected == "Marie") {
            perso = Instantiate(prefabMarie);
        } else {
            perso = Instantiate(prefabPaul);
        }

        //On lance la musique
        if (Data.sound_manager != null) {
            Data.sound_manager.playMusic(0);
        }

        //init des valeur 
        errors = 0;
        popingBool = true;
        endDone = false;

        //pour bar de progession
        Data.nb_miss = 0;


        // Order matters: index i here must match groups[i] and the by-panier lists in Data, since
        // isGood and launchErrors use the same index for all three.
        PanierTab = new List<GameObject>(){panier1, panier2, panier3};

        //On recupere les aliment dans la Database
        alimParser.Parse ();

        //On recupere la liste des groupes liéé a des aliments
		groups = new List<string> ();
		// Every group in Data.allGroups is copied, but only the first three get a basket after the
		// shuffle; foods are drawn only from those three.
		for (int i = 0; i < Data.allGroups.Length; i++) {
			groups.Add (Data.allGroups [i]);
		}

        //On melange l"ordre des groupe pour les panniers
        //To avoid the games by memoer of position 
		shuffle (groups);

        //On met les couleur correspondant au groupe sur les paniers
		panier1.transform.Find ("couleur").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("minijeu/"+groups [0]);
		panier2.transform.Find ("couleur").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("minijeu/"+groups [1]);
		panier3.transform.Find ("couleur").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("minijeu/"+groups [2]);

        //On met afficher a l'utilisateur la colorie correspondant au groups
        panier1.transform.Find ("group").GetComponent<TextMesh> ().text = groups [0];
		panier2.transform.Find ("group").GetComponent<TextMesh> ().text = groups [1];
		panier3.transform.Find ("group").GetComponent<TextMesh> ().text = groups [2];


        // on lance les différentes coroutines necessaire au fonctionnement
        StartCoroutine (poping());
        StartCoroutine (poping2());
        StartCoroutine(stopPoping());

    }


    void FixedUpdate()
    {
        // Set only once all three popEndFruits coroutines finish; they are reset first so
        // launchErrors starts a single time and not on each physics step.
        if (finish[0] && finish[1] && finish[2])
        {
            finish[0] = false;
            finish[1] = false;
            finish[2] = false;
            StartCoroutine(launchErrors());
        }

    }


    private IEnumerator stopPoping()
    {
        yield return new WaitForSeconds(60);

        // endDone stops a second end if three errors already ended the game before the minute ran
        // out.
        if(!endDone)
            StartCoroutine (endOfGame());
    }

	private IEnumerator poping(){
		// Both spawners stop by clearing popingBool; the check after the wait keeps a food from
		// appearing during the end sequence.
		while (popingBool) {
            //entre 2 et 4 seconde
			yield return new WaitForSeconds (Random.Range( 2,4));

			if (popingBool) {

				// The instance is created before the group is picked, so an empty food list for
				// that group throws with the object already in the scene.
				GameObject a = Instantiate (prefabAliment);

				//choix du group de l'aliment 
                //sert a proposer regulièrement un elemnt de chacun des panier disponible
				int rand = Random.Range (0, 3);

				//On va chercher tout les aliments qui sont du group particulié
				List<alimentClass> s = (groups[rand] != "boisson")? Data.allAliments.FindAll (sp => sp.groupe == groups [rand]) : Data.allBoissons.FindAll (sp => sp.groupe == groups [rand]);

				//On selectionne un elmenet au hasart pour le moment
				alimentClass myAlim = s [Random.Range (0, s.Count)];

                // On récupère le bon sprite dans le dossier ressource en fonction du nom de l'aliment
				string str = "aliments/" + myAlim.name + "1";


				//On a mis le jsonDatas de l'element composé dans notre elment sur scène 
				//Nous permet de garder les références sur l'aliments directement sur l'élements.
				//On peut le recuperé à tout moment via getComponent qui retourne la classe.
				a.GetComponent<alimScript> ().alimDatas = myAlim;


				a.GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> (str);

			}
		}
	}

	private IEnumerator poping2(){
		while (popingBool) {
			yield return new WaitForSeconds (Random.Range( 2 ,4));

			if (popingBool) {

				GameObject a = Instantiate (prefabAlimentRight );

				// Random.Range with ints excludes the max, so rand is 0, 1 or 2, one per basket.
				int rand = Random.Range (0, 3);


                //On va cherher les different aliment cosrrespondant au group sur lequel on a tiré au sort
				List<alimentClass> s = (groups[rand] != "boisson")? Data.allAliments.FindAll (sp => sp.groupe == groups [rand]) : Data.allBoissons.FindAll (sp => sp.groupe == groups [rand]);



                //on tire au sort un aliment dans liste d'aliments pré-selections
                alimentClass myAlim = s [Random.Range (0, s.Count)];

				// Sprite path is the food name plus "1", e.g. "aliments/pomme1"; a missing sprite
				// leaves the renderer empty.
				string str = "aliments/" + myAlim.name + "1";

				a.GetComponent<alimScript> ().alimDatas = myAlim;
				a.GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> (str);

			}
		}
	}

    //Lorsqu'il n'y a plus de temps pour jouer ou trop d'erreurs
    private IEnumerator endOfGame()
    {
        Debug.Log("endOfGame");
        // Set before the first yield so a timer end and a third error cannot both run the end
        // sequence.
        endDone = true;
        popingBool = false;
        //Permet de rendre invisible les alimetns sortant de l'ecran
        overlay = Instantiate(prefabOverLay);
        //on supprime les aliment encore sur le terrain
        GameObject[] gos = GameObject.FindGameObjectsWithTag("alimentMiniJeu");

        foreach (GameObject go in gos)
        {
            Destroy(go);
        }

        // The character is destroyed here, so isGood must not be reached after the end or perso
        // will be missing.
        Destroy(perso);

        yield return new WaitForSeconds(1);

        // on met un score en fonction de ce qui a ete bien posé
        //on place les aliments au bon endroit dans les paniers
        StartCoroutine(popEndFruits(Data.miniGame_GoodAmimsByPanier[0], panier1, 0));
        StartCoroutine(popEndFruits(Data.miniGame_GoodAmimsByPanier[1], panier2, 1));
        StartCoroutine(popEndFruits(Data.miniGame_GoodAmimsByPanier[2], panier3, 2));



    }

    private IEnumerator popEndFruits(List<alimentClass> list, GameObject panier, int nb)
    {
        // Score is the count of good drops in this basket, shown before the foods rise one by one.
        panier.transform.Find("score").GetComponent<TextMesh>().text = list.Count + string.Empty;
        for (int i = 0; i < list.Count; i++)
        {

            //Aliment prefab a pop + couleur des panier

            alimentClass alim = list [i]; 
            GameObject a = Instantiate(prefabAlimentEnd, new Vector3(panier.transform.position.x, panier.transform.position.y, 0), Quaternion.identity);
            string str = "aliments/" + alim.name + "1";


            a.GetComponent<alimScriptEnd>().alimDatas = alim;
            a.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(str);

            // on les monte un peu un place
            yield return new WaitForSeconds(0.1f);
            // Each good food rises 8 units, one about every 0.7 seconds; an empty list marks the
            // basket finished at once.
            a.GetComponent<alimScriptEnd>().setPos(new Vector3(a.transform.position.x, a.transform.position.y + 8, 0));
            yield return new WaitForSeconds(0.6f);
        }
        // nb must match the basket index 0 to 2 so FixedUpdate sees all three flags.
        finish[nb] = true;

    }

    private IEnumerator launchErrors()
    {

        Debug.Log("LAUNCH ERROR CORRECTION");

        yield return new WaitForSeconds(1);
        for (int pan = 0; pan < PanierTab.Count; pan++)
        {
            for (int i = 0; i < Data.miniGame_BadAmimsByPanier[pan].Count; i++)
            {
                alimentClass alim = Data.miniGame_BadAmimsByPanier[pan][i];
                GameObject a = Instantiate(prefabAlimentEnd, new Vector3(PanierTab[pan].transform.position.x, PanierTab[pan].transform.position.y, 0), Quaternion.identity);
                string str = "aliments/" + alim.name + "1";

                a.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(str);
                yield return new WaitForSeconds(0.1f);
                // Wrong foods rise only 4 units, below the good ones, before moving to the basket
                // of their real group.
                a.GetComponent<alimScriptEnd>().setPos(new Vector3(a.transform.position.x, a.transform.position.y + 4, 0));


                yield return new WaitForSeconds(1);

                //On met systematiquement l'aliments sur le bon panier 
                //une fois que le joueurs a compris l'erreur
                if (groups.IndexOf(alim.groupe) < PanierTab.Count)
                {
                    GameObject PanierCorrecte = PanierTab[groups.IndexOf(alim.groupe)];
                    a.GetComponent<alimScriptEnd>().setPos(new Vector3(PanierCorrecte.transform.position.x, PanierCorrecte.transform.position.y, 0));
                }

                yield return new WaitForSeconds(0.6f);
            }
        }



        //Fin mini jeu
        yield return new WaitForSeconds(2);


        // Teardown of the mini game: restores the kept object, then destroys the overlay, camera
        // and everything tagged miniJeu or panier.
        dontdisable.GetComponent<dontdisable>().repop();

        Destroy(overlay);
        Destroy(camera);
        GameObject[] objList = GameObject.FindGameObjectsWithTag("miniJeu");
        foreach (GameObject o in objList)
        {
            Destroy(o);
        }

        GameObject[] objListPaniers = GameObject.FindGameObjectsWithTag("panier");
        foreach (GameObject o in objListPaniers)
        {
            Destroy(o);
        }
    }


	/// <summary>
	/// posInTab is the basket index 0 to 2; it selects the group, the list in Data and where the
	/// character runs.
	/// </summary>
	public bool isGood(int posInTab,alimentClass dataAlim, Vector3 mousePos){


        perso.GetComponent<persoMiniJeu>().setPos(new Vector3(PanierTab[posInTab].transform.position.x, perso.transform.position.y, 0));


		if (groups [posInTab] == dataAlim.groupe) {
			Instantiate (prefabOK, mousePos, Quaternion.identity);
            Data.miniGame_goodsAlims.Add(dataAlim);
            Data.miniGame_GoodAmimsByPanier[posInTab].Add(dataAlim);
            return true;
		} else {
			Instantiate (prefabFail, mousePos, Quaternion.identity);
			errors++;
            Data.miniGame_badsAlims.Add(dataAlim);
            Data.miniGame_BadAmimsByPanier[posInTab].Add(dataAlim);
			// Uses >= so any error past the third still calls endOfGame; endDone is not checked
			// here, so a later wrong drop would start it again.
			if (errors >= 3) {
				StartCoroutine (endOfGame ());
			}
            return false;
		}
		
	}

	/// <summary>
	/// Fisher-Yates shuffle: r is drawn from i up to the end, so each order of the groups is
	/// equally likely.
	/// </summary>
	void shuffle(List<string> alpha){
		for (int i = 0; i < alpha.Count; i++) {
			string tmp = alpha[i];
			int r = Random.Range(i, alpha.Count);
			alpha[i] = alpha[r];
			alpha[r] = tmp;
		}

	}

}
