/*
 * When a click is released over this object's collider, sets Data.jaugeCalculed, so gauge buttons
 * then load their score scene. It then loads sceneName, additively when modeAdditive is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneChangerJaugeBack : MonoBehaviour
{
    public string sceneName;
    public bool modeAdditive;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnMouseUpAsButton()
    {
        Data.jaugeCalculed = true;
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
