/*
 * Music on/off button: a click sets Data.musicOn, starts track 1 or stops the music, then recolors
 * both buttons.
 */
using UnityEngine;

public class musicButton : MonoBehaviour
{

    public GameObject musicOn;
    public GameObject musicOff;
    public bool playMusic;

    // Use this for initialization
    void Start()
    {
        manageColor();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnMouseUpAsButton()
    {
        if (playMusic)
        {
            // The flag must be set first, because playMusic plays nothing while it is false.
            Data.musicOn = true;
            Data.sound_manager.playMusic(1);
        }
        else
        {
            Data.musicOn = false;
            Data.sound_manager.stopMusic();
        }
        this.musicOn.GetComponent<musicButton>().manageColor();
        this.musicOff.GetComponent<musicButton>().manageColor();
    }

    public void manageColor()
    {
        // Grey marks the option currently in effect, such as the on button while music plays; the
        // other button shows white.
        if ((playMusic && Data.musicOn) || (!playMusic && !Data.musicOn))
        {
            GetComponent<SpriteRenderer>().color = Color.grey;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
}
