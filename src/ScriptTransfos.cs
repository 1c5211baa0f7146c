/*
 * Builds the transformed character at the start of the scene and reshapes its body for each food
 * group whose eaten portions stray from the recommendation. Start reads shared static state in
 * Data: the selected character, the portions eaten, the recommended portions and the mood of the
 * day. It spawns the matching prefab and, for each group outside a ±10% band, swaps sprites or
 * toggles child objects. Finally it stores the overall balance result back in Data and drives the
 * tutorial panel and the character's Animator. Data.transfoCalculed records that this has already
 * run, so a later run hides the curtain object.
 */
using UnityEngine;


public class ScriptTransfos : MonoBehaviour {

    public GameObject prefabFille;
    public GameObject prefabGarcon;
    public GameObject haltere; 
    private GameObject perso;
    public GameObject tuto;

    // Use this for initialization
    void Start()
    {
        // The curtain is hidden only on the second and later runs, when the flag is already set.
        // GameObject.Find only returns active objects, so the curtain must still be active in the
        // scene at that point.
        if (Data.transfoCalculed)
            GameObject.Find("EB_rideau-amovible").SetActive(false);
        Data.transfoCalculed = true;
        GameObject prefab = Data.persoSelected == "Paul" ? prefabGarcon : prefabFille;

        if (Data.sound_manager != null)
        {
            Data.sound_manager.playRideau();
        }
        string type = Data.persoSelected == "Paul" ? "transfoGarcon" : "transfoFille";
        // The fixed spawn point and the 0.7 scale set the base pose; only a dairy excess moves the
        // character later.
        perso = Instantiate(prefab, new Vector3(-0.11f, -0.19f, 0f), Quaternion.identity);
        perso.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        perso.name = "perso";

        // A group is balanced when eaten divided by recommended lies within [0.9, 1.1]. With 3
        // recommended, eating 3 gives 1.0 (balanced), 4 gives 1.33 (excess) and 2 gives 0.67
        // (lack).
        float ecart = 0.1f;
        float min = 1 - ecart;
        float max = 1 + ecart;
        // win stays true only if every group in Data.allGroups lands inside the band; a single
        // group outside it clears win.
        bool win = true;
        for (int i = 0; i < Data.allGroups.Length; i++)
        {
            float value = 0f;
            // With a zero recommendation eating none is balanced and any portion is an excess.
            if (Data.nbPortionsRecommendedforLVL[Data.allGroups[i]] != 0)
            {
                // The float cast prevents integer division; without it, 2 eaten of 3 recommended
                // would give 0 instead of 0.67.
                value = (float)Data.nbPortions[Data.allGroups[i]] / Data.nbPortionsRecommendedforLVL[Data.allGroups[i]];
            }
            else
                value = 1 + Data.nbPortions[Data.allGroups[i]];
            // A group that matches none of the names below still clears win but changes nothing on
            // the character.
            if (value < min || value > max)
            {
                win = false;
                // Each branch compares against an exact group string. The suffix it builds, the
                // group name plus "_exces" or "_manque" and sometimes a digit, must match a sprite
                // asset name inside the type folder.
                if (Data.allGroups[i] == "fruits et légumes")
                {
                    string suffix = Data.allGroups[i];
                    // The outer test already places value outside the band, so exactly one of
                    // these two suffixes is appended.
                    if (value > max)
                        suffix += "_exces1";
                    else if (value < min)
                        suffix += "_manque1";
                    // Both cheek objects are switched on and given the same sprite, for an excess
                    // or a lack alike.
                    perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("joue_gauche").gameObject.SetActive(true);
                    perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("joue_gauche").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix);

                    perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("joue_droite").gameObject.SetActive(true);
                    perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("joue_droite").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix);
                }
                else if (Data.allGroups[i] == "feculents")
                {
                    string suffix = Data.allGroups[i];
                    // On an excess, the normal pupil objects under both eyes are hidden so the
                    // replacement sprite shows alone. On a lack, they stay visible underneath it.
                    if (value > max)
                    {   suffix += "_exces1";
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("head_eyeR").Find("head_eyePR").Find("tetefille_eyePR").gameObject.SetActive(false);
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("head_eyeL").Find("head_eyePL").Find("tetefille_eyePL").gameObject.SetActive(false);
                    }
                    else if (value < min)
                        suffix += "_manque1";
                    perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("head_eyeR").Find("head_eyePR").Find("feculents_change").gameObject.SetActive(true);
                    perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("head_eyeR").Find("head_eyePR").Find("feculents_change").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix);

                    perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("head_eyeL").Find("head_eyePL").Find("feculents_change").gameObject.SetActive(true);
                    perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("head_eyeL").Find("head_eyePL").Find("feculents_change").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix);
                }
                else if (Data.allGroups[i] == "produit laitier")
                {
                    string suffix = Data.allGroups[i];

                    // Dairy replaces the legs for an excess and a lack alike: the normal foot and
                    // leg objects are hidden and the transformed leg objects are shown.
                    perso.transform.Find("legL").Find("footL").gameObject.SetActive(false);
                    perso.transform.Find("legL").Find("corps_legL").gameObject.SetActive(false);

                    perso.transform.Find("legR").Find("footR").gameObject.SetActive(false);
                    perso.transform.Find("legR").Find("corps_legR").gameObject.SetActive(false);


                    perso.transform.Find("legL").Find("legTransformedL").gameObject.SetActive(true);
                    perso.transform.Find("legR").Find("legTransformedR").gameObject.SetActive(true);
                    if (value > max)
                    {
                        suffix += "_exces";
                        // On an excess the whole character is lifted to y 1.82, keeping its x.
                        perso.transform.position = new Vector3(perso.transform.position.x, 1.82f, 0f);
                    }
                    else if (value < min)
                        suffix += "_manque";


                    // The left leg uses the sprite ending in "2" and the right leg the one ending
                    // in "1".
                    perso.transform.Find("legL").Find("legTransformedL").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "2");
                    perso.transform.Find("legR").Find("legTransformedR").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "1");
                }
                else if (Data.allGroups[i] == "viande et poissons")
                {
                    string suffix = Data.allGroups[i];
                    // An excess reskins only the right arm's three segments, using sprites 1 to 3.
                    // A lack reskins the upper and lower segments of both arms and shows the
                    // dumbbell object.
                    if (value > max)
                    {
                        suffix += "_exces";
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("armupperR").Find("corps_armupperR").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "1");
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("armupperR").Find("armlowerR").Find("corps_armlowerR").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "2");
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("armupperR").Find("armlowerR").Find("handR").Find("corps_hand0R").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "3");
                    }
                    else if (value < min)
                    {
                        suffix += "_manque";

                        perso.transform.Find("lowertorso").Find("uppertorso").Find("armupperR").Find("corps_armupperR").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "1");
                        // Sprite numbering for a lack: right upper 1, right lower 3, left upper 2,
                        // left lower 4.
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("armupperR").Find("armlowerR").Find("corps_armlowerR").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "3");
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("armupperL").Find("corps_armupperL").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "2");
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("armupperL").Find("armlowerL").Find("corps_armlowerL").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "4");

                        // haltere is only activated here, so it must be assigned in the inspector
                        // for any scene where meat can fall short.
                        haltere.SetActive(true);
                    }
                }
                else if (Data.allGroups[i] == "boisson")
                {
                    string suffix = Data.allGroups[i];
                    if (value > max)
                    {
                        suffix += "_exces";
                    }
                    else if (value < min)
                        suffix += "_manque";
                    // The same head node name is looked up whichever prefab was spawned, so both
                    // prefabs need a child named "tetefille_teteidle".
                    perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("tetefille_teteidle").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix);
                }
                else if (Data.allGroups[i] == "produit gras")
                {
                    string suffix = Data.allGroups[i];
                    // Fat products load no sprite. They switch on prebuilt head children instead:
                    // the double chin on an excess, the lack overlay otherwise.
                    if (value > max)
                    {
                        suffix += "_exces";
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("grosMenton").gameObject.SetActive(true);
                    }
                    else if (value < min)
                    {
                        suffix += "_manque";
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("head").Find("produit gras_manque").gameObject.SetActive(true);
                    }
                }
                else if (Data.allGroups[i] == "malbouffe")
                {
                    string suffix = Data.allGroups[i];
                    // Junk food reacts only to an excess, replacing the lower and upper torso
                    // sprites; a lack only clears win.
                    if (value > max)
                    {
                        suffix += "_exces";
                        perso.transform.Find("lowertorso").Find("corps_torsolower").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "1");
                        perso.transform.Find("lowertorso").Find("uppertorso").Find("corps_torsoupper").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(type + "/" + suffix + "2");
                    }
                }

            }
        }

        Data.winEquilibre = win;//on stocke ça parce que le calcul de l'équilibre n'a pas lieu la mm frame que le transfo.
        // The tutorial panel shows the bravo objects and fires the "win" trigger when every group
        // is balanced. Otherwise it shows the two text objects.
        if (win)
        {
            tuto.transform.Find("bravo_bravo").gameObject.SetActive(true);
            tuto.transform.Find("bravo_point exclamation").gameObject.SetActive(true);
            tuto.GetComponent<Animator>().SetTrigger("win");
        } else
        {
            tuto.transform.Find("texte").gameObject.SetActive(true);
            tuto.transform.Find("texte2").gameObject.SetActive(true);
        }
        // The character's animation depends on Data.bonheurOfDay, independently of win: a positive
        // value sets "victoire", while zero or below sets "loose".
        if (Data.bonheurOfDay > 0)
        {
            perso.GetComponent<Animator>().SetBool("victoire", true);
        }
        else
        {
            perso.GetComponent<Animator>().SetBool("loose", true);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
