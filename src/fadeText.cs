/*
 * Each physics step eases the TextMesh alpha toward targetAlpha and keeps the RGB values.
 */
using UnityEngine;

public class fadeText : MonoBehaviour {


    public float targetAlpha;
    Color thisColor;
    public float speed;

    // Use this for initialization
    void Start () {
        speed = 2.0f;
	}

    void FixedUpdate()
    {
        thisColor = GetComponent<TextMesh>().color;
        // Lerp closes speed×deltaTime of the gap per step, which is 0.04 at speed 2 with 0.02 s
        // steps.
        GetComponent<TextMesh>().color = new Color(thisColor.r, thisColor.g, thisColor.b, Mathf.Lerp(thisColor.a, this.targetAlpha, speed * Time.deltaTime));
    }

    public void setAlpha(float alpha)
    {
        targetAlpha = alpha;
    }
}
