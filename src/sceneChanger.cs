using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneChanger : MonoBehaviour {
    public string sceneName;
    public bool modeAdditive;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnMouseUpAsButton()
    {
        // Additive mode keeps the current scene loaded and stacks the target scene on top of it.
        if (modeAdditive)
        {
            SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
        }
        else
        {
            SceneManager.LoadScene(sceneName);
        }
    }
}
