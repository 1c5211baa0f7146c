using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour
{
	private soundManager sound_manager;

	// Use this for initialization
	private void Start()
	{
		// The menu still works without a sound manager; Data.sound_manager is set only when one
		// exists.
		if(GameObject.Find("soundmanager")!=null){
			this.sound_manager = GameObject.Find("soundmanager").GetComponent<soundManager>();
			Data.sound_manager = sound_manager;
			sound_manager.playMusic(1);
		}
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
