// Builds the scenes that Application.LoadLevel names, in code, as the engine would from scene files:
// "Menu", "Help" and "Level 1" to "Level 15" (one layout for every level).
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    /// <summary>
    /// Each name is both the name of a panel object under UIManager and the name of a public
    /// UIManager field that BuildUI sets by reflection. A name with no matching field makes
    /// GetField return null, and the build throws.
    /// </summary>
    public static readonly string[] Panels = { "Menu", "Setting", "Shop", "LevelSelection", "Upgrade", "Pause", "Fail", "Complete", "Loading", "ingameUI" };

    /// <summary>
    /// Runs inside Engine.Load, which sets loading so that Refresh does nothing until this returns.
    /// Awake and OnEnable then reach the whole built scene together, so the order of building only
    /// matters where the comments below say it does.
    /// </summary>
    public static void Build(string scene)
    {
        // mee is set only by GirlGameConfigs' Awake, which runs after this first build has
        // returned. The kept objects are therefore built only while it is still null.
        if (!GirlGameConfigs.mee)
            BuildKept();
        // Help gets only its own object, wired, and none of the UI or level.
        if (scene == "Help")
        {
            Wire(Make("Help").AddComponent<Help>());
            return;
        }
        BuildUI();
        // Menu gets the UI alone. Any other name, such as "Level 3", gets the UI plus the same
        // level layout.
        if (scene != "Menu")
            BuildLevel();
    }

    /// <summary>
    /// With parent null the object stays a root. Passing active false makes a hidden object, as the
    /// panels are.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Names are numbered from 1, so ("icn", 4, ...) makes icn1 to icn4. fill runs on each object
    /// right after it is made, before the next one is made.
    /// </summary>
    static GameObject[] MakeMany(string name, int count, Transform parent, Action<GameObject> fill)
    {
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            all[i] = Make(name + (i + 1), parent);
            fill(all[i]);
        }
        return all;
    }

    /// <summary>Gives each unset public field of a script a child object named after it (or an empty array, a named asset).</summary>
    static void Wire(Component script)
    {
        // Only public instance fields are wired. Fields that are already set (such as those
        // assigned just before Wire), value types and strings are skipped.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            if (f.GetValue(script) != null || t.IsValueType || t == typeof(string))
                continue;
            object value;
            // Arrays become empty, so loops over them do nothing. GameObject and component fields
            // get a child named after the field. Any other class needs a public parameterless
            // constructor, or CreateInstance throws.
            if (t.IsArray)
                value = Array.CreateInstance(t.GetElementType(), 0);
            else if (t == typeof(GameObject))
                value = Make(f.Name, script.transform);
            else if (typeof(Component).IsAssignableFrom(t))
                value = Make(f.Name, script.transform).AddComponent(t);
            else
                value = Activator.CreateInstance(t);
            // Assets such as an AudioClip take the field's name, so AudioSource.Play prints that
            // name when the clip plays.
            if (value is Object named)
                named.name = f.Name;
            // A component made here has its own unset public fields wired in turn, under its own
            // object.
            if (value is MonoBehaviour inner)
                Wire(inner);
            f.SetValue(script, value);
        }
    }

    /// <summary>The plugin, audio and Play Games objects, kept across loads by DontDestroyOnLoad.</summary>
    static void BuildKept()
    {
        GameObject plugin = Make("GirlGameConfigs");
        GirlGameConfigs configs = plugin.AddComponent<GirlGameConfigs>();
        // BUY takes a position in this array: 0 is noads and 4 is freeresumes.
        configs.skus = new[] { "noads", "unlockbikes", "unlocklevels", "unlockbikesnlevels", "freeresumes" };
        configs.videoRewardCoinsToAdd = 200;
        plugin.AddComponent<CallBAcksVideoInapps>();
        plugin.AddComponent<DontDestroyOnLoad>();

        // Menu music plays once; race music loops by its own flag.
        GameObject audio = Make("RPlayer");
        RPlayer player = audio.AddComponent<RPlayer>();
        player.MusicLoop = false;
        // Wire gives each unset RPlayer field a child object or an empty array, so its sounds
        // exist without any assets.
        Wire(player);
        audio.AddComponent<DontDestroyOnLoad>();

        GameObject play = Make("GooglePlayManager");
        // The levels listed are 1 to 5, then the odd levels from 7 to 15.
        play.AddComponent<GooglePlayManager>().unlockAchievementsInThisLevel = new[] { 1, 2, 3, 4, 5, 7, 9, 11, 13, 15 };
        play.AddComponent<DontDestroyOnLoad>();

        GameObject promo = Make("NewUI");
        promo.AddComponent<NewUI>();
        promo.AddComponent<DontDestroyOnLoad>();
    }

    static void BuildUI()
    {
        // Before UIManager, whose Awake shows the first panel, which updates these.
        Make("Updatecoins").AddComponent<Updatecoins>();
        Make("WatchVideoPop").AddComponent<WatchVideoPop>();
        UIManager ui = Make("UIManager").AddComponent<UIManager>();
        ui.showingpage = UIManager.DefaultPage.None;
        // Panels start inactive under UIManager, and each object is stored in the UIManager field
        // of the same name.
        foreach (string panel in Panels)
            typeof(UIManager).GetField(panel).SetValue(ui, Make(panel, ui.transform, false));

        // The HUD texts, health bar and pause button hang under ingameUI, so they show only while
        // that panel is active.
        Transform hud = ui.ingameUI.transform;
        ui.DispSpeed = Make("DispSpeed", hud).AddComponent<Text>();
        ui.DistanceDisp = Make("DistanceDisp", hud).AddComponent<Text>();
        ui.healthbar = Make("healthbar", hud).AddComponent<Image>();
        Make("PauseButton", hud).AddComponent<OnMouseDownN>();

        // The panel scripts are added only after every panel field of ui has been set.
        Wire(ui.Menu.AddComponent<Menu>());
        Wire(ui.Setting.AddComponent<Setting>());
        Wire(ui.Pause.AddComponent<Pause>());
        Wire(ui.Fail.AddComponent<Fail>());
        Wire(ui.Complete.AddComponent<Complete>());

        // Each shop icon: a Button with three children, the second and third hidden once owned.
        Shop shop = ui.Shop.AddComponent<Shop>();
        GameObject[] icons = MakeMany("icn", 4, shop.transform, icon =>
        {
            icon.AddComponent<Button>();
            MakeMany("part", 3, icon.transform, part => { });
        });
        // These fields are set before Wire, so Wire skips them and does not make fresh icn
        // objects.
        shop.icn1 = icons[0];
        shop.icn2 = icons[1];
        shop.icn3 = icons[2];
        shop.icn4 = icons[3];
        Wire(shop);

        // Fifteen level icons (a Button with a lock child) and fifteen video buttons (a Text two levels down).
        SelectLevel levels = ui.LevelSelection.AddComponent<SelectLevel>();
        levels.LRoot = Make("LRoot", levels.transform);
        // Level1 to Level15 go under LRoot, each a Button with a child named lock.
        levels.LIcon = MakeMany("Level", 15, levels.LRoot.transform, icon =>
        {
            icon.AddComponent<Button>();
            Make("lock", icon.transform);
        });
        // vid1 to vid15 each get the path vid/label/count, with the Text on count.
        levels.vids = MakeMany("vid", 15, levels.transform, vid => Make("count", Make("label", vid.transform).transform).AddComponent<Text>());
        Wire(levels);

        // Five bikes, each with a locker whose first child shows "locked" and second "unlocked".
        Upgrade upgrade = ui.Upgrade.AddComponent<Upgrade>();
        upgrade.bikes = MakeMany("bike", 5, upgrade.transform, bike => { });
        upgrade.lockrs = MakeMany("locker", 5, upgrade.transform, locker =>
        {
            Make("locked", locker.transform);
            Make("unlocked", locker.transform);
        });
        Wire(upgrade);

    }

    static void BuildLevel()
    {
        // The bike rolls forward; its rider collider char_anim sits three levels below it.
        GameObject bike = Make("rigid_bike");
        Rigidbody body = bike.AddComponent<Rigidbody>();
        // With gravity off, the bike keeps 10 units a second along x. Speedfind turns that into 10
        // * 3.6 = 36 km/h, and each 0.02 s frame moves it 0.2.
        body.useGravity = false;
        body.velocity = new Vector3(10, 0, 0);
        bike.AddComponent<Speedfind>();
        UpgradeColors colors = bike.AddComponent<UpgradeColors>();
        colors.col1 = new Color(1, 0, 0);
        colors.col2 = new Color(0, 1, 0);
        colors.col3 = new Color(0, 0, 1);
        colors.col4 = new Color(1, 1, 0);
        colors.col5 = new Color(0, 0, 0);
        Wire(colors);
        // The path is rigid_bike/frame/rider/char_anim. char_anim is the name Coincollect checks
        // for.
        Transform rider = Make("rider", Make("frame", bike.transform).transform).transform;
        Make("char_anim", rider).AddComponent<Collider>();
        Make("collider_03", bike.transform).AddComponent<Collider>();

        // Two checkpoints, each with an effect of two parts; the second part rises when passed.
        GameObject checkpoints = Make("CheckPoints");
        checkpoints.AddComponent<CheckPointController>();
        MakeMany("CheckPoint", 2, checkpoints.transform, point =>
        {
            point.AddComponent<CheckPoint>();
            // childCount already includes the point being filled, so CheckPoint1 sits at x 100 and
            // CheckPoint2 at x 200.
            point.transform.position = new Vector3(checkpoints.transform.childCount * 100, 0, 0);
            MakeMany("part", 2, Make("Effect", point.transform).transform, part => { });
        });

        // These are ten root objects, Coin1 to Coin10. Each one's Coincollect Awake sets the
        // shared count back to 0.
        MakeMany("Coin", 10, null, coin => coin.AddComponent<Coincollect>());
        Make("Finish").AddComponent<LCCheck>();

        CraneOperator crane = Make("Crane").AddComponent<CraneOperator>();
        crane.axis = RevAxis.Z;
        BreakTrigger breaker = Make("BreakTrigger").AddComponent<BreakTrigger>();
        breaker.Body = MakeMany("Piece", 3, breaker.transform, piece => { });
        breaker.Mass = 2;
        // The crane and its break trigger refer to each other. Both links are set before
        // Wire(crane), so Wire leaves crane.breaktrigger alone.
        breaker.crane = crane;
        crane.breaktrigger = breaker.gameObject;
        Wire(crane);

        GameObject planes = Make("PlaneController");
        planes.AddComponent<PlaneController>();
        BezierController path = Make("Plane", planes.transform).AddComponent<BezierController>();
        // Three points make a quadratic curve through (0,0,0), (50,40,0) and (100,0,0), which is
        // (50,20,0) at t 0.5. The points are children of PlaneController, not of Plane, so they
        // stay put while Plane moves.
        path.points = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            path.points[i] = Make("Point" + (i + 1), planes.transform).transform;
            path.points[i].position = new Vector3(i * 50, i == 1 ? 40 : 0, 0);
        }

        InGameHelp help = Make("InGameHelp").AddComponent<InGameHelp>();
        help.Imagee = Make("Imagee", help.transform);
        help.Imagee.AddComponent<Image>();

        GameObject effect = Make("Particles");
        // A duration of 2 s keeps IsAlive true for 100 frames of 0.02 s after the object is
        // enabled.
        effect.AddComponent<ParticleSystem>().duration = 2;
        effect.AddComponent<CFX_AutoDestructShuriken>();
        effect.AddComponent<CFX_InspectorHelp>().Locked = true;
    }
}
