// The game's scenes, built in code with the objects and fields the scripts expect, as Unity loads
// them from its scene files. Art is a blank placeholder. Build index: the order of Register.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Register maps each scene name to a method that builds that scene in code; the order of the calls
/// gives the build index. Each builder creates objects through Obj, adds components and fills the
/// public fields that the scripts read. Canvas gives a UIServerNix the layout it relies on: a first
/// child holding one inactive panel per name, each with CPanelNix and GEAnim. Reusable objects are
/// turned into prefabs with Engine.Prefab and cloned with Object.Instantiate.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("SceneLoading", Loading);
        SceneManager.Register("Cinematic001", Cinematic);
        SceneManager.Register("SceneMenu", Menu);
        SceneManager.Register("SceneLevelSelector", LevelSelector);
        SceneManager.Register("SceneGame", Game);
    }

    /// <summary>
    /// The parent can be any component, usually a Transform. The bool test treats a null parent and
    /// a destroyed parent alike, and leaves the new object at the root.
    /// </summary>
    static GameObject Obj(string name, Component parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent) go.transform.SetParent(parent.transform);
        return go;
    }

    static RefAudioClip Clip(string name)
    {
        // SoundEventManager waits the clip's length after PlayOneShot before calling onEnd, so a
        // length of 0.2 s keeps such waits short.
        return new RefAudioClip { clip = new AudioClip { name = name, length = 0.2f } };
    }

    static void Loading()
    {
        MagmaLoading loader = Obj("Loader").AddComponent<MagmaLoading>();
        loader.displayIntroSceneAfterXLaunch = 3;
        loader.back = Obj("Background", loader).AddComponent<RawImage>();
        loader.mainLogo = Obj("Logo", loader).AddComponent<Image>();
    }

    static void Cinematic()
    {
        AudioSource audio = Obj("IntroAudio").AddComponent<AudioSource>();
        audio.clip = new AudioClip { name = "intro", length = 20 };
        audio.gameObject.AddComponent<Action_AudioProperties>();
    }

    static void Menu()
    {
        Obj("Play").AddComponent<NamePlay>().play = Obj("PlayLabel").AddComponent<Text>();
        Obj("QuitPopup").AddComponent<NameButton3>().BtnName = Enumerable.Range(0, 5).Select(i => Obj("MenuLabel" + i).AddComponent<Text>()).ToArray();
    }

    static UIServerNix Canvas(params string[] panels)
    {
        UIServerNix ui = Obj("Canvas").AddComponent<UIServerNix>();
        // The holder is made before any other child of the canvas, so it is GetChild(0), where
        // UIServerNix looks for its panels. Buttons and labels added to the canvas later come
        // after it.
        GameObject holder = Obj("Panels", ui);
        foreach (string name in panels)
        {
            GameObject panel = Obj(name, holder.transform);
            panel.AddComponent<CPanelNix>();
            panel.AddComponent<GEAnim>();
            // Panels start hidden. UIServerNix.show plays a panel's GEAnim only when the panel
            // goes from inactive to shown.
            panel.SetActive(false);
        }
        return ui;
    }

    static void LevelSelector()
    {
        Camera camera = Obj("MainCamera").AddComponent<Camera>();
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<LevelSelectorCamera2>();
        UIServerNix ui = Canvas("PageLvSelectUI", "PageShop", "PageAlert", "PopupConfirmPurchase", "PopupNeedMoney", "PopupNoVieoAvaible");
        // PageLvSelectUI, the first panel, is switched on directly, so its show animation does not
        // play. _currentPage is set to the name without the "Page" prefix, the way ShowPage stores
        // it.
        ui.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        ui._currentPage = "LvSelectUI";
        foreach (string button in new[] { "BtnUnlockLevels", "BtnHome", "BtnShop" })
            Obj(button, ui);
        Obj("SoundClick").AddComponent<StartClick>().back = Clip("back");

        PluginScript store = Obj("PluginScript").AddComponent<PluginScript>();
        store.listInApp.Add(new PluginProps.InApp { identifier = "com.renrivan.game.bbr2.unlockalllevels" });
        // The title is looked up in TextManager, so it reads "Unlock all levels". A missing key
        // would throw while the scene builds.
        store.listInApp[0].title.str = TextManager.translate["inApp_UnlockLevels_title"];
        store.listInApp[0].description.str = "Every level of every world, open at once.";

        LvSelectUIManager manager = Obj("UIManager").AddComponent<LvSelectUIManager>();
        manager.UIServ = ui;
        manager.clic = Clip("click");
        manager.inAppPrice = new[] { Obj("PriceLabel", ui).AddComponent<Text>() };
        manager.alertText = Obj("AlertText", ui.transform.GetChild(0).Find("PageAlert")).AddComponent<Text>();

        // The cube component goes on the object that Engine.Prefab returns, and that object is
        // what the loop below clones.
        GameObject cube = Engine.Prefab(Obj("LevelCube"));
        cube.AddComponent<LevelSelectorCube>();
        for (int i = 0; i < 4; i++)
        {
            // Each clone is moved by its offset from the prefab's position, so level i stands at x
            // = 3i, z = 10. The index i is appended to the clone's name.
            LevelSelectorCube level = Object.Instantiate(cube, new Vector3(i * 3, 0, 10), Quaternion.identity).GetComponent<LevelSelectorCube>();
            level.name += i;
            // Levels 2 and 3 are locked by video, and only those two show their VideoLock image.
            level.isLockByVideo = i >= 2;
            level.videoImage = Obj("VideoLock" + i, level).AddComponent<Image>();
            level.videoImage.gameObject.SetActive(level.isLockByVideo);
        }
        // The unlock-all-levels label (index 6) is left out of this scene.
        Obj("ShopLabels").AddComponent<NameButton>().BtnName = Enumerable.Range(0, 8).Select(i => i == 6 ? null : Obj("ShopLabel" + i, ui).AddComponent<Text>()).ToArray();
    }

    static void Game()
    {
        GameObject pointer = Obj("CubePointer");
        // Each bubble is a root object named after its kind, with a BBBody child holding Collider,
        // Rigidbody and BBScriptFire; the root becomes the prefab. The array order matches the
        // fields assigned below: fire, giga, glass, ice.
        GameObject[] bubbles = new[] { "BubbleBlastFire", "BubbleBlastGiga", "BubbleBlastGlass", "BubbleBlastIce" }.Select(name =>
        {
            GameObject body = Obj("BBBody", Obj(name).transform);
            body.AddComponent<Collider>();
            body.AddComponent<Rigidbody>();
            body.AddComponent<BBScriptFire>();
            return Engine.Prefab(body.transform.parent.gameObject);
        }).ToArray();

        Camera camera = Obj("MainCamera").AddComponent<Camera>();
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 5, -20);
        MainGameCamera game = camera.gameObject.AddComponent<MainGameCamera>();
        game.CubePointer = pointer;
        game.fireBubble = bubbles[0];
        game.GigaBubble = bubbles[1];
        game.GlassBubble = bubbles[2];
        game.IceBubble = bubbles[3];
        game.begin = Clip("begin");

        UIServerNix ui = Canvas("PageGameUI", "PageTutoPannel", "PopupSkipIntro");
        Obj("PauseButton", ui.transform.GetChild(0).Find("PageGameUI")).AddComponent<Image>().rect = new Rect(1180, 620, 100, 100);
        Obj("GameLabels").AddComponent<NameButton2>().BtnName = Enumerable.Range(0, 5).Select(i => Obj("GameLabel" + i, ui).AddComponent<Text>()).ToArray();

        GameManager manager = Obj("GameManager").AddComponent<GameManager>();
        for (int i = 1; i <= 7; i++)
            typeof(GameManager).GetField("square" + i).SetValue(manager, Clip("square" + i));
        Obj("Achievments").AddComponent<BBAchievments>();
        // LaunchBB never counts down the BBFire entry. Once any other entry drops to 0 or below,
        // it switches the camera back to BBFire, so an entry of 2 allows two launches of that type
        // before the switch.
        Obj("SpellBook").AddComponent<SpellBook>().stock = new[] { 0, 2, 2, 2 };
        Obj("FingerGestures").AddComponent<FingerGestures>();

        GameObject sea = Obj("Sea");
        sea.transform.position = new Vector3(0, -5, 0);
        Collider water = sea.AddComponent<Collider>();
        water.isTrigger = true;
        water.size = new Vector3(200, 1, 200);
        SeaCollider splash = sea.AddComponent<SeaCollider>();
        splash.sea = sea;
        splash.splash = Engine.Prefab(Obj("Splash"));
        splash.deathSplashEnemie = Engine.Prefab(Obj("DeathSplash"));
        splash.deathSplashBubbleBlast = Engine.Prefab(Obj("BubbleSplash"));
        splash.FXParent = Obj("FX");
        SeaColliderDeath death = sea.AddComponent<SeaColliderDeath>();
        death.sea = sea;
        // SeaColliderDeath reuses the same deathSplashEnemie prefab as SeaCollider.
        death.deathSplashEnemie = splash.deathSplashEnemie;

        string[] enemies = { "EnemyCube", "EnemyTriangle" };
        for (int i = 0; i < enemies.Length; i++)
        {
            string name = enemies[i];
            GameObject enemy = Obj(name);
            // The scene holds two BBMonster objects, so GameManager.BBMonsterKilled ends the level
            // once it has recorded two different ids.
            enemy.AddComponent<BBMonster>();
            GameObject body = Obj(name + "Body", enemy.transform);
            body.tag = "BBEnemyBody";
            body.AddComponent<Collider>().size = new Vector3(2, 2, 2);
            // Root and body both get the position because a child's position here does not follow
            // its parent's. The enemies stand at x = 0 and x = 4, y = 5.
            enemy.transform.position = body.transform.position = new Vector3(i * 4, 5, 0);
        }
        GameObject cage = Obj("Cage");
        cage.tag = "BubbleBlastInCage";
        cage.transform.position = new Vector3(-6, 3, 2);
        cage.AddComponent<BBGreenInCage>();
        cage.AddComponent<Collider>();
    }
}
