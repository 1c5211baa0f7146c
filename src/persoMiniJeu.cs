/*
 * Walks the character toward a target given to setPos, moving it a little each physics step with
 * the run animation on until it is within 0.01 of the target.
 */
using UnityEngine;

public class persoMiniJeu : MonoBehaviour {

	private Vector3 startValue;
	private Vector3 targetPosMove;
	private float moveTime;

    private float distance;

    private bool movingbool;
	// Use this for initialization
	void Start () {
		startValue = transform.localPosition;
		targetPosMove = transform.localPosition;
	}
	
    void FixedUpdate()
    {
        if(movingbool)
        {
            // Adding 0.2 / distance keeps the pace fixed: for a distance of 2, moveTime grows by
            // 0.1 and reaches 1 after ten steps.
            moveTime += 0.2f / distance ;
            transform.position = Vector3.Lerp(startValue, targetPosMove, moveTime);

            if (Vector3.Distance(transform.position, targetPosMove) <= 0.01f)
            {
                movingbool = false;
                GetComponent<Animator>().SetBool("run", false);
            }
        }
    }



	public void setPos(Vector3 pos){
		moveTime = 0;
		startValue = transform.localPosition;

        movingbool = true;
		targetPosMove = pos;
        distance = Vector3.Distance(startValue, targetPosMove);

        GetComponent<Animator>().SetBool("run", true);


        // Turns 180 degrees on Y to face left when the target is to the left.
        if (startValue.x > pos.x)
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
	}
}
