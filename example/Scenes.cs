// The game's scenes, built in code as the Unity editor would have saved them: the objects that the
// scripts reach, their fields set as the Inspector would and their buttons wired. Art is left out:
// materials and textures are named placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using Greyman;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Scenes
{
    /// <summary>
    /// Thing puts every interactive object on layer 8, and the player's mask 1 &lt;&lt; 8 = 256
    /// selects exactly that layer. HouseLevels + VillaLevels gives the 15 rooms of the gameplay
    /// scene.
    /// </summary>
    public const int HouseLevels = 12, VillaLevels = 3, Interactable = 8;

    /// <summary>The build order.</summary>
    public static void Register()
    {
        // Registration order is the build order. With Splash at 0, House is at 4 and Villa at 5,
        // the numbers the level buttons pass to SelectScene.
        Engine.Register("Splash", SplashScene);
        Engine.Register("MainMenu", MainMenuScene);
        Engine.Register("ModeSelection", ModeSelectionScene);
        Engine.Register("LevelSelection", LevelSelectionScene);
        // House and Villa share one builder and differ only in the name of their hidden
        // environment object.
        Engine.Register("House", () => LevelScene("Environment"));
        Engine.Register("Villa", () => LevelScene("Villa Environment"));
        Engine.Register("GamePlay", GamePlayScene);
        Engine.Register("Test", TestScene);
        // Both ad scenes hold nothing but an admobdemo object.
        Engine.Register("NativeAdScene", () => Add<admobdemo>("admobdemo"));
        Engine.Register("RewardedVideoAdScene", () => Add<admobdemo>("admobdemo"));
    }

    private static void SplashScene()
    {
        Add<Splash>("Splash");
        Add<Adds>("Ads");
        // The shop object carries DonDestroy, and its panel starts hidden as a child of it.
        Make("ShopPanel", Add<DonDestroy>("Shop").transform, false);
    }

    private static void MainMenuScene()
    {
        var menu = Add<MenuManager>("MenuManager");
        var canvas = Make("Canvas").transform;
        // env and Environment are given the same hidden object.
        menu.env = menu.Environment = Make("Environment", null, false);
        menu.CoinsText = Text("coins", canvas);
        menu.loading = Make("loading", canvas, false);
        menu.sliderBar = Add<Slider>("loading bar", menu.loading.transform);
        menu.settingsPanel = Make("settings panel", canvas, false);
        menu.SensitivitSlider = Add<Slider>("sensitivity", menu.settingsPanel.transform);
        // The slider's new value is dropped: setSensitivity is called with no argument on every
        // change.
        menu.SensitivitSlider.onValueChanged.AddListener(value => menu.setSensitivity());
        Btn("play", canvas, menu.play);
        Btn("add coins", canvas, menu.AddCoins);
        Btn("more games", canvas, menu.moreGames);
        Btn("rate us", canvas, menu.rateUs);
        Btn("settings", canvas, () => menu.settingsPanel.SetActive(true));
        var shop = Btn("shop", canvas);
        // OpenShop is added to the shop button's own object, and its openShop becomes the click
        // listener.
        shop.onClick.AddListener(shop.gameObject.AddComponent<OpenShop>().openShop);
    }

    private static void ModeSelectionScene()
    {
        var mode = Add<ModeSelection>("ModeSelection");
        var canvas = Make("Canvas").transform;
        // The house button passes mode 0 and the villa button mode 1.
        Btn("house", canvas, () => mode.SelectMode(0));
        Btn("villa", canvas, () => mode.SelectMode(1));
    }

    private static void LevelSelectionScene()
    {
        var select = Add<LevelSelection>("LevelSelection");
        select.gameObject.AddComponent<AudioSource>();
        var canvas = Make("Canvas").transform;
        select.loading = Make("loading", canvas, false);
        select.sliderBar = Add<Slider>("loading bar", select.loading.transform);
        select.unlockPanel = Make("unlock panel", canvas, false);
        Btn("back", canvas, select.Back);
        select.LevelPanels = Add<ScrollRect>("levels", canvas);
        // House buttons cover levels 0 to 11 and pass scene 4. Villa buttons cover levels 12 to 14
        // and pass scene 5, the same offset of 12 that GameManager.LevelComplete uses for villa
        // levels.
        select.HouseMode = ModePanel("HouseMode", select, "level ", HouseLevels, 0, 4);
        select.VillahMode = ModePanel("VillaMode", select, "villa ", VillaLevels, 12, 5);
        // These casts hold because ModePanel creates each panel with a RectTransform.
        select.Home_mode = (RectTransform)select.HouseMode.transform;
        select.Villah_mode = (RectTransform)select.VillahMode.transform;
    }

    private static GameObject ModePanel(string name, LevelSelection select, string label, int count, int first, int scene)
    {
        // The RectTransform given at creation is what the casts in LevelSelectionScene need.
        // SetParent with false keeps the panel's local values under the scroll view.
        var panel = new GameObject(name, typeof(RectTransform));
        panel.transform.SetParent(select.LevelPanels.transform, false);
        for (int i = 0; i < count; i++)
        {
            // level is copied inside the loop so that each button's lambda keeps its own number.
            // Capturing i directly would give every button the loop's final value.
            int level = first + i;
            // Listeners run in the order given: "villa 2" calls PlayLvl(13) and then
            // SelectScene(5).
            var button = Btn(label + (i + 1), panel.transform, () => select.PlayLvl(level), () => select.SelectScene(scene)).transform;
            // The six children that LevelSelection indexes: 1 and 3 coloured, 2 the current marker, 5 the lock.
            Add<Image>("frame", button);
            Add<Image>("icon", button).color = new Color(0.5f, 0.5f, 0.5f);
            Add<Image>("current", button).enabled = false;
            Add<Image>("label", button);
            Text("number", button, (i + 1).ToString());
            Make("lock", button);
        }
        return panel;
    }

    private static void LevelScene(string environment)
    {
        Add<SceneLoader>("SceneLoader");
        // The environment starts hidden and is the only entry of EnvActivator's list.
        Add<EnvActivator>("EnvActivator").ENV = new[] { Make(environment, null, false) };
    }

    private static void GamePlayScene()
    {
        var game = Add<GameManager>("GameManager");
        // Only VillahLevels is set here, to 3. HouseLevels keeps its field default of 12, and
        // LevelComplete uses both to stop unlocking past a mode's last level.
        game.VillahLevels = VillaLevels;
        game.gameObject.AddComponent<LevelCountManager>();
        var paint = game.gameObject.AddComponent<PaintManager>();
        Add<OffScreenIndicatorManager>("indicators");

        var player = Add<Player>("Player");
        player.transform.position = new Vector3(0, 1, -3);
        player.InteractableMask = 1 << Interactable;
        // Objects on the interactable layer within 3 units can be acted on.
        player.interactabelRange = 3;
        player.gameObject.AddComponent<FirstPersonController>();
        var controls = player.gameObject.AddComponent<MyScript>();
        // The camera is a child of the player, so it moves and turns with it.
        game.Camera = Add<Camera>("PlayerCamera", player.transform);

        var canvas = Make("Canvas").transform;
        game.InfoText = Text("info", canvas);
        game.Interactionbtn = Btn("dispose", canvas);
        game.useBtn = Btn("use", canvas);
        // Both action buttons start hidden.
        game.Interactionbtn.gameObject.SetActive(false);
        game.useBtn.gameObject.SetActive(false);
        var hud = Make("controls", canvas).transform;
        controls.MoveJoystick = Add<FixedJoystick>("joystick", hud);
        controls.TouchField = Add<FixedTouchField>("touch field", hud);
        Material red = Paint("Red Paint", "red"), blue = Paint("Blue Paint", "blue"), wood = Paint("Wood Tiles", "wood");
        paint.FloorPaint = wood;
        Btn("red paint", hud, () => paint.SetPaint(red));
        Btn("blue paint", hud, () => paint.SetPaint(blue));
        Btn("wood tiles", hud, () => paint.SetPaint(wood));
        var pause = Make("PausePanel", canvas, false);
        Btn("pause", hud, () => pause.SetActive(true));
        pause.AddComponent<panelControls>();
        pause.AddComponent<Adsonthis>();
        Btn("home", pause.transform, () => game.LoadScene("MainMenu"));
        Btn("levels", pause.transform, () => game.LoadScene("LevelSelection"));
        // An empty name restarts the level, as replay does below.
        Btn("restart", pause.transform, () => game.LoadScene(""));
        game.WinPanel = Make("WinPanel", canvas, false);
        game.WinPanel.AddComponent<Adsonthis>();
        Btn("main menu", game.WinPanel.transform, () => game.LoadScene("MainMenu"));
        Btn("level selection", game.WinPanel.transform, () => game.LoadScene("LevelSelection"));
        Btn("replay", game.WinPanel.transform, () => game.LoadScene(""));

        var timelines = Add<TimelineManager>("Timelines");
        // The Rigidbody the timelines hold is added to the player object itself.
        timelines.Player = player.gameObject.AddComponent<Rigidbody>();
        timelines.CutsceneCamera = Add<Camera>("cutscene camera", timelines.transform, false);
        timelines.Fade = Add<CanvasGroup>("fade", canvas);
        timelines.SkipButton = Btn("skip", canvas);
        timelines.CutscenesHideObjects = new[] { hud.gameObject };
        timelines.CutscenesShowObject = new[] { Make("letterbox", canvas, false) };
        timelines.AllCutscenesAssets = Make("cutscenes", timelines.transform);
        timelines.playableDirector = Add<PlayableDirector>("director", timelines.transform);
        var tourDirector = Add<PlayableDirector>("tour director", timelines.transform);
        var cutscenes = new Dictionary<PlayableAsset, GameObject>();
        // Intro is appended before outro, in the same order as Cutscene's Intro and Outro, lasting
        // 5 and 4 seconds.
        foreach (var (name, seconds) in new[] { ("intro", 5), ("outro", 4) })
        {
            var timeline = Timeline(name, seconds);
            timelines.Custscens.Add(timeline);
            // Each cutscene's events object starts hidden under the cutscene assets. Its start and
            // end listeners switch isTimeLine on and off.
            var events = Add<TimelineEvents>(name + " cutscene", timelines.AllCutscenesAssets.transform, false);
            events.OnTimelineStart.AddListener(() => timelines.isTimeLine(true));
            events.OnTimelineEnd.AddListener(() => timelines.isTimeLine(false));
            // The dictionary maps each timeline asset to the object that is shown while it plays.
            // The directors' played and stopped handlers below look it up.
            cutscenes[timeline] = events.gameObject;
        }
        var intro = Btn("cutscene", hud);
        // The cutscene button plays through its TimelineController's Play. The tour button instead
        // plays its own timeline on a separate director.
        intro.onClick.AddListener(intro.gameObject.AddComponent<TimelineController>().Play);
        var tour = Btn("tour", hud).gameObject.AddComponent<TimelineController>();
        tour.OverideThisTimeline = Timeline("tour", 6);
        // The tour runs on tourDirector rather than the manager's director, so it is switched by
        // its own played and stopped handlers.
        tour.GetComponent<Button>().onClick.AddListener(() => tour.PlayThisTimeline(tourDirector));
        cutscenes[tour.OverideThisTimeline] = Make("tour cutscene", timelines.AllCutscenesAssets.transform, false);
        // The tour's skip button is a child of the tour cutscene object, so it shows only while
        // that object is active.
        tour.SkipButton = Btn("skip tour", cutscenes[tour.OverideThisTimeline].transform);
        foreach (var director in new[] { timelines.playableDirector, tourDirector })
        {
            // The timelines switch their cutscene objects on while they play.
            director.played += d => cutscenes[d.playableAsset].SetActive(true);
            director.stopped += d => cutscenes[d.playableAsset].SetActive(false);
        }

        var items = Add<ItemsButtonManager>("ItemsButtonManager");
        items.cam = game.Camera;
        items.PlacementImage = Add<Image>("PlacementImage", canvas);
        items.ButtonsContainer = Make("items panel", canvas, false);
        items.ButtonsParent = Make("items", items.ButtonsContainer.transform).transform;
        // The prefab's click is wired to an ItemButtonClick on the same object, and a price text
        // is added as its child.
        items.buttonPrefab = Engine.MakeAsset(new GameObject("ItemButton")).AddComponent<Button>();
        items.buttonPrefab.onClick.AddListener(items.buttonPrefab.gameObject.AddComponent<ItemButtonClick>().OnClick);
        Text("price", items.buttonPrefab.transform);
        var furniture = ScriptableObject.CreateInstance<ItemsLoader>();
        // Lamp is free and always unlocked. Sofa costs 300, Piano 900 and Rug 100, and Rug lists
        // level 0 as incompatible. With 250 coins the Sofa is neither paid for nor placed.
        furniture.Items_Details = new[] { Item("Lamp", 0, true), Item("Sofa", 300), Item("Piano", 900), Item("Rug", 100, false, 0) };

        var rooms = Add<RoosActivator>("RoosActivator");
        // There is one room per level, 12 house rooms and then 3 villa rooms, so a level index
        // from 0 to 14 picks both its room and its placement group.
        rooms.rooms = new GameObject[HouseLevels + VillaLevels];
        items._levels = new GameObject[rooms.rooms.Length];
        for (int i = 0; i < rooms.rooms.Length; i++)
        {
            // i = 12 gives "Villa Room 1". Every room starts hidden.
            var room = rooms.rooms[i] = Make(i < HouseLevels ? "Room " + (i + 1) : "Villa Room " + (i - HouseLevels + 1), rooms.transform, false);
            // _levels holds each room's spots object, whose stands ItemButtonClick walks for the
            // current level.
            items._levels[i] = Room(room.transform, game, paint, timelines, furniture);
        }
    }

    /// <summary>Four stages (two items to dispose, dirt, two walls, a floor) and two placement spots, one depending on the other.</summary>
    private static GameObject Room(Transform room, GameManager game, PaintManager paint, TimelineManager timelines, ItemsLoader furniture)
    {
        // Task counts match the objects: two rubbish items, one patch of dirt, two walls and one
        // floor. Each stage starts hidden until the previous stage's OnComplete calls its Init.
        EventManager dispose = Stage("dispose stage", room, 2), vacuum = Stage("vacuum stage", room, 1),
            painting = Stage("paint stage", room, 2), tiling = Stage("tile stage", room, 1);
        Thing<DisposableItems>("rubbish 1", dispose.transform, new Vector3(-3, 0.5f, 0), Vector3.one * 0.5f);
        Thing<DisposableItems>("rubbish 2", dispose.transform, new Vector3(-1.5f, 0.5f, 0), Vector3.one * 0.5f);
        Renderer(Thing<VaccumCleaningController>("dirt", vacuum.transform, new Vector3(0, 0.05f, 2), new Vector3(1, 0.1f, 1)), Paint("Dirt", "dirt"));
        Material wall = Paint("Wall", "plaster"), floor = Paint("Floor", "concrete");
        var walls = Make("walls", room).transform;
        for (int i = 0; i < 2; i++)
        {
            // Walls stand at x = -2 and x = 2 (i * 4 - 2), 3 by 2 units and 0.2 thick.
            var w = Thing<WallPaintController>("wall " + (i + 1), walls, new Vector3(i * 4 - 2, 1, 5), new Vector3(3, 2, 0.2f));
            (w.interacted, w.targetmaterialIndex) = (true, 1);
            // Material order sets the indexes: skirting is 0 and the wall paint is 1, the
            // targetmaterialIndex given above. The walls also start marked as interacted.
            Renderer(w, Paint("Skirting", "skirting"), wall);
        }
        var floors = Make("floors", room).transform;
        // The floor is 10 by 10 at the room's origin and also starts marked as interacted.
        var f = Thing<FloorTillingController>("floor", floors, Vector3.zero, new Vector3(10, 0.02f, 10));
        f.interacted = true;
        Renderer(f, floor);
        Make("door", room).transform.position = new Vector3(0, 1, -6);

        // The room's TimelineEvents starts the chain. Its start runs timelines.Init and then
        // dispose.Init, each stage's OnComplete inits the next, and tiling's completion ends the
        // level.
        var start = room.gameObject.AddComponent<TimelineEvents>();
        start.OnTimelineStart.AddListener(timelines.Init);
        start.OnTimelineStart.AddListener(dispose.Init);
        // Each stage's conditionalEvents tell PaintManager which objects that stage works on.
        dispose.conditionalEvents.AddListener(() => paint.setDisposeInteracted(dispose.gameObject));
        dispose.OnComplete.AddListener(vacuum.Init);
        vacuum.conditionalEvents.AddListener(() => paint.setVaccumInteracted(vacuum.gameObject));
        vacuum.OnComplete.AddListener(painting.Init);
        painting.conditionalEvents.AddListener(() => paint.setPaintInteracted(walls.gameObject));
        // The painting stage targets the room's plain wall material, and the tiling stage targets
        // its concrete floor.
        painting.conditionalEvents.AddListener(() => paint.setTargetMaterial(wall));
        painting.conditionalEvents.AddListener(() => paint.SetWalls(walls.gameObject));
        painting.OnComplete.AddListener(tiling.Init);
        tiling.conditionalEvents.AddListener(() => paint.setTilingInteracted(floors.gameObject));
        tiling.conditionalEvents.AddListener(() => paint.setTargetMaterial(floor));
        tiling.OnComplete.AddListener(game.LevelComplete);
        // The shortcut buttons sit under their stage objects, so they show only while that stage
        // is active.
        Btn("paint all", painting.transform, paint.SetAllTextures);
        Btn("tile all", tiling.transform, paint.SetAllTilingTextures);

        var spots = Make("spots", room);
        // Host.Click refuses any button under a CanvasGroup that does not block raycasts, so this
        // group decides whether both spots can be clicked.
        spots.AddComponent<CanvasGroup>();
        // SortOrder and _dependentOn are private instance fields of the component's own type, set
        // through reflection. A misspelt name makes GetField return null, and the call then
        // throws.
        Set(spots.AddComponent<WorldRaycaster>(), "SortOrder", 1);
        var first = Spot("spot 1", spots.transform, new Vector3(-2, 1, 3), furniture);
        // Spot 2 depends on spot 1.
        Set(Spot("spot 2", spots.transform, new Vector3(2, 1, 3), furniture), "_dependentOn", new[] { first });
        // The spots object, not the room, is returned and becomes the room's entry in _levels.
        return spots;
    }

    private static PlacementButton Spot(string name, Transform parent, Vector3 position, ItemsLoader items)
    {
        // Each stand has two children in a fixed order: the PlacementButton first, then the place
        // for the item. ItemButtonClick reads GetChild(0) of every stand, so the button must be
        // added before the place.
        var stand = Make(name + " stand", parent).transform;
        stand.localPosition = position;
        var spot = Add<PlacementButton>(name, stand);
        // The button is offset from its stand by its own PositionOffset.
        spot.transform.localPosition = spot.PositionOffset;
        // The outline starts off.
        spot.gameObject.AddComponent<Outline>().enabled = false;
        spot.GetComponent<Button>().onClick.AddListener(spot.OnClick);
        spot.CurrentItems = items;
        // trans is the empty place under the stand that holds the chosen item.
        spot.trans = Make(name + " place", stand).transform;
        return spot;
    }

    private static void TestScene()
    {
        Add<admobdemo>("admobdemo");
        var canvas = Make("Canvas").transform;
        // The Facebook-side calls are always listed. The Adds calls are listed only when an Adds
        // object exists in the scene.
        var calls = new List<(string, UnityAction)>
        {
            ("load FB interstitial", AddsCalling.LoadFbInterstitial), ("FB banner top", AddsCalling.BannerAtTop),
            ("FB banner bottom", AddsCalling.BannerAtBottom), ("FB native", AddsCalling.ShowFbNative),
            ("hide FB native", AddsCalling.HideFbNative), ("banner ads", AddsCalling.BannerAds)
        };
        // The ads object is kept from the splash.
        var adds = UnityEngine.Object.FindObjectOfType<Adds>();
        if (adds)
            calls.AddRange(new (string, UnityAction)[]
            {
                ("banner top left", adds.BannerTopLeft), ("banner top right", adds.BannerTopRight),
                ("banner top center", adds.BannerTopCenter), ("banner bottom left", adds.BannerBottomLeft),
                ("banner bottom right", adds.BannerBottomRight), ("banner bottom center", adds.BannerBottomCenter),
                ("hide banner", adds.HideAdmobBannerAd), ("interstitial", adds.ShowAdmobInterstitialAd),
                ("analytics", adds.LogGoogleAnalytics), ("chartboost", adds.ShowChartboost),
                ("unity ad", adds.ShowUnityAd), ("reward", adds.AdmobReward)
            });
        // Each entry becomes a button named by its label that calls its method when clicked.
        foreach (var (name, call) in calls) Btn(name, canvas, call);
    }

    private static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // Parenting with false keeps the object's local values. A null parent leaves it at the
        // scene root.
        if (parent) go.transform.SetParent(parent, false);
        // Activation is set last, after parenting.
        go.SetActive(active);
        return go;
    }

    private static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component =>
        Make(name, parent, active).AddComponent<T>();

    private static Button Btn(string name, Transform parent, params UnityAction[] calls)
    {
        var button = Add<Button>(name, parent);
        // Listeners are added, and run, in the order given. A button given none does nothing when
        // clicked.
        foreach (var call in calls) button.onClick.AddListener(call);
        return button;
    }

    private static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        var t = Add<TextMeshProUGUI>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>A private serialised field, set as the Inspector would.</summary>
    private static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    private static EventManager Stage(string name, Transform room, int tasks)
    {
        var stage = Add<EventManager>(name, room, false);
        stage.TaskCount = tasks;
        return stage;
    }

    private static T Thing<T>(string name, Transform parent, Vector3 position, Vector3 size) where T : Component
    {
        var thing = Add<T>(name, parent);
        // Every Thing goes on layer 8 with a collider, so the player's mask of 256 finds it.
        // Position and scale are local to the parent.
        thing.gameObject.layer = Interactable;
        thing.gameObject.AddComponent<Collider>();
        (thing.transform.localPosition, thing.transform.localScale) = (position, size);
        return thing;
    }

    /// <summary>
    /// Materials keep the order passed: the first is index 0.
    /// </summary>
    private static void Renderer(Component c, params Material[] materials) =>
        c.gameObject.AddComponent<MeshRenderer>().sharedMaterials = materials;

    /// <summary>
    /// Each call makes a new material and texture, so every room gets its own Wall and Floor, and
    /// the two walls each get their own Skirting.
    /// </summary>
    private static Material Paint(string name, string texture) => new Material(name) { mainTexture = new Texture { name = texture } };

    private static TimelineAsset Timeline(string name, double seconds)
    {
        // duration is in seconds.
        var timeline = ScriptableObject.CreateInstance<TimelineAsset>();
        (timeline.name, timeline.duration) = (name, seconds);
        return timeline;
    }

    private static ItemDetails Item(string name, int price, bool free = false, params int[] incompatible)
    {
        // Pref is the item's name, so buying the Sofa stores the PlayerPrefs key "Sofa" as 1.
        var item = Engine.MakeAsset(new GameObject(name)).AddComponent<ItemDetails>();
        (item.name, item.price, item.Pref, item.AlwaysUnlocked) = (name, price, name, free);
        // The incompatible values are level indexes. When none are passed, the list gains nothing.
        item.UnCompatibleLevels.AddRange(incompatible);
        return item;
    }
}
