using UnityEngine;

public class textSorting : MonoBehaviour {


    public int order;
    public string sortingLayer = "Default";
    // Use this for initialization
    void Awake () {
        this.setOrder(order);
        GetComponent<Renderer>().sortingLayerName = sortingLayer;
    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Keeps the field and the renderer's sorting order in step.
    /// </summary>
    public void setOrder(int myOrder) {
		order = myOrder;
		GetComponent<Renderer>().sortingOrder = order;
    }
}
