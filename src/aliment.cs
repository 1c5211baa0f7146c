/*
 * Lets the player drag a food or sauce sprite with the mouse and drop it on a plate. While it is
 * being dragged, FixedUpdate turns the mouse position into a target measured from the fridge, or
 * from the cupboard for "sauce" tags, and eases the sprite toward it. On release the sprite eases
 * back to its start. Trigger callbacks track which plates it is touching, and a release over one
 * hands the data given by setData or setDataSauce to that plate's assiete. Start finds
 * "fondFrigo", "placard" and "overmind" by name, so those objects must exist in the scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class aliment : MonoBehaviour
{
    public float focale;
    private GameObject assieteEntered;
    private alimentClass alimentData;
    private List<Collider2D> colliderList;
    private GameObject frigo;
    private bool modeDRAG;
    private overmind overmind;
    private GameObject placard;
    private Vector3 posDepart;
    private int savedSortingOrder;
    private sauceClass sauceData;
    private Vector3 targetPos;

    private void FixedUpdate()
    {
        if (this.modeDRAG)
        {
            // focale is the distance from the camera at which the screen point is projected, and
            // Start sets it to 10.
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.focale));
            if (base.tag == "sauce")
            {
                this.targetPos = new Vector3(mousePos.x - this.placard.transform.position.x, mousePos.y - this.placard.transform.position.y, 0f);
            }
            else
            {
                // "hidenSauce" items fall into this branch, so they are placed relative to the
                // fridge even though they carry sauce data.
                this.targetPos = new Vector3(mousePos.x - this.frigo.transform.position.x, mousePos.y - this.frigo.transform.position.y, 0f);
            }
        }
        // In FixedUpdate deltaTime is the fixed step. At 0.02 s, each step covers 24% of the
        // remaining distance.
        base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, this.targetPos, 12f * Time.deltaTime);
        // Below y = -2.8 the collider is disabled unless the item is being dragged, so items
        // resting low cannot be clicked and do not touch plates.
        base.GetComponent<BoxCollider2D>().enabled = (base.transform.position.y > -2.8f) || this.modeDRAG;
    }

    private void OnMouseDown()
    {
        this.modeDRAG = true;
        base.GetComponent<SpriteRenderer>().sortingOrder = 100;
        if ((base.tag != "sauce") && (base.tag != "hidenSauce"))
        {
            base.StartCoroutine(this.overmind.popTextAlim(this.alimentData.title));
        }
        else
        {
            base.StartCoroutine(this.overmind.popTextAlim(this.sauceData.title));
        }
    }

    private void OnMouseUp()
    {
        this.modeDRAG = false;
        // Resetting targetPos makes the item glide home. If it was dropped on a plate, the next
        // line snaps it home at once instead.
        this.targetPos = this.posDepart;
        base.GetComponent<SpriteRenderer>().sortingOrder = this.savedSortingOrder;
        if (this.assieteEntered != null)
        {
            base.transform.localPosition = this.posDepart;
            if ((base.tag != "sauce") && (base.tag != "hidenSauce"))
            {
                this.assieteEntered.GetComponent<assiete>().addPlat(this.alimentData);
                this.overmind.popAssiete();
            }
            else
            {
                this.assieteEntered.GetComponent<assiete>().addSauce(this.sauceData);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "assiete")
        {
            this.assieteEntered = coll.gameObject;
            // Every plate that is touched is kept in order, so the last one entered can become the
            // drop target when another plate is left.
            this.colliderList.Add(coll);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        this.colliderList.Remove(other);
        if (other.gameObject.tag == "assiete")
        {
            this.colliderList.Remove(other);
            // Leaving the drop target makes the last plate still touched the target, or none.
            if (other.gameObject == this.assieteEntered)
            {
                this.assieteEntered = (this.colliderList.Count == 0) ? null : this.colliderList[this.colliderList.Count - 1].gameObject;
            }
        }
    }

    /// <summary>
    /// Sets the current, target and home positions together, so the item neither drifts away nor
    /// returns to an old spot on release.
    /// </summary>
    public void place(Vector3 pos)
    {
        base.transform.localPosition = pos;
        this.targetPos = pos;
        this.posDepart = pos;
    }

    public void setData(alimentClass data)
    {
        this.alimentData = data;
        // The sprite path is the folder plus the name plus "1". A name of "abc" loads
        // "aliments/abc1".
        base.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("aliments/" + data.name + "1");
    }

    public void setDataSauce(sauceClass data)
    {
        this.sauceData = data;
        base.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sauces/" + data.name + "1");
    }

    private void Start()
    {
        this.targetPos = base.transform.localPosition;
        this.posDepart = base.transform.localPosition;
        this.focale = 10f;
        this.frigo = GameObject.Find("fondFrigo");
        this.placard = GameObject.Find("placard");
        this.assieteEntered = null;
        this.overmind = GameObject.Find("overmind").GetComponent<overmind>();
        this.colliderList = new List<Collider2D>();
        this.savedSortingOrder = base.GetComponent<SpriteRenderer>().sortingOrder;
    }
}
