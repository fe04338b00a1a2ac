// Builds the game's two scenes in code, as the engine would load them from the project's scene
// files. Art is not drawn: each object is a blank placeholder with the components the scripts use.
using UnityEngine;

/// <summary>
/// Each builder runs inside Engine.LoadNow after the old scene has been cleared, and the engine
/// sends Awake to the new behaviours only after the builder returns; an object that is still
/// inactive at that point gets no Awake.
/// </summary>
public static class Scenes
{
    /// <summary>Build order: 0 "Gameplay", 1 "Main Menu".</summary>
    public static void Register()
    {
        // Calling Register again replaces both entries in place under the same names, so the build
        // indices stay the same.
        Engine.AddScene("Gameplay", Gameplay);
        Engine.AddScene("Main Menu", MainMenu);
    }

    /// <summary>
    /// Every object sits on the y = 0 plane at the given x and z; with the defaults it has no
    /// parent and stands at the origin.
    /// </summary>
    private static GameObject Make(string name, Transform parent = null, float x = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.position = new Vector3(x, 0, z);
        return made;
    }

    /// <summary>
    /// This returns the added component rather than the object, so callers use .gameObject or
    /// .transform to reach the object.
    /// </summary>
    private static T Make<T>(string name, Transform parent = null, float x = 0, float z = 0) where T : Component, new()
    {
        return Make(name, parent, x, z).AddComponent<T>();
    }

    /// <summary>
    /// Returning the same object lets the call wrap a Make inline; a hidden object is missed by
    /// GameObject.Find and is not woken at load.
    /// </summary>
    private static GameObject Hidden(GameObject made)
    {
        made.SetActive(false);
        return made;
    }

