/*
 * Drives the end-of-day scenes (the summary "EcranBilanJauges", the transformation "transfo" and
 * "score") with Data seeded by hand instead of a played day. Day writes the portions, mood,
 * quantity and meals. Each test then loads a scene, steps or runs the engine for some seconds, and
 * checks objects, Animator flags, Data.fourchettes and the saved PlayerPrefs. Across these tests
 * each level has three forks, in the order Humeur, Quantité, Équilibre, as the fork texts and flag
 * arrays line up.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DayEndTests
{
    /// <summary>
    /// Starts the main menu first, then writes Data directly. Fields it does not write, such as
    /// winEquilibre, currenrtLvl and jaugeCalculed, are set by the tests after each call.
    /// </summary>
    static void Day(int fruits, int feculents, float bonheur, float quantity)
    {
        World.Start("mainmenu");
        // Every group is set to 2 before "malbouffe" is put back to 0, so the overrides must
        // follow the loops.
        foreach (string g in Data.allGroups) Data.nbPortionsRecommendedforLVL[g] = 2;
        Data.nbPortionsRecommendedforLVL["malbouffe"] = 0;
        foreach (string g in Data.allGroups) Data.nbPortions[g] = 2;
        Data.nbPortions["malbouffe"] = 0;
        // Only these two groups leave the recommended 2: with 4 fruits they are over, and with 1
        // feculents they are under.
        Data.nbPortions["fruits et légumes"] = fruits;
        Data.nbPortions["feculents"] = feculents;
        Data.bonheurOfDay = bonheur;
        // With a maximum of 1000, a quantity of 1100 is 10 % over and 1110 is 11 % over.
        Data.quantityMax = 1000f;
        Data.quantityOfDay = quantity;
        // Must run before the next line, which reads Data.allAliments and Data.allBoissons.
        new AlimParser().Parse();
        Data.alimsEatenDay = Data.allAliments.Where(a => a.name == "pomme").Concat(Data.allBoissons).ToList();
    }

    [Fact]
    public void SummaryGrowsAGaugePerGroupAndAwardsForks()
    {
        // Mood -1 and 10 % over the maximum: the forks expected below are Quantité and Équilibre
        // but not Humeur.
        Day(4, 2, -1f, 1100f);
        // Level 1, so the forks land in Data.fourchettes[1].
        Data.winEquilibre = true;
        Data.currenrtLvl = 1;
        World.Load("EcranBilanJauges");
        // A single frame is enough for the camera's "camera" flag; the gauges need the longer runs
        // below.
        Engine.Step();
        Assert.True(World.Get<Animator>("Main Camera").GetBool("camera"));
        Engine.Run(12f);
        // With unit = 0.3 / 3 = 0.1, the feculents gauge at 2 portions is expected at y = -2 + 0.1
        // × 6 × 2 = -0.8. The fruits marker at 4 portions is expected at -2 + 0.1 × 6 × 4 = 0.4,
        // with a scale of 0.1 × 4 = 0.4.
        float unit = 0.3f / 3;
        Assert.True(World.Get<SpriteRenderer>("J_feculents").enabled);
        Assert.Equal(-2f + unit * 6 * 2, World.Find("J_feculents").transform.position.y, 0.001f);
        Assert.Equal(2, World.All("alimBilan(Clone)").Count(o => o.GetComponent<SpriteRenderer>().sprite.name == "aliments/pomme1"));
        Engine.Run(10f);
        Assert.Equal(unit * 4, World.Find("N_fruits et légumes").transform.localScale.y, 0.05f);
        Assert.Equal(-2f + unit * 6 * 4, World.Find("D_fruits et légumes").transform.position.y, 0.1f);
        // The texts come in fork order, and Data.fourchettes[1] below matches them slot for slot.
        Assert.Equal(new[] { "Quantité", "Équilibre" }, World.All("texte").Select(t => t.GetComponent<TextMesh>().text));
        Assert.Equal(new[] { false, true, true }, Data.fourchettes[1]);
        Assert.Equal("listeMusiques2", World.Clip(0));

        // Back from the transformation: at once, and 11 % over the maximum misses the quantity fork.
        Day(2, 2, 0f, 1110f);
        // Set so the summary skips its gauge animation, which is why 0.5 s is enough here.
        Data.jaugeCalculed = true;
        World.Load("EcranBilanJauges");
        Engine.Run(0.5f);
        // With mood 0 the Humeur fork is awarded, and 1110 misses Quantité.
        Assert.Equal(new[] { "Humeur" }, World.All("texte").Select(t => t.GetComponent<TextMesh>().text));
        World.NoErrors();
    }

    [Fact]
    public void TransformationDeformsEachGroupOutOfRangeAndTellsTheResult()
    {
        // Three fruits is one over and one feculents is one under, so the expected sprites are the
        // "exces1" and "manque1" images for those groups.
        Day(3, 1, 1f, 0f);
        World.Load("transfo");
        Engine.Step();
        // Walks the character's body hierarchy by child name, down to the head that holds the
        // cheek and eye parts.
        Transform head = World.Find("perso").transform.Find("lowertorso").Find("uppertorso").Find("head");
        Assert.Equal("transfoFille/fruits et légumes_exces1", head.Find("joue_gauche").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(head.Find("joue_droite").gameObject.activeSelf);
        Assert.Equal("transfoFille/feculents_manque1", head.Find("head_eyeL").Find("head_eyePL").Find("feculents_change").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(head.Find("head_eyeL").Find("head_eyePL").Find("tetefille_eyePL").gameObject.activeSelf);
        Assert.False(head.Find("grosMenton").gameObject.activeSelf);
        // A group out of range means the day is not balanced. Mood 1 still sets "victoire" on the
        // perso animator.
        Assert.False(Data.winEquilibre);
        Assert.True(World.Find("texte").activeSelf);
        Assert.True(World.Get<Animator>("perso").GetBool("victoire"));
        Assert.True(Data.transfoCalculed);

        // Every group is at its recommended 2, so the day is balanced. With mood 0 the perso gets
        // "loose" while the tutor gets "win".
        Day(2, 2, 0f, 0f);
        World.Load("transfo");
        Engine.Step();
        Assert.True(Data.winEquilibre);
        Assert.True(World.Find("bravo_bravo").activeSelf);
        Assert.True(World.Get<Animator>("tuto").GetBool("win"));
        Assert.True(World.Get<Animator>("perso").GetBool("loose"));
        World.NoErrors();
    }

    [Fact]
    public void ASecondDayInOneRunAwardsNoBalanceForkOnItsFirstSummary()
    {
        // The first day of the run ends balanced, which leaves Data.winEquilibre true.
        Day(2, 2, 0f, 0f);
        World.Load("transfo");
        Engine.Step();
        Assert.True(Data.winEquilibre);

        Data.currenrtLvl = 0;
        World.Load("nourrir2");
        Engine.Run(1.5f);
        // Feeds one apple, ends the meal, then waits past the switch to the summary.
        World.Do("drag pomme -6.4 -4.15", "drag assiete(Clone) 1 0", "wait 3.5", "click boutonFin", "wait 10.5");
        Assert.Equal("EcranBilanJauges", World.Scene);
        Engine.Run(20f);
        // The winEquilibre left by the earlier transformation must not award the Équilibre fork
        // (slot 2) on this new day.
        Assert.DoesNotContain("Équilibre", World.All("texte").Select(t => t.GetComponent<TextMesh>().text));
        Assert.False(Data.fourchettes[0][2]);
    }

    [Fact]
    public void EnteringTheResetStateClearsVictoire()
    {
        Day(2, 2, 1f, 0f);
        World.Load("transfo");
        Engine.Step();
        Animator perso = World.Get<Animator>("perso");
        Assert.True(perso.GetBool("victoire"));
        // Enters the perso animator's current state. The flag set for mood 1 must be cleared by
        // that entry.
        perso.EnterState();
        Assert.False(perso.GetBool("victoire"));
    }

    [Fact]
    public void SummaryLeadsToTheTransformationThenToTheScores()
    {
        // The same "suivant" button leads to the transformation before the gauges are calculated,
        // and to the scores after.
        World.Start("EcranBilanJauges");
        World.Do("click suivant");
        Assert.Equal("transfo", World.Scene);
        Assert.True(World.Find("EB_rideau-amovible").activeSelf);
        // "retour" marks the gauges as calculated before going back, which changes where "suivant"
        // leads.
        World.Do("click retour");
        Assert.True(Data.jaugeCalculed);
        Assert.Equal("EcranBilanJauges", World.Scene);
        World.Do("click suivant");
        Assert.Equal("score", World.Scene);
    }

    [Fact]
    public void ScoreScreenMergesTheSavedForksAndSavesThemAgain()
    {
        // Starts with no saved file, so nothing has been earned yet.
        File.Delete("playerprefs.txt");
        World.Start("score");
        Engine.Step();
        Assert.Empty(World.All("fourchette(Clone)"));
        // Nine entries, one "0;" or "1;" per fork, three per level.
        Assert.Equal("0;0;0;0;0;0;0;0;0;", PlayerPrefs.GetString("fourchettes", null));

        // The saved string and the in-memory forks are merged as a union. Entry 0 comes from
        // Data.fourchettes[0][0], entries 3 and 8 from the save, giving "1;0;0;1;0;0;0;0;1;".
        PlayerPrefs.SetString("fourchettes", "0;0;0;1;0;0;0;0;1;");
        World.Start("mainmenu");
        Data.fourchettes[0][0] = true;
        World.Load("score");
        Engine.Step();
        Assert.Equal("1;0;0;1;0;0;0;0;1;", PlayerPrefs.GetString("fourchettes", null));
        // One fork is drawn per set entry, labelled by its slot: entries 0 and 3 are Humeur, entry
        // 8 is Équilibre.
        Assert.Equal(new[] { "Humeur", "Humeur", "Équilibre" }, World.All("texte").Select(t => t.GetComponent<TextMesh>().text));
        // The third drawn fork, entry 8, is expected at x = -6.26 + 3 = -3.26 and y = -0.54 - 2.8
        // = -3.34.
        Assert.Equal(-6.26f + 3f, World.All("fourchette(Clone)")[2].transform.position.x, 0.001f);
        Assert.Equal(-0.54f - 2.8f, World.All("fourchette(Clone)")[2].transform.position.y, 0.001f);
    }
}
