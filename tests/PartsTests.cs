/*
 * Checks the game's smaller parts one at a time: the food data parser, the SimpleJSON reader,
 * printer and binary serializer, the sound manager's audio sources, the eye and text components,
 * and several standard-asset utility scripts. Component tests start a fresh scene through World
 * and use Field to set private fields by reflection before the component first runs.
 */
using System;
using System.IO;
using System.Linq;
using SimpleJSON;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class PartsTests
{
    [Fact]
    public void FoodDataLoadsFromTheShippedFiles()
    {
        new AlimParser().Parse();
        // Every group but drinks must offer at least two foods; the group name is the failure
        // message.
        Assert.All(Data.allGroups.Where(g => g != "boisson"), g => Assert.True(Data.allAliments.Count(a => a.groupe == g) >= 2, g));
        Assert.Equal(new[] { "eau", "soda" }, Data.allBoissons.Select(b => b.name));
        Assert.All(Data.allBoissons, b => Assert.Equal("boisson", b.groupe));
        Assert.NotEmpty(Data.allSauceCached);
        Assert.NotEmpty(Data.allSauces);
        Assert.All(Data.allAliments.Concat(Data.allBoissons), a => Assert.Contains(a.famille, Data.famillesMonstres));
        Assert.All(Data.allSauces, s => Assert.True(s.groupe == "none" || Data.allGroups.Contains(s.groupe), s.groupe));
        alimentClass pomme = Data.allAliments[0];
        // Comparing one tuple checks all six fields of the first food in a single assert.
        Assert.Equal(("pomme", "Pomme", "aliment", "fruits et légumes", 80, 1), (pomme.name, pomme.title, pomme.type, pomme.groupe, pomme.cal, pomme.humeur));
        // Cached sauce ids continue after the foods with a gap of two: with 20 foods the first
        // cached sauce has id 22.
        Assert.Equal(Data.allAliments.Count + 2, Data.allSauceCached[0].id);
        Assert.Equal(0, Data.allSauces[0].id);
    }

    [Fact]
    public void JsonParsesAndPrintsBackToTheSameValues()
    {
        // The text holds each JSON escape form, a negative exponent number, a literal, null, a
        // nested object and an empty array.
        string text = "{\"a\": [1, -2.5e3, true, null, \"x\\\"y\\\\z\\/\\b\\f\\n\\r\\t\\u00e9\\u0001\"], \"b\": {\"c\": \"d\"}, \"e\": []}";
        JSONNode node = JSON.Parse(text);
        Assert.IsType<JSONClass>(node);
        Assert.IsType<JSONArray>(node["a"]);
        Assert.Equal("x\"y\\z/\b\f\n\r\té\u0001", (string)node["a"][4]);
        Assert.Equal(-2500, node["a"][1].AsInt);
        Assert.Equal("true", (string)node["a"][2]);
        Assert.Equal("d", (string)node["b"]["c"]);
        // A missing key or index yields a node that reads as null text and as 0 and can be indexed
        // further without throwing; non-numeric text such as "d" also reads as 0.
        Assert.Null((string)node["missing"]);
        Assert.Equal(0, node["missing"].AsInt);
        Assert.Equal(0, node["b"]["c"].AsInt);
        Assert.Null((string)node["a"][9]["k"]);

        // Each print form must parse back to the same values, and numbers keep their written text,
        // so -2.5e3 is not rewritten as -2500.
        foreach (string printed in new[] { node.ToString(), node.ToString(""), node.ToJSON(0) })
        {
            JSONNode again = JSON.Parse(printed);
            Assert.Equal((string)node["a"][4], (string)again["a"][4]);
            Assert.Equal("-2.5e3", (string)again["a"][1]);
            Assert.Equal("d", (string)again["b"]["c"]);
            Assert.Equal(0, again["e"].Count);
        }
        Assert.Equal("\"\\\"\\\\\\n\\u0001\"", new JSONData("\"\\\n\u0001").ToString());
    }

    [Fact]
    public void ValuesSetThroughAMissingKeyOrIndexAreKept()
    {
        JSONNode n = JSON.Parse("{\"a\":1}");
        // Setting through the missing key b creates an object and index 0 of the missing list
        // creates an array, both kept in n; printed values come out quoted, so a's 1 appears as
        // "1".
        n["b"]["c"] = new JSONData("2");
        n["list"][0] = new JSONData("x");
        Assert.Equal("{\"a\":\"1\", \"b\":{\"c\":\"2\"}, \"list\":[ \"x\" ]}", n.ToString());
    }

    /// <summary>
    /// Positions count from zero: in {"a" 1} the 1 at index 5 stands where ':' was due, and [1, 2
    /// ends at index 5 without ']'.
    /// </summary>
    [Theory]
    [InlineData("{\"a\" 1}", "position 5: expected ':'")]
    [InlineData("[1, 2", "position 5: expected ']'")]
    [InlineData("\"abc", "unterminated string")]
    [InlineData("[tru]", "invalid value 'tru'")]
    [InlineData("\"\\q\"", "invalid escape")]
    [InlineData("{} x", "unexpected text after the value")]
    public void MalformedJsonSaysWhatIsWrong(string text, string message)
    {
        Assert.Contains(message, Assert.Throws<FormatException>(() => JSON.Parse(text)).Message);
    }

    [Fact]
    public void SerializeWritesTagsCountsAndTexts()
    {
        MemoryStream stream = new MemoryStream();
        JSON.Parse("[\"ab\", {\"k\": 7}]").Serialize(new BinaryWriter(stream));
        // Layout: a tag byte, a 4-byte little-endian count for arrays and classes, strings with
        // BinaryWriter's length prefix, each class key before its value, and the number 7 stored
        // as the text "7".
        Assert.Equal(new byte[] {
            (byte)JSONBinaryTag.Array, 2, 0, 0, 0,
            (byte)JSONBinaryTag.Value, 2, (byte)'a', (byte)'b',
            (byte)JSONBinaryTag.Class, 1, 0, 0, 0, 1, (byte)'k',
            (byte)JSONBinaryTag.Value, 1, (byte)'7' }, stream.ToArray());
    }

    [Fact]
    public void SoundsPlayEachKindOnItsOwnSource()
    {
        World.Start("mainmenu");
        soundManager sound = World.Get<soundManager>("soundmanager");
        sound.playJoie("Paul");
        sound.playDrop();
        sound.playMusic(2);
        // Music goes to source 0, the joy clip to source 2 and the drop to source 3; these calls
        // leave source 1 empty.
        Assert.Equal(new[] { "listeMusiques2", null, "joieGarçon", "drop" }, Enumerable.Range(0, 4).Select(World.Clip));
        sound.playBoisson("soda");
        sound.playRadomberkMal();
        Assert.Equal("verserSoda", World.Clip(2));
        Assert.StartsWith("berkMal", World.Clip(3));
        // With music off, playMusic leaves the earlier clip on source 0.
        Data.musicOn = false;
        sound.playMusic(0);
        Assert.Equal("listeMusiques2", World.Clip(0));
        Assert.True(World.Source(0).loop && !World.Source(2).loop);
    }

    [Fact]
    public void EyesFollowTheCursorWithinLimitsAndTextsFadeAndTakeTheirOrder()
    {
        World.Feeding();
        Transform eye = World.Find("oeilD").transform;
        // With the cursor far to the right, the eye's offset stays inside a small box.
        World.Do("mouse 9 0", "wait 3");
        Assert.InRange(eye.localPosition.x, 0.35f, 0.46f);
        Assert.InRange(eye.localPosition.y, 1.45f, 1.49f);

        TextMesh text = World.Get<TextMesh>("texteInfo");
        // The shown alpha climbs toward the value set: 0.04 after one step and past 0.8 after two
        // seconds.
        World.Get<fadeText>("texteInfo").setAlpha(1f);
        Engine.Step();
        Assert.Equal(0.04f, text.color.a, 0.001f);
        Engine.Run(2f);
        Assert.InRange(text.color.a, 0.8f, 1f);
        Assert.Equal(30, World.Get<Renderer>("texteInfo").sortingOrder);
        World.Get<textSorting>("texteInfo").setOrder(5);
        Assert.Equal(5, World.Get<Renderer>("texteInfo").sortingOrder);
    }

    static T Field<T>(object o, string name, T value)
    {
        // Throws if no private instance field has that name, since GetField then returns null.
        o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(o, value);
        return value;
    }

    [Fact]
    public void ActivatorMenuKeepsOneObjectActiveAndShowsItsName()
    {
        World.Start("intro");
        GameObject[] objects = { new GameObject("a"), new GameObject("b"), new GameObject("c") };
        GameObject menu = new GameObject("menu");
        // The menu stays inactive until its fields are set, because Unity runs Awake and OnEnable
        // of a component on an inactive object only once the object becomes active.
        menu.SetActive(false);
        SimpleActivatorMenu activator = menu.AddComponent<SimpleActivatorMenu>();
        activator.objects = objects;
        activator.camSwitchButton = menu.AddComponent<GUIText>();
        menu.SetActive(true);
        Assert.Equal("a", activator.camSwitchButton.text);
        activator.NextCamera();
        activator.NextCamera();
        // Two switches from a leave only c active; a third wraps around to a.
        Assert.Equal(new[] { false, false, true }, objects.Select(o => o.activeSelf));
        activator.NextCamera();
        Assert.Equal("a", activator.camSwitchButton.text);
        Assert.Equal(new[] { true, false, false }, objects.Select(o => o.activeSelf));
    }

    [Fact]
    public void SmoothFollowKeepsTheCameraBehindAndAboveItsTarget()
    {
        World.Start("intro");
        GameObject target = new GameObject("target");
        target.transform.position = new Vector3(1f, 2f, 3f);
        target.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        SmoothFollow follow = new GameObject("camera").AddComponent<SmoothFollow>();
        Field(follow, "target", target.transform);
        // Damping of 50 lets a single step bring the camera almost fully to its goal.
        Field(follow, "heightDamping", 50f);
        Field(follow, "rotationDamping", 50f);
        Engine.Step();
        // A target yawed 90° faces +x, so the expected place is 10 units behind on x (1 − 10 = −9)
        // and 5 above (2 + 5 = 7); looking down at the target gives atan(5/10) ≈ 26.57°.
        Assert.Equal("(-9.00, 7.00, 3.00)", follow.transform.position.ToString());
        Assert.Equal(90f, follow.transform.eulerAngles.y, 0.01f);
        Assert.Equal(26.57f, follow.transform.eulerAngles.x, 0.01f);
    }

    [Fact]
    public void TimedComponentsActOnTheirObjectsAfterTheirDelay()
    {
        World.Start("intro");
        GameObject shown = new GameObject("shown"), hidden = new GameObject("hidden"), gone = new GameObject("gone");
        shown.SetActive(false);
        GameObject holder = new GameObject("holder");
        // The holder stays inactive so the entries are in place when the activator first runs.
        holder.SetActive(false);
        TimedObjectActivator activator = holder.AddComponent<TimedObjectActivator>();
        activator.entries.entries = new[] {
            new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.Activate, delay = 1f, target = shown },
            new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.Deactivate, delay = 1f, target = hidden },
            new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.Destroy, delay = 2f, target = gone },
            new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.ReloadLevel, delay = 3f },
        };
        holder.SetActive(true);
        GameObject doomed = new GameObject("doomed");
        new GameObject("child").transform.parent = doomed.transform;
        doomed.SetActive(false);
        Field(doomed.AddComponent<TimedObjectDestructor>(), "m_DetachChildren", true);
        doomed.SetActive(true);
        Engine.Run(1.02f);
        Assert.True(shown.activeSelf);
        Assert.False(hidden.activeSelf);
        // Detaching children lets child outlive its destroyed parent.
        Assert.Null(World.Find("doomed"));
        Assert.NotNull(World.Find("child"));
        Assert.NotNull(World.Find("gone"));
        Engine.Run(1f);
        Assert.Null(World.Find("gone"));
        // The reload at three seconds loads the intro scene again, so the test-made holder is gone
        // and the scene's own intro object is back.
        Engine.Run(1f);
        Assert.Null(World.Find("holder"));
        Assert.NotNull(World.Find("intro"));
    }
}
