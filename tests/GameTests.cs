/*
 * Each test builds a scene afresh with Program.Open, finds objects by name and acts on them as the
 * player would, with Program.Drag, Program.Wait and Engine.Frame, or by setting a script's public
 * flags; it then checks positions, active flags, sprites, clips played and task states. Engine
 * objects, Time, Input, Cursor and Application are static, so Cursor.visible and
 * Application.quitRequested are reset before the tests that check them.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test per thing the player does, on scenes the example builds, driven as the example does.
public class GameTests
{
    /// <summary>
    /// GameObject.Find returns null for hidden objects, so this throws for them, which is why the
    /// task test shows the instruction panel before looking inside it.
    /// </summary>
    private static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Counts each fire by its own flag, whether or not the pool is active.
    /// </summary>
    private static int FiresLit(Liquid pool) => new[] { pool.fireObject1, pool.fireObject2, pool.fireObject3 }.Count(f => f.activeSelf);

    [Fact]
    public void MenuHidesTheCursorAndMovesItsOwnWithTheMouse()
    {
        Cursor.visible = true;
        Program.Open(0);
        Input.mousePosition = new Vector3(120, 80, 0);
        Engine.Frame();
        Assert.False(Cursor.visible);
        // The cursor is expected at the raw screen coordinates, not converted through the camera.
        Assert.Equal(new Vector3(120, 80, 0), GameObject.Find("cursor").transform.position);
    }

    [Fact]
    public void MenuStartLoadsTheLevelAndKeepsTheMusic()
    {
        Program.Open(0);
        Object.FindObjectOfType<MainMenu>().StartNextScene();
        // Engine.Frame runs any pending scene load at its end, so the checks need this frame.
        Engine.Frame();
        Assert.Null(GameObject.Find("menu"));
        Assert.NotNull(GameObject.Find("satellite"));
        Assert.NotNull(GameObject.Find("music"));
    }

    [Fact]
    public void MenuQuitAsksToQuit()
    {
        Application.quitRequested = false;
        Program.Open(0);
        Object.FindObjectOfType<MainMenu>().Quit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SatelliteMovesSidewaysToItsGoalAndStartsTheBurner()
    {
        Program.Open(1);
        DragMover satellite = Find<DragMover>("satellite");
        // Worked: the drag also aims two units up, yet y is expected to stay at 3, so only
        // sideways movement counts.
        Program.Drag(satellite.gameObject, -3, 5);
        Program.Wait(0.1f);
        Assert.Equal(3, satellite.transform.position.y);
        Assert.True(Vector2.Distance(satellite.transform.position, satellite.goalPoint) < 0.5f);
        Assert.False(satellite.engaged);
        Assert.Equal(new[] { true, false }, LevelController.instance.tasks.Select(t => t.isDone));
        // Single fails unless exactly one clip was played.
        Assert.Equal("burnerDrag", Find<AudioSource>("burner").played.Single().name);
    }

    [Fact]
    public void BurnerRisesThenLandsAndLightsThePool()
    {
        Program.Open(1);
        Burner burner = Find<Burner>("burner");
        Liquid pool = burner.pool.GetComponent<Liquid>();
        burner.fallFlag = true;
        float highest = 0;
        // 200 frames of 0.02 seconds give four seconds of game time; highest starts at 0, below
        // the burner's starting height of 3.
        for (int frame = 0; frame < 200; frame++)
        {
            Engine.Frame();
            highest = System.Math.Max(highest, burner.transform.position.y);
        }
        // Worked: airPos is at y 4 and floorPos at (-1, -2); child 0 is the flame.
        Assert.Equal(burner.airPos.position.y, highest);
        Assert.Equal(burner.floorPos.position, burner.transform.position);
        Assert.False(burner.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(burner.beaker.GetComponent<DragTarget>().canInteract);
        Assert.Equal(3, FiresLit(pool));
    }

    [Fact]
    public void PoolBurnsAndWaterPutsItOutAndTriesTheGears()
    {
        Program.Open(1);
        Liquid pool = Find<Liquid>("gaspool");
        pool.fireFlag = true;
        Engine.Frame();
        Assert.Equal(3, FiresLit(pool));
        pool.waterFlag = true;
        // Two frames, since deltaTime is 0.02.
        Program.Wait(0.04f);
        Assert.Equal(0, FiresLit(pool));
        Assert.True(Find<DOTweenAnimation>("gear2").isPlaying);
    }

    [Fact]
    public void BeakerFillsAtProfessorOrMermaidAndDousesThePool()
    {
        Program.Open(1);
        Beaker beaker = Find<Beaker>("beaker");
        Liquid pool = Find<Liquid>("gaspool");
        pool.fireFlag = true;
        // The beaker starts not interactable, so this first drag leaves it empty.
        Program.Drag(beaker.gameObject, -5, -2);
        Assert.False(beaker.filledWithWater);
        beaker.canInteract = true;
        Program.Drag(beaker.gameObject, -5, -2);
        Assert.True(beaker.filledWithWater);
        Assert.Equal("beakerFull", beaker.GetComponent<SpriteRenderer>().sprite.name);
        // Drag starts from the beaker's current position, so each drag continues from where the
        // last ended; the extra frame runs every Update once more before the checks.
        Program.Drag(beaker.gameObject, 0, -3);
        Engine.Frame();
        Assert.False(beaker.filledWithWater);
        Assert.Equal("beakerEmpty", beaker.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(0, FiresLit(pool));
        Program.Drag(beaker.gameObject, 7, -1);
        Assert.True(beaker.filledWithWater);
    }

    [Fact]
    public void RespiroTronTriesThenRunsEveryGearAndBubble()
    {
        Program.Open(1);
        RespiroTron tron = Find<RespiroTron>("respirotron");
        tron.gearTryFlag = true;
        // In this frame the try is expected to play gearBreak once and start gear 2 alone.
        Engine.Frame();
        Assert.Equal("gearBreak", tron.GetComponent<AudioSource>().played.Single().name);
        Assert.True(tron.gear2Anim.isPlaying);
        Assert.False(tron.gear1Anim.isPlaying);
        tron.gearSucceedFlag = true;
        Engine.Frame();
        DOTweenAnimation[] bubbles = { tron.bubble1, tron.bubble2, tron.bubble3 };
        Assert.All(bubbles.Concat(new[] { tron.gear1Anim, tron.gear2Anim, tron.gear3Anim, tron.gear4Anim, tron.smallBoxAnim }), a => Assert.True(a.isPlaying));
        Assert.All(bubbles, b => Assert.True(b.gameObject.activeSelf));
    }

    [Fact]
    public void OilCanFilledAtThePoolOilsTheGear()
    {
        Program.Open(1);
        // Moving the satellite to its goal completes task 0, as the satellite test shows, so the
        // oiling must complete task 1, since CompletedTask marks the first task not yet done.
        Program.Drag(GameObject.Find("satellite"), -3, 3);
        OilCan can = Find<OilCan>("oilcan");
        Program.Drag(can.gameObject, 6, -3);
        Assert.True(can.filledWithOil);
        Assert.Equal("oiled", can.rend.sprite.name);
        Program.Drag(can.gameObject, 4, 1);
        Engine.Frame();
        Assert.False(can.filledWithOil);
        Assert.Equal("noOil", can.rend.sprite.name);
        Assert.True(Find<Interactable>("lever").canInteract);
        Assert.True(Find<DOTweenAnimation>("gear1").isPlaying);
        Assert.True(LevelController.instance.tasks[1].isDone);
    }

    [Fact]
    public void TaskListShowsDescriptionsAndTicksInOrder()
    {
        Program.Open(1);
        LevelController level = LevelController.instance;
        // Find sees only active objects, and the texts were set by LevelController.Start during
        // Open's frame.
        level.instructionPanel.SetActive(true);
        Assert.Equal("move the sound satellite", Find<Text>("entry1").text);
        Assert.Equal("oil the broken gear", Find<Text>("entry2").text);
        level.CompletedTask();
        Assert.NotNull(GameObject.Find("tick1"));
        Assert.Null(GameObject.Find("tick2"));
        level.CompletedTask();
        Assert.NotNull(GameObject.Find("tick2"));
    }

    [Fact]
    public void KeysToggleTheInstructionPanelAndThePauseMenu()
    {
        Program.Open(1);
        LevelController level = LevelController.instance;
        // PressKey takes the lowercase name that PlayerAction compares its bindings against.
        Input.PressKey("i");
        Engine.Frame();
        Assert.True(level.instructionPanel.activeSelf);
        // Keys are cleared at the end of each frame, so the second toggle needs a second press.
        Input.PressKey("i");
        Engine.Frame();
        Assert.False(level.instructionPanel.activeSelf);
        Input.PressKey("escape");
        Engine.Frame();
        Assert.True(level.pauseMenu.gameObject.activeSelf);
        // Escape opens the pause menu and leaves the instruction panel as it was.
        Assert.False(level.instructionPanel.activeSelf);
    }

    // The branches those rest on, one case each.

    [Fact]
    public void DragWhileNotEngagedDoesNotMove()
    {
        Program.Open(1);
        DragMover satellite = Find<DragMover>("satellite");
        // Worked: the satellite starts at x -6 and must stay there.
        satellite.engaged = false;
        Program.Drag(satellite.gameObject, -4, 3);
        Assert.Equal(-6, satellite.transform.position.x);
    }

    [Fact]
    public void EmptyBeakerAtThePoolDoesNothing()
    {
        Program.Open(1);
        Liquid pool = Find<Liquid>("gaspool");
        pool.fireFlag = true;
        // Interactable but empty, so the fires and gear 2 must stay as they were.
        Find<Beaker>("beaker").canInteract = true;
        Program.Drag(GameObject.Find("beaker"), 0, -3);
        Engine.Frame();
        Assert.Equal(3, FiresLit(pool));
        Assert.False(Find<DOTweenAnimation>("gear2").isPlaying);
    }

    [Fact]
    public void EmptyCanAtTheGearDoesNothing()
    {
        Program.Open(1);
        OilCan can = Find<OilCan>("oilcan");
        Program.Drag(can.gameObject, 4, 1);
        // The can starts empty, so reaching the gear completes nothing.
        Assert.False(can.achieved);
        Assert.False(Find<Interactable>("lever").canInteract);
        Assert.False(LevelController.instance.tasks[0].isDone);
    }

    [Fact]
    public void OilingAgainDoesNotCompleteATaskAgain()
    {
        Program.Open(1);
        GameObject can = GameObject.Find("oilcan");
        for (int time = 0; time < 2; time++)
        {
            Program.Drag(can, 6, -3);
            // The satellite is not moved, so the first oiling lands on task 0 and the second must
            // not mark task 1.
            Program.Drag(can, 4, 1);
        }
        Assert.Equal(new[] { true, false }, LevelController.instance.tasks.Select(t => t.isDone));
    }

    [Fact]
    public void CompletedTaskWithEveryTaskDoneChangesNothing()
    {
        Program.Open(1);
        LevelController level = LevelController.instance;
        level.tasks.ForEach(t => t.isDone = true);
        level.CompletedTask();
        Assert.All(level.tasks, t => Assert.True(t.isDone));
        // Shown so that Find could see tick1 if it had been turned on.
        level.instructionPanel.SetActive(true);
        Assert.Null(GameObject.Find("tick1"));
    }
}
