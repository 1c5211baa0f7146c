using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneChangerJauge : MonoBehaviour
{
    public string sceneName;                // sert pendant la partie
    public string sceneNameScreen;          // sert quand on affiche les scores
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
        // Once sceneChangerJaugeBack has set jaugeCalculed, this same button opens the score
        // screen instead of the in-game scene, with the same additive choice.
        if (Data.jaugeCalculed)
        {
            if (modeAdditive)
            {
                SceneManager.LoadScene(sceneNameScreen, LoadSceneMode.Additive);
            }
            else
            {
                SceneManager.LoadScene(sceneNameScreen);
            }
        }
        else
        {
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
}
