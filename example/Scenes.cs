/*
 * Builds each scene by creating objects, which join the engine's object list as they are made,
 * then adding components and filling their fields, private ones through reflection. AddComponent
 * runs Awake at once, before the fields set below it; Start only runs on the next Engine.Frame,
 * which Program.Open calls after the builder returns, so every field set here is in place by
 * Start. Positions are world units, one unit being 100 screen pixels.
 */
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// Builds the game's two scenes as their inspectors would, with placeholder sprites and clips.
public static class Scenes
{
    // Scene 0: the main menu and the music that plays on.
    public static void Menu()
    {
        // Camera.main is the first active camera, and each scene makes one.
        Make("camera", 0, 0).AddComponent<Camera>();
        MainMenu menu = Make("menu", 0, 0).AddComponent<MainMenu>();
        SetPrivate(menu, "cursorObject", Make("cursor", 0, 0));
        GameObject music = Make("music", 0, 0);
        // The menu test expects this object still to be found once the level has loaded.
        music.AddComponent<AudioDontDestroy>();
        music.AddComponent<AudioSource>();
    }

    // Scene 1: the level, in world units.
    public static void Level()
    {
        Make("camera", 0, 0).AddComponent<Camera>();
        GameObject burner = Make("burner", -1, 3);
        GameObject gasPool = Make("gaspool", 0, -3);
        GameObject beaker = Make("beaker", 3, 0);
        GameObject respiroTron = Make("respirotron", 4, 3);

        // Worked: the goal (-3, 3) lies three units to the right, and the satellite counts as
        // there within 0.5 of it.
        DragMover satellite = Make("satellite", -6, 3).AddComponent<DragMover>();
        satellite.engaged = true;
        satellite.hasGoalPoint = true;
        satellite.goalPoint = new Vector2(-3, 3);
        satellite.goalPointActivationDistance = 0.5f;
        satellite.dEnum = DragMoverEnum.soundSatellite;
        satellite.burner = burner;
        satellite.dragSFX = Clip("satelliteDrag");
        satellite.gameObject.AddComponent<AudioSource>();

        Burner burnerScript = burner.AddComponent<Burner>();
        burnerScript.airPos = Make("airPos", -1, 4).transform;
        burnerScript.floorPos = Make("floorPos", -1, -2).transform;
        // The flame is the burner's only child, so the burner test's GetChild(0) finds it; airPos
        // and floorPos are not parented.
        Make("flame", -1, 3, burner);
        burnerScript.beaker = beaker;
        burnerScript.pool = gasPool;
        burnerScript.burnerDragSFX = Clip("burnerDrag");
        burner.AddComponent<AudioSource>();

        Liquid liquid = gasPool.AddComponent<Liquid>();
        // The fires start hidden, and the tests count them by activeSelf.
        liquid.fireObject1 = Make("fire1", -0.5f, -3, gasPool, false);
        liquid.fireObject2 = Make("fire2", 0, -3, gasPool, false);
        liquid.fireObject3 = Make("fire3", 0.5f, -3, gasPool, false);
        liquid.respiroTron = respiroTron;
        liquid.fireStart = Clip("fireStart");
        liquid.fireOut = Clip("fireOut");
        gasPool.AddComponent<AudioSource>();

        Beaker beakerScript = beaker.AddComponent<Beaker>();
        beakerScript.professor = Make("professor", -5, -2);
        beakerScript.mermaid = Make("mermaid", 7, -1);
        beakerScript.distanceToProfessorThreshold = 1;
        beakerScript.distanceToMermaidThreshold = 1;
        beakerScript.gasPool = gasPool;
        beakerScript.distanceToGasPool = 1;
        beakerScript.respiroTron = respiroTron;
        // Index 0 is the full sprite and index 1 the empty one, which the renderer shows first.
        beakerScript.sprites = new[] { Sprite("beakerFull"), Sprite("beakerEmpty") };
        SpriteRenderer beakerRenderer = beaker.AddComponent<SpriteRenderer>();
        beakerRenderer.sprite = beakerScript.sprites[1];
        SetPrivate(beakerScript, "beakerRenderer", beakerRenderer);

        RespiroTron tron = respiroTron.AddComponent<RespiroTron>();
        // Each animation is a child at the tron's position; gears and the small box start active,
        // the bubbles hidden.
        tron.gear1Anim = Animation("gear1", respiroTron, true);
        tron.gear2Anim = Animation("gear2", respiroTron, true);
        tron.gear3Anim = Animation("gear3", respiroTron, true);
        tron.gear4Anim = Animation("gear4", respiroTron, true);
        tron.smallBoxAnim = Animation("smallbox", respiroTron, true);
        tron.bubble1 = Animation("bubble1", respiroTron, false);
        tron.bubble2 = Animation("bubble2", respiroTron, false);
        tron.bubble3 = Animation("bubble3", respiroTron, false);
        tron.gearBreak = Clip("gearBreak");
        respiroTron.AddComponent<AudioSource>();

        OilCan oilCan = Make("oilcan", 2, -3).AddComponent<OilCan>();
        // Unlike the beaker, the can is interactable from the start.
        oilCan.canInteract = true;
        oilCan.oilPool = Make("oilpool", 6, -3);
        oilCan.brokenGear = Make("brokengear", 4, 1);
        oilCan.distanceToGasPool = 1;
        oilCan.distanceToBrokenGearThreshold = 1;
        oilCan.rhombusLever = Make("lever", 5, 1);
        oilCan.rhombusLever.AddComponent<Interactable>();
        oilCan.respiroTron = respiroTron;
        oilCan.fillOil = Clip("fillOil");
        oilCan.gearOiled = Clip("gearOiled");
        oilCan.noOil = Sprite("noOil");
        oilCan.oiled = Sprite("oiled");
        oilCan.rend = oilCan.gameObject.AddComponent<SpriteRenderer>();
        oilCan.rend.sprite = oilCan.noOil;
        oilCan.gameObject.AddComponent<AudioSource>();

        LevelController level = Make("levelcontroller", 0, 0).AddComponent<LevelController>();
        // The panel starts hidden, and GameObject.Find and the frame loop see only objects active
        // with all their parents, so entries and ticks under it are neither found nor started
        // until it is shown; LevelController.Start still reaches them through its list.
        level.instructionPanel = Make("instructions", -7, 4, null, false);
        string[] descriptions = { "move the sound satellite", "oil the broken gear" };
        for (int i = 0; i < descriptions.Length; i++)
        {
            // Tasks and entries are added in step, since CompletedTask ticks entry i for task i.
            // Worked: i = 1 gives entry2 at (-7, 2) with a hidden tick2 at (-8, 2).
            level.tasks.Add(new Task { description = descriptions[i] });
            InstructionEntry entry = Make("entry" + (i + 1), -7, 3 - i, level.instructionPanel).AddComponent<InstructionEntry>();
            SetPrivate(entry, "descriptionText", entry.gameObject.AddComponent<Text>());
            SetPrivate(entry, "imageObject", Make("tick" + (i + 1), -8, 3 - i, entry.gameObject, false));
            level.instructionEntries.Add(entry);
        }
        level.pauseMenu = Make("pausemenu", 0, 0, null, false).AddComponent<PauseMenu>();
    }

    private static GameObject Make(string name, float x, float y, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // The position is set before parenting and SetParent leaves it unchanged, so positions
        // stay world points.
        gameObject.transform.position = new Vector3(x, y, 0);
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform);
        }
        // This is the object's own flag; whether it counts as active also depends on its parents.
        gameObject.SetActive(active);
        return gameObject;
    }

    private static DOTweenAnimation Animation(string name, GameObject parent, bool active) => Make(name, parent.transform.position.x, parent.transform.position.y, parent, active).AddComponent<DOTweenAnimation>();

    /// <summary>
    /// Sprites and clips carry only a name, which the tests compare.
    /// </summary>
    private static Sprite Sprite(string name) => new Sprite { name = name };

    private static AudioClip Clip(string name) => new AudioClip { name = name };

    // Sets a private [SerializeField] field, as the inspector does.
    private static void SetPrivate(object target, string field, object value) => target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
}