    private static void Gameplay()
    {
        // The dialogs come first, so that their Start runs before the bike's Game looks them up.
        Make<MissionStatDialog>("MissionStatDialog").gameObject.AddComponent<TextMesh>();
        Transform pause = Make<PauseDialog>("PauseDialog").transform;
        // These child names are the ones PauseDialog.Start finds with FindChild; "MenuButton" is
        // stored as its HomeButton, and a missing child would make Start throw.
        Make<DialogButton>("ResumeButton", pause);
        Make<DialogButton>("RestartButton", pause);
        Make<DialogButton>("MenuButton", pause);
        GameOverDialog gameOver = Make<GameOverDialog>("GameOverDialog");
        Transform over = gameOver.transform;
        // The three game-over buttons are spread along x at -2, 0 and 2, and each is a child of
        // the dialog.
        Make<DialogButton>("MenuButton", over, -2);
        Make<DialogButton>("RestartButton", over, 0);
        Make<DialogButton>("NextButton", over, 2);
        Make("caption_failed", over);
        Make("caption_levelcomplete", over);
        // The removeads object starts hidden and is also held on the dialog's field, so the dialog
        // can show it later.
        gameOver.removeads = Hidden(Make("removeads", over));
        gameOver.time = Make<TextMesh>("time", over);
        gameOver.cash = Make<TextMesh>("cash", over);
        gameOver.total_cash = Make<TextMesh>("total_cash", over);
        Transform rate = Make<RateUsDialog>("RateUsDialog").transform;
        // These two buttons are children of the rate dialog, as the two before were of the pause
        // dialog.
        Make<DialogButton>("RateButton", rate);
        Make<DialogButton>("RateLaterButton", rate);
        ObjectiveDialog objective = Make<ObjectiveDialog>("ObjectiveDialog");
        // ObjectiveDialog needs its own TextMesh for SetText and a child named CrossButton for its
        // Start.
        objective.gameObject.AddComponent<TextMesh>();
        Make<DialogButton>("CrossButton", objective.transform);
        Make("timeupObject");

        Transform hud = Make("HUD").transform;
        Make<TextMesh>("LevelNo", hud);
        Make<TextMesh>("text_gametime", hud);
        Make<TextMesh>("text_gamecash", hud);
        Make<DialogButton>("PauseButton", hud);
        Make<DialogButton>("SirenButton", hud);
        Make<DialogButton>("headLightsButton", hud);
        Make("Siren");
        Make("HeadLight");
        Make("Controller");
        GameObject joystick = Hidden(Make("joystick"));
        Make("WheelParticle");
        // The object named "Black" gets a material named "black", so "show Black" reports
        // "material black".
        Renderer black = Make<Renderer>("Black");
        black.material = new Material("black");
        black.gameObject.AddComponent<RenderOrder>().order = 3;
        Make<Timer>("Timer");

        // A single object carries objectivedisable, the TextMesh and Objectives, and levelTxt
        // points back at that same object, so GetObjectiveTitle reads the text that
        // objectivedisable writes.
        objectivedisable board = Make<objectivedisable>("Objectives");
        board.gameObject.AddComponent<TextMesh>();
        board.gameObject.AddComponent<Objectives>();
        board.levelTxt = board.gameObject;
        board.hudcamera = Make<Camera>("HUDCamera").gameObject;
        // The second HUD camera starts hidden, while HUDCamera stays active.
        board.hcamera = Hidden(Make<Camera>("hcamera").gameObject);
        // The hidden joystick is shared: the same object is also assigned to game.joy below.
        board.joystick = joystick;
        helpfunctions info = Make<helpfunctions>("InfoButton");
        info.objective = board.gameObject;
        info.hud = hud.gameObject;

        Game game = Make<Game>("bike");
        GameObject bike = game.gameObject;
        // The tag has to be "bike", because Ring.OnTriggerEnter counts a ring only when the
        // collider entering it is tagged "bike".
        bike.tag = "bike";
        bike.AddComponent<BikeGUI>();
        bike.AddComponent<Rigidbody>();
        // Play runs during building, so the engine sound already reads as playing before the first
        // frame.
        bike.AddComponent<AudioSource>().Play();
        bike.AddComponent<AudioListener>();
        bike.AddComponent<Collider>();
        game.joy = joystick;
        game.chainMaterial1 = new Material("chain1");
        game.chainMaterial2 = new Material("chain2");
        game.bikeChain = Make<Renderer>("chain", bike.transform).gameObject;
        // The chain starts out with chainMaterial1, and chainMaterial2 is kept on Game for later
        // use.
        game.bikeChain.renderer.material = game.chainMaterial1;
        // PoliceAnimation is a child of the bike, placed 5 units behind it on z.
        game.policeAnimation = Make("PoliceAnimation", bike.transform, 0, -5);
        // The four sc transforms form a row at x = 100, at z = 10, 20, 30 and 40.
        game.sc1 = Make("sc1", null, 100, 10).transform;
        game.sc2 = Make("sc2", null, 100, 20).transform;
        game.sc3 = Make("sc3", null, 100, 30).transform;
        game.sc4 = Make("sc4", null, 100, 40).transform;

        // Fifteen layouts, one a level, each with three rings of each kind.
        levels layouts = Make<levels>("levels");
        layouts.bike = new[] { bike };
        layouts.level = new GameObject[15];
        string[] kinds = { "circle", "square", "pentagon", "fire" };
        for (int n = 0; n < 15; n++)
        {
            // The name "level" + (n + 1) means level[0] is "level1" and level[14] is "level15".
            layouts.level[n] = Make("level" + (n + 1), layouts.transform);
            for (int k = 0; k < kinds.Length; k++)
            {
                for (int i = 1; i <= 3; i++)
                {
                    // A ring's x comes from its kind and its z from its number; for example, level
                    // 1's "square2" has k = 1 and i = 2, which places it at x 10, z 20.
                    GameObject ring = Make(kinds[k] + i, layouts.level[n].transform, k * 10, i * 10);
                    // The tag repeats the kind because Ring chooses which counter to raise by the
                    // tag.
                    ring.tag = kinds[k];
                    ring.AddComponent<Ring>();
                    ring.AddComponent<RotationScript>();
                    ring.AddComponent<Collider>();
                }
            }
            // Every layout is hidden once its rings are built, so no ring is active when the scene
            // starts.
            Hidden(layouts.level[n]);
        }

        string[] places = { "Pick", "Refuel", "ShoppingMall_1", "Hospital", "RepairShop" };
        for (int p = 0; p < places.Length; p++)
        {
            // Each of the five places gets a Point and a Collider, placed at x = -20 from z 0
            // ("Pick") up to z 40 ("RepairShop").
            Make<Point>(places[p], null, -20, p * 10).gameObject.AddComponent<Collider>();
        }
        // The three extra malls are bare objects without a Collider, so Physics.Raycast can never
        // hit them.
        Make("ShoppingMall_2", null, -30, 10);
        Make("ShoppingMall_3", null, -30, 20);
        Make("ShoppingMall_4", null, -30, 30);

        PathWay path = Make<PathWay>("LionPath");
        // The four nodes mark the corners of a 10 × 10 square at x 50–60 and z 0–10; isCircular
        // stays false.
        path.nodes = new[]
        {
            Make("node1", path.transform, 50, 0).transform,
            Make("node2", path.transform, 50, 10).transform,
            Make("node3", path.transform, 60, 10).transform,
            Make("node4", path.transform, 60, 0).transform
        };
        Way_Points lion = Make<Way_Points>("LION", null, 50, -10);
        lion.gameObject.AddComponent<Animation>();
        lion.gameObject.AddComponent<Animator>();
        lion.player = lion.transform;
        lion.path = path;
        // The lion starts on its path at node2, its custom start node.
        lion.isCustomStart = true;
        // path.nodes[1] is node2, which stands at (50, 0, 10), 20 units ahead of the lion's start
        // on z.
        lion.objectToMoveTowards = path.nodes[1];
        lion.speed = 15;
        lion.turnSpeed = 30;
        lion.cameraFollow1 = Make<Camera>("LionCamera1").gameObject;
        // Only the first lion camera is active at the start, and the second one is hidden.
        lion.cameraFollow2 = Hidden(Make<Camera>("LionCamera2").gameObject);

        // The cutter's ray runs along +x, where a cutter-tagged blade lies.
        cutterattachmnt cutter = Make<cutterattachmnt>("CutterAttachment", null, 0, 500);
        cutter.Cutter = Hidden(Make("Cutter"));
        cutter.Cutterbn = Make("Cutterbn");
        // The blade's sphere uses the stub's default radius of 0.5, so a ray cast from the cutter
        // at x 0 along +x enters it at x 9.5.
        Make<Collider>("Blade", null, 10, 500).tag = "cutter";
    }

    /// <summary>
    /// Four screen roots are left active, and only LoadingBackground starts hidden.
    /// </summary>
    private static void MainMenu()
    {
        SceneSwitcher switcher = Make<SceneSwitcher>("SceneSwitcher");
        switcher.MainMenuScene = Make("MainMenuScene");
        switcher.LevelSelectionScene = Make("LevelSelectionScene");
        switcher.ModeSelectionScene = Make("ModeSelectionScene");
        // FreeMode is a child of ModeSelectionScene, so it is active only while that root is
        // active.
        Make<free4mode>("FreeMode", switcher.ModeSelectionScene.transform);
        switcher.CarSelectionScene = Make("CarSelectionScene");
        switcher.LoadingBackground = Hidden(Make("LoadingBackground"));
    }
}
