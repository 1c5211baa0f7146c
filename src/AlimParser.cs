/*
 * Reads two JSON text assets from Resources and fills static lists on Data. Entries of "aliments"
 * are sorted by their "type" field into foods, cached sauces and drinks, while every entry of
 * "sauces" becomes a sauce in the separate allSauces list. Each call replaces all four lists with
 * new ones, so Parse must run before any code reads them.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class AlimParser : MonoBehaviour
{
    private void Awake()
    {
    }

    public void Parse()
    {
        Debug.Log("on va parser les aliments");
        Data.allAliments = new List<alimentClass>();
        Data.allSauceCached = new List<sauceClass>();
        Data.allBoissons = new List<alimentClass>();
        // If no TextAsset named "aliments" exists, Load returns null and the ToString call throws
        // before any list is filled.
        JSONNode node = JSON.Parse(Resources.Load<TextAsset>("aliments").ToString());
        for (int i = 0; i < node.Count; i++)
        {
            alimentClass alim;
            // The id is the entry's index in the JSON array, so ids count skipped entries too, and
            // ids from the two files overlap, since both start at 0.
            int myid = i;
            string myname = node[i]["name"];
            string mytitle = node[i]["title"];
            string mytype = node[i]["type"];
            string mysauce = node[i]["sauce"];
            string myfamille = node[i]["famille"];
            string mygroup = node[i]["groupe"];
            int mycal = node[i]["cal"].AsInt;
            int myhumeur = node[i]["humeur"].AsInt;
            // An entry whose type is none of the three strings is dropped. Sauces listed here go
            // to allSauceCached, not to allSauces.
            if (mytype == "aliment")
            {
                alim = new alimentClass(myid, myname, mytitle, mytype, myfamille, mygroup, mysauce, mycal, myhumeur);
                Data.allAliments.Add(alim);
            }
            else if (mytype == "sauce")
            {
                sauceClass sauce = new sauceClass(myid, myname, mytitle, mytype, myfamille, mygroup, mysauce, mycal, myhumeur);
                Data.allSauceCached.Add(sauce);
            }
            else if (mytype == "boisson")
            {
                alim = new alimentClass(myid, myname, mytitle, mytype, myfamille, mygroup, mysauce, mycal, myhumeur);
                Data.allBoissons.Add(alim);
            }
        }
        // allSauces comes only from the "sauces" asset, and every entry there becomes a sauceClass
        // whatever its type field says.
        Data.allSauces = new List<sauceClass>();
        node = JSON.Parse(Resources.Load<TextAsset>("sauces").ToString());
        for (int j = 0; j < node.Count; j++)
        {
            int myid = j;
            string myname = node[j]["name"];
            string mytitle = node[j]["title"];
            string mytype = node[j]["type"];
            string mysauce = node[j]["sauce"];
            string myfamille = node[j]["famille"];
            string mygroup = node[j]["groupe"];
            int mycal = node[j]["cal"].AsInt;
            int myhumeur = node[j]["humeur"].AsInt;
            sauceClass sauce = new sauceClass(myid, myname, mytitle, mytype, myfamille, mygroup, mysauce, mycal, myhumeur);
            Data.allSauces.Add(sauce);
        }
    }
}
