/*
 * Builds the end-of-day summary from the static Data store. For each food group it sizes a gauge,
 * moves the gauge's top marker and its recommended-level marker, and stacks icons of foods from
 * that group. It then awards up to three forks, for mood, quantity and balance, and records them
 * in Data.fourchettes for the current level. Start launches sequenceAnim, which launches one
 * sequencePopAlims per group. Data.jaugeCalculed switches between the full timed presentation,
 * with camera animation and tutorial, and a near-instant replay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BilanScript : MonoBehaviour {
	public GameObject prefabAlim;
	public GameObject prefabFourchette;
	public GameObject tuto;
	public GameObject camera;

	private soundManager sound_manager;
	// Use this for initialization
	void Start () {

		for(int x = 0; x < Data.alimsEatenDay.Count; ++x){
			Debug.Log("mangé n° "+x+": "+ Data.alimsEatenDay[x].name);
		}

		// The camera animation only plays on the timed run, and sequenceAnim waits 7 seconds in
		// that same case before drawing anything.
		if(!Data.jaugeCalculed){
			camera.GetComponent<Animator>().SetTrigger("camera");
		}
		// StartCoroutine runs sequenceAnim up to its first yield at once, and sound_manager is
		// only read after later yields, so assigning it below still reaches the coroutine.
		StartCoroutine(sequenceAnim());
		if(GameObject.Find("soundmanager") != null){
		 	sound_manager = GameObject.Find("soundmanager").GetComponent<soundManager>();
			sound_manager.playMusic(2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public IEnumerator sequenceAnim(){

		// The 0.3 scale is split over the entries of the current level, and a marker moves six
		// times each scale step. With 5 entries, scaleUnitaire is 0.06 and distanceUnitaire is
		// 0.36.
		float scaleUnitaire = 0.3f/Data.niveaux[Data.currenrtLvl].Count;
		float distanceUnitaire = scaleUnitaire*6f;

		if(!Data.jaugeCalculed)
			yield return new WaitForSeconds(7f);
		else
			yield return new WaitForSeconds(0.01f);
		for( int i=0; i<Data.allGroups.Length; i++){ 

			// Four portions with a 0.06 step give a scale of 0.24 and a top-marker offset of 1.44.
			// The objects N_, D_ and J_ followed by the group name must exist in the scene.
			float scaleValue = scaleUnitaire*Data.nbPortions[Data.allGroups[i]];
			Debug.Log("on va scale = "+ scaleValue+ " GO: "+GameObject.Find("N_"+Data.allGroups[i]) );
			GameObject.Find("N_"+Data.allGroups[i]).GetComponent<jaugeBilan>().setScale(scaleValue);

			float posDessus = distanceUnitaire*Data.nbPortions[Data.allGroups[i]];
			GameObject.Find("D_"+Data.allGroups[i]).GetComponent<posDessusBilan>().setPos(posDessus);

			//JAUGE A POIL
			float posJauge = distanceUnitaire*Data.nbPortionsRecommendedforLVL[Data.allGroups[i]];
			GameObject jauging = GameObject.Find("J_"+Data.allGroups[i]);
			// The recommended offset is added to the marker's current local y rather than set, and
			// the marker stays hidden until it has been placed.
			jauging.transform.localPosition = new Vector3(jauging.transform.localPosition.x,posJauge+jauging.transform.localPosition.y, 0);  
			jauging.GetComponent<SpriteRenderer>().enabled = true;
			//JAUGE A POIL

			float nb_alims = Mathf.Floor(scaleValue/0.2f);

			Debug.Log("Current group= "+Data.allGroups[i]+" "+ (int)Mathf.Ceil(nb_alims));
			StartCoroutine(sequencePopAlims((int)Mathf.Ceil(nb_alims), Data.allGroups[i], jauging.transform.position.x));
			if(!Data.jaugeCalculed)
				yield return new WaitForSeconds(0.5f);
			else
				yield return new WaitForSeconds(0.01f);
		}

		if(!Data.jaugeCalculed)
			yield return new WaitForSeconds(3f);

		//FOURCHETTES
		Debug.Log("AFFICHAGE DES FOURCHETTES");
		// Each fork sits at its own fixed x in the top row and sets slot 0, 1 or 2 for this level.
		// A negative mood score gives no mood fork.
		if(Data.bonheurOfDay>=0){
			GameObject fourchette = Instantiate(prefabFourchette, new Vector3(-3.39f, 3.4f, 0), Quaternion.identity);
			fourchette.transform.Find("texte").GetComponent<TextMesh>().text="Humeur";
			if( sound_manager != null )
				sound_manager.playRandFourchette();
			Data.fourchettes[Data.currenrtLvl][0]=true;
			if(!Data.jaugeCalculed)
				yield return new WaitForSeconds(0.5f);
		}
		// The quantity fork is awarded when the day's quantity is within 10 percent of
		// quantityMax, for example 1800 to 2200 for a maximum of 2000.
		if(Mathf.Abs(Data.quantityOfDay - Data.quantityMax ) <= 0.1* Data.quantityMax ){
			GameObject fourchette = Instantiate(prefabFourchette, new Vector3(1.45f, 3.4f, 0), Quaternion.identity);
			fourchette.transform.Find("texte").GetComponent<TextMesh>().text="Quantité";
			if( sound_manager != null )
				sound_manager.playRandFourchette();
			Data.fourchettes[Data.currenrtLvl][1]=true;
			if(!Data.jaugeCalculed)
				yield return new WaitForSeconds(0.5f);
		}
		if(Data.winEquilibre){
			GameObject fourchette = Instantiate(prefabFourchette, new Vector3(5.07f, 3.4f, 0), Quaternion.identity);
			fourchette.transform.Find("texte").GetComponent<TextMesh>().text="Équilibre";
			if( sound_manager != null )
				sound_manager.playRandFourchette();
			Data.fourchettes[Data.currenrtLvl][2]=true;
		}
		if(!Data.jaugeCalculed){
			yield return new WaitForSeconds(2f);
			tuto.SetActive(true);
			yield return new WaitForSeconds(6f);
			tuto.SetActive(false);
		}
	}



	/// <summary>
	/// Icons rise from y -1.17 in steps of one unit. Names come from the foods eaten today in this
	/// group, else from the sauces eaten in it, else from the group's full food list. The chosen
	/// list is cycled from its start when it runs out.
	/// </summary>
	public IEnumerator sequencePopAlims(int nbAlims, string group, float posX){
		float startY = -1.17f;
		List<alimentClass> listeDefault = Data.allAliments.FindAll(delegate(alimentClass s) { return s.groupe == group; });
		List<alimentClass> liste = Data.alimsEatenDay.FindAll(delegate(alimentClass s) { return s.groupe == group; });
		List<sauceClass> listeSauces = Data.sauceEatenDay.FindAll(delegate(sauceClass s) { return s.groupe == group; });
		shuffle( liste ); 
		shuffle( listeDefault ); 
		int cptDefault = 0;
		int cptListe = 0;
		for( int i=0; i<nbAlims; i++){ 
			if(!Data.jaugeCalculed)
				yield return new WaitForSeconds(0.8f);
			GameObject alim = Instantiate(prefabAlim, new Vector3(posX, startY+i*1f, 0), Quaternion.identity);
			string alimName;
			if(liste.Count != 0){
				cptListe = (cptListe >= liste.Count)?0:cptListe;
				alimName = liste[cptListe].name;
				cptListe++;
				alim.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("aliments/"+alimName+"1");
			}else if(listeSauces.Count != 0){
				cptDefault = (cptDefault >= listeSauces.Count)?0:cptDefault;
				alimName = listeSauces[cptDefault].name;
				cptDefault++;
				alim.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sauces/"+alimName+"1");
			}else{
				cptDefault = (cptDefault >= listeDefault.Count)?0:cptDefault;
				alimName = listeDefault[cptDefault].name;
				cptDefault++;
				alim.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("aliments/"+alimName+"1");
			}
		}
	}

	 /// <summary>
	 /// In-place Fisher–Yates shuffle: integer Random.Range excludes its maximum, so slot i swaps
	 /// with an index from i to Count-1.
	 /// </summary>
	 void shuffle(List<alimentClass> alpha) 
	{
	     for (int i = 0; i < alpha.Count; i++) {
	         alimentClass temp = alpha[i];
	         int randomIndex = Random.Range(i, alpha.Count);
	         alpha[i] = alpha[randomIndex];
	         alpha[randomIndex] = temp;
     }
 }
}
