// The scenes, built in code: each builder makes the objects that the scene's scripts find by name
// or tag, the prefabs they instantiate, the inspector values they read and the buttons that lead
// on. There is no art: sprites and audio clips are named placeholders.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    /// <summary>
    /// Pairs each scene name with the builder that makes its objects; consignes is only a button
    /// leading to choixniveau, and machine a single object with its script.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("intro", Intro);
        SceneManager.Register("mainmenu", MainMenu);
        SceneManager.Register("consignes", () => Button<sceneChanger>("suivant", 6f, -4f).sceneName = "choixniveau");
        SceneManager.Register("choixniveau", ChoixNiveau);
        SceneManager.Register("choixperso", ChoixPerso);
        SceneManager.Register("nourrir2", Nourrir);
        SceneManager.Register("miniJeu1", MiniJeu);
        SceneManager.Register("machine", () => new GameObject("machine").AddComponent<machine>());
        SceneManager.Register("EcranBilanJauges", Bilan);
        SceneManager.Register("transfo", Transfo);
        SceneManager.Register("score", Score);
    }

    /// <summary>
    /// The parent is set before the position, so x and y are local to the parent, or world
    /// coordinates when parent is null.
    /// </summary>
    static GameObject Obj(string name, float x, float y, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// The sprite is a placeholder named after the object, so the show command prints that name.
    /// </summary>
    static GameObject Sprite(string name, float x, float y, GameObject parent)
    {
        GameObject go = Obj(name, x, y, parent);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return go;
    }

    /// <summary>A clickable sprite carrying the script T.</summary>
    static T Button<T>(string name, float x, float y) where T : Component, new()
    {
        GameObject go = Sprite(name, x, y, null);
        go.AddComponent<BoxCollider2D>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A TextMesh with the given text and a Renderer on the same object.
    /// </summary>
    static GameObject Text(string name, float x, float y, GameObject parent, string text)
    {
        GameObject go = Obj(name, x, y, parent);
        go.AddComponent<TextMesh>().text = text;
        go.AddComponent<Renderer>();
        return go;
    }

    /// <summary>
    /// Made through GameObject.Prefab rather than new GameObject, then placed at x, y and given a
    /// placeholder sprite named after it.
    /// </summary>
    static GameObject Prefab(string name, float x, float y)
    {
        GameObject go = GameObject.Prefab(name);
        go.transform.localPosition = new Vector3(x, y, 0f);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return go;
    }

    static GameObject Animated(GameObject go)
    {
        go.AddComponent<Animator>();
        return go;
    }

    /// <summary>
    /// A prefab "fourchette" with an empty child text "texte" one unit below it; the summary and
    /// score scenes each build their own.
    /// </summary>
    static GameObject Fourchette()
    {
        GameObject f = Prefab("fourchette", 0f, 0f);
        Text("texte", 0f, -1f, f, "");
        return f;
    }

    static void Intro()
    {
        new GameObject("intro").AddComponent<Intro>();
    }

    static void MainMenu()
    {
        GameObject sm = new GameObject("soundmanager");
        soundManager sound = sm.AddComponent<soundManager>();
        sound.music = sm.AddComponent<AudioSource>();
        sound.ambiance = sm.AddComponent<AudioSource>();
        sound.fx1 = sm.AddComponent<AudioSource>();
        sound.fx2 = sm.AddComponent<AudioSource>();
        // Every clip and clip list, named after its field: three clips a list.
        foreach (FieldInfo f in typeof(soundManager).GetFields())
        {
            // GetFields() sees only public fields; the AudioSource fields set above have another
            // type and keep their sources.
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip { name = f.Name });
            if (f.FieldType != typeof(List<AudioClip>)) continue;
            List<AudioClip> clips = new List<AudioClip>();
            // For a list field named x the clips are x0, x1 and x2.
            for (int i = 0; i < 3; i++) clips.Add(new AudioClip { name = f.Name + i });
            f.SetValue(sound, clips);
        }
        new GameObject("mainmenu").AddComponent<mainmenu>();
        Button<boutonModeNormal>("normal", 0f, 0f);
        Button<boutonTraining>("training", 0f, -1.5f);
        // Both music buttons hold the same two references, the musicOn and musicOff objects; only
        // the first has playMusic set.
        musicButton on = Button<musicButton>("musicOn", 6f, 4f);
        musicButton off = Button<musicButton>("musicOff", 7f, 4f);
        on.playMusic = true;
        on.musicOn = off.musicOn = on.gameObject;
        on.musicOff = off.musicOff = off.gameObject;
        Button<lienBouton>("lien", -7f, -4f).lien = "https://example.org/";
        // The screenshot button writes into a separate empty text placed below it.
        Button<screenshot>("screenshot", 7f, -4f).output = Text("screenshotTexte", 4f, -4.5f, null, "");
        // The flower handed to aide is itself clickable through its own collider and deleteClick.
        GameObject fleur = Prefab("fleur", 2f, 2f);
        fleur.AddComponent<BoxCollider2D>();
        fleur.AddComponent<deleteClick>();
        Button<aide>("aide", 7f, 2f).prefabfleur = fleur;
        Sprite("nuage", 0f, 3f, null).AddComponent<nuage>();
        Button<sceneChanger>("scores", -7f, 4f).sceneName = "score";
    }

    static void ChoixNiveau()
    {
        new GameObject("choixLvlManager").AddComponent<choixLvlManager>();
        GameObject boutons = Obj("Boutons", 0f, 0f, null);
        // Buttons Bouton_jouer1 to Bouton_jouer3 stand at x = -3, 0 and 3 under "Boutons" and
        // carry lvl 0 to 2, one less than their names.
        for (int lvl = 0; lvl < 3; lvl++)
        {
            boutonLvlChooser b = Button<boutonLvlChooser>("Bouton_jouer" + (lvl + 1), -3f + 3f * lvl, 0f);
            b.transform.parent = boutons.transform;
            b.lvl = lvl;
        }
    }

    static void ChoixPerso()
    {
        GameObject go = new GameObject("selectPerso");
        selectPerso select = go.AddComponent<selectPerso>();
        // One animated prefab per character and per family; the name text starts as "Marie".
        select.prefabFille = Animated(Prefab("Marie", 0f, 0f));
        select.prefabGarcon = Animated(Prefab("Paul", 0f, 0f));
        select.prefabBatisseur = Animated(Prefab("batisseur", 0f, 0f));
        select.prefabEnergetique = Animated(Prefab("energetique", 0f, 0f));
        select.prefabFonctionnel = Animated(Prefab("fonctionnel", 0f, 0f));
        select.prefabMalbouffe = Animated(Prefab("malbouffe", 0f, 0f));
        select.text = Text("nomPerso", 0f, -3f, null, "Marie");
        // The change button holds the selectPerso object itself, not its component.
        Button<changePerso>("changer", 3f, -3f).changerPerso = go;
        Button<sceneChanger>("suivant", 6f, -4f).sceneName = "nourrir2";
    }

    static void Nourrir()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        overmind om = new GameObject("overmind").AddComponent<overmind>();
        om.bonhome = Animated(Sprite("bonhome", 1.26f, 0f, null));
        // The eyes hang under the character through the empty "yeux", 1.5 units up and 0.3 to
        // either side of its centre.
        GameObject yeux = Obj("yeux", 0f, 0f, om.bonhome);
        Sprite("oeilG", -0.3f, 1.5f, yeux).AddComponent<eyeScript>();
        Sprite("oeilD", 0.3f, 1.5f, yeux).AddComponent<eyeScript>();

        // The fridge is closed off screen to the left; its content scrolls under "fondFrigo".
        om.frigo = Sprite("frigo", -12f, 0f, null);
        om.frigo.AddComponent<frigoScript>();
        // The scroll strip sits at the fridge's right edge, 0.5 wide and 5 high; its knob
        // boutonScroll is a direct child of the fridge at the same x.
        GameObject scroll = Obj("scroll", 2.5f, 0f, om.frigo);
        scroll.AddComponent<BoxCollider2D>().size = new Vector3(0.5f, 5f, 0f);
        // Starts 12 below the strip; overmind puts the fridge's foods under it in rows starting at
        // y 14.
        Obj("fondFrigo", 0f, -12f, scroll);
        scroll.AddComponent<frigoScroll>().scrollButton = Sprite("boutonScroll", 2.5f, 2.6f, om.frigo);
        Obj("placard", 5f, 0f, null);
        // The doors are two sprites either side of the empty "placard" at x 5; overmind keeps
        // their closed positions in this order.
        om.portesPlacard = new GameObject[] { Sprite("portePlacardG", 4.5f, 0f, null), Sprite("portePlacardD", 6.5f, 0f, null) };
        foreach (GameObject porte in om.portesPlacard) porte.AddComponent<placardScript>();
        Button<iconeFrigo>("iconeFrigo", -7.5f, 4f);
        Button<iconePlacard>("iconePlacard", 7.5f, 4f);
        // Two animated drink buttons, eau at x 3.5 and soda at 4.5.
        foreach (string drink in new[] { "eau", "soda" })
            Animated(Button<Drink>(drink, drink == "eau" ? 3.5f : 4.5f, -2f).gameObject);
        Button<boutonFin>("boutonFin", 7.5f, -4f);
        GameObject dontdisable = Sprite("dontdisable", 7.5f, 3f, null);
        dontdisable.AddComponent<dontdisable>();
        Button<boutonMiniJeu>("boutonMiniJeu", 6f, -4f).dontdisable = dontdisable;
        om.texteAliment = Text("texteAliment", 0f, 3.5f, null, "");
        om.texteInfo = Text("texteInfo", 0f, 2.5f, null, "");
        // Both texts start with alpha 0, so nothing shows until fadeText raises it; each also gets
        // textSorting order 30.
        foreach (GameObject texte in new[] { om.texteAliment, om.texteInfo })
        {
            texte.GetComponent<TextMesh>().color = new Color(1f, 1f, 1f, 0f);
            texte.AddComponent<fadeText>();
            texte.AddComponent<textSorting>().order = 30;
        }
        om.jauge = Sprite("jauge", -4f, 4.5f, null);
        // Zero width: the gauge stays empty until overmind scales it by the day's quantity over
        // the maximum.
        om.jauge.transform.localScale = new Vector3(0f, 1f, 1f);
        om.jauge.AddComponent<jauge>();

        // Kept as templates: overmind instantiates prefabAliment once per food and prefabAssiete
        // once per new plate, passing the count of plates so far to decaleAssiete.
        om.prefabAliment = Prefab("aliment", 0f, 0f);
        om.prefabAliment.AddComponent<BoxCollider2D>();
        om.prefabAliment.AddComponent<aliment>();
        om.prefabAssiete = Prefab("assiete", -6.4f, -6f);
        om.prefabAssiete.tag = "assiete";
        // The plate template is tagged "assiete" and takes a 2 by 1 collider, with child sprites
        // plat and sauce.
        om.prefabAssiete.AddComponent<BoxCollider2D>().size = new Vector3(2f, 1f, 0f);
        Sprite("plat", 0f, 0f, om.prefabAssiete);
        Sprite("sauce", 0f, 0f, om.prefabAssiete);
        om.prefabAssiete.AddComponent<assiete>();
    }

    static void MiniJeu()
    {
        // The mini-game root is tagged "miniJeu" like the marks made below.
        GameObject fond = Obj("fond", 0f, 0f, null);
        fond.tag = "miniJeu";
        Main main = fond.AddComponent<Main>();
        GameObject[] paniers = new GameObject[3];
        // Baskets panier1 to panier3 at x = -4, 0 and 4, each tagged "panier" with a 3 by 2
        // collider, a colour sprite and two texts, group one unit below and score one unit above.
        for (int i = 0; i < 3; i++)
        {
            paniers[i] = Sprite("panier" + (i + 1), -4f + 4f * i, -3.5f, null);
            paniers[i].tag = "panier";
            paniers[i].AddComponent<BoxCollider2D>().size = new Vector3(3f, 2f, 0f);
            Sprite("couleur", 0f, 0f, paniers[i]);
            Text("group", 0f, -1f, paniers[i], "");
            Text("score", 0f, 1f, paniers[i], "");
        }
        main.panier1 = paniers[0];
        main.panier2 = paniers[1];
        main.panier3 = paniers[2];
        main.camera = new GameObject("cameraMiniJeu");
        main.camera.AddComponent<Camera>();

        // One miss mark "rate" is shared by both food prefabs.
        GameObject miss = MiniJeuMark("rate");
        // Foods start at x -9 on the left and x 9 on the right, with right set only on the second.
        main.prefabAliment = MiniJeuAliment("alimGauche", -9f, false, miss);
        main.prefabAlimentRight = MiniJeuAliment("alimDroite", 9f, true, miss);
        main.prefabAlimentEnd = MiniJeuMark("alimFin");
        main.prefabAlimentEnd.AddComponent<alimScriptEnd>();
        main.prefabMarie = Animated(Prefab("Marie", 0f, -1.5f));
        main.prefabPaul = Animated(Prefab("Paul", 0f, -1.5f));
        main.prefabMarie.AddComponent<persoMiniJeu>();
        main.prefabPaul.AddComponent<persoMiniJeu>();
        main.prefabOK = MiniJeuMark("ok");
        main.prefabFail = MiniJeuMark("fail");
        main.prefabOverLay = MiniJeuMark("overlay");
    }

    static GameObject MiniJeuMark(string name)
    {
        GameObject mark = Prefab(name, 0f, 0f);
        mark.tag = "miniJeu";
        return mark;
    }

    /// <summary>
    /// Places a food prefab at height 1, tagged "alimentMiniJeu", with a collider, its side and the
    /// shared miss mark.
    /// </summary>
    static GameObject MiniJeuAliment(string name, float x, bool right, GameObject miss)
    {
        GameObject a = Prefab(name, x, 1f);
        a.tag = "alimentMiniJeu";
        a.AddComponent<BoxCollider2D>();
        alimScript script = a.AddComponent<alimScript>();
        script.right = right;
        script.prefabMiss = miss;
        return a;
    }

    static void Bilan()
    {
        // The camera itself carries an Animator and is handed to BilanScript.
        GameObject camera = Animated(new GameObject("Main Camera"));
        camera.AddComponent<Camera>();
        BilanScript bilan = new GameObject("bilan").AddComponent<BilanScript>();
        bilan.camera = camera;
        bilan.prefabAlim = Prefab("alimBilan", 0f, 0f);
        bilan.prefabFourchette = Fourchette();
        bilan.tuto = Sprite("tuto", 0f, 0f, null);
        bilan.tuto.SetActive(false);
        // Per entry i of Data.allGroups, three sprites share x = -6 + 2i at y -2, so entry 0 sits
        // at -6 and entry 3 at 0: N_ starts with zero height for jaugeBilan, D_ carries
        // posDessusBilan and J_ has its renderer off.
        for (int i = 0; i < Data.allGroups.Length; i++)
        {
            string g = Data.allGroups[i];
            float x = -6f + 2f * i;
            GameObject n = Sprite("N_" + g, x, -2f, null);
            n.transform.localScale = new Vector3(1f, 0f, 1f);
            n.AddComponent<jaugeBilan>();
            Sprite("D_" + g, x, -2f, null).AddComponent<posDessusBilan>();
            Sprite("J_" + g, x, -2f, null).GetComponent<SpriteRenderer>().enabled = false;
        }
        // sceneChangerJauge carries two targets, transfo and score.
        sceneChangerJauge suivant = Button<sceneChangerJauge>("suivant", 7f, -4f);
        suivant.sceneName = "transfo";
        suivant.sceneNameScreen = "score";
    }

    // Every child path that ScriptTransfos finds in a character; the deformations start hidden.
    static readonly string[] corps = {
        "lowertorso/corps_torsolower", "lowertorso/uppertorso/corps_torsoupper",
        "lowertorso/uppertorso/head/tetefille_teteidle", "-lowertorso/uppertorso/head/joue_gauche",
        "-lowertorso/uppertorso/head/joue_droite", "-lowertorso/uppertorso/head/grosMenton",
        "-lowertorso/uppertorso/head/produit gras_manque",
        "lowertorso/uppertorso/head/head_eyeR/head_eyePR/tetefille_eyePR",
        "-lowertorso/uppertorso/head/head_eyeR/head_eyePR/feculents_change",
        "lowertorso/uppertorso/head/head_eyeL/head_eyePL/tetefille_eyePL",
        "-lowertorso/uppertorso/head/head_eyeL/head_eyePL/feculents_change",
        "lowertorso/uppertorso/armupperR/corps_armupperR", "lowertorso/uppertorso/armupperR/armlowerR/corps_armlowerR",
        "lowertorso/uppertorso/armupperR/armlowerR/handR/corps_hand0R",
        "lowertorso/uppertorso/armupperL/corps_armupperL", "lowertorso/uppertorso/armupperL/armlowerL/corps_armlowerL",
        "legL/footL", "legL/corps_legL", "-legL/legTransformedL", "legR/footR", "legR/corps_legR", "-legR/legTransformedR",
    };

    /// <summary>
    /// Builds each path of corps under the character, reusing parts already made: "lowertorso" is
    /// made by the first path and found by every later one. Only the last part of a path marked "-"
    /// is deactivated, so its ancestors stay active. The two feculents_change entries become two
    /// objects, one under each eye.
    /// </summary>
    static GameObject Personnage(string name)
    {
        GameObject perso = Animated(Prefab(name, 0f, 0f));
        // Every character's Animator gets a reset behaviour.
        perso.GetComponent<Animator>().behaviours.Add(new reset());
        foreach (string path in corps)
        {
            GameObject parent = perso;
            string[] parts = path.TrimStart('-').Split('/');
            foreach (string part in parts)
            {
                Transform child = parent.transform.Find(part);
                // A missing part becomes a placeholder sprite at its parent's origin, and the next
                // part is looked for under it.
                parent = child != null ? child.gameObject : Sprite(part, 0f, 0f, parent);
            }
            if (path.StartsWith("-")) parent.SetActive(false);
        }
        return perso;
    }

    static void Transfo()
    {
        ScriptTransfos transfos = new GameObject("transfo").AddComponent<ScriptTransfos>();
        transfos.prefabFille = Personnage("Marie");
        transfos.prefabGarcon = Personnage("Paul");
        transfos.haltere = Sprite("haltere", 2f, -2f, null);
        transfos.haltere.SetActive(false);
        // The tutorial is an animated empty holding four sprites, all hidden.
        transfos.tuto = Animated(Obj("tuto", 0f, 3f, null));
        foreach (string part in new[] { "bravo_bravo", "bravo_point exclamation", "texte", "texte2" })
            Sprite(part, 0f, 0f, transfos.tuto).SetActive(false);
        Sprite("EB_rideau-amovible", 0f, 0f, null);
        // Going back leads to the summary scene through sceneChangerJaugeBack.
        Button<sceneChangerJaugeBack>("retour", 7f, -4f).sceneName = "EcranBilanJauges";
    }

    static void Score()
    {
        // The score screen gets its own fork prefab; its back button returns to mainmenu.
        new GameObject("ecranScore").AddComponent<ecranScore>().prefabFourchette = Fourchette();
        Button<sceneChanger>("retour", 7f, -4f).sceneName = "mainmenu";
    }
}
