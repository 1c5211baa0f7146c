using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Controller of the feeding scene: fills the fridge and the cupboard, keeps an empty plate ready,
/// feeds the character and records the day in Data.
/// </summary>
public class overmind : MonoBehaviour {

	//le perso que l'on nourrit
	public GameObject bonhome;
	public GameObject frigo;
	public GameObject[] portesPlacard;
	public GameObject prefabAliment;
	public GameObject prefabAssiete;
	public GameObject jauge;
	public GameObject texteAliment;
	public GameObject texteInfo;

	// Set by assiete when a plate is fed, cleared when addAliment's meal ends.
	public bool modeManger;
	public bool modeFrigo;
	public bool modePlacard;

	private Vector3 posFrigo;
	private List<Vector3> posPortes = new List<Vector3>();
	private List<assiete> assietes = new List<assiete>();
	private soundManager sound_manager;

	// Use this for initialization
	void Start () {
		AlimParser alimParser = new AlimParser ();
		alimParser.Parse ();

		if(GameObject.Find("soundmanager") != null)
			sound_manager = GameObject.Find("soundmanager").GetComponent<soundManager>();

		// A new day starts at its first meal.
		if(Data.lvlProgression == 0){
			Data.alimsEatenDay = new List<alimentClass>();
			Data.sauceEatenDay = new List<sauceClass>();
			Data.miniGame_goodsAlims.Clear();
			Data.miniGame_badsAlims.Clear();
			for(int p = 0; p < Data.miniGame_GoodAmimsByPanier.Count; p++){
				Data.miniGame_GoodAmimsByPanier[p].Clear();
				Data.miniGame_BadAmimsByPanier[p].Clear();
			}
			Data.bonheurOfDay = 0f;
			Data.quantityOfDay = 0f;
			Data.minijeuDone = false;
			Data.jaugeCalculed = false;
			Data.transfoCalculed = false;
			Data.winEquilibre = false;

			// One recommended portion per entry of each moment's list, over the level's moments.
			Data.quantityMax = 0f;
			foreach(string group in Data.allGroups){
				Data.nbPortions[group] = 0;
				Data.nbPortionsRecommendedforLVL[group] = 0;
			}
			foreach(int m in Data.niveaux[Data.currenrtLvl]){
				foreach(string group in Data.dicoListes[Data.moments[m]])
					Data.nbPortionsRecommendedforLVL[group]++;
				Data.quantityMax += Data.calLimit[Data.moments[m]];
			}
		}
		Data.moment = Data.niveaux[Data.currenrtLvl][Data.lvlProgression];

		// positions fermées du frigo et des portes du placard
		posFrigo = frigo.transform.localPosition;
		foreach(GameObject porte in portesPlacard)
			posPortes.Add(porte.transform.localPosition);

		//on remplit le frigo puis le placard
		GameObject fondFrigo = GameObject.Find("fondFrigo");
		GameObject placard = GameObject.Find("placard");
		int n = 0;
		foreach(alimentClass alim in Data.allAliments)
			creerAliment(fondFrigo, "aliment", alim.name, n++, 3, 14f).setData(alim);
		foreach(sauceClass sauce in Data.allSauceCached)
			creerAliment(fondFrigo, "hidenSauce", sauce.name, n++, 3, 14f).setDataSauce(sauce);
		n = 0;
		foreach(sauceClass sauce in Data.allSauces)
			creerAliment(placard, "sauce", sauce.name, n++, 4, 1.5f).setDataSauce(sauce);

		popAssiete();
		if(Data.modeJeu == "training")
			demanderFamille();
	}

	/// <summary>
	/// Places item i of a container on a grid of nbColonnes a row, from a top row at y haut (the
	/// fridge's content starts high, as frigoScroll scrolls it from -12 upwards).
	/// </summary>
	aliment creerAliment(GameObject parent, string tag, string name, int i, int nbColonnes, float haut){
		GameObject a = Instantiate(prefabAliment);
		a.name = name;
		a.tag = tag;
		a.transform.parent = parent.transform;
		a.GetComponent<aliment>().place(new Vector3(-1.5f + 1.5f * (i % nbColonnes), haut - 1.5f * (i / nbColonnes), 0f));
		return a.GetComponent<aliment>();
	}

	public void openFrigo(){
		modeFrigo = true;
		moveFrigo();
		if(sound_manager != null)
			sound_manager.playOpen();
	}

	public void closeFrigo(){
		modeFrigo = false;
		moveFrigo();
		if(sound_manager != null)
			sound_manager.playClose();
	}

	void moveFrigo(){
		frigo.GetComponent<frigoScript>().modeOpen = modeFrigo;
		frigo.GetComponent<frigoScript>().setPosition(posFrigo.x, posFrigo.y, posFrigo.z);
	}

	public void openPlacard(){
		modePlacard = true;
		movePlacard();
		if(sound_manager != null)
			sound_manager.playOpen();
	}

	public void closePlacard(){
		modePlacard = false;
		movePlacard();
		if(sound_manager != null)
			sound_manager.playClose();
	}

