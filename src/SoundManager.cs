/*
 * Scene-persistent singleton that plays the game's sounds through AudioSources: a looping music
 * source, an ambiance source and two one-shot effect channels. playSound and playRandomSound drive
 * fx1, while playSound2 and playRandomSound2 drive fx2, so one clip on each channel can overlap.
 * Every play call stops its channel first, so a new clip cuts off the previous one on that same
 * channel. Callers reach the manager through Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class soundManager : MonoBehaviour
{
    public List<AudioClip> listeMusiques;

    public List<AudioClip> listePremiereBouchee;

    public List<AudioClip> listeDerniereBouchee;

    public List<AudioClip> listeBerkFille;

    public List<AudioClip> listeBerkGarcon;

    public List<AudioClip> listeContentGarcon;

    public List<AudioClip> listeContentFille;

    public List<AudioClip> listeFourchette;

    public List<AudioClip> drink;

    public List<AudioClip> contentBat;

    public List<AudioClip> berkBat;

    public List<AudioClip> contentFonc;

    public List<AudioClip> berkFonc;

    public List<AudioClip> contentEn;

    public List<AudioClip> berkEn;

    public List<AudioClip> contentMal;

    public List<AudioClip> berkMal;

    public AudioClip tireLangueFille;

    public AudioClip tireLangueGarçon;

    public AudioClip joieGarçon;

    public AudioClip joieFille;

    public AudioClip ennuiGarcon;

    public AudioClip ennuiFille;

    public AudioClip Fillechoixmoimoi;

    public AudioClip Garconchoixmoimoi;

    public AudioClip verserEau;

    public AudioClip verserSoda;

    public AudioClip drop;

    public AudioClip open;

    public AudioClip close;

    public AudioClip rideau;

    public AudioSource music;

    public AudioSource ambiance;

    public AudioSource fx1;

    public AudioSource fx2;

    /// <summary>
    /// Set by the first Awake; later managers destroy themselves, so Instance keeps pointing at
    /// that first one.
    /// </summary>
    private static soundManager instance = null;

    public static soundManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        Debug.Log("Sound Manager awake ");
        // A second manager destroys its own GameObject and returns before it touches the shared
        // sources or their loop flags.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        // Keeps the manager and its audio sources alive across scene loads.
        DontDestroyOnLoad(this.transform.gameObject);
        DontDestroyOnLoad(music);
        DontDestroyOnLoad(ambiance);
        DontDestroyOnLoad(fx1);
        DontDestroyOnLoad(fx2);
        // Music loops, while the effect channels play each clip once.
        music.loop = true;
        fx1.loop = false;
        fx2.loop = false;
    }

    public void playMusic(int id)
    {
        Debug.Log("PLAY MUSIC ? " + id);
        // Does nothing while Data.musicOn is false; otherwise it restarts playback with the clip
        // at index id, which must lie within listeMusiques.
        if (Data.musicOn)
        {
            music.Stop();
            music.clip = this.listeMusiques[id];
            music.Play();
        }
    }

    public void stopMusic()
    {
        music.Stop();
    }

    public void playTireLangue(string sexe)
    {
        // Only the exact string "Marie" picks the Fille clip; any other string, null included,
        // picks the Garçon clip.
        if (sexe == "Marie")
        {
            playSound(tireLangueFille);
        }
        else
        {
            playSound(tireLangueGarçon);
        }
    }

    public void playJoie(string sexe)
    {
        if (sexe == "Marie")
        {
            playSound(joieFille);
        }
        else
        {
            playSound(joieGarçon);
        }
    }



    public void playBoisson(string boisson)
    {
        Debug.Log("boisson = " + boisson);
        // Only the exact string "soda" selects verserSoda; every other value gets verserEau.
        if (boisson == "soda")
        {
            playSound(verserSoda);
        }
        else
        {
            playSound(verserEau);
        }
    }

    public void playDrop()
    {
        playSound2(drop);
    }

    public void playOpen()
    {
        playSound2(open);
    }

    public void playClose()
    {
        playSound2(close);
    }

    public void playRideau()
    {
        playSound2(rideau);
    }

    public void playRandPremiereBouchee()
    {

        playRandomSound(listePremiereBouchee);
    }

    public void playRandDerniereBouchee()
    {

        playRandomSound(listeDerniereBouchee);
    }

    public void playRandContent(string sexe)
    {
        if (sexe == "Marie")
        {
            playRandomSound(listeContentFille);
        }
        else
        {
            playRandomSound(listeContentGarcon);
        }
    }


    public void playRandBerk(string sexe)
    {
        if (sexe == "Marie")
        {
            playRandomSound(listeBerkFille);
        }
        else
        {
            playRandomSound(listeBerkGarcon);
        }
    }

    public void playRandFourchette()
    {
        playRandomSound(listeFourchette);
    }

    public void playRadomDrink()
    {
        playRandomSound(drink);
    }

    public void playRadomcontentBat()
    {
        playRandomSound2(contentBat);
    }
    public void playRadomberkBat()
    {
        playRandomSound2(berkBat);
    }
    public void playRadomcontentFonc()
    {
        playRandomSound2(contentFonc);
    }
    public void playRadomberkFonc()
    {
        playRandomSound2(berkFonc);
    }
    public void playRadomcontentEn()
    {
        playRandomSound2(contentEn);
    }
    public void playRadomberkEn()
    {
        playRandomSound2(berkEn);
    }
    public void playRadomcontentMal()
    {
        playRandomSound2(contentMal);
    }
    public void playRadomberkMal()
    {
        playRandomSound2(berkMal);
    }
    private void playRandomSound(List<AudioClip> toPlay)
    {
        // UnityEngine.Random.Range with int bounds excludes the maximum, so a list of 4 clips
        // gives an index from 0 to 3. With an empty list it returns 0 and the index throws.
        int toSend = Random.Range(0, toPlay.Count);
        // Stopping first makes the new clip restart the channel even while the previous one is
        // still playing.
        fx1.Stop();
        fx1.clip = toPlay[toSend];
        fx1.Play();
    }

    private void playRandomSound2(List<AudioClip> toPlay)
    {
        // Same as playRandomSound but on fx2, so these clips don't cut off sounds playing on fx1.
        int toSend = Random.Range(0, toPlay.Count);
        fx2.Stop();
        fx2.clip = toPlay[toSend];
        fx2.Play();
    }

    private void playSound(AudioClip toPlay)
    {
        fx1.Stop();
        fx1.clip = toPlay;
        fx1.Play();
    }

    /// <summary>
    /// fx2 counterpart of playSound, used for drop, open, close and rideau.
    /// </summary>
    private void playSound2(AudioClip toPlay)
    {
        fx2.Stop();
        fx2.clip = toPlay;
        fx2.Play();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
