/*
 * Food item in the sorting minigame. On start it glides left or right according to `right`, waits
 * 4 s, then glides down. If it is still not grabbed 1.5 s later, it is destroyed, a miss marker is
 * spawned and Data.nb_miss goes up. Pressing the mouse on it cancels the glide and lets it follow
 * the cursor. Releasing it after touching a "panier" trigger sends the basket index and item data
 * to Main.isGood, and the item is destroyed 0.1 s after any release.
 */
using System.Collections;
using UnityEngine;

public class alimScript : MonoBehaviour {

	bool modeDRAG;
	Vector3 targetPos;
	Vector3 posDepart;
	Vector3 startValue;
	Vector3 targetPosMove;
	public bool right;
	GameObject panierEntered;
	float focale;

	float moveTime;
	float distance;

	public alimentClass alimDatas;
	public GameObject prefabMiss;

	bool movingbool;

	Main main;

	// Use this for initialization
	void Start () {
		targetPos = transform.localPosition;
		posDepart = transform.localPosition;
		startValue = transform.localPosition;
		targetPosMove = transform.localPosition;
		focale = 7.48f;

		StartCoroutine(moving());

		main = GameObject.Find("fond").GetComponent<Main>();
    }
	
	// Update is called once per frame
	void FixedUpdate () {

		if(modeDRAG){
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,focale));
			targetPos = new Vector3(mousePos.x,mousePos.y,0f);
			// While dragging, t is 0.4·dt + 5, above 1, and Vector3.Lerp clamps t to 1, so the
			// item jumps straight to the cursor.
			transform.localPosition = Vector3.Lerp(transform.localPosition,targetPos,0.4f*Time.deltaTime + (modeDRAG ? 5 : 0));
		}
		
		if(movingbool){
			// Dividing by the distance gives a constant speed of about 0.03 units per step; for
			// example a 6-unit move adds 0.005 per step and takes 200 steps.
			moveTime += 0.03f/distance;
			transform.position = Vector3.Lerp(startValue, targetPosMove, moveTime);
			if (Vector3.Distance(transform.position, targetPosMove)<=0.01f){
				movingbool = false;
			}
		}

		// Once the item has dropped below y −2.8 it can no longer be clicked unless it is already
		// being dragged.
		GetComponent<BoxCollider2D>().enabled = transform.position.y > -2.8f || modeDRAG;
		
	}

	IEnumerator moving(){

		movingbool = true;

		if(!right)
		{
			setPos(new Vector3(-3.05f,1.03f,0f));
			yield return new WaitForSeconds(4f);
			if(!modeDRAG){
			setPos(new Vector3(-1.94f,-5.28f,0f));
			yield return new WaitForSeconds(1.5f);
			// If the item was grabbed during the fall, the coroutine ends here and no miss is
			// counted.
			if(modeDRAG) yield break;
			Destroy(this.gameObject);
			Instantiate(prefabMiss);
			Data.nb_miss++;
			}
		}
		else
		{
			setPos(new Vector3(2.09f,0.84f,0f));
			yield return new WaitForSeconds(4f);
			if(!modeDRAG){
			setPos(new Vector3(2.45f,-5.28f,0f));
			yield return new WaitForSeconds(1.5f);
			if(modeDRAG) yield break;
			Destroy(this.gameObject);
			Instantiate(prefabMiss,new Vector3(3.07f,-1.97f,0f), Quaternion.identity);
			Data.nb_miss++;
			}
		}
	}

    public void setPos(Vector3 pos)
    {
		moveTime = 0;
		startValue = transform.localPosition;
		movingbool = true;
		targetPosMove=pos;
		distance = Vector3.Distance(startValue, targetPosMove);
    }


	void OnMouseDown(){
		modeDRAG = true;
		movingbool = false;
		GetComponent<SpriteRenderer>().sortingLayerName = "foreground";
	}

	void OnMouseUp(){
		if (panierEntered!=null && modeDRAG)
		{
			// IndexOf gives −1 if the basket's name is not in Data.paniers.
			main.isGood(Data.paniers.IndexOf(panierEntered.name), alimDatas,Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,focale)));
		}
		modeDRAG=false;
		// The item is removed even when it is dropped outside a basket, and in that case no miss
		// is counted.
		Destroy(this.gameObject,0.1f);
	}


	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.tag=="panier"){
			panierEntered = coll.gameObject;
	    }
	}

}