	void movePlacard(){
		for(int i = 0; i < portesPlacard.Length; i++){
			portesPlacard[i].GetComponent<placardScript>().modeOpen = modePlacard;
			portesPlacard[i].GetComponent<placardScript>().setPosition(posPortes[i].x, posPortes[i].y, posPortes[i].z);
		}
	}

	public IEnumerator popTextAlim(string title){
		return popText(texteAliment, title);
	}

	public void popInfotext(string text){
		StartCoroutine(popText(texteInfo, text));
	}

	// Le texte apparait puis s'efface au bout d'une seconde et demie.
	IEnumerator popText(GameObject texte, string text){
		texte.GetComponent<TextMesh>().text = text;
		texte.GetComponent<fadeText>().setAlpha(1f);
		yield return new WaitForSeconds(1.5f);
		texte.GetComponent<fadeText>().setAlpha(0f);
	}

	/// <summary>
	/// Called when a food lands on a plate: once no plate is left empty, a new one comes to the next
	/// slot.
	/// </summary>
	public void popAssiete(){
		foreach(assiete a in assietes){
			if(a.contenu == string.Empty)
				return;
		}
		assiete nouvelle = Instantiate(prefabAssiete).GetComponent<assiete>();
		nouvelle.decaleAssiete(assietes.Count);
		assietes.Add(nouvelle);
	}

	// Compte un aliment ou une boisson dans la journée; renvoie son humeur.
	float compter(alimentClass aliment){
		Data.alimsEatenDay.Add(aliment);
		Data.nbPortions[aliment.groupe]++;
		Data.bonheurOfDay += aliment.humeur;
		Data.quantityOfDay += aliment.cal;
		return aliment.humeur;
	}

	/// <summary>
	/// The meal: records the food and its sauce, then, once the 3 s of assiete.manger have passed,
	/// the character's voice; in training the next family is asked.
	/// </summary>
	public IEnumerator addAliment(alimentClass aliment, sauceClass sauce){
		float humeur = compter(aliment);
		if(sauce != null){
			Data.sauceEatenDay.Add(sauce);
			if(sauce.groupe != "none")
				Data.nbPortions[sauce.groupe]++;
			Data.bonheurOfDay += sauce.humeur;
			Data.quantityOfDay += sauce.cal;
			humeur += sauce.humeur;
		}
		jauge.GetComponent<jauge>().setScale(Data.quantityOfDay / Data.quantityMax);

		yield return new WaitForSeconds(3f);

		if(sound_manager != null){
			if(humeur > 0)
				sound_manager.playRandContent(Data.persoSelected);
			else
				sound_manager.playRandBerk(Data.persoSelected);
		}
		if(Data.modeJeu == "training"){
			if(sound_manager != null){
				switch(Data.famillesMonstres[Data.stepTraining]){
					case "bâtisseur":
						sound_manager.playRadomcontentBat();
						break;
					case "fonctionnel":
						sound_manager.playRadomcontentFonc();
						break;
					case "énergétiques":
						sound_manager.playRadomcontentEn();
						break;
					case "malbouffe":
						sound_manager.playRadomcontentMal();
						break;
				}
			}
			Data.stepTraining = (Data.stepTraining + 1) % Data.famillesMonstres.Count;
			demanderFamille();
		}
		modeManger = false;
	}

	// En entraînement, la famille demandée s'affiche dans sa couleur.
	void demanderFamille(){
		Color couleur = Data.couleursFamilles[Data.famillesMonstres[Data.stepTraining]];
		texteInfo.GetComponent<TextMesh>().color = new Color(couleur.r, couleur.g, couleur.b, texteInfo.GetComponent<TextMesh>().color.a);
		popInfotext(Data.famillesMonstresTitle[Data.stepTraining]);
	}

	/// <summary>
	/// A drink counts like a food; the drinking sound plays once it is poured.
	/// </summary>
	public IEnumerator drinkPerso(string name){
		compter(Data.allBoissons.Find(delegate(alimentClass b) { return b.name == name; }));
		jauge.GetComponent<jauge>().setScale(Data.quantityOfDay / Data.quantityMax);
		yield return new WaitForSeconds(0.5f);
		if(sound_manager != null)
			sound_manager.playRadomDrink();
	}

	/// <summary>
	/// Next meal of the level, or after the last one the next level is unlocked and the machine
	/// opens the summary.
	/// </summary>
	public void nextLvl(){
		Data.lvlProgression++;
		if(Data.lvlProgression < Data.niveaux[Data.currenrtLvl].Count){
			SceneManager.LoadScene("nourrir2");
		}
		else{
			Data.lvlProgression = 0;
			if(Data.currenrtLvl + 1 < Data.lvlUnlocked.Count)
				Data.lvlUnlocked[Data.currenrtLvl + 1] = true;
			SceneManager.LoadScene("machine");
		}
	}

	/// <summary>
	/// Back from the mini-game, whose music was track 0: the feeding scene's music plays again.
	/// </summary>
	public void repop(){
		if(sound_manager != null)
			sound_manager.playMusic(1);
	}
}
