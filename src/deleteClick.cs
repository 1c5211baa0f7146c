using UnityEngine;

public class deleteClick : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Fires only when press and release happen on the same collider, so the object needs a
    /// Collider.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        Destroy(gameObject);
    }
}
