/*
 * When a click is released over this object, saves a PNG of the screen into Application.dataPath,
 * named from the active scene and Time.time, and writes that folder into the output TextMesh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class screenshot : MonoBehaviour {
    public GameObject output;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnMouseUpAsButton()
    {
        ScreenCapture.CaptureScreenshot(Application.dataPath + "/" + SceneManager.GetActiveScene().name + "_" + Time.time.ToString() + ".png");
        Debug.Log("sccreenshot sauvé dans : " + Application.dataPath);
        output.GetComponent<TextMesh>().text = "Capture d'écran sauvée dans : \n" + Application.dataPath;
    }

}
