/*
 * Plays the food-sorting mini game from the feeding scene and checks scoring, misses, the
 * three-error ending and the return to the feeding scene. Launch opens the game and records each
 * basket's group; Until steps the engine until a condition holds or time runs out; Drop drags the
 * last-listed falling food onto a basket chosen from its group's index. Tests share the static
 * groups list, so Launch must run before Drop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests
{
    /// <summary>
    /// Group label shown on each basket, in the order of Data.paniers, filled by Launch.
    /// </summary>
    static List<string> groups;

    static void Launch()
    {
        World.Feeding();
        Data.alimsEatenDay = Data.allBoissons.Concat(Data.allAliments).Take(3).ToList();
        World.Do("click boutonMiniJeu", "wait 0.1");
        groups = Data.paniers.Select(p => World.Find(p).transform.Find("group").GetComponent<TextMesh>().text).ToList();
    }

    static void Until(Func<bool> condition, float seconds)
    {
        // The condition is tested before each step, so one that already holds costs no step; the
        // final assert fails the test once the allowed number of steps is used up.
        for (int i = 0; i < seconds / Engine.step && !condition(); i++) Engine.Step();
        Assert.True(condition());
    }

    /// <summary>Waits for a food to come in and drops it in the basket that pick chooses for its group.</summary>
    static alimentClass Drop(Func<int, int> pick)
    {
        Until(() => World.Find("alimGauche(Clone)") != null, 4f);
        GameObject food = World.All("alimGauche(Clone)").Last();
        // Renaming lets the drag command address this one object, and keeps a later Drop from
        // picking it again.
        food.name = "dropped";
        alimentClass data = food.GetComponent<alimScript>().alimDatas;
        Assert.Contains(data.groupe, groups);
        Vector3 basket = World.Find(Data.paniers[pick(groups.IndexOf(data.groupe))]).transform.position;
        // Invariant culture keeps a dot as the decimal separator in the command text.
        World.Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag dropped {0} {1}", basket.x, basket.y));
        return data;
    }

    [Fact]
    public void RoundScoresDropsThenShowsTheResultsAndGivesTheFeedingSceneBack()
    {
        Launch();
        Assert.Equal("listeMusiques0", World.Clip(0));
        Assert.Equal(3, groups.Distinct().Count());
        Assert.All(groups, g => Assert.Contains(g, Data.allGroups));

        alimentClass good = Drop(k => k);
        int k = groups.IndexOf(good.groupe);
        Assert.NotNull(World.Find("ok(Clone)"));
        Assert.Equal(new[] { good }, Data.miniGame_GoodAmimsByPanier[k]);
        Engine.Run(1f);
        Assert.False(World.Get<Animator>("Marie(Clone)").GetBool("run"));
        Assert.Equal(World.Find(Data.paniers[k]).transform.position.x, World.Find("Marie(Clone)").transform.position.x, 0.05f);

        // (i + 1) % 3 always names a different one of the three baskets, so this drop is wrong.
        alimentClass bad = Drop(i => (i + 1) % 3);
        Assert.NotNull(World.Find("fail(Clone)"));
        Assert.Contains(bad, Data.miniGame_badsAlims);

        // Nothing is dropped here, so the wait ends only when a food is missed and counted in
        // nb_miss.
        Until(() => Data.nb_miss > 0, 7f);
        Assert.NotNull(World.Find("rate(Clone)"));

        Until(() => World.Find("overlay(Clone)") != null, 60f);
        Assert.Null(World.Find("Marie(Clone)"));
        Engine.Run(1.1f);
        // The basket's score shows just the one good drop made into basket k.
        Assert.Equal("1", World.Find(Data.paniers[k]).transform.Find("score").GetComponent<TextMesh>().text);

        Until(() => World.Find("fond") == null, 15f);
        Assert.True(World.Find("overmind").activeInHierarchy);
        Assert.True(World.Find("Main Camera").activeInHierarchy);
        Assert.Null(World.Find("panier1"));
        Assert.Null(World.Find("cameraMiniJeu"));
        Assert.Equal("listeMusiques1", World.Clip(0));
        World.NoErrors();
    }

    [Fact]
    public void ThreeErrorsEndTheRoundAndTheWrongFoodsMoveToTheirBasket()
    {
        Launch();
        alimentClass first = Drop(i => (i + 1) % 3);
        Drop(i => (i + 1) % 3);
        Assert.Null(World.Find("overlay(Clone)"));
        // (i + 2) % 3 is also a wrong basket; only this third error brings up the overlay.
        Drop(i => (i + 2) % 3);
        Assert.NotNull(World.Find("overlay(Clone)"));
        Assert.Equal(3, Data.miniGame_badsAlims.Count);
        Assert.DoesNotContain(World.All("alimGauche(Clone)").Concat(World.All("alimDroite(Clone)")), o => o.activeInHierarchy);

        float right = World.Find(Data.paniers[groups.IndexOf(first.groupe)]).transform.position.x;
        // The first wrong food comes back as an alimFin sprite below the basket of its own group.
        Until(() => World.All("alimFin(Clone)").Any(o => o.GetComponent<SpriteRenderer>().sprite.name == "aliments/" + first.name + "1"
            && Math.Abs(o.transform.position.x - right) < 0.05f && o.transform.position.y < -3f), 10f);
        Until(() => World.Find("overmind").activeInHierarchy, 15f);
    }

    [Fact]
    public void AFoodHeldAsItFallsStaysInHand()
    {
        Launch();
        Until(() => World.Find("alimGauche(Clone)") != null, 4f);
        GameObject food = World.Find("alimGauche(Clone)");
        Engine.Run(4.2f);
        food.SendMessage("OnMouseDown");
        Engine.Run(2f);
        // Unity's overloaded != treats a destroyed object as null, so this passes only if holding
        // the food kept it alive.
        Assert.True(food != null);
    }
}
