/*
 * Plays the feeding scene "nourrir2" through World.Do scripts of "click name", "drag name x y" and
 * "wait seconds". The checks cover the plates, the meal records and portion counts in Data,
 * Animator flags, the clips on numbered audio sources and training mode. In these scripts, (-6.4,
 * -4.15) is the first plate's slot and (-3.75, -4.15) the second's, and dragging a plate to (1, 0)
 * feeds its dish.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FeedingTests
{
    /// <summary>
    /// Plates come in World.All order. Index 0 is the plate food was first dropped on, and index 1
    /// is the empty plate that arrives after it.
    /// </summary>
    static List<assiete> Plates() { return World.All("assiete(Clone)").Select(p => p.GetComponent<assiete>()).ToList(); }

    [Fact]
    public void FridgeAndCupboardSlideOpenAndShutWithASoundAndTheFridgeScrolls()
    {
        // For float or double values, a third int argument is xUnit's precision in decimal places,
        // and a third float argument is a tolerance.
        World.Feeding();
        World.Do("click iconeFrigo", "wait 1");
        Assert.Equal(-6f, World.Find("frigo").transform.position.x, 2);
        // Door sounds play on source 3, "open" then "close".
        Assert.Equal("open", World.Clip(3));
        World.Do("click iconeFrigo", "wait 1");
        Assert.Equal(-12f, World.Find("frigo").transform.position.x, 2);
        Assert.Equal("close", World.Clip(3));

        World.Do("click iconePlacard", "wait 1");
        // Both cupboard doors are expected to shift by the same -4.35 from 4.5 and 6.5.
        Assert.Equal(4.5f - 4.35f, World.Find("portePlacardG").transform.position.x, 2);
        Assert.Equal(6.5f - 4.35f, World.Find("portePlacardD").transform.position.x, 2);

        // Dragging the scroll button to y -3 is expected to stop it at -2.3 and to move the fridge
        // background to a local y of 1.5.
        World.Do("drag scroll -9.5 -3");
        Assert.Equal(-2.3f, World.Find("boutonScroll").transform.position.y, 3);
        Assert.Equal(-12f + 13.5f, World.Find("fondFrigo").transform.localPosition.y, 3);
    }

    [Fact]
    public void FoodPickedShowsItsNameAndDroppedOnAPlateBringsANewEmptyPlate()
    {
        World.Feeding();
        // Dropping a food on a plate's slot fills that plate. The name label appears while the
        // food is held.
        World.Do("drag pomme -6.4 -4.15");
        Assert.Equal("Pomme", World.Get<TextMesh>("texteAliment").text);
        Assert.True(World.Get<TextMesh>("texteAliment").color.a > 0.3f);
        List<assiete> plates = Plates();
        Assert.Equal("pomme", plates[0].contenu);
        Assert.Equal("aliments/pomme2", plates[0].transform.Find("plat").GetComponent<SpriteRenderer>().sprite.name);
        // Filling a plate brings one new empty plate, which is expected to hold string.Empty
        // rather than null.
        Assert.Equal(2, plates.Count);
        Assert.Equal(string.Empty, plates[1].contenu);

        // The ketchup crosses the new plate gliding to its slot on its way to the first one.
        World.Do("drag ketchup -6.4 -4.15", "wait 3.5");
        Assert.Equal("ketchup", plates[0].sauce);
        Assert.Equal(2, Plates().Count);
        Assert.Equal(0f, World.Get<TextMesh>("texteAliment").color.a, 1);
        // Compared through ToString, which rounds to two decimals, so float noise in the glide
        // does not fail the check.
        Assert.Equal(new Vector3(-3.75f, -4.15f, 0f).ToString(), plates[1].transform.position.ToString());
        // The ketchup returns to its shelf at y 1.5 after the drop.
        Assert.Equal(1.5f, World.Find("ketchup").transform.position.y, 0.01f);
        World.NoErrors();
    }

    [Fact]
    public void FeedingAPlateRecordsTheMealAndEmptiesThePlate()
    {
        World.Feeding();
        // One plate holding pomme with a citron sauce is fed. The food and sauce are recorded in
        // separate lists.
        World.Do("drag pomme -6.4 -4.15", "wait 1", "drag citron -6.4 -4.15", "drag assiete(Clone) 1 0");
        Assert.True(World.Get<overmind>("overmind").modeManger);
        Assert.True(World.Get<Animator>("bonhome").GetBool("mange"));
        Assert.Equal(new[] { "pomme" }, Data.alimsEatenDay.Select(a => a.name));
        Assert.Equal(new[] { "citron" }, Data.sauceEatenDay.Select(a => a.name));
        // Two fruits portions come from this one plate, and the quantity of the day becomes 85.
        Assert.Equal(2, Data.nbPortions["fruits et légumes"]);
        Assert.Equal(0f, Data.bonheurOfDay);
        Assert.Equal(85f, Data.quantityOfDay);

        // A second dish is not fed while the first is eaten.
        List<assiete> plates = Plates();
        // Both plates are named "assiete(Clone)". Renaming the second lets the next drag commands
        // pick it.
        plates[1].gameObject.name = "assiete2";
        // Dropped on the second slot while the first dish is still being eaten, so feeding it is
        // refused.
        World.Do("drag pates -3.75 -4.15", "drag assiete2 1 0");
        Assert.Single(Data.alimsEatenDay);

        // After 3.5 s the meal ends. The fed plate is emptied and glides back to y -4.15, and the
        // gauge scale x is 85 / 700 ≈ 0.12 to two decimals.
        Engine.Run(3.5f);
        Assert.False(World.Get<overmind>("overmind").modeManger);
        Assert.False(World.Get<Animator>("bonhome").GetBool("mange"));
        Assert.Equal(string.Empty, plates[0].contenu);
        Assert.StartsWith("listeBerkFille", World.Clip(2));
        Assert.Equal(85f / 700f, World.Find("jauge").transform.localScale.x, 2);
        Assert.Equal(-4.15f, plates[0].transform.position.y, 0.05f);

        // The empty plate can't be picked up; the full one now feeds.
        World.Do("drag assiete(Clone) 1 0");
        Assert.Single(Data.alimsEatenDay);
        // The second dish, pates, now feeds and plays a different reaction clip on source 2.
        World.Do("drag assiete2 1 0", "wait 3.5");
        Assert.Equal(2, Data.alimsEatenDay.Count);
        Assert.StartsWith("listeContentFille", World.Clip(2));
        World.NoErrors();
    }

    [Fact]
    public void DrinkIsPouredAndCountedUnlessAMealIsInProgress()
    {
        World.Feeding();
        // Drinks are poured by a click, not dragged. Each one is recorded at once and counted in
        // "boisson".
        World.Do("click eau");
        Assert.True(World.Get<Animator>("eau").GetBool("drinking"));
        Assert.Equal("verserEau", World.Clip(2));
        Assert.Equal(new[] { "eau" }, Data.alimsEatenDay.Select(a => a.name));
        Assert.Equal(1, Data.nbPortions["boisson"]);
        Engine.Run(0.6f);
        Assert.False(World.Get<Animator>("eau").GetBool("drinking"));
        Assert.StartsWith("drink", World.Clip(2));

        // There is no wait after the feeding drag, so the soda is clicked mid-meal. It is refused:
        // the list grows only by the pomme, and "boisson" stays 1.
        World.Do("drag pomme -6.4 -4.15", "drag assiete(Clone) 1 0", "click soda");
        Assert.Equal(2, Data.alimsEatenDay.Count);
        Assert.Equal(1, Data.nbPortions["boisson"]);
    }

    [Fact]
    public void ThreeMealLevelRecommendsTheSumOfItsMoments()
    {
        // Level 1 has three meals. The recommendations and the maximum quantity asserted are
        // whole-level totals, and the day starts at moment 0.
        World.Feeding(1);
        Assert.Equal(5, Data.nbPortionsRecommendedforLVL["fruits et légumes"]);
        Assert.Equal(6, Data.nbPortionsRecommendedforLVL["feculents"]);
        Assert.Equal(3, Data.nbPortionsRecommendedforLVL["produit laitier"]);
        Assert.Equal(2, Data.nbPortionsRecommendedforLVL["viande et poissons"]);
        Assert.Equal(5, Data.nbPortionsRecommendedforLVL["produit gras"]);
        Assert.Equal(6, Data.nbPortionsRecommendedforLVL["boisson"]);
        Assert.Equal(0, Data.nbPortionsRecommendedforLVL["malbouffe"]);
        Assert.Equal(1900f, Data.quantityMax);
        Assert.Equal(0, Data.moment);
    }

    [Fact]
    public void EndButtonMovesToTheNextMealThenEndsTheDay()
    {
        World.Feeding(1);
        // Set true to check that moving to the next meal keeps it.
        Data.minijeuDone = true;
        World.Do("click eau", "click boutonFin", "wait 1");
        Assert.Equal("nourrir2", World.Scene);
        Assert.Equal(1, Data.lvlProgression);
        Assert.Equal(1, Data.moment);
        // Moving between meals keeps the day's records: the drink from the first meal is still
        // listed.
        Assert.Single(Data.alimsEatenDay);
        Assert.True(Data.minijeuDone);

        // After the last meal the day ends in "machine". Progression resets to 0, and the next
        // level (index 2) is unlocked.
        World.Do("click boutonFin", "wait 1", "click boutonFin", "wait 1");
        Assert.Equal("machine", World.Scene);
        Assert.Equal(0, Data.lvlProgression);
        Assert.True(Data.lvlUnlocked[2]);
        Engine.Run(9.5f);
        Assert.Equal("EcranBilanJauges", World.Scene);

        // The next day's first meal starts afresh.
        World.Load("nourrir2");
        Engine.Step();
        Assert.Empty(Data.alimsEatenDay);
        Assert.Equal(0, Data.nbPortions["boisson"]);
        Assert.False(Data.minijeuDone);
    }

    [Fact]
    public void TrainingRefusesADishOfAnotherFamilyThenAsksTheNextFamily()
    {
        // Training is entered from the menu and asks for one family at a time, shown as text in
        // that family's colour. Only the red channel is compared.
        World.Start("mainmenu");
        World.Do("click training", "wait 1.5");
        Assert.Equal("training", Data.modeJeu);
        Assert.Equal("nourrir2", World.Scene);
        TextMesh info = World.Get<TextMesh>("texteInfo");
        Assert.Equal("fonctionnel", info.text);
        Assert.Equal(Data.couleursFamilles["fonctionnel"].r, info.color.r);
        assiete plate = Plates()[0];

        // Asked: fonctionnel. Pâtes are énergétiques.
        World.Do("drag pates -6.4 -4.15");
        Assert.Equal(Data.couleursGroupes["feculents"], plate.GetComponent<SpriteRenderer>().color);
        World.Do("drag assiete(Clone) 1 0");
        // A dish of the wrong family is refused. The animator gets "triste", and the plate keeps
        // its dish.
        Assert.True(World.Get<Animator>("bonhome").GetBool("triste"));
        Assert.StartsWith("berkFonc", World.Clip(3));
        Assert.Empty(Data.alimsEatenDay);
        Assert.Equal("pates", plate.contenu);

        // A fitting food with a sauce of another group turns the plate grey and is refused.
        World.Do("wait 1", "drag pomme -6.4 -4.15", "drag mayonnaise -6.4 -4.15");
        Assert.Equal(Color.grey, plate.GetComponent<SpriteRenderer>().color);
        World.Do("drag assiete(Clone) 1 0");
        Assert.Empty(Data.alimsEatenDay);

        // A citron sauce is in the same group as the pomme, so the plate takes that group's colour
        // and the dish is accepted.
        World.Do("wait 1", "drag citron -6.4 -4.15");
        Assert.Equal(Data.couleursGroupes["fruits et légumes"], plate.GetComponent<SpriteRenderer>().color);
        World.Do("drag assiete(Clone) 1 0");
        // Training sets "manger", while normal feeding sets "mange".
        Assert.True(World.Get<Animator>("bonhome").GetBool("manger"));
        Engine.Run(3.5f);
        Assert.Equal(new[] { "pomme" }, Data.alimsEatenDay.Select(a => a.name));
        Assert.StartsWith("contentFonc", World.Clip(3));
        // A fed dish moves training to the next step and family, then resets the plate to white.
        Assert.Equal(1, Data.stepTraining);
        Assert.Equal("bâtisseur", info.text);
        Assert.Equal(Color.red.r, info.color.r);
        Assert.Equal(Color.white, plate.GetComponent<SpriteRenderer>().color);
        World.NoErrors();
    }

    [Fact]
    public void MiniGameIsRefusedUntilThreeFoodsWithADrinkAndOnceItHasRun()
    {
        World.Feeding();
        TextMesh info = World.Get<TextMesh>("texteInfo");
        // The food check comes before the drink check, so with two drinks and no food the first
        // message shows.
        World.Do("click eau", "click soda", "click boutonMiniJeu");
        Assert.Equal("Vous n'avez pas assez mangé pour lancer le mini-jeu !", info.text);

        // Three foods replace the list, dropping the earlier drinks.
        Data.alimsEatenDay = Data.allAliments.Take(3).ToList();
        World.Do("click boutonMiniJeu");
        Assert.Equal("Vous n'avez pas assez bu pour lancer le mini-jeu !", info.text);

        // With three foods and a drink the mini-game runs. It is laid over the feeding scene:
        // overmind is disabled, "dontdisable" stays active and "fond" appears.
        World.Do("click eau", "wait 1", "click boutonMiniJeu");
        Assert.True(Data.minijeuDone);
        Assert.False(World.Find("overmind").activeSelf);
        Assert.True(World.Find("dontdisable").activeSelf);
        Assert.NotNull(World.Find("fond"));
        Assert.Equal("nourrir2", World.Scene);

        // A fresh feeding scene, so the label is looked up again below rather than through the
        // earlier info reference.
        World.Feeding();
        Data.alimsEatenDay = Data.allBoissons.Concat(Data.allAliments).ToList();
        Data.minijeuDone = true;
        World.Do("click boutonMiniJeu");
        Assert.Equal("Vous avez déja lancé le mini mini-jeu !", World.Get<TextMesh>("texteInfo").text);
    }
}
