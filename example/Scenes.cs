// The engine's part in the game: the four scenes the scripts load and the prefabs they clone, with
// just the objects, names, tags, components and field values the scripts look up (no art).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
    /// <summary>
    /// Shared click-sound prefab, handed to the menu scripts of MenuScene, CarShopScene and
    /// MainLevel as their clickSound.
    /// </summary>
    static GameObject clickSound;
    /// <summary>
    /// The prefab lists are filled once in Register and handed to every build of MainLevel, so each
    /// load of that scene gets these same prefab objects, not new ones.
    /// </summary>
    static readonly List<GameObject> trucks = new List<GameObject>();
    static readonly List<GameObject> trailers = new List<GameObject>();
    static readonly List<GameObject> cargoes = new List<GameObject>();
    static readonly List<GameObject> carsAI = new List<GameObject>();

    /// <summary>Makes the prefabs and registers the scenes.</summary>
    public static void Register()
    {
        // Clearing first keeps a second Register from doubling every list, since the lists are
        // static and outlive it.
        trucks.Clear();
        trailers.Clear();
        cargoes.Clear();
        carsAI.Clear();
        clickSound = Engine.Prefab("ClickSound");
        Add<AudioSource>(clickSound);
        Add<ClickSound>(clickSound).clickAudioClip = Clip("click", 0.2f);
        // Three cargo prefabs, Cargo0 to Cargo2, with no components, later given to
        // MyGameManager.cargoObjects.
        for (int i = 0; i < 3; i++) cargoes.Add(Engine.Prefab("Cargo" + i));
        // Trailers have to exist before the trucks, because Truck copies the trailers list into
        // each CarScript; built the other way round, every truck would get an empty list.
        for (int i = 1; i <= 3; i++) trailers.Add(Trailer(i));
        // Six trucks, Truck0 to Truck5, one for each shop entry and each display slot p0 to p5 in
        // CarShopScene.
        for (int i = 0; i < 6; i++) trucks.Add(Truck(i));
        for (int i = 0; i < 2; i++) carsAI.Add(CarAI(i));
        // Each scene name is tied to the method that builds its objects; StartScene is the name
        // Host.Start loads first.
        Engine.RegisterScene("StartScene", StartScene);
        Engine.RegisterScene("MenuScene", MenuScene);
        Engine.RegisterScene("CarShopScene", CarShopScene);
        Engine.RegisterScene("MainLevel", MainLevel);
    }

    /// <summary>
    /// Makes one object with a tag and an active state; a child is put at its parent's position by
    /// zeroing its local position, and SetActive comes last, after the parent is set.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Adds one component of type T to go and returns it, so a caller can set its fields in the
    /// same expression.
    /// </summary>
    static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    /// <summary>
    /// Places go at (x, 0, z), since every object stands on the flat ground at y = 0; it returns go
    /// so the call can be chained.
    /// </summary>
    static GameObject At(GameObject go, float x, float z)
    {
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>
    /// The length is in seconds and is what AudioSource.Play uses to decide how long isPlaying
    /// stays true.
    /// </summary>
    static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

    /// <summary>
    /// A Text on a new child of parent; with active false the label starts hidden, as the control
    /// labels in a settings panel would.
    /// </summary>
    static Text Label(string name, GameObject parent, string text, bool active = true)
    {
        Text t = Add<Text>(Obj(name, parent, "Untagged", active));
        t.text = text;
        return t;
    }

    /// <summary>Wires a button on go to the handler on script, as a Button's On Click is wired.</summary>
    static GameObject Wire(GameObject go, MonoBehaviour script, string handler)
    {
        // Host.Tap finds buttons by this handler name and invokes the public method of that name
        // on script, so a misspelt handler gives "No button for" at the tap.
        Button button = Add<Button>(go);
        button.script = script;
        button.handler = handler;
        return go;
    }

    /// <summary>Puts a button for each handler on parent, named after it; returns parent.</summary>
    static GameObject Buttons(GameObject parent, MonoBehaviour script, params string[] handlers)
    {
        // Each button object is named after its handler, so repeated handlers such as the two
        // ButtonLanguage arrows give objects that share a name.
        foreach (string handler in handlers) Wire(Obj(handler, parent), script, handler);
        return parent;
    }

    static void Localized(Text text, string eng, string rus, string deu, string cn)
    {
        // Holds the four language texts on the label's object; the Localization script chooses
        // which one to show.
        Localization l = Add<Localization>(text.gameObject);
        l.eng = eng;
        l.rus = rus;
        l.deu = deu;
        l.cn = cn;
    }

    static GameObject Canvas(string name)
    {
        GameObject canvas = Obj(name);
        // An 800 by 600 rect, on an object with no parent.
        Add<RectTransform>(canvas).sizeDelta = new Vector2(800, 600);
        return canvas;
    }

    static void LevelLoader()
    {
        // The loader every scene gets, with a loading panel that starts hidden and a slider under
        // that panel for its bar.
        GameObject go = Obj("LevelLoader");
        LevelLoader loader = Add<LevelLoader>(go);
        loader.loadingPanel = Obj("LoadingPanel", go, "Untagged", false);
        loader.LoadingBar = Add<Slider>(Obj("LoadingBar", loader.loadingPanel));
    }

    static void StartScene()
    {
        LevelLoader();
        // StartScene has no camera or UI: only the loader, StartSceneScript and the ad demo.
        Add<StartSceneScript>(Obj("StartScene"));
        Add<AdViewDemo>(Obj("Ads"));
    }

    static void MenuScene()
    {
        LevelLoader();
        GameObject music = Obj("music");
        Add<AudioSource>(music);
        // One menu track of 90 seconds, added to the list that MusicScript keeps.
        Add<MusicScript>(music).musicClips.Add(Clip("menu theme", 90));
        GameObject canvas = Canvas("Canvas");
        // The menu script sits on the canvas, and every button below is wired to it.
        MenuSceneScript menu = Add<MenuSceneScript>(canvas);
        menu.clickSound = clickSound;
        Localized(Label("Title", canvas, ""), "Truck Driver", "Водитель грузовика", "Lkw-Fahrer", "卡车司机");
        menu.mainPanel = Obj("MainPanel", canvas);
        Text newGame = Label("ButtonNewGame", menu.mainPanel, "");
        Localized(newGame, "New Game", "Новая игра", "Neues Spiel", "新游戏");
        // Both New Game buttons call ButtonNewGame but are stored in different fields, so the menu
        // script can show one and hide the other.
        menu.buttonNewGame = Wire(newGame.gameObject, menu, "ButtonNewGame");
        Text newGameOnly = Label("ButtonNewGameOnly", menu.mainPanel, "");
        Localized(newGameOnly, "New Game", "Новая игра", "Neues Spiel", "新游戏");
        menu.buttonNewGameOnly = Wire(newGameOnly.gameObject, menu, "ButtonNewGame");
        Text cont = Label("ButtonContinue", menu.mainPanel, "");
        Localized(cont, "Continue", "Продолжить", "Weiter", "继续");
        menu.buttonContinue = Wire(cont.gameObject, menu, "ButtonContinue");
        Text quit = Label("ButtonX", menu.mainPanel, "");
        Localized(quit, "Quit", "Выход", "Beenden", "退出");
        menu.buttonX = Wire(quit.gameObject, menu, "ButtonX");
        // These five handlers get buttons on the main panel but no field on the menu script.
        Buttons(menu.mainPanel, menu, "ButtonSettings", "BtnF", "BtnT", "BtnV", "BtnMoreGames");
        // The settings panel starts hidden, so its labels and arrows are not on screen until the
        // menu script shows it.
        menu.settingsPanel = Obj("SettingsPanel", canvas, "Untagged", false);
        menu.languageText = Label("LanguageText", menu.settingsPanel, "");
        // The three control-mode labels are stored as GameObjects, not Texts, so the menu script
        // can show or hide each of them.
        menu.controlButtonsText = Label("ControlButtons", menu.settingsPanel, "buttons").gameObject;
        menu.controlButtonsAcceleometerText = Label("ControlAccelerometer", menu.settingsPanel, "accelerometer").gameObject;
        menu.controlButtonsWheelText = Label("ControlWheel", menu.settingsPanel, "wheel").gameObject;
        menu.musicText = Label("MusicText", menu.settingsPanel, "");
        // Each setting has two arrows, -1 and +1.
        Buttons(menu.settingsPanel, menu, "ButtonLanguage", "ButtonLanguage", "ButtonControls", "ButtonControls", "ButtonMusic", "ButtonMusic", "ButtonSaveSettings", "ButtonBack");
    }

    /// <summary>
    /// Both arrays are indexed by truck number 0 to 5 and must keep six entries each, matching the
    /// loop in CarShopScene.
    /// </summary>
    static readonly string[] truckNames = { "Hauler", "Roadster", "Titan", "Longnose", "Mammoth", "Goliath" };
    static readonly string[] truckNamesCn = { "搬运工", "公路之星", "泰坦", "长鼻", "猛犸", "巨人" };

    static void CarShopScene()
    {
        LevelLoader();
        // The MainCamera tag lets Camera.main find this camera.
        GameObject camera = Obj("Main Camera", null, "MainCamera");
        Add<Camera>(camera);
        // Display slots p0 to p5 stand 10 apart along x at z = -8: p3, for example, is at (30, 0,
        // -8).
        for (int i = 0; i < 6; i++) At(Obj("p" + i), i * 10, -8);
        GameObject canvas = Canvas("Canvas");
        // Three sliders named Slider0 to Slider2 on the canvas, not stored in any field of the
        // shop script.
        for (int i = 0; i < 3; i++) Add<Slider>(Obj("Slider" + i, canvas));
        GameObject music = Obj("music1");
        Add<AudioSource>(music).clip = Clip("shop theme", 90);
        CarShopSceneScript shop = Add<CarShopSceneScript>(canvas);
        shop.cameraTransform = camera.transform;
        shop.clickSound = clickSound;
        shop.btnPlay = Wire(Label("ButtonPlay", canvas, "Play").gameObject, shop, "ButtonPlay");
        shop.btnBuy = Wire(Label("ButtonBuy", canvas, "Buy").gameObject, shop, "ButtonBuy");
        Buttons(canvas, shop, "ButtonLeft", "ButtonRight");
        shop.playerMoneyText = Label("PlayerMoney", canvas, "");
        shop.truckNameText = Label("TruckName", canvas, "");
        shop.truckPriceText = Label("TruckPrice", canvas, "");
        shop.panelBuy = Obj("BoughtPanel", canvas, "Untagged", false);
        // Buttons returns the panel, so BoughtText goes under BoughtPanel beside its close button.
        Label("BoughtText", Buttons(shop.panelBuy, shop, "ButtonClose"), "Bought!");
        shop.panelC = Obj("NotEnoughMoneyPanel", canvas, "Untagged", false);
        // ButtonClose is wired on two panels to the same shop method, so whichever one Host.Tap
        // finds first gives the same call.
        Label("NotEnoughText", Buttons(shop.panelC, shop, "ButtonClose", "ButtonStore"), "Not enough money");
        shop.trucks = new CarShopSceneScript.MyStruct[6];
        for (int i = 0; i < 6; i++)
        {
            shop.trucks[i].truckName = truckNames[i];
            shop.trucks[i].truckNameCn = truckNamesCn[i];
            // Prices, like the three details, come from the index: truck 2 costs 20000, with
            // details 3 + 2 = 5, 10 - 2 = 8 and 2 * 2 = 4.
            shop.trucks[i].truckPrice = new[] { 5000, 10000, 20000, 30000, 45000, 60000 }[i];
            shop.trucks[i].truckDetail1 = 3 + i;
            shop.trucks[i].truckDetail2 = 10 - i;
            shop.trucks[i].truckDetail3 = i * 2;
        }
    }

    static GameObject Trailer(int n)
    {
        // The trailer root, Pricep1 to Pricep3, holds the rigidbody, so Host.Hit on the child
        // Trailer1 sends OnCollisionEnter to Pricep1.
        GameObject trailer = Engine.Prefab("Pricep" + n);
        trailer.tag = "Trailer";
        Add<Rigidbody>(trailer);
        Add<BoxCollider>(trailer);
        Add<DamageScript>(trailer);
        // The child body has the same Trailer tag as the root and carries PricepTrailerScript and
        // its own collider.
        GameObject body = Obj("Trailer" + n, trailer, "Trailer");
        Add<BoxCollider>(body);
        Add<PricepTrailerScript>(body);
        return trailer;
    }

    static GameObject Truck(int n)
    {
        GameObject truck = Engine.Prefab("Truck" + n);
        // The Player tag is what Host.Drive and RCCCarCamera search for to find the truck.
        truck.tag = "Player";
        Add<Rigidbody>(truck);
        Add<BoxCollider>(truck);
        Add<RCCCarControllerV2>(truck);
        Add<DamageScript>(truck);
        Add<AudioSource>(truck).clip = Clip("engine", 5);
        CarScript car = Add<CarScript>(truck);
        car.trailerJoinObject = Obj("TrailerJoin", truck);
        Add<ConfigurableJoint>(car.trailerJoinObject);
        Add<MeshRenderer>(car.trailerJoinObject);
        // All six trucks share the same three trailer prefabs.
        car.trailers.AddRange(trailers);
        // One offset behind the truck for each trailer, in the order of the trailers list: -6 for
        // Pricep1, -7 for Pricep2, -8 for Pricep3.
        car.trailerPosition.AddRange(new[] { new Vector3(0, 0, -6), new Vector3(0, 0, -7), new Vector3(0, 0, -8) });
        car.forceWithProcepPlus = 1500;
        // With the truck's own box, these give three colliders, so a Host enter or leave with the
        // truck sends three messages.
        Add<BoxCollider>(Obj("Connector", truck, "Connector"));
        Add<BoxCollider>(Obj("Wheel", truck, "Wheel"));
        Obj("mapPlayer", truck);
        return truck;
    }

    static GameObject CarAI(int n)
    {
        // AI cars have a collider but no rigidbody; an Optimizer child carries
        // CarAIOptimizationScript.
        GameObject car = Engine.Prefab("CarAI" + n);
        car.tag = "CarAI";
        Add<BoxCollider>(car);
        Add<AudioSource>(car).clip = Clip("car engine", 5);
        Add<CarAIScript>(car);
        Add<CarAIOptimizationScript>(Obj("Optimizer", car));
        return car;
    }

    static void MainLevel()
    {
        GameObject managerObject = Obj("GameManager");
        // The game manager comes first and gets its start point and the three prefab lists.
        MyGameManager manager = Add<MyGameManager>(managerObject);
        // The truck starts at (0, 0, -30), 30 short of the line of missions.
        manager.startPoint = At(Obj("StartPoint"), 0, -30).transform;
        manager.playerTruckPrefabs.AddRange(trucks);
        manager.cargoObjects.AddRange(cargoes);
        manager.carAIPrefabs.AddRange(carsAI);
        LevelLoader();
        // The NoDamage tag marks the ground apart from the other objects it touches.
        At(Obj("Ground", null, "NoDamage"), 0, 0).AddComponent<BoxCollider>();

        // Missions stand 40 apart along x, destinations 120 away along z: each mission has one
        // destination between 100 and 150 away.
        for (int i = 0; i < 8; i++)
        {
            // Mission i stands at x = i * 40, so Mission3 is at (120, 0, 0) and Mission7 at (280,
            // 0, 0).
            GameObject mission = At(Obj("Mission" + i, null, "Mission"), i * 40, 0);
            Add<BoxCollider>(mission);
            MissionScript script = Add<MissionScript>(mission);
            script.missionId = i;
            script.markerObject = Obj("Marker", mission);
            Add<MapMarkerScript>(script.markerObject);
            Add<RotationScript>(script.markerObject);
            script.marker = new GameObject[3];
            // Three marker variants, MarkerType1 to MarkerType3, one for each mission type.
            for (int t = 0; t < 3; t++) script.marker[t] = Obj("MarkerType" + (t + 1), mission);
        }
        for (int i = 0; i < 6; i++)
        {
            // Destination i stands at (i * 60, 0, 120), so DestinationPoint2 is at (120, 0, 120).
            GameObject point = At(Obj("DestinationPoint" + i, null, "DestinationPoint"), i * 60, 120);
            DestinationPointScript script = Add<DestinationPointScript>(point);
            script.dPointId = i;
            script.playerPosinionPoint = Obj("StandPoint", point).transform;
            // The stand point is 5 further along z, at world (i * 60, 0, 125).
            script.playerPosinionPoint.localPosition = new Vector3(0, 0, 5);
            script.markerObject = Obj("Marker", point);
            script.trailers = new GameObject[3];
            // Three delivered-trailer models, all hidden at first.
            for (int t = 0; t < 3; t++) script.trailers[t] = Obj("DeliveredTrailer" + (t + 1), point, "Untagged", false);
        }
        // The car shop stands at (-40, 0, -30), 40 to the left of the start point.
        GameObject carShop = At(Obj("CarShop0", null, "CarShop"), -40, -30);
        Add<BoxCollider>(carShop);
        Add<CarShopScript>(carShop);

        GameObject camera = Obj("Main Camera", null, "MainCamera");
        Add<Camera>(camera);
        // The camera holds three camera components; only RCCCarCamera stays enabled, and the other
        // two start off.
        CameraManager cameras = Add<CameraManager>(camera);
        cameras.rccCarCamera = Add<RCCCarCamera>(camera);
        cameras.rccCameraOrbit = Add<RCCCameraOrbit>(camera);
        cameras.rccCameraOrbit.enabled = false;
        cameras.smoothFollowCamera = Add<SmoothFollow>(camera);
        cameras.smoothFollowCamera.enabled = false;

        GameObject canvas = Canvas("Canvas");
        // Setting this group's alpha to 0 hides the whole HUD for Host.Show, which is why the map
        // canvas is not put under it.
        Add<CanvasGroup>(canvas);
        GameObject menuObject = Obj("GameMenu", canvas);
        Add<AudioSource>(menuObject);
        GameMenu menu = Add<GameMenu>(menuObject);
        menu.clickSound = clickSound;
        menu.addMoneySound = Clip("money", 1);
        menu.winSound = Clip("win", 2);
        menu.fSound = Clip("fail", 2);
        // Every panel made with this helper starts hidden and joins menu.panels, in the order made
        // here.
        Func<string, GameObject, GameObject> panel = (name, parent) =>
        {
            GameObject p = Obj(name, parent, "Untagged", false);
            menu.panels.Add(p);
            return p;
        };
        Buttons(menuObject, menu, "ButtonPause", "ButtonMap");
        // The camera button calls ChangeCamera on CameraManager, not on the game menu.
        Wire(Obj("ButtonCamera", menuObject), cameras, "ChangeCamera");
        GameObject missionPanel = Buttons(panel("MissionPanel", menuObject), menu, "ButtonOk", "ButtonC");
        Label("MissionTypeText1", panel("PanelMType1", missionPanel), "Deliver in time");
        Label("MissionTypeText2", panel("PanelMType2", missionPanel), "Fragile cargo");
        Label("MissionTypeText3", panel("PanelMType3", missionPanel), "Fragile cargo in time");
        // TextGUISet fills these labels from the current mission's money and time.
        Add<TextGUISet>(Label("MissionMoney", missionPanel, "").gameObject).nameEnum = TextGUISet.MyEnum.CurrentMissionMoney;
        Add<TextGUISet>(Label("MissionTime", missionPanel, "").gameObject).nameEnum = TextGUISet.MyEnum.CurrentMissionTime;
        GameObject pausePanel = Buttons(panel("PausePanel", menuObject), menu, "ButtonPResume", "ButtonBase", "ButtonMainMenu");
        panel("PanelPFree", pausePanel);
        GameObject pauseMission = Buttons(panel("PanelPMission", pausePanel), menu, "ButtonPCancel");
        // PanelPMType1 to PanelPMType3 sit under the pause panel's mission part and also join
        // menu.panels.
        for (int t = 1; t <= 3; t++) panel("PanelPMType" + t, pauseMission);
        Add<TextGUISet>(Label("PMissionMoney", pauseMission, "").gameObject).nameEnum = TextGUISet.MyEnum.CurrentMissionMoney;
        // Unlike MissionTime, the pause panel shows the mission's current time and its health.
        Add<TextGUISet>(Label("PMissionTime", pauseMission, "").gameObject).nameEnum = TextGUISet.MyEnum.CurrentMissionCurrentTime;
        Add<TextGUISet>(Label("PMissionHealth", pauseMission, "").gameObject).nameEnum = TextGUISet.MyEnum.CurrentMissionHealth;
        // Buttons returns the panel, so each money label sits beside its continue button.
        menu.textDMoney = Label("DoneMoney", Buttons(panel("DoneMissionPanel", menuObject), menu, "ButtonDContinue"), "");
        menu.textFMoney = Label("FailMoney", Buttons(panel("FMissionPanel", menuObject), menu, "ButtonFContinue"), "");
        Buttons(panel("CarShopPanel", menuObject), menu, "ButtonCSYes", "ButtonCSNo");
        Buttons(panel("GameOverPanel", menuObject), menu, "ButtonShop");
        panel("ShopPanel", menuObject);
        menu.missionTimer = Label("Timer", panel("TimerPanel", menuObject), "");
        menu.missionHealth = Label("Health", panel("HealthPanel", menuObject), "");
        menu.missionHealth1 = Label("Health1", panel("Health1Panel", menuObject), "");
        menu.carSpeed = Label("Speed", menuObject, "");
        menu.playerMoney = Label("Money", menuObject, "");
        menu.textAddMoney = Label("AddMoney", menuObject, "");
        // Disabled at the start, so Host.Show leaves it out until it is enabled.
        menu.textAddMoney.enabled = false;
        Localized(Label("Title", canvas, ""), "Truck Driver", "Водитель грузовика", "Lkw-Fahrer", "卡车司机");
        GameObject touchArea = Obj("TouchArea", canvas);
        Add<RectTransform>(touchArea);
        Add<Image>(touchArea);
        Add<ETCArea>(touchArea);

        // The map canvas has no parent and starts hidden; its close button and map camera sit
        // under it.
        menu.mapCanvas = Obj("MapCanvas", null, "Untagged", false);
        GameObject mapCamera = Obj("MapCamera", Buttons(menu.mapCanvas, menu, "ButtonMapX"));
        Add<Camera>(mapCamera);
        Add<MapCameraScript>(mapCamera);

        GameObject buttons = Obj("RCCMobileButtons");
        // The steering wheel is a child, so RCCMobileButtons can hide and show it without touching
        // the buttons.
        Add<RCCMobileButtons>(buttons).steeringWheel = Obj("SteeringWheel", buttons);
        GameObject music = Obj("Music");
        Add<AudioSource>(music);
        // Two tracks of 60 seconds each for MusicScript to play.
        Add<MusicScript>(music).musicClips.AddRange(new[] { Clip("track 1", 60), Clip("track 2", 60) });
        GameObject sounds = Obj("RCCSoundsPrefab");
        Add<AudioSource>(sounds).clip = Clip("beep", 1);
        Add<RCCSounds>(sounds).airClip = Clip("air brakes", 1);
        Add<ShadowScripr>(Obj("Shadow"));

        // The AI cars' circuit lies 600 away from the start, farther than the spawn distance.
        GameObject circuit = At(Obj("Circuit0"), 600, 0);
        // The circuit's waypoint array is filled by hand, four points in driving order.
        WaypointCircuit waypoints = Add<WaypointCircuit>(circuit);
        waypoints.waypointList.items = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject point = Obj("Waypoint 00" + i, circuit);
            // The four points make a 100 by 100 square: (600, 0, 0), (700, 0, 0), (700, 0, 100)
            // and (600, 0, 100).
            point.transform.position = new Vector3(600 + (i == 1 || i == 2 ? 100 : 0), 0, i >= 2 ? 100 : 0);
            waypoints.waypointList.items[i] = point.transform;
            // Spawners go on waypoints 0 and 2, at opposite corners.
            if (i % 2 == 0) Add<CarSpawnerScript>(point);
        }
    }
}
