/*
 * Plays the game's scenes through Example's scene starts and text commands, then checks object
 * positions, sprite alphas and names, and the text the engine prints. Every test begins with Play,
 * which points Engine.Out at the test's own writer and starts a scene. Then runs further commands
 * against that same scene and returns only the text those commands printed. Helpers build the
 * command lists that several tests share, and Numbered expands a '#' placeholder into numbered
 * object names. Objects are found by name, and static counters on the game's classes are read
 * directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each level, final scene and effect played through the example's scenes and commands, as a player would, then the rules they rest on.</summary>
public class GameTests
{
    /// <summary>
    /// Each test gets a new instance, so this writer holds one test's whole output, across every
    /// Play and Then call in that test.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    string Play(string scene, params string[] commands)
    {
        // Play sets the writer before starting the scene, so text printed while the scene starts
        // is captured too.
        Engine.Out = output;
        Example.Start(scene);
        return Then(commands);
    }

    /// <summary>Plays more commands; returns what they printed.</summary>
    string Then(params string[] commands)
    {
        // The writer's length is taken before the commands run, so the returned text covers only
        // these commands, not earlier output from the same test.
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) Example.Command(command);
        return output.ToString().Substring(from);
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static float Alpha(string name) => Find(name).GetComponent<tk2dSprite>().color.a;
    static Vector3 Position(string name) => Find(name).transform.position;

    /// <summary>
    /// Repeats the whole list once per number before moving to the next number: Numbered(2, "drag
    /// uten# bin", "drag item# bin") gives uten1, item1, uten2, item2, each dragged to the bin.
    /// </summary>
    static IEnumerable<string> Numbered(int count, params string[] commands) =>
        Enumerable.Range(1, count).SelectMany(i => commands.Select(c => c.Replace("#", i.ToString())));

    /// <summary>
    /// The short wait comes first so the scene has run before the 16 drags begin.
    /// </summary>
    void BinAllItems() => Play("Scene5", Numbered(8, "drag uten# bin", "drag item# bin").Prepend("wait 0.1").ToArray());

    void BringTools()
    {
        BinAllItems();
        // Runs on top of BinAllItems' Play without restarting the scene, so the chair is tapped in
        // the tidied room.
        Then("wait 2", "tap chair1", "wait 3");
    }

    void PourSoap() => Play("Scene2", "wait 1.5", "drag bottle spanch", "wait 6");

    /// <summary>
    /// '#' is replaced through Numbered. One pass washes one plate but leaves it off the rack, so
    /// callers add the rack step themselves.
    /// </summary>
    static readonly string[] WashPlate = { "drag plate# platesoap", "wait 1", "rub spanch platesoap", "wait 1", "tap tap", "wait 4" };

    void OpenDoors() => Play("Scene4", "wait 0.1", "tap door1", "tap door2");

    void CloseDoors()
    {
        OpenDoors();
        // Plates go in from plate10 down to plate1, and only then are both doors tapped.
        Then(Enumerable.Range(1, 10).Reverse().Select(i => "drag plate" + i + " cupboard").Append("tap door1").Append("tap door2").ToArray());
    }

    [Fact]
    public void Scene5TidyingStacksTheItemsCleansWithTheToolsAndLoadsScene2()
    {
        BinAllItems();
        // Right after the last drop, the stack is not yet built up and the chair cannot be tapped.
        // The full stack height and the bin's position are checked only after the 2-second wait.
        Assert.Equal(0.1f, Position("item1").y - Position("uten1").y, 3);
        Assert.False(Find("chair1").GetComponent<tk2dButton>().enabled);
        Then("wait 2");
        Assert.Equal(1.5f, Position("item8").y - Position("uten1").y, 3);
        Assert.Equal(5.91f, Position("bin").x, 3);
        Assert.Equal(5.91f + 3.767332f, Position("item1").x, 3);
        Then("tap chair1", "wait 3");
        Assert.All(new[] { "c1", "c2", "c3" }, c => Assert.Equal(1, Find(c).transform.localScale.x, 3));
        string printed = Then("rub c1 dust1", "rub c1 dust2", "rub c2 floor", "rub c3 net1", "rub c3 net2", "wait 3");
        // The dirt is expected to fade below zero alpha, not stop at zero.
        Assert.All(new[] { "dust1", "dust2", "floor", "net1", "net2" }, dirt => Assert.True(Alpha(dirt) < 0));
        Assert.Contains("particles ShineP play", printed);
        Assert.Contains("ads: ShowAdmobInterstitial", printed);
        Assert.InRange(Position("next").x, 3.47f, 3.69f);
        Assert.Contains("load Scene2", Then("tap next"));
    }

    [Fact]
    public void Scene2WashingPoursSoapWashesEightPlatesAndLoadsScene3()
    {
        PourSoap();
        Assert.Equal(1, Find("paste").transform.localScale.x, 3);
        Assert.Equal(-6.08f, Position("bottle").x, 3);
        Then(Numbered(7, WashPlate.Append("drag plate# rack").ToArray()).ToArray());
        // Numbered(1, ...) always yields plate1, so the name is swapped to wash plate8. Plate8 is
        // then left off the rack, so the next arrow can be checked before it moves.
        Then(Numbered(1, WashPlate).Select(c => c.Replace("plate1", "plate8")).ToArray());
        Assert.True(Alpha("dirt8") <= 0 && Alpha("platesoap") <= 0);
        Assert.Equal(10, Position("next").x);
        string printed = Then("drag plate8 rack", "wait 2");
        Assert.Contains("play task5", printed);
        Assert.InRange(Position("next").x, 3.2f, 3.42f);
        Assert.Contains("load Scene3", Then("tap next"));
    }

    [Fact]
    public void Scene3DryingWipesEightPlatesAndLoadsScene4()
    {
        // Each of plates 1 to 7 is put on the table and wiped with the cloth, and then the object
        // named pl# goes to the shelf. Plate8 is done separately so its step can be checked.
        Play("Scene3", Numbered(7, "drag plate# table", "drag cloth plate#", "wait 1.5", "drag pl# shelf").Prepend("wait 0.1").ToArray());
        Then("drag plate8 table", "drag cloth plate8", "wait 1.5");
        Assert.Equal(4.02002f, Position("cloth").x, 3);
        Assert.Equal(1, Alpha("nothing"));
        Assert.Equal(10, Position("next").x);
        string printed = Then("drag pl8 shelf", "wait 2");
        Assert.Contains("ads: ShowUnityAd", printed);
        Assert.Contains("particles waterdroppar stop", printed);
        Assert.InRange(Position("next").x, 3.2f, 3.42f);
        Assert.Contains("load Scene4", Then("tap next"));
    }

    [Fact]
    public void Scene4CupboardOpensFillsClosesAndOffersHomeAndRateUs()
    {
        OpenDoors();
        Assert.Equal("open2", Find("door2").GetComponent<tk2dSprite>().CurrentSpriteName);
        CloseDoors();
        Assert.Equal("door1", Find("door1").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Equal("door2", Find("door2").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Contains("ads: ShowChartboost", Then("wait 3"));
        Assert.Equal(-1, Position("home").y, 3);
        Assert.Contains("ads: RateUs", Then("tap rateus"));
        // Going home should also clear every object, as the next assertion checks.
        Assert.Contains("load Scene1", Then("tap home", "wait 0.1"));
        Assert.Empty(Engine.Objects);
    }

    [Theory]
    [InlineData("FinalSceneNarration")]
    [InlineData("FinalSceneOutro")]
    [InlineData("FinalSceneSetup")]
    [InlineData("FinalSceneTransition")]
    public void FinalScenesPlayASoundAndBringInTheNextArrow(string scene)
    {
        // Play returns what the scene printed while starting and during the 0.1-second wait.
        Assert.Contains("play random", Play(scene, "wait 0.1"));
        string printed = Then("send " + scene + " endscene", "wait 1.5");
        Assert.Contains("particles subpar2 play", printed);
        Assert.Contains("play task4", printed);
        Assert.InRange(Position("next").x, 8.9f, 9.12f);
        Assert.NotNull(Find("next").GetComponent<LeftArrowEffect>());
    }

    [Fact]
    public void EffectsBobPulseSpinAndMove()
    {
        string[] effects = { "LeftArrowEffect", "DownArrowEffect", "arrowneweffect", "rightarrow", "ScaleBtnEffect", "jellyeffect", "LoopRotate", "Rotation", "ScrollScript" };
        // Each effect script is added to an object named after it, so the checks below find it by
        // that name.
        Play("Nowhere", effects.Select(e => "add " + e + " " + e).Append("wait 0.52").ToArray());
        Assert.Equal(0.2f, Position("LeftArrowEffect").x, 2);
        Assert.Equal(-0.2f, Position("DownArrowEffect").y, 2);
        Assert.Equal(-0.2f, Position("arrowneweffect").x, 2);
        Assert.Equal(-0.2f, Position("arrowneweffect").y, 2);
        Assert.Equal(-0.2f, Position("rightarrow").x, 2);
        Assert.Equal(1.1f, Find("ScaleBtnEffect").transform.localScale.y, 2);
        Assert.Equal(0.9f, Find("jellyeffect").transform.localScale.y, 2);
        Assert.Equal(-22.5f, Find("LoopRotate").transform.localRotation.eulerAngles.z, 1);
        Assert.Equal(-5f, Find("Rotation").transform.localRotation.eulerAngles.z, 1);
        Assert.Equal(-1.56f, Position("ScrollScript").x, 2);
        // After another half second, rightarrow is back at 0 and jellyeffect is back to scale 1,
        // so both are shown to go back and forth.
        Then("wait 0.5");
        Assert.Equal(0, Position("rightarrow").x, 2);
        Assert.Equal(1, Find("jellyeffect").transform.localScale.y, 2);
    }

    [Fact]
    public void BackgroundScrollsItsTextureInFrontOfItsParticlesAndPutsItBack()
    {
        Play("Nowhere", "add collision ParticleSystem", "add collision Renderer", "add partical1 ParticleSystem", "add partical1 Renderer", "add bg Renderer");
        Material material = Find("bg").GetComponent<Renderer>().sharedMaterial;
        // This 0.3 offset is set before bgScrollling is added, and it is the value expected once
        // the scene is unloaded.
        material.SetTextureOffset("_MainTex", new Vector2(0.3f, 0));
        Find("bg").AddComponent<bgScrollling>().speed = 0.5f;
        string printed = Then("wait 1");
        Assert.Contains("particles partical1 play", printed);
        Assert.Equal(50, Find("collision").GetComponent<Renderer>().sortingOrder);
        // The expected offset is the engine clock times the speed, wrapped into 0 to 1. For
        // example, at a time of 2.5 it is 1.25, which wraps to 0.25.
        Assert.Equal(Mathf.Repeat(Time.time * 0.5f, 1), material.GetTextureOffset("_MainTex").x, 3);
        Application.LoadLevel("Nowhere");
        Engine.Step();
        Assert.Equal(0.3f, material.GetTextureOffset("_MainTex").x);
    }

    [Fact]
    public void GameManagerKeepsOneInstanceAcrossSceneLoads()
    {
        // The value is set before the scene starts, so it only survives if Scene3's load keeps the
        // same instance.
        GameManager.Instance.i_SelectedCar = 4;
        Play("Scene3", "wait 0.1");
        Assert.Equal(4, GameManager.Instance.i_SelectedCar);
    }

    [Fact]
    public void AnItemCountsOnce()
    {
        // The second drop comes at once and the third after a second. Neither should count again,
        // and the item loses its collider.
        Play("Scene5", "wait 0.1", "drag uten1 bin", "drag uten1 bin", "wait 1", "drag uten1 bin");
        Assert.Equal(1, SceneController.itemscounter);
        Assert.Null(Find("uten1").GetComponent<BoxCollider>());
    }

    [Fact]
    public void AToolFadesOnlyItsOwnDirtAndOnlyWhileItMoves()
    {
        BringTools();
        // c3 and c2 are rubbed on dirt that is not theirs. Dragging c1 onto dust2 leaves it
        // resting there, so the wait that follows must not fade dust2 any further.
        Then("rub c3 dust1", "rub c2 net1", "drag c1 dust2");
        Assert.Equal(1, Alpha("dust1"));
        Assert.Equal(1, Alpha("net1"));
        float still = Alpha("dust2");
        Assert.True(still < 1);
        Then("wait 1");
        Assert.Equal(still, Alpha("dust2"));
    }

    [Fact]
    public void C1LocksOnlyOnItsSecondReturnAndC2OnItsFirst()
    {
        BringTools();
        // After its first return, c1 must still be draggable, fully opaque and back at its rest
        // point. Only a second rub locks it, while c2 locks after its single rub on the floor.
        Then("rub c1 dust1", "wait 1");
        Assert.NotNull(Find("c1").GetComponent<Draggable>());
        Assert.True(Find("c1").GetComponent<BoxCollider>().enabled);
        Assert.Equal(1, Alpha("c1"));
        Assert.Equal(new Vector3(3.920557f + 0.11f, 1.718876f, -1), Position("c1"));
        Then("rub c1 dust2", "rub c2 floor", "wait 1");
        Assert.Null(Find("c1").GetComponent<Draggable>());
        Assert.Equal(0.5f, Alpha("c1"));
        Assert.Equal(0.5f, Alpha("c2"));
    }

    [Fact]
    public void ADirtyPlateOnTheRackOrARinsedOneInTheSinkDoesNothing()
    {
        PourSoap();
        // Putting a dirty plate on the rack is refused, so the counter stays where it was and the
        // plate can still be dragged.
        Then("drag plate1 rack");
        Assert.Equal(1, PlateSoapLevel.counter);
        Assert.NotNull(Find("plate1").GetComponent<Draggable>());
        // After one full wash, the rinsed plate is dragged back to the tap and the soap. Neither
        // should count it again.
        Then(Numbered(1, WashPlate).Concat(new[] { "drag plate1 tap", "drag plate1 platesoap", "wait 1" }).ToArray());
        Assert.Equal(2, PlateSoapLevel.counter);
        Assert.NotNull(Find("plate1").GetComponent<Draggable>());
    }

    [Fact]
    public void TheSpongeLathersOnlyWhileItMoves()
    {
        PourSoap();
        // The sponge is dragged, not rubbed, onto the soap, so the foam gained on arrival must
        // hold still through the wait.
        Then("drag plate1 platesoap", "wait 1", "drag spanch platesoap");
        float foam = Alpha("platesoap");
        Assert.True(foam > 0);
        Then("wait 1");
        Assert.Equal(foam, Alpha("platesoap"));
    }

    [Fact]
    public void TheDoorsCantBeTappedWhilePlatesAreHandedOut()
    {
        OpenDoors();
        // Handing plate10 out between the door taps must leave both doors open and plate9 still
        // waiting its turn.
        Then("tap door1", "drag plate10 cupboard", "tap door2");
        Assert.Equal("open1", Find("door1").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Equal("open2", Find("door2").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.NotNull(Find("plate9").GetComponent<Draggable>());
    }

    [Fact]
    public void TheFinalButtonsCantBePressedBeforeTheyComeToRest()
    {
        CloseDoors();
        // One second is too early for home, retry or rate us to respond; after two more seconds,
        // retry works.
        Assert.DoesNotContain("load", Then("wait 1", "tap home", "tap retry", "tap rateus"));
        Assert.Contains("load Scene5", Then("wait 2", "tap retry", "wait 0.1"));
    }
}
