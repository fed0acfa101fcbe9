/*
 * Builds the scene for a level number when Engine.Load calls Build through Engine.sceneBuilder.
 * Each scene method makes named GameObjects through Obj, adds the game's components and fills
 * their public fields, much of it with placeholder art: Art, Tex and Clip make fresh named Sprite,
 * Texture2D and AudioClip objects. Fader, Music, Steps, Gold and Pointer add the objects several
 * scenes share. Engine.Load runs Awake only after Build returns, so the fields set after
 * AddComponent are in place when the components wake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the six scenes from the game's components, wired as the inspector
/// would, with blank placeholder art. Numbers are StaticManager's.
/// </summary>
public static class Scenes
{
    public static void Build(int level)
    {
        // A level outside 0 to 5 builds nothing and leaves an empty scene.
        switch (level)
        {
            case 0:
                Splash();
                break;
            case 1:
                Menu();
                break;
            case 2:
                Map();
                break;
            case 3:
                Fight();
                break;
            case 4:
                Reward();
                break;
            case 5:
                City();
                break;
        }
    }

    static void Splash()
    {
        // Fader comes first, so the "_GM" fading object is the first object of the splash, menu,
        // map and city scenes.
        Fader();
        GameObject splashObject = Obj("Splash", 0, 0, 0);
        splashObject.AddComponent<Renderer>().material = new Material { name = "splash" };
        splash sequence = splashObject.AddComponent<splash>();
        sequence.folderName = "Splash";
        sequence.imageSequenceName = "splash";
        // Folder, sequence name and frame count are set as fields before the component wakes.
        sequence.numberOfFrames = 120;
    }

    static void Menu()
    {
        Fader();
        GameObject menuObject = Obj("Menu", 0, 0, 0);
        MenuActions menu = menuObject.AddComponent<MenuActions>();
        menuObject.AddComponent<AudioSource>();
        menu.eye = Obj("Eye", 0, 0, 100);
        menu.eye.AddComponent<Rem>();
        menu.menu = Obj("Buttons", 0, 0, 0);
        menu.scroll = Obj("Scroll", 0, -200, 0);
        // Clip's second argument is the length in seconds that AudioSource uses to time isPlaying.
        menu.scrollSFX = Clip("scroll", 1);
        menu.clickbomSFX = Clip("clickbom", 1);
        menu.clickSFX = Clip("click", 0.2f);
        menu.audioMusic = Music();
        menu.loadHolder = Obj("LoadHolder", 0, -200, 0);
        menu.creditsHolder = Obj("CreditsHolder", 0, -200, 0);
        menu.extraHolder = Obj("ExtraHolder", 0, -200, 0);
        menu.optionsHolder = Obj("Options", 0, -200, 0);
        // The slider starts at the stored volume; it sits on the object named "Options", so "click
        // Options <message> <value>" sets it before the message.
        Slider volume = menu.optionsHolder.AddComponent<Slider>();
        volume.value = StaticManager.volume;
        menu.optionsHolder.AddComponent<OptionsScript>().volumeSlider = volume;
        Pointer();
    }

    static void Map()
    {
        Fader();
        GameObject icon = Obj("PlayerIcon", -50, 0, 0);
        // The distance text is a separate object; the component only holds a reference to it.
        icon.AddComponent<Navigation>().distanceText = Txt("Distance", true);
        ManageHintText hint = icon.AddComponent<ManageHintText>();
        hint.hintText = Txt("HintText", true);
        // The hint text starts filled in and shown.
        hint.hintText.text = "Press Submit to enter";
        hint.hintImage = Img("HintImage", true, Art("hint"));
        // PlayerIcon and each place carry only Collider2D, so "touch PlayerIcon Bifrost" sends
        // OnTriggerEnter2D to both.
        icon.AddComponent<Collider2D>();

        EventMaster master = Obj("EventMaster", 0, 0, 0).AddComponent<EventMaster>();
        // The out arguments write each place's two sprites straight into the master's fields, e.g.
        // Bifrost_normal and Bifrost_hover.
        master.bifrost = Place("Bifrost", 100, 50, out master.bifrostNormal, out master.bifrostHover);
        master.yggdrasil = Place("Yggdrasil", 0, 100, out master.yggdrasilNormal, out master.yggdrasilHover);
        master.asgard = Place("Asgard", 50, 150, out master.asgardNormal, out master.asgardHover);
        // Object names keep the letter ø, so a command must spell them exactly to find them.
        master.mimesbrønn = Place("Mimesbrønn", -100, 50, out master.mimesbrønnNormal, out master.mimesbrønnHover);
        master.urdarbrønnen = Place("Urdarbrønnen", -150, -50, out master.urdarbrønnenNormal, out master.urdarbrønnenHover);
        master.helheimen = Place("Helheimen", 0, -150, out master.helheimenNormal, out master.helheimenHover);
        master.midgardsormen = Place("Midgardsormen", 150, -100, out master.midgardsormenNormal, out master.midgardsormenHover);
        Obj("SFX", 0, 0, 0).AddComponent<AudioSource>().clip = Clip("enter", 1);

        GameObject buttons = Obj("ButtonsOverlay", 0, 0, 0);
        ButtonText labels = buttons.AddComponent<ButtonText>();
        // The Y and B labels start with text; the X label starts empty.
        labels.yText = Txt("YText", true);
        labels.yText.text = "Show inventory";
        labels.bText = Txt("BText", true);
        labels.bText.text = "Show character";
        labels.xText = Txt("XText", true);
        DetectInputDevice prompts = buttons.AddComponent<DetectInputDevice>();
        prompts.submitIcon = Img("SubmitIcon", true, null);
        prompts.characterIcon = Img("CharacterIcon", true, null);
        prompts.questIcon = Img("QuestIcon", true, null);
        prompts.inventoryIcon = Img("InventoryIcon", true, null);
        // The three stat icons start hidden and are the same Image objects StatControll is given,
        // so both components act on one icon each.
        prompts.strenghtStatIcon = Img("StrengthIcon", false, null);
        prompts.staminaStatIcon = Img("StaminaIcon", false, null);
        prompts.enduranceStatIcon = Img("EnduranceIcon", false, null);
        prompts.keyQ = Art("key_q");
        prompts.keyW = Art("key_w");
        prompts.keyE = Art("key_e");
        prompts.keyR = Art("key_r");
        prompts.key1 = Art("key_1");
        prompts.key2 = Art("key_2");
        prompts.key3 = Art("key_3");
        prompts.a360 = Art("360_a");
        prompts.b360 = Art("360_b");
        prompts.x360 = Art("360_x");
        prompts.y360 = Art("360_y");
        prompts.dpadUp = Art("dpad_up");
        prompts.dpadLeft = Art("dpad_left");
        prompts.dpadRight = Art("dpad_right");
        prompts.dpadDown = Art("dpad_down");
        prompts.start360 = Art("360_start");
        prompts.keyEsc = Art("key_esc");
        prompts.keyEnter = Art("key_enter");

        // Each panel starts at its Hide marker: CharacterSheet at (-600, 0) like CharacterHidePos,
        // QuestLog at (600, 0), Inventory at (0, -600), InGameMenu at (0, 600).
        GameObject sheet = Obj("CharacterSheet", -600, 0, 0);
        sheet.AddComponent<CharacterSheet>().statText = Txt("StatText", true);
        StatControll stats = sheet.AddComponent<StatControll>();
        stats.strengtImg = prompts.strenghtStatIcon;
        stats.staminaImg = prompts.staminaStatIcon;
        stats.enduranceImg = prompts.enduranceStatIcon;
        Obj("QuestLog", 600, 0, 0).AddComponent<QuestLog>().questText = Txt("QuestText", true);
        Obj("Inventory", 0, -600, 0).AddComponent<Inventory>();
        GameObject inGameMenu = Obj("InGameMenu", 0, 600, 0);
        InGameMenu gameMenu = inGameMenu.AddComponent<InGameMenu>();
        // This slider keeps its default value, unlike the menu's, which starts at the stored
        // volume.
        gameMenu.volumeSlider = inGameMenu.AddComponent<Slider>();
        gameMenu.fadedBG = Img("FadedBG", false, Art("faded_bg"));
        // Empty objects that only mark positions.
        Obj("CharacterHidePos", -600, 0, 0);
        Obj("CharacterShowPos", -300, 0, 0);
        Obj("QuestHidePos", 600, 0, 0);
        Obj("QuestShowPos", 300, 0, 0);
        Obj("InventoryHidePos", 0, -600, 0);
        Obj("InventoryShowPos", 0, -300, 0);
        Obj("InGameMenuHidePos", 0, 600, 0);
        Obj("InGameMenuShowPos", 0, 0, 0);
        Gold();
        // Music returns a source that is already playing; VolumeControll goes on that same object.
        Music().gameObject.AddComponent<VolumeControll>();
        Steps();
        Pointer();
    }

    static void Fight()
    {
        // The fight scene has its own "_GM" with AlphaFade and separate win and loss textures,
        // where Fader uses Fading and black for both.
        GameObject gm = Obj("_GM", 0, 0, 0);
        AlphaFade fade = gm.AddComponent<AlphaFade>();
        fade.fadeWinTexture = Tex("fade_win");
        fade.fadeLossTexture = Tex("fade_loss");
        gm.AddComponent<ResetValues>();

        // Player at x -3 facing along x; Fighter's second number is z, so Golem stands at (8, 0,
        // 2).
        GameObject player = Fighter("Player", -3, 0);
        PlayerControlls controls = player.AddComponent<PlayerControlls>();
        controls.playerMovementSpeed = 5;
        controls.deathSfx = Clip("player_death", 1);
        // Victory and defeat clips last 2 s, 120 frames.
        controls.victorySFX = Clip("victory", 2);
        controls.defeatSFX = Clip("defeat", 2);
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        health.takedmgSFX = Clip("player_hurt", 0.5f);
        health.healthText = Txt("HealthText", true);
        health.visualHealth = Img("HealthBar", true, Art("health_bar"));
        // The healing particles are on their own object at the origin; the city scene puts them on
        // the health bar object.
        health.healingFX = Obj("HealingFX", 0, 0, 0).AddComponent<ParticleSystem>();
        health.coolDown = 0.5f;
        Animator playerAnimator = player.AddComponent<Animator>();
        // Trigger names map to states: SetTrigger("useSlash") puts the player in "player_slash"
        // for 1 s, which show reports until it returns to entry.
        playerAnimator.transitions["useSlash"] = "player_slash";
        playerAnimator.transitions["useThrust"] = "player_thrust";
        playerAnimator.transitions["useChop"] = "player_chop";
        player.AddComponent<AudioSource>();
        // Player and Charger both have 3D colliders, so touching them sends OnCollisionEnter and
        // OnTriggerEnter to each.
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<Rigidbody>();

        GameObject chargerObject = Fighter("Charger", 5, 0);
        Charger charger = chargerObject.AddComponent<Charger>();
        charger.deathSFX = Clip("charger_death", 1);
        charger.hurtSFX = Clip("charger_hurt", 0.5f);
        // With no transitions, a trigger on the charger's animator is only remembered, and GetBool
        // reports it true until ResetTrigger.
        chargerObject.AddComponent<Animator>();
        chargerObject.AddComponent<AudioSource>().clip = Clip("charge", 0.5f);
        chargerObject.AddComponent<BoxCollider>();

        GameObject golem = Fighter("Golem", 8, 2);
        // The golem has no collider, so a touch with it never counts as contact and sends no
        // message.
        golem.AddComponent<Golem>()._chaseSpeed = 3;
        golem.AddComponent<Animator>();

        // Two box zones left of the player and a wall at x 11, all with 3D colliders.
        Obj("Damage", -8, 0, 0).AddComponent<BoxCollider>();
        Obj("Health", -10, 0, 0).AddComponent<BoxCollider>();
        GameObject wall = Obj("Wall", 11, 0, 0);
        wall.AddComponent<IgnoreHitZone>();
        wall.AddComponent<BoxCollider>();

        FightstageBackgroundChanger stage = Obj("Stage", 0, 0, 0).AddComponent<FightstageBackgroundChanger>();
        // The backdrop image starts without a sprite; the floor Renderer starts without a
        // material.
        stage.theBackdrop = Img("Backdrop", true, null);
        stage.theFloor = Obj("Floor", 0, -1, 0).AddComponent<Renderer>();
        stage.desertBackdrop = Art("desert_backdrop");
        stage.highlandBackdrop = Art("highland_backdrop");
        stage.forestBackdrop = Art("forest_backdrop");
        stage.swampBackdrop = Art("swamp_backdrop");
        stage.desertFloor = new Material { name = "desert_floor" };
        stage.highlandFloor = new Material { name = "highland_floor" };
        stage.forestFloor = new Material { name = "forest_floor" };
        stage.swampFloor = new Material { name = "swamp_floor" };

        Music().gameObject.AddComponent<MusicFade>();
        Steps();
    }

    static void Reward()
    {
        // Three chests at x -3, 0 and 3; Chest writes each one's particles into the matching
        // master field.
        RewardMaster master = Obj("RewardMaster", 0, 0, 0).AddComponent<RewardMaster>();
        master.chestOne = Chest("ChestOne", -3, out master.chestOneParticles);
        master.chestTwo = Chest("ChestTwo", 0, out master.chestTwoParticles);
        master.chestThree = Chest("ChestThree", 3, out master.chestThreeParticles);
        master.rewardText = Txt("RewardText", true);
        master.chestTimer = 2;

        // The reward scene has no fader, music or cursor.
        BlinkUI blink = Obj("Prompt", 0, -300, 0).AddComponent<BlinkUI>();
        blink.pressBtn = Img("PressBtn", true, null);
        blink.pressTxt = Txt("PressTxt", true);
        blink.pressTxt.text = "Continue";
        blink.a360 = Art("360_a");
        blink.keyEnter = Art("key_enter");
    }

    static void City()
    {
        Fader();
        // Two markers for where the health bar hides and shows.
        Obj("HealthHide", -800, -500, 0);
        Obj("HealthShow", 0, -200, 0);
        GameObject healthBar = Obj("HealthBar", 0, 0, 0);
        PlayerHealth health = healthBar.AddComponent<PlayerHealth>();
        health.takedmgSFX = Clip("player_hurt", 0.5f);
        health.healthText = Txt("HealthText", true);
        health.visualHealth = Img("HealthFill", true, Art("health_bar"));
        // Here the particles sit on the health bar object itself.
        health.healingFX = healthBar.AddComponent<ParticleSystem>();
        health.coolDown = 0.5f;

        CitySceneMaster city = Obj("City", 0, 0, 0).AddComponent<CitySceneMaster>();
        // Every panel, message and button starts hidden except the back button.
        city.odin = Img("OdinPanel", false, Art("odin"));
        city.odinMsg = Txt("OdinMsg", false);
        city.odinEyeIcon = Img("OdinEye", false, Art("odin_eye"));
        city.odinBtn = Img("OdinBtn", false, Art("accept_button"));
        city.healer = Img("HealerPanel", false, Art("healer"));
        // The city master holds the same object that carries PlayerHealth.
        city.healthBar = healthBar;
        city.healingMsg = Txt("HealingMsg", false);
        city.healerBtn = Img("HealerBtn", false, Art("buy_button"));
        city.smith = Img("SmithPanel", false, Art("smith"));
        city.smithMsg = Txt("SmithMsg", false);
        city.bar = Img("BarPanel", false, Art("bar"));
        city.barMsg = Txt("BarMsg", false);
        city.universalBack = Img("BackBtn", true, Art("back_button"));

        OdinQuest odin = Obj("Odin", 0, 0, 0).AddComponent<OdinQuest>();
        // OdinQuest gets the city master's own Odin message, eye and button, not copies.
        odin.odinMsg = city.odinMsg;
        odin.odinEyeIcon = city.odinEyeIcon;
        odin.odinBtn = city.odinBtn;
        GameObject shop = Obj("Shop", 200, 0, 0);
        // The shop sign starts hidden.
        shop.AddComponent<ShopFade>().test = Img("ShopSign", false, Art("shop"));
        Gold();
        Pointer();
    }

    static GameObject Obj(string name, float x, float y, float z)
    {
        GameObject o = new GameObject(name);
        // Images and texts from Img and Txt all sit at the origin.
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    // A fighter turned a quarter turn about y: its own z runs along world x.
    static GameObject Fighter(string name, float x, float z)
    {
        // y is always 0.
        GameObject o = Obj(name, x, 0, z);
        o.transform.rotation = Quaternion.Euler(0, 90, 0);
        return o;
    }

    static GameObject Chest(string name, float x, out ParticleSystem particles)
    {
        GameObject chest = Obj(name, x, 0, 0);
        chest.AddComponent<Animator>();
        // The out parameter lets the caller store the chest's particles in its own field.
        particles = chest.AddComponent<ParticleSystem>();
        return chest;
    }

    // A map place showing its normal sprite.
    static Image Place(string name, float x, float y, out Sprite normal, out Sprite hover)
    {
        GameObject place = Obj(name, x, y, 0);
        // Collider2D lets the player icon's Collider2D meet the place; the sprites are named after
        // the place with "_normal" and "_hover".
        place.AddComponent<EventHandler>();
        place.AddComponent<Collider2D>();
        normal = Art(name + "_normal");
        hover = Art(name + "_hover");
        Image image = place.AddComponent<Image>();
        image.sprite = normal;
        return image;
    }

    static void Fader()
    {
        Fading fading = Obj("_GM", 0, 0, 0).AddComponent<Fading>();
        // Both textures are the same black, so the fade looks the same whichever texture is used.
        fading.fadeWinTexture = Tex("fade_black");
        fading.fadeLossTexture = Tex("fade_black");
    }

    static AudioSource Music()
    {
        AudioSource music = Obj("Music", 0, 0, 0).AddComponent<AudioSource>();
        // A 120 s clip, so isPlaying stays true for 7200 frames after Play.
        music.clip = Clip("music", 120);
        // It plays from the scene's start, as a scene's music does.
        music.Play();
        return music;
    }

    static void Steps()
    {
        GameObject steps = Obj("Steps", 0, 0, 0);
        // Footsteps shares the object with a 0.4 s step clip.
        steps.AddComponent<AudioSource>().clip = Clip("step", 0.4f);
        steps.AddComponent<Footsteps>();
    }

    static void Gold()
    {
        GameObject gold = Obj("Gold", 800, 450, 0);
        // The counter writes into a Text on its own object.
        gold.AddComponent<GoldCounter>().goldCounter = gold.AddComponent<Text>();
    }

    static void Pointer()
    {
        mousePointer pointer = Obj("Cursor", 0, 0, 0).AddComponent<mousePointer>();
        pointer.cursorImageNormal = Tex("cursor_normal");
        pointer.cursorImageHover = Tex("cursor_hover");
        pointer.cursorImagePressed = Tex("cursor_pressed");
    }

    /// <summary>
    /// shown sets enabled; show lists an image only while it is enabled, so a hidden panel prints
    /// no image.
    /// </summary>
    static Image Img(string name, bool shown, Sprite sprite)
    {
        Image image = Obj(name, 0, 0, 0).AddComponent<Image>();
        image.enabled = shown;
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// As with Img, a hidden text is left out of show's listing.
    /// </summary>
    static Text Txt(string name, bool shown)
    {
        Text text = Obj(name, 0, 0, 0).AddComponent<Text>();
        text.enabled = shown;
        return text;
    }

    static Sprite Art(string name)
    {
        // Each call makes a new sprite, so the map's and the reward scene's "360_a" are different
        // objects with one name.
        return new Sprite { name = name };
    }

    static Texture2D Tex(string name)
    {
        return new Texture2D { name = name };
    }

    /// <summary>
    /// Play sets the end time to now plus length, so Clip("click", 0.2f) plays for 12 frames.
    /// </summary>
    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }
}
