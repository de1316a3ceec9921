/*
 * Register pairs six names with builders, and Engine calls a builder when its scene loads.
 * Builders make GameObjects through the Object, Add and Picture helpers and fill script fields.
 * The three level scenes share Level, which differs by number. Levels 1 and 2 get a fade-in
 * game-over and a level-end unlock that leads to the next level. Level 3 gets a retry button and
 * an ad controller, and its pause button ignores Escape. Objects passed to Engine.Prefab leave the
 * scene list and are reached only through the fields that hold them.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Ball;

/// <summary>
/// Builds each scene from src/'s scripts, setting their fields as a designer would in the editor.
/// Art is a blank placeholder; prefabs are kept out of the running scene and copied by Instantiate.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("LevelSelect", LevelSelect);
        // The first level is named "Level", not "Level 1". So "Level " + (number + 1) gives "Level
        // 2" and "Level 3", which match the names registered here, and LevelSelect's levels array
        // uses these same names.
        Engine.AddScene("Level", () => Level("Level", 1));
        Engine.AddScene("Level 2", () => Level("Level 2", 2));
        Engine.AddScene("Level 3", () => Level("Level 3", 3));
        Engine.AddScene("Ads", () => Add<Demo_Admob>("Ads"));
    }

    static GameObject Object(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };
    /// <summary>
    /// Each call makes a new GameObject with the given name, so two calls with one name give two
    /// objects, and Engine.Find returns the later one.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => Object(name).AddComponent<T>();
    static GUISkin Skin(string name) => new GUISkin { name = name };
    static Texture2D Art(string name) => new Texture2D { name = name };

    /// <summary>
    /// The art carries the object's name, which Show prints after it. A disabled picture is left
    /// out of Show until a script enables it.
    /// </summary>
    static GUITexture Picture(string name, bool enabled = true)
    {
        var picture = Add<GUITexture>(name);
        picture.texture = Art(name);
        picture.enabled = enabled;
        return picture;
    }

    static void Menu()
    {
        var player = Object("Player", "Player");
        // Inactive, so Engine steps none of its scripts and Show skips it, though Engine.Find can
        // still return it.
        player.SetActive(false);
        var loadingText = Add<GUIText>("Loading Text");
        loadingText.text = "Loading...";
        // Hidden at first: Show lists only enabled GUIText.
        loadingText.enabled = false;
        var menu = Add<STK_MainMenu>("Main Menu");
        menu.player = player;
        menu.menuSkin = Skin("menu skin");
        menu.textSizeButton = menu.textSizeLabel = menu.textSizeToggle = 0.04f;
        menu.loadingText = loadingText;
        menu.loadingTexture = Picture("Loading Texture", false);
        // The four main buttons stack down one column at x 0.4: y 0.3, 0.42, 0.54 and 0.66. Each
        // is 0.1 high, which leaves 0.02 between them.
        menu.playButton = new PlayButton { levelName = "Level", buttonText = "Play", positionX = 0.4f, positionY = 0.3f, width = 0.2f, height = 0.1f };
        menu.levelSelectButton = new LevelSelectButton { levelName = "LevelSelect", buttonText = "Level Select", positionX = 0.4f, positionY = 0.42f, width = 0.2f, height = 0.1f };
        // Audio, Up, Down, Display and Back build new objects on each call, so the main menu and
        // the pause menu get separate panels with the same layout.
        menu.optionsButton = new OptionsButton { buttonText = "Options", positionX = 0.4f, positionY = 0.54f, width = 0.2f, height = 0.1f,
            optionsMenu = new OptionsMenu { audioOptions = Audio(), graphicsUp = Up(), graphicsDown = Down(), graphicsDisplay = Display(), backButton = Back() } };
        menu.quitButton = new QuitButton { exitOnESC_Key = true, buttonText = "Quit", positionX = 0.4f, positionY = 0.66f, width = 0.2f, height = 0.1f };
        Add<STK_MuteSound>("Sound");
        var demo = Add<DemoMenu>("Demo Menu");
        demo.demoSign = Object("Sign").transform;
        demo.maxStrength = 3;
        demo.recoveryRate = 1;
    }

    // The options panel, laid out alike in the main menu and the pause menu.
    static AudioOptions Audio() => new AudioOptions { labelText = "Audio", positionX = 0.5f, positionY = 0.3f, width = 0.15f, height = 0.1f,
        labelPositionX = 0.3f, labelPositionY = 0.3f, labelWidth = 0.15f, labelHeight = 0.1f };
    /// <summary>
    /// The graphics row spans 0.25–0.40, 0.42–0.58 and 0.60–0.75, with 0.02 gaps.
    /// </summary>
    static GraphicsDown Down() => new GraphicsDown { buttonText = "Graphics Down", positionX = 0.25f, positionY = 0.45f, width = 0.15f, height = 0.1f };
    static GraphicsDisplay Display() => new GraphicsDisplay { buttonText = "Graphics", positionX = 0.42f, positionY = 0.45f, width = 0.16f, height = 0.1f };
    static GraphicsUp Up() => new GraphicsUp { buttonText = "Graphics Up", positionX = 0.6f, positionY = 0.45f, width = 0.15f, height = 0.1f };
    static BackButton Back() => new BackButton { buttonText = "Back", positionX = 0.4f, positionY = 0.65f, width = 0.2f, height = 0.1f };

    static void LevelSelect()
    {
        var select = Add<STK_LevelSelect>("Level Select");
        select.menuSkin = Skin("menu skin");
        select.coverTexture = Art("cover");
        select.scrollBarTexture = Art("scrollbar");
        // These names must match Register's scene names for the list to load anything.
        select.levels = new[] { "Level", "Level 2", "Level 3" };
        select.useLevelLocks = true;
        select.textSize = 0.04f;
        select.backButton = new BackButtonLS { exitOnESC_Key = true, buttonText = "Back", levelName = "Menu", positionX = 0.05f, positionY = 0.85f, width = 0.2f, height = 0.1f };
    }

    public static void Level(string name, int number)
    {
        var player = Object("Player", "Player");
        player.AddComponent<Collider>();
        player.AddComponent<CharacterMotor>();
        player.AddComponent<FPSInputController>();
        player.AddComponent<MouseLook>();
        player.AddComponent<ThirdPersonController>();
        // The stub Animation plays only names in clips, and CrossFade of any other name logs an
        // error.
        player.AddComponent<Animation>().clips = new[] { "Elf Idle", "Elf Walk", "Elf Run", "Elf Jump", "idle" };
        player.AddComponent<ElfAnimController>();
        var camera = Object("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        // The camera is turned 90 degrees about the y axis.
        camera.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Kept so the NPC's first-person options can point at the camera's look script.
        var cameraLook = camera.AddComponent<MouseLook>();

        Add<STK_MuteSound>("Sound");
        Add<LevelTitleGUI>("Level Title").levelName = name;
        var timer = Add<STK_Timer>("Timer");
        timer.gameTimeSkin = Skin("time skin");
        timer.timePrefix = "Time: ";
        timer.decimalValues = 2;
        timer.textSize = 0.04f;
        timer.positionX = 0.4f;
        timer.positionY = 0.02f;
        timer.width = 0.2f;
        timer.height = 0.08f;
        // Play is called while the scene is being built, so "Music" reports its sound playing from
        // the first screen.
        Add<AudioSource>("Music").Play();

        // One skin instance is shared by the pause menu, the fade-in and the retry button.
        var menuSkin = Skin("menu skin");
        var pause = Add<STK_PauseMenu>("Pause Menu");
        pause.menuSkin = menuSkin;
        pause.textSizeButton = pause.textSizeLabel = pause.textSizeToggle = 0.04f;
        pause.pauseGUI = Picture("Pause Texture", false);
        // Escape pauses in levels 1 and 2 only.
        pause.pauseButton = new PauseButton { pauseOnESC_Key = number != 3, buttonText = "Pause", positionX = 0.85f, positionY = 0.02f, width = 0.13f, height = 0.08f };
        pause.restartButton = new RestartButton { buttonText = "Restart", positionX = 0.4f, positionY = 0.3f, width = 0.2f, height = 0.1f };
        pause.optionsButton = new OptionsButtonP { buttonText = "Options", positionX = 0.4f, positionY = 0.42f, width = 0.2f, height = 0.1f,
            optionsMenu = new OptionsMenuP { audioOptions = Audio(), graphicsUp = Up(), graphicsDown = Down(), graphicsDisplay = Display(), backButton = Back() } };
        pause.mainMenuButton = new MainMenuButton { levelName = "Menu", buttonText = "Main Menu", positionX = 0.4f, positionY = 0.54f, width = 0.2f, height = 0.1f };
        pause.quitButton = new QuitButtonP { buttonText = "Quit", positionX = 0.4f, positionY = 0.66f, width = 0.2f, height = 0.1f };

        var gameOver = Object("Game Over");
        if (number < 3)
        {
            var fade = gameOver.AddComponent<STK_FadeTextureIn>();
            fade.menuSkin = menuSkin;
            fade.retryMenu = true;
            fade.fadeSpeedIn = 2;
            fade.fadeInTexture = Art("fade");
            var unlock = Add<STK_LevelUnlock>("Level End");
            unlock.gameObject.AddComponent<Collider>();
            // Level 1 unlocks 2 and loads "Level 2"; level 2 unlocks 3 and loads "Level 3".
            unlock.unlockLevel = number + 1;
            unlock.loadLevelName = "Level " + (number + 1);
        }
        else
        {
            gameOver.AddComponent<STK_RetryButton>().menuSkin = menuSkin;
            Add<AdControllerInGame>("Ad Controller");
        }
        // Deactivated only after its components are added. Its scripts stay off until something
        // activates it; the health script holds it as gameOverObject.
        gameOver.SetActive(false);

        var healthBar = Object("Health Bar");
        var health = healthBar.AddComponent<STK_PlayerHealth>();
        // Health starts full at 100 out of 100.
        health.maxHealth = health.currentHealth = 100;
        health.xScaleSlider = 0.3f;
        health.yScaleSlider = 0.05f;
        health.playerObjectName = "Player";
        health.gameOverObject = gameOver;
        health.healthGUITexture = Picture("Health Bar Fill").gameObject;
        // The fill is parented to the bar, so destroying the bar also removes the fill at the end
        // of that frame.
        health.healthGUITexture.transform.parent = healthBar.transform;
        // Both are prefabs from Number, not scene objects.
        health.GUITextDamage = Number("Damage Number");
        health.GUITextHealth = Number("Health Number");
        health.GUIText_X = health.GUIText_Y = 0.5f;
        var zone = Add<STK_DamagePlayer>("Damage Zone");
        zone.gameObject.AddComponent<Collider>();
        zone.damage = 10;
        zone.damageOverTime = 1;
        var healthPickup = Add<STK_HealthPickup>("Health Pickup");
        healthPickup.gameObject.AddComponent<Collider>();
        healthPickup.health = 20;
        healthPickup.healthOverTime = 1;

        var leveling = Add<STK_LevelingSystem>("Leveling System");
        // Four thresholds: 10, 25, 50, 100.
        leveling.characterLevelSystem = new[] { 10, 25, 50, 100 };
        leveling.experienceBox = new ExperieneceBox { positionX = 0.02f, positionY = 0.9f, width = 0.25f, height = 0.08f };
        leveling.experienceSkin = Skin("experience skin");
        leveling.expPlusGuiPrefab = Number("Experience Number");
        leveling.GUIText_X = leveling.GUIText_Y = 0.2f;
        leveling.textScaleSlider = 0.03f;
        // This makes "Experience 10" and "Experience 20", names that the console's trigger
        // commands can target.
        foreach (var amount in new[] { 10, 20 })
            Add<STK_ExperiencePickup>("Experience " + amount).experience = amount;

        var inventory = Add<STK_Inventory>("Player_NPC Inventory");
        inventory.goldSkin = Skin("gold skin");
        inventory.textScaleSlider = 0.03f;
        inventory.goldPosXslider = 0.75f;
        inventory.goldPosYslider = 0.9f;
        inventory.goldBoxWidthSlider = 0.2f;
        inventory.goldBoxHeightSlider = 0.08f;
        inventory.spawnGUIText = Number("Gold Number");
        inventory.GUIText_X = 0.8f;
        inventory.GUIText_Y = 0.2f;
        // This makes "Gold 5" and "Gold 3".
        foreach (var amount in new[] { 5, 3 })
            Add<STK_GoldPickup>("Gold " + amount).goldPickUpAmount = amount;

        var npc = Object("NPC");
        npc.transform.position = new Vector3(3, 0, 0);
        // One material, so Look can report the NPC's colour from sharedMaterials[0].
        npc.AddComponent<Renderer>().sharedMaterials = new[] { new Material { name = "NPC" } };
        npc.AddComponent<Collider>();
        var chat = npc.AddComponent<NPCchat>();
        chat.chatOnCollision = true;
        chat.chatGUIText = Add<GUIText>("Chat Text");
        chat.chatPages = new[] { "Well met, traveller.", "Care to trade? Buy or sell.", "Safe travels." };
        // One box per chat page. Index 1 is the shop box, which the joystick script below also
        // uses.
        chat.chatBoxes = new[] { Picture("Chat Box 0"), Picture("Shop Chat Box"), Picture("Chat Box 2") };
        chat._Settings = new Settings
        {
            _FirstPersonOptions = new FirstPersonOptions { usingFirstPersonController = true, cameraScriptObject = cameraLook },
            _ThirdPersonOptions = new ThirdPersonOptions(),
            _MerchantOptions = new MerchantOptions { enableMerchant = true, merchantSkin = Skin("merchant skin"), openShopScene = 1, buttonTextScale = 0.03f,
                button1 = new Button1(), button2 = new Button2(), button3 = new Button3() }
        };
        var joysticks = Add<ShopDisableJoysticks>("Joysticks");
        // The same GUITexture instance as the chat's shop box, not a copy.
        joysticks.shopTexture = chat.chatBoxes[1];
        joysticks.leftJoystick = Picture("Left Joystick").gameObject;
        joysticks.rightJoystick = Picture("Right Joystick").gameObject;

        var spawner = Add<STK_Spawner>("Spawner");
        spawner.spawnPoint = Object("Spawn Point").transform;
        spawner.spawnPoint.position = new Vector3(10, 0, 10);
        // Prefab takes the enemy out of the scene, so it is never stepped or shown, and the
        // spawner uses it as the template it copies.
        spawner.spawnObject = Engine.Prefab(Object("Enemy")).transform;
        spawner.spawnTotal = 3;
        spawner.timeBetweenSpawn = 1;
        spawner.respawn = true;
        spawner.respawnTimer = 2;
        var platform = Add<HoldCharacter>("Platform");
        platform.gameObject.AddComponent<Collider>();
        // The platform sits at (0, 0, −5), behind the player's start.
        platform.transform.position = new Vector3(0, 0, -5);
        var light = Add<Light>("Light");
        var adjuster = light.gameObject.AddComponent<LightAdjuster>();
        adjuster.lowIntensity = 0.2f;
        adjuster.highIntensity = 1;
        // The adjuster's range runs from 0.2 to 1; the stub Light starts at intensity 1.
        adjuster.smooth = 2;
        adjuster.resetTime = 2;
        // Every level gets the same ball.
        Ball();
    }

    // A floating number: a GUIText that rises and fades, its font scaled to the screen.
    static Transform Number(string name)
    {
        // Prefab removes the object first, and the components added afterwards still sit on it.
        // The returned transform is the template that scripts copy.
        var number = Engine.Prefab(Object(name));
        number.AddComponent<GUIText>();
        number.AddComponent<STK_GUITextFloating>();
        number.AddComponent<STK_GUITextScaler>().textScaleSlider = 0.05f;
        return number.transform;
    }

    public static void Ball()
    {
        var ball = Add<Ball>("Ball");
        // The ball sits at (0, 0, 5), in front of the player's start.
        ball.transform.position = new Vector3(0, 0, 5);
        ball.gameObject.AddComponent<BallUserControl>();
    }
}
