using UnityEngine;

public class lienBouton : MonoBehaviour {

    public string lien;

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
        // Opens lien with the system handler when the button is clicked.
        Application.OpenURL(lien);
    }
}
