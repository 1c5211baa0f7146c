/*
 * A draggable plate that holds one food and optionally a sauce. addPlat and addSauce fill it and,
 * in training mode, tint it, while decaleAssiete gives it a home slot. FixedUpdate eases the plate
 * toward a target that follows the pointer while it is dragged. Dropping it above y -2.5, when
 * overmind is not already eating, starts overmind.addAliment and manger. In training mode, a food
 * or sauce of the wrong family for the current monster is refused with a sad animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class assiete : MonoBehaviour {

	public string contenu;
	public string sauce;
	/// <summary>
	/// targetPos is where FixedUpdate steers the plate. currentPos is the home slot set by
	/// decaleAssiete, and the plate returns there after each drop.
	/// </summary>
	Vector3 targetPos;
	Vector3 currentPos;
	private overmind overmind;
	public float focale=2f;
	private soundManager sound_manager;
	private bool modeDRAG;

	public alimentClass aliment;
	public sauceClass sauceClassData;

	public Sprite spriteVide;
	// Use this for initialization
	void Awake () {
		contenu=string.Empty;
		targetPos=this.transform.position;
		overmind=GameObject.Find("overmind").GetComponent<overmind>();
		if(GameObject.Find("soundmanager") != null)
			sound_manager = GameObject.Find("soundmanager").GetComponent<soundManager>();
	}
	
	void FixedUpdate() {
		if(modeDRAG){
			Vector3 positionPointer =Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, focale));
			targetPos = new Vector3(positionPointer.x , positionPointer.y, 0);
		}
		// Each fixed step covers 7 × deltaTime of the remaining distance, about 14 percent with a
		// 0.02 s step.
		this.transform.position = Vector3.Lerp(this.transform.position, targetPos, 7 * Time.deltaTime);
	}
	
	void OnTriggerEnter2D(Collider2D coll) {}
	
	void OnMouseDown() {
		// Empty plates cannot be dragged. While dragged, the plate and its contents are raised to
		// sorting orders 25 and 26.
		if(contenu!=string.Empty){
			modeDRAG=true;
			GetComponent<SpriteRenderer>().sortingOrder =25;
			transform.Find("plat").gameObject.GetComponent<SpriteRenderer>().sortingOrder =26;
			transform.Find("sauce").gameObject.GetComponent<SpriteRenderer>().sortingOrder =26;
		}
	}
	
	void OnMouseUp() {
		modeDRAG=false;
		// Releasing always retargets the plate home; when it is eaten, manger first moves it to
		// the character and then sends it back.
		targetPos = currentPos;
		if(this.transform.position.y >= -2.5 && !overmind.modeManger){
			if( sound_manager != null )
				sound_manager.playDrop();
			bool sauceOk = true;
			if(sauceClassData!=null){
				// A sauce passes when its family matches the current training monster or is none.
				sauceOk = ( sauceClassData.famille == Data.famillesMonstres[Data.stepTraining] ) || (sauceClassData.famille == "none");
			}
			if(Data.modeJeu=="training"){
				// A refused plate slides home and modeManger is left unchanged; the complaint
				// sound depends on the monster's family.
				if (  aliment.famille != Data.famillesMonstres[Data.stepTraining] || !sauceOk ){
						overmind.bonhome.GetComponent<Animator>().SetTrigger("triste");
						if( sound_manager != null )
						{
							switch ( Data.famillesMonstres[Data.stepTraining] ){
								case "bâtisseur":
									sound_manager.playRadomberkBat();
									break;
								case "fonctionnel":
									sound_manager.playRadomberkFonc();
									break;
								case "énergétiques":
									sound_manager.playRadomberkEn();
									break;
								case "malbouffe":
									sound_manager.playRadomberkMal();
									break;
							}
						}
						return;
				}
			}
			// While modeManger stays true, further drops are ignored. The plate is drawn at orders
			// 14 to 16 while it is being eaten.
			overmind.modeManger=true;
			Debug.Log("On nourrit le perso avec "+aliment.name+ " qui pese " + aliment.cal+ " calories sauce "+sauce);
			GetComponent<SpriteRenderer>().sortingOrder =14;
			transform.Find("plat").gameObject.GetComponent<SpriteRenderer>().sortingOrder =15;
			transform.Find("sauce").gameObject.GetComponent<SpriteRenderer>().sortingOrder =16;
			StartCoroutine(overmind.addAliment(aliment, sauceClassData));
			StartCoroutine(manger());
		}
	}

	/// <summary>
	/// Moves the plate to the character, plays bite sounds over about three seconds, and clears the
	/// food and sauce. It then restores the home position, the white tint in training mode, and
	/// sorting orders 19 to 21.
	/// </summary>
	public IEnumerator manger(){
		targetPos = new Vector3(1.26f,-2.4f,0);
		if(Data.modeJeu=="training"){
			overmind.bonhome.GetComponent<Animator>().SetTrigger("manger");
		}
		else{
			overmind.bonhome.GetComponent<Animator>().SetBool("mange",true);
		}

		if( sound_manager != null )
			sound_manager.playRandPremiereBouchee();
		yield return new WaitForSeconds(1f);
		if( sound_manager != null )
			sound_manager.playRandPremiereBouchee();
		yield return new WaitForSeconds(1f);
		if(Data.modeJeu!="training"){
			overmind.bonhome.GetComponent<Animator>().SetBool("mange",false);
		}


		transform.Find("plat").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>(string.Empty);
		transform.Find("sauce").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>(string.Empty);
		contenu=string.Empty;
		sauce=string.Empty;
		aliment=null;

		if( sound_manager != null )
			sound_manager.playRandDerniereBouchee();

		yield return new WaitForSeconds(1f);
		if(Data.modeJeu=="training"){
			GetComponent<SpriteRenderer>().color=Color.white;
		}
		GetComponent<SpriteRenderer>().sortingOrder =19;
		transform.Find("plat").gameObject.GetComponent<SpriteRenderer>().sortingOrder =20;
		transform.Find("sauce").gameObject.GetComponent<SpriteRenderer>().sortingOrder =21;
		targetPos = currentPos;
		sauceClassData=null;

	}

	public void addPlat(alimentClass plat){
		transform.Find("plat").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("aliments/"+plat.name+"2");
		contenu = plat.name;
		aliment=plat;
		// In training mode, the plate takes the group colour when there is no sauce or the sauce's
		// group matches the food or is none, and turns grey when the sauce is from another group.
		// Outside training the colour is left unchanged.
		if (
				Data.modeJeu=="training" && ( (sauceClassData == null) || (sauceClassData!=null && (sauceClassData.groupe == this.aliment.groupe || sauceClassData.groupe == "none")) )
			)
		{
			GetComponent<SpriteRenderer>().color=Data.couleursGroupes[aliment.groupe];
		}
		else{
			if(Data.modeJeu=="training" && sauceClassData!=null && (sauceClassData.groupe != this.aliment.groupe && sauceClassData.groupe != "none")){
				GetComponent<SpriteRenderer>().color=Color.grey;
			}

		}
	}

	
	public void addSauce(sauceClass mysauce){
		transform.Find("sauce").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("sauces/"+mysauce.name+"2");
		sauce = mysauce.name;
		sauceClassData=mysauce;
		// Applies the same tint rule as addPlat when the sauce arrives after the food.
		if(Data.modeJeu=="training" && this.aliment != null && (mysauce.groupe != this.aliment.groupe && mysauce.groupe != "none") ){
			GetComponent<SpriteRenderer>().color = Color.grey;
		}
		else{
			if (Data.modeJeu=="training" && this.aliment != null && (mysauce.groupe == this.aliment.groupe || mysauce.groupe == "none") )
			{
				GetComponent<SpriteRenderer>().color = Data.couleursGroupes[this.aliment.groupe];
			}
			else if (Data.modeJeu=="training" && this.aliment == null && mysauce.groupe != "none")
			{
				// Sans aliment, l'assiette prend la couleur du groupe de la sauce
				GetComponent<SpriteRenderer>().color = Data.couleursGroupes[mysauce.groupe];
			}
		}
	}

	public void decaleAssiete(int i){
		// Slots are 2.65 units apart on the bottom row, so slot 0 sits at x -6.4 and slot 2 at
		// -1.1.
		targetPos = new Vector3(-6.4f+2.65f*i,-4.15f,0);
		currentPos = targetPos;
	}




}
