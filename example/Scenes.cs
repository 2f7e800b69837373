// The scenes in build order, built in code with the values a scene would give in the inspector.
// They hold just what the scripts look up and what the jobs need; there is no art.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Layer indices that match the names set in Host.layers; masks are built as 1 &lt;&lt; layer,
    /// so Ground with EnemyLayer gives 2 | 8 = 10.
    /// </summary>
    const int Ground = 1, PlayerLayer = 2, EnemyLayer = 3;

    public static void Register()
    {
        Host.layers = new[] { "Default", "Ground", "Player", "Enemy" };
        // Registration order is the build order: Menu is 0, WorldSelect 1, LevelSelect1 2 and
        // Level1.i is 2 + i, and every level is built by the same Level method.
        Host.Scene("Menu", Menu);
        Host.Scene("WorldSelect", WorldSelect);
        Host.Scene("LevelSelect1", LevelSelect1);
        for (int i = 1; i <= LevelManager.levels; i++)
            Host.Scene("Level1." + i, Level);
    }

    static void Menu()
    {
        var ui = Make("UIManager");
        ui.AddComponent<UIManager>();
        foreach (string panel in new[] { "MenuPanel", "LevelSelectPanel", "CreditPanel" })
            Make(panel, ui).AddComponent<Animator>();
        Audio();
        Make("LevelManager").AddComponent<LevelManager>();
        Common();
    }

    static void WorldSelect()
    {
        Make("LevelManager").AddComponent<LevelManager>();
        Make("World1Star").AddComponent<Text>();
        Common();
    }

    static void LevelSelect1()
    {
        // Host.Asset takes the star out of the scene, so it is never found, run or shown and
        // serves only as a prefab to copy.
        var star = Host.Asset(Make("Star"));
        star.AddComponent<Image>().sprite = new Sprite { name = "star" };
        Make("LevelManager").AddComponent<LevelManager>().starGO = star;
        Make("LevelSelect").AddComponent<LevelSelect>();
        for (int i = 1; i <= LevelManager.levels; i++)
        {
            Make("Level1." + i + "Stars");
            Make("Level1." + i + "Button").AddComponent<Button>().interactable = i == 1;
        }
        Common();
    }

    // Left of the start lies the water; walking right passes the coins, the key and its door, the
    // jump pad, the broken platform, the brick and mace overhead, a TYPE1 patrolling a ledge between
    // a drop and a wall, the TYPE2 to TYPE5 enemies, the cannon and the EndPoint.
    static void Level()
    {
        Common();
        Audio();
        Make("LevelManager").AddComponent<LevelManager>();
        Make("MyAdmob").AddComponent<MyAdmob>();
        Make("GameController").AddComponent<GameController>().CountDownTimer = 60;

        var ui = Make("UIManager");
        ui.AddComponent<UIManager>();
        var inGame = Panel("InGamePanel", ui, "TimerText", "CoinText", "TotalCoinText");
        Make("PauseButton", inGame).AddComponent<PauseGame>();
        var input = Make("InputPanel", ui);
        var end = Panel("EndGamePanel", ui, "TimerTextGO", "CoinTextGO", "TotalCoinTextGO");
        Make("MedalImage", end).AddComponent<Image>();
        Panel("GameOverPanel", ui);

        // The player on layer 2 stands on Ground and on layer 3, where the enemy heads lie, so it
        // can land on an enemy.
        var player = Body("Player", 0, 0.5f, PlayerLayer, 1 << Ground | 1 << EnemyLayer);
        player.tag = "Player";
        var health = player.AddComponent<Health>();
        var control = player.AddComponent<Player>();
        control.leftButton = Make("LeftButton", input).AddComponent<TouchButton>();
        control.rightButton = Make("RightButton", input).AddComponent<TouchButton>();
        control.jumpButton = Make("JumpButton", input).AddComponent<TouchButton>();
        Make("HeartManager").AddComponent<HeartManager>().playerHealth = health;

        // The box spans x -10 to 56 and y -6 to 10, centred at (23, 2) with size 66 by 16; its
        // collider is switched off so it stays out of the trigger checks and only gives the camera
        // its limits.
        var bounds = Block("CameraBounds", -10, 56, -6, 10, 0);
        bounds.GetComponent<BoxCollider2D>().enabled = false;
        var camera = Make("Main Camera", null, 0, 0.5f);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraSmoothFollow>();
        follow.player = player.transform;
        follow.boundBox = bounds.GetComponent<BoxCollider2D>();
        var parallax = camera.AddComponent<BackgroundParallax>();
        parallax.backgrounds = new[] { Make("Background1").transform, Make("Background2").transform };
        parallax.parallaxScale = 0.5f;
        parallax.parallaxReductionFactor = 0.5f;
        parallax.smoothing = 1;

        // The splash, at local (0, 1), sits at (-6.5, -1), on the water's top edge.
        var water = Block("Water", -9, -4, -3, -1, 0);
        water.GetComponent<BoxCollider2D>().isTrigger = true;
        var splash = Make("Splash", water, 0, 1);
        splash.AddComponent<SpriteRenderer>();
        water.AddComponent<Water>().effectWater = splash;

        // The floor segments from here on abut, so the top at y 0 runs unbroken from x -4 to 55
        // across the jump and broken platforms.
        Block("Ground", -4, 10.5f, -1, 0, Ground);
        // The coin effect is kept out of the scene as a prefab and handed to every coin.
        var effect = Host.Asset(Make("CoinEffect"));
        effect.AddComponent<ParticleSystem>().duration = 0.5f;
        effect.AddComponent<Renderer>();
        effect.AddComponent<AutoDestroyParticle>();
        effect.AddComponent<SortParticleSystem>();
        // Three trigger coins at x 2, 3 and 4, at the player's height of 0.5.
        for (int x = 2; x <= 4; x++)
        {
            var coin = Make("Coin", null, x, 0.5f);
            coin.tag = "Coin";
            coin.AddComponent<CircleCollider2D>().isTrigger = true;
            coin.AddComponent<SpriteRenderer>();
            coin.AddComponent<Collectable>().effect = effect;
        }
        var key = Block("Key", 5.75f, 6.25f, 0.25f, 0.75f, 0);
        key.GetComponent<BoxCollider2D>().isTrigger = true;
        key.AddComponent<Animator>();
        key.AddComponent<Key>();
        // The door's first box, on Ground, blocks the way from x 7.75 to 8.25; the second, a 2 by
        // 3 trigger with the same centre (8, 1.5), reaches from x 7 to 9 to sense what comes near.
        var door = Block("Door", 7.75f, 8.25f, 0, 3, Ground);
        var doorway = door.AddComponent<BoxCollider2D>();
        doorway.size = new Vector2(2, 3);
        doorway.isTrigger = true;
        door.AddComponent<Animator>();
        door.AddComponent<Door>();

        Block("JumpPlatform", 10.5f, 11.5f, -1, 0, Ground).AddComponent<JumpPlatform>();
        Block("Ground", 11.5f, 16.5f, -1, 0, Ground);
        Block("BrokenPlatform", 16.5f, 17.5f, -1, 0, Ground).AddComponent<BrokenPlatform>();
        Block("Ground", 17.5f, 55, -1, 0, Ground);
        // The brick hangs from y 3 to 4, above the floor, with HealthPoint 2.
        var brick = Block("Brick", 18.5f, 19.5f, 3, 4, Ground);
        brick.AddComponent<Health>().HealthPoint = 2;
        brick.AddComponent<Animator>();
        brick.AddComponent<Brick>();
        var mace = Make("Mace", null, 21, 4);
        mace.AddComponent<SpriteRenderer>();
        mace.AddComponent<Mace>();

        // The ledge top is at y 3, so the TYPE1 at y 3.5 starts on it, between the drop at x 23
        // and the wall at 28.
        Block("Ledge", 23, 28, 2.5f, 3, Ground);
        Block("Wall", 28, 28.5f, 2.5f, 5, Ground);
        Enemy(ENEMYTYPES.TYPE1, 25, 3.5f, false);
        Enemy(ENEMYTYPES.TYPE2, 31, 0.5f, true);
        // The fire point at local (0.6, 0) follows the enemy's x scale, so it moves to the other
        // side when the enemy turns.
        var gun = Enemy(ENEMYTYPES.TYPE3, 35, 0.5f, true).AddComponent<Gun>();
        gun.bullet = Projectile("Bullet");
        gun.firePoint = Make("FirePoint", gun.gameObject, 0.6f, 0).transform;
        Enemy(ENEMYTYPES.TYPE4, 39, 0.5f, true);
        Enemy(ENEMYTYPES.TYPE5, 43, 0.5f, true);

        // The cannon is turned 180 degrees; its PointStart at local (-0.6, 0) lies at x 45.4.
        var cannon = Make("Cannon", null, 46, 0.5f);
        cannon.transform.Rotate(new Vector3(0, 0, 180));
        cannon.AddComponent<SpriteRenderer>();
        cannon.AddComponent<Animator>();
        var shooter = cannon.AddComponent<Cannon>();
        shooter.RocketCannon = Projectile("Rocket");
        shooter.PointStart = Make("PointStart", cannon, -0.6f, 0).transform;

        // A trigger from x 49.5 to 50.5 and y 0 to 2, standing on the floor.
        var endPoint = Block("EndPoint", 49.5f, 50.5f, 0, 2, 0);
        endPoint.GetComponent<BoxCollider2D>().isTrigger = true;
        endPoint.AddComponent<EndPoint>();
    }

    /// <summary>
    /// Every scene gets these; Analytics is handed the GoogleAnalyticsV3 on its own object.
    /// </summary>
    static void Common()
    {
        Make("ChangeScene").AddComponent<ChangeScene>();
        var analytics = Make("Analytics");
        analytics.AddComponent<Analytics>().googleAnalytics = analytics.AddComponent<GoogleAnalyticsV3>();
    }

    static void Audio()
    {
        var sfx = Make("SFXManager");
        sfx.AddComponent<SFXManager>();
        Make("CoinCollected", sfx).AddComponent<AudioSource>().clip = new AudioClip { name = "Coin", length = 0.5f };
        var bgm = Make("BGMManager");
        bgm.AddComponent<AudioSource>().volume = 0;
        bgm.AddComponent<BGMManager>();
        // The background music starts at volume 0 and has two songs of 20 and 30 seconds.
        bgm.AddComponent<MusicManager>().songs = new[] { new AudioClip { name = "Song1", length = 20 }, new AudioClip { name = "Song2", length = 30 } };
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        // A null or destroyed parent counts as false, so the object becomes a root.
        g.transform.SetParent(parent ? parent.transform : null);
        // This is set after parenting, so x and y are relative to the parent.
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Panel(string name, GameObject parent, params string[] texts)
    {
        var panel = Make(name, parent);
        panel.AddComponent<Animator>();
        foreach (string text in texts)
            Make(text, panel).AddComponent<Text>();
        return panel;
    }

    // A box from x0 to x1 and y0 to y1 on the given layer.
    static GameObject Block(string name, float x0, float x1, float y0, float y1, int layer)
    {
        // Block("Ground", -4, 10.5, -1, 0, ...) gives centre (3.25, -0.5) and size 14.5 by 1.
        var g = Make(name, null, (x0 + x1) / 2, (y0 + y1) / 2);
        g.layer = layer;
        g.AddComponent<BoxCollider2D>().size = new Vector2(x1 - x0, y1 - y0);
        return g;
    }

    static GameObject Body(string name, float x, float y, int layer, int platformMask)
    {
        var g = Make(name, null, x, y);
        g.layer = layer;
        // The box goes on before the controller, which requires one and looks it up in Awake.
        g.AddComponent<BoxCollider2D>();
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<CharacterController2D>().platformMask = platformMask;
        return g;
    }

    // A TYPE1 turns at walls and drops; the others patrol between two waypoints around them.
    static GameObject Enemy(ENEMYTYPES type, float x, float y, bool waypoints)
    {
        // Enemies sit on the Default layer and stand only on Ground; a TYPE2 is named EnemyTYPE2.
        var enemy = Body("Enemy" + type, x, y, 0, 1 << Ground);
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Health>().HealthPoint = 1;
        var ai = enemy.AddComponent<BaseEnemyAI>();
        ai.types = type;
        // Detection sees Ground and the player (2 | 4 = 6); collisions see only Ground (2).
        ai.maskDetection = 1 << Ground | 1 << PlayerLayer;
        ai.collsionMask = 1 << Ground;
        ai.checkingEdge = Make("Edge", enemy, 0.7f, -0.7f).transform;
        if (waypoints)
        {
            // The waypoints are roots 1.5 to either side, so they stay put while the enemy moves.
            ai.startingPoint = Make("Waypoint", null, x - 1.5f, y).transform;
            ai.endingPoint = Make("Waypoint", null, x + 1.5f, y).transform;
        }
        // The head, on EnemyLayer and 1 by 0.4 in size, is the part the player's rays can stand
        // on.
        var head = Make("EnemyHead", enemy, 0, 0.2f);
        head.layer = EnemyLayer;
        head.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.4f);
        head.AddComponent<EnemyHead>();
        return enemy;
    }

    static GameObject Projectile(string name)
    {
        // Projectiles are prefabs with a Rigidbody2D, so their copies move by their velocity each
        // frame.
        var g = Host.Asset(Make(name));
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<SpriteRenderer>();
        return g;
    }
}
