using UnityEngine;
using UnityEngine.SceneManagement;

public class placardScript : MonoBehaviour {

    private Vector3 targetPos;
    private Vector3 posDepart;
    public bool modeOpen;
    // Use this for initialization
    void Start () {
        modeOpen = false;
        targetPos = transform.localPosition;
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        // deplace chaque placard vers la position cible stockée
        transform.localPosition = Vector3.Lerp(transform.localPosition, targetPos, 12f * Time.deltaTime);
    }

    public void setPosition(float x, float y, float z)
    {
        // stocke la position cible
        targetPos.x = x - (modeOpen ? 4.35f : 0f);
        targetPos.y = y;
        targetPos.z = z;
    }
}
